/*
 * Part of the main window: it routes server and stream-host notifications to the realtime event
 * list, the event search list, the event detail windows and the view containers, and it handles
 * several toolbar and menu commands. Updates to the lists and status bar go through Invoke on the
 * owning control or form, so these methods can be called from threads other than the UI thread.
 * Two timers keep the session running. The disconnect timer reloads view profiles when
 * ProfileReady is set, checks the license, logs in again after a disconnect and reconnects the
 * event socket. The stream-host timer resends the server info when the host window is gone, waits
 * for the WndProc signal, then restores streams.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using System.Diagnostics;   //Process

using System.Runtime.InteropServices;   //Marshal
using System.Collections.Concurrent;    //ConcurrentBag

using System.Xml;   //XMLReader..
using System.IO;    //File..

using DorreBex;
using ZalvaTor;
using TelveTia;

namespace PriviNor
{
    public partial class MainForm : BaseParentForm
    {
        /// <summary>
        /// Searches the realtime list for the row whose tagged event has this id and opens a detail
        /// for it. eventdataex starts as a default value, and the id check after the search tells a
        /// found row from no match.
        /// </summary>
        public void ShowEventDetailEx(int eventid)
        {
            ST_EVENTDATAEX eventdataex = new ST_EVENTDATAEX();

            // Invoke is synchronous, so the loop has finished and eventdataex holds its final
            // value before the id check below reads it.
            listEvent.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < listEvent.Items.Count; i++)
                {
                    ST_EVENTDATAEX ex = (ST_EVENTDATAEX)listEvent.Items[i].Tag;
                    if (ex.eventdata.id == eventid)
                    {
                        eventdataex = ex;
                        break;
                    }
                }
            }));

            if (eventdataex.eventdata.id == eventid)
            {
                ShowEventDetail(eventdataex);
            }
        }


        /// <summary>
        /// Opens one detail per alert message that the alert form holds for this device and
        /// channel. The alert form fills the list through ref and returns a count; a count of zero
        /// or less opens nothing.
        /// </summary>
        public void ShowEventDetailByChannel(int deviceid, int channel)
        {
            List<ST_EVENTDATAEX> lstEvents = new List<ST_EVENTDATAEX>();
            if(m_EventAlertForm.GetAlertMessageByChannel(deviceid, channel, ref lstEvents) > 0)
            {
                for(int i = 0; i < lstEvents.Count(); i++)
                {
                    ShowEventDetail(lstEvents[i]);
                }
            }
        }


        ////////////////////////////////////////////////////////////////////
        //  Event Detail
        //
        public void OnClosingEventDetailForm(EventDetailForm form)
        {
            // Removing the form here stops the snapshot, memo and double-click handlers, which all
            // search this list by EventID, from reaching a closed form.
            m_lstEventDetailForm.Remove(form);
        }

        /// <summary>
        /// The server handle of the session, for the event detail's requests.
        /// </summary>
        public IntPtr ClientHandle { get { return m_handle; } }

        /// <summary>
        /// Decodes the bytes once. The alert form and the matching detail form then each get their
        /// own Clone, so neither of them holds the same Image object as the other or as the decoded
        /// original.
        /// </summary>
        public void OnReceiveSnapshot(int eventid, byte[] imagedata)
        {
            Image image = ImageHandler.ByteArrayToImage(imagedata); 

            m_EventAlertForm.SetImageByEventID(eventid, (Image)image.Clone());
            for (int i = 0; i < m_lstEventDetailForm.Count(); i++)
            {
                if (m_lstEventDetailForm[i].EventID == eventid)
                {
                    m_lstEventDetailForm[i].Snapshot = (Image)image.Clone();
                    // Only the first detail form with this event id receives the snapshot.
                    return;
                }
            }
        }

        /// <summary>
        /// Places the login info dialog so that its right edge lines up with the toolbar item's
        /// right edge and its top sits just below the item, then converts that point to screen
        /// coordinates.
        /// </summary>
        private void tsMainLoginInfo_Click(object sender, EventArgs e)
        {
            Rectangle rc = tsMainLoginInfo.Bounds;
            LoginInfoForm dlg = new LoginInfoForm();
            // Example with the toolbar at Left 0 and Top 0: item Right 500, Top 2, Height 24 and
            // dialog width 300 give (200, 26) before the conversion with PointToScreen.
            Point pos = tsMainToolbar.PointToScreen(new Point(tsMainToolbar.Left + rc.Right - dlg.Width, tsMainToolbar.Top + rc.Top + rc.Height));
            dlg.Location = pos;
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
                // Any OK result other than a password change switches user. On success
                // ProfileReady is set, and the next disconnect tick reloads view profiles and
                // restarts streams.
                if (dlg.ExtraResult != LoginInfoForm.ENUM_LOGININFORESULT.CHANGEPASSWORD)
                {
                    if(SwitchUser((int)ENUM_LOGINTYPE.eLT_RELOGIN))
                        ProfileReady = true;
                }
            }
        }

        /// <summary>
        /// The order matters here. The alert form is prepared first. ProfileReady is set before the
        /// timers start, so the first tmCheckDisconnect tick loads the user's view profiles and
        /// starts streaming.
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            //Initialize EventAlertForm
            LoadEventAlertForm();

            Show();

            ProfileReady = true;
            tmCheckDisconnect.Start();
            tmCheckStreamHost.Start();
        }

        private void LoadEventAlertForm()
        {
            m_EventAlertForm.EventImageList = m_ImageListEventMessage;
            m_EventAlertForm.OnRemoveItem += EventAlertForm_OnRemoveItem;
            // Showing and then hiding the form forces its window handle to exist. Later Invoke
            // calls on the alert form, such as those in SetFormLocationBySize, need that handle
            // while the form stays hidden.
            m_EventAlertForm.Show();
            m_EventAlertForm.Hide();
            m_EventAlertForm.ApplySkin(m_SkinData);
        }

        /// <summary>
        /// Checks the PTZ authority and that a view is selected, warning the user and returning if
        /// either fails. It then forwards to the viewer overload, which checks the authority again.
        /// </summary>
        public void OnPtzControl(ENUM_PTZCOMMAND command, ENUM_PTZACTION action, int speed = -1)
        {
            if (LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.eAI_PTZImaging) == false)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DorreBex.Resources.DALBENOAppString.MsgNoAuthority,
                    DorreBex.Resources.DALBENOAppString.Warning, "");
                return;
            }

            if (m_SelectecView == null)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DorreBex.Resources.DALBENOAppString.MsgNoSelection,
                    DorreBex.Resources.DALBENOAppString.Warning, "");
                return;
            }

            OnPtzControl(m_SelectecView, command, action, speed);
        }

        public void OnPtzControl(Viewer viewer, ENUM_PTZCOMMAND command, ENUM_PTZACTION action, int speed = -1)
        {
            if (LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.eAI_PTZImaging) == false)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DorreBex.Resources.DALBENOAppString.MsgNoAuthority,
                    DorreBex.Resources.DALBENOAppString.Warning, "");
                return;
            }

            // A viewer with DeviceID 0 sends no PTZ command.
            if (viewer.DeviceID == 0)
                return;

            // A negative speed, including the default of -1, means the current value from the PTZ
            // tool panel is used. That panel's first contained control must be a ToolPTZ, or the
            // cast throws.
            int nSpeed = speed;
            if(nSpeed < 0)
            {
                ToolPTZ tools = (ToolPTZ)cePtzPanel.ContantsPanel.Controls[0];
                nSpeed = tools.SpeedValue;
            }

            Console.WriteLine("DeviceID = {0}, Channel = {1}, Command = {2}, Action = {3}, Speed = {4}", viewer.DeviceID, viewer.Channel, command, action, nSpeed);
            LibClientSDK.CSDK_CommandPtzControl(m_handle, viewer.DeviceID, viewer.Channel, (int)command, (int)action, nSpeed);
        }

        /// <summary>
        /// Only one viewer has audio at a time. Turning audio on for the viewer that already has it
        /// returns without any change. Any other call first stops the current audio and then
        /// records the new viewer if one is being turned on. Turning audio off stops whichever
        /// viewer is current, then sends AUDIO_DISABLE for the viewer passed in.
        /// </summary>
        public void OnAudoControl(Viewer viewer, bool on)
        {
            if (viewer.DeviceID == 0)
                return;

            if (on)
            {
                if (m_objAudioChild != null && viewer.Equals(m_objAudioChild))
                    return;
            }
                
            StopCurrentAudio();

            if (on)
            {
                SetCurrentAudio(viewer);
            }

            Console.WriteLine("OnAudoControl deviceid = {0}, channel = {1}, on = {2}", viewer.DeviceID, viewer.Channel, on);
            Constants.SendCommandToHost(on? ENUM_SHARECOMMAND.AUDIO_ENABLE : ENUM_SHARECOMMAND.AUDIO_DISABLE, viewer.DeviceID, viewer.Channel, 1, 1);
        }

        /// <summary>
        /// Keeps one talk viewer at a time by the same rules as audio: the current talk is stopped
        /// first, the new viewer is recorded only when on, and the host gets TALK_ENABLE or
        /// TALK_DISABLE for this viewer.
        /// </summary>
        public void OnTalkControl(Viewer viewer, bool on)
        {
            if (viewer.DeviceID == 0)
                return;

            if (on)
            {
                if (m_objTalkChild != null && viewer.Equals(m_objTalkChild))
                    return;
            }

            StopCurrentTalk();

            if (on)
            {
                SetCurrentTalk(viewer);
            }               
            
            Console.WriteLine("OnTalkControl deviceid = {0}, channel = {1}, on = {2}", viewer.DeviceID, viewer.Channel, on);
            Constants.SendCommandToHost(on ? ENUM_SHARECOMMAND.TALK_ENABLE : ENUM_SHARECOMMAND.TALK_DISABLE, viewer.DeviceID, viewer.Channel, 1, 1);
        }



        /// <summary>
        /// Clears the Selected flag of the previously selected viewer before replacing it.
        /// Selecting the same viewer again returns without clearing its flag.
        /// </summary>
        public void OnViewSelectionChanged(Viewer child)
        { 
            if(m_SelectecView != null)
            {
                if (m_SelectecView.Equals(child))
                {
                    return;
                }
                m_SelectecView.Selected = false;
            }

            m_SelectecView = child;
        }


        /// <summary>
        /// Runs the loop on the UI thread through tabView.Invoke and passes the same deviceid to
        /// every view container.
        /// </summary>
        public void StartStream(int deviceid = 0)
        {
            Console.WriteLine("StartStream ============================ {0}", deviceid);
            tabView.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < m_lstViewForm.Count(); i++)
                {
                    m_lstViewForm[i].StartStream(deviceid);
                }
            }));
        }

        public void RestoreStream(int deviceid = 0)
        {
            tabView.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < m_lstViewForm.Count(); i++)
                {
                    m_lstViewForm[i].RestoreStream(deviceid);
                }
            }));
        }

        /// <summary>
        /// Unlike StartStream and RestoreStream, this runs on the caller's thread. Callers off the
        /// UI thread wrap it themselves, as OnServerDisconnected does with tabView.Invoke.
        /// </summary>
        public void StopStream(int deviceid = 0)
        {
            for (int i = 0; i < m_lstViewForm.Count(); i++)
            {
                m_lstViewForm[i].StopStream(deviceid, false);
            }
        }

        
        /// <summary>
        /// Every message, handled or not, still reaches base.WndProc after the switch.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case Win32API.WM_COPYDATA:
                    Console.WriteLine("Receive WM_COPYDATA");
                    break;

                    
                case Win32API.WM_USER_SHAREMESSAGE:
                    Console.WriteLine("Receive WM_USER_SHAREMESSAGE");
                    // Wakes tmCheckStreamHost_Tick, which waits on this handle after resending the
                    // server info.
                    m_waitStreamHostHandle.Set();
                    break;

                case Win32API.WM_USER_SHOWEVENTDETAIL:
                    Console.WriteLine("Receive WM_USER_SHOWEVENTDETAIL");
                    // WParam carries the event id to show.
                    ShowEventDetailEx(m.WParam.ToInt32());
                    break;

                //set if a viewer has failed to start streaming
                case Win32API.WM_USER_SETFAILVIEW:
                    // Every view container receives the WParam and LParam pair, and each container
                    // decides whether it applies.
                    for (int i = 0; i < m_lstViewForm.Count(); i++)
                    {
                        m_lstViewForm[i].SetFailStatus(m.WParam.ToInt32(), m.LParam.ToInt32());
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Packs the session id, addresses and port into a SERVERINFO and sends it as a SERVERINFO
        /// share command to the window that Utils.FindWindowHandle locates, passing this form's
        /// handle as the last argument. It returns false if the form is disposed, if the send
        /// reports failure, or if an exception is thrown; an exception is also written to the
        /// exception log.
        /// </summary>
        bool SendServerInfoToClientHost(long nSessionID, string strAddress, int nPort, string strHostAddress = null)
        {
            if (this.IsDisposed)
                return false;

            SERVERINFO serverInfo = new SERVERINFO();
            serverInfo.nSessionID = nSessionID;
            serverInfo.szAddress = strAddress;
            serverInfo.szHostAddress = strHostAddress;
            serverInfo.nPort = nPort;

            try
            {
                Console.WriteLine("SendServerInfoToClientHost : BEFORE ++++++++++++++++++++++++++++++++++++++++++++++++++");

                bool ret = LibShareMemory.SendShareCommand(
                        Utils.FindWindowHandle(Constants.strTargetName, Constants.strProcessExe, Utils.BaseDirectory + @"\bin\" , "", 1),
                        (int)ENUM_SHARECOMMAND.SERVERINFO,
                        serverInfo,
                        Marshal.SizeOf(typeof(SERVERINFO)),
                        (uint)(int)this.Handle);

                Console.WriteLine("SendServerInfoToClientHost : AFTER ++++++++++++++++++++++++++++++++++++++++++++++++++");

                if (ret == false)
                {  
                    Console.WriteLine("Error Send Command!!");
                    return false;
                }

                Console.WriteLine("Execute Stream Host ........");
                return true;
            }
            catch (Exception e)
            {
                Utils.WriteExceptionLog("VMSClient", "MainForm.cs", "SendServerInfoToClientHost", e.Message);
                return false;
            }
        }

        private void mnitemSiteRefreshDevices_Click(object sender, EventArgs e)
        {
            // Refresh works on sites and groups; camera (device item) nodes are ignored, and a non-positive parent id
            // means there is no group to refresh.
            GroupItemData data = (GroupItemData)((NodeTag)mnSite.Tag).Extra;
            if (data.Type == GroupItemData.ITEMTYPE_CAMERA)
                return;

            int groupid = data.ParentID;
            if (groupid <= 0)
                return;

            LibClientSDK.CSDK_CommandRefreshDevice(m_handle, groupid);
        }

        private void tsMainServerSetup_Click(object sender, EventArgs e)
        {
            // Spaces become %20 so that each value stays a single command-line argument. Example:
            // server "my host", port 8000 and login "op one" give "/smy%20host /p8000 /uop%20one".
            string strParam = "/s" + m_LoginInfo.serveraddress.Replace(" ", "%20") + " /p" + m_LoginInfo.serverport + " /u" + m_LoginInfo.loginid.Replace(" ", "%20");
            // Backslashes are swapped for the platform's directory separator before the process is
            // started.
            string strPath = (Utils.BaseDirectory + @"\bin\" + Constants.strServerSetupExe).Replace('\\', System.IO.Path.DirectorySeparatorChar);

            Process p = new System.Diagnostics.Process();
            p.StartInfo.FileName = strPath;
            p.StartInfo.Arguments = strParam;

            try
            {
                // A missing executable or any other start failure shows the not-found message for
                // the server setup program.
                p.Start();
            }
            catch(Exception ex)
            {
                Console.WriteLine("StartProcess : {0}", ex.Message);

                string strMessage = string.Format(DorreBex.Resources.DALBENOAppString.MsgNotFoundFile, Constants.strServerSetupExe);
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, strMessage, DorreBex.Resources.DALBENOAppString.Error, "");

            }
        }


        public bool AddEventDescription(int eventid, string strDescription)
        {
            return false;
        }

        /// <summary>
        /// A memo is added to the first open detail form for its event. The list icon is updated
        /// in every case, whether or not a detail form is open.
        /// </summary>
        void OnEventMemoHistory(ST_EVENTMEMO eventmemo)
        {
            if (m_lstEventDetailForm.Count() > 0)
            {
                for (int i = 0; i < m_lstEventDetailForm.Count(); i++)
                {
                    if (m_lstEventDetailForm[i].EventID == eventmemo.eventid)
                    {
                        // The memo's savetime is converted to display text before it is added to
                        // the form's history.
                        m_lstEventDetailForm[i].AddHistoryDescription(eventmemo.id, eventmemo.loginname, Utils.ConvertSystemTimeToString(eventmemo.savetime), eventmemo.memo);
                        break;
                    }
                }
            }
            SetEventMemoStatus(eventmemo.eventid);
        }

        public void OnUpdateEventStatus(ST_EVENTSTATUS eventstatus)
        {
            // Any event status update marks the event as having a snapshot.
            SetEventShapthoStatus(eventstatus.eventid);
        }

        /// <summary>
        /// Marks the event's row in both the realtime list and the search list as having a
        /// snapshot. The icon becomes "haveall" when a memo is also flagged, otherwise "haveimage".
        /// Example: existmemo 1 and existsnapshot 0 before the call give existsnapshot 1 and
        /// "haveall". Each list is updated on its own control's thread through Invoke.
        /// </summary>
        void SetEventShapthoStatus(int eventid)
        {
            listEvent.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < listEvent.Items.Count; i++)
                {
                    ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)listEvent.Items[i].Tag;
                    if (eventdataex.eventdata.id == eventid)
                    {
                        // A row already flagged is left as it is, so a later update cannot replace
                        // an icon that has already been set.
                        if (eventdataex.eventdata.existsnapshot > 0)
                        {
                            break;
                        }

                        eventdataex.eventdata.existsnapshot = 1;
                        if (eventdataex.eventdata.existsnapshot > 0 && eventdataex.eventdata.existmemo > 0)
                        {
                            listEvent.Items[i].ImageKey = "haveall";
                        }
                        else if (eventdataex.eventdata.existsnapshot > 0)
                        {
                            listEvent.Items[i].ImageKey = "haveimage";
                        }

                        // The flag was changed on the value read from Tag. Writing it back keeps
                        // the change on the row even when the cast produced a copy.
                        listEvent.Items[i].Tag = eventdataex;
                        break;
                    }
                }
            }));

            ListView lstEventSearch = eventSearchPanel1.ListEventResult;
            // Same update as above, applied to the search result list. Only the first row with
            // this id is changed.
            lstEventSearch.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < lstEventSearch.Items.Count; i++)
                {
                    ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)lstEventSearch.Items[i].Tag;
                    if (eventdataex.eventdata.id == eventid)
                    {
                        if (eventdataex.eventdata.existsnapshot > 0)
                        {
                            break;
                        }

                        eventdataex.eventdata.existsnapshot = 1;
                        if (eventdataex.eventdata.existsnapshot > 0 && eventdataex.eventdata.existmemo > 0)
                        {
                            lstEventSearch.Items[i].ImageKey = "haveall";
                        }
                        else if (eventdataex.eventdata.existsnapshot > 0)
                        {
                            lstEventSearch.Items[i].ImageKey = "haveimage";
                        }

                        lstEventSearch.Items[i].Tag = eventdataex;
                        break;
                    }
                }
            }));
        }

        /// <summary>
        /// Memo counterpart of SetEventShapthoStatus. It flags existmemo on the matching row of
        /// each list and sets "haveall" when a snapshot is also flagged, otherwise "havememo".
        /// Example: existsnapshot 0 gives "havememo". A row already flagged is left unchanged, and
        /// the updated value is written back to Tag.
        /// </summary>
        public void SetEventMemoStatus(int id)
        {
            listEvent.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < listEvent.Items.Count; i++)
                {
                    ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)listEvent.Items[i].Tag;
                    if (eventdataex.eventdata.id == id)
                    {
                        if (eventdataex.eventdata.existmemo > 0)
                        {
                            break;
                        }

                        eventdataex.eventdata.existmemo = 1;
                        if (eventdataex.eventdata.existsnapshot > 0 && eventdataex.eventdata.existmemo > 0)
                        {
                            listEvent.Items[i].ImageKey = "haveall";
                        }
                        else if (eventdataex.eventdata.existmemo > 0)
                        {
                            listEvent.Items[i].ImageKey = "havememo";
                        }

                        listEvent.Items[i].Tag = eventdataex;
                        break;
                    }
                }
            }));


            // The search list's tab page is removed in LoadEventPanels, so the list never gets a
            // window handle to invoke on; the form runs the update on the UI thread instead.
            ListView lstEventSearch = eventSearchPanel1.ListEventResult;
            this.Invoke(new System.Action(() =>
            {
                for (int i = 0; i < lstEventSearch.Items.Count; i++)
                {
                    ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)lstEventSearch.Items[i].Tag;
                    if (eventdataex.eventdata.id == id)
                    {
                        if (eventdataex.eventdata.existmemo > 0)
                        {
                            break;
                        }

                        eventdataex.eventdata.existmemo = 1;
                        if (eventdataex.eventdata.existsnapshot > 0 && eventdataex.eventdata.existmemo > 0)
                        {
                            lstEventSearch.Items[i].ImageKey = "haveall";
                        }
                        else if (eventdataex.eventdata.existmemo > 0)
                        {
                            lstEventSearch.Items[i].ImageKey = "havememo";
                        }

                        lstEventSearch.Items[i].Tag = eventdataex;
                        break;
                    }
                }
            }));
        }

        private void listEvent_SizeChanged(object sender, EventArgs e)
        {
            // The seven fixed columns add up to 600, and 30 more is reserved. The detail column
            // takes the rest: a 900-wide list gives a detail width of 270.
            chID.Width = 80;
            chTime.Width = 120;
            chSite.Width = 180;
            chEvent.Width = 80;
            chStatus.Width = 40;
            chDevice.Width = 50;
            chCode.Width = 50;
            chDetail.Width = listEvent.Width - (chID.Width + chTime.Width + chSite.Width + chEvent.Width + chStatus.Width + chDevice.Width + chCode.Width + 30);
        }

        /// <summary>
        /// On a match, returns the cached entry. Otherwise it returns false with a fresh entry
        /// whose channel, input and output name arrays have 1024 null slots each, so indexing them
        /// from 0 to 1023 does not throw.
        /// </summary>
        public bool GetDeviceInfoByID(int deviceid, out ST_DEVICELOGININFOEX infoex)
        {
            for (int i = 0; i < m_lstDeviceInfo.Count(); i++)
            {
                if (m_lstDeviceInfo[i].deviceinfo.id == deviceid)
                {
                    infoex = m_lstDeviceInfo[i];
                    return true;
                }
            }

            {
                infoex = new ST_DEVICELOGININFOEX();
                infoex.channelnames = new string[1024];
                infoex.inputnames = new string[1024];
                infoex.outputnames = new string[1024];
            }

            return false;
        }

        /// <summary>
        /// Returns an empty string when no cached device has this id.
        /// </summary>
        public string GetDeviceNameByID(int deviceid)
        {
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                if (m_lstDeviceInfo[i].deviceinfo.id == deviceid)
                {
                    return m_lstDeviceInfo[i].deviceinfo.name;
                }
            }

            return "";
        }

        public void OnSetAsSnapshot(int eventid, Image snapshot)
        { 
        }

        private void mnitemSiteDisbaleEvents_Click(object sender, EventArgs e)
        {
            // The menu's Tag holds the node that was clicked. Without it there is nothing to
            // toggle.
            NodeTag tag = (NodeTag)mnSite.Tag;
            if (tag == null)
                return;

            // Each click flips the flag. The id is added to m_lstDisabledEventDevices when events
            // are disabled and removed when they are re-enabled, so the list follows the flag.
            tag.EventDisabled = !tag.EventDisabled;

            TreeNode node = dtBySite.FindTreeNode(-1, -1, tag.ID);
            if(tag.EventDisabled)
            {
                m_lstDisabledEventDevices.Add(tag.ID);
            }
            else
            {
                m_lstDisabledEventDevices.Remove(tag.ID);
            }

            dtBySite.SetSiteTreeNodeState(node, tag.EventDisabled);
        }




        ////////////////////////////////////////////////////////////////////
        //  Event History Search
        //
        private void eventSearchPanel1_OnEventSearch(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Re-enables the search panel so the user can search again, and reports in the status bar
        /// that no response came.
        /// </summary>
        private void eventSearchPanel1_OnEventSearchTimeout(object sender, EventArgs e)
        {
            {
                eventSearchPanel1.SearchEnabled = true;
                DisplayStatusText(DorreBex.Resources.DALBENOAppString.MsgNoResponseForSearch);
            }
        }

        /// <summary>
        /// Resolves the double-clicked search row. If a detail form for that event is already open
        /// it gets focus; otherwise a new detail is opened. Opening from here therefore never
        /// duplicates an open event.
        /// </summary>
        private void eventSearchPanel1_OnEventResultDblClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo info = eventSearchPanel1.ListEventResult.HitTest(e.Location);
            if (info.Item != null)
            {
                ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)info.Item.Tag;

                for (int i = 0; i < m_lstEventDetailForm.Count(); i++)
                {
                    if (m_lstEventDetailForm[i].EventID == eventdataex.eventdata.id)
                    {
                        m_lstEventDetailForm[i].Focus();
                        return;
                    }
                }

                ShowEventDetail(eventdataex);
            }
        }



        ////////////////////////////////////////////////////////////////////
        //  Realtime Event
        //
        private void listEvent_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        public void ShowEventMessageForm(ST_EVENTDATAEX eventdataex)
        {
            // When the program runs with the alarm center, no popup alert is shown.
            if (IsRunWithAlarmCenter())
                return;

            // The normal and critical event threads both come here: the height of one row added
            // must not be applied after the next one's.
            lock (m_EventAlertForm)
            {
                int eventheight = m_EventAlertForm.DisplayEventMessage(0, eventdataex);
                // The alert form is resized to 280 pixels wide by the height that
                // DisplayEventMessage returns, and anchored to the bottom-right of the work area.
                SetFormLocationBySize(m_EventAlertForm, 280, eventheight);
            }
        }

        /// <summary>
        /// Removing an item from the alert form opens the detail for that event.
        /// </summary>
        void EventAlertForm_OnRemoveItem(ST_EVENTDATAEX eventdataex)
        {
            //Show Event Detail
            ShowEventDetail(eventdataex);

        }


        public void OnEventMessageClosing(EventMessageForm form)
        {
        }

        private void ReallocationEventMessage()
        {
        }

        /// <summary>
        /// Sizes the form to the default message size and places it at the bottom-right of the work
        /// area, raised by offset. Example: work-area right 1920 and bottom 1040, with offset 0,
        /// give (1920 − default width, 1040 − default height).
        /// </summary>
        void SetFormLocationByOffset(Form form, int offset)
        {
            try
            {
                Win32API.RECT rect = new Win32API.RECT();
                Win32API.SystemParametersInfo(Win32API.SPI_GETWORKAREA, 0, ref rect, 0);

                Point point = new Point(
                    rect.right - Constants.constMessageFormDefWidth,
                    rect.bottom - Constants.constMessageFormDefHeight - offset);

                // Only the Size and Location assignments run on the form's thread. The work-area
                // query runs on the caller's thread.
                form.Invoke(new System.Action(() =>
                {
                    form.Size = new Size(Constants.constMessageFormDefWidth, Constants.constMessageFormDefHeight);
                    form.Location = point;
                }));
            }
            catch (SystemException e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// Anchors a form of the given size to the bottom-right of the work area. Example: right
        /// 1920, bottom 1040, width 280 and height 300 give the location (1640, 740).
        /// </summary>
        void SetFormLocationBySize(Form form, int width, int height)
        {
            try
            {
                Win32API.RECT rect = new Win32API.RECT();
                Win32API.SystemParametersInfo(Win32API.SPI_GETWORKAREA, 0, ref rect, 0);

                Point point = new Point(
                    rect.right - width,
                    rect.bottom - height);

                form.Invoke(new System.Action(() =>
                {
                    form.Size = new Size(width, height);
                    form.Location = point;
                }));
            }
            catch (SystemException e)
            {
                Console.WriteLine(e.Message);
            }
        }






        #region
        /// <summary>
        /// Each control is updated through its own Invoke. The status label shows the logout text,
        /// the login button is cleared, given the "nobody" icon and disabled, streams stop on the
        /// UI thread, and the site tree is cleared.
        /// </summary>
        public void OnServerDisconnected()
        {
            ssMainStatus.Invoke(new System.Action(() =>
            {
                stLoginLabel.Image = null;
                stLoginLabel.Text = DorreBex.Resources.DALBENOAppString.Logout;
            }));


            tsMainToolbar.Invoke(new System.Action(() =>
            {
                tsMainLoginInfo.Text = "";
                tsMainLoginInfo.ImageKey = "nobody";
                tsMainLoginInfo.Enabled = false;
            }));


            tabView.Invoke(new System.Action(() =>
            {
                StopStream();
            }));
 
            dtBySite.ClearNodeInvokeSafe();
        }
        #endregion



        /// <summary>
        /// The work runs in order. A pending profile reload first stops streams, reloads profiles
        /// and starts streams again. A failed license check closes the form. A disconnect triggers
        /// a relogin, and a pending event socket reconnect is then tried. ProfileReady and
        /// m_bNeedToConnectEventSocket are set at the end of the relogin branch: the socket
        /// reconnect runs later in the same tick, while the profile reload waits for the next tick.
        /// </summary>
        private void tmCheckDisconnect_Tick(object sender, EventArgs e)
        {
            if (this.IsDisposed)
                return;

            if (ProfileReady)
            {
                ProfileReady = false;
                StopStream();
                LoadUserViewProfiles();
                StartStream();
            }

            if (!CheckLicenseAndDisplay())
            {
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DorreBex.Resources.DALBENOAppString.MsgVersionMismatch,
                       DorreBex.Resources.DALBENOAppString.Error, "");
    
                // m_bForceClose is set before Close and marks this as a forced close.
                m_bForceClose = true;
                this.Close();
                return;
            }

            if (m_bDisconnectFlag)
            {
                DisplayServerStatus(false);

                m_bDisconnectFlag = false;
                // The form stays disabled during the relogin, so the user cannot act while streams
                // are down.
                this.Enabled = false;
                m_bReadyToGetDeviceList = false;

                StopStream();
                // The loop body always returns, so a single failed relogin closes the form instead
                // of retrying.
                while(!LoginServer((int)ENUM_LOGINTYPE.eLT_RELOGIN))
                {
                    m_bForceClose = true;
                    this.Close();
                    return;
                }

                DisplayServerStatus(true);

                this.Enabled = true;

                Console.WriteLine("ENTER  SendServerInfoToClientHost ====================== ");
                // The server info is resent after the relogin, carrying the current session id.
                SendServerInfoToClientHost(m_LoginInfo.sessionid, m_LoginInfo.serveraddress, m_LoginInfo.serverport, null);
                Console.WriteLine("LEAVE  SendServerInfoToClientHost ====================== ");

                // The device cache is emptied before all device info is requested again, with 0 as
                // the request argument.
                m_lstDeviceInfo.Clear();
                LibClientSDK.CSDK_CommandGetDeviceInfo(m_handle, 0);
                m_bNeedToConnectEventSocket = true;
                ProfileReady = true;
            }

            if (m_bNeedToConnectEventSocket)
            {
                // The flag is cleared before the attempt, so a failed connect only shows a message
                // and is not retried by later ticks.
                m_bNeedToConnectEventSocket = false;
                if (!LibClientSDK.CSDK_ConnectEventSocket(m_handle, m_ecb, this.Handle))
                {
                    Console.WriteLine("error connect control socket!!");
                    TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, DorreBex.Resources.DALBENOAppString.MsgFailToConnectEventSocket, DorreBex.Resources.DALBENOAppString.Error, "");
                }
            }
        }

        private void tmCheckStreamHost_Tick(object sender, EventArgs e)
        {

            // When no window titled strTargetName exists, the handle is reset, the server info is
            // sent, and the UI thread blocks for up to 5000 ms waiting for WndProc to set the
            // handle. Streams are restored after that whether or not the signal arrived.
            if (Win32API.FindWindow(null, Constants.strTargetName) == IntPtr.Zero)
            {
                m_waitStreamHostHandle.Reset();
                SendServerInfoToClientHost(m_LoginInfo.sessionid, m_LoginInfo.serveraddress, m_LoginInfo.serverport, null);
                m_waitStreamHostHandle.WaitOne(5000);

                RestoreStream();
            }

            // The snapshot check and the CPU usage update run on every tick, whether or not the
            // host was found.
            CheckEventListForSnapshot();

            UpdateCpuUsage();
        }


        private void tsMainLogViewer_Click(object sender, EventArgs e)
        {
            if (LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.eAI_LogView) == false)
            {
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DorreBex.Resources.DALBENOAppString.MsgNoAuthority, DorreBex.Resources.DALBENOAppString.Warning, "");
                return;
            }

            // Spaces in the log folder become %20 so that the path stays a single /f argument.
            string strPath = Utils.ProgramDataDirectory() + @"\logs\";
            strPath = strPath.Replace(" ", "%20");

            // The arguments are the log folder, the "server_" value for /h, and the read mode as a
            // number for /m.
            string strParam = string.Format("/f{0} /h{1} /m{2}", strPath, "server_", (int)ENUM_LOGOPENMODE.LOGOPENMODE_READ);
            if(!Utils.StartProcess(Utils.BaseDirectory + @"\bin\" + Constants.strLogViewerExe, strParam))
            {
                string strMessage = string.Format(DorreBex.Resources.DALBENOAppString.MsgNotFoundFile, Constants.strLogViewerExe);
                TelveTia.Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, strMessage, DorreBex.Resources.DALBENOAppString.Error, "");
            }
        }


        /// <summary>
        /// Subscribing on add and unsubscribing on remove keeps each tab page attached to the
        /// resize handler only while it is in tabView.
        /// </summary>
        private void tabView_ControlAdded(object sender, ControlEventArgs e)
        {
            Console.WriteLine("tabView_ControlAdded ............. {0}", e.Control.Text);
            e.Control.ClientSizeChanged += tpNewPage_ClientSizeChanged;
        }

        private void tabView_ControlRemoved(object sender, ControlEventArgs e)
        {
            Console.WriteLine("tabView_ControlRemoved ............. {0}", e.Control.Text);
            e.Control.ClientSizeChanged -= tpNewPage_ClientSizeChanged;
        }


        void OnEndofEventHistory()
        {
            Console.WriteLine("End of EventHistory");
            // The end of history re-enables searching on the panel's thread, and the status bar
            // then returns to Ready.
            eventSearchPanel1.Invoke(new System.Action(() =>
            {
                eventSearchPanel1.SearchEnabled = true;
            }));
            DisplayStatusText(DorreBex.Resources.DALBENOAppString.Ready);
        }


        void DisplayStatusText(string strMessage)
        {
            // Every exception from the Invoke, for example from a status strip that is already
            // disposed, is swallowed, so this never throws.
            try
            {
                ssMainStatus.Invoke(new System.Action(() =>
                {
                    stStatusLabel.Text = strMessage;
                }));
            }
            catch
            {
            }
        }


        void DisplayProfileText(ProfileInfoObject stProfileInfo)
        {
            // A null profile or one with an empty name shows the Empty placeholder. Tag keeps the
            // object passed in, even when it is null. These label updates do not use Invoke, so
            // this method expects the UI thread.
            if (stProfileInfo == null || stProfileInfo.name == "")
            {
                stProfileLabel.Text = string.Format("{0} : ({1})", DorreBex.Resources.DALBENOAppString.Profile, DorreBex.Resources.DALBENOAppString.Empty);
            }
            else
            {
                stProfileLabel.Text = string.Format("{0} : {1}", DorreBex.Resources.DALBENOAppString.Profile, stProfileInfo.name);
            }
            stProfileLabel.Tag = stProfileInfo;
        }

        /// <summary>
        /// Returns the first view container whose Title equals the key, or null when none matches.
        /// </summary>
        public ViewContainer FindViewContainerByKey(string strKey)
        {
            for (int i = 0; i < m_lstViewForm.Count(); i++)
            {
                if (m_lstViewForm[i].Title == strKey)
                {
                    return m_lstViewForm[i];
                }
            }

            return null;
        }

        private void item_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        private void item_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }

        /// <summary>
        /// The drop target's Name selects the view container. A dragged Viewer is turned into its
        /// site tree node by channel and device id, and a missing node cancels the drop. Any other
        /// data must be a non-empty list of tree nodes. The container then receives the nodes.
        /// </summary>
        private void item_DragDrop(object sender, DragEventArgs e)
        {
            string strKey = ((ToolStripItem)sender).Name;
            ViewContainer vc = FindViewContainerByKey(strKey);

            List<TreeNode> nodes = new List<TreeNode>();
            if (e.Effect == DragDropEffects.Copy)
            {
                
                if (e.Data.GetDataPresent(typeof(Viewer)))
                {
                    TreeNode node= null;
                    Viewer child = (Viewer)e.Data.GetData(typeof(Viewer));
                    node = dtBySite.FindTreeNode(child.Channel, 0, child.DeviceID);
                    if (node == null)
                        return;

                    nodes.Add(node);
                }
                else
                {
                    nodes = (List<TreeNode>)e.Data.GetData(typeof(List<TreeNode>));
                    if (nodes == null || nodes.Count == 0)
                    {
                        return;
                    }
                }

                vc.OnRemoteDragDrop(nodes);
            }
     
            Console.WriteLine("item_DragDrop");
        }

        private void tabControl1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            Console.WriteLine("MouseDoubleClick");
        }



        ///////////////////////////////////////////////////////////////////////////
        private void tsMainToolbar_ItemAdded(object sender, ToolStripItemEventArgs e)
        {
            // Every item added to the toolbar becomes a drop target that always offers Copy and
            // routes drops to item_DragDrop.
            e.Item.DragOver += new DragEventHandler(item_DragOver);
            e.Item.DragDrop += new DragEventHandler(item_DragDrop);
            e.Item.DragEnter += new DragEventHandler(item_DragEnter);
        }

    }
}
