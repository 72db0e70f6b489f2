/*
 * Handles the client SDK's device, user and event callbacks for the main window and turns them
 * into tree, list and status updates. When the device login info is complete, the site data is
 * reset and background requests go out for the device list and profile. Camera groups arrive as
 * unmanaged record arrays that are read into GroupItemData. AddEvent filters live events and
 * queues them on m_EventAction; DoNormalEventAction and DoCriticalEventAction, split by the
 * iscritical flag, show one event in the list, site tree, view forms, beeps and popups. History
 * events go straight to the search panel. The rest uploads profiles and view layouts, resolves
 * device names, handles menus and event detail forms, and releases the SDK handle on close.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;
using ZalvaTor;
using System.Collections.Generic;
using System.Linq;
using DorreBex;
using Resources = DorreBex.Resources;
using TelveTia;
using System.Drawing;
using System.Runtime.InteropServices;

namespace PriviNor
{
    public partial class MainForm
    {
        /// <summary>
        /// Builds one camera group from its header and an unmanaged array of subdatacount
        /// ST_DEVICEGROUPITEM records starting at subdata. With a zero pointer the group is still
        /// added, only with ChildItems left null.
        /// </summary>
        private void AddCameraGroupList(ST_DEVICEGROUPDETAIL devicedetail, IntPtr subdata, Int32 subdatacount)
        {
            // The group becomes a GroupItemData with the fixed type ITEMTYPE_GROUP and sub-type
            // GROUP_BY_CAMERA. Every call adds one group to m_lstCameraGroupItemData and re-adds
            // the whole list to dtByGroup.
            GroupItemData itemdata = new GroupItemData(devicedetail.groupid, 0, devicedetail.groupname, null, GroupItemData.ITEMTYPE_GROUP, "", (int)DeviceTreeView.ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_CAMERA);
            GroupItemDataList childItems = null;
            if (subdata != IntPtr.Zero)
            {
                childItems = new GroupItemDataList();
                ST_DEVICEGROUPITEM groupItem = new ST_DEVICEGROUPITEM();
                // Records sit back to back, so record i is read at subdata + size * i; with a size
                // of 40, record 2 starts at offset 80.
                var size = Marshal.SizeOf(groupItem);
                for (int i = 0; i < subdatacount; i++)
                {
                    groupItem = (ST_DEVICEGROUPITEM)Marshal.PtrToStructure(subdata + (size * i), typeof(ST_DEVICEGROUPITEM));
                    GroupItemData childitem = new GroupItemData(0, 0, "", null, 0, "", 0);
                    childitem.MasterID = (int)groupItem.itemid;
                    // The camera number serves as both ID and UID of the child, and Index keeps
                    // its position in the array.
                    childitem.ID = childitem.UID = (int)groupItem.camerano;
                    childitem.Index = i;
                    childitem.Name = groupItem.itemname;
                    childitem.ParentID = (int)groupItem.deviceid;
                    childitem.ParentName = groupItem.devicename;
                    childitem.Type = (int)groupItem.peritype;

                    // A camera the site tree cannot find stays in the group but is marked
                    // Disabled.
                    var cameraNode = dtBySite.FindTreeNodeByCamera((int)groupItem.deviceid, (int)groupItem.camerano);
                    if (cameraNode == null)
                    {
                        childitem.Disabled = true;
                    }
                    childItems.Add(childitem);
                }
                itemdata.ChildItems = childItems;
            }
            Console.WriteLine("AddCameraGroupList");
            m_lstCameraGroupItemData.Add(itemdata);
            dtByGroup.AddGroupRange(m_lstCameraGroupItemData, false);
        }

        /// <summary>
        /// Runs when the device list stream ends; it only logs and restores the Ready status text.
        /// </summary>
        private void OnEndOfDeviceList()
        {
            Console.WriteLine("COMMAND_GETDEVICELIST : End of data");
            DisplayStatusText(Resources.DALBENOAppString.Ready);
        }

        /// <summary>
        /// Runs once all device login infos are in: old device details and the site tree are
        /// dropped, the site filter combo is rebuilt, the event list is cleared and fresh requests
        /// go out.
        /// </summary>
        public void OnEndOfDeviceLoginInfo()
        {
            m_dicDeviceDetailData.Clear();
            dtBySite.ClearTreeViewWithInvokeSafe();
            m_bReadyToGetDeviceList = true;

            List<ComboItem> lstSites = new List<ComboItem>();
            // The first entry, id -1, stands for all sites; each device follows with its id and
            // address text, so two devices give three entries.
            lstSites.Add(new ComboItem(-1, Resources.DALBENOAppString.All, false));
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                lstSites.Add(new ComboItem(m_lstDeviceInfo[i].deviceinfo.id, m_lstDeviceInfo[i].deviceinfo.address, false));
            }
            eventSearchPanel1.ListDevices = lstSites;

            ClearEventData();

            // The device list and profile requests run on two separate tasks with no order between
            // them, keeping the SDK calls off the calling thread.
            Task requestDeviceListTask = new Task(DoRequestDeviceListTask);
            requestDeviceListTask.Start();
            Task.Factory.StartNew(() =>
            {
                Console.WriteLine("Call CSDK_CommandGetProfileInfo **************************************");
                LibClientSDK.CSDK_CommandGetProfileInfo(m_handle);
            });
        }

        private void DoRequestDeviceListTask()
        {
            // No device list is requested while no device login info has arrived.
            if (m_lstDeviceInfo.Count() > 0)
            {
                LibClientSDK.CSDK_CommandGetDeviceList(m_handle, 0);
            }
        }

        /// <summary>
        /// Fills m_LoginInfo from the server's user record, then shows the photo and name in the
        /// status bar.
        /// </summary>
        public void OnReceiveUserDetail(ST_USERDETAIL userdetail, byte[] photodata)
        {
            // The name is replaced only when both parts are present; a null part leaves the
            // previous username.
            if (userdetail.firstname != null && userdetail.lastname != null)
            {
                m_LoginInfo.username = userdetail.firstname + " " + userdetail.lastname;
            }
            if (userdetail.deptname != null)
            {
                m_LoginInfo.department = userdetail.deptname;
            }
            if (userdetail.email != null)
            {
                m_LoginInfo.email = userdetail.email;
            }
            m_LoginInfo.userid = userdetail.userid.ToString();

            // The record's length field decides whether photodata is decoded; otherwise the
            // toolbar's "nobody" image is used.
            if (userdetail.photo.length > 0)
            {
                m_LoginInfo.photo = ImageHandler.ByteArrayToImage(photodata);
            }
            else
            {
                m_LoginInfo.photo = Constants.GetImageByKey(m_ImageListToolbar, "nobody");
            }

            // Invoke runs the label update on the status strip's UI thread.
            ssMainStatus.Invoke((Action)(() =>
            {
                stLoginLabel.Image = m_LoginInfo.photo;
                // Names of one character or fewer fall back to the login id: empty first and last
                // names give " ", length 1, so the login id is shown.
                stLoginLabel.Text = m_LoginInfo.username.Length > 1 ? m_LoginInfo.username : m_LoginInfo.loginid;
            }));
        }

        /// <summary>
        /// Entry point for live events. Events failing the device and channel availability check
        /// are dropped; the others are named, queued and then applied to camera status flags.
        /// </summary>
        public void AddEvent(ST_EVENTDATA eventdata)
        {
            if (!m_dicDeviceDetailData.CheckDeviceAvailability(eventdata.deviceid, eventdata.channel))
            {
                return;
            }
            ST_EVENTDATAEX eventdataex = new ST_EVENTDATAEX();
            eventdataex.eventdata = eventdata;
            // System arm events are never queued for display; they only reach the camera status
            // update at the end.
            if (eventdata.eventtype != (int)ENUM_EVENTTYPE.EVENTTYPE_SYSTEM_ARM)
            {
                for (int i = 0; i < m_lstDisabledEventDevices.Count(); i++)
                {
                    // Motion events from a device in m_lstDisabledEventDevices are dropped
                    // entirely, status update included; other event types from that device pass.
                    if (m_lstDisabledEventDevices[i] == eventdata.deviceid && eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_MOTION)
                    {
                        return;
                    }
                }

                // type picks which name GetDeviceNames resolves: 1 for a channel, 2 for an input,
                // 0 for the site only. Channel 2 gives index 2, type 1; channel -1 with ioindex 0
                // gives type 2; both negative leave type 0, index -1.
                int type = 0;
                int index = -1;
                if (eventdataex.eventdata.channel >= 0)
                {
                    index = eventdataex.eventdata.channel;
                    type = 1;
                }
                else if (eventdataex.eventdata.ioindex >= 0)
                {
                    index = eventdataex.eventdata.ioindex;
                    type = 2;
                }
                // The result is ignored: with an out-of-range index the site name is still set and
                // the item name stays empty.
                GetDeviceNames(eventdataex.eventdata.deviceid, type, index, out eventdataex.sitename, out eventdataex.itemname);
                eventdataex.eventtypestring = DorreBex.Data.Converter.GetEventTypeString(eventdataex.eventdata.eventtype);
                eventdataex.eventactionstring = DorreBex.Data.Converter.GetEventActionString(eventdataex.eventdata.eventaction);
                eventdataex.eventtimestring = Utils.ConvertSystemTimeToString(eventdataex.eventdata.eventtime);
                eventdataex.descriptionstring = eventdataex.eventdata.description;
                m_EventAction.AddEventQueue(eventdataex);
            }
            CheckChangeCameraStatusWithEvent(eventdataex.eventdata);
        }

        /// <summary>
        /// Names events like AddEvent but for history results: no disabled-device filter, no queue
        /// and no camera status change; the row goes straight to the search panel.
        /// </summary>
        public void AddEventHistory(ST_EVENTDATA eventdata)
        {
            if (!m_dicDeviceDetailData.CheckDeviceAvailability(eventdata.deviceid, eventdata.channel))
            {
                return;
            }
            ST_EVENTDATAEX eventdataex = new ST_EVENTDATAEX();
            eventdataex.eventdata = eventdata;

            int type = 0;
            int index = -1;
            if (eventdata.channel >= 0)
            {
                index = eventdata.channel;
                type = 1;
            }
            else if (eventdata.ioindex >= 0)
            {
                index = eventdata.ioindex;
                type = 2;
            }
            GetDeviceNames(eventdata.deviceid, type, index, out eventdataex.sitename, out eventdataex.itemname);
            eventdataex.eventtypestring = DorreBex.Data.Converter.GetEventTypeString(eventdata.eventtype);
            eventdataex.eventactionstring = DorreBex.Data.Converter.GetEventActionString(eventdata.eventaction);
            eventdataex.eventtimestring = Utils.ConvertSystemTimeToString(eventdata.eventtime);
            eventdataex.descriptionstring = eventdata.description;
            InsertEventDataToHistoryList(eventdataex);
            DisplayStatusText(Resources.DALBENOAppString.ReceivingEventData);
        }

        /// <summary>
        /// Puts the newest event at the top of the live list and makes it the moving message.
        /// </summary>
        public void InsertEventDataToList(ST_EVENTDATAEX eventdataex)
        {
            ListViewItem item = MakeEventListItem(eventdataex);
            if (item == null)
            {
                return;
            }
            listEvent.Invoke((Action)(() =>
            {
                // Inserting at 0 keeps the list newest first, so trimming from the end drops the
                // oldest; the trim runs inside the same Invoke on the UI thread.
                listEvent.Items.Insert(0, item);
                CheckAndDeleteOverflowEvent();
            }));
            m_MovingMessage.Tag = eventdataex;
            // The template receives site, camera or I/O name, event type and time, taken from
            // sub-items 2, 3, 4 and 1 as laid out by MakeEventListItem.
            m_MovingMessage.Message = string.Format(Constants.strMovingMessageTemplate, item.SubItems[2].Text, item.SubItems[3].Text, item.SubItems[4].Text, item.SubItems[1].Text);
        }

        /// <summary>
        /// Empties the live event list from any thread and clears the search panel too.
        /// </summary>
        public void ClearEventData()
        {
            if (listEvent.InvokeRequired)
            {
                listEvent.Invoke((Action)(() =>
                {
                    listEvent.Items.Clear();
                }));
            }
            else
            {
                listEvent.Items.Clear();
            }
            eventSearchPanel1.ClearItems();
        }

        /// <summary>
        /// Removes rows from the bottom until the count is at most maxeventline; with a limit of
        /// 100 and 101 rows, one row goes. Must run on the list's UI thread.
        /// </summary>
        private void CheckAndDeleteOverflowEvent()
        {
            while (listEvent.Items.Count > m_confSetting.ConfigSettingValue.maxeventline)
            {
                try
                {
                    // A failed removal is only logged and the loop tries again.
                    listEvent.Items.RemoveAt(listEvent.Items.Count - 1);
                }
                catch (ArgumentOutOfRangeException ex)
                {
                    Console.WriteLine(ex.Message);
                }

                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Shows one event in the live list and applies its effect to the site tree, returning the
        /// device's site node or null when the tree has none.
        /// </summary>
        public TreeNode DoEventAction(ST_EVENTDATAEX eventdataex)
        {
            InsertEventDataToList(eventdataex);
            // The lookup with -1, -1 yields the site node; the alarm, error and camera changes
            // below apply only when it exists.
            TreeNode node = dtBySite.FindTreeNode(-1, -1, eventdataex.eventdata.deviceid);
            if (node != null)
            {
                if (eventdataex.eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_ALARM)
                {
                    // The alarm input node is found by ioindex and set active only for an ON
                    // action.
                    TreeNode alarmNode = dtBySite.FindTreeNode(eventdataex.eventdata.ioindex, 1, eventdataex.eventdata.deviceid);
                    dtBySite.SetAlarmInTreeNodeState(alarmNode, eventdataex.eventdata.eventaction == (int)ENUM_EVENTACTION.EVENTACTION_ON);
                }
                else if (eventdataex.eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_DEVICE_ERROR)
                {
                    // A device error marks the whole site disconnected here and, through
                    // OnSiteDisconnected, in the group tree as well.
                    dtBySite.SetSiteDisconnectTreeNodeState(node);
                    OnSiteDisconnected(eventdataex.eventdata.deviceid);
                }

                if (eventdataex.eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_SIGNALLOST || eventdataex.eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_NODETECTION)
                {
                    // For signal loss and no detection, the camera node is found by channel and
                    // flagged while the action is START; any other action clears it.
                    TreeNode cameraNode = dtBySite.FindTreeNode(eventdataex.eventdata.channel, 0, eventdataex.eventdata.deviceid);
                    dtBySite.SetCameraTreeNodeState(cameraNode, eventdataex.eventdata.eventaction == (int)ENUM_EVENTACTION.EVENTACTION_START);
                }
            }
            return node;
        }

        private void OnSiteDisconnected(int deviceid)
        {
            dtByGroup.SetCameraTreeNodeStateByCamera(deviceid, -1, true);
        }

        /// <summary>
        /// Clears the group tree state that OnSiteDisconnected sets for the device, then starts its
        /// stream again.
        /// </summary>
        private void OnSiteConnected(int deviceid)
        {
            dtByGroup.SetCameraTreeNodeStateByCamera(deviceid, -1, false);
            StartStream(deviceid);
        }

        /// <summary>
        /// Maps camera-related event types to a camera status code and pushes it to the device
        /// detail cache and every view form.
        /// </summary>
        private void CheckChangeCameraStatusWithEvent(ST_EVENTDATA eventdata)
        {
            if (eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_MOTION
                || eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_SIGNALLOST
                || eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_NODETECTION
                || eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_SYSTEM_ARM
                || eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_DEVICE_ERROR)
            {
                ENUM_CAMERAEVENTSTATUS eventstatuscode = ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_NONE;
                // isOn follows the action: START sets the flag, anything else clears it.
                bool isOn = eventdata.eventaction == (int)ENUM_EVENTACTION.EVENTACTION_START;
                switch (eventdata.eventtype)
                {
                    case (int)ENUM_EVENTTYPE.EVENTTYPE_MOTION:
                        eventstatuscode = ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_MOTION;
                        break;
                    // No detection and signal loss share the SIGNALLOST status.
                    case (int)ENUM_EVENTTYPE.EVENTTYPE_NODETECTION:
                        eventstatuscode = ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_SIGNALLOST;
                        break;
                    case (int)ENUM_EVENTTYPE.EVENTTYPE_SIGNALLOST:
                        eventstatuscode = ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_SIGNALLOST;
                        break;
                    case (int)ENUM_EVENTTYPE.EVENTTYPE_SYSTEM_ARM:
                        eventstatuscode = ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_ARMED;
                        break;
                    // A device error always sets DISCONNECT on, whatever its action.
                    case (int)ENUM_EVENTTYPE.EVENTTYPE_DEVICE_ERROR:
                        eventstatuscode = ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_DISCONNECT;
                        isOn = true;
                        break;
                }

                m_dicDeviceDetailData.SetCameraStatusByTypeEx(eventdata.deviceid, eventdata.channel, (int)eventstatuscode, isOn);
                for (int i = 0; i < m_lstViewForm.Count; i++)
                {
                    m_lstViewForm[i].SetCameraStatusFlag(eventdata.deviceid, eventdata.channel, eventstatuscode, isOn);
                    // When signal loss or no detection ends, each view asks for that camera to
                    // restart.
                    if (eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_SIGNALLOST || eventdata.eventtype == (int)ENUM_EVENTTYPE.EVENTTYPE_NODETECTION)
                        if (!isOn)
                        {
                            m_lstViewForm[i].RequestRestart(eventdata.deviceid, eventdata.channel);
                        }
                }
            }
        }

        /// <summary>
        /// Handles non-critical events only; a critical event returns false without any action
        /// taken.
        /// </summary>
        public bool DoNormalEventAction(ST_EVENTDATAEX eventdataex)
        {
            if (eventdataex.eventdata.iscritical > 0)
            {
                return false;
            }
            DoEventAction(eventdataex);

            // Each reaction has its own bit in trigger, so a trigger with both BEEP and POPUP set
            // both beeps and pops up.
            if (Utils.IsBitwiseValue(eventdataex.eventdata.trigger, (int)ENUM_EVENTTRIGGER.BEEP))
            {
                Beeping(eventdataex.eventdata.trigger);
            }

            if (Utils.IsBitwiseValue(eventdataex.eventdata.trigger, (int)ENUM_EVENTTRIGGER.POPUP))
            {
                PushPopup(eventdataex);
            }
            if (Utils.IsBitwiseValue(eventdataex.eventdata.trigger, (int)ENUM_EVENTTRIGGER.ALERTMESSAGE))
            {
                ShowEventMessageForm(eventdataex);
            }
            if (Utils.IsBitwiseValue(eventdataex.eventdata.trigger, (int)ENUM_EVENTTRIGGER.DISPLAYALERTMESSAGE))
            {
                // Views show the alert message only when the event starts or has no action, not
                // when it ends.
                if (eventdataex.eventdata.eventaction == (int)ENUM_EVENTACTION.EVENTACTION_START ||
                    eventdataex.eventdata.eventaction == (int)ENUM_EVENTACTION.EVENTACTION_NONE)
                {
                    for (int i = 0; i < m_lstViewForm.Count; i++)
                    {
                        m_lstViewForm[i].DisplayAlertMessage(eventdataex.eventdata.deviceid, eventdataex.eventdata.channel, eventdataex.eventtypestring);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Critical counterpart: non-critical events return false. Beep and popup always happen
        /// here regardless of trigger bits, and the site node is made to blink.
        /// </summary>
        public bool DoCriticalEventAction(ST_EVENTDATAEX eventdataex)
        {
            if (eventdataex.eventdata.iscritical == 0)
            {
                return false;
            }

            TreeNode node = DoEventAction(eventdataex);
            if (node != null)
            {
                dtBySite.TreeView.AddBlinkNodeWithInvokeSafe(node);
            }
            Beeping(eventdataex.eventdata.trigger);
            PushPopup(eventdataex);

            if (Utils.IsBitwiseValue(eventdataex.eventdata.trigger, (int)ENUM_EVENTTRIGGER.ALERTMESSAGE))
            {
                ShowEventMessageForm(eventdataex);
            }
            // Unlike the normal path, the view alert message is shown for any action, an end
            // included.
            if (Utils.IsBitwiseValue(eventdataex.eventdata.trigger, (int)ENUM_EVENTTRIGGER.DISPLAYALERTMESSAGE))
            {
                for (int i = 0; i < m_lstViewForm.Count; i++)
                {
                    m_lstViewForm[i].DisplayAlertMessage(eventdataex.eventdata.deviceid, eventdataex.eventdata.channel, eventdataex.eventtypestring);
                }
            }
            return true;
        }

        public void Beeping(int trigger)
        {
            // Nothing is queued while running with the alarm center.
            if (IsRunWithAlarmCenter())
            {
                return;
            }

            // The sound index comes from the upper 16 bits of trigger: 0x00030005 masks to
            // 0x00030000 and shifts to 3.
            int soundindex = ((int)(0xFFFF0000L & trigger) >> 16);
            m_EventAction.AddBeepQueue(soundindex);

        }

        /// <summary>
        /// History events use the same row layout as live ones but go to the search panel.
        /// </summary>
        public void InsertEventDataToHistoryList(ST_EVENTDATAEX eventdataex)
        {
            ListViewItem item = MakeEventListItem(eventdataex);
            if (item == null)
            {
                return;
            }

            eventSearchPanel1.InsertItem(item);
        }

        /// <summary>
        /// Builds one row: column 0 is the event id, then time, site, camera or I/O name, event
        /// type, action, manufacture code and description. The event itself is kept in the row's
        /// Tag for the detail form.
        /// </summary>
        private ListViewItem MakeEventListItem(ST_EVENTDATAEX eventdataex)
        {
            ListViewItem item = new ListViewItem(eventdataex.eventdata.id.ToString(), 0);
            item.Tag = eventdataex;
            item.ImageIndex = -1;
            if (eventdataex.eventdata.existsnapshot > 0)
            {
                // Rows with a snapshot get the "haveimage" icon; others show no image.
                item.ImageKey = "haveimage";
            }
            item.SubItems.Add(eventdataex.eventtimestring);
            ListViewItem.ListViewSubItem subitem = item.SubItems.Add(eventdataex.sitename);
            subitem.Tag = eventdataex.eventdata.deviceid;

            string strCameraName = eventdataex.itemname;
            // Names get a 1-based suffix, so ioindex 0 shows as "name (1)"; an I/O index takes
            // priority over the channel.
            if (eventdataex.eventdata.ioindex >= 0)
            {
                strCameraName = string.Format("{0} ({1})", eventdataex.itemname, eventdataex.eventdata.ioindex + 1);
                subitem.Tag = eventdataex.eventdata.ioindex;
            }
            else if (eventdataex.eventdata.channel >= 0)
            {
                strCameraName = string.Format("{0} ({1})", eventdataex.itemname, eventdataex.eventdata.channel + 1);
                subitem.Tag = eventdataex.eventdata.channel;
            }
            item.SubItems.Add(strCameraName);

            subitem = item.SubItems.Add(eventdataex.eventtypestring);
            subitem.Tag = eventdataex.eventdata.eventtype;
            // Only positive actions show text: ON shows On and any other positive action shows
            // Off, while zero or less leaves the column empty.
            if (eventdataex.eventdata.eventaction > 0)
            {
                subitem = item.SubItems.Add(eventdataex.eventdata.eventaction == (int)ENUM_EVENTACTION.EVENTACTION_ON ? Resources.DALBENOAppString.On : Resources.DALBENOAppString.Off);
            }
            else
            {
                subitem = item.SubItems.Add("");
            }
            subitem.Tag = eventdataex.eventdata.eventaction;

            subitem = item.SubItems.Add(eventdataex.eventdata.manufacturecode.ToString());
            subitem.Tag = eventdataex.eventdata.manufacturecode;

            item.SubItems.Add(eventdataex.descriptionstring);
            // The background colour is picked by eventcategory; a category outside the table
            // leaves the default colour.
            try
            {
                item.BackColor = Constants.crEventCategory[eventdataex.eventdata.eventcategory];
            }
            catch { }

            return item;
        }

        /// <summary>
        /// Logs out before closing; unless m_bForceClose is set, a failed logout cancels the close
        /// and returns the status to Ready.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            DisplayStatusText(Resources.DALBENOAppString.Logout);

            if (!m_bForceClose && !LogoutServer(3))
            {
                e.Cancel = true;
                DisplayStatusText(Resources.DALBENOAppString.Ready);
                return;
            }

            // Streams stop on a background task, so the close goes on without waiting for them.
            Task.Factory.StartNew(() =>
            {
                StopStream(0);
            });

            // Event handling and timers are stopped before the SDK handle is released below.
            m_EventAction.StopEventAction();
            tmAutoSwitch.Stop();
            tmCheckDisconnect.Stop();
            tmCheckStreamHost.Stop();
            m_AutoTimer.End();

            Visible = false;

            #region EventAlert
            // Any exception while closing the alert form is ignored.
            try
            {
                if (!m_EventAlertForm.IsDisposed)
                {
                    m_EventAlertForm.Close();
                }
            }
            catch { }
            #endregion


            // Socket shutdown, handle deletion and SDK uninitialize run only while a handle
            // exists, and the handle is zeroed before the SDK is uninitialized.
            if (m_handle != IntPtr.Zero)
            {

                // Close TCP socket
                LibClientSDK.CSDK_DisconnectCommandSocket(m_handle);
                LibClientSDK.CSDK_DisconnectEventSocket(m_handle);

                LibClientSDK.CSDK_DeleteHandle(m_handle);
                m_handle = IntPtr.Zero;

                LibClientSDK.CSDK_Uninitialize();
                m_InstantPlaybackManager.Unintialize();
            }
        }

        #region RemoteControler


        /// <summary>
        /// Collects each view form's current layout and writes them as one profile; only the
        /// default view also stores the event window height.
        /// </summary>
        private bool SaveUserView(string strProfile = "", bool bSetDefault = false, string strOldProfile = "")
        {
            UserViewObjectList lstUserView = new UserViewObjectList();
            for (int i = 0; i < m_lstViewForm.Count; i++)
            {
                UserViewObject uservieweobjec;
                m_lstViewForm[i].GetUserView(out uservieweobjec);
                if (uservieweobjec.isdefault)
                {
                    uservieweobjec.eventheight = GetEventWindowHeight();
                }
                lstUserView.Add(uservieweobjec);
            }

            return m_confUserView.Write(strProfile, bSetDefault, strOldProfile, lstUserView);
        }
        /// <summary>
        /// Uploads the current profile's two files in order, sending the second only if the first
        /// succeeded. A non-null loginid sends them through the Ex call for that login.
        /// </summary>
        public bool SendProfile(ProfileManager confUserView, string loginid = null)
        {
            bool bResult = false, bError = false;

            ProfileManager.ST_FILEINFO finfo1, finfo2;
            if (confUserView.ReadProfileFile(confUserView.GetCurrentProfileName(), out finfo1, out finfo2))
            {
                // Send Config.dat
                if (loginid != null)
                {
                    bResult = LibClientSDK.CSDK_CommandSetProfileInfoEx(m_handle, loginid, finfo1.name, finfo1.filedata, finfo1.length);
                }
                else
                {
                    bResult = LibClientSDK.CSDK_CommandSetProfileInfo(m_handle, finfo1.name, finfo1.filedata, finfo1.length);
                }
                if (!bResult)
                {
                    bError = true;
                }
                // The first buffer is freed right after its send whatever the result; the second
                // is freed below even when it was not sent.
                Marshal.FreeHGlobal(finfo1.filedata);
                // A 100 ms pause separates consecutive sends.
                Thread.Sleep(100);
                Console.WriteLine("CSDK_CommandSetProfileInfo : length = {0}, result = {1}", finfo1.length, bResult);

                if (!bError)
                {
                    // Send hd.dat
                    if (loginid != null)
                    {
                        bResult = LibClientSDK.CSDK_CommandSetProfileInfoEx(m_handle, loginid, finfo2.name, finfo2.filedata, finfo2.length);
                    }
                    else
                    {
                        bResult = LibClientSDK.CSDK_CommandSetProfileInfo(m_handle, finfo2.name, finfo2.filedata, finfo2.length);
                    }
                    if (!bResult)
                    {
                        bError = true;
                    }
                    Console.WriteLine("CSDK_CommandSetProfileInfo : length = {0}, result = {1}", finfo2.length, bResult);
                }
                Marshal.FreeHGlobal(finfo2.filedata);
            }
            else
            {
                string strMessage = string.Format(Resources.DALBENOAppString.MsgNotFoundFile, finfo2.name);
                Common.DisplayMessageBox(null, (int)ENUM_MESSAGEBOXTYPE.ERROR, strMessage, Resources.DALBENOAppString.Error, "");
            }

            // Any failed send shows a network error and returns false, skipping the final empty
            // send.
            if (bError)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR, Resources.DALBENOAppString.MsgErrorNetwork, Resources.DALBENOAppString.Error);
                return false;
            }

            // After both files, a call with a null name, null data and zero length goes out
            // through the same variant.
            Thread.Sleep(100);
            if (loginid != null)
            {
                LibClientSDK.CSDK_CommandSetProfileInfoEx(m_handle, loginid, null, IntPtr.Zero, 0);
            }
            else
            {
                LibClientSDK.CSDK_CommandSetProfileInfo(m_handle, null, IntPtr.Zero, 0);
            }
            return true;
        }

        /// <summary>
        /// Sends a view layout to a terminal as a header plus one item record per split; a null
        /// view sends only the header with zeroed layout fields and no item array.
        /// </summary>
        public bool SendNotifyChangeViewLayer(string loginid, UserViewObject stUserView, int pageindex, int ratiomode, int onefillviewerindex = -1, int switchinterval = -1)
        {
            IntPtr ptrPacket = IntPtr.Zero;
            IntPtr ptrItemPacket = IntPtr.Zero;

            ST_VIEWLAYERHEADER sthead = new ST_VIEWLAYERHEADER();
            // loginid must hold a number in the Int16 range; Convert.ToInt16 throws otherwise.
            sthead.terminalid = Convert.ToInt16(loginid);
            sthead.pageindex = (short)pageindex;
            sthead.switchinterval = (short)switchinterval;

            if (stUserView == null)
            {
                sthead.templateid = 0;
                sthead.ratiomode = 0;
                sthead.splitcount = 0;
                sthead.onefillviewerindex = -1;
                ptrPacket = Marshal.AllocHGlobal(Marshal.SizeOf(sthead));
                Marshal.StructureToPtr(sthead, ptrPacket, true);
            }
            else
            {
                sthead.templateid = (byte)stUserView.template.id;
                sthead.ratiomode = (byte)ratiomode;
                sthead.splitcount = (byte)stUserView.template.splits;
                sthead.onefillviewerindex = (short)onefillviewerindex;
                ptrPacket = Marshal.AllocHGlobal(Marshal.SizeOf(sthead));
                Marshal.StructureToPtr(sthead, ptrPacket, true);


                ST_VIEWLAYERITEM stitem = new ST_VIEWLAYERITEM();
                // The item buffer holds splitcount records back to back, so stUserView.items needs
                // at least that many entries.
                ptrItemPacket = Marshal.AllocHGlobal(Marshal.SizeOf(stitem) * sthead.splitcount);
                for (int i = 0; i < sthead.splitcount; i++)
                {
                    stitem.index = (short)stUserView.items[i].id;
                    stitem.camera = (short)stUserView.items[i].channel;
                    stitem.devideid = stUserView.items[i].deviceid;
                    stitem.subtype = (byte)stUserView.items[i].subtype;
                    stitem.format = (byte)stUserView.items[i].displayformat;

                    Marshal.StructureToPtr(stitem, ptrItemPacket + Marshal.SizeOf(stitem) * i, true);
                }
            }

            bool bResult = LibClientSDK.CSDK_CommandNotifyChangeViewLayer(m_handle, ptrPacket, ptrItemPacket);

            // Both unmanaged buffers are freed after the call whatever its result.
            if (ptrPacket != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrPacket);
            }

            if (ptrItemPacket != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(ptrItemPacket);
            }

            return bResult;
        }

        public bool SendChangeTerminalName(int terminalid, string newname)
        {
            // Without a handle no SDK call is made and false is returned.
            if (m_handle == IntPtr.Zero)
            {
                return false;
            }
            return LibClientSDK.CSDK_CommandSetGeneralDeviceName(m_handle, 0, terminalid, newname);
        }

        #endregion

        #region TreeView
        /// <summary>
        /// Resolves a display name by type: 0 gives the site name, or the address when the name is
        /// empty; 1 a channel, 2 an input, 3 an output. Unknown devices, other types and
        /// out-of-range indexes give an empty string.
        /// </summary>
        public string FindDeviceName(int deviceid, int type, int index)
        {
            ST_DEVICELOGININFOEX deviceinfo;
            if (!GetDeviceInfoByID(deviceid, out deviceinfo))
            {
                return "";
            }

            switch (type)
            {
                case 0:
                    if (deviceinfo.deviceinfo.name != null && deviceinfo.deviceinfo.name.Length > 0)
                    {
                        return deviceinfo.deviceinfo.name;
                    }
                    else
                    {
                        return deviceinfo.deviceinfo.address;
                    }
                case 1:
                    if (index < 0 || index >= deviceinfo.channelnames.Length)
                    {
                        return "";
                    }
                    else
                    {
                        return deviceinfo.channelnames[index];
                    }
                case 2:
                    if (index < 0 || index >= deviceinfo.channelnames.Length)
                    {
                        return "";
                    }
                    else
                    {
                        return deviceinfo.inputnames[index];
                    }
                case 3:
                    if (index < 0 || index >= deviceinfo.channelnames.Length)
                    {
                        return "";
                    }
                    else
                    {
                        return deviceinfo.outputnames[index];
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// Sets sitename whenever the device is known, even when the item lookup fails. Type 0 or
        /// an unknown type leaves itemname empty and returns true; false means an unknown device or
        /// an index outside the checked range.
        /// </summary>
        public bool GetDeviceNames(int deviceid, int type, int index, out string sitename, out string itemname)
        {
            sitename = itemname = "";
            ST_DEVICELOGININFOEX deviceinfo;
            if (!GetDeviceInfoByID(deviceid, out deviceinfo))
            {
                return false;
            }

            if (deviceinfo.deviceinfo.name != null && deviceinfo.deviceinfo.name.Length > 0)
            {
                sitename = deviceinfo.deviceinfo.name;
            }
            else
            {
                sitename = deviceinfo.deviceinfo.address;
            }

            switch (type)
            {
                case 1:
                    if (index < 0 || index >= deviceinfo.channelnames.Length)
                    {
                        return false;
                    }
                    else
                    {
                        itemname = deviceinfo.channelnames[index];
                    }
                    break;
                case 2:
                    if (index < 0 || index >= deviceinfo.channelnames.Length)
                    {
                        return false;
                    }
                    else
                    {
                        itemname = deviceinfo.inputnames[index];
                    }
                    break;
                case 3:
                    if (index < 0 || index >= deviceinfo.channelnames.Length)
                    {
                        return false;
                    }
                    else
                    {
                        itemname = deviceinfo.outputnames[index];
                    }
                    break;
            }

            return true;
        }

        /// <summary>
        /// Renames the site in open views first, then in the cached login info for the first
        /// matching id.
        /// </summary>
        public void ChangeSiteName(int deviceid, string newname)
        {
            ChangeViewTitle(deviceid, -1, newname);
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                ST_DEVICELOGININFOEX devicelogininfoex = m_lstDeviceInfo[i];
                if (deviceid == devicelogininfoex.deviceinfo.id)
                {
                    devicelogininfoex.deviceinfo.name = newname;
                    // The changed copy is stored back into the list, which the change needs if the
                    // element is a value type.
                    m_lstDeviceInfo[i] = devicelogininfoex;
                    break;
                }
            }
        }

        #endregion

        #region Menu
        /// <summary>
        /// Both output menu items read the NodeTag stored in mnOutput.Tag and differ only in the
        /// action sent.
        /// </summary>
        private void mnitemOutputOn_Click(object sender, EventArgs e)
        {
            NodeTag tag = (NodeTag)mnOutput.Tag;
            OnOuputControl(tag, (int)ENUM_IOACTION.IOACTION_ON);
        }

        private void mnitemOutputOff_Click(object sender, EventArgs e)
        {
            NodeTag tag = (NodeTag)mnOutput.Tag;
            OnOuputControl(tag, (int)ENUM_IOACTION.IOACTION_OFF);
        }

        /// <summary>
        /// Switches an output after checking manual output authority. Returns silently unless the
        /// tag carries GroupItemData of output type; modeindex stays -1 unless SubParentID is zero
        /// or more.
        /// </summary>
        private void OnOuputControl(NodeTag nodetag, int action)
        {
            if (!LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, ENUM_AUTHORITYINDEX.AUTHORITYINDEX_MANUALOUTPUT))
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgNoAuthority, Resources.DALBENOAppString.Warning);
                return;
            }

            if (nodetag.Extra == null)
            {
                return;
            }
            int deviceid = 0, ioindex = -1, modeindex = -1;
            GroupItemData itemdata = (GroupItemData)nodetag.Extra;
            if (itemdata.Type != GroupItemData.ITEMTYPE_OUTPUT)
            {
                return;
            }
            deviceid = itemdata.ParentID;
            ioindex = itemdata.ID;
            if (itemdata.SubParentID >= 0)
            {
                modeindex = itemdata.SubParentID;
            }

            // A device id of zero or less gets an invalid command warning instead of a command.
            if (deviceid > 0)
            {
                LibClientSDK.CSDK_CommandIOControl(m_handle, deviceid, modeindex, ioindex, action);
            }
            else
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgInvalidCommand, Resources.DALBENOAppString.Warning);
            }
        }

        /// <summary>
        /// Opens the selected site's setup page. Only absolute http or https URLs are started;
        /// others, and starts that throw InvalidOperationException, get the invalid URL warning.
        /// </summary>
        private void mnitemSiteOpenSetup_Click(object sender, EventArgs e)
        {
            string sitename;
            int deviceid = GetSelectedDeviceID(out sitename);
            if (deviceid <= 0)
            {
                return;
            }

            ST_DEVICELOGININFOEX deviceinfo;
            if (!GetDeviceInfoByID(deviceid, out deviceinfo))
            {
                return;
            }

            string url = deviceinfo.deviceinfo.setupurl;
            Uri setupUri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out setupUri)
                || (setupUri.Scheme != Uri.UriSchemeHttp && setupUri.Scheme != Uri.UriSchemeHttps))
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgInvalidURL, Resources.DALBENOAppString.Warning);
                return;
            }
            try
            {
                Utils.StartUrl(setupUri.AbsoluteUri);
            }
            catch (InvalidOperationException)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, Resources.DALBENOAppString.MsgInvalidURL, Resources.DALBENOAppString.Warning);
            }
        }


        #endregion

        /// <summary>
        /// A double click on a row brings an open detail form for the same event id to the front,
        /// or opens a new one.
        /// </summary>
        private void listEvent_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ListViewHitTestInfo hit = listEvent.HitTest(e.Location);
            if (hit.Item != null)
            {
                ST_EVENTDATAEX eventData = (ST_EVENTDATAEX)hit.Item.Tag;
                for (int i = 0; i < m_lstEventDetailForm.Count(); i++)
                {
                    if (m_lstEventDetailForm[i].EventID == eventData.eventdata.id)
                    {
                        m_lstEventDetailForm[i].Focus();
                        return;
                    }
                }
                ShowEventDetail(eventData);
            }
        }

        /// <summary>
        /// The argument must box an ST_EVENTDATAEX; events with device id 0 are ignored.
        /// </summary>
        public void ShowEventDetail(object eventdataex)
        {
            ST_EVENTDATAEX sedata = (ST_EVENTDATAEX)eventdataex;
            if (sedata.eventdata.deviceid == 0)
            {
                return;
            }

            // Opening the detail removes the event from the alert form; a positive returned height
            // resizes that form to width 280.
            int itemheight = m_EventAlertForm.DeleteAlertMessage(sedata);
            if (itemheight > 0)
            {
                SetFormLocationBySize(m_EventAlertForm, 280, itemheight);
            }

            if (sedata.eventdata.iscritical > 0)
            {
                int deviceid = sedata.eventdata.deviceid;
                // The site node stops blinking only when no alert message remains for the device.
                if (!m_EventAlertForm.ExistAlertMessageByDevice(deviceid))
                {
                    TreeNode tnode = dtBySite.FindTreeNode(-1, -1, deviceid);
                    dtBySite.TreeView.RemoveBlinkNodeWithInvokeSafe(tnode);
                }
            }
            // An open detail form for this event id is activated instead of opening another; new
            // forms are tracked in m_lstEventDetailForm.
            for (int i = 0; i < m_lstEventDetailForm.Count; i++)
            {
                if (m_lstEventDetailForm[i].EventID == sedata.eventdata.id)
                {
                    m_lstEventDetailForm[i].Activate();
                    return;
                }
            }

            EventDetailForm eventDetailForm = new EventDetailForm(this);
            m_lstEventDetailForm.Add(eventDetailForm);
            eventDetailForm.ShowEx(this, sedata);
            Console.WriteLine("ShowEventDetail ............");
        }


    }
}
