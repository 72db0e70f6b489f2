/*
 * Turns the native server SDK's callbacks into form updates. EventCallback takes event notices and
 * the event-history stream, and CommandCallbackEx switches on the command code: it copies each
 * unmanaged payload into a DorreBex struct and passes it to a handler. Login replies set
 * m_LoginInfo.status and then signal m_waitHandle, which releases a thread waiting for the
 * outcome. Device login info from COMMAND_GETDEVICEINFO has to arrive before the matching
 * COMMAND_GETDEVICELIST record, because MakeDeviceList skips any device that GetDeviceInfoByID
 * cannot find. MakeDeviceList then starts DoAddDeviceList on a task, which builds the tree nodes
 * under m_objDeviceLock and asks for status and system info; those replies come back through
 * CommandCallbackEx.
 */
using System.Threading;
using System.Windows.Forms;
using DorreBex;
using TelveTia;
#pragma warning disable CS0067

namespace PriviNor
{
    public partial class MainForm
    {
        /// <summary>
        /// Native event callback. The command code picks the case, and data points at one struct
        /// for that command. For history records, length also marks the end of the stream. Command
        /// codes with no case are ignored.
        /// </summary>
        public void EventCallback(System.IntPtr ctx, System.IntPtr handle, int command, System.IntPtr data, int length, System.IntPtr subdata, int subdatacount)
        {
            switch ((ENUM_COMMAND)command)
            {
                //
                // 이벤트 수신
                //
                case DorreBex.ENUM_COMMAND.COMMAND_NOTIFYEVENT:
                    {
                        // PtrToStructure copies the unmanaged bytes into a managed ST_EVENTDATA,
                        // so data must point at a whole record. The copy stays valid after the
                        // callback returns.
                        DorreBex.ST_EVENTDATA e = (DorreBex.ST_EVENTDATA)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_EVENTDATA)));
                        // A live event is handed to AddEvent. This path is separate from the
                        // history records below.
                        AddEvent(e);
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETEVENTHISTORYLIST:
                    {
                        // History arrives one record per call. A final call with length 0 ends the
                        // sequence, so OnEndofEventHistory runs only after every record has gone
                        // through AddEventHistory.
                        if (0 == length)
                        {
                            OnEndofEventHistory();
                        }
                        else
                        {
                            // A non-empty history call carries exactly one ST_EVENTDATA, read the
                            // same way as a live event.
                            DorreBex.ST_EVENTDATA e = (DorreBex.ST_EVENTDATA)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_EVENTDATA)));
                            AddEventHistory(e);
                        }
                        break;

                    }
                case DorreBex.ENUM_COMMAND.COMMAND_RECEIVEDEVENTOVERFLOW:
                    {
                        // Reads no payload. It only shows an information box with the
                        // MsgOverMaximum text, called straight from the callback thread.
                        TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.INFO, DorreBex.Resources.DALBENOAppString.MsgOverMaximum, DorreBex.Resources.DALBENOAppString.Information, "");
                        break;
                    }
            }
        }

        /// <summary>
        /// Main command callback. response and responsecode are read only for password changes.
        /// data and length carry the main struct, and a zero length means the end of a list. The
        /// meaning of subdata and subdatacount depends on the command: a struct array with an
        /// element count (channel details, group items), a byte buffer with a byte count (snapshot
        /// image), or a single int (GETSUPPORTED).
        /// </summary>
        public void CommandCallbackEx(
            System.IntPtr ctx,
            System.IntPtr handle,
            //서버가 Device에게 받은 명령 
            int command,
            //서버가 받은 응답
            int response,
            //서버가 받은 결과 코드
            // Fail 결과에 대한 구체적인 숫자를 넘김.
            int responsecode,
            //해당하는 자료 ptr                  
            System.IntPtr data,
            //자료 길이
            int length,
            //subdata ptr
            System.IntPtr subdata,
            //subdata 개수
            int subdatacount,
            System.IntPtr subdata2,
            int subdatacount2,
            System.IntPtr subdata3,
            int subdatacount3
            )
        {
            // Cases are grouped into license, login, device list, device detail and event detail.
            // Unknown commands do nothing.
            switch ((ENUM_COMMAND)command)
            {
                //
                // 라이센스 통지
                //
                case DorreBex.ENUM_COMMAND.COMMAND_NOTIFYLICENSE:
                    {
                        System.Console.WriteLine("COMMAND_NOTIFYLICENSE");
                        // The license record is copied from data and passed whole to
                        // m_LicenseChecker.
                        DorreBex.ST_LICENSEINFORMATION licenseInformation = (DorreBex.ST_LICENSEINFORMATION)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_LICENSEINFORMATION)));

                        m_LicenseChecker.SetLicenseInformation(licenseInformation);
                        break;
                    }
                //
                // 로그인 확인
                //
                case DorreBex.ENUM_COMMAND.COMMAND_SERVERBUSY:
                    {
                        System.Console.WriteLine("COMMAND_SERVERBUSY");
                        // Every login outcome writes m_LoginInfo.status before calling
                        // m_waitHandle.Set. The thread woken by Set therefore always sees the
                        // final status (BUSY here).
                        m_LoginInfo.status = ENUM_LOGINSTATUS.BUSY;
                        m_waitHandle.Set();
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_SERVERCONNECTED:
                    {
                        System.Console.WriteLine("COMMAND_SERVERCONNECTED");
                        // m_bDisconnectFlag follows the link state: connect clears it and
                        // disconnect sets it. Neither case touches the login wait handle.
                        m_bDisconnectFlag = false;
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_SERVERDISCONNECTED:
                    {
                        System.Console.WriteLine("COMMAND_SERVERDISCONNECTED");
                        m_bDisconnectFlag = true;
                        break;

                    }
                case DorreBex.ENUM_COMMAND.COMMAND_SERVERERROR:
                    {
                        System.Console.WriteLine("COMMAND_SERVERERROR");
                        // A server error also releases the login waiter, with status ERROR, so the
                        // waiter does not stay blocked when no login reply comes.
                        m_LoginInfo.status = ENUM_LOGINSTATUS.ERROR;
                        m_waitHandle.Set();
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_LOGIN:
                    {
                        // A plain login reply is read as ST_LOGIN_RESP.
                        // ConvertLoginInfoToSecureLoginInfo then maps it into m_LoginResult, so
                        // both login paths leave their outcome in the same field.
                        DorreBex.ST_LOGIN_RESP loginResp = (DorreBex.ST_LOGIN_RESP)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_LOGIN_RESP)));

                        ConvertLoginInfoToSecureLoginInfo(ref loginResp, ref m_LoginResult);

                        // A result of 0 means success; any other value becomes FAIL.
                        if (0 == m_LoginResult.result)
                        {
                            System.Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                            DorreBex.LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, DorreBex.ENUM_AUTHORITYINDEX.LIVE);
                            // The login time is set from the local clock, and loginid is copied
                            // into username, before the success status is published.
                            m_LoginInfo.logintime = System.DateTime.Now;
                            m_LoginInfo.username = m_LoginInfo.loginid;
                            m_LoginInfo.status = ENUM_LOGINSTATUS.SUCCESS;
                            System.Console.WriteLine("SET EVENT .... !!!");
                            // Set comes after all the fields above are written, so the woken
                            // thread reads the complete login info.
                            m_waitHandle.Set();
                        }
                        else
                        {
                            // A failed login also signals the waiter so it can return with FAIL.
                            m_LoginInfo.status = ENUM_LOGINSTATUS.FAIL;
                            m_waitHandle.Set();
                        }

                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_SECURELOGIN:
                    {
                        // The secure reply is copied straight into m_LoginResult. No conversion is
                        // needed, unlike the plain login case.
                        m_LoginResult = (DorreBex.ST_SECURELOGIN_RESP)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_SECURELOGIN_RESP)));

                        if (0 == m_LoginResult.result)
                        {
                            System.Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                            DorreBex.LibClientSDK.GetAuthorityValue(m_LoginResult.authority.value, DorreBex.ENUM_AUTHORITYINDEX.LIVE);
                            m_LoginInfo.logintime = System.DateTime.Now;
                            m_LoginInfo.username = m_LoginInfo.loginid;
                            m_LoginInfo.status = ENUM_LOGINSTATUS.SUCCESS;
                            System.Console.WriteLine("SET EVENT .... !!!");
                            m_waitHandle.Set();

                            // The secure reply carries the license inline. Its five fields are
                            // copied one by one into a fresh ST_LICENSEINFORMATION. The checker
                            // then gets the same kind of record as COMMAND_NOTIFYLICENSE delivers.
                            DorreBex.ST_LICENSEINFORMATION license = new DorreBex.ST_LICENSEINFORMATION();
                            license.version = m_LoginResult.license.version;
                            license.licenselevel = m_LoginResult.license.licenselevel;
                            license.licensetype = m_LoginResult.license.licensetype;
                            license.remaingingdays = m_LoginResult.license.remaingingdays;
                            license.trialdays = m_LoginResult.license.trialdays;

                            m_LicenseChecker.SetLicenseInformation(license);
                        }
                        else
                        {
                            m_LoginInfo.status = ENUM_LOGINSTATUS.FAIL;
                            m_waitHandle.Set();
                        }

                        break;
                    }

                //
                // 장치 리스트 관련
                //
                case DorreBex.ENUM_COMMAND.COMMAND_GETDEVICELIST:
                    {
                        System.Console.WriteLine("COMMAND_GETDEVICELIST");

                        // Until m_bReadyToGetDeviceList is set, device records are dropped, not
                        // queued, including the end-of-list marker. Records that arrive earlier
                        // are lost.
                        if (!m_bReadyToGetDeviceList)
                        {
                            System.Console.WriteLine("Not Ready !!!!!");
                            break;
                        }

                        // A zero-length call ends the device list. Each earlier call carried one
                        // ST_DEVICEDETAIL, with its channel details in subdata.
                        if (0 == length)
                        {
                            OnEndOfDeviceList();
                        }
                        else
                        {
                            DorreBex.ST_DEVICEDETAIL detail = (DorreBex.ST_DEVICEDETAIL)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICEDETAIL)));
                            // TickCount is in milliseconds, so the logged value is how long
                            // MakeDeviceList took for this one device.
                            int tick = System.Environment.TickCount;
                            MakeDeviceList(detail, subdata, subdatacount);
                            System.Console.WriteLine("Load channel time : {0}", System.Environment.TickCount - tick);
                        }

                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETDEVICEGROUPLIST:
                    {
                        System.Console.WriteLine("COMMAND_GETDEVICEGROUPLIST");

                        if (!m_bReadyToGetDeviceList)
                        {
                            System.Console.WriteLine("Not Ready !!!!!");
                            break;
                        }

                        // The end marker of the group list has no handling. Each non-empty call
                        // adds one group through AddDeviceGroupList.
                        if (0 == length)
                        {
                        }
                        else
                        {
                            // The record is one ST_DEVICEGROUPDETAIL, and subdata holds
                            // subdatacount group items.
                            DorreBex.ST_DEVICEGROUPDETAIL detail = (DorreBex.ST_DEVICEGROUPDETAIL)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICEGROUPDETAIL)));
                            AddDeviceGroupList(detail, subdata, subdatacount);
                        }

                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETCAMERAGROUPLIST:
                    {
                        System.Console.WriteLine("COMMAND_GETCAMERAGROUPLIST");

                        if (!m_bReadyToGetDeviceList)
                        {
                            System.Console.WriteLine("Not Ready !!!!!");
                            break;
                        }

                        // Camera groups use the same record layout as device groups but go to
                        // AddCameraGroupList.
                        if (0 == length)
                        {
                        }
                        else
                        {
                            DorreBex.ST_DEVICEGROUPDETAIL detail = (DorreBex.ST_DEVICEGROUPDETAIL)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICEGROUPDETAIL)));
                            AddCameraGroupList(detail, subdata, subdatacount);
                        }

                        break;
                    }
                //       
                // 서버에서 장치정보를 요청.
                //
                case DorreBex.ENUM_COMMAND.COMMAND_ADDDEVICE:
                // COMMAND_ADDDEVICE falls into this case, so a newly added device is recorded
                // exactly like one from the initial device-info list.
                case DorreBex.ENUM_COMMAND.COMMAND_GETDEVICEINFO:
                    {
                        System.Console.WriteLine("COMMAND_GETDEVICEINFO");

                        // A zero-length call ends the login-info list and triggers
                        // OnEndOfDeviceLoginInfo.
                        if (0 == length)
                        {
                            System.Console.WriteLine("COMMAND_GETDEVICEINFO : End of data");
                            OnEndOfDeviceLoginInfo();
                        }
                        else
                        {
                            DorreBex.ST_DEVICELOGININFO deviceinfo = (DorreBex.ST_DEVICELOGININFO)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICELOGININFO)));
                            // The extended record carries three fixed arrays of 1024 default
                            // names. Later code overwrites single entries: DoAddDeviceList writes
                            // channel names, and OnChangeIOName writes input and output names.
                            DorreBex.ST_DEVICELOGININFOEX deviceinfoex = new DorreBex.ST_DEVICELOGININFOEX();

                            deviceinfoex.channelnames = new string[1024];
                            deviceinfoex.inputnames = new string[1024];
                            deviceinfoex.outputnames = new string[1024];
                            for (int i = 0; i < deviceinfoex.channelnames.Length; i++)
                            {
                                // Names are numbered from 1. Index 0 becomes Cam + " 1", and index
                                // 5 becomes DigitalInput + " 6" or DigitalOutput + " 6".
                                deviceinfoex.channelnames[i] = DorreBex.Resources.DALBENOAppString.Cam + " " + (i + 1).ToString();
                                deviceinfoex.inputnames[i] = DorreBex.Resources.DALBENOAppString.DigitalInput + " " + (i + 1).ToString();
                                deviceinfoex.outputnames[i] = DorreBex.Resources.DALBENOAppString.DigitalOutput + " " + (i + 1).ToString();
                            }
                            deviceinfoex.deviceinfo = deviceinfo;
                            System.Console.WriteLine("id = {0}, user = {1}, address = {2}", deviceinfoex.deviceinfo.id, deviceinfoex.deviceinfo.username, deviceinfoex.deviceinfo.address);
                            // Every record is appended; this case does not check for an id that is
                            // already listed.
                            m_lstDeviceInfo.Add(deviceinfoex);
                        }

                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_UPDATECAMERANAME:
                    {
                        System.Console.WriteLine("COMMAND_UPDATECAMERANAME");
                        // A rename carries the device id, a sub id and an item type.
                        // UpdateDeviceName receives all four values as they came.
                        DorreBex.ST_DEVICENAME pName = (DorreBex.ST_DEVICENAME)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICENAME)));
                        System.Console.WriteLine("deviceid = {0}, subid = {1}, type = {2}, name = {3}", pName.id, pName.subid, pName.type, pName.name);
                        UpdateDeviceName(pName.id, pName.subid, pName.type, pName.name);
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETONLINETERMINALLIST:
                    {
                        System.Console.WriteLine("COMMAND_GETONLINETERMINALLIST");
                        // Layout: a 4-byte int count, then that many 4-byte terminal ids. With
                        // fewer than 4 bytes there is no count, and null is passed on.
                        if (length >= 4)
                        {
                            int[] terminalCountBuffer = new int[1];
                            System.Runtime.InteropServices.Marshal.Copy(data, terminalCountBuffer, 0, 1);
                            int terminalCount = terminalCountBuffer[0];
                            // The count is clamped to what the buffer can hold. Example: length 16
                            // with a count of 5 gives (16-4)/4 = 3 ids. A negative count becomes
                            // 0, which yields an empty array.
                            int availableCount = (length - 4) / 4;
                            if (terminalCount < 0)
                            {
                                terminalCount = 0;
                            }
                            if (terminalCount > availableCount)
                            {
                                terminalCount = availableCount;
                            }
                            int[] arrIDTerminals = new int[terminalCount];
                            if (terminalCount > 0)
                            {
                                // The ids start right after the count, at data + 4.
                                System.Runtime.InteropServices.Marshal.Copy(data + 4, arrIDTerminals, 0, terminalCount);
                            }

                            OnGetOnlineTerminalList(arrIDTerminals);
                        }
                        else
                        {
                            OnGetOnlineTerminalList(null);
                        }
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETGENERALDEVICELIST:
                    {
                        System.Console.WriteLine("COMMAND_GETGENERALDEVICELIST");

                        // An empty general-device reply is ignored. Otherwise one ST_GENERALDEVICE
                        // goes to the handler together with its raw subdata array.
                        if (0 == length)
                        {
                        }
                        else
                        {
                            DorreBex.ST_GENERALDEVICE detail = (DorreBex.ST_GENERALDEVICE)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_GENERALDEVICE)));
                            OnGetGeneralDeviceList(detail, subdata, subdatacount);
                        }



                        break;
                    }

                case DorreBex.ENUM_COMMAND.COMMAND_SETGENERALDEVICENAME:
                    {
                        System.Console.WriteLine("COMMAND_SETGENERALDEVICENAME");

                        if (0 == length)
                        {
                        }
                        else
                        {
                            // The rename reply carries one ST_GENERALDEVICEITEM, the item as it
                            // now stands.
                            DorreBex.ST_GENERALDEVICEITEM detail = (DorreBex.ST_GENERALDEVICEITEM)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_GENERALDEVICEITEM)));
                            OnSetGeneralDeviceName(detail);
                        }
                        break;

                    }

                case DorreBex.ENUM_COMMAND.COMMAND_GETCAMERASTATUS:
                    {
                        System.Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETCAMERASTATUS ] **************************************");
                        // For status replies, data holds only the device id as an int. The status
                        // entries stay in subdata, and the handler reads them using subdatacount.
                        int deviceid = (int)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(int)));
                        OnReceiveCameraStatus(command, deviceid, subdata, subdatacount);
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETCAMERASTATUSEX:
                    {
                        System.Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETCAMERASTATUSEX ] **************************************");
                        // The EX variant uses the same layout but has its own handler.
                        // DoAddDeviceList asks for this variant.
                        int deviceid = (int)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(int)));
                        OnReceiveCameraStatusEx(command, deviceid, subdata, subdatacount);
                        break;
                    }

                case DorreBex.ENUM_COMMAND.COMMAND_GETSENSORSTATUS:
                    {
                        System.Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETSENSORSTATUS ] **************************************");
                        int deviceid = (int)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(int)));
                        OnReceiveSensorStatus(command, deviceid, subdata, subdatacount);
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETSUPPORTED:
                    {
                        System.Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETSUPPORTED ] **************************************");
                        // Accepted only when both the id in data and the support bits in subdata
                        // are exactly 4 bytes. Any other size is dropped without a message.
                        if (length == 4 && subdatacount == 4)
                        {
                            int deviceid = (int)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(int)));
                            int supported = (int)(System.Runtime.InteropServices.Marshal.PtrToStructure(subdata, typeof(int)));
                            OnReceiveDeviceSupport(deviceid, supported);
                        }
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETSYSTEMINFO:
                    {
                        System.Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETSYSTEMINFO ] **************************************");
                        // Any exception from marshaling or from OnReceiveSystemInfo is swallowed,
                        // so a bad reply never leaves the callback.
                        try
                        {
                            DorreBex.ST_SYSTEMINFORMATION systinfo = (DorreBex.ST_SYSTEMINFORMATION)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_SYSTEMINFORMATION)));
                            OnReceiveSystemInfo(systinfo);
                        }
                        catch
                        {
                        }
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETDEVICETIME:
                    {
                        System.Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETDEVICETIME ] **************************************");
                        try
                        {
                            // The get and set device-time replies both carry an ST_DEVICETIME and
                            // both go to OnReceiveDeviceTime, each inside its own catch-all.
                            DorreBex.ST_DEVICETIME deviceTime = (DorreBex.ST_DEVICETIME)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICETIME)));
                            OnReceiveDeviceTime(deviceTime);
                        }
                        catch
                        {
                        }
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_SETDEVICETIME:
                    {
                        System.Console.WriteLine("[ COMMAND_SETDEVICETIME ] **************************************");
                        try
                        {
                            DorreBex.ST_DEVICETIME deviceTime = (DorreBex.ST_DEVICETIME)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_DEVICETIME)));
                            OnReceiveDeviceTime(deviceTime);
                        }
                        catch
                        {
                        }
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_CHANGEPASSWORD:
                    {
                        System.Console.WriteLine("ENUM_COMMAND.COMMAND_CHANGEPASSWORD {0} {1}", response, responsecode);
                        // Only responsecode decides the outcome; 0 means success. On failure the
                        // action name is lowercased to fit inside the failure sentence.
                        if (responsecode == 0)
                        {
                            DoAsynchMessageBox(string.Format(DorreBex.Resources.DALBENOAppString.MsgSuccessWithArgument, DorreBex.Resources.DALBENOAppString.ChangePassword), TelveTia.ENUM_MESSAGEBOXTYPE.INFO, DorreBex.Resources.DALBENOAppString.ChangePassword);
                        }
                        else
                        {
                            DoAsynchMessageBox(string.Format(DorreBex.Resources.DALBENOAppString.MsgFailToWithArgument, DorreBex.Resources.DALBENOAppString.ChangePassword.ToLower()), (TelveTia.ENUM_MESSAGEBOXTYPE.ERROR), DorreBex.Resources.DALBENOAppString.ChangePassword);
                        }
                        break;
                    }
                //
                // Event detail: the event's snapshot and its memos
                //
                case DorreBex.ENUM_COMMAND.COMMAND_GETEVENTSNAPSHOT:
                    {
                        // The snapshot header comes from data. The image bytes are in subdata, and
                        // subdatacount is their byte count, not an element count.
                        DorreBex.ST_SNAPSHOT snapshot = (DorreBex.ST_SNAPSHOT)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_SNAPSHOT)));
                        // An event without a snapshot is answered without image data.
                        if (subdatacount > 0)
                        {
                            // The bytes are copied into a managed array, so OnReceiveSnapshot
                            // keeps its own copy apart from subdata.
                            byte[] imagedata = new byte[subdatacount];
                            System.Runtime.InteropServices.Marshal.Copy(subdata, imagedata, 0, subdatacount);
                            OnReceiveSnapshot(snapshot.eventid, imagedata);
                        }
                        break;
                    }
                case DorreBex.ENUM_COMMAND.COMMAND_GETEVENTMEMOHISTORY:
                    {
                        // A memo record is read only when length is positive. Empty replies
                        // produce no callback.
                        if (length > 0)
                        {
                            DorreBex.ST_EVENTMEMO eventmemo = (DorreBex.ST_EVENTMEMO)(System.Runtime.InteropServices.Marshal.PtrToStructure(data, typeof(DorreBex.ST_EVENTMEMO)));
                            OnEventMemoHistory(eventmemo);
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// GUI Thread Wait 상황에서도 실행하기 위한 비동기식 반밧식
        /// </summary>
        void DoAsynchMessageBox(string message, TelveTia.ENUM_MESSAGEBOXTYPE msgtype, string title = "")
        {
            // The closure captures message, type and title. The box can then be shown later on the
            // UI thread.
            System.Action functor = () =>
              {
                  TelveTia.Common.DisplayMessageBox(this, (int)msgtype, message, title, "");
              };
            // From another thread, BeginInvoke posts the box and returns at once. The callback
            // thread is not held up while the box is open, and it cannot block a UI thread that is
            // waiting on it.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(functor);
            }
            else
            {
                // On the UI thread the box is shown straight away, inside this call.
                functor();
            }

        }
        private void OnReceiveDeviceSupport(int deviceid, int supportvalue)
        {
            // A device with no site node in dtBySite is ignored.
            TreeNode tnSite = dtBySite.FindSiteTreeNode(deviceid, null);
            if (tnSite != null)
            {
                // Each flag is 1 only when all bits of that ENUM_SUPPORT value are set in
                // supportvalue. The other bits do not affect it.
                int audioSupported = (supportvalue & (int)DorreBex.ENUM_SUPPORT.AUDIO) == (int)DorreBex.ENUM_SUPPORT.AUDIO ? 1 : 0;
                int replaySupported = (supportvalue & (int)DorreBex.ENUM_SUPPORT.REPLAYILLEGALCHANNEL) == (int)DorreBex.ENUM_SUPPORT.REPLAYILLEGALCHANNEL ? 1 : 0;
                dtBySite.SetSupportStatus(tnSite, audioSupported, replaySupported);
            }
        }

        private void OnReceiveSystemInfo(DorreBex.ST_SYSTEMINFORMATION systinfo)
        {
            // A device id of 0 is treated as no device and ignored.
            if (systinfo.deviceid == 0)
            {
                return;
            }
            TreeNode tnSite = dtBySite.FindSiteTreeNode(systinfo.deviceid, null);
            if (tnSite != null)
            {
                int audioSupported = (systinfo.supportvalue & (int)DorreBex.ENUM_SUPPORT.AUDIO) == (int)DorreBex.ENUM_SUPPORT.AUDIO ? 1 : 0;
                int replaySupported = (systinfo.supportvalue & (int)DorreBex.ENUM_SUPPORT.REPLAYILLEGALCHANNEL) == (int)DorreBex.ENUM_SUPPORT.REPLAYILLEGALCHANNEL ? 1 : 0;
                string versionInfo = "";
                // A build year of 0 means no build date, so only the version string is shown.
                // Otherwise the date is added as year-month-day. Default int formatting gives no
                // zero padding.
                if (systinfo.builddate.year == 0)
                {
                    versionInfo = systinfo.version;
                }
                else
                {
                    versionInfo = string.Format("{0} {1}-{2}-{3}", systinfo.version, systinfo.builddate.year, systinfo.builddate.month, systinfo.builddate.day);
                }
                // SetSupportStatusEx gets the same two flags as OnReceiveDeviceSupport, plus the
                // version text.
                dtBySite.SetSupportStatusEx(tnSite, audioSupported, replaySupported, versionInfo);
            }
        }

        #region 메서드들 처리

        /// <summary>
        /// Applies an input or output rename. Any other item type returns at once. The cached name
        /// arrays and the tree node are updated separately, so the tree is updated even when the
        /// device has no cached login info.
        /// </summary>
        private void OnChangeIOName(int deviceid, byte type, int index, string newname)
        {
            if (type != GroupItemData.ITEMTYPE_INPUT && type != GroupItemData.ITEMTYPE_OUTPUT)
            {
                return;
            }
            DorreBex.ST_DEVICELOGININFOEX deviceinfo;
            // The out value is a struct, but its name arrays are reference types. Writing into
            // them changes the array objects themselves, not only this local copy.
            if (GetDeviceInfoByID(deviceid, out deviceinfo))
            {
                if (type == GroupItemData.ITEMTYPE_INPUT)
                {
                    if (deviceinfo.inputnames != null && deviceinfo.inputnames.Length > index)
                    {
                        deviceinfo.inputnames[index] = newname;
                    }
                }
                else if (deviceinfo.outputnames != null && deviceinfo.outputnames.Length > index)
                {
                    deviceinfo.outputnames[index] = newname;
                }
            }
            // The lowercase "input" and "output" strings are the keys FindTreeNodeByIODevice uses
            // to find the node.
            string ioType = "";
            if (type == GroupItemData.ITEMTYPE_INPUT)
            {
                ioType = "input";
            }
            else
            {
                ioType = "output";
            }

            TreeNode fountNode = dtBySite.FindTreeNodeByIODevice(deviceid, ioType, index);
            if (fountNode != null)
            {
                // If the node already shows the new name, it returns early. Repeated rename
                // notices then leave the tree and the log untouched.
                if (DeviceTreeView.GetGroupItemDataByTreeNode(fountNode).Name == newname)
                {
                    return;
                }
                dtBySite.UpdateGroupItemName(fountNode, newname);
                System.Console.WriteLine("UpdateDeviceName......deviceid = {0}, channel = {1}, text = {2}", deviceid, index, newname);
            }
        }
        #endregion 메서드들 처리

        #region 폼 컨트롤 이벤트 처리
        /// <summary>
        /// When the form closes, both helper processes are ended by name, the target program first
        /// and then the server host.
        /// </summary>
        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Constants.ExitProgram(Constants.strTargetName);
            Constants.ExitProgram(Constants.strServerHostProcessName);
        }
        #endregion 폼 컨트롤 이벤트 처리

        /// <summary>
        /// Builds the cached detail for one device and hands tree building to a background task. It
        /// runs only when GetDeviceInfoByID finds login info for the id; otherwise it returns
        /// before any status text, caching or OnSiteConnected.
        /// </summary>
        private void MakeDeviceList(DorreBex.ST_DEVICEDETAIL devicedetail, System.IntPtr subdata, int subdatacount)
        {
            DorreBex.ST_DEVICELOGININFOEX deviceinfo;
            if (!GetDeviceInfoByID(devicedetail.id, out deviceinfo))
            {
                return;
            }
            DisplayStatusText(DorreBex.Resources.DALBENOAppString.ReceivingDeviceInfo);

            // DeviceDetailData bundles the detail record, the login info and the channel details.
            // It is the single object passed to DoAddDeviceList.
            DeviceDetailData ddd = new DeviceDetailData();
            ddd.DeviceDetail = devicedetail;
            ddd.DeviceInfo = deviceinfo;
            if (subdata != System.IntPtr.Zero)
            {
                DorreBex.ST_CHANNELDETAIL pChannelDetail;
                pChannelDetail = new DorreBex.ST_CHANNELDETAIL();
                int nChannelDetailSize = System.Runtime.InteropServices.Marshal.SizeOf(pChannelDetail);
                for (int i = 0; i < subdatacount; i++)
                {
                    // Channel details lie back to back in subdata. With a struct size of s bytes,
                    // element 2 starts at subdata + 2s. subdatacount is the number of elements.
                    pChannelDetail = (DorreBex.ST_CHANNELDETAIL)(System.Runtime.InteropServices.Marshal.PtrToStructure(subdata + nChannelDetailSize * i, typeof(DorreBex.ST_CHANNELDETAIL)));
                    ddd.AddChannelDetailList(pChannelDetail);
                }
            }
            // The bundle is stored under the device id before the task starts, so other code can
            // look up this device's detail straight away.
            m_dicDeviceDetailData.AddWithCheckDuplicate(devicedetail.id, ddd);
            // OnSiteConnected runs on the callback thread, before the task has added the device's
            // tree nodes.
            OnSiteConnected(devicedetail.id);

            // An unstarted Task is created with ddd as its state and then started. Tree building,
            // the sleeps and the follow-up requests all run off the callback thread.
            System.Threading.Tasks.Task task = new System.Threading.Tasks.Task(new System.Action<object>(DoAddDeviceList), ddd);
            task.Start();
            // Ready is shown as soon as the task is started, which can be before its tree nodes
            // exist.
            DisplayStatusText(DorreBex.Resources.DALBENOAppString.Ready);
        }

        /// <summary>
        /// Runs on a task thread. It turns one DeviceDetailData into a site item with child items
        /// for cameras, inputs and outputs, in that order. It then sends the follow-up status
        /// requests.
        /// </summary>
        private void DoAddDeviceList(object param)
        {
            DeviceDetailData ddd = (DeviceDetailData)param;
            DorreBex.ST_DEVICEDETAIL devicedetail = ddd.DeviceDetail;
            System.Console.WriteLine("id = {0}, channelcount = {1}, alarmin = {2}, alarmout = {3}", devicedetail.id, devicedetail.channelcount, devicedetail.alarminputcount, devicedetail.alarmoutputcount);
            // The site item uses the device id as both its ID and UID. The type name comes from
            // Constants.GetDeviceTypeName, based on manufacturer and device type.
            GroupItemData dataSite = new GroupItemData((int)devicedetail.id, 0, devicedetail.name, null, 0, "", (int)devicedetail.devicetype, Constants.GetDeviceTypeName(devicedetail.manufacturetype, devicedetail.devicetype), (int)devicedetail.id, devicedetail.name, -1, "", 0, 0);
            dataSite.UID = (int)devicedetail.id;
            if (devicedetail.id == 12)
            {
                System.Console.WriteLine("test");
            }
            GroupItemDataList listLayer1 = null;
            int index = 0;
            // index counts only the items actually added. It runs on across cameras, inputs and
            // outputs, so each child gets a unique position under the site.
            listLayer1 = new GroupItemDataList();

            {
                int nChannelCount = ddd.ChannelDetailList.Count;
                for (int i = 0; i < nChannelCount; i++)
                {
                    DorreBex.ST_CHANNELDETAIL pChannelDetail = ddd.ChannelDetailList[i];
                    // A value of 0 in enabled drops the channel, and 2 adds it marked Disabled.
                    // Any other positive value adds it as a normal camera.
                    if (pChannelDetail.enabled > 0)
                    {
                        // The default is the 1-based Cam label. A non-empty name from the device
                        // replaces it.
                        string strChName = DorreBex.Resources.DALBENOAppString.Cam + " " + (i + 1).ToString();
                        if (pChannelDetail.name != null && pChannelDetail.name.Length > 0)
                        {
                            strChName = pChannelDetail.name;
                        }

                        DorreBex.ST_DEVICEGROUPITEM deviceitem;
                        deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                        deviceitem.deviceid = devicedetail.id;
                        deviceitem.devicename = devicedetail.name;
                        deviceitem.cameraname = strChName;
                        // itemid and camerano keep the channel's own position i, while itemindex
                        // counts only added items. Example: if channel 0 is off and channel 1 is
                        // on, channel 1 gets itemid 1 and itemindex 0, and the first input then
                        // gets itemindex 1.
                        deviceitem.itemid = deviceitem.camerano = (short)i;
                        deviceitem.itemindex = (short)index++;
                        deviceitem.itemname = strChName;
                        deviceitem.periid = -1;
                        deviceitem.peritype = GroupItemData.ITEMTYPE_CAMERA;


                        GroupItemData data = new GroupItemData((int)deviceitem.itemid, (int)deviceitem.itemindex, deviceitem.cameraname, null, (int)deviceitem.peritype, "", -1, "", (int)deviceitem.deviceid, deviceitem.devicename, -1, "", 0, 0);
                        if (pChannelDetail.enabled == 2)
                        {
                            data.Disabled = true;
                        }
                        listLayer1.Add(data);
                        // channelnames has a fixed length (1024 when built in
                        // COMMAND_GETDEVICEINFO). Channels past the end still get a tree item but
                        // no cached name.
                        if (i < ddd.DeviceInfo.channelnames.Length)
                        {
                            ddd.DeviceInfo.channelnames[i] = strChName;
                        }

                    }
                }
            }
            // Input items take their names from DeviceInfo.inputnames. These are the numbered
            // defaults unless OnChangeIOName has renamed one.
            for (int i = 0; i < devicedetail.alarminputcount; i++)
            {
                DorreBex.ST_DEVICEGROUPITEM deviceitem;
                deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                deviceitem.deviceid = devicedetail.id;
                deviceitem.devicename = devicedetail.name;
                deviceitem.cameraname = "";
                deviceitem.camerano = -1;
                deviceitem.itemindex = (short)index++;
                deviceitem.itemname = ddd.DeviceInfo.inputnames[i];
                // For inputs and outputs, both itemid and periid are the 0-based port number, and
                // camerano is -1.
                deviceitem.itemid = deviceitem.periid = (short)i;
                deviceitem.peritype = GroupItemData.ITEMTYPE_INPUT;
                listLayer1.Add(new GroupItemData((int)deviceitem.itemid, (int)deviceitem.itemindex, deviceitem.itemname, null, (int)deviceitem.peritype, "", -1, "", (int)deviceitem.deviceid, deviceitem.devicename, -1, "", i, 0));
            }


            // Outputs are built like inputs, named from outputnames and typed ITEMTYPE_OUTPUT.
            for (int i = 0; i < devicedetail.alarmoutputcount; i++)
            {
                DorreBex.ST_DEVICEGROUPITEM deviceitem;
                deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                deviceitem.deviceid = devicedetail.id;
                deviceitem.devicename = devicedetail.name;
                deviceitem.cameraname = "";
                deviceitem.camerano = -1;
                deviceitem.itemindex = (short)index++;
                deviceitem.itemname = ddd.DeviceInfo.outputnames[i];
                deviceitem.itemid = deviceitem.periid = (short)i;
                deviceitem.peritype = GroupItemData.ITEMTYPE_OUTPUT;
                listLayer1.Add(new GroupItemData((int)deviceitem.itemid, (int)deviceitem.itemindex, deviceitem.itemname, null, (int)deviceitem.peritype, "", -1, "", (int)deviceitem.deviceid, deviceitem.devicename, -1, "", i, 0));
            }
            {
                // One task runs per device, so several can change the tree at once.
                // m_objDeviceLock serializes the lookup of the site's group node and the insertion
                // of its children.
                lock (m_objDeviceLock)
                {
                    TreeNode tnSite = dtBySite.FindGroupTreeNodeByDeviceID(dataSite.ID);
                    // The child list is attached under the device's group node. A tooltip is set
                    // only when a node comes back.
                    TreeNode tn = dtBySite.AddDeviceGroupListToParent(tnSite, dataSite, listLayer1, false, true);                    
                    if (tn != null)
                    {
                        dtBySite.SetTooltipText(tn);

                    }
                }
            }
            System.Console.WriteLine("DoAddDeviceList ################################################### {0}", ddd.DeviceDetail.id);
            // Asks for camera status (EX form), sensor status and system info. Each request is 300
            // ms after the last, and this task thread sleeps in between. The replies come through
            // CommandCallbackEx's GETCAMERASTATUSEX, GETSENSORSTATUS and GETSYSTEMINFO cases.
            DorreBex.LibClientSDK.CSDK_CommandGetCameraStatusEx(m_handle, (int)ddd.DeviceDetail.id);
            Thread.Sleep(300);
            DorreBex.LibClientSDK.CSDK_CommandGetSensorStatus(m_handle, (int)ddd.DeviceDetail.id);
            Thread.Sleep(300);
            DorreBex.LibClientSDK.CSDK_CommandGetSystemInfo(m_handle, (int)ddd.DeviceDetail.id);
        }
        /// <summary>
        /// Synchronous form of the device-list build. It reads channel details straight from
        /// subdata and builds the tree on the calling thread. Input and output items get empty
        /// names, and OnSiteConnected runs only after the tree has been updated.
        /// </summary>
        private void AddDeviceList_org(DorreBex.ST_DEVICEDETAIL devicedetail, System.IntPtr subdata, int subdatacount)
        {
            DisplayStatusText(DorreBex.Resources.DALBENOAppString.ReceivingDeviceInfo);

            System.Console.WriteLine("id = {0}, channelcount = {1}, alarmin = {2}, alarmout = {3}", devicedetail.id, devicedetail.channelcount, devicedetail.alarminputcount, devicedetail.alarmoutputcount);
            GroupItemData dataSite = new GroupItemData((int)devicedetail.id, 0, devicedetail.name, null, 0, "", (int)devicedetail.devicetype, Constants.GetDeviceTypeName(devicedetail.manufacturetype, devicedetail.devicetype), (int)devicedetail.id, devicedetail.name, -1, "", 0, 0);
            dataSite.UID = (int)devicedetail.id;
            GroupItemDataList listLayer1 = null;
            int index = 0;
            listLayer1 = new GroupItemDataList();

            DorreBex.ST_DEVICELOGININFOEX deviceinfo;
            GetDeviceInfoByID(devicedetail.id, out deviceinfo);

            // Same stride walk as MakeDeviceList: element i starts at subdata + i *
            // SizeOf(ST_CHANNELDETAIL).
            if (subdata != System.IntPtr.Zero)
            {
                DorreBex.ST_CHANNELDETAIL pChannelDetail;
                pChannelDetail = new DorreBex.ST_CHANNELDETAIL();
                int nChannelDetailSize = System.Runtime.InteropServices.Marshal.SizeOf(pChannelDetail);
                //CAM index.....
                for (int i = 0; i < subdatacount; i++)
                {
                    pChannelDetail = (DorreBex.ST_CHANNELDETAIL)(System.Runtime.InteropServices.Marshal.PtrToStructure(subdata + nChannelDetailSize * i, typeof(DorreBex.ST_CHANNELDETAIL)));
                    if (pChannelDetail.enabled > 0)
                    {
                        string strChName = DorreBex.Resources.DALBENOAppString.Cam + " " + (i + 1).ToString();
                        if (pChannelDetail.name != null && pChannelDetail.name.Length > 0)
                        {
                            strChName = pChannelDetail.name;
                        }

                        DorreBex.ST_DEVICEGROUPITEM deviceitem;
                        deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                        deviceitem.deviceid = devicedetail.id;
                        deviceitem.devicename = devicedetail.name;
                        deviceitem.cameraname = strChName;
                        deviceitem.itemid = deviceitem.camerano = (short)i;
                        deviceitem.itemindex = (short)index++;
                        deviceitem.itemname = strChName;
                        deviceitem.periid = -1;
                        deviceitem.peritype = GroupItemData.ITEMTYPE_CAMERA;
                        GroupItemData data = new GroupItemData((int)deviceitem.itemid, (int)deviceitem.itemindex, deviceitem.cameraname, null, (int)deviceitem.peritype, "", -1, "", (int)deviceitem.deviceid, deviceitem.devicename, -1, "", 0, 0);
                        listLayer1.Add(data);
                        // Writes the chosen channel name into the login info's fixed-size
                        // channelnames array, within its length.
                        if (i < deviceinfo.channelnames.Length)
                        {
                            deviceinfo.channelnames[i] = strChName;
                        }
                    }
                }
            }

            for (int i = 0; i < devicedetail.alarminputcount; i++)
            {
                DorreBex.ST_DEVICEGROUPITEM deviceitem;
                deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                deviceitem.deviceid = devicedetail.id;
                deviceitem.devicename = devicedetail.name;
                deviceitem.cameraname = "";
                deviceitem.camerano = -1;
                deviceitem.itemindex = (short)index++;
                deviceitem.itemname = "";
                deviceitem.itemid = deviceitem.periid = (short)i;
                deviceitem.peritype = GroupItemData.ITEMTYPE_INPUT;
                listLayer1.Add(new GroupItemData((int)deviceitem.itemid, (int)deviceitem.itemindex, deviceitem.itemname, null, (int)deviceitem.peritype, "", -1, "", (int)deviceitem.deviceid, deviceitem.devicename, -1, "", i, 0));
            }


            for (int i = 0; i < devicedetail.alarmoutputcount; i++)
            {
                DorreBex.ST_DEVICEGROUPITEM deviceitem;
                deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                deviceitem.deviceid = devicedetail.id;
                deviceitem.devicename = devicedetail.name;
                deviceitem.cameraname = "";
                deviceitem.camerano = -1;
                deviceitem.itemindex = (short)index++;
                deviceitem.itemname = "";
                deviceitem.itemid = deviceitem.periid = (short)i;
                deviceitem.peritype = GroupItemData.ITEMTYPE_OUTPUT;
                listLayer1.Add(new GroupItemData((int)deviceitem.itemid, (int)deviceitem.itemindex, deviceitem.cameraname, null, (int)deviceitem.peritype, "", -1, "", (int)deviceitem.deviceid, deviceitem.devicename, -1, "", i, 0));
            }
            // No lock is taken here; the tree is changed directly on the calling thread.
            TreeNode tn = dtBySite.FindGroupTreeNodeByDeviceID(dataSite.ID);
            dtBySite.AddDeviceGroupListToParent(tn, dataSite, listLayer1, false, true);
            DisplayStatusText(DorreBex.Resources.DALBENOAppString.Ready);
            OnSiteConnected(devicedetail.id);
        }

        /// <summary>
        /// 서버에서 수신한 Group 정보를 트리에 추가한다.
        /// </summary>
        private void AddDeviceGroupList(DorreBex.ST_DEVICEGROUPDETAIL devicedetail, System.IntPtr subdata, int subdatacount)
        {
            // Builds one group from a group record. The parent is a GROUP item, and each
            // ST_DEVICEGROUPITEM in subdata becomes a child.
            GroupItemData parent = new GroupItemData(devicedetail.groupid, 0, devicedetail.groupname, null, GroupItemData.ITEMTYPE_GROUP, "", 0, "", 0, "", -1, "", 0, 0);
            
            GroupItemDataList childrenItems = null;
            // With a zero subdata pointer no child list is built, and parent.ChildItems stays as
            // the constructor set it.
            if (subdata != System.IntPtr.Zero)
            {
                childrenItems = new GroupItemDataList();
                DorreBex.ST_DEVICEGROUPITEM deviceitem;
                deviceitem = new DorreBex.ST_DEVICEGROUPITEM();
                int nItemSize = System.Runtime.InteropServices.Marshal.SizeOf(deviceitem);
                for (int i = 0; i < subdatacount; i++)
                {
                    deviceitem = (DorreBex.ST_DEVICEGROUPITEM)(System.Runtime.InteropServices.Marshal.PtrToStructure(subdata + nItemSize * i, typeof(DorreBex.ST_DEVICEGROUPITEM)));
                    // A child's position is its order i in the array. MasterID is the item id, UID
                    // is the owning device id, and Type is the peripheral type, which tells
                    // cameras, inputs and outputs apart.
                    GroupItemData itemData = new GroupItemData((int)deviceitem.itemid, i, deviceitem.itemname, null, 0, "", 0, "", 0, "", -1, "", 0, 0);
                    itemData.MasterID = (int)deviceitem.itemid;
                    itemData.UID = (int)deviceitem.deviceid;
                    itemData.Type = (int)deviceitem.peritype;
                    childrenItems.Add(itemData);
                }
                parent.ChildItems = childrenItems;
            }
            System.Console.WriteLine("AddDeviceGroupList");
            // The group is kept in m_lstGroupItemData as well as added to the tree. Both go
            // through on every call, so a repeated group record is added twice.
            m_lstGroupItemData.Add(parent);
            dtBySite.AddGroupEx(parent, 1);
        }
    }
}
