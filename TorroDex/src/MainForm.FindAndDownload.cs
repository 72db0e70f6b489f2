/*
 * Handles the main form's search, sort and single-camera download actions, and also holds a
 * remote-log wrapper, a version-to-bytes helper and disposal. A search starts in btFind_Click,
 * which locks the search controls; OnSearchComplete reports the match count and either unlocks
 * them or swaps in the Next and Clear buttons. A download checks the camera selection and time
 * range, then runs two modal dialogs in order: DownloadForm chooses the destination and
 * DownloadStatusForm performs the transfer. After a successful transfer it writes an XML index,
 * optionally copies a backup player next to it, and sends the index path to the snapshot saver. A
 * failed or aborted transfer deletes the backup by title.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;
using TelveTia;

namespace TorroDex
{
    public partial class MainForm : Form
    {
        private void btFind_Click(object sender, EventArgs e)
        {
            // An empty search box does nothing, so the buttons are never locked without a search
            // running.
            if (this.txtSearch.Text == "")
            {
                return;
            }

            // Both controls stay disabled until OnSearchComplete decides what to restore, which
            // blocks a second search while one is pending.
            this.btFind.Enabled = false;
            this.txtSearch.Enabled = false;

            // Forces the disabled text box to repaint now, before the search call runs.
            this.txtSearch.Update();

            tvBySite.SearchByName(this.txtSearch.Text, true, OnSearchComplete);
        }

        private void btSort_Click(object sender, EventArgs e)
        {
            // btSort.Tag holds the toggle state, and a null Tag counts as 0, so the first click
            // calls Sort(true), the second Sort(false), the third Sort(true) again.
            if (this.btSort.Tag == null || (int)this.btSort.Tag == 0)
            {
                tvBySite.Sort(true);
                this.btSort.Tag = 1;
            }
            else
            {
                tvBySite.Sort(false);
                this.btSort.Tag = 0;
            }
        }

        public void OnSearchComplete(object sender, EventArgs e)
        {
            if (tvBySite.SearchedCount == 0)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, "No items match your search", "Find result", "");
            }
            else
            {
                string strMessage = string.Format("{0} item(s) are found!", tvBySite.SearchedCount);
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, strMessage, "Find result", "");
            }

            // The control changes go through Invoke so they run on the UI thread that owns the
            // buttons.
            this.Invoke(new Action(() =>
            {
                // With matches, txtSearch stays disabled and Next and Clear take over from Find;
                // with no match, Find and the text box are unlocked for another try.
                if (tvBySite.SearchedCount > 0)
                {
                    this.btFind.Visible = false;
                    this.btNext.Visible = true;
                    this.btClear.Visible = true;
                }
                else
                {
                    this.btFind.Enabled = true;
                    this.txtSearch.Enabled = true;
                }
            }));
        }

        private void btDownload_Click(object sender, EventArgs e)
        {
            TreeNodeList tnList = new TreeNodeList();
            // Nodes come from the device panel if it is expanded, otherwise from the group panel;
            // if neither is expanded the list stays empty and the warning below is shown.
            if (ceDevicePanel.IsExpanded)
            {
                tvBySite.GetCheckedCameraNodesEx(ref tnList);
            }
            else if (ceGroupPanel.IsExpanded)
            {
                tvByGroup.GetCheckedCameraNodesEx(ref tnList);
            }
            
            if (tnList.Count == 0)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgSelectCamera, DALBENOAppString.Warning);
                return;
            }
            else if (tnList.Count > 1)
            {
                string strMessage = string.Format(DALBENOAppString.MsgMaxSelection, 1);
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, strMessage + " " + DALBENOAppString.MsgTryAgain , DALBENOAppString.Warning);
                return;
            }

            // The check uses the full DateTime values of both pickers, while only their time of
            // day is sent with the request.
            TimeSpan duration = this.dtTo.Value - this.dtFrom.Value;
            if (duration.TotalMinutes <= 0)
            {
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgTimeInvalid, DALBENOAppString.Warning);
                    return;
                }
            }

            // Only the time of day is kept; the date is taken from dtDate for the request and for
            // the index file. Milliseconds are always zero here, so
            // 10:15:30.250 becomes 10:15:30.
            var timeStart = new TimeSpan(this.dtFrom.Value.Hour, this.dtFrom.Value.Minute, this.dtFrom.Value.Second);
            var timeEnd = new TimeSpan(this.dtTo.Value.Hour,this.dtTo.Value.Minute, this.dtTo.Value.Second);

            //Start Download...
            int siteID = DeviceTreeView.GetSiteIDByTreeNode(tnList[0]);
            int nCameraID = DeviceTreeView.GetCameraIDByTreeNode(tnList[0]);

            // siteID and nCameraID come from the single checked node.
            ChannelItem chInfo = new ChannelItem(siteID, nCameraID, 0);

            DownloadForm DF = new DownloadForm();
            DF.Icon = this.Icon;

            ST_DEVICELOGININFO sdLoginInfo;
            // Download info is added only when login details for the site are found; the dialog is
            // shown either way.
            if (GetDeviceLoginInfo(siteID, out sdLoginInfo))
            {
                DF.AddDownloadInfo(sdLoginInfo, nCameraID, dtDate.Value, timeStart, timeEnd);
            }
            
            if (DF.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                // A cancelled destination dialog clears the timeline selection and leaves
                // play-download mode, and nothing is downloaded.
                this.listTimeline.ClearTimeSelection();
                SetPlayDownloadMode(false);
                return;
            }

            // The status form gets the destination folder and save format chosen in DownloadForm,
            // so it must be set up only after that dialog returns OK.
            DownloadStatusForm DCF = new DownloadStatusForm();
            DCF.FormClosing += DownloadStatusForm_FormClosing;
            DCF.Icon = this.Icon;
            DCF.OwnerForm = this;
            DCF.BackupDirectory = DF.BackupFullDirectory;
            DCF.SaveFormat = DF.SaveFormat;
            DCF.AddDownloadInfoEx(sdLoginInfo, chInfo, dtDate.Value, timeStart, timeEnd);

            // Playback is left and paused before the modal status dialog runs the transfer.
            SetPlayDownloadMode(false);
            PauseAllPlayback();

            if (DCF.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                DownloadInfo downloadInfo = new DownloadInfo();
                downloadInfo.Title = DF.BackupTitle;
                downloadInfo.FolderName = DF.BackupFullDirectory;

                downloadInfo.PlayerType = DCF.PlayerType;
                // The index times use dtDate, the same date sent with the download request.
                // dtDate_ValueChanged copies dtDate into the calendar only when m_nSearchMode is non-zero.
                downloadInfo.StartTime = new DateTime(dtDate.Value.Year, dtDate.Value.Month, dtDate.Value.Day,
                    timeStart.Hours, timeStart.Minutes, timeStart.Seconds, timeStart.Milliseconds);
                downloadInfo.EndTime = new DateTime(dtDate.Value.Year, dtDate.Value.Month, dtDate.Value.Day,
                    timeEnd.Hours, timeEnd.Minutes, timeEnd.Seconds, timeEnd.Milliseconds);

                DownloadChannelList channnelInfo;
                DownloadFileList rowFileList;

                // The index is written only when the status form can supply both the channel list
                // and the file list.
                if (DCF.GetDownloadChannelList(out channnelInfo) && DCF.GetDownloadFileList(out rowFileList))
                {
                    // BackupDirectory is joined to the title with no separator, so it must already
                    // end with one; for example a folder ending in "Cam1\" and title "Clip" give
                    // "Cam1\Clip.xml".
                    string strFullPath = string.Format("{0}{1}.xml", DCF.BackupDirectory, DF.BackupTitle);

                    // PlayerPath stays empty unless a player copy succeeds, including for player
                    // types other than the two handled here.
                    downloadInfo.PlayerPath = "";
                    if (DF.IncludePlayer)
                    {
                        string strPlayerPath = DorreBex.Utils.BaseDirectory + "\\backupplayers\\";
                        try
                        {
                            if (downloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.DAHUA)
                            {
                                Console.WriteLine("Copy {0} to {1}", strPlayerPath + "QuickPlayer.exe", DCF.BackupDirectory + "QuickPlayer.exe");
                                // File.Copy without overwrite throws if QuickPlayer.exe already
                                // exists in the folder, which lands in the catch below.
                                File.Copy(strPlayerPath + "QuickPlayer.exe", DCF.BackupDirectory + "QuickPlayer.exe");

                                //update playerpath
                                downloadInfo.PlayerPath = DCF.BackupDirectory + "QuickPlayer.exe";
                            }
                            else if (downloadInfo.PlayerType == (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.NUUO)
                            {
                                Console.WriteLine("Copy {0} to {1}", strPlayerPath + "Netflow Playback", DCF.BackupDirectory);

                                // Environment.TickCount is read before and after the folder copy
                                // to log the elapsed milliseconds.
                                int tickStart = Environment.TickCount;
                                DorreBex.Utils.Copy(strPlayerPath + "Netflow Playback", DCF.BackupDirectory);
                                Console.WriteLine("TotalTime :{0} ", Environment.TickCount - tickStart);

                                //update playerpath
                                downloadInfo.PlayerPath = DCF.BackupDirectory + "Playback.exe";
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed player copy is reported, but the index file is still
                            // written below with PlayerPath left empty.
                            Console.WriteLine(ex.Message);
                            Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgCopyPlayer), DALBENOAppString.Error);
                        }
                    }

                    DownloadIndexFileUtil.WriteToFile(downloadInfo, channnelInfo, rowFileList, strFullPath);

                    // The snapshot saver receives the index file path with the request command.
                    SendCommandToSnapshotSaver(ENUM_SHARECOMMAND.COMMAND_REQUEST, 0, 0, "", strFullPath);

                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, string.Format(DALBENOAppString.MsgSuccessWithArgument, DALBENOAppString.Download), DALBENOAppString.Information);
                }
                else
                {
                    // Without the channel or file lists the backup is treated as failed and
                    // removed by title under the root directory.
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, string.Format(DALBENOAppString.MsgFailWithArgument, DALBENOAppString.Download), DALBENOAppString.Warning);

                    //Cleanup if failed
                    DownloadIndexFileUtil.Delete(DF.BackupTitle, DF.BackupRootDirectory);
                }
            }
            else if (DCF.DialogResult == System.Windows.Forms.DialogResult.Abort)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, string.Format(DALBENOAppString.MsgAbortedWithArgument, DALBENOAppString.Download), DALBENOAppString.Warning);
                DownloadIndexFileUtil.Delete(DF.BackupTitle, DF.BackupRootDirectory);
            }
        }

        private void dtDate_ValueChanged(object sender, EventArgs e)
        {
            if (m_nSearchMode == 0)
            {
                return;
            }

            this.calDataInMonth.CurrentDateTime = dtDate.Value;
        }

        private void ttHelp_Popup(object sender, PopupEventArgs e)
        {

        }

        public void WriteRemoteLog(ENUM_LOGCATEGORY category, int subtype, int arg1 = 0, int arg2 = 0, int arg3 = 0, int arg4 = 0, int arg5 = 0, int arg6 = 0)
        {
            // The category enum is cast to int, and any of the six arguments the caller leaves out
            // go to the SDK as 0, together with m_handle.
            DorreBex.LibClientSDK.CSDK_CommandWriteLog(m_handle, (int)category, subtype, arg1, arg2, arg3, arg4, arg5, arg6);
        }

        private IntPtr GetProductVersion()
        {
            byte[] verInfo = new byte[4];
            string[] vers = Application.ProductVersion.Split('.');
            int i = 0;
            foreach (string v in vers)
            {
                // Convert.ToByte throws for a part above 255 or one that is not a number.
                verInfo[i++] = Convert.ToByte(v);
                if (i >= verInfo.Length)
                    break;
            }

            // The caller owns the returned unmanaged block and must release it with
            // Marshal.FreeHGlobal.
            IntPtr pVersion = Marshal.AllocHGlobal(verInfo.Length);
            Marshal.Copy(verInfo, 0, pVersion, verInfo.Length);
            return pVersion;
        }

        /// <summary>
        /// clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose, when disposing is true;
            // base.Dispose runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
