/*
 * Handles the main window's toolbar, menu and status-bar actions, and holds the helpers they
 * share. The list of open views (m_lstViewForm) is walked to find popup, virtual-matrix and normal
 * views for event popups, the Goto menu and view-type choices. Full-screen mode is a three-step
 * cycle whose current value is kept in tsMainFullScreen.Tag. Profile commands stop the site
 * streams, load or save through m_confUserView, restart the streams and refresh the profile label.
 * Terminal and device names arrive from the client SDK and are pushed into the site tree, the
 * terminal combo and the matching views, using Invoke where the combo or a view is touched.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using DorreBex;
using TelveTia;
using ZalvaTor;

namespace PriviNor
{
    public partial class MainForm : BaseParentForm
    {
        #region Function
        /// <summary>
        /// Detaches the three drag handlers from an item as it leaves the toolbar, so the removed
        /// item no longer calls back into this form.
        /// </summary>
        private void tsMainToolbar_ItemRemoved(object sender, ToolStripItemEventArgs e)
        {
            e.Item.DragOver -= new DragEventHandler(item_DragOver);
            e.Item.DragDrop -= new DragEventHandler(item_DragDrop);
            e.Item.DragEnter -= new DragEventHandler(item_DragEnter);
        }

        /// <summary>
        /// Each click moves one step round the cycle: normal, then view-only, then viewer-only,
        /// then back to normal. A Tag holding any other value is left unchanged.
        /// </summary>
        private void tsMainFullScreen_Click(object sender, EventArgs e)
        {
            int mode = GetCurrentFullScreenMode();
            switch ( mode )
            {
                case Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_NOTFULLSCREEN:
                    ChangeFullScreenMode(Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEW);
                    break;
                case Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEW:
                    ChangeFullScreenMode(Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEWER);
                    break;
                case Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEWER:
                    ChangeFullScreenMode(Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_NOTFULLSCREEN);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// The mode is stored as a boxed int in the button's Tag; an empty Tag counts as not full
        /// screen.
        /// </summary>
        public int GetCurrentFullScreenMode()
        {
            int mode = Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_NOTFULLSCREEN;
            if (tsMainFullScreen.Tag != null)
            {
                mode = (int)tsMainFullScreen.Tag;
            }
            return mode;
        }

        /// <summary>
        /// Does nothing when asked for the mode already in force, and records the new mode in the
        /// button's Tag only after the layout has been changed. The viewer-only case sets no border
        /// or window state, so those stay as the previous mode left them (borderless and maximized
        /// when reached through the click cycle).
        /// </summary>
        public void ChangeFullScreenMode(int mode)
        {
            if (GetCurrentFullScreenMode() == mode)
            {
                return;
            }
            switch ( mode )
            {
                case Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_NOTFULLSCREEN:
                    tabView.TabVisible = true;
                    // The loop stops one short of the tab count, so the last tab page is left out;
                    // each other page whose first control is a ViewContainer gets its toolbar
                    // back.
                    for ( int i = 0; i < tabView.TabPages.Count-1; i++ )
                    {
                        if (tabView.TabPages[i].Controls.Count > 0)
                        {
                            ViewContainer vc = (ViewContainer)tabView.TabPages[i].Controls[0];
                            vc.RestoreShowToolbar();
                        }
                    }

                    tsMainToolbar.Visible = true;
                    scMainSplit.Panel1Collapsed = false;
                    scRightSplit.Panel2Collapsed = false;
                    ssMainStatus.Visible = true;

                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
                    WindowState = System.Windows.Forms.FormWindowState.Normal;
                    tsMainFullScreen.ImageKey = "fullscreen";
                    break;
                case Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEW:
                    // Unchecking the event button and calling ShowEventPanel keeps the button
                    // state and the panel in step before the left panel collapses.
                    if (btHideEvent.Checked)
                    {
                        btHideEvent.Checked = false;
                        ShowEventPanel(btHideEvent.Checked);
                    }
                    scMainSplit.Panel1Collapsed = true;

                    FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
                    WindowState = System.Windows.Forms.FormWindowState.Maximized;
                    tsMainFullScreen.ImageKey = "fullscreen_s";
                    break;
                case Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEWER:
                    scRightSplit.Panel2Collapsed = true;
                    tsMainToolbar.Visible = false;
                    ssMainStatus.Visible = false;

                    tabView.TabVisible = false;
                    // The same range as the restore loop: every tab page but the last has its view
                    // toolbar hidden.
                    for ( int i = 0; i < tabView.TabPages.Count-1; i++ )
                    {
                        if (tabView.TabPages[i].Controls.Count > 0)
                        {
                            ViewContainer vc = (ViewContainer)tabView.TabPages[i].Controls[0];
                            Console.WriteLine("Containers : {0}",vc.GetUserViewReference().name);
                            if (i == 1)
                                Console.WriteLine("");
                            vc.SetShowToolbar(false);
                        }
                    }
                    break;
                default:
                    break;
            }
            tsMainFullScreen.Tag = mode;
        }

        /// <summary>
        /// Passes the current profile's name and default flag, taken from the label's Tag, so the
        /// dialog opens pre-filled; with no Tag it opens with an empty name and no default.
        /// </summary>
        private void stProfileLabel_DoubleClick(object sender, EventArgs e)
        {
            string strOldConfig = "";
            bool bDefault = false;
            if (stProfileLabel.Tag != null)
            {
                ProfileInfoObject config = (ProfileInfoObject)(stProfileLabel.Tag);
                strOldConfig = config.name;
                bDefault = config.isdefault;
            }
            SaveProfile(false, strOldConfig, bDefault);
        }

        /// <summary>
        /// With bForceNew the dialog starts blank and strOldProfile stays empty. The default option
        /// is disabled while no profile exists yet. The label and the profile menu are refreshed
        /// only when SaveUserView reports success.
        /// </summary>
        private void SaveProfile(bool bForceNew, string strOldProfile = "", bool bOldDefault = false)
        {
            ProfileForm dlg = new ProfileForm();

            if (!bForceNew)
            {
                dlg.ProfileName = strOldProfile;
                dlg.Default = bOldDefault;
            }
            if (m_confUserView.GetProfileCount() == 0)
            {
                dlg.DefaultEnabled = false;
            }

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                if (SaveUserView(dlg.ProfileName, dlg.Default, strOldProfile))
                {
                    DisplayProfileText(m_confUserView.GetCurrentProfileObject());
                    AddProfileMenu();
                }
            }
        }

        private void stLoginLabel_DoubleClick(object sender, EventArgs e)
        {
            Rectangle _rect = stLoginLabel.Bounds;
            LoginInfoForm dlg = new LoginInfoForm();
            // Places the dialog so its bottom-right corner sits at the label's top-right corner
            // inside the status strip, then converts to screen coordinates; for example a label
            // ending at x 900 with a 300-wide dialog gives a left edge of 600 plus the strip's
            // left.
            Point loc = this.PointToScreen(new Point(
                ssMainStatus.Left + _rect.Right - dlg.Width,
                ssMainStatus.Top + _rect.Top - dlg.Height));
            dlg.Location = loc;
            dlg.UserName = m_LoginInfo.username;
            dlg.DepartmentName = m_LoginInfo.department;
            dlg.Email = m_LoginInfo.email;
            dlg.LoginID = m_LoginInfo.loginid;
            dlg.UserID = m_LoginInfo.userid;
            dlg.UserPhoto = m_LoginInfo.photo;
            dlg.LoginTime = m_LoginInfo.logintime.ToString();
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Console.WriteLine("Selected OK!!");
                // Any OK result other than the change-password one switches the user; ProfileReady
                // is set only if that switch succeeds.
                switch (dlg.ExtraResult)
                {
                    case LoginInfoForm.ENUM_LOGININFORESULT.CHANGEPASSWORD:
                        break;
                    default:
                        if (SwitchUser(Constants.ENUM_TREETYPE.TREETYPE_BYTERMINAL))
                        {
                            ProfileReady = true;
                        }
                        break;
                }
            }
        }

        private void tsMainSaveProfile_ButtonClick(object sender, EventArgs e)
        {
            Console.WriteLine("tsMainSaveProfile_ButtonClick");
            tsMainProfileSave_Click(sender, e);
        }

        /// <summary>
        /// Popups are skipped entirely when running with the alarm center; otherwise the work runs
        /// on a pool task so the caller is not blocked by the UI invokes in DoPopup.
        /// </summary>
        private void PushPopup(ST_EVENTDATAEX eventdataex)
        {
            if (IsRunWithAlarmCenter())
            {
                return;
            }

            Task.Factory.StartNew(() =>
            {
                DoPopup(eventdataex);
            });
        }

        /// <summary>
        /// Alarm-process actions never open a popup. The lock lets only one event at a time pick
        /// the popup view and hand it the event.
        /// </summary>
        private void DoPopup(ST_EVENTDATAEX eventdataex)
        {
            if (eventdataex.eventdata.eventaction == Constants.ENUM_EVENTACTION.EVENTACTION_ALARMPROCESS)
            {
                return;
            }

            lock (m_objPopupLock)
            {
                int result;
                if (eventdataex.eventdata.eventtype == Constants.ENUM_POPUPTYPE.POPUP_TYPE_MULTIPLE)
                {
                    // A multiple-type event carries a channel list; at most the first three
                    // entries are used, each copied into eventdata.channel before the popup view
                    // gets the event, and negative entries are skipped.
                    for ( int i = 0; i < Math.Min(eventdataex.eventdata.popup.Length,3); i++ )
                    {
                        eventdataex.eventdata.channel = eventdataex.eventdata.popup[i];
                        if (eventdataex.eventdata.channel >= 0)
                        {
                            result = GetPopupViewIndex();
                            // Without a popup view the index is -1, so the whole event is dropped,
                            // including any remaining channels.
                            if (result < 0 || result >= m_lstViewForm.Count)
                            {
                                return;
                            }
                            ViewContainer vc = m_lstViewForm[result];
                            // Invoke runs the call on the view's UI thread and waits, so the view
                            // sees this pass's channel before the next pass overwrites it.
                            vc.Invoke(new Action(() => { vc.OnEventPopup(eventdataex); }));
                        }
                    }
                    return;
                }
                else
                {
                    // A single-channel event needs a non-negative channel to be shown.
                    if (eventdataex.eventdata.channel < 0)
                    {
                        return;
                    }

                    result = GetPopupViewIndex();
                    if (result < 0 || result >= m_lstViewForm.Count)
                    {
                        return;
                    }
                    ViewContainer vc = m_lstViewForm[result];
                    vc.Invoke(new Action(() => { vc.OnEventPopup(eventdataex); }));
                }
            }
        }

        /// <summary>
        /// Rebuilds the submenu from scratch with every normal view except the one titled
        /// currentView, and hides the submenu when no other view qualifies.
        /// </summary>
        public void AddAvaibaleViewsToGotoMenu(ToolStripMenuItem menuitem, string currentView)
        {
            int cnt;

            menuitem.DropDownItems.Clear();
            for (cnt = 0; cnt < m_lstViewForm.Count; cnt++)
            {
                if (m_lstViewForm[cnt].IsNormalView && m_lstViewForm[cnt].Title != currentView)
                {
                    ToolStripItem item = new ToolStripMenuItem(m_lstViewForm[cnt].Title);
                    menuitem.DropDownItems.Add(item);
                }
            }
            if (menuitem.DropDownItems.Count == 0)
            {
                menuitem.Visible = false;
            }
            else
            {
                menuitem.Visible = true;
            }
        }

        /// <summary>
        /// Adds the chosen monitor's origin to x and y. Index 0, a single screen or an index past
        /// the last screen leaves them unchanged.
        /// </summary>
        private void GetPointByMonitorIndex(int monitor, ref int x, ref int y)
        {
            if (monitor == 0) // primary
            { return; }
            int count = Screen.AllScreens.Count();
            if (count == 1)
            { return; }
            if (monitor + 1 > count)
            { return; }

            // The primary screen is put at slot 0 and the others fill slots 1 onward in the order
            // AllScreens lists them; with three screens, monitor 2 is the second non-primary
            // screen, and its Bounds.X and Bounds.Y are added.
            Screen[] screens = new Screen[count];

            foreach (Screen s in Screen.AllScreens)
            {
                if (s.Primary)
                {
                    screens[0] = s;
                }
                else
                {
                    for (int i = 1; i < count; i++)
                    {
                        if (screens[i] == null)
                        {
                            screens[i] = s;
                            break;
                        }
                    }
                }
            }

            x += screens[monitor].Bounds.X;
            y += screens[monitor].Bounds.Y;
        }

        public void StopAllAudio()
        {
            StopCurrentAudio();
        }

        public void StopAllTalk()
        {
            StopCurrentTalk();
        }

        /// <summary>
        /// Unchecking the viewer's listen button before dropping the reference turns its audio off,
        /// so at most one viewer is listened to at a time.
        /// </summary>
        public void StopCurrentAudio()
        {
            if (m_objAudioChild != null)
            {
                m_objAudioChild.ListenButton.Checked = false;
                m_objAudioChild = null;
            }
        }

        public void StopCurrentTalk()
        {
            if (m_objTalkChild != null)
            {
                m_objTalkChild.SpeakButton.Checked = false;
                m_objTalkChild = null;
            }
        }

        /// <summary>
        /// Stops the previous listener first, so choosing a new viewer never leaves two active.
        /// </summary>
        public void SetCurrentAudio(ZalvaTor.Viewer child)
        {
            StopCurrentAudio();
            m_objAudioChild = child;
        }

        /// <summary>
        /// Same rule as audio: the previous talking viewer's speak button is unchecked before the
        /// new one is kept.
        /// </summary>
        public void SetCurrentTalk(ZalvaTor.Viewer child)
        {
            StopCurrentTalk();
            m_objTalkChild = child;
        }

        /// <summary>
        /// Valid commands are 0 through 9, which index both cursor arrays; bSet picks the set-mode
        /// cursor. Any other value gives null.
        /// </summary>
        public Cursor GetPtzCursor(ENUM_PTZCOMMAND ptzcommand, bool bSet)
        {
            int iCommand = (int)ptzcommand;
            if (iCommand < 0 || iCommand >= 10)
            {
                return null;
            }
            else
            {
                if (bSet)
                {
                    return m_PtzSetCursors[iCommand];
                }
                else
                {
                    return m_PtzCursors[iCommand];
                }
            }
        }

        /// <summary>
        /// Items without a Tag carry no event and are ignored; the others hold the event data to
        /// show in detail.
        /// </summary>
        private void mnitemSiteCriticalEvents_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (e.ClickedItem.Tag == null)
            {
                return;
            }

            ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)(e.ClickedItem.Tag);
            ShowEventDetail(eventdataex);
        }

        /// <summary>
        /// True as soon as any open view is a popup view.
        /// </summary>
        private bool ExistPopupView()
        {
            for (int cnt = 0; cnt < m_lstViewForm.Count; cnt++)
            {
                if (m_lstViewForm[cnt].IsPopupView)
                {
                    return true;
                }
            }
            return false;
        }

        private bool ExistVirtualMatrixView()
        {
            for (int cnt = 0; cnt < m_lstViewForm.Count; cnt++)
            {
                if (m_lstViewForm[cnt].IsVirtualMatrixView)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns the first virtual-matrix view, or null when none is open.
        /// </summary>
        private ViewContainer GetVirtualMatrixView()
        {
            for (int cnt = 0; cnt < m_lstViewForm.Count; cnt++)
            {
                if (m_lstViewForm[cnt].IsVirtualMatrixView)
                {
                    return m_lstViewForm[cnt];
                }
            }
            return null;
        }

        /// <summary>
        /// Index in m_lstViewForm of the first popup view, or -1; DoPopup relies on -1 meaning no
        /// popup target.
        /// </summary>
        private int GetPopupViewIndex()
        {
            for (int cnt = 0; cnt < m_lstViewForm.Count; cnt++)
            {
                if (m_lstViewForm[cnt].IsPopupView)
                {
                    return cnt;
                }
            }
            return -1;
        }
        #endregion Function

        #region Event Handler
        private void tpNewPage_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing with an empty event list. Otherwise it scans the snapshot folder for names
        /// matching *E-*.jpg and deletes each one whose event ID matches no open event detail form.
        /// </summary>
        private void CheckEventListForSnapshot()
        {
            if (listEvent.Items.Count == 0)
            {
                return;
            }

            ListViewItem item = listEvent.Items[listEvent.Items.Count-1];
            if (item != null)
            {
                ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)item.Tag;
                string strPath = Utils.ProgramDataDirectory(null) + "\\snapshot" + '\\';

                String[] files = Directory.GetFiles(strPath, "*E-*.jpg").ToList().ToArray();
                foreach (string strFname in files.ToList())
                {
                    // The part after the folder path is split on '-' and the second piece is read
                    // as the event ID; a name such as "xE-42-a.jpg" gives 42.
                    string strfn = strFname.Substring(strPath.Length);
                    string[] sa = strfn.Split('-');
                    if (sa.Length >= 2)
                    {
                        int nTargetEventID = Convert.ToInt32(sa[1]);
                        bool bAlive = true;
                        for (int i = 0; i < m_lstEventDetailForm.Count(); i++)
                        {
                            if (m_lstEventDetailForm[i].EventID == nTargetEventID)
                            {
                                bAlive = false;
                                break;
                            }
                        }
                        if (bAlive == true)
                        {
                            Console.WriteLine("Delete File : {0}", strFname);
                            try
                            {
                                // Delete failures are swallowed, so a locked file is just left for
                                // a later pass.
                                File.Delete(strFname);
                            }
                            catch { }
                        }
                        // Pauses 10 ms after each name that has an ID, whether or not it was
                        // deleted.
                        Thread.Sleep(10);
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the raw sample in the label's Tag so GetCpuCounter can return the last reading
        /// without sampling the counter again.
        /// </summary>
        private void UpdateCpuUsage()
        {
            float cpuValue = m_cpuCounter.NextValue();
            stCpuLabel.Tag = cpuValue;
            stCpuLabel.Text = string.Format("{0:0.00}%", cpuValue);
        }

        /// <summary>
        /// Returns 0 until UpdateCpuUsage has stored a first sample.
        /// </summary>
        public float GetCpuCounter()
        {
            if (stCpuLabel.Tag == null)
            {
                return 0.0f;
            }
            else
            {
                return (float)(stCpuLabel.Tag);
            }
        }
        #endregion Event Handler

        private void mnitemSiteOpenSearch_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reports 0 while the event tab is hidden, otherwise the height of the lower right panel
        /// that holds it.
        /// </summary>
        public int GetEventWindowHeight()
        {
            if (tabEvent.Visible == false)
            {
                return 0;
            }

            return scRightSplit.Panel2.Height;
        }

        /// <summary>
        /// Playback search needs the playback authority. If the search application is already
        /// running it is brought to the front. Otherwise it is started with the server, port and login
        /// as switches, and the password on its standard input.
        /// </summary>
        private void tsMainRemoteSearch_Click(object sender, EventArgs e)
        {
            if ( LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.AUTHORITYINDEX_PLAYBACK) == false )
            {
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DorreBex.Resources.DALBENOAppString.MsgNoAuthority, DorreBex.Resources.DALBENOAppString.Warning, "");
                return;
            }

            if (Win32API.SetForegroundApplication(Constants.strRemoteSearchProcessName) == false)
            {
                // Spaces are replaced with %20 so each value stays a single command-line argument.
                // The password stays off the command line, which other processes can read: the empty
                // /x makes TorroDex read it from its standard input.
                string args = "/s"+m_LoginInfo.serveraddress.Replace(" ", "%20")+" /p"+m_LoginInfo.serverport.ToString()+
                    " /u" + m_LoginInfo.loginid.Replace(" ", "%20") + " /x";
                // Mono takes the program's folder from this path to find its libraries, so it needs the platform's separator.
                string path = (Utils.BaseDirectory + "\\bin\\" + Constants.strRemoteSearchExe).Replace('\\', Path.DirectorySeparatorChar);

                // Standard input is redirected so the password can be written to the child, and
                // UseShellExecute must be false for that redirection.
                Process p = new Process();
                p.StartInfo.FileName = path;
                p.StartInfo.Arguments = args;
                p.StartInfo.UseShellExecute = false;
                p.StartInfo.RedirectStandardInput = true;
                try
                {
                    p.Start();
                    // Closing the stream after one line ends the child's input, so it does not
                    // wait for more.
                    p.StandardInput.WriteLine(m_LoginInfo.password);
                    p.StandardInput.Close();
                    return;
                }
                catch (Exception ex)
                { Console.WriteLine("StartProcess : {0}", ex.Message); }
                // Reached only when starting the process or writing to it throws; the error box
                // names the search executable.
                string strMessage;
                strMessage = String.Format(DorreBex.Resources.DALBENOAppString.MsgNotFoundFile, Constants.strRemoteSearchExe);
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, strMessage, DorreBex.Resources.DALBENOAppString.Error, "");

            }
        }

        private void tsMainAboutAbout_Click(object sender, EventArgs e)
        {
            AboutForm dlg = new AboutForm();
            string strImageDirectory = (Utils.BaseDirectory + "\\images\\").Replace('\\', Path.DirectorySeparatorChar);
            dlg.LogoImage = Image.FromFile(strImageDirectory + "smalllogo.png");
            dlg.Icon = this.Icon;
            dlg.Text = tsMainAboutAbout.Text;
            dlg.CloseText = DorreBex.Resources.DALBENOAppString.Close;
            dlg.ProductNameText = GetProductNameText();
            dlg.VersionText = GetVersionText();

            System.Diagnostics.FileVersionInfo fvi =
                System.Diagnostics.FileVersionInfo.GetVersionInfo(
                    System.Reflection.Assembly.GetEntryAssembly().Location);

            dlg.CopyRightText = fvi.LegalCopyright;
            dlg.WebSiteLink = dlg.WebSiteText = DorreBex.Resources.DALBENOAppString.CompanyWebSite;

            dlg.ShowDialog();
        }

        private string GetProductNameText()
        {
            return DorreBex.Resources.DALBENOAppString.ProductTitleLite;
        }

        /// <summary>
        /// The resource label and Application.ProductVersion joined by one space.
        /// </summary>
        private string GetVersionText()
        {
            string strText = DorreBex.Resources.DALBENOAppString.Version + " " + Application.ProductVersion;
            return strText;
        }

        /// <summary>
        /// Settings are written only on OK, then applied at once: the switch interval goes from
        /// seconds to milliseconds (10 becomes 10000) and the alert opacity from percent to a
        /// fraction (80 becomes 0.8).
        /// </summary>
        private void tsMainAboutSetting_Click(object sender, EventArgs e)
        {
            SettingForm dlg = new SettingForm();

            dlg.Text = tsMainAboutSetting.Text;
            dlg.Icon = Icon;
            dlg.ConfigSettingValue = m_confSetting.ConfigSettingValue;

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                m_confSetting.Write(dlg.ConfigSettingValue);
                CheckAndDeleteOverflowEvent();
                tmAutoSwitch.Interval = m_confSetting.ConfigSettingValue.switchinterval * 1000;
                m_EventAlertForm.MaximumDisplay = m_confSetting.ConfigSettingValue.maxalertmessage;
                m_EventAlertForm.Opacity = m_confSetting.ConfigSettingValue.opacityalertmessage / 100.0d;
                // The alert form is repositioned at width 280 and its current total height, since
                // its maximum message count may have changed.
                SetFormLocationBySize(m_EventAlertForm, 280, m_EventAlertForm.GetTotalHeight());
                if (dlg.IsSkinThemeChanged)
                {
                    ApplySkin();
                    // After a skin change the same message is posted to both helper applications.
                    Constants.PostMessageToRemoteSearch(1124u);
                    Constants.PostMessageToSnapshotSaver(1124u);
                }
                if (dlg.IsLanguageTypeChanged)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, DorreBex.Resources.DALBENOAppString.MsgLanguageChanged, DorreBex.Resources.DALBENOAppString.Information,"");
                }
            }
        }

        /// <summary>
        /// Processes entries in order and stops at the first negative id, so later entries after it
        /// are never applied.
        /// </summary>
        private void UpdateDeviceName(List<ST_DEVICENAME> devicenames)
        {
            for (int i = 0; i < devicenames.Count; i++)
            {
                if (devicenames[i].id < 0)
                {
                    break;
                }
                UpdateDeviceName(devicenames[i].id, devicenames[i].subid, devicenames[i].type, devicenames[i].name);
            }
        }

        /// <summary>
        /// Empty names and negative ids are ignored. Device types rename the site node, channel
        /// types with a non-negative subid rename a camera, and every other case goes to the IO
        /// rename.
        /// </summary>
        private void UpdateDeviceName(int deviceid, int subid, byte type, string newname)
        {
            if (deviceid < 0)
            {
                return;
            }
            if (newname.Length == 0)
            {
                return;
            }
            
            if (type == Constants.ENUM_DEVICETYPE.DEVICETYPE_DEVICE)
            {
                TreeNode node = dtBySite.FindTreeNode(-1, -1, deviceid);
                if (node == null)
                {
                    return;
                }
                // Only a node named "site" whose Tag carries group data is renamed, and nothing
                // happens when the name is already the same.
                if (node.Name != "site")
                {
                    return;
                }
                if (node.Tag == null)
                {
                    return;
                }
                NodeTag nt = (NodeTag)(node.Tag);
                if (nt.Extra == null)
                {
                    return;
                }

                if (((GroupItemData)nt.Extra).Name == newname)
                {
                    return;
                }

                dtBySite.UpdateGroupItemName(node, newname);
                dtBySite.SetTooltipText(node);

                Console.WriteLine("UpdateCameraName......deviceid = {0}, channel = {1}, text = {2}", deviceid, subid, newname);

                ChangeSiteName(deviceid, newname);
            }
            else if (type == Constants.ENUM_DEVICETYPE.DEVICETYPE_CHANNEL && subid >= 0)
            {
                OnChangeCameraName(deviceid, subid, newname);
            }
            else
            {
                OnChangeIOName(deviceid,type,subid,newname);
            }
        }

        /// <summary>
        /// The popup type is offered only while no popup view exists, so at most one popup view can
        /// be created this way. Selecting the first entry, Normal, leaves the combo in a known
        /// state.
        /// </summary>
        private void SetViewTypeComboData()
        {
            cbType.Items.Clear();
            SimpleComboItem item = new SimpleComboItem(Constants.ENUM_VIEWTYPE.VIEWTYPE_NORMAL, DorreBex.Resources.DALBENOAppString.Normal, null);
            cbType.Items.Add(item);

            item = new SimpleComboItem(Constants.ENUM_VIEWTYPE.VIEWTYPE_AUTOSWITCHING, DorreBex.Resources.DALBENOAppString.AutoSwitch, null);
            cbType.Items.Add(item);
            if (!ExistPopupView())
            {
                item = new SimpleComboItem(Constants.ENUM_VIEWTYPE.VIEWTYPE_POPUP, DorreBex.Resources.DALBENOAppString.EventPopup, null);
                cbType.Items.Add(item);
            }

            cbType.SelectedIndex = 0;
        }

        /// <summary>
        /// The auto-switch details travel in the button's Tag and are replaced only when the setup
        /// dialog ends with OK.
        /// </summary>
        private void btSetting_Click(object sender, EventArgs e)
        {
            UserViewObject.ST_VIEWDETAIL[] arrViewDetail = (UserViewObject.ST_VIEWDETAIL[])btSetting.Tag;

            if (ShowAutoswitchSeupForm(ref arrViewDetail) == true)
            {
                btSetting.Tag = arrViewDetail;
            }
        }

        /// <summary>
        /// The ref array is overwritten only on OK; on cancel the caller keeps what it passed in.
        /// Site choices in the dialog fill its channel combo through AutoSwitchSiteComboSelected.
        /// </summary>
        public bool ShowAutoswitchSeupForm(ref UserViewObject.ST_VIEWDETAIL[] arrViewDetail)
        {
            AutoSwitchSetupForm dlg = new AutoSwitchSetupForm();
            dlg.Text = DorreBex.Resources.DALBENOAppString.AutoSwitchFormTitle;
            dlg.ViewDetailList = arrViewDetail;
            dlg.Icon = this.Icon;
            dlg.DeviceInfoList = m_lstDeviceInfo;
            dlg.SiteSelected += new AutoSwitchSetupForm.ComboSelectEventHandler(AutoSwitchSiteComboSelected);

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                arrViewDetail = dlg.ViewDetailList;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows the settings button only for auto-switching, the terminal controls only for the
        /// virtual type, and picks a title pattern per type.
        /// </summary>
        private void cbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            SimpleComboItem cbItem = (SimpleComboItem)cbType.SelectedItem;
            btSetting.Enabled = btSetting.Visible = (cbItem.id == Constants.ENUM_VIEWTYPE.VIEWTYPE_AUTOSWITCHING);

            pnSelectSplit.Enabled = (cbItem.id != Constants.ENUM_VIEWTYPE.VIEWTYPE_VIRTUAL);    // Matrix뷰는 Pane을 다르게 배치할수 없다.

            lblTerminalID.Visible = cbTerminalID.Visible = (cbItem.id == Constants.ENUM_VIEWTYPE.VIEWTYPE_VIRTUAL);

            string strBase = "UserView{0}";
            switch (cbItem.id)
            {
                case Constants.ENUM_VIEWTYPE.VIEWTYPE_POPUP:
                    strBase = "PopupView{0}";
                    break;
                case Constants.ENUM_VIEWTYPE.VIEWTYPE_AUTOSWITCHING:
                    strBase = "SwichingView{0}";
                    break;
                case Constants.ENUM_VIEWTYPE.VIEWTYPE_VIRTUAL:
                    strBase = "VMView{0}";
                    RequestTerminalList();
                    break;
                default:
                    break;
            }
            string strNewTitle = "";
            int index = 1;
            // Counts up from 1 until CheckNewTitle accepts a title; with PopupView1 already taken
            // the proposal becomes PopupView2. The loop only ends once a title is accepted.
            do 
            {
                strNewTitle = string.Format(strBase, index);
                if (CheckNewTitle(strNewTitle))
                {
                    break;
                }
                index++;
            } while (true);

            txtTitle.Text = strNewTitle;
        }

        /// <summary>
        /// Sites without child nodes add nothing. Otherwise a select-all entry comes first,
        /// followed by one entry per camera child, keyed by its NodeTag ID.
        /// </summary>
        private void AutoSwitchSiteComboSelected(object sender, int id, ComboBox channelcombo)
        {
            TreeNode node = dtBySite.FindSiteTreeNode(id, null);
            if (node == null)
            {
                return;
            }
            if (node.Nodes.Count > 0)
            {
                SimpleComboItem item;
                item = new SimpleComboItem(Constants.constSelectAll, "[" + DorreBex.Resources.DALBENOAppString.SelectAll + "]", null);
                channelcombo.Items.Add(item);
                for (int i = 0; i < node.Nodes.Count; i++)
                {
                    TreeNode childnode = node.Nodes[i];
                    if (childnode.Name == "camera")
                    {
                        item = new SimpleComboItem(((NodeTag)(childnode.Tag)).ID, childnode.Text, null);
                        channelcombo.Items.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Only site and camera nodes enter label editing; other nodes and an empty selection are
        /// ignored.
        /// </summary>
        private void CheckTreeviewBeginLabelEditEx(TreeViewEx tv)
        {
            if (tv.SelectedNode == null)
            {
                return;
            }
            TreeNode node = tv.SelectedNode;
            if (node.Name == "site" || node.Name == "camera")
            {
                tv.BeginEdit();
            }
        }

        /// <summary>
        /// Every open view gets the new name and decides itself whether the device and channel
        /// concern it.
        /// </summary>
        private void ChangeViewTitle(int deviceid, int channel, string newname)
        {
            for (int i = 0; i < m_lstViewForm.Count; i++)
            {
                m_lstViewForm[i].ChangeDeviceName(deviceid, channel, newname);
            }
        }

        /// <summary>
        /// The timer interval is re-read from settings each time switching is turned on, in
        /// milliseconds from the seconds setting.
        /// </summary>
        private void tsMainAutoSwitch_CheckedChanged(object sender, EventArgs e)
        {
            bool bActive = tsMainAutoSwitch.Checked;
            tsMainAutoSwitch.ImageKey = (bActive == true) ? "autoswitch_s" : "autoswitch";
            if (bActive)
            {
                tmAutoSwitch.Interval = m_confSetting.ConfigSettingValue.switchinterval * 1000;
                tmAutoSwitch.Enabled = true;
            }
            else
            {
                tmAutoSwitch.Enabled = false;
            }
        }

        /// <summary>
        /// Unchecking the button raises CheckedChanged, which is what stops the timer.
        /// </summary>
        public void StopAutoSwitch()
        {
            if (tsMainAutoSwitch.Checked)
            {
                tsMainAutoSwitch.Checked = false;
            }
        }

        /// <summary>
        /// Fewer than three tabs means there is nothing to cycle. The index wraps to 0 on reaching
        /// the last tab, so with four tabs the order is 0, 1, 2, 0 and the last tab is never
        /// selected.
        /// </summary>
        private void tmAutoSwitch_Tick(object sender, EventArgs e)
        {
            Console.WriteLine("Main tmAutoSwitch_Tick : TabCount = {0}", tabView.TabCount);
            if (tabView.TabCount <= 2)
            {
                return;
            }
            int nIndex = tabView.SelectedIndex;
            nIndex++;
            if (nIndex >= tabView.TabCount - 1)
            {
                nIndex = 0;
            }
            tabView.SelectedIndex = nIndex;
            Console.WriteLine("Current Index = {0}", nIndex);
        }

        /// <summary>
        /// Asks before overwriting. With no current profile name it goes to the new-profile dialog;
        /// otherwise it saves under the current profile with empty arguments and shows an error on
        /// failure.
        /// </summary>
        private void tsMainProfileSave_Click(object sender, EventArgs e)
        {
            Console.WriteLine("tsMainProfileSave_Click");

            if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, DorreBex.Resources.DALBENOAppString.MsgAskUpdateProfile, "", "") != System.Windows.Forms.DialogResult.Yes)
            {
                return;
            }

            if (m_confUserView.GetCurrentProfileName() == "")
            {
                tsMainProfileNew_Click(sender, e);
                return;
            }

            if (!SaveUserView("", false, ""))
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DorreBex.Resources.DALBENOAppString.MsgErrorUnknown, "", "");
            }
        }

        private void tsMainProfileNew_Click(object sender, EventArgs e)
        {
            SaveProfile(true);
        }

        /// <summary>
        /// When the current profile was deleted in the editor, the site streams are stopped, the
        /// empty profile is loaded and the streams restart, in that order, before the label is
        /// refreshed.
        /// </summary>
        private void tsMainProfileEdit_Click(object sender, EventArgs e)
        {
            EditProfilesForm dlg = new EditProfilesForm();
            dlg.UserViewClass = m_confUserView;
            dlg.ShowDialog();

            if (dlg.Changed)
            {
                AddProfileMenu();
                if (!m_confUserView.IsExistProfile(m_confUserView.GetCurrentProfileName()))
                {
                    // removing profile
                    StopStream(Constants.ENUM_TREETYPE.TREETYPE_BYSITE);
                    LoadProfile("");
                    StartStream(Constants.ENUM_TREETYPE.TREETYPE_BYSITE);
                }
                DisplayProfileText(m_confUserView.GetCurrentProfileObject());
            }
        }

        /// <summary>
        /// Streams are stopped before the profile loads and restarted after, so no stream runs
        /// against a half-loaded layout. A menu item without a profile Tag only shows an error.
        /// </summary>
        private void tsMainProfileLoad_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            Console.WriteLine(e.ClickedItem.Text);
            if (e.ClickedItem.Tag != null)
            {
                StopStream(Constants.ENUM_TREETYPE.TREETYPE_BYSITE);
                ProfileInfoObject config = (ProfileInfoObject)(e.ClickedItem.Tag);
                LoadProfile(config.name);
                StartStream(Constants.ENUM_TREETYPE.TREETYPE_BYSITE);
                DisplayProfileText(m_confUserView.GetCurrentProfileObject());
            }
            else
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DorreBex.Resources.DALBENOAppString.MsgErrorUnknown, DorreBex.Resources.DALBENOAppString.Error, "");
            }
        }

        /// <summary>
        /// mnCamera.Tag holds the tree that opened the menu, so the rename starts in that tree.
        /// </summary>
        private void mnitemCameraRename_Click(object sender, EventArgs e)
        {
            if (mnCamera.Tag == null)
            {
                return;
            }

            ((DeviceTreeView)mnCamera.Tag).CheckTreeviewBeginLabelEdit();
        }

        private void mnitemSiteRename_Click(object sender, EventArgs e)
        {
            dtBySite.CheckTreeviewBeginLabelEdit();
        }

        /// <summary>
        /// Asks for confirmation with the site name and checks authentication again. The reboot
        /// command is sent only if the SDK handle is set. Any exception inside the try, such as
        /// from the cast, is caught and ignored, so the action just ends.
        /// </summary>
        private void mnitemSiteReboot_Click(object sender, EventArgs e)
        {
            NodeTag nt = (NodeTag)(mnSite.Tag);
            if (nt.Extra == null)
            {
                return;
            }

            try
            {
                GroupItemData gd = ((GroupItemData)nt.Extra);
                if (gd == null)
                {
                    return;
                }

                if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, String.Format(DorreBex.Resources.DALBENOAppString.MsgRebootWithArgument, gd.Name), DorreBex.Resources.DALBENOAppString.Reboot, "") == System.Windows.Forms.DialogResult.Yes)
                {
                    if (CheckAuthentication() == false)
                    {
                        Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DorreBex.Resources.DALBENOAppString.MsgLoginError, DorreBex.Resources.DALBENOAppString.Error, "");
                        return;
                    }
                    Console.WriteLine("To do : Reboot!");
                    if (m_handle != IntPtr.Zero)
                    {
                        LibClientSDK.CSDK_CommandRebootDevice(m_handle, gd.ID);
                    }
                }
            }
            catch 
            { 
            }
        }

        private void mnitemCameraSelect_Click(object sender, EventArgs e)
        {
        }
        #region Terminal Function
        public void RequestTerminalProfileInfo(string terminalid)
        {
            LoadTerminalViewProfiles(terminalid);
        }

        public void RequestOnlineTerminalList()
        {
            Console.WriteLine("RequestOnlineTerminalList...");
            LibClientSDK.CSDK_CommandGetOnlineTerminalList(m_handle);
        }
        /// <summary>
        /// Sends the general device list request through the SDK handle with both extra arguments
        /// at 0.
        /// </summary>
        public void RequestTerminalList()
        {
            Console.WriteLine("RequestTerminalList...");
            LibClientSDK.CSDK_CommandGetGeneralDeviceList(m_handle,0,0);
        }

        public void OnGetOnlineTerminalList(int[] list)
        {
        }

        /// <summary>
        /// Only terminal-type lists are handled. The native buffer holds subdatacount items laid
        /// out back to back, so item i is read at subdata plus i times the struct size; item 2
        /// starts two struct sizes in.
        /// </summary>
        private void OnGetGeneralDeviceList(ST_GENERALDEVICE generaldevice, IntPtr subdata, int subdatacount)
        {
            if (generaldevice.type == Constants.ENUM_GENERALDEVICE_TYPE.GENERALDEVICE_TEERMINAL)
            {
                ST_GENERALDEVICEITEM item = new ST_GENERALDEVICEITEM();
                if (subdata != IntPtr.Zero)
                {
                    int itemSize = Marshal.SizeOf(item);
                    for (int i = 0; i < subdatacount; i++)
                    {
                        item = (ST_GENERALDEVICEITEM)Marshal.PtrToStructure(subdata + (itemSize * i), typeof(ST_GENERALDEVICEITEM));
                        OnChangeTerminalName(item.id,item.name);
                    }
                }
            }
        }

        /// <summary>
        /// The view is matched by the terminal id turned into a string; when no view uses that
        /// terminal nothing changes.
        /// </summary>
        private void OnSetGeneralDeviceName(ST_GENERALDEVICEITEM generaldeviceitem)
        {
            if (generaldeviceitem.type == Constants.ENUM_GENERALDEVICE_TYPE.GENERALDEVICE_TEERMINAL)
            {
                ViewContainer vc = FindViewByTerminalID(generaldeviceitem.id.ToString());
                if (vc == null)
                {
                    return;
                }
                vc.SetTerminalName(generaldeviceitem.name);
                vc.BaseForm.RefreshTitle();
            }
        }

        /// <summary>
        /// The id must be non-negative. The matching combo
        /// entry is renamed, then any view bound to that terminal.
        /// </summary>
        private void OnChangeTerminalName(int id, string newname)
        {
            if (id < 0)
            {
                return;
            }
            for ( int i = 0; i < cbTerminalID.Items.Count;i++ )
            {
                DorreBex.SimpleComboItem item = (DorreBex.SimpleComboItem)(cbTerminalID.Items[i]);
                if ( item.id == id )
                {
                    item.name = newname;
                    // The item is stored again in the combo on its UI thread so the new text is
                    // shown; Invoke waits, so i still holds the matched index.
                    cbTerminalID.Invoke(new Action(() => { cbTerminalID.Items[i] = item; }));
                    break;
                }
            }

            ViewContainer vc = FindViewByTerminalID(id.ToString());
            if (vc == null)
            {
                return;
            }
            // Name and title are updated together on the view's UI thread.
            vc.Invoke(new Action(() => { vc.SetTerminalName(newname); vc.BaseForm.RefreshTitle(); }));
        }
        #endregion Terminal Function
    }
}
