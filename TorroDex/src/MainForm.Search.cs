/*
 * Runs the search screen's server side: it logs in through LibClientSDK, receives the server's
 * command replies, builds the site and group camera trees from them, and starts and feeds
 * multi-channel playback. LoginServer sends a secure login and blocks on m_waitHandle until
 * CommandCallbackEx stores m_enumLoginStatus and signals it. Device loading is a chain driven by
 * replies: device login info fills m_dicDeviceLoginInfo, its empty end reply requests the device
 * list, and the device list's end reply requests device groups and then camera groups. Search
 * turns checked cameras into ChannelItems, one per row. PlaybackCallback routes frames to the grid
 * and timeline by each item's RowIndex, and drops them all while m_bStopFlag is set.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Threading;
using DorreBex;
using TelveTia;
using ZalvaTor;
using DorreBex.Resources;

namespace TorroDex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Keeps dtDate in step with the calendar's shown month. Only search mode 0 reacts further;
        /// Search sets the mode from the selected tab of tabSearchTime.
        /// </summary>
        private void calDataInMonth_MonthChanged(object sender, TelveTia.CalendarEventArgs e)
        {
            dtDate.Value = calDataInMonth.CurrentDateTime;

            if (m_nSearchMode == 0)
                SetCalendarDates();
        }

        /// <summary>
        /// A picked day copies the calendar date into dtDate. In mode 0 it also restarts every open
        /// channel's search on that day.
        /// </summary>
        private void calDataInMonth_DateChanged(object sender, TelveTia.CalendarEventArgs e)
        {
            dtDate.Value = calDataInMonth.CurrentDateTime;
            if (m_nSearchMode == 0)
                SetFilesByDay();
        }

        /// <summary>
        /// Re-runs the search of every channel already in m_ChannelManager for the calendar's
        /// current day. No channels are added or removed here. m_bStopFlag is cleared after
        /// StopPlayback because PlaybackCallback discards every frame while the flag is set.
        /// Without clearing it, the new searches would show nothing.
        /// </summary>
        private void SetFilesByDay()
        {
            StopPlayback(false, false, false);
            m_bStopFlag = false;
            for (int i = 0; i < m_ChannelManager.GetChannelItemCount(); i++)
            {
                // Building the date from year, month and day alone drops the time of day. For
                // example, 14:35 on a given day is passed as 00:00 of that day.
                m_ChannelManager.GetChannelItemByIndex(i).StartSearch(ENUM_CHANNELSEARCHMODE.CHANGE_DAY, new DateTime(calDataInMonth.CurrentDateTime.Year, calDataInMonth.CurrentDateTime.Month, calDataInMonth.CurrentDateTime.Day));
            }
        }

        #region Control Event Handler 

        /// <summary>
        /// When checked, the timeline uses synchronous selection; when unchecked, asynchronous.
        /// </summary>
        private void tsPlayTimelineMode_CheckedChanged(object sender, EventArgs e)
        {
            if (tsPlayTimelineMode.Checked)
            {
                listTimeline.SelectMode = TimelineList.ENUM_SELECTMODE.SYNCHRONOUS;
            }
            else
            {
                listTimeline.SelectMode = TimelineList.ENUM_SELECTMODE.ASYNCHRONOUS;
            }
        }

        /// <summary>
        /// Shows the login dialog and retries until login succeeds, the user cancels, or trycount
        /// attempts are used up. Returns true only when the server reports SUCCESS. Each attempt
        /// throws away any previous SDK handle, makes a new one, connects the command socket and
        /// sends a secure login. It then waits up to 10 seconds for CommandCallbackEx to report the
        /// outcome. On success the user, address and port are stored in m_stLoginInfo.
        /// </summary>
        bool LoginServer(int trycount, bool showlogin = false)
        {
            LoginForm lf = new LoginForm();
            lf.Text = DALBENOAppString.Login;
            lf.Icon = Icon;
            lf.AutoValidation = true;
            lf.ValidationErrorMessage = DALBENOAppString.MsgFillArgument;
            lf.HideAutoLogin();
            lf.ServerAddressPanel.Label = DALBENOAppString.IPAddress;
            lf.ServerPortPanel.Label = DALBENOAppString.Port;
            lf.LoginNamePanel.Label = DALBENOAppString.User;
            lf.LoginPasswordPanel.Label = DALBENOAppString.Password;
            lf.OKButton.Text = DALBENOAppString.OK;
            lf.CancelButton.Text = DALBENOAppString.Cancel;

            // In NORMAL start mode with showlogin set, this is a re-login to the stored server.
            // Address and port are hidden, the user name is filled in and locked from
            // m_stLoginInfo, and only the password is typed. In any other start mode, every field
            // is prefilled from m_stStartParam and address and port are hidden.
            if(m_stStartParam.startmode == ENUM_STARTMODE.NORMAL)
            {
                if(showlogin == true)
                {
                    lf.HideServerAddress();
                    lf.HideServerPort();
                    lf.HideAutoLogin();
                    lf.EnabledLoginName(false);
                    lf.ServerAddressPanel.Text = m_stLoginInfo.ipaddress;
                    lf.ServerPortPanel.Text = m_stLoginInfo.port.ToString();
                    lf.LoginNamePanel.Text = m_stLoginInfo.user;
                }
            }
            else
            {
                lf.LoginNamePanel.Text = m_stStartParam.user;
                lf.LoginPasswordPanel.Text = m_stStartParam.password;
                lf.ServerAddressPanel.Text = m_stStartParam.server;
                lf.ServerPortPanel.Text = m_stStartParam.port.ToString();
                lf.HideServerAddress();
                lf.HideServerPort();
            }

            int i = 0;
            bool bLoginSuccess = false;
            while (i < trycount)
            {
                DialogResult result = DialogResult.None;
                // In LOADFORCLIENT mode the first pass skips the dialog and uses the prefilled
                // start parameters. Later passes show the dialog, so the user can correct them.
                if (i == 0 && m_stStartParam.startmode == ENUM_STARTMODE.LOADFORCLIENT)
                    result = DialogResult.OK;
                else
                    result = lf.ShowDialog();

                // Cancel or close ends the loop, leaving the result false.
                if (result != DialogResult.OK)
                {
                    break;
                }

                // Any handle from an earlier attempt has its command and event sockets
                // disconnected and is deleted. This way each attempt starts on a new handle.
                if (m_handle != System.IntPtr.Zero)
                {
                    LibClientSDK.CSDK_DisconnectCommandSocket(m_handle);
                    LibClientSDK.CSDK_DisconnectEventSocket(m_handle);
                    LibClientSDK.CSDK_DeleteHandle(m_handle);
                }

                // The port text goes through Convert.ToUInt32, so text that is not a number, or is
                // too large, throws out of LoginServer. If the handle cannot be created, the
                // attempt simply counts at the bottom of the loop.
                m_handle = LibClientSDK.CSDK_CreateHandle(0, lf.ServerAddressPanel.Text, Convert.ToUInt32(lf.ServerPortPanel.Text),0, 0, null);
                if (m_handle != System.IntPtr.Zero)
                {
                    // Connect to Server
                    if (LibClientSDK.CSDK_ConnectCommandSocket(m_handle) == true)
                    {
                        // The product version pointer is freed with Marshal.FreeHGlobal right
                        // after the login call. It is freed whether or not the call returned true.
                        System.IntPtr productversion = GetProductVersion();
                        // This only sends the request. The server's answer arrives in
                        // CommandCallbackEx under COMMAND_SECURELOGIN, which sets
                        // m_enumLoginStatus and signals m_waitHandle.
                        bool bLoginResult = LibClientSDK.CSDK_CommandSecureLogin(m_handle, lf.LoginNamePanel.Text, lf.LoginPasswordPanel.Text, productversion, System.IntPtr.Zero, ENUM_APPTYPE.REMOTESEARCH);

                        if (productversion != System.IntPtr.Zero)
                        {
                            Marshal.FreeHGlobal(productversion);
                        }

                        // A false return means the request could not be sent. The loop ends at
                        // once without using the remaining attempts.
                        if (bLoginResult == false)
                        {
                            System.Console.WriteLine("error login control socket!!");
                            break;
                        }

                        // Waits at most 10000 ms for a callback to signal. On timeout only a
                        // console line is written, and the attempt counts at the bottom of the
                        // loop.
                        if (m_waitHandle.WaitOne(10000))
                        {
                            if (m_enumLoginStatus == ENUM_LOGINSTATUS.SUCCESS)
                            {
                                // The saved user, address and port are what the showlogin re-login
                                // path fills in later. The status label reads the Login string,
                                // then " : ", then the user name, because argument 1 comes first
                                // in the format.
                                bLoginSuccess = true;
                                m_stLoginInfo.user = lf.LoginNamePanel.Text;
                                m_stLoginInfo.ipaddress = lf.ServerAddressPanel.Text;
                                m_stLoginInfo.port = Convert.ToInt32(lf.ServerPortPanel.Text);
                                stLoginLabel.Text = string.Format("{1} : {0}", lf.LoginNamePanel.Text, DALBENOAppString.Login);
                                break;
                            }
                            else if (m_enumLoginStatus == ENUM_LOGINSTATUS.FAIL)
                            {
                                // A rejected login uses one attempt. continue skips the increment
                                // at the bottom so it is counted once. For example, with trycount
                                // 3, three rejections end the loop with false.
                                i += 1;
                                continue;
                            }
                            else if (m_enumLoginStatus == ENUM_LOGINSTATUS.SERVERBUSY)
                                continue;
                        }
                        else
                            System.Console.WriteLine("time out!!");
                    }
                }

                // Reached after a failed connect, a timeout, or a signal with a status other than
                // the three handled above. Each of these counts as one attempt. A SERVERBUSY reply
                // instead loops without counting, so it does not use up attempts.
                i += 1;
            }

            return bLoginSuccess;
        }

        /// <summary>
        /// Dispatches every command reply from the SDK by its command code. data points to the main
        /// reply structure, length is its size, and subdata with subdatacount carries an array of
        /// item structures. Login-type replies set m_enumLoginStatus and signal m_waitHandle for
        /// LoginServer. List replies feed the tree builders, and a zero length marks a list's end.
        /// Codes not listed are ignored.
        /// </summary>
        public void CommandCallbackEx(System.IntPtr ctx, System.IntPtr handle, int command, int response, int responsecode, System.IntPtr data, int length, System.IntPtr subdata, int subdatacount, System.IntPtr subdata2, int subdatacount2, System.IntPtr subdata3, int subdatacount3)
        {
            switch(command)
            {
                case LibClientSDK.COMMAND_SERVERBUSY:
                    {
                        System.Console.WriteLine("COMMAND_SERVERBUSY");
                        // Marks the server as busy and wakes LoginServer, which then tries again
                        // without counting an attempt.
                        m_enumLoginStatus = ENUM_LOGINSTATUS.SERVERBUSY;
                        m_waitHandle.Set();
                        break;
                    }
                case LibClientSDK.COMMAND_SERVERCONNECTED:
                    {
                        System.Console.WriteLine("COMMAND_SERVERCONNECTED");
                        // m_bDisconnectFlag only records the connection state here. It is cleared
                        // on connect and set on disconnect.
                        m_bDisconnectFlag = false;
                        break;
                    }
                case LibClientSDK.COMMAND_SERVERDISCONNECTED:
                    {
                        System.Console.WriteLine("COMMAND_SERVERDISCONNECTED");
                        m_bDisconnectFlag = true;
                        break;
                    }
                case LibClientSDK.COMMAND_SERVERERROR:
                    {
                        System.Console.WriteLine("COMMAND_SERVERERROR");
                        // Wakes LoginServer without changing m_enumLoginStatus, so LoginServer
                        // acts on whatever status was stored last.
                        m_waitHandle.Set();
                        break;
                    }
                case LibClientSDK.COMMAND_LOGIN:
                    {
                        // The status is set to FAIL first, so it stays FAIL unless the result is 0
                        // and the SUPPORT_REMOTESEARCH authority is granted. A correct password
                        // without that authority still fails.
                        m_enumLoginStatus = ENUM_LOGINSTATUS.FAIL;
                        System.Console.WriteLine("COMMAND_LOGIN");
                        ST_LOGIN_RESP loginresp = (ST_LOGIN_RESP)Marshal.PtrToStructure(data, typeof(ST_LOGIN_RESP));
                        if (loginresp.result == 0)
                        {
                            System.Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                            if (LibClientSDK.GetAuthorityValue(loginresp.authority.value, ENUM_AUTHORITYINDEX.SUPPORT_REMOTESEARCH) == true)
                                m_enumLoginStatus = ENUM_LOGINSTATUS.SUCCESS;
                            System.Console.WriteLine("SET EVENT .... !!!");
                        }
                        m_waitHandle.Set();
                        break;
                    }

                case LibClientSDK.COMMAND_SECURELOGIN:
                    {
                        // Same rule as COMMAND_LOGIN for the secure login that LoginServer sends.
                        // It needs result 0 and the SUPPORT_REMOTESEARCH authority to reach
                        // SUCCESS, and signals in every case.
                        m_enumLoginStatus = ENUM_LOGINSTATUS.FAIL;
                        ST_SECURELOGIN_RESP loginresp = (ST_SECURELOGIN_RESP)Marshal.PtrToStructure(data, typeof(ST_SECURELOGIN_RESP));
                        if (loginresp.result == 0)
                        {
                            System.Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                            if (LibClientSDK.GetAuthorityValue(loginresp.authority.value, ENUM_AUTHORITYINDEX.SUPPORT_REMOTESEARCH) == true)
                                m_enumLoginStatus = ENUM_LOGINSTATUS.SUCCESS;
                            System.Console.WriteLine("SET EVENT .... !!!");
                        }
                        m_waitHandle.Set();
                        break;
                    }

                case LibClientSDK.COMMAND_GETDEVICELIST:
                    {
                        System.Console.WriteLine("COMMAND_GETDEVICELIST");
                        // Device list items that arrive before OnEndOfDeviceLoginInfo sets
                        // m_bReadyToGetDeviceList are dropped. A zero-length reply is the list's
                        // end and starts the group list requests.
                        if (m_bReadyToGetDeviceList == false)
                        {
                            System.Console.WriteLine("Not Ready !!!!!");
                            break;
                        }

                        if (length == 0)
                        {
                            OnEndOfDeviceList();
                            break;
                        }

                        // Each non-empty reply describes one device. Its channel details come as
                        // subdatacount structures at subdata.
                        ST_DEVICEDETAIL devicedetail = (ST_DEVICEDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEDETAIL));

                        AddDeviceList(devicedetail, subdata, subdatacount);
                        break;
                    }

                case LibClientSDK.COMMAND_GETDEVICEGROUPLIST:
                    {
                        System.Console.WriteLine("COMMAND_GETDEVICEGROUPLIST");
                        if (m_bReadyToGetDeviceList == false)
                        {
                            System.Console.WriteLine("Not Ready !!!!!");
                            break;
                        }

                        // An empty device group reply ends the list with no follow-up action. The
                        // same holds for camera groups below.
                        if (length == 0)
                            break;

                        ST_DEVICEGROUPDETAIL devicedetail = (ST_DEVICEGROUPDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEGROUPDETAIL));

                        AddDeviceGroupList(devicedetail, subdata, subdatacount);
                        break;
                    }

                case LibClientSDK.COMMAND_GETCAMERAGROUPLIST:
                    {
                        System.Console.WriteLine("COMMAND_GETCAMERAGROUPLIST");
                        if (m_bReadyToGetDeviceList == false)
                        {
                            System.Console.WriteLine("Not Ready !!!!!");
                            break;
                        }

                        if (length == 0)
                            break;

                        ST_DEVICEGROUPDETAIL devicedetail = (ST_DEVICEGROUPDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEGROUPDETAIL));

                        AddCameraGroupList(devicedetail, subdata, subdatacount);
                        break;
                    }

                // Both codes are handled alike. Each non-empty reply is one device's login info,
                // stored by id. The empty end reply clears the trees and requests the device list.
                case LibClientSDK.COMMAND_GETDEVICEINFO:
                case LibClientSDK.COMMAND_GETDEVICEINFOFORCLIENT:
                    {
                        System.Console.WriteLine("COMMAND_GETDEVICEINFO");
                        if (length == 0)
                        {
                            System.Console.WriteLine("COMMAND_GETDEVICEINFO : End of data");
                            OnEndOfDeviceLoginInfo();
                            break;
                        }

                        DisplayStatusText(DALBENOAppString.MsgStatusReceiveDevice);

                        ST_DEVICELOGININFO deviceinfo = (ST_DEVICELOGININFO)Marshal.PtrToStructure(data, typeof(ST_DEVICELOGININFO));
                        OnReceiveDeviceLoginInfo(deviceinfo);
                        break;
                    }

                // 이름 수정.
                case LibClientSDK.COMMAND_UPDATECAMERANAME:
                    {
                        System.Console.WriteLine("COMMAND_UPDATECAMERANAME");

                        // Logs the name change and passes the id, sub id, type and new name to
                        // UpdateDeviceName.
                        ST_DEVICENAME camerainfo = (ST_DEVICENAME)Marshal.PtrToStructure(data, typeof(ST_DEVICENAME));
                        System.Console.WriteLine("deviceid = {0}, subid = {1}, type = {2}, name = {3}", camerainfo.id, camerainfo.subid, camerainfo.type, camerainfo.name);

                        UpdateDeviceName(camerainfo.id, camerainfo.subid, camerainfo.type, camerainfo.name);
                        break;
                    }
                default:
                    break;
            }
        }

        /// <summary>
        /// Receives playback frames and state changes from LibDeviceSDK for each stream handle.
        /// Everything is ignored while m_bStopFlag is set, and FIELDSTART and unknown states are
        /// ignored too. For KEYFRAME, FIELDEND and FIELDEXIT, the channel is found by stream
        /// handle. Its size is recorded, and its grid subtitle and timeline mark are moved to the
        /// frame's time.
        /// </summary>
        public void PlaybackCallback(System.IntPtr streamhandle, int state, System.IntPtr time, int pixelformat, int width, int height, System.IntPtr buffer, int size, System.IntPtr userdata)
        {
            if (m_bStopFlag)
                return;

            switch (state)
            {
                case LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.FIELDSTART:
                    {
                        break;
                    }

                case LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.KEYFRAME:
                case LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.FIELDEND:
                case LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.FIELDEXIT:
                    {
                        ChannelItem channelitem = m_ChannelManager.GetItemByPlayHandle(streamhandle);

                        // Frames for a stream handle that no channel holds are dropped.
                        // ChannelItem_StopSearchEvent sets a stopped channel's handle to zero.
                        if(channelitem == null)
                            break;

                        int index = channelitem.RowIndex;
                        channelitem.Width = width;
                        channelitem.Height = height;

                        // time points to a native SYSTEMTIME. Fields that form no valid date, such
                        // as month 0, make the DateTime constructor throw. That frame is then
                        // logged and skipped, so neither the subtitle nor the timeline mark moves.
                        SYSTEMTIME systemtime = (SYSTEMTIME)Marshal.PtrToStructure(time, typeof(SYSTEMTIME));
                        DateTime dt = new DateTime();
                        try
                        {
                            dt = new DateTime(systemtime.wYear, systemtime.wMonth, systemtime.wDay, systemtime.wHour, systemtime.wMinute, systemtime.wSecond, systemtime.wMilliseconds);
                        }
                        catch (System.Exception ex)
                        {
                            System.Console.WriteLine("Exception : PlaybackCallback {0}", ex.Message);
                            break;
                        }

                        vgMainSearch.SetSubTitle(index, Utils.ConvertSystemTimeToString(systemtime) );

                        // Only KEYFRAME carries an image for the grid; GotFirstData is set on the
                        // first one and stays set. FIELDEXIT marks the cell as having no data.
                        // FIELDEND only updates the subtitle and mark.
                        if (state == LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.KEYFRAME)
                        {
                            if (channelitem.GotFirstData == false)
                            {
                                channelitem.GotFirstData = true;
                            }
                            vgMainSearch.SetImageData(index, width, height, size, pixelformat, buffer, dt);
                        }
                        else if (state == LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.FIELDEND)
                        {}
                        else if (state == LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.FIELDEXIT)
                            vgMainSearch.SetStatus(index, ENUM_WAITINGSTATUS.NODATA, true);

                        // The timeline mark uses only hour, minute and second. For example,
                        // 13:05:30.250 marks 13:05:30, and the date and milliseconds are dropped.
                        listTimeline.TimelineTable.TimelineGrid.SetCurrentMark(index, new TimeSpan(systemtime.wHour, systemtime.wMinute, systemtime.wSecond));

                        break;
                    }

                default:
                    break;
            }
        }

        #endregion

        #region Private Function

        /// <summary>
        /// Builds the site tree entry for one device and its enabled cameras. The tree insertion is
        /// handed to a task. Devices with no stored login info are skipped, so this depends on the
        /// GETDEVICEINFO replies having filled m_dicDeviceLoginInfo first.
        /// </summary>
        private void AddDeviceList(ST_DEVICEDETAIL devicedetail, IntPtr subdata, int subdatacount)
        {
            ST_DEVICELOGININFO logininfo;
            if (GetDeviceLoginInfo(devicedetail.id, out logininfo) == false)
            {
                System.Console.WriteLine("Ignore data not existing in login information!");
                return;
            }

            System.Console.WriteLine("id = {0}, channelcount = {1}, alarmin = {2}, alarmout = {3}", devicedetail.id, devicedetail.channelcount, devicedetail.alarminputcount, devicedetail.alarmoutputcount);

            GroupItemData groupitem = new GroupItemData((int)devicedetail.id, 0, devicedetail.name, devicedetail, 0, "", (int)devicedetail.devicetype, "", (int)devicedetail.id, devicedetail.name, -1, "", 0, 0);
            groupitem.UID = (int)devicedetail.id;

            TelveTia.GroupItemDataList childList = null;
            int nitemindex = 0;
            childList = new TelveTia.GroupItemDataList();

            #region Add Camera
            // 카메라 정보.
            if (subdata != System.IntPtr.Zero)
            {
                ST_CHANNELDETAIL detail = new ST_CHANNELDETAIL();
                // The channel details are read as a packed array: entry i is at subdata plus i
                // times the marshalled structure size.
                int nDetailSize = Marshal.SizeOf(detail);
                for (int i = 0; i < subdatacount; i++)
                {
                    detail = (ST_CHANNELDETAIL)Marshal.PtrToStructure(subdata + nDetailSize * i, typeof(ST_CHANNELDETAIL));
                    // Disabled channels get no child node. itemindex counts only enabled ones
                    // while camerano keeps the channel index. For example, with channels 0 and 2
                    // enabled, indexes are 0 and 1 and camera numbers are 0 and 2.
                    if (detail.enabled > 0)
                    {
                        // A channel without a name from the device gets the Cam string plus its
                        // one-based number. For example, channel index 2 becomes the Cam string
                        // followed by 3.
                        string cameraname = string.Format("{0} {1}", DALBENOAppString.Cam, i + 1);
                        if (detail.name != null && detail.name.Length > 0)
                            cameraname = detail.name;

                        ST_DEVICEGROUPITEM item = new ST_DEVICEGROUPITEM();
                        item.deviceid = devicedetail.id;
                        item.devicename = devicedetail.name;
                        item.cameraname = cameraname;
                        item.itemid = item.camerano = (short)i;
                        item.itemindex = (short)(nitemindex++);
                        item.itemname = cameraname;
                        item.periid = -1;
                        item.peritype = (short)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_CAMERA;
                        childList.Add(new GroupItemData((int)item.itemid, (int)item.itemindex, item.cameraname, null, (int)item.peritype, "", -1, "", (int)item.deviceid, item.devicename, -1, "", 0, 0));
                    }
                }
            }
            #endregion Add Camera
            ST_ADDDEVICEPARAM param = new ST_ADDDEVICEPARAM();
            param.devicdeid = devicedetail.id;
            param.groupdata = groupitem;
            param.grouplist = childList;
            // Started with Task.Start, so AddDeviceList returns before the node is in tvBySite and
            // before OnSiteConnected runs.
            Task addtask = new Task(DoAddDeviceList, param);
            addtask.Start();
        }

        /// <summary>
        /// Finds the tree node for the device's ID and inserts the device with its camera children
        /// under it. Only then does it report the site as connected through OnSiteConnected.
        /// </summary>
        private void DoAddDeviceList(object param)
        {
            ST_ADDDEVICEPARAM p = (ST_ADDDEVICEPARAM)param;
            TreeNode tn = tvBySite.FindGroupTreeNodeByDeviceID(p.groupdata.ID, null);
            tvBySite.AddDeviceGroupListToParent(tn, p.groupdata, p.grouplist, false, true);

            OnSiteConnected(p.devicdeid);
        }

        /// <summary>
        /// Builds one device group with a child for each item in subdata, stores it in
        /// m_lstGroupItemData, and adds it to the site tree in NODEVICE refresh mode. With a null
        /// subdata the group has no ChildItems.
        /// </summary>
        private void AddDeviceGroupList(ST_DEVICEGROUPDETAIL devicedetail, IntPtr subdata, int subdatacount)
        {
            GroupItemData groupitem = new GroupItemData(devicedetail.groupid, 0, devicedetail.groupname, null, (int)DorreBex.ENUM_GROUPTHREETIER.CAMERA_GROUP_CAMGRP, "", 0, "", 0, "", -1, "", 0, 0);
            GroupItemDataList childList = null;
            if (subdata != System.IntPtr.Zero)
            {
                childList = new GroupItemDataList();
                ST_DEVICEGROUPITEM item = new ST_DEVICEGROUPITEM();
                int nDetailSize = Marshal.SizeOf(item);
                for (int i = 0; i < subdatacount; i++)
                {
                    item = (ST_DEVICEGROUPITEM)Marshal.PtrToStructure(subdata + nDetailSize * i, typeof(ST_DEVICEGROUPITEM));
                    // Each child keeps the item id as ID and MasterID, the device id as UID, and
                    // its position i as index.
                    GroupItemData childGroupItem = new GroupItemData((int)item.itemid, i, item.itemname, null, 0, "", 0, "", 0, "", -1, "", 0, 0);
                    childGroupItem.MasterID = (int)item.itemid;
                    childGroupItem.UID = (int)item.deviceid;
                    childGroupItem.Type = (int)item.peritype;
                    childList.Add(childGroupItem);
                }
                groupitem.ChildItems = childList;
            }

            System.Console.WriteLine("AddDeviceGroupList");
            m_lstGroupItemData.Add(groupitem);

            tvBySite.AddGroupEx(groupitem, (int)ENUM_REFRESHMODE.NODEVICE);            
        }

        /// <summary>
        /// Builds one camera group and appends it to m_lstCameraGroupItemData. Each child carries
        /// the camera number as ID and UID and the device as parent. Then the whole group tree is
        /// reloaded from that list.
        /// </summary>
        private void AddCameraGroupList(ST_DEVICEGROUPDETAIL devicedetail, IntPtr subdata, int subdatacount)
        {
            GroupItemData groupitem = new GroupItemData(devicedetail.groupid, 0, devicedetail.groupname, null, (int)DorreBex.ENUM_GROUPTHREETIER.CAMERA_GROUP_OFGRP, "", 1, "", 0, "", -1, "", 0, 0);
            GroupItemDataList childList = null;
            if (subdata != System.IntPtr.Zero)
            {
                childList = new GroupItemDataList();
                ST_DEVICEGROUPITEM item = new ST_DEVICEGROUPITEM();
                int nDetailSize = Marshal.SizeOf(item);
                for (int i = 0; i < subdatacount; i++)
                {
                    item = (ST_DEVICEGROUPITEM)Marshal.PtrToStructure(subdata + nDetailSize * i, typeof(ST_DEVICEGROUPITEM));
                    GroupItemData childGroupItem = new GroupItemData(0, 0, "", null, 0, "", 0, "", 0, "", -1, "", 0, 0);
                    childGroupItem.MasterID = (int)item.itemid;
                    childGroupItem.ID = childGroupItem.UID = (int)item.camerano;
                    childGroupItem.Index = i;
                    childGroupItem.Name = item.itemname;
                    childGroupItem.ParentID = (int)item.deviceid;
                    childGroupItem.ParentName = item.devicename;
                    childGroupItem.Type = (int)item.peritype;

                    // The camera is looked up in tvBySite, which holds only nodes already added by
                    // DoAddDeviceList tasks. A camera not found there, such as one from a skipped
                    // device or a disabled channel, is shown disabled.
                    TreeNode tn = tvBySite.FindTreeNodeByCamera((int)item.deviceid, (int)item.camerano, null);
                    if(tn == null)
                    {
                        childGroupItem.Disabled = true;
                    }

                    childList.Add(childGroupItem);
                }
                groupitem.ChildItems = childList;
            }

            System.Console.WriteLine("AddCameraGroupList");
            m_lstCameraGroupItemData.Add(groupitem);
            // The full list built so far is passed each time, not just the new group.
            tvByGroup.AddGroupRange(m_lstCameraGroupItemData, false);
        }
        
        /// <summary>
        /// Runs when the device list ends. It clears and re-requests the device groups, then the
        /// camera groups, so both lists are rebuilt instead of added to. The 500 ms sleep blocks
        /// the thread that delivered the end-of-list reply before the second request is sent.
        /// </summary>
        private void OnEndOfDeviceList()
        {
            System.Console.WriteLine("COMMAND_GETDEVICELIST : End of data");
            DisplayStatusText(DALBENOAppString.Ready);

            // 장치그룹리스트 가져오기.
            m_lstGroupItemData.Clear();
            LibClientSDK.CSDK_CommandGetDeviceGroupList(m_handle, 0);
            System.Threading.Thread.Sleep(500);

            // 카메라그룹리스트 가져오기.
            m_lstCameraGroupItemData.Clear();
            LibClientSDK.CSDK_CommandGetCameraGroupList(m_handle, 0);
        }

        /// <summary>
        /// Stores one device's login info by id. A repeated id replaces the older entry, so the
        /// last reply wins. Any exception is written to the exception log instead of being
        /// rethrown.
        /// </summary>
        private void OnReceiveDeviceLoginInfo(ST_DEVICELOGININFO deviceinfo)
        {
            System.Console.WriteLine("Add Device Dictionary : {0}", deviceinfo.id);
            try
            {
                if (m_dicDeviceLoginInfo.ContainsKey((int)deviceinfo.id))
                    m_dicDeviceLoginInfo.Remove((int)deviceinfo.id);

                m_dicDeviceLoginInfo.Add((int)deviceinfo.id, deviceinfo);
            }
            catch (Exception ex)
            {
                Utils.WriteExceptionLog("RemoteSearch", "MainForm.cs", "OnReceiveDeviceLoginInfo", ex.Message);
            }
        }

        /// <summary>
        /// The ready flag is set before the device list is requested. Otherwise CommandCallbackEx
        /// would drop the list items that answer this request.
        /// </summary>
        private void OnEndOfDeviceLoginInfo()
        {
            tvBySite.ClearNodeInvokeSafe();
            tvByGroup.ClearNodeInvokeSafe();
            m_bReadyToGetDeviceList = true;
            LibClientSDK.CSDK_CommandGetDeviceList(m_handle, 0);
        }

        /// <summary>
        /// Starts a search over the checked cameras. It returns false, after a warning, when none
        /// or more than Constants.MAX_SEARCHCHANNEL are checked, or when the time range is invalid.
        /// The device panel's checks are used when it is expanded; otherwise the group panel's are
        /// used if expanded. If neither is expanded, the empty list triggers the no-camera warning.
        /// Playback stops before any per-search state is reset.
        /// </summary>
        private bool Search()
        {
            #region Get Camera
            // 체크된 카메라 검색.
            TreeNodeList nodelist = new TreeNodeList();
            if (ceDevicePanel.IsExpanded)
            {
                tvBySite.GetCheckedCameraNodesEx(ref nodelist);
            }
            else if (ceGroupPanel.IsExpanded)
            {
                tvByGroup.GetCheckedCameraNodesEx(ref nodelist);
            }

            // 체크된 카메라가 없는 경우.
            if (nodelist.Count == 0)
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgSelectCamera, DALBENOAppString.Warning);
                return false;
            }

            // 체크된 카메라가 최대 개수를 초과하는 경우.
            if (nodelist.Count > Constants.MAX_SEARCHCHANNEL)
            {
                string str = string.Format(DALBENOAppString.MsgMaxSelection, Constants.MAX_SEARCHCHANNEL);
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, str + " " + DALBENOAppString.MsgTryAgain, DALBENOAppString.Warning);
                return false;
            }
            #endregion Get Camera

            // 초기화 후 검색.
            StopPlayback(false, true, false);

            m_bStopFlag = false;

            #region 시간 파라메터 조합
            // The selected tab becomes the search mode. The calendar handlers react only to mode
            // 0, and only mode 1 builds a time range here.
            m_nSearchMode = tabSearchTime.SelectedIndex;
            if (m_nSearchMode == 1)
            {
                // The end must come after the start. For example, 10:00 to 09:30 gives -30 and
                // equal times give 0, and both are rejected.
                double diff = (dtTo.Value - dtFrom.Value).TotalMinutes;
                if (diff <= 0)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.WARNING, DALBENOAppString.MsgTimeInvalid, DALBENOAppString.Warning);
                    return false;
                }

                // The start and end times take their date from dtDate and only hour, minute and
                // second from dtFrom and dtTo, with milliseconds set to 0.
                m_tmStartTime.wYear = (ushort)dtDate.Value.Year;
                m_tmStartTime.wMonth = (ushort)dtDate.Value.Month;
                m_tmStartTime.wDay = (ushort)dtDate.Value.Day;
                m_tmStartTime.wHour = (ushort)dtFrom.Value.Hour;
                m_tmStartTime.wMinute = (ushort)dtFrom.Value.Minute;
                m_tmStartTime.wSecond = (ushort)dtFrom.Value.Second;
                m_tmStartTime.wMilliseconds = 0;

                m_tmEndTime.wYear = (ushort)dtDate.Value.Year;
                m_tmEndTime.wMonth = (ushort)dtDate.Value.Month;
                m_tmEndTime.wDay = (ushort)dtDate.Value.Day;
                m_tmEndTime.wHour = (ushort)dtTo.Value.Hour;
                m_tmEndTime.wMinute = (ushort)dtTo.Value.Minute;
                m_tmEndTime.wSecond = (ushort)dtTo.Value.Second;
                m_tmEndTime.wMilliseconds = 0;
            }
            #endregion 시간 파라메터 조합

            AutoChangeViewTemplateAllByRowCount(nodelist.Count);

            // 들어온 Total 레이아웃.
            listTimeline.RowCount = nodelist.Count;
            UpdateViewArea();

            // 다중채널 검색.
            for (int i = 0; i < nodelist.Count; i++)
            {
                // Row i ties the timeline row, the grid cell and the ChannelItem's RowIndex
                // together. PlaybackCallback relies on that index to put each stream's frames and
                // marks in the right place.
                listTimeline.SetRowTitle(i, nodelist[i].Text, nodelist[i], nodelist[i].FullPath);
                TimelineTitle tt = listTimeline.GetRowTitle(i);

                // Site and camera ids are read from the tree node and passed to both the grid cell
                // and the new ChannelItem.
                int siteid = TelveTia.DeviceTreeView.GetSiteIDByTreeNode(nodelist[i]);
                int cameraid = TelveTia.DeviceTreeView.GetCameraIDByTreeNode(nodelist[i]);
                vgMainSearch.SetItemIndex(i, i, siteid, cameraid);
                vgMainSearch.SetTitle(i, tt.Text);
                vgMainSearch.ClearSubTitles(i);

                // Each channel is registered in m_ChannelManager before its search starts with
                // mode NONE. SetFilesByDay later restarts these same items for a chosen day.
                ChannelItem citem = new ChannelItem(siteid, cameraid, i);
                citem.StartSearchEvent += ChannelItem_StartSearchEvent;
                m_ChannelManager.AddChannel(citem);
                citem.StartSearch(ENUM_CHANNELSEARCHMODE.NONE);
            }

            DisplayStatusText(DALBENOAppString.MsgStatusProcessing);
            return true;
        }

        /// <summary>
        /// Stops one channel's playback stream. It is done under m_objDeviceHandleLock so the
        /// handle is checked, stopped and zeroed as one step. Setting PlayHandle to zero makes a
        /// repeated stop do nothing, and the cell's play state and image are cleared only when a
        /// stream was running.
        /// </summary>
        private void ChannelItem_StopSearchEvent(object sender, EventArgs e)
        {
            ChannelItem ci = sender as ChannelItem;
            System.Console.WriteLine("ChannelItem_StopSearchEvent {0}-{1}", ci.DeviceID, ci.Channel);

            lock (m_objDeviceHandleLock)
            {
                if (ci.PlayHandle != IntPtr.Zero)
                {
                    vgMainSearch.SetPlayAndPause(ci.RowIndex, false);
                    LibDeviceSDK.DSDK_StopPlaybackStream(ci.PlayHandle);
                    ci.PlayHandle = IntPtr.Zero;
                    System.Console.WriteLine("Playback Stop {0}", ci.Channel);
                    vgMainSearch.ClearImageData(ci.RowIndex);
                }
            }
        }
        #endregion Private Function
    }
}
