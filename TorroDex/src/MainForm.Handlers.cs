/*
 * Event handlers and helpers for the playback search window turn viewer buttons, toolbar buttons
 * and timeline clicks into per-channel calls on the device SDK. Each call uses the play handle a
 * ChannelItem holds and the date chosen in calDataInMonth. A channel index doubles as the timeline
 * row and the viewer slot, so results are reflected back through vgMainSearch and listTimeline.
 * Decoded frames arrive through m_queVideoPacket and are drained by DoVideoWork, which frees each
 * unmanaged buffer. A timeline selection in download mode drives a two-dialog download flow that
 * ends in an index file whose path is sent to a helper process over shared memory, and a timer
 * watches a disconnect flag and logs back into the server, closing the form if that fails.
 */
#region USING_DIRECTIVES

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Diagnostics;

using DorreBex;
using DorreBex.Resources;

using ZalvaTor;
using TelveTia;

#endregion

namespace TorroDex
{
   public partial class MainForm : Form
    {
        /// <summary>
        /// Clicking a header time seeks every channel that has an open play handle to that time of
        /// day on the selected calendar date. Each viewer's play/pause state follows the result of
        /// its own seek, so a channel whose seek fails shows paused while the others play.
        /// </summary>
        private void listTimeline_OnTableHeaderClick(object sender, int row, TimeSpan ts)
        {
            for (int index = 0; index < m_ChannelManager.GetChannelItemCount(); index++)
            {
                ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

                if (objChild != null && objChild.PlayHandle != IntPtr.Zero)
                {
                    bool bResult = LibDeviceSDK.DSDK_SeekPlaybackStream(objChild.PlayHandle, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, ts.Hours, ts.Minutes, ts.Seconds, 0);

                    if (bResult)
                    {
                        vgMainSearch.SetPlayAndPause(index, true);
                        System.Console.WriteLine("Seek [{0}] {1}:{2}:{3} : result = {4}", objChild.Channel, ts.Hours, ts.Minutes, ts.Seconds, bResult);
                    }
                    else
                        vgMainSearch.SetPlayAndPause(index, false);
                }
            }
        } 
        
        private void MainForm_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Marshals the update onto the status strip's thread with Invoke, which blocks the caller
        /// until it has run, so this can be called from worker or callback threads. The text is
        /// compared first, so an unchanged message causes no forced repaint.
        /// </summary>
        private void DisplayStatusText(string strMessage)
        {
            ssMainStatus.Invoke(new Action(() =>
            {
                if (stStatusLabel.Text != strMessage)
                {
                    stStatusLabel.Text = strMessage;
                    ssMainStatus.Update();
                }
            }));
        } 
        
        /// <summary>
        /// m_lockButton serializes viewer and toolbar playback actions, so one cannot run while
        /// another thread holds the lock. A C# lock is reentrant, so the thread that holds it is
        /// never blocked by it. The sender is expected to be a Viewer whose ItemIndex is the
        /// channel index.
        /// </summary>
        private void vgMainSearch_OnViewerPlayClick(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                int index = (sender as Viewer).ItemIndex;
                PlayPlayback(index);
            }
        }

        private void vgMainSearch_OnViewerPauseClick(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                int index = (sender as Viewer).ItemIndex;
                PausePlayback(index);
            }
        }

        private void vgMainSearch_OnViewerNextClick(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                int index = (sender as Viewer).ItemIndex;
                GetNextFrame(index);
            }
        }

        /// <summary>
        /// The per-viewer previous button skips back 60 seconds through SkipPlayback, the same step
        /// the toolbar previous button applies to every channel.
        /// </summary>
        private void vgMainSearch_OnViewerPrevClick(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                int index = (sender as Viewer).ItemIndex;
                SkipPlayback(index, -60);
            }
        }

        /// <summary>
        /// Resumes one channel. The viewer switches to the playing state only when the SDK reports
        /// success, and a channel without a play handle is left untouched. ReversePlayback calls
        /// the same SDK function with -1 where this passes 0.
        /// </summary>
        private void PlayPlayback(int index)
        {
            ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

            if (objChild == null)
                return;

            if (objChild.PlayHandle != IntPtr.Zero)
            {
                if (LibDeviceSDK.DSDK_PlayPlaybackStream(objChild.PlayHandle, 0))
                    vgMainSearch.SetPlayAndPause(index, true);
            }
        }

        private void PausePlayback(int index)
        {
            ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

            if (objChild == null)
                return;

            if (objChild.PlayHandle != IntPtr.Zero)
            {
                bool bResult = LibDeviceSDK.DSDK_PausePlaybackStream(objChild.PlayHandle);

                Console.WriteLine("Playback pause {0} : result = {1}", objChild.Channel, bResult);

                if (bResult)
                    vgMainSearch.SetPlayAndPause(index, false);
            }
        }

        /// <summary>
        /// The timeline grid picks the target: given the channel row, the skip in seconds and the
        /// calendar date, it reports whether a time with data exists and returns it in dateTime. If
        /// it reports false, nothing is sent. Only a negative seconds value issues
        /// DSDK_SkipPlayback, passing -1 and that time's hour, minute and second; a zero or
        /// positive value stops after the check.
        /// </summary>
        private void SkipPlayback(int index, int seconds)
        {
            ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

            if (objChild == null)
                return;

            if (!listTimeline.TimelineTable.TimelineGrid.GetAvaiableSeekTimeBySkip(index, seconds, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, out DateTime dateTime))
                return;

            if (objChild.PlayHandle != IntPtr.Zero)
            {
                if (seconds < 0)
                {
                    bool bResult = LibDeviceSDK.DSDK_SkipPlayback(objChild.PlayHandle, -1, dateTime.Hour, dateTime.Minute, dateTime.Second);

                    if (bResult)
                    {
                        vgMainSearch.SetPlayAndPause(index, true);
                        Console.WriteLine("Seek [{0}] {1}:{2}:{3} : result = {4}", objChild.Channel, dateTime.Hour, dateTime.Minute, dateTime.Second, bResult);
                    }
                    else
                        vgMainSearch.SetPlayAndPause(index, false);
                }
            }
        }

        private void ReversePlayback(int index)
        {
            ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

            if (objChild == null)
                return;

            if (objChild.PlayHandle != IntPtr.Zero)
            {
                LibDeviceSDK.DSDK_PlayPlaybackStream(objChild.PlayHandle, -1);
            }
        }

        /// <summary>
        /// Unlike the header seek, this does not call the SDK directly. It restarts the channel's
        /// search in CHANGE_TIME mode at the given moment, and it does nothing for a channel
        /// without data. The arguments must form a valid DateTime, or the constructor throws.
        /// </summary>
        private void SeekPlayback(int index, int year, int month, int day, int hour, int minute, int second)
        {
            ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

            if (objChild == null || !objChild.HasData)
                return;

            objChild.StartSearch(ENUM_CHANNELSEARCHMODE.CHANGE_TIME, new DateTime(year, month, day, hour, minute, second));
        }

        private void GetNextFrame(int index)
        {
            ChannelItem objChild = m_ChannelManager.GetChannelItemByIndex(index);

            if (objChild == null)
                return;

            if (objChild.PlayHandle != IntPtr.Zero)
            {
                LibDeviceSDK.DSDK_GetNextFrame(objChild.PlayHandle);
            }
        }
        /// <summary>
        /// Nothing happens until the viewer reports an image. The JPEG goes under the program-data
        /// snapshot folder. Its name holds the device ID, the channel written one-based (channel 0
        /// appears as 1), the frame time as yyyyMMdd-HHmmss and three-digit milliseconds, so two
        /// snapshots of the same frame of the same channel get the same name.
        /// </summary>
        private void vgMainSearch_OnViewerSnapshotClick(object sender, EventArgs e)
        {
            Viewer objViewer = (Viewer)sender;

            if (!objViewer.IsImageAvailable())
                return;

            int index = objViewer.ItemIndex;

            ChannelItem item = m_ChannelManager.GetChannelItemByIndex(index);

            if (item == null)
                return;

            DateTime dt = objViewer.GetImageDateTime();

            string strDirectory = string.Format("{0}\\snapshot\\", Utils.ProgramDataDirectory());

            string strSave = string.Format("{0}P-{1}-{2}-{3:0000}{4:00}{5:00}-{6:00}{7:00}{8:00}-{9:000}.jpg",
                strDirectory, item.DeviceID, item.Channel + 1, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, dt.Millisecond);

            if (objViewer.SaveSnapshotImage(strSave, false, out _))
            {
                // The device's display name falls back to its address when the name is empty. The
                // name and saved path are then passed on with the SNAPSHOT command.
                GetDeviceLoginInfo(item.DeviceID, out ST_DEVICELOGININFO info);

                string strName = (info.name.Length > 0) ? info.name : info.address;

                SendCommandToSnapshotSaver(ENUM_SHARECOMMAND.SNAPSHOT, item.DeviceID, item.Channel, strName, strSave);
            }
            else
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DALBENOAppString.MsgFailToCaptureImage, DALBENOAppString.Error);
            }
        }

        /// <summary>
        /// A grid click uses the row as the channel index and starts a time-change search on that
        /// channel only, rather than seeking every channel like the header click.
        /// </summary>
        private void listTimeline_OnTableGridClick(object sender, int row, TimeSpan ts)
        {
            SeekPlayback(row, calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, ts.Hours, ts.Minutes, ts.Seconds);
        }

        private void tsMainChangeRatio_CheckedChanged(object sender, EventArgs e)
        {
            if (tsMainChangeRatio.Checked)
            {
                tsMainChangeRatio.ImageKey = "bigratio_s";
            }
            else
            {
                tsMainChangeRatio.ImageKey = "bigratio";
            }

            vgMainSearch.ChangeRatioMode(tsMainChangeRatio.Checked);
        }

        /// <summary>
        /// Returns early when timeline search is already active. Otherwise it unchecks the
        /// thumbnail button, marks timeline mode active and shows the first tab of
        /// tbRightContainer.
        /// </summary>
        private void tsMainTimelineSearch_Click(object sender, EventArgs e)
        {
            if (m_enumSearchMode == ENUM_SEARCHMODE.TIMELINE)
                return;

            tsMainThumbnailSearch.Checked = false;
            tsMainTimelineSearch.Checked = true;
            tsMainTimelineSearch.ImageKey = "rsearch_s";
            m_enumSearchMode = ENUM_SEARCHMODE.TIMELINE;
            tbRightContainer.SelectedIndex = 0;
        }

        /// <summary>
        /// Returns the selected viewer, or shows a warning and returns null when none is selected,
        /// so callers must check for null.
        /// </summary>
        private Viewer CheckSelection()
        {
            Viewer objViewer = vgMainSearch.SelectedViewer;

            if (objViewer == null)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgSelectView, DALBENOAppString.Waiting);
                return null;
            }

            return objViewer;
        }

        private void tsPlaySlow_Click(object sender, EventArgs e)
        {
            SetPlaybackSpeed(ENUM_PLAYBACKSPEED.SLOW);
        }

        private void tsPlayFast_Click(object sender, EventArgs e)
        {
            SetPlaybackSpeed(ENUM_PLAYBACKSPEED.FAST);
        }

        private void tsPlayNormal_Click(object sender, EventArgs e)
        {
            SetPlaybackSpeed(ENUM_PLAYBACKSPEED.NORMAL);
        }

        /// <summary>
        /// Applies the speed to every channel with an open play handle and passes each SDK return
        /// value to that channel's viewer for display. SetCurrentAudio calls this with NORMAL
        /// before starting audio.
        /// </summary>
        private void SetPlaybackSpeed(ENUM_PLAYBACKSPEED speed)
        {
            int ret;
            for (int index = 0; index < m_ChannelManager.GetChannelItemCount(); index++)
            {
                ChannelItem item = m_ChannelManager.GetChannelItemByIndex(index);

                if (item.PlayHandle != IntPtr.Zero)
                {
                    ret = LibDeviceSDK.DSDK_SetPlaybackSpeed(item.PlayHandle, (int)speed);

                    vgMainSearch.SetSpeedValue(index, ret);
                }
            }
        }

        /// <summary>
        /// Both toolbar buttons loop over all channels while holding m_lockButton, so a whole sweep
        /// runs without a viewer button action from another thread interleaving. Channels the
        /// helpers cannot act on are skipped inside them.
        /// </summary>
        private void tsPlayPrev_Click(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                for (int index = 0; index < m_ChannelManager.GetChannelItemCount(); index++)
                {
                    SkipPlayback(index, -60);
                }
            }
        }

        private void tsPlayNext_Click(object sender, EventArgs e)
        {
            lock (m_lockButton)
            {
                for (int index = 0; index < m_ChannelManager.GetChannelItemCount(); index++)
                {
                    GetNextFrame(index);
                }
            }
        }

        private void tsMainFullScreen_CheckedChanged(object sender, EventArgs e)
        {
            OnChangeFullscreenMode();
        }

        /// <summary>
        /// In full screen, the left panel collapses to zero and the window is maximized without a
        /// border. The right container's splitter is pushed to its full height so its lower panel
        /// is hidden, and the play toolbar is re-parented onto the timeline tab so it stays
        /// reachable. Minimum sizes are lowered before the splitter distances are set, because a
        /// SplitContainer does not let the splitter cross a panel's minimum size.
        /// </summary>
        private void OnChangeFullscreenMode()
        {
            if (tsMainFullScreen.Checked)
            {
                tsMainFullScreen.ImageKey = "fullscreen_s";
                scMainContainer.Panel1MinSize = 0;
                scMainContainer.SplitterDistance = 0;
                scRightContainer.Panel2MinSize = 0;
                WindowState = FormWindowState.Maximized;
                FormBorderStyle = FormBorderStyle.None;
                scRightContainer.SplitterDistance = scRightContainer.Height;
                tsPlayToolbar.Parent = tpTimeline;
            }
            else
            {
                // Leaving full screen restores a 250-pixel left panel and a 220-pixel lower panel.
                // With a right container 700 pixels high, the splitter lands at 700 - 220 = 480,
                // and the toolbar returns to that lower panel.
                tsMainFullScreen.ImageKey = "fullscreen";
                scMainContainer.Panel1MinSize = 250;
                scMainContainer.SplitterDistance = 250;
                scRightContainer.Panel2MinSize = 220;
                WindowState = FormWindowState.Normal;
                FormBorderStyle = FormBorderStyle.Sizable;
                scRightContainer.SplitterDistance = scRightContainer.Height - scRightContainer.Panel2MinSize;
                tsPlayToolbar.Parent = scRightContainer.Panel2;
            }

            Update();
        }

        /// <summary>
        /// Double-click toggles the clicked viewer between the normal layout and one-fill mode; any
        /// mode other than normal goes back to normal.
        /// </summary>
        private void vgMainSearch_OnViewerDoubleClick(object sender, EventArgs e)
        {
            if (vgMainSearch.ScreenMode == ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL)
                vgMainSearch.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_ONEFILL, (Viewer)sender);
            else
                vgMainSearch.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL, (Viewer)sender);
        }

        private void tvBySite_MouseDown(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Only a right click on a node that carries a tag opens the menu. The tag must be a
        /// GroupItemData whose DetailObject is an ST_DEVICEDETAIL, since both casts are unchecked.
        /// The detail is kept in mnSiteSetup.Tag for the menu click handler to read.
        /// </summary>
        private void tvBySite_TreeViewMouseDown(object sender, MouseEventArgs e)
        {
            if(e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                object tag = tvBySite.GetSiteDetailByPosition(e.Location);

                if (tag == null)
                    return;

                ST_DEVICEDETAIL detail = (ST_DEVICEDETAIL)((GroupItemData)tag).DetailObject;
                Console.WriteLine("site url : {0}", detail.setupurl);
                mnSiteSetup.Tag = detail;
                mnSite.Show(tvBySite, e.Location);
            }
        }

        /// <summary>
        /// Reads the detail stored when the menu was opened and starts its setup URL. An
        /// InvalidOperationException from starting it is ignored, so that failure shows nothing.
        /// </summary>
        private void mnSiteSetup_Click(object sender, EventArgs e)
        {
            string url = ((ST_DEVICEDETAIL)mnSiteSetup.Tag).setupurl;

            try
            {
                Utils.StartUrl(url);
            }
            catch(InvalidOperationException)
            {
            }

        }

        /// <summary>
        /// Brings another application's window to the front by name; this form itself is not
        /// changed.
        /// </summary>
        private void tsMainLiveView_Click(object sender, EventArgs e)
        {
            Win32API.SetForegroundApplication("PriviNor");
        }

        /// <summary>
        /// Renames a tree node together with the matching timeline row and viewer title. A negative
        /// device ID or an empty name is ignored. Site items are renamed by device ID alone, camera
        /// items need a non-negative sub ID, and any other type changes nothing.
        /// </summary>
        private void UpdateDeviceName(int deviceid, int subid, byte type, string newname)
        {
            if (deviceid < 0)
                return;

            if (newname.Length == 0)
                return;

            TreeNode node = null;
            if (type == (byte)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_SITE)
            {
                node = tvBySite.ChangeDeviceName(newname, deviceid);
            }
            else if (type == (byte)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_CAMERA)
            {
                if(subid >= 0)
                    node = tvBySite.ChangeDeviceName(newname, deviceid, subid);
            }

            // Rows are matched by the tree node stored in each title's Tag. Only currently visible
            // rows are searched and only the first match is updated, with its row index reused as
            // the viewer slot.
            if (node != null)
            {
                int count = listTimeline.GetCurrentVisibleRowCount();

                for (int row = 0; row < count; row++)
                {
                    TimelineTitle title = listTimeline.GetVisibleRowTitle(row);

                    if (title != null)
                    {
                        if (node.Equals(title.Tag))
                        {
                            listTimeline.SetRowTitle(row, node.Text, node, node.FullPath);

                            vgMainSearch.SetTitle(row, node.Text);

                            break;
                        }
                    }
                }
            }
        }

        #region COMMON FUNCTION   
        /// <summary>
        /// 공유메모리 사용하여 SnapshotSaver로 명령을 전달한다
        /// </summary>
        public bool SendCommandToSnapshotSaver(ENUM_SHARECOMMAND EnumCommand, int deviceid, int channel, string devicename, string filename)
        {
            // The struct is filled field by field, and its marshalled size comes from
            // Marshal.SizeOf. The target window is looked up by window name and by executable path
            // under the bin folder of the base directory. A false result is only logged and then
            // returned.
            SHARECOMMANDDATA sharedata = new SHARECOMMANDDATA();
            sharedata.nDeviceID = deviceid;
            sharedata.nChannel = channel;
            sharedata.szDeviceName = devicename;
            sharedata.szStringData = filename;

            bool ret = LibShareMemory.SendShareCommand(Utils.FindWindowHandle("SnapshotSaver", "SnapshotSaver.exe", Utils.BaseDirectory + "\\bin\\"), (int)EnumCommand, sharedata, Marshal.SizeOf(typeof(SHARECOMMANDDATA)));

            if (!ret)
            {
                Console.WriteLine("Error Send Command!!");
            }
            return ret;

        }
        #endregion

        /// <summary>
        /// Tag holds the mode as an int, where null or 0 means off. A click in the off state turns
        /// the mode on and shows the download guide tooltip; any other value turns it off and
        /// deactivates the tooltip.
        /// </summary>
        private void tsPlayDownload_Click(object sender, EventArgs e)
        {
            bool bFlag = tsPlayDownload.Tag == null || (int)tsPlayDownload.Tag == 0;
            SetPlayDownloadMode(bFlag);

            if(bFlag)
            {
                ttHelp.Active = true;
                ttHelp.Show(DALBENOAppString.MsgDownloadGuide, tsPlayToolbar, new Point(300, 0));
            }
            else
            {
                ttHelp.Active = false;
            }
        }
        /// <summary>
        /// Keeps Tag, the button image and the timeline's free selection in step. The download
        /// handler also calls this with false once its first dialog has closed.
        /// </summary>
        private void SetPlayDownloadMode(bool flag)
        {
            if(flag)
            {
                tsPlayDownload.Tag = 1;
                tsPlayDownload.ImageKey = "backup_s";
            }
            else
            {
                tsPlayDownload.Tag = 0;
                tsPlayDownload.ImageKey = "backup";
            }

            listTimeline.EnableFreeSelection = flag;
        }

        /// <summary>
        /// First pass: each row in the selected range whose channel exists and whose device login
        /// info is found is added to DownloadForm, with the calendar date and the selected start
        /// and end times. If no row qualifies, the selection is cleared and no dialog is shown, and
        /// download mode stays on.
        /// </summary>
        private void listTimeline_OnTableTimelineSelected(object sender, int startrow, int endrow, TimeSpan starttime, TimeSpan endtime)
        {
            Console.WriteLine("OnTableTimelineSelected : {0} ~ {1}, {2} ~ {3}", startrow, endrow, starttime, endtime);
            DownloadForm frm = new DownloadForm();
            frm.Icon = Icon;

            bool bEnable = false;

            for (int row = startrow; row <= endrow; row++)
            {
                ChannelItem item = m_ChannelManager.GetChannelItemByIndex(row);

                if (item != null)
                {
                    if(GetDeviceLoginInfo(item.DeviceID, out ST_DEVICELOGININFO info))
                    {
                        frm.AddDownloadInfo(info, item.Channel, calDataInMonth.CurrentDateTime, starttime, endtime);
                        bEnable = true;
                    }
                }
            }

            if (!bEnable)
            {
                listTimeline.ClearTimeSelection();
                return;
            }

            
            // After confirmation, the same rows are read again to fill DownloadStatusForm, which
            // receives the ChannelItem itself rather than just its channel number. The selection
            // is cleared, download mode ended and all playback paused before the status dialog is
            // shown modally.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                DownloadStatusForm backup = new DownloadStatusForm();

                backup.FormClosing += DownloadStatusForm_FormClosing;
                backup.Icon = Icon;
                backup.OwnerForm = this;
                backup.BackupDirectory = frm.BackupFullDirectory;
                backup.SaveFormat = frm.SaveFormat;
                for (int row = startrow; row <= endrow; row++)
                {
                    ChannelItem item = m_ChannelManager.GetChannelItemByIndex(row);

                    if (item != null)
                    {
                        if(GetDeviceLoginInfo(item.DeviceID, out ST_DEVICELOGININFO info))
                            backup.AddDownloadInfoEx(info, item, calDataInMonth.CurrentDateTime, starttime, endtime);
                    }
                }
                listTimeline.ClearTimeSelection();
                SetPlayDownloadMode(false);
                PauseAllPlayback();

                DialogResult result = backup.ShowDialog();

                // On OK, an index record is built whose start and end combine the calendar date
                // with the selected times; for example, a start of 01:30:15 becomes that day at
                // 01:30:15.000.
                if (result == DialogResult.OK)
                {
                    DownloadChannelList downloadChannelList;
                    DownloadFileList downloadFileList;
                    DownloadInfo downloadInfo = new DownloadInfo();
                    downloadInfo.Title = frm.BackupTitle;
                    downloadInfo.FolderName = frm.BackupFullDirectory;
                    downloadInfo.PlayerType = backup.PlayerType;
                    downloadInfo.StartTime = new DateTime(calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, starttime.Hours, starttime.Minutes, starttime.Seconds, starttime.Milliseconds);
                    downloadInfo.EndTime = new DateTime(calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day, endtime.Hours, endtime.Minutes, endtime.Seconds, endtime.Milliseconds);

                    // Both lists must be available, or the download counts as failed and the
                    // backup title is deleted from its root directory. The index file path joins
                    // BackupDirectory and the title with no separator, so BackupDirectory must end
                    // with one, as the player copies below also rely on.
                    if (backup.GetDownloadChannelList(out downloadChannelList) && backup.GetDownloadFileList(out downloadFileList))
                    {
                        string strIndexFile = string.Format("{0}{1}.xml", backup.BackupDirectory, frm.BackupTitle);

                        downloadInfo.PlayerPath = "";

                        // A copy failure is reported but does not stop the index file from being
                        // written. PlayerPath stays empty because it is only set after the copy
                        // returns, and player types other than the two handled also leave it
                        // empty.
                        if (frm.IncludePlayer)
                        {
                            string strBackupplayer = Utils.BaseDirectory + "\\backupplayers\\";
                            try
                            {
                                if (downloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.DAHUA)
                                {
                                    Console.WriteLine("Copy {0} to {1}", strBackupplayer + "QuickPlayer.exe", backup.BackupDirectory + "QuickPlayer.exe");
                                    System.IO.File.Copy(strBackupplayer + "QuickPlayer.exe", backup.BackupDirectory + "QuickPlayer.exe");
                                    downloadInfo.PlayerPath = backup.BackupDirectory + "QuickPlayer.exe";
                                }
                                else if (downloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.NUUO)
                                {
                                    Console.WriteLine("Copy {0} to {1}", strBackupplayer + "Netflow Playback", backup.BackupDirectory);

                                    // Environment.TickCount is sampled around the folder copy only
                                    // to log how many milliseconds it took.
                                    int starttick = Environment.TickCount;

                                    Utils.Copy(strBackupplayer + "Netflow Playback", backup.BackupDirectory);

                                    Console.WriteLine("TotalTime :{0} ", Environment.TickCount - starttick);

                                    downloadInfo.PlayerPath = backup.BackupDirectory + "Playback.exe";
                                }
                            }
                            catch (Exception ex)
                            {
                                Console.WriteLine(ex.Message);
                                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgCopyPlayer), DALBENOAppString.Error);
                            }
                        }

                        // The index file is written before the BACKUP command carries its path to
                        // the helper process. The success message is shown whether or not that
                        // command was delivered.
                        DownloadIndexFileUtil.WriteToFile(downloadInfo, downloadChannelList, downloadFileList, strIndexFile);

                        SendCommandToSnapshotSaver(ENUM_SHARECOMMAND.BACKUP, 0, 0, "", strIndexFile);

                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, string.Format(DALBENOAppString.MsgSuccessWithArgument, DALBENOAppString.Download), DALBENOAppString.Information);
                    }
                    else
                    {
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, string.Format(DALBENOAppString.MsgFailWithArgument, DALBENOAppString.Download), DALBENOAppString.Warning);
                        DownloadIndexFileUtil.Delete(frm.BackupTitle, frm.BackupRootDirectory);
                    }
                }
                else if (result == DialogResult.Abort)
                {
                    // Abort is handled like a failed download and removes the backup; any other
                    // result from the status dialog does nothing further.
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, string.Format(DALBENOAppString.MsgAbortedWithArgument, DALBENOAppString.Download), DALBENOAppString.Warning);
                    DownloadIndexFileUtil.Delete(frm.BackupTitle, frm.BackupRootDirectory);
                }
            }
            else
            {
                // Cancelling the first dialog clears the selection and leaves download mode.
                listTimeline.ClearTimeSelection();
                SetPlayDownloadMode(false);
            }
        }

        private void DownloadStatusForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Console.WriteLine("DownloadStatusForm_FormClosing");
        }

        private void vgMainSearch_OnViewerSelected(object sender, EventArgs e)
        {
            Viewer viewer = sender as Viewer;
            Console.WriteLine("vgMainSearch_OnViewerSelected : {0}", viewer.Index);
            // The selected viewer's Index is used as the timeline row to bring into view.
            listTimeline.SetRowVisible(viewer.Index);
        }

        private void tsPlayStreamType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The toolbar is disabled while SetFilesByDay runs on the UI thread, so no playback
            // button can be pressed until it returns.
            tsPlayToolbar.Enabled = false;

            SetFilesByDay();

            tsPlayToolbar.Enabled = true;
        }

        #region SYNC PROCESS
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            Console.WriteLine("BackgroundWorker_DoWork");
            // Runs StartAsyncPlayback on the worker's thread, off the UI thread.
            StartAsyncPlayback();
        }

        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Console.WriteLine("BackgroundWorker_RunWorkerCompleted");
            // Re-enables the timeline, each playback toolbar button, the viewers' playback
            // controls, the calendar and the search button once the worker finishes.
            // RunWorkerCompleted is raised on the UI thread when the worker was started from it,
            // so touching controls here is allowed.
            listTimeline.Enabled = true;

            tsPlayPlay.Enabled = true;
            tsPlayPause.Enabled = true;
            tsPlaySlow.Enabled = true;
            tsPlayFast.Enabled = true;
            tsPlayNormal.Enabled = true;
            tsPlayNext.Enabled = true;
            tsPlayPrev.Enabled = true;
            tsPlayDownload.Enabled = true;
            tsPlayToolbar.Update();
            vgMainSearch.SetEnablePlayback(true);
            calDataInMonth.Enabled = true;
            btSearch.Enabled = true;
        }
        #endregion SYNC PROCESS

        #region NETWORK EVENT

        private void OnSiteDisconnected(int deviceid)
        {
            // Both network handlers pass -1 as the camera argument and differ only in the flag:
            // true on disconnect, false on connect.
            tvByGroup.SetCameraTreeNodeStateByCamera(deviceid, -1, true);
        }

        private void OnSiteConnected(int deviceid)
        {
            tvByGroup.SetCameraTreeNodeStateByCamera(deviceid, -1, false);
        }
        #endregion NETWORK EVENT

        protected override void WndProc(ref Message m)
        {
            // Message 1124 reapplies the skin. Every message, that one included, still reaches
            // base.WndProc, so default handling is kept.
            switch (m.Msg)
            {
                case 1124:
                    ApplySkin();
                    break;
                default:
                    break;
            }
            base.WndProc(ref m);
        }

        private void vgMainSearch_OnViewerListenClick(object sender, bool check)
        {
            Viewer viewer = sender as Viewer;
            OnAudoControl(viewer, check);
        }

        public void OnAudoControl(Viewer viewer, bool on)
        {
            // A viewer with DeviceID 0 is ignored. Turning on the viewer that already has audio
            // returns early, so its stream is not restarted; otherwise any current audio is
            // stopped, and for on, audio starts on this viewer.
            if (viewer.DeviceID == 0)
                return;

            if (on && m_objAudioChild != null && viewer.Equals(m_objAudioChild))
                return;

            StopCurrentAudio();

            if (on)
                SetCurrentAudio(viewer);
        }



        public void SetCurrentAudio(Viewer child)
        {
            // Only one viewer has audio at a time, tracked in m_objAudioChild. The viewer is
            // recorded even when no channel matches it. When one does, all channels are set to
            // normal speed and the speed buttons stay disabled until StopCurrentAudio re-enables
            // them.
            StopCurrentAudio();

            m_objAudioChild = child;
            ChannelItem item = m_ChannelManager.GetChannelItemByID(child.DeviceID, child.Channel);
            if (item != null)
            {
                SetPlaybackSpeed(ENUM_PLAYBACKSPEED.NORMAL);
                Console.WriteLine("DSDK_StartPlaybackAudioStream");
                LibDeviceSDK.DSDK_StartPlaybackAudioStream(item.PlayHandle);

                tsPlaySlow.Enabled = tsPlayNormal.Enabled = tsPlayFast.Enabled = false;
            }
        }

        public void StopCurrentAudio()
        {
            // Unchecks the listening viewer's button, and stops its audio stream and re-enables
            // the speed buttons if its channel is still found. m_objAudioChild is always cleared,
            // so a second call does nothing.
            if(m_objAudioChild != null)
            {
                Viewer child = m_objAudioChild;
                child.ListenButton.Checked = false;
                ChannelItem item = m_ChannelManager.GetChannelItemByID(child.DeviceID, child.Channel);
                if (item != null)
                {
                    Console.WriteLine("DSDK_StopPlaybackAudioStream");
                    LibDeviceSDK.DSDK_StopPlaybackAudioStream(item.PlayHandle);

                    tsPlaySlow.Enabled = tsPlayNormal.Enabled = tsPlayFast.Enabled = true;
                }
                m_objAudioChild = null;
            }
        }

        public void DoVideoWork()
        {
            // Handles at most one queued packet per call. The packet's play handle finds the
            // channel, whose RowIndex is both the viewer slot and the timeline row, and the
            // decoded size is stored on that item.
            if (m_queVideoPacket.Count > 0)
            {
                MainForm.ST_VIDEOPARAM param;
                if (m_queVideoPacket.TryDequeue(out param))
                {
                    ChannelItem item = m_ChannelManager.GetItemByPlayHandle(param.streamhandle);

                    if (item == null)
                    {
                        Marshal.FreeHGlobal(param.buffer);
                        return;
                    }

                    int index = item.RowIndex;

                    item.Width = param.width;
                    item.Height = param.height;

                    DateTime dt = default(DateTime);
                    try
                    {
                        // The packet's SYSTEMTIME fields are turned into a DateTime. An
                        // out-of-range field makes the constructor throw, and that frame is
                        // dropped after its buffer is freed.
                        dt = new DateTime((int)param.time.wYear, (int)param.time.wMonth, (int)param.time.wDay, (int)param.time.wHour, (int)param.time.wMinute, (int)param.time.wSecond, (int)param.time.wMilliseconds);
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("Exception : PlaybackCallback {0}", e.Message);
                        Marshal.FreeHGlobal(param.buffer);
                        return;
                    }

                    vgMainSearch.SetSubTitle(index, Utils.ConvertSystemTimeToString(param.time));

                    // The subtitle and timeline mark are updated for every state that gets this
                    // far. Only a KEYFRAME packet draws an image, and FIELDEXIT marks the viewer
                    // as having no data.
                    if (param.state == LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.KEYFRAME)
                    {
                        if (!item.GotFirstData)
                        {
                            item.GotFirstData = true;
                        }

                        vgMainSearch.SetImageData(index, param.width, param.height, param.size, param.pixelformat, param.buffer, dt);
                    }
                    else if (param.state == LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.FIELDEXIT)
                    {
                        vgMainSearch.SetStatus(index, ENUM_WAITINGSTATUS.NODATA, true);
                    }

                    // The timeline mark uses hour, minute and second only; milliseconds are
                    // dropped.
                    listTimeline.TimelineTable.TimelineGrid.SetCurrentMark(index, new TimeSpan(param.time.wHour, param.time.wMinute, param.time.wSecond));
                    // The frame buffer is unmanaged memory owned by the queued packet; it is freed
                    // here after use, so SetImageData must copy what it needs. Early returns above
                    // free it before returning.
                    Marshal.FreeHGlobal(param.buffer);
                }
            }
        }

        private void DisplayServerStatus(bool bOnline)
        {
            stServerStatus.Text = string.Format("{0} : {1}", DALBENOAppString.Server, bOnline ? DALBENOAppString.OnLine : DALBENOAppString.OffLine);
        }

        private void tmCheckDisconnect_Tick(object sender, EventArgs e)
        {
            // The timer is stopped and the flag cleared before reconnecting, so a later tick
            // cannot start a second attempt. The whole form is disabled while LoginServer runs.
            if (m_bDisconnectFlag)
            {
                tmCheckDisconnect.Enabled = false;

                DisplayServerStatus(false);

                DisplayStatusText("Connecting to server ... ");

                m_bDisconnectFlag = false;

                Enabled = false;

                m_bReadyToGetDeviceList = false;

                // If login fails, the reason is shown and the form is closed; the timer is not
                // restarted.
                if (!LoginServer(3, true))
                {
                    string strMessage = string.Format(DALBENOAppString.MsgFailToConnectWithArgument, DALBENOAppString.Server.ToLower()) + " " + DALBENOAppString.MsgAlertProgramClose;

                    DisplayStatusText(strMessage);

                    Close();
                    return;
                }

                DisplayServerStatus(true);

                Enabled = true;

                DisplayStatusText(DALBENOAppString.MsgStatusConnectedToServer);

                // On success, the cached login info is cleared before device info is requested
                // again through the client SDK, and then the timer resumes watching.
                m_dicDeviceLoginInfo.Clear();

                LibClientSDK.CSDK_CommandSecureGetDeviceInfo(m_handle, 0);

                tmCheckDisconnect.Enabled = true;
            }
        }

        private void panel2_SizeChanged(object sender, EventArgs e)
        {
            // Lays out the search buttons right to left from the panel's right edge. With a width
            // of 300 and 24-pixel buttons, btSort sits at 276, btFind and btNext both at 252 and
            // btClear at 228, and txtSearch fills up to 252. btFind and btNext share one slot, and
            // btClear_Click shows btFind and hides btNext.
            btSort.Location = new Point(panel2.Width - btSort.Width, 1);
            btFind.Location = new Point(btSort.Left - btFind.Width, 1);
            btNext.Location = new Point(btSort.Left - btNext.Width, 1);
            btClear.Location = new Point(btNext.Left - btClear.Width, 1);
            txtSearch.Width = btFind.Left;

            Console.WriteLine("panel1_SizeChanged : txtSearch Size : {0}", txtSearch.Size.ToString());
        }

        private void btNext_Click(object sender, EventArgs e)
        {
            tvBySite.GotoNextSearchedNode();
        }

        private void btClear_Click(object sender, EventArgs e)
        {
            // Next and Clear are disabled and repainted before ClearSearch runs, so they look
            // inactive during the call. Afterwards the search box is emptied, Find is shown, Next
            // and Clear are hidden, and btNext.Tag is reset to 0.
            btNext.Enabled = btClear.Enabled = false;
            btNext.Update();
            btClear.Update();

            tvBySite.ClearSearch();

            btNext.Enabled = btClear.Enabled = true;

            txtSearch.Text = "";

            btFind.Enabled = txtSearch.Enabled = true;
            btFind.Visible = true;
            btNext.Visible = false;
            btClear.Visible = false;
            btNext.Tag = 0;
        }
    }
}
