/*
 * Wraps a native client SDK (LibClientSDK) to log in to a server over a command connection and a
 * separate event connection, and relays the SDK's asynchronous callbacks as .NET events.
 * Initialize or InitializeEx registers a command callback and starts a reconnect timer.
 * LoginServer then creates a network handle, sends a secure login and blocks on a shared
 * ManualResetEvent until a callback records the outcome in m_LoginInfo. Device loading is a chain
 * driven by callbacks: RequestInitialInformation collects device login info, its empty end reply
 * requests the device list, and the device list's empty end reply requests the device groups.
 * Real-time events are queued to an EventAction, while history, memo, e-map, status and device
 * responses are converted and raised directly, some on thread-pool tasks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.Threading;
using System.IO;

using DorreBex.Data;
using static DorreBex.Data.Structurs;

namespace DorreBex.Common
{
    /// <summary>
    /// JalveVanClient의 서버 연결을 관리하는 클래스
    /// </summary>
    public class JalveVanClientManager
    {
        #region Public 열거형

        /// <summary>
        /// Codes handed to the e-map handlers. NONE marks an ordinary item, ENDOFDATA follows a
        /// zero-length get reply, UPDATENEW tags the set reply after a new map was saved, and ERROR
        /// is used when reported and received lengths differ or a set reply has a positive response
        /// code.
        /// </summary>
        public enum ENUM_EVENTHANDLER
        {
            NONE,
            ENDOFDATA,
            UPDATENEW,
            NORESPONSE,
            ERROR = 99
        }

        /// <summary>
        /// Outcome written to the out parameter of LoginServer and LogoutServer. UNKNOWN is the
        /// starting value, and it stays UNKNOWN if a reply arrives in time with a status other than
        /// SUCCESS, FAIL or BUSY.
        /// </summary>
        public enum ENUM_LOGINERROR
        {
            FAIL_TO_INITIIALZE,
            FAIL_FOR_COMMAND,
            FAIL_FOR_EVENT,
            FAIL_TO_LOGIN,
            RESULT_FAIL,
            RESULT_SERVER_BUSY,
            RESULT_TIMEOUT,
            RESULT_SUCCESS,
            UNKNOWN = 99
        }

        /// <summary>
        /// Tracked separately for the command connection and the event connection. Each of the two
        /// state properties raises its own change event, and only when the value actually changes.
        /// </summary>
        public enum ENUM_SERVERSTATE
        {
            NONE,
            CONNECTING,     //command 서버에 연결중
            INVALIDSETUP,   //잘못된 설정
            NETWORKERROR,   //네트워크 오류
            FAILTOLOGIN,    //로그인 실패
            LOGINTIMEOUT,   //로그인 타임아웃
            SUCCESSLOGIN,   //로그인 성공
            SERVERERROR,    //기타 서버 오류
            DISCONNECTED,   //Command 또는 Event서버가 연결이 끊어진 상태
            FAILTOLISTENEVENT,  //EVENT 채널 실패
            SUCCESSLISTENEVENT  //EVENT 채널 연결성공
        }

        #endregion

        #region Public 이벤트

        /// <summary>
        /// E-map get and set events share a delegate type. Handlers receive the file and image
        /// pointers exactly as the SDK callback supplied them, together with an ENUM_EVENTHANDLER
        /// code that tells them whether the payload is valid at all.
        /// </summary>
        public event EMapDataHandler ReceiveGetEmapDataEvent;
        public event EMapDataHandler ReceiveSetEmapDataEvent;
        public event EMapDataExHandler ReceiveGetEmapDataExEvent;
        public event EMapDataExHandler ReceiveSetEmapDataExEvent;
        public event DeviceDataHandler ReceiveDeviceDataEvent;
        public event DeviceGroupDataHandler ReceiveDeviceGroupDataEvent;
        public event EventImageDataHandler ReceiveSnapshotEvent;
        public event EventMemoHistoryHandler ReceiveEventMemoHistoryEvent;
        public event EventStatusDataHandler ReceiveEventStatusDataEvent;
        /// <summary>
        /// Unlike the other events, this one uses a delegate without a sender argument. It fires
        /// synchronously on the SDK's event callback thread for each history entry.
        /// </summary>
        public event EventDataHandler ReceiveEventHistoryData;
        /// <summary>
        /// Raised when a zero-length COMMAND_GETEVENTHISTORY reply ends a history query.
        /// EventHistoryHasMore is raised on COMMAND_MOREEVENTHISTORY instead.
        /// </summary>
        public event EventHandler EndOfEventHistory;
        public event EventHandler EventHistoryHasMore;

        /// <summary>
        /// These three are raised from thread-pool tasks, not on the caller's thread or the SDK
        /// thread. Handlers that touch UI must marshal back to it themselves.
        /// </summary>
        public event EventHandler ServerDisconnectedEvent;
        public event EventHandler ServerConnectedEvent;
        public event EventHandler ServerLoginSuccessEvent;
        /// <summary>
        /// Raised at the end of LoginServer whatever the outcome. The only exception is an early
        /// return when the SDK cannot create a handle.
        /// </summary>
        public event EventHandler ServerLoginStatusEvent;
        /// <summary>
        /// Raised when the empty end reply of the device list arrives. This happens just before the
        /// device group list is requested.
        /// </summary>
        public event EventHandler ServerReadyToReadDeviceList;

        /// <summary>
        /// Raised only by the private setters of CommandServerState and EventServerState. Receivers
        /// read the property to learn the new value.
        /// </summary>
        public event EventHandler CommandServerStatusEvent;
        public event EventHandler EventServerStatusEvent;

        /// <summary>
        /// These response events are raised only from CommandCallbackEx. They stay silent when the
        /// manager was set up with Initialize rather than InitializeEx.
        /// </summary>
        public event EventDeviceTimeHandler ReceiveDeviceTimeResponse;
        public event EventGeneralResponseHandler ReceiveGeneralResponse;
        public event EventStatusHandler ReceiveCameraStatusResponse;
        public event EventStatusExHandler ReceiveCameraStatusResponseEx;
        public event EventStatusHandler ReceiveSensorStatusResponse;
        public event EventSystemInfoHandler ReceiveSystemInfoResponse;
        #endregion

        #region 비공개 변수

        /// <summary>
        /// Written both by the callbacks (status, login time, user name) and by LoginServer after
        /// success. LoginServer and LogoutServer read status after the wait handle is signalled.
        /// </summary>
        private ST_LOGININFORMATION m_LoginInfo;
        /// <summary>
        /// Filled directly from a COMMAND_SECURELOGIN reply, or by
        /// ConvertLoginInfoToSecureLoginInfo from a plain COMMAND_LOGIN reply.
        /// </summary>
        private ST_SECURELOGIN_RESP m_SecureLoginResult;
        private ENUM_SERVERSTATE m_enumCommandServerState = ENUM_SERVERSTATE.NONE;
        private ENUM_SERVERSTATE m_enumEventServerState = ENUM_SERVERSTATE.NONE;
        /// <summary>
        /// Created on the first StartEventListener call from the handlers given then. Later calls
        /// reuse it, so any handlers they pass are ignored.
        /// </summary>
        private EventAction m_EventAction = null;

        /// <summary>
        /// Cleared by RequestInitialInformation and appended once per device-info reply.
        /// MakeDeviceList drops any device detail whose id has no entry here.
        /// </summary>
        private List<ST_DEVICELOGININFOEX> m_lstDeviceInfo = new List<ST_DEVICELOGININFOEX>();
        /// <summary>
        /// Keyed by device id. It is cleared when device login info ends and refilled from
        /// device-list replies. OnEventArrived and OnEventHistoryArrived look names up here.
        /// </summary>
        private DeviceDetailDataDictionary m_dicDeviceDetailData = new DeviceDetailDataDictionary();
        /// <summary>
        /// IntPtr.Zero means no connection handle exists. The request methods test this first and
        /// return false instead of calling the SDK.
        /// </summary>
        private IntPtr m_hNetHandle = IntPtr.Zero;
        /// <summary>
        /// Set by the memo-save reply (first int of the data) and by memo-history replies (1 for an
        /// entry, 0 for the end). SaveEventMemo treats a value above zero as success.
        /// </summary>
        private int m_nResponseResult;

        /// <summary>
        /// True means a reconnect is wanted. OnServerDisconnected and a failed LoginServer with
        /// TryReconnection on set it. OnServerConnected and a successful timer or async reconnect
        /// clear it.
        /// </summary>
        private bool m_bDisconnectFlag = false;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread. Initialize and
        /// InitializeEx set it to tick every 5000 ms.
        /// </summary>
        private System.Timers.Timer m_tmReconnectTimer = new System.Timers.Timer();
        /// <summary>
        /// Holds the arguments of the most recent LoginServer call, stored before any connection
        /// attempt and kept whether that attempt succeeds or fails. This lets the reconnect timer
        /// retry with them.
        /// </summary>
        private DorreBex.Data.Structurs.ST_LOGININFORMATION m_TempLoginInfo;

        /// <summary>
        /// Cleared when the device list ends, then appended once for each group reply.
        /// </summary>
        private DevcieGroupDataList m_lstDeviceGroup = new DevcieGroupDataList();
        /// <summary>
        /// Gates device-list and group replies: while it is false, both are logged and dropped.
        /// OnEndOfDeviceLoginInfo sets it before requesting the device list.
        /// </summary>
        private bool m_bReadyToGetDeviceList = false;
        /// <summary>
        /// Guards Initialize, InitializeEx and Uninitialize so that repeated calls do nothing.
        /// </summary>
        private bool m_bInitialized = false;

        /// <summary>
        /// A four-byte unmanaged buffer from ConvertProductVersion. It is passed to every secure
        /// login and freed in Uninitialize.
        /// </summary>
        private IntPtr m_ptrProductVersion = IntPtr.Zero;

        /// <summary>
        /// Set when SaveEmap sends a map whose ItemID is 0. The next set-e-map reply reports
        /// UPDATENEW, unless it is overridden by ERROR, and clears the flag.
        /// </summary>
        private bool m_bNeedToGetResultForNewEMap = false;
        #endregion // 비공개 변수

        #region 메서드
        public JalveVanClientManager()
        {
        }

        /// <summary>
        /// Runs Uninitialize if the owner never called it. After an explicit Uninitialize the
        /// m_bInitialized guard turns this call into a no-op.
        /// </summary>
        ~JalveVanClientManager()
        {
            Uninitialize();
        }

        /// <summary>
        /// Raised with empty EventArgs. The new value is read from CommandServerState.
        /// </summary>
        private void OnChangeCommandServerState()
        {
            if (this.CommandServerStatusEvent != null)
                CommandServerStatusEvent(this, new EventArgs());
        }

        /// <summary>
        /// Same pattern for the event connection; the new value is read from EventServerState.
        /// </summary>
        private void OnChangeEventServerState()
        {
            if (this.EventServerStatusEvent != null)
                this.EventServerStatusEvent(this, new EventArgs());
        }

        /// <summary>
        /// Raised once at the end of LoginServer. Receivers read ServerLoginStatus or
        /// LoginInformation for details.
        /// </summary>
        private void OnChangeServerLoginStatus()
        {
            if (this.ServerLoginStatusEvent != null)
                ServerLoginStatusEvent(this, new EventArgs());
        }

        /// <summary>
        /// The callback delegates are kept in fields because native code holds only function
        /// pointers to them. A delegate that is only a local could be garbage-collected while the
        /// SDK still calls it.
        /// </summary>
        private fCommandCallback m_ccb;
        private fCommandCallback m_ecb;
        private fCommandCallbackEx m_ccbex;
        /// <summary>
        /// Set by Uninitialize. Both reconnect paths check it and return, so no login is attempted
        /// during or after shutdown.
        /// </summary>
        private bool m_bClosing = false;
        /// <summary>
        /// Registers the plain command callback, which has no response code and carries only one
        /// sub-buffer. E-map, device time, camera and sensor status, support and system-info
        /// responses are handled only by CommandCallbackEx, so those events never fire after this
        /// method.
        /// </summary>
        public void Initialize(string productversion)
        {
            if (m_bInitialized)
                return;

            // Converted before anything else. A component that is not a number from 0 to 255, such
            // as "1.300", makes Convert.ToByte throw, and the throw happens before m_bInitialized
            // is set.
            m_ptrProductVersion = ConvertProductVersion(productversion);

            // m_ecb is created here but not registered. StartEventListener later hands it to the
            // event socket.
            m_ccb = new fCommandCallback(CommandCallback);
            m_ecb = new fCommandCallback(EventCallback);
            LibClientSDK.CSDK_Initialize(m_ccb, IntPtr.Zero);

            m_bInitialized = true;

            // Uninitialize removes this handler with a fresh delegate of the same target and
            // method; delegate equality makes that removal match.
            m_tmReconnectTimer.Elapsed += new ElapsedEventHandler(OnReconnectTimedEvent);
            // The timer ticks every 5000 ms from here on, but OnReconnectTimedEvent acts only when
            // TryReconnection and m_bDisconnectFlag are both true and the manager is not closing.
            m_tmReconnectTimer.Interval = 5000;
            m_tmReconnectTimer.Enabled = true;
            m_tmReconnectTimer.Start();
        }
        
        /// <summary>
        /// Same as Initialize except that it registers CommandCallbackEx. That callback adds a
        /// response code and up to three sub-buffers, and it is the only one handling
        /// COMMAND_SECURELOGIN and the e-map and device responses.
        /// </summary>
        public void InitializeEx(string productversion)
        {
            if (m_bInitialized)
                return;

            m_ptrProductVersion = ConvertProductVersion(productversion);

            m_ecb = new fCommandCallback(EventCallback);
            m_ccbex = new fCommandCallbackEx(CommandCallbackEx);
            LibClientSDK.CSDK_InitializeEx(m_ccbex, IntPtr.Zero);

            m_bInitialized = true;

            m_tmReconnectTimer.Elapsed += new ElapsedEventHandler(OnReconnectTimedEvent);
            m_tmReconnectTimer.Interval = 5000;
            m_tmReconnectTimer.Enabled = true;
            m_tmReconnectTimer.Start();
        }

        /// <summary>
        /// Uses m_hNetHandle from the last LoginServer, so it belongs after a successful login. If
        /// the action is already started, it skips the socket connect and just reports
        /// SUCCESSLISTENEVENT. On a failed connect it reports FAILTOLISTENEVENT and returns false
        /// without starting the action, so a later call tries again.
        /// </summary>
        public bool StartEventListener(EventDataHandler fNormalEventDataHandler, EventDataHandler fCriticalEventDataHandler)
        {
            if (m_EventAction == null)
                m_EventAction = new EventAction(fNormalEventDataHandler, fCriticalEventDataHandler);

            if (!m_EventAction.IsStartAction)
            {
                EventServerState = ENUM_SERVERSTATE.CONNECTING;
                // The event socket delivers to EventCallback through m_ecb. Real-time events then
                // pass through OnEventArrived into m_EventAction's queue.
                if (!LibClientSDK.CSDK_ConnectEventSocket(m_hNetHandle, m_ecb, IntPtr.Zero))
                {
                    Console.WriteLine("error connect control socket!!");
                    EventServerState = ENUM_SERVERSTATE.FAILTOLISTENEVENT;
                    return false;
                }

                m_EventAction.StartEventAction();
            }

            EventServerState = ENUM_SERVERSTATE.SUCCESSLISTENEVENT;
            return true;
        }

        /// <summary>
        /// Acts only if the action was started. It closes the event socket before stopping the
        /// action, then reports DISCONNECTED.
        /// </summary>
        public void StopEventListener()
        {
            if (m_EventAction == null)
                return;

            if (m_EventAction.IsStartAction)
            {
                LibClientSDK.CSDK_DisconnectEventSocket(m_hNetHandle);
                m_EventAction.StopEventAction();
                EventServerState = ENUM_SERVERSTATE.DISCONNECTED;
            }
        }

        /// <summary>
        /// Order matters here. m_bClosing is set first so that a timer tick already running bails
        /// out. The timer is then stopped and unhooked, the listener stopped, the sockets and
        /// handle released, the SDK shut down, and the version buffer freed last.
        /// </summary>
        public void Uninitialize()
        {
            if (!m_bInitialized)
                return;

            m_bClosing = true;
            m_tmReconnectTimer.Stop();
            m_tmReconnectTimer.Elapsed -= new ElapsedEventHandler(OnReconnectTimedEvent);

            StopEventListener();
            if (m_hNetHandle != IntPtr.Zero)
            {
                LibClientSDK.CSDK_DisconnectEventSocket(m_hNetHandle);
                LibClientSDK.CSDK_DisconnectCommandSocket(m_hNetHandle);
                LibClientSDK.CSDK_DeleteHandle(m_hNetHandle);
                m_hNetHandle = IntPtr.Zero;
            }                
            // Called only after the handle has been deleted, so no SDK handle outlives the
            // library's shutdown.
            LibClientSDK.CSDK_Uninitialize();

            m_bInitialized = false;

            // These go through the property setters, so subscribers get change notifications to
            // NONE during shutdown.
            CommandServerState = ENUM_SERVERSTATE.NONE;
            EventServerState = ENUM_SERVERSTATE.NONE;

            // The version buffer was passed to every secure login, so it is freed only after the
            // SDK has been shut down.
            if (m_ptrProductVersion != IntPtr.Zero)
                Marshal.FreeHGlobal(m_ptrProductVersion);
            m_ptrProductVersion = IntPtr.Zero;
        }

        /// <summary>
        /// Starts the device-loading chain. Replies come one device per callback. The empty end
        /// reply runs OnEndOfDeviceLoginInfo, which requests the device list, and the list's end
        /// reply in turn requests device groups. A true result only means the request was sent.
        /// </summary>
        public bool RequestInitialInformation()
        {
            if (this.m_hNetHandle == IntPtr.Zero)
                return false;

            m_lstDeviceInfo.Clear();
            return LibClientSDK.CSDK_CommandSecureGetDeviceInfo(this.m_hNetHandle, 0);
        }

        /// <summary>
        /// Reads the whole data file and image file into unmanaged buffers, fills an ST_EMAPDATAEX
        /// and sends it with CSDK_CommandSetEMapEx. The server's verdict arrives later as
        /// COMMAND_SETEMAPEX on CommandCallbackEx. Any exception is logged and the method returns
        /// false.
        /// </summary>
        public bool SaveEmap(EMapData data, int[] submaps, string filename, string imagefile)
        {
            if (m_hNetHandle == IntPtr.Zero)
            {
                return false;
            }

            IntPtr filedata = IntPtr.Zero;
            IntPtr imagedata = IntPtr.Zero;
            int filelength = 0;
            int imagelength = 0;
            bool ret = false;
            int flag;
            int read = 0;

            try
            {
                FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                
                // The buffer is sized from the stream length; the int cast means the file length
                // must fit in an int.
                filedata = Marshal.AllocHGlobal((int)(fs.Length));

                // ReadFile runs on the stream's raw handle. The length sent to the server is the
                // byte count actually read, and it stays 0 if ReadFile reports failure.
                if (Win32API.ReadFile(fs.SafeFileHandle.DangerousGetHandle(), filedata, (int)(fs.Length), out read, IntPtr.Zero))
                    filelength = read;

                fs.Close();

                fs = new FileStream(imagefile, FileMode.Open, FileAccess.Read);
                
                imagedata = Marshal.AllocHGlobal((int)(fs.Length));

                if (Win32API.ReadFile(fs.SafeFileHandle.DangerousGetHandle(), imagedata, (int)(fs.Length), out read, IntPtr.Zero))
                    imagelength = read;

                fs.Close();

                // An ItemID of 0 marks a new map. Setting m_bNeedToGetResultForNewEMap lets the
                // set reply be tagged UPDATENEW so callers can pick up the id the server assigns.
                if (data.ItemID == 0)
                {
                    flag = (int)ENUM_EDITFLAG.EDITFLAG_NEW;
                    m_bNeedToGetResultForNewEMap = true;
                }
                else
                    flag = (int)ENUM_EDITFLAG.EDITFLAG_UPDATE;// modify

                ST_EMAPDATAEX emap = new ST_EMAPDATAEX();
                emap.flag = flag;
                emap.id = data.ItemID;
                emap.parentid = data.ParentUID;
                emap.masterid = data.MasterID;
                emap.type = (byte)(data.CategoryType);
                emap.name = data.Name;
                // Image type and actual dimensions are always sent as 0 from here.
                emap.imagetype = 0;
                emap.actualwidth = 0;
                emap.actualheight = 0;
                emap.datafilelength = filelength;
                emap.imagefilelength = imagelength;
                // The submap array always has 64 slots; only the first submapcount entries are
                // filled.
                emap.submap = new int[64];

                // Copies at most 64 ids. For example, 70 submaps give a count of 64 and copy the
                // first 64, while an empty array leaves the count at its default of 0. A null
                // array throws inside the try, and the method then returns false.
                if (submaps.Length > 0)
                {
                    emap.submapcount = Math.Min(submaps.Length, 64);
                    Array.Copy(submaps, emap.submap, emap.submapcount);
                }

                ret = LibClientSDK.CSDK_CommandSetEMapEx(m_hNetHandle, ref emap, filedata, imagedata);
            }
            catch(Exception e)
            {
                // Exceptions from opening or reading either file, or from the SDK call, end up
                // here, and ret stays false.
                DorreBex.Utils.WriteExceptionLog("DorreBex", "JalveVanClientManager.cs", "DeleteEmap", e.Message);
            }
            
            // Marshal.FreeHGlobal does nothing for IntPtr.Zero, so freeing both pointers is
            // harmless when an exception stopped the method before one was allocated.
            Marshal.FreeHGlobal(filedata);
            Marshal.FreeHGlobal(imagedata);
            return ret;
        }

        /// <summary>
        /// Sends the same structure as SaveEmap but with the delete flag, zero file lengths, no
        /// submaps and null data pointers. The server's answer arrives as a set reply through
        /// CommandCallbackEx.
        /// </summary>
        public bool DeleteEmap(EMapData data)
        {
            if (m_hNetHandle == IntPtr.Zero)
            {
                return false;
            }

            bool retval = false;

            try
            {
                ST_EMAPDATAEX emap = new ST_EMAPDATAEX();
                emap.flag = (int)ENUM_EDITFLAG.EDITFLAG_DELETE;
                emap.id = data.ItemID;
                emap.parentid = data.ParentUID;
                emap.masterid = data.MasterID;
                emap.type = (byte)(data.CategoryType);
                emap.name = data.Name;
                emap.imagetype = 0;
                emap.actualwidth = 0;
                emap.actualheight = 0;
                emap.datafilelength = 0;
                emap.imagefilelength = 0;
                emap.submap = new int[64];
                emap.submapcount = 0;

                retval = LibClientSDK.CSDK_CommandSetEMapEx(m_hNetHandle, ref emap, IntPtr.Zero, IntPtr.Zero);
            }
            catch(Exception e)
            {
                DorreBex.Utils.WriteExceptionLog("DorreBex", "JalveVanClientManager.cs", "DeleteEmap", e.Message);
            }

            return retval;
        }

        // emapid가 0 이면 최상위 자료를 가져온다.
        public bool RequestEMap(int emapid = 0)
        {
            // Replies arrive on CommandCallbackEx as COMMAND_GETEMAPEX entries, one map per
            // callback. A zero-length reply then raises ReceiveGetEmapDataExEvent with ENDOFDATA.
            if (m_hNetHandle == IntPtr.Zero)
            {
                return false;
            }

            return LibClientSDK.CSDK_CommandGetEMapEx(m_hNetHandle, emapid);
        }

        /// <summary>
        /// Blocks the caller for up to 10 seconds while CommandCallback or CommandCallbackEx
        /// records the reply and signals m_waitHandle. For example, a connected socket with no
        /// reply in 10 s yields RESULT_TIMEOUT and FAILTOLOGIN, plus m_bDisconnectFlag when
        /// TryReconnection is on.
        /// </summary>
        public bool LoginServer(string address, int port1, int port2, int port3, string user, string password, ENUM_APPTYPE apptype, out ENUM_LOGINERROR error)
        {
            error = ENUM_LOGINERROR.UNKNOWN;
            
            // Reported through the setter before any work, so subscribers see CONNECTING even for
            // attempts that fail immediately.
            CommandServerState = ENUM_SERVERSTATE.CONNECTING;

            // Saved before any failure can occur, so the reconnect timer retries with exactly
            // these arguments.
            m_TempLoginInfo.serveraddress = address;
            m_TempLoginInfo.serverport = port1;
            m_TempLoginInfo.port1 = port1;
            m_TempLoginInfo.port2 = port2;
            m_TempLoginInfo.port3 = port3;
            m_TempLoginInfo.loginid = user;
            m_TempLoginInfo.password = password;
            m_TempLoginInfo.apptype = apptype;

            // Each call builds a fresh handle. Any previous handle is torn down first: event
            // listener stopped, command socket closed, handle deleted.
            if (m_hNetHandle != IntPtr.Zero)
            {
                StopEventListener();
                LibClientSDK.CSDK_DisconnectCommandSocket(m_hNetHandle);
                LibClientSDK.CSDK_DeleteHandle(m_hNetHandle);
            }

            // port1 doubles as serverport in the stored login info, and all three ports go to the
            // SDK as unsigned values.
            m_hNetHandle = LibClientSDK.CSDK_CreateHandle(0, address, (uint)port1, (uint)port2, (uint)port3, null);
            // This early return skips both OnChangeServerLoginStatus and the reconnect flag, and
            // CommandServerState stays CONNECTING.
            if (m_hNetHandle == IntPtr.Zero)
            {
                error = ENUM_LOGINERROR.FAIL_TO_INITIIALZE;
                return false;
            }

            if (!LibClientSDK.CSDK_ConnectCommandSocket(m_hNetHandle))
            {
                error = ENUM_LOGINERROR.FAIL_FOR_COMMAND;
                CommandServerState = ENUM_SERVERSTATE.NETWORKERROR;
            }
            else
            {
                // Reset before sending, so that a Set left over from an earlier reply cannot
                // satisfy the wait below at once.
                m_waitHandle.Reset();

                bool flag = LibClientSDK.CSDK_CommandSecureLogin(m_hNetHandle, user, password, this.m_ptrProductVersion, IntPtr.Zero, apptype);

                if (!flag)
                {
                    Console.WriteLine("error login control socket!!");
                    error = ENUM_LOGINERROR.FAIL_TO_LOGIN;
                    CommandServerState = ENUM_SERVERSTATE.NETWORKERROR;
                }
                else
                {
                    // 로그인 응답을 기다림
                    if (m_waitHandle.WaitOne(10000))
                    {
                        // The callback sets m_LoginInfo.status before calling Set(), so the status
                        // is current when this reads it. A BUSY reply arrives as
                        // COMMAND_SERVERBUSY rather than as a login reply.
                        if (m_LoginInfo.status == ENUM_LOGINSTATUS.SUCCESS)
                        {
                            // The session id is taken from the SDK only after success. The
                            // connection details are copied in so that LoginInformation describes
                            // the live session.
                            m_LoginInfo.sessionid = LibClientSDK.CSDK_GetSessoinID(m_hNetHandle);
                            m_LoginInfo.serveraddress = address;
                            m_LoginInfo.serverport = port1;
                            m_LoginInfo.port1 = port1;
                            m_LoginInfo.port2 = port2;
                            m_LoginInfo.port3 = port3;
                            m_LoginInfo.loginid = user;
                            m_LoginInfo.password = password;
                            m_LoginInfo.apptype = apptype;

                            // 로그인 성공

                            error = ENUM_LOGINERROR.RESULT_SUCCESS;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.FAIL)
                        {
                            // 로그인 실패
                            error = ENUM_LOGINERROR.RESULT_FAIL;
                        }
                        else if (m_LoginInfo.status == ENUM_LOGINSTATUS.BUSY)
                        {
                            // 서버 busy
                            error = ENUM_LOGINERROR.RESULT_SERVER_BUSY;
                        }

                        // Runs whenever a reply arrived in time, whatever its status.
                        // ServerLoginSuccessEvent is raised on a task and may run before this
                        // method sets CommandServerState and returns.
                        OnLoggedIn();
                    }
                    else
                    {
                        Console.WriteLine("time out!!");
                        error = ENUM_LOGINERROR.RESULT_TIMEOUT;
                    }

                    // A timeout, a busy server, a refusal and an unmatched status all map to
                    // FAILTOLOGIN; only RESULT_SUCCESS gives SUCCESSLOGIN.
                    if (error == ENUM_LOGINERROR.RESULT_SUCCESS)
                    {
                        CommandServerState = ENUM_SERVERSTATE.SUCCESSLOGIN;
                    }
                    else
                    {
                        CommandServerState = ENUM_SERVERSTATE.FAILTOLOGIN;
                    }
                }


            }

            // Arms the reconnect timer. For example, with TryReconnection on, a timeout sets the
            // flag and the next 5 s tick calls LoginServer again with m_TempLoginInfo.
            if (error != ENUM_LOGINERROR.RESULT_SUCCESS && TryReconnection)
                m_bDisconnectFlag = true;
            
            OnChangeServerLoginStatus();
            return error == ENUM_LOGINERROR.RESULT_SUCCESS;
        }

        /// <summary>
        /// Turns automatic reconnection off before anything else, so a disconnect that follows the
        /// logout does not start a retry. It then uses the same reset, send, wait up to 10 s and
        /// read status pattern as LoginServer. The handle and sockets are left in place.
        /// </summary>
        public bool LogoutServer(string user, string password, out ENUM_LOGINERROR error)
        {
            error = ENUM_LOGINERROR.UNKNOWN;

            if (m_hNetHandle == IntPtr.Zero)
                return false;

            this.TryReconnection = false;   // 자동 재접속 기능 끄기

            m_waitHandle.Reset();

            bool flag = LibClientSDK.CSDK_CommandSecureLogout(m_hNetHandle, user, password, ENUM_APPTYPE.APPTYPE_CLIENT);

            if (!flag)
            {
                Console.WriteLine("error login control socket!!");
                error = ENUM_LOGINERROR.FAIL_TO_LOGIN;
                return false;
            }
            else
            {
                // 로그인 응답을 기다림
                if (m_waitHandle.WaitOne(10000))
                {
                    if (m_LoginInfo.status == ENUM_LOGINSTATUS.SUCCESS)
                    {
                        // 로그인 성공
                        error = ENUM_LOGINERROR.RESULT_SUCCESS;
                    }
                    else if (m_LoginInfo.status == ENUM_LOGINSTATUS.FAIL)
                    {
                        // 로그인 실패
                        error = ENUM_LOGINERROR.RESULT_FAIL;
                    }
                    else if (m_LoginInfo.status == ENUM_LOGINSTATUS.BUSY)
                    {
                        // 서버 busy
                        error = ENUM_LOGINERROR.RESULT_SERVER_BUSY;
                    }
                }
                else
                {
                    Console.WriteLine("time out!!");
                    error = ENUM_LOGINERROR.RESULT_TIMEOUT;
                }
            }
            return error == ENUM_LOGINERROR.RESULT_SUCCESS;
        }

        /// <summary>
        /// Linear search over the collected device login info; the first entry with a matching id
        /// wins. On a miss it returns false with a default struct whose channelnames array has 1024
        /// null slots, so callers can index it without a null check on the array.
        /// </summary>
        public bool GetDeviceInfoByID(int deviceid, out ST_DEVICELOGININFOEX infoex)
        {
            for (int i = 0; i < m_lstDeviceInfo.Count; i++)
            {
                if (m_lstDeviceInfo[i].deviceinfo.id == deviceid)
                {
                    infoex = m_lstDeviceInfo[i];
                    return true;
                }
            }
            infoex = new ST_DEVICELOGININFOEX();
            infoex.channelnames = new string[1024];
            return false;
        }

        /// <summary>
        /// Delegates to the device dictionary. The -1 defaults are passed through as given.
        /// </summary>
        public string GetItemName(int deviceid, int camera = -1, int ioindex = -1)
        {
            return m_dicDeviceDetailData.GetItemName(deviceid, camera, ioindex);            
        }

        /// <summary>
        /// Defaults to false. LogoutServer turns it off, and LoginServer and the timer read it.
        /// </summary>
        public bool TryReconnection { get; set; }

        public DeviceDetailDataDictionary DeviceDataDictionary
        {
            get { return m_dicDeviceDetailData; }
        }

        public ST_LOGININFORMATION LoginInformation
        {
            get { return m_LoginInfo; }
        }

        /// <summary>
        /// The setter is private and raises CommandServerStatusEvent only on a real change. For
        /// example, assigning NETWORKERROR twice in a row raises it once.
        /// </summary>
        public ENUM_SERVERSTATE CommandServerState
        {
            get { return m_enumCommandServerState; }
            private set
            {
                if (m_enumCommandServerState != value)
                {
                    m_enumCommandServerState = value;
                    OnChangeCommandServerState();
                }
            }
        }

        public ENUM_SERVERSTATE EventServerState
        {
            get { return m_enumEventServerState; }
            private set
            {
                if (m_enumEventServerState != value)
                {
                    m_enumEventServerState = value;
                    OnChangeEventServerState();
                }
            }
        }

        /// <summary>
        /// Reads the status the login callbacks last wrote.
        /// </summary>
        public ENUM_LOGINSTATUS ServerLoginStatus
        {
            get { return m_LoginInfo.status; }
        }

        #endregion

        #region command를 서버에 요청하는 부분

        /// <summary>
        /// The SDK call only sends the request; true means it was accepted for sending, not that
        /// the device acted on it.
        /// </summary>
        public bool RequestIOControl(int deviceid, int camera, int outputindex, int action)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandIOControl(m_hNetHandle, deviceid, camera, outputindex, action);
        }

        public bool RequestPtzControl(int deviceid, int camera, int command, bool isdown, int value = 0)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            // isdown maps to PRESS and false to RELEASE, so a caller typically sends the same
            // command twice: on press and again on release.
            return LibClientSDK.CSDK_CommandPtzControl(m_hNetHandle, deviceid, camera, command, isdown ? (int)ENUM_PTZACTION.PRESS : (int)ENUM_PTZACTION.RELEASE ,value);
        }


        /// <summary>
        /// Blocks for up to 3000 ms. It succeeds only if a COMMAND_SAVEEVENTMEMO reply arrives and
        /// its first int is above zero. For example, a reply of 1 gives true, a reply of 0 gives
        /// false, and no reply in 3 s gives false. The memo is saved under the logged-in loginid.
        /// </summary>
        public bool SaveEventMemo(int eventid, string memo)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            // Reset first, for the same reason as in LoginServer. Memo-history replies also Set
            // this shared handle.
            m_waitHandle.Reset();

            if (!LibClientSDK.CSDK_CommandSaveEventMemoW(m_hNetHandle, 0, eventid, m_LoginInfo.loginid, memo))
            {
                return false;
            }

            if (m_waitHandle.WaitOne(3000) && m_nResponseResult > 0)
            {
                // Memo Save Result arrived...
                return true;
            }

            return false;
        }

        /// <summary>
        /// The image arrives later as COMMAND_GETEVENTSNAPSHOT. ReceiveSnapshotEvent is raised only
        /// when the reply carries at least one byte of image data.
        /// </summary>
        public bool GetEventSnapshot(int eventid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetEventSnapshot(m_hNetHandle, eventid, 0);
        }

        /// <summary>
        /// Each reply entry raises ReceiveEventMemoHistoryEvent. Every reply, including the empty
        /// end reply, also updates m_nResponseResult and signals m_waitHandle.
        /// </summary>
        public bool GetEventMemoHistory(int eventid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetEventMemoHistory(m_hNetHandle, eventid);
        }

        /// <summary>
        /// Results arrive on the event callback, not here. Each entry comes as
        /// COMMAND_GETEVENTHISTORY, a zero-length one marks the end, and
        /// COMMAND_MOREEVENTHISTORY signals that more are available.
        /// </summary>
        public bool GetEventHistory(DateTime starttime, DateTime endtime, List<int> devices, List<int> events)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            // Both times are converted to SYSTEMTIME and copied into unmanaged memory, because the
            // SDK takes pointers to them.
            SYSTEMTIME time1 = Utils.ConvertDateTimeToSystemTime(starttime);
            SYSTEMTIME time2 = Utils.ConvertDateTimeToSystemTime(endtime);
            int nSystimeSize = Marshal.SizeOf(time1);
            IntPtr pst1 = Marshal.AllocHGlobal(nSystimeSize);
            IntPtr pst2 = Marshal.AllocHGlobal(nSystimeSize);
            Marshal.StructureToPtr(time1, pst1, true);
            Marshal.StructureToPtr(time2, pst2, true);

            int deviceids = 0;
            int deviceidsize = 0;
            int eventids = 0;
            int eventidsize = 0;
            IntPtr pdevices = IntPtr.Zero;
            IntPtr pevents = IntPtr.Zero;

            // A null or empty list sends a count of 0 and a null pointer. Otherwise the ids are
            // packed into one unmanaged int array; for example, devices {3, 7} give a count of 2
            // and an 8-byte buffer.
            if (devices != null && devices.Count > 0)
            {
                deviceids = devices.Count;
                int[] tmpidarray = new int[deviceids];
                for (int i = 0; i < devices.Count; i++)
                {
                    tmpidarray[i] = devices[i];
                }

                pdevices = Marshal.AllocHGlobal(Marshal.SizeOf(tmpidarray[0]) * (tmpidarray.Length));
                Marshal.Copy(tmpidarray, 0, pdevices, deviceids);
            }

            if (events != null && events.Count > 0)
            {
                eventids = events.Count;
                int[] tmpidarray = new int[eventids];
                for (int i = 0; i < events.Count; i++)
                {
                    tmpidarray[i] = events[i];
                }

                pevents = Marshal.AllocHGlobal(Marshal.SizeOf(tmpidarray[0]) * (tmpidarray.Length));
                Marshal.Copy(tmpidarray, 0, pevents, eventids);
            }

            // All unmanaged buffers are freed as soon as the call returns, whatever its result.
            bool retval = LibClientSDK.CSDK_CommandGetEventHistory(m_hNetHandle, pst1, pst2, deviceids, pdevices, eventids, pevents);

            Marshal.FreeHGlobal(pst1);
            Marshal.FreeHGlobal(pst2);

            if (pdevices != IntPtr.Zero)
                Marshal.FreeHGlobal(pdevices);

            if(pevents != IntPtr.Zero)
                Marshal.FreeHGlobal(pevents);

            return retval;
        }

        /// <summary>
        /// Builds a fresh list from the device dictionary on each call: Value is the device id,
        /// ValueString the device name, and Extra the detail structure. Order follows the
        /// dictionary's enumeration.
        /// </summary>
        public List<BasicIntegerData> GetDeviceList()
        {
            List<BasicIntegerData> list = new List<BasicIntegerData>();
            foreach (KeyValuePair<int, DeviceDetailData> kp in this.DeviceDataDictionary)
            {
                BasicIntegerData i = new BasicIntegerData();
                i.Value = kp.Key;
                i.ValueString = kp.Value.DeviceDetail.name;
                i.Extra = kp.Value.DeviceDetail;
                list.Add(i);
            }

            return list;
        }

        public bool RequestGetDeviceTime(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetDeviceTime(m_hNetHandle, deviceid);
        }

        /// <summary>
        /// The reply arrives as COMMAND_SETDEVICETIME on CommandCallbackEx and is raised through
        /// ReceiveDeviceTimeResponse.
        /// </summary>
        public bool RequestSetDeviceTime(int deviceid, DateTime time)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            SYSTEMTIME stpTimeStruct = Converter.ConvertDateTimeToSystemTime(time);
            return LibClientSDK.CSDK_CommandSetDeviceTime(m_hNetHandle, deviceid, ref stpTimeStruct);
        }

        /// <summary>
        /// The reply arrives as COMMAND_REBOOTDEVICE on CommandCallbackEx and is raised through
        /// ReceiveGeneralResponse.
        /// </summary>
        public bool RequestRebootDevice(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandRebootDevice(m_hNetHandle, deviceid);
        }

        public bool RequestRefreshDevice(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandRefreshDevice(m_hNetHandle, deviceid);
        }

        /// <summary>
        /// The reply delivers one byte per status entry through ReceiveCameraStatusResponse. The Ex
        /// variant below delivers ints instead, on a background task.
        /// </summary>
        public bool RequestCurrentCameraStatus(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetCameraStatus(m_hNetHandle, deviceid);
        }

        public bool RequestCurrentCameraStatusEx(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetCameraStatusEx(m_hNetHandle, deviceid);
        }

        /// <summary>
        /// The reply delivers one byte per status entry through ReceiveSensorStatusResponse, on the
        /// SDK callback thread.
        /// </summary>
        public bool RequestCurrentSensorStatus(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetSensorStatus(m_hNetHandle, deviceid);
        }
        public bool RequestSystemInfo(int deviceid)
        {
            if (m_hNetHandle == IntPtr.Zero)
                return false;

            return LibClientSDK.CSDK_CommandGetSystemInfo(m_hNetHandle, deviceid);
        }
        #endregion

        #region 메서드

        /// <summary>
        /// Packs up to four dot-separated numbers into a four-byte unmanaged buffer that the caller
        /// must free. For example, "2.1.5" gives {2,1,5,0}, and "1.2.3.4.5" stops after {1,2,3,4}.
        /// A null or empty string returns IntPtr.Zero, and that pointer is what secure login then
        /// receives.
        /// </summary>
        private IntPtr ConvertProductVersion(string versionstring)
        {
            if (string.IsNullOrEmpty(versionstring))
                return IntPtr.Zero;

            byte[] vary = new byte[4];
            string[] strary = versionstring.Split('.');
            int count = 0;
            foreach(string s in strary)
            {
                vary[count++] = System.Convert.ToByte(s);
                if (count >= vary.Length)
                    break;
            }

            IntPtr ptrversion = Marshal.AllocHGlobal(vary.Length);
            Marshal.Copy(vary, 0, ptrversion, vary.Length);
            return ptrversion;
        }

        /// <summary>
        /// Copies authority, disabled length and result from a plain login reply into the
        /// secure-login form. The license is replaced with an empty ST_LICENSE, since the plain
        /// reply carries none.
        /// </summary>
        private void ConvertLoginInfoToSecureLoginInfo(ref ST_LOGIN_RESP stLoginResp, ref ST_SECURELOGIN_RESP stSecureLoginResp)
        {
            stSecureLoginResp.authority = stLoginResp.authority;
            stSecureLoginResp.disabledlength = stLoginResp.disabledlength;
            stSecureLoginResp.license = new ST_LICENSE();
            stSecureLoginResp.result = stLoginResp.result;
        }

        /// <summary>
        /// Runs on the SDK callback thread at the end of the device list. It notifies subscribers,
        /// clears the group list and requests the groups, then holds the callback thread for 500 ms
        /// before returning.
        /// </summary>
        private void OnEndOfDeviceList()
        {
            if (ServerReadyToReadDeviceList != null)
                ServerReadyToReadDeviceList(this, new EventArgs());

            m_lstDeviceGroup.Clear();
            LibClientSDK.CSDK_CommandGetDeviceGroupList(m_hNetHandle, 0);

            Thread.Sleep(500);
        }

        /// <summary>
        /// Combines a device detail with its earlier login info. Detail with no matching login info
        /// is dropped. Channel details come as subdatacount structures laid end to end, so entry i
        /// is read from subdata plus i times the structure size.
        /// </summary>
        private void MakeDeviceList(ST_DEVICEDETAIL devicedetail, IntPtr subdata, int subdatacount)
        {
            ST_DEVICELOGININFOEX infoex;
            if (!GetDeviceInfoByID(devicedetail.id, out infoex))
                return;

            DeviceDetailData data = new DeviceDetailData(infoex, devicedetail);

            // Sub data

            if (subdata != IntPtr.Zero)
            {
                ST_CHANNELDETAIL st;
                st = new ST_CHANNELDETAIL();
                int structsize = Marshal.SizeOf(st);
                IntPtr ptr;

                for (int i = 0; i < subdatacount; i++)
                {
                    ptr = subdata + structsize * i;
                    st = (ST_CHANNELDETAIL)Marshal.PtrToStructure(ptr, typeof(ST_CHANNELDETAIL));
                    data.AddChannelDetailList(st);
                }
            }

            // Replaces any entry with the same id, so a device reported twice is kept once.
            m_dicDeviceDetailData.AddWithCheckDuplicate(devicedetail.id, data);

            // The device event is raised on a separate task, so the callback thread returns at
            // once. Handlers may run on different threads and in any order across devices.
            Task.Factory.StartNew(new Action<object>(DoAddDeviceList), data);
        }

        // 장비 정보 traversing 하는 과정이 window 메시지 쓰레드와 섞이면서 느려지는 문제를 줄이기 위해.
        private void DoAddDeviceList(object param)
        {
            // Runs on a task started by MakeDeviceList, after the device is already in the
            // dictionary.
            DeviceDetailData data = (DeviceDetailData)param;

            Console.WriteLine("id = {0}, channelcount = {1}, alarmin = {2}, alarmout = {3}", data.DeviceDetail.id, data.DeviceDetail.channelcount, data.DeviceDetail.alarminputcount, data.DeviceDetail.alarmoutputcount);

            if (this.ReceiveDeviceDataEvent != null)
                ReceiveDeviceDataEvent(this, data);


            Console.WriteLine("DoAddDeviceList ################################################### {0}", data.DeviceDetail.id);
        }

        /// <summary>
        /// Builds a group with one item per ST_DEVICEGROUPITEM read from subdata, using the same
        /// end-to-end layout as channel details. When subdata is null, Items is left as
        /// DeviceGroupData sets it. Unlike devices, the group event is raised synchronously on the
        /// callback thread.
        /// </summary>
        private void AddDeviceGroupList(ST_DEVICEGROUPDETAIL devicedetail, IntPtr subdata, int subdatacount)
        {
            DeviceGroupData data = new DeviceGroupData(devicedetail.groupid, devicedetail.groupname);

            if (subdata != IntPtr.Zero)
            {
                DeviceGroupItemDataList itemdatalist = new DeviceGroupItemDataList();

                ST_DEVICEGROUPITEM st;
                st = new ST_DEVICEGROUPITEM();
                int structsize = Marshal.SizeOf(st);
                IntPtr ptr;

                for (int i = 0; i < subdatacount; i++)
                {
                    ptr = subdata + structsize * i;
                    st = (ST_DEVICEGROUPITEM)Marshal.PtrToStructure(ptr, typeof(ST_DEVICEGROUPITEM));
                    DeviceGroupItemData itemdata = new DeviceGroupItemData(st.itemid);
                    itemdatalist.Add(itemdata);
                }

                data.Items = itemdatalist;
            }

            Console.WriteLine("AddDeviceGroupList");
            // add sub data
            m_lstDeviceGroup.Add(data);

            if (this.ReceiveDeviceGroupDataEvent != null)
                ReceiveDeviceGroupDataEvent(this, data);
        }

        /// <summary>
        /// The ready flag is set before the device list is requested, so list replies arriving
        /// right after are accepted. The dictionary is cleared so the list rebuilds it from
        /// scratch.
        /// </summary>
        private void OnEndOfDeviceLoginInfo()
        {
            m_bReadyToGetDeviceList = true;

            m_dicDeviceDetailData.Clear();
            Console.WriteLine("Call CSDK_CommandGetDeviceList **************************************");
            LibClientSDK.CSDK_CommandGetDeviceList(m_hNetHandle, 0);
        }

        private void UpdateDeviceName(int deviceid, int subid, int devicetype, string newname)
        {
        }

        /// <summary>
        /// Called only when the snapshot reply carried image bytes.
        /// </summary>
        private void OnReceiveSnapshot(int eventid, byte[] imagedata)
        {
            if (this.ReceiveSnapshotEvent != null)
            {
                ReceiveSnapshotEvent(this, eventid, imagedata);
            }
        }

        /// <summary>
        /// The raw memo structure is converted to EventMemoData before it is raised.
        /// </summary>
        private void OnEventMemoHistory(ST_EVENTMEMO eventmemo)
        {
            if (this.ReceiveEventMemoHistoryEvent != null)
                this.ReceiveEventMemoHistoryEvent(this, Converter.GetEventMemoData(eventmemo));
        }

        private void OnUpdateEventStatus(ST_EVENTSTATUS eventstatus)
        {
            if (this.ReceiveEventStatusDataEvent != null)
            {
                this.ReceiveEventStatusDataEvent(this, Converter.GetEventStatusData(eventstatus));
            }
        }

        private void OnReceiveUserDetail(ST_USERDETAIL userdetail, byte[] photodata)
        {
        }


        /// <summary>
        /// Marks the item ERROR when the lengths in the header disagree with the sizes of the
        /// buffers actually received. For example, a header datafilelength of 2048 with 1024 bytes
        /// received gives ERROR. The response code passes through unchanged.
        /// </summary>
        private void OnReceiveGetEmapData(int responsecode, ST_EMAPDATA emapdata, IntPtr filedata, int filedatalength, IntPtr imagedata, int imagedatalength)
        {
            //packed->ret == 0 : OK , == 1 : Not exist file, == 2 : Not exist
            ENUM_EVENTHANDLER err = ENUM_EVENTHANDLER.NONE;

            if (emapdata.datafilelength != filedatalength || emapdata.imagefilelength != imagedatalength)
                err = ENUM_EVENTHANDLER.ERROR;

            if (this.ReceiveGetEmapDataEvent != null)
                ReceiveGetEmapDataEvent(this, err, responsecode, emapdata, filedata, imagedata);
        }

        private void OnReceiveGetEmapDataEx(int responsecode, ST_EMAPDATAEX emapdata, IntPtr filedata, int filedatalength, IntPtr imagedata, int imagedatalength)
        {
            //packed->ret == 0 : OK , == 1 : Not exist file, == 2 : Not exist
            ENUM_EVENTHANDLER err = ENUM_EVENTHANDLER.NONE;

            if (emapdata.datafilelength != filedatalength || emapdata.imagefilelength != imagedatalength)
                err = ENUM_EVENTHANDLER.ERROR;

            if (this.ReceiveGetEmapDataExEvent != null)
                ReceiveGetEmapDataExEvent(this, err, responsecode, emapdata, filedata, imagedata);
        }

        /// <summary>
        /// UPDATENEW is chosen first, then overridden by ERROR on a length mismatch or a positive
        /// response code. For a new map with code 0 and matching lengths the result is UPDATENEW.
        /// With code 2 it is ERROR, and the new-map flag is still cleared.
        /// </summary>
        private void OnReceiveSetEmapData(int responsecode, ST_EMAPDATA emapdata, IntPtr filedata, int filedatalength, IntPtr imagedata, int imagedatalength)
        {
            ENUM_EVENTHANDLER err = ENUM_EVENTHANDLER.NONE;

            if (m_bNeedToGetResultForNewEMap)
            {
                err = ENUM_EVENTHANDLER.UPDATENEW;
                m_bNeedToGetResultForNewEMap = false;
            }

            if (emapdata.datafilelength != filedatalength || emapdata.imagefilelength != imagedatalength)
                err = ENUM_EVENTHANDLER.ERROR;
            else if (responsecode > 0)
                err = ENUM_EVENTHANDLER.ERROR;

            if (this.ReceiveSetEmapDataEvent != null)
                ReceiveSetEmapDataEvent(this, err, responsecode, emapdata, filedata, imagedata);
        }

        private void OnReceiveSetEmapDataEx(int responsecode, ST_EMAPDATAEX emapdata, IntPtr filedata, int filedatalength, IntPtr imagedata, int imagedatalength)
        {
            ENUM_EVENTHANDLER err = ENUM_EVENTHANDLER.NONE;

            if (m_bNeedToGetResultForNewEMap)
            {
                err = ENUM_EVENTHANDLER.UPDATENEW;
                m_bNeedToGetResultForNewEMap = false;
            }

            if (emapdata.datafilelength != filedatalength || emapdata.imagefilelength != imagedatalength)
                err = ENUM_EVENTHANDLER.ERROR;
            else if (responsecode > 0)
                err = ENUM_EVENTHANDLER.ERROR;

            if (this.ReceiveSetEmapDataExEvent != null)
                ReceiveSetEmapDataExEvent(this, err, responsecode, emapdata, filedata, imagedata);
        }

        /// <summary>
        /// The end marker carries a default structure and null pointers, so handlers must check for
        /// ENDOFDATA before reading the payload.
        /// </summary>
        private void OnEndOfEmapData()
        {
            if (this.ReceiveGetEmapDataEvent != null)
                ReceiveGetEmapDataEvent(this, ENUM_EVENTHANDLER.ENDOFDATA, 0, new ST_EMAPDATA(), IntPtr.Zero, IntPtr.Zero);
        }

        private void OnEndOfEmapDataEx()
        {
            if (this.ReceiveGetEmapDataExEvent != null)
                ReceiveGetEmapDataExEvent(this, ENUM_EVENTHANDLER.ENDOFDATA, 0, new ST_EMAPDATAEX(), IntPtr.Zero, IntPtr.Zero);
        }


        /// <summary>
        /// A SYSTEMTIME that fails to convert yields default(DateTime) through GetValueOrDefault.
        /// The raw int command and code are cast to their enums for the handler.
        /// </summary>
        private void OnReceiveDeviceTime(int command, int responsecode, ST_DEVICETIME devicetime)
        {
            if (this.ReceiveDeviceTimeResponse != null)
            {
                DateTime time = Converter.ConvertSystemTimeToDateTime(devicetime.time).GetValueOrDefault();
                ENUM_COMMAND cmd = (ENUM_COMMAND)command;
                ENUM_RESPONSECODE rsp = (ENUM_RESPONSECODE)responsecode;
                ReceiveDeviceTimeResponse(this, cmd, rsp, devicetime.deviceid, time);
            }
        }

        /// <summary>
        /// requestedid is the device id that CommandCallbackEx read from the reply.
        /// </summary>
        private void OnReceiveGeneralResponse(int command, int responsecode, int requestedid)
        {
            if (this.ReceiveGeneralResponse != null)
            {
                ENUM_COMMAND cmd = (ENUM_COMMAND)command;
                ENUM_RESPONSECODE rsp = (ENUM_RESPONSECODE)responsecode;
                ReceiveGeneralResponse(this, cmd, rsp, requestedid);
            }
        }

        /// <summary>
        /// The status bytes are copied even when nobody subscribes, one byte per subdatacount.
        /// </summary>
        private void OnReceiveCameraStatus(int command, int responsecode, int deviceid, IntPtr subdata, int subdatacount)
        {
            byte[] status = new byte[subdatacount];
            Marshal.Copy(subdata, status, 0, subdatacount);
            if (this.ReceiveCameraStatusResponse != null)
            {
                ENUM_COMMAND cmd = (ENUM_COMMAND)command;
                ENUM_RESPONSECODE rsp = (ENUM_RESPONSECODE)responsecode;
                ReceiveCameraStatusResponse(this, cmd, rsp, deviceid, status);
            }
        }

        /// <summary>
        /// Bundles the camera-status values so they can travel to a task as its single state
        /// object.
        /// </summary>
        private struct ST_ASYNCPARAM
        {
            public int deviceid;
            public int[] statusarray;
            public ENUM_COMMAND command;
            public ENUM_RESPONSECODE responsecode;
        }

        /// <summary>
        /// subdatacount counts bytes, so the array holds subdatacount / 4 ints; 16 bytes give 4
        /// ints, and 18 bytes also give 4. The event is raised on a new task, off the SDK callback
        /// thread.
        /// </summary>
        private void OnReceiveCameraStatusEx(int command, int responsecode, int deviceid, IntPtr subdata, int subdatacount)
        {
            int[] status = new int[subdatacount/4];
            Marshal.Copy(subdata, status, 0, status.Length);

            ST_ASYNCPARAM param = new ST_ASYNCPARAM();
            param.deviceid = deviceid;
            param.statusarray = status;
            param.command = (ENUM_COMMAND)command;
            param.responsecode = (ENUM_RESPONSECODE)responsecode;

            Task task = new Task(new Action<object>(AsyncReceiveCameraStautsEx), param);
            task.Start();
        }

        /// <summary>
        /// The device's support value travels in the optional value argument of
        /// ReceiveGeneralResponse, with the device id as requestid.
        /// </summary>
        private void OnReceiveDeviceSupport(int command, int responsecode, int deviceid, int supportvalue)
        {
            if (this.ReceiveGeneralResponse != null)
            {
                ENUM_RESPONSECODE rsp = (ENUM_RESPONSECODE)responsecode;
                ReceiveGeneralResponse(this, ENUM_COMMAND.COMMAND_GETSUPPORTED, rsp, deviceid, supportvalue);
            }
        }

        private void OnReceiveSystemInfo(int responsecode, ST_SYSTEMINFORMATION sysinfo)
        {
            if (this.ReceiveSystemInfoResponse != null)
            {
                ENUM_RESPONSECODE rsp = (ENUM_RESPONSECODE)responsecode;
                ReceiveSystemInfoResponse(this, ENUM_COMMAND.COMMAND_GETSUPPORTED, rsp, sysinfo);
            }
        }

        /// <summary>
        /// Runs on the task started by OnReceiveCameraStatusEx and unpacks the boxed parameter
        /// structure.
        /// </summary>
        private void AsyncReceiveCameraStautsEx(object param)
        {
            ST_ASYNCPARAM p = (ST_ASYNCPARAM)param;
            if (this.ReceiveCameraStatusResponseEx != null)
            {
                ReceiveCameraStatusResponseEx(this, p.command, p.responsecode, p.deviceid, p.statusarray);
            }
        }

        /// <summary>
        /// Copies one byte per subdatacount entry, then raises the event synchronously.
        /// </summary>
        private void OnReceiveSensorStatus(int command, int responsecode, int deviceid, IntPtr subdata, int subdatacount)
        {
            byte[] status = new byte[subdatacount];
            Marshal.Copy(subdata, status, 0, subdatacount);
            if (this.ReceiveSensorStatusResponse != null)
            {
                ENUM_COMMAND cmd = (ENUM_COMMAND)command;
                ENUM_RESPONSECODE rsp = (ENUM_RESPONSECODE)responsecode;
                ReceiveSensorStatusResponse(this, cmd, rsp, deviceid, status);
            }
        }

        /// <summary>
        /// Adds the device name, item name and readable type, action, time and description strings,
        /// then queues the result. m_EventAction exists here because only StartEventListener
        /// connects the event socket that delivers these, and it creates the action before
        /// connecting.
        /// </summary>
        private void OnEventArrived(ST_EVENTDATA eventdata)
        {
            ST_EVENTDATAEX exeventdata = new ST_EVENTDATAEX();
            exeventdata.eventdata = eventdata;
            exeventdata.sitename = m_dicDeviceDetailData.GetItemName(eventdata.deviceid);
            exeventdata.itemname = m_dicDeviceDetailData.GetItemName(eventdata.deviceid, eventdata.channel, eventdata.ioindex);
            exeventdata.eventtypestring = Converter.GetEventTypeString(eventdata.eventtype);
            exeventdata.eventactionstring = Converter.GetEventActionString(eventdata.eventaction);
            exeventdata.eventtimestring = Utils.ConvertSystemTimeToString(eventdata.eventtime);
            exeventdata.descriptionstring = eventdata.description;

            m_EventAction.AddEventQueue(exeventdata);
        }

        private void OnEndofEventHistory()
        {
            if (this.EndOfEventHistory != null)
                this.EndOfEventHistory(this, new EventArgs());
        }

        private void OnEventHistoryHasMore()
        {
            if (this.EventHistoryHasMore != null)
                this.EventHistoryHasMore(this, new EventArgs());
        }

        private void OnEventHistoryArrived(ST_EVENTDATA eventdata)
        {
            // 동기적으로 데이터를 받으므로 성능상 큐에서 처리해서는 안됨
            ST_EVENTDATAEX exeventdata = new ST_EVENTDATAEX();
            // Names and strings are filled the same way as for live events, then turned straight
            // into EventData.
            exeventdata.eventdata = eventdata;
            exeventdata.sitename = m_dicDeviceDetailData.GetItemName(eventdata.deviceid);
            exeventdata.itemname = m_dicDeviceDetailData.GetItemName(eventdata.deviceid, eventdata.channel, eventdata.ioindex);
            exeventdata.eventtypestring = Converter.GetEventTypeString(eventdata.eventtype);
            exeventdata.eventactionstring = Converter.GetEventActionString(eventdata.eventaction);
            exeventdata.eventtimestring = Utils.ConvertSystemTimeToString(eventdata.eventtime);
            exeventdata.descriptionstring = eventdata.description;

            EventData evt = Converter.GetEventData(exeventdata);
            if (this.ReceiveEventHistoryData != null)
                this.ReceiveEventHistoryData(evt);
        }

        /// <summary>
        /// Called on LoginServer's thread. The success event itself runs on a pool thread.
        /// </summary>
        private void OnLoggedIn()
        {
            // Event를 Task로 실행시킴으로써 장비 정보 읽기가 모두 끝난 후 이벤트가 전달되도록 수정
            // 클라이언트에서 JalveVanClientManage가 Non-Ui thread에서 생성되므로 window 메시지 처리 오류 방지를 위해서
            Task.Factory.StartNew(() =>
            {
                if (this.ServerLoginSuccessEvent != null)
                    ServerLoginSuccessEvent(this, new EventArgs());
            });
        }

        /// <summary>
        /// The flag is cleared synchronously, before the task is queued, so a disconnect that
        /// arrives next is handled again by OnServerDisconnected.
        /// </summary>
        private void OnServerConnected()
        {
            // Event를 Task로 실행시킴으로써 장비 정보 읽기가 모두 끝난 후 이벤트가 전달되도록 수정
            // 클라이언트에서 JalveVanClientManage가 Non-Ui thread에서 생성되므로 window 메시지 처리 오류 방지를 위해서
            m_bDisconnectFlag = false;
            Task.Factory.StartNew(() =>
            {
                if (this.ServerConnectedEvent != null)
                    ServerConnectedEvent(this, new EventArgs());
            });
        }

        /// <summary>
        /// The flag makes this fire once per disconnect episode. A second
        /// COMMAND_SERVERDISCONNECTED is ignored until OnServerConnected or a successful reconnect
        /// clears it. Setting the flag also arms the reconnect timer when TryReconnection is on.
        /// </summary>
        private void OnServerDisconnected()
        {
            if (!m_bDisconnectFlag)
            {
                m_bDisconnectFlag = true;
                
                CommandServerState = ENUM_SERVERSTATE.DISCONNECTED;
                EventServerState = ENUM_SERVERSTATE.DISCONNECTED;

                // Event를 Task로 실행시킴으로써 장비 정보 읽기가 모두 끝난 후 이벤트가 전달되도록 수정
                // 클라이언트에서 JalveVanClientManage가 Non-Ui thread에서 생성되므로 window 메시지 처리 오류 방지를 위해서
                Task.Factory.StartNew(() =>
                {
                    if (this.ServerDisconnectedEvent != null)
                        ServerDisconnectedEvent(this, new EventArgs());
                });
            }
        }

        /// <summary>
        /// Reconnects with login details passed as a boxed ST_LOGININFORMATION state object. It
        /// applies the same flag and closing checks as the timer path.
        /// </summary>
        private void AsyncReconnectServer(object param)
        {

            Console.WriteLine("AsyncReconnectServer");
            ST_LOGININFORMATION info = (ST_LOGININFORMATION)param;

            if (!m_bDisconnectFlag)
                return;

            if (m_bClosing)
                return;

            Task.Delay(1000);

            ENUM_LOGINERROR error;
            if (LoginServer(info.serveraddress, info.port1, info.port2, info.port3, info.loginid, info.password, info.apptype, out error))
            {
                m_bDisconnectFlag = false;
            }
        }

        /// <summary>
        /// The timer is stopped while LoginServer blocks, which can take up to 10 s, so ticks
        /// cannot pile up and start overlapping logins. It restarts afterwards. When the retry
        /// fails, LoginServer itself sets the disconnect flag again, so the next tick retries.
        /// </summary>
        private void OnReconnectTimedEvent(Object source, ElapsedEventArgs e)
        {
            if (!this.TryReconnection)
                return;

            if (!m_bDisconnectFlag)
                return;

            if (m_bClosing)
                return;

            m_tmReconnectTimer.Stop();

            ENUM_LOGINERROR error;
            if (LoginServer(m_TempLoginInfo.serveraddress, m_TempLoginInfo.port1, m_TempLoginInfo.port2, m_TempLoginInfo.port3, m_TempLoginInfo.loginid, m_TempLoginInfo.password, m_TempLoginInfo.apptype, out error))
            {
                m_bDisconnectFlag = false;
            }

            m_tmReconnectTimer.Start();
        }

        #endregion

        #region 콜백

        /// <summary>
        /// Called by the SDK on its own thread for each command-socket message, and dispatched on
        /// the command id. Commands without a case are ignored. Each payload is copied into a
        /// managed structure with Marshal.PtrToStructure before it is used.
        /// </summary>
        public void CommandCallback(IntPtr ctx, IntPtr handle, int command, IntPtr data, int length, IntPtr subdata, int subdatacount)
        {
            switch (command)
            {
                case (int)ENUM_COMMAND.COMMAND_SERVERBUSY:
                    Console.WriteLine("COMMAND_SERVERBUSY");
                    // A busy server answers with this instead of a login reply. It records BUSY
                    // and wakes the blocked LoginServer.
                    m_LoginInfo.status = ENUM_LOGINSTATUS.BUSY;
                    m_waitHandle.Set();
                    break;
                case (int)ENUM_COMMAND.COMMAND_SERVERCONNECTED:
                    Console.WriteLine("COMMAND_SERVERCONNECTED");
                    OnServerConnected();
                    break;
                case (int)ENUM_COMMAND.COMMAND_SERVERDISCONNECTED:
                    Console.WriteLine("COMMAND_SERVERDISCONNECTED");
                    OnServerDisconnected();
                    break;
                case (int)ENUM_COMMAND.COMMAND_SERVERERROR:
                    Console.WriteLine("COMMAND_SERVERERROR");
                    break;
                case (int)ENUM_COMMAND.COMMAND_LOGIN:
                    // The plain login reply is converted into the secure-login form, so the
                    // success test below is the same as for COMMAND_SECURELOGIN.
                    ST_LOGIN_RESP login_resp = (ST_LOGIN_RESP)Marshal.PtrToStructure(data, typeof(ST_LOGIN_RESP));

                    ConvertLoginInfoToSecureLoginInfo(ref login_resp, ref m_SecureLoginResult);

                   if (m_SecureLoginResult.result == (int)ENUM_LOGINRESULT.LOGINRESULT_SUCCESS)
                    {
                        Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                        LibClientSDK.GetAuthorityValue(m_SecureLoginResult.authority.value, ENUM_AUTHORITYINDEX.liveview);
                        m_LoginInfo.logintime = DateTime.Now;
                        m_LoginInfo.username = m_LoginInfo.loginid;
                        m_LoginInfo.status = ENUM_LOGINSTATUS.SUCCESS;
                    }
                    else
                    {
                        m_LoginInfo.status = ENUM_LOGINSTATUS.FAIL;
                    }
                    Console.WriteLine("SET EVENT .... !!!");
                    // Wakes LoginServer only after status, time and user name have been written.
                    m_waitHandle.Set();
                    break;

                //**************************** 로그인 정보 조회 (장비) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICELIST:
                    Console.WriteLine("COMMAND_GETDEVICELIST");
                    // Device detail that arrives before device login info has ended is dropped,
                    // because MakeDeviceList could not match it anyway.
                    if(!m_bReadyToGetDeviceList)
                    {
                        Console.WriteLine("Not Ready !!!!!");
                        break;
                    }

                    // A zero-length reply ends the list and starts the group request.
                    if (length == 0)
                    {
                        OnEndOfDeviceList();
                        break;
                    }

                    ST_DEVICEDETAIL st_device = (ST_DEVICEDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEDETAIL));
                    // Measures how long one device's channels take to process, for the log line
                    // below.
                    int anTickCount = Environment.TickCount; 
                    MakeDeviceList(st_device, subdata, subdatacount);
                    Console.WriteLine("Load channel time : {0}", Environment.TickCount - anTickCount);
                    break;

                //**************************** 로그인 정보 조회 (장비 그룹) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICEGROUPLIST:
                    Console.WriteLine("COMMAND_GETDEVICEGROUPLIST");
                    if (!m_bReadyToGetDeviceList)
                    {
                        Console.WriteLine("Not Ready !!!!!");
                        break;
                    }

                    // A zero-length group reply ends the groups silently; no event marks the end
                    // of the group list.
                    if (length == 0)
                    {
                        break;
                    }
                    else
                    {
                        ST_DEVICEGROUPDETAIL st_devicegroup = (ST_DEVICEGROUPDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEGROUPDETAIL));
                        AddDeviceGroupList(st_devicegroup, subdata, subdatacount);
                    }
                    break;

                //**************************** 로그인 정보 조회 (Device info) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICEINFO:
                    Console.WriteLine("COMMAND_GETDEVICEINFO");
                    // A zero-length reply ends device login info and triggers the device-list
                    // request.
                    if (length == 0)
                    {
                        Console.WriteLine("COMMAND_GETDEVICEINFO : End of data");
                        OnEndOfDeviceLoginInfo();
                        break;
                    }
                    ST_DEVICELOGININFO info = (ST_DEVICELOGININFO)Marshal.PtrToStructure(data, typeof(ST_DEVICELOGININFO));
                    ST_DEVICELOGININFOEX infoex = new ST_DEVICELOGININFOEX();
                    // Every device gets 1024 default channel names, where index i holds "Cam" plus
                    // i+1. For example, index 0 is "Cam1" and index 1023 is "Cam1024".
                    infoex.channelnames = new string[1024];
                    for (int i = 0; i < infoex.channelnames.Length; i++)
                    {
                        infoex.channelnames[i] = "Cam" + (i + 1).ToString();
                    }
                    infoex.deviceinfo = info;
                    Console.WriteLine("id = {0}, user = {1}, address = {2}", infoex.deviceinfo.id, infoex.deviceinfo.username, infoex.deviceinfo.address);
                    // Appended without a duplicate check; GetDeviceInfoByID returns the first
                    // entry with a given id.
                    m_lstDeviceInfo.Add(infoex);
                    break;

                case (int)ENUM_COMMAND.COMMAND_UPDATEDEVICENAME:
                    Console.WriteLine("COMMAND_UPDATECAMERANAME");
                    ST_DEVICENAME cam = (ST_DEVICENAME)Marshal.PtrToStructure(data, typeof(ST_DEVICENAME));
                    Console.WriteLine("deviceid = {0}, subid = {1}, type = {2}, name = {3}", cam.id, cam.subid, cam.type, cam.name);
                    UpdateDeviceName(cam.id, cam.subid, cam.type, cam.name);
                    break;

                //****************************  (Event snapshot image data) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETEVENTSNAPSHOT:
                    // The image bytes follow in subdata, and the event is raised only when there
                    // is at least one byte.
                    ST_SNAPSHOT snapshot = (ST_SNAPSHOT)Marshal.PtrToStructure(data, typeof(ST_SNAPSHOT));
                    byte[] imagedata = new byte[subdatacount];
                    if (subdatacount > 0)
                    {
                        Marshal.Copy(subdata, imagedata, 0, subdatacount);
                        OnReceiveSnapshot(snapshot.eventid, imagedata);
                    }
                    break;

                //**************************** 이벤트 메모 응답 ******************************/

                case (int)ENUM_COMMAND.COMMAND_SAVEEVENTMEMO:
                    // The first int of the reply is the result that SaveEventMemo tests against
                    // zero.
                    m_nResponseResult = Marshal.ReadInt32(data, 0);

                    m_waitHandle.Set();
                    break;

                //**************************** 이벤트 메모 매모 이력 리스트 ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETEVENTMEMOHISTORY:

                    // Every reply signals the shared wait handle. The result is 1 for an entry and
                    // 0 for the empty end reply, and only entries are converted and raised.
                    if (length == 0)
                    {
                        m_nResponseResult = 0;
                    }
                    else
                    {
                        m_nResponseResult = 1;
                    }

                    m_waitHandle.Set();

                    if (length != 0)
                    {
                        ST_EVENTMEMO memo = (ST_EVENTMEMO)Marshal.PtrToStructure(data, typeof(ST_EVENTMEMO));
                        OnEventMemoHistory(memo);
                    }
                    break;

                //**************************** 새로 실시간 발생한 이벤트 상태 정보 ******************************/

                case (int)ENUM_COMMAND.COMMAND_UPDATEEVENTSTATUS:
                    // Status updates for live events are raised directly, without the EventAction
                    // queue.
                    ST_EVENTSTATUS eventstatus = (ST_EVENTSTATUS)Marshal.PtrToStructure(data, typeof(ST_EVENTSTATUS));
                    OnUpdateEventStatus(eventstatus);
                    break;
            }
        }

        /// <summary>
        /// The extended callback used after InitializeEx. Besides the cases CommandCallback
        /// handles, it carries a response code and up to three sub-buffers, which the e-map cases
        /// use for file and image data.
        /// </summary>
        public void CommandCallbackEx(IntPtr ctx, IntPtr handle, int command, int response, int responsecode, IntPtr data, int length, IntPtr subdata, int subdatacount, IntPtr subdata2, int subdatacount2, IntPtr subdata3, int subdatacount3)
        {
            switch (command)
            {
                case (int)ENUM_COMMAND.COMMAND_SERVERBUSY:
                    Console.WriteLine("COMMAND_SERVERBUSY");
                    m_LoginInfo.status = ENUM_LOGINSTATUS.BUSY;
                    m_waitHandle.Set();
                    break;
                case (int)ENUM_COMMAND.COMMAND_SERVERCONNECTED:
                    Console.WriteLine("COMMAND_SERVERCONNECTED");
                    OnServerConnected();
                    break;
                case (int)ENUM_COMMAND.COMMAND_SERVERDISCONNECTED:
                    Console.WriteLine("COMMAND_SERVERDISCONNECTED");
                    OnServerDisconnected();
                    break;
                case (int)ENUM_COMMAND.COMMAND_SERVERERROR:
                    Console.WriteLine("COMMAND_SERVERERROR");
                    break;
                case (int)ENUM_COMMAND.COMMAND_LOGIN:
                    ST_LOGIN_RESP login_resp = (ST_LOGIN_RESP)Marshal.PtrToStructure(data, typeof(ST_LOGIN_RESP));

                    ConvertLoginInfoToSecureLoginInfo(ref login_resp, ref m_SecureLoginResult);

                   if (m_SecureLoginResult.result == (int)ENUM_LOGINRESULT.LOGINRESULT_SUCCESS)
                    {
                        Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                       LibClientSDK.GetAuthorityValue(m_SecureLoginResult.authority.value, ENUM_AUTHORITYINDEX.liveview);
                        m_LoginInfo.logintime = DateTime.Now;
                        m_LoginInfo.username = m_LoginInfo.loginid;
                        m_LoginInfo.status = ENUM_LOGINSTATUS.SUCCESS;
                    }
                    else
                    {
                        m_LoginInfo.status = ENUM_LOGINSTATUS.FAIL;
                    }
                    Console.WriteLine("SET EVENT .... !!!");
                    m_waitHandle.Set();
                    break;

                // Secure-login replies are read directly into m_SecureLoginResult, with no
                // conversion step.
                case (int)ENUM_COMMAND.COMMAND_SECURELOGIN:
                    
                    m_SecureLoginResult = (ST_SECURELOGIN_RESP)Marshal.PtrToStructure(data,typeof(ST_SECURELOGIN_RESP));
                    if (m_SecureLoginResult.result == (int)ENUM_LOGINRESULT.LOGINRESULT_SUCCESS)
                    {
                        Console.WriteLine("COMMAND_LOGIN SUCCESS!!!");
                        LibClientSDK.GetAuthorityValue(m_SecureLoginResult.authority.value, ENUM_AUTHORITYINDEX.liveview);
                        m_LoginInfo.logintime = DateTime.Now;
                        m_LoginInfo.username = m_LoginInfo.loginid;
                        m_LoginInfo.status = ENUM_LOGINSTATUS.SUCCESS;
                        Console.WriteLine("SET EVENT .... !!!");
                    }
                    else
                    {
                        m_LoginInfo.status = ENUM_LOGINSTATUS.FAIL;
                    }
                    m_waitHandle.Set();
                    break;

                //**************************** 로그인 정보 조회 (장비) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICELIST:
                    Console.WriteLine("COMMAND_GETDEVICELIST");
                    if(!m_bReadyToGetDeviceList)
                    {
                        Console.WriteLine("Not Ready !!!!!");
                        break;
                    }

                    if (length == 0)
                    {
                        OnEndOfDeviceList();
                        break;
                    }

                    ST_DEVICEDETAIL st_device = (ST_DEVICEDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEDETAIL));
                    int anTickCount = Environment.TickCount;
                    MakeDeviceList(st_device, subdata, subdatacount);
                    Console.WriteLine("Load channel time : {0}", Environment.TickCount - anTickCount);
                    break;

                //**************************** 로그인 정보 조회 (장비 그룹) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICEGROUPLIST:
                    Console.WriteLine("COMMAND_GETDEVICEGROUPLIST");
                    if (!m_bReadyToGetDeviceList)
                    {
                        Console.WriteLine("Not Ready !!!!!");
                        break;
                    }

                    if (length == 0)
                    {
                        break;
                    }
                    else
                    {
                        ST_DEVICEGROUPDETAIL st_devicegroup = (ST_DEVICEGROUPDETAIL)Marshal.PtrToStructure(data, typeof(ST_DEVICEGROUPDETAIL));
                        AddDeviceGroupList(st_devicegroup, subdata, subdatacount);
                    }
                    break;

                //**************************** 로그인 정보 조회 (Device info) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICEINFO:
                // Plain and secure device-info replies share one handler, so
                // RequestInitialInformation's secure request fills the same list.
                case (int)ENUM_COMMAND.COMMAND_SECUREGETDEVICEINFO:
                    Console.WriteLine("COMMAND_GETDEVICEINFO");
                    if (length == 0)
                    {
                        Console.WriteLine("COMMAND_GETDEVICEINFO : End of data");
                        OnEndOfDeviceLoginInfo();
                        break;
                    }
                    ST_DEVICELOGININFO info = (ST_DEVICELOGININFO)Marshal.PtrToStructure(data, typeof(ST_DEVICELOGININFO));
                    ST_DEVICELOGININFOEX infoex = new ST_DEVICELOGININFOEX();
                    infoex.channelnames = new string[1024];
                    for (int i = 0; i < infoex.channelnames.Length; i++)
                    {
                        infoex.channelnames[i] = "Cam" + (i + 1).ToString();
                    }
                    infoex.deviceinfo = info;
                    Console.WriteLine("id = {0}, user = {1}, address = {2}", infoex.deviceinfo.id, infoex.deviceinfo.username, infoex.deviceinfo.address);
                    m_lstDeviceInfo.Add(infoex);
                    break;

                case (int)ENUM_COMMAND.COMMAND_UPDATEDEVICENAME:
                    Console.WriteLine("COMMAND_UPDATECAMERANAME");
                    ST_DEVICENAME cam = (ST_DEVICENAME)Marshal.PtrToStructure(data, typeof(ST_DEVICENAME));
                    Console.WriteLine("deviceid = {0}, subid = {1}, type = {2}, name = {3}", cam.id, cam.subid, cam.type, cam.name);
                    UpdateDeviceName(cam.id, cam.subid, cam.type, cam.name);
                    break;

                //**************************** 로그인정보 보조 (Event snapshot image data) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETEVENTSNAPSHOT:
                    ST_SNAPSHOT snapshot = (ST_SNAPSHOT)Marshal.PtrToStructure(data, typeof(ST_SNAPSHOT));
                    byte[] imagedata = new byte[subdatacount];
                    if (subdatacount > 0)
                    {
                        Marshal.Copy(subdata, imagedata, 0, subdatacount);
                        OnReceiveSnapshot(snapshot.eventid, imagedata);
                    }
                    break;

                //**************************** 이벤트 메모 응답 ******************************/

                case (int)ENUM_COMMAND.COMMAND_SAVEEVENTMEMO:
                    m_nResponseResult = Marshal.ReadInt32(data, 0);

                    m_waitHandle.Set();
                    break;

                //**************************** 이벤트 메모 매모 이력 리스트 ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETEVENTMEMOHISTORY:

                    if (length == 0)
                    {
                        m_nResponseResult = 0;
                    }
                    else
                    {
                        m_nResponseResult = 1;
                    }

                    m_waitHandle.Set();

                    if (length != 0)
                    {
                        ST_EVENTMEMO memo = (ST_EVENTMEMO)Marshal.PtrToStructure(data, typeof(ST_EVENTMEMO));
                        OnEventMemoHistory(memo);
                    }
                    break;

                //**************************** 새로 실시간 발생한 이벤트 상태 정보 ******************************/

                case (int)ENUM_COMMAND.COMMAND_UPDATEEVENTSTATUS:
                    ST_EVENTSTATUS eventstatus = (ST_EVENTSTATUS)Marshal.PtrToStructure(data, typeof(ST_EVENTSTATUS));
                    OnUpdateEventStatus(eventstatus);
                    break;

                //**************************** Emap 정보 (Get) ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETEMAP:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETEMAP ] **************************************"); 
                    // A zero-length reply ends the e-map list with an ENDOFDATA event.
                    if (length == 0)
                    {
                        OnEndOfEmapData();
                        break;
                    }

                    ST_EMAPDATA stEmap = (ST_EMAPDATA)Marshal.PtrToStructure(data, typeof(ST_EMAPDATA));
                    // subdata holds the data file and subdata2 the image. Their counts are checked
                    // against the header lengths in OnReceiveGetEmapData.
                    OnReceiveGetEmapData(responsecode, stEmap, subdata, subdatacount, subdata2, subdatacount2);
                    break;

                case (int)ENUM_COMMAND.COMMAND_GETEMAPEX:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETEMAPEX ] **************************************"); 
                    if (length == 0)
                    {
                        OnEndOfEmapDataEx();
                        break;
                    }

                    ST_EMAPDATAEX stEmap2 = (ST_EMAPDATAEX)Marshal.PtrToStructure(data, typeof(ST_EMAPDATAEX));
                    OnReceiveGetEmapDataEx(responsecode, stEmap2, subdata, subdatacount, subdata2, subdatacount2);
                    break;

                //**************************** Emap 정보 (Set) ******************************/

                case (int)ENUM_COMMAND.COMMAND_SETEMAP:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_SETEMAP ] **************************************"); 
                    // Set replies have no zero-length end marker; each one is parsed and raised.
                    ST_EMAPDATA stNewEmap = (ST_EMAPDATA)Marshal.PtrToStructure(data, typeof(ST_EMAPDATA));
                    OnReceiveSetEmapData(responsecode, stNewEmap, subdata, subdatacount, subdata2, subdatacount2);
                    break;

                case (int)ENUM_COMMAND.COMMAND_SETEMAPEX:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_SETEMAPEX ] **************************************"); 
                    ST_EMAPDATAEX stNewEmap2 = (ST_EMAPDATAEX)Marshal.PtrToStructure(data, typeof(ST_EMAPDATAEX));
                    OnReceiveSetEmapDataEx(responsecode, stNewEmap2, subdata, subdatacount, subdata2, subdatacount2);
                    break;

                //**************************** get device time ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETDEVICETIME:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETDEVICETIME ] **************************************"); 
                    ST_DEVICETIME gettime = (ST_DEVICETIME)Marshal.PtrToStructure(data, typeof(ST_DEVICETIME));
                    OnReceiveDeviceTime(command, responsecode, gettime);
                    break;

                //**************************** set device time ******************************/

                case (int)ENUM_COMMAND.COMMAND_SETDEVICETIME:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_SETDEVICETIME ] **************************************"); 
                    ST_DEVICETIME settime = (ST_DEVICETIME)Marshal.PtrToStructure(data, typeof(ST_DEVICETIME));
                    OnReceiveDeviceTime(command, responsecode, settime);
                    break;

                //**************************** reboot/refresh device ******************************/

                case (int)ENUM_COMMAND.COMMAND_REBOOTDEVICE:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETDEVICETIME ] **************************************");
                    // The device id is carried in the pointer value of subdata itself, not in
                    // memory it points to.
                    int deviceid = subdata.ToInt32();
                    OnReceiveGeneralResponse(command, responsecode, deviceid);
                    break;

                //**************************** get current camera status ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETCAMERASTATUS:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETCAMERASTATUS ] **************************************");
                    // The device id is the first int of the data, and the status entries follow in
                    // subdata.
                    int camdeviceid = (int)Marshal.PtrToStructure(data, typeof(int));
                    OnReceiveCameraStatus(command, responsecode, camdeviceid, subdata, subdatacount);
                    break;

                //**************************** get current camera status ex ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETCAMERASTATUSEX:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETCAMERASTATUSEX ] **************************************");
                    int camdeviceidex = (int)Marshal.PtrToStructure(data, typeof(int));
                    OnReceiveCameraStatusEx(command, responsecode, camdeviceidex, subdata, subdatacount);
                    break;

                //**************************** get current sensor status ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETSENSORSTATUS:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETSENSORSTATUS ] **************************************");
                    int senseddeviceid = (int)Marshal.PtrToStructure(data, typeof(int));
                    OnReceiveSensorStatus(command, responsecode, senseddeviceid, subdata, subdatacount);
                    break;

                //**************************** get device support ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETSUPPORTED:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETSUPPORTED ] **************************************");
                    // Requires exactly four bytes of data and four of sub-data; for example, a
                    // reply with length 8 is dropped without raising anything.
                    if (length != 4 || subdatacount != 4)
                        break;
                    int supdeviceid = (int)Marshal.PtrToStructure(data, typeof(int));
                    int supportvalue = (int)Marshal.PtrToStructure(subdata, typeof(int));
                    OnReceiveDeviceSupport(command, responsecode, supdeviceid, supportvalue);
                    break;

                //**************************** get system information ******************************/

                case (int)ENUM_COMMAND.COMMAND_GETSYSTEMINFO:
                    Console.WriteLine("[ ENUM_COMMAND.COMMAND_GETSYSTEMINFO ] **************************************");
                    // Any exception from marshalling or from a subscriber is caught here, so it
                    // never propagates back into the native caller.
                    try
                    {
                        ST_SYSTEMINFORMATION sysinfo = (ST_SYSTEMINFORMATION)Marshal.PtrToStructure(data, typeof(ST_SYSTEMINFORMATION));
                        OnReceiveSystemInfo(responsecode, sysinfo);
                    }
                    catch
                    {}
                    break;
            }
        }

        /// <summary>
        /// Receives messages from the event socket that StartEventListener connects. Live events go
        /// to the queue, history entries are raised directly, and other command ids are ignored.
        /// </summary>
        public void EventCallback(IntPtr ctx, IntPtr handle, int command, IntPtr data, int length, IntPtr subdata, int subdatacount)
        {
            switch (command)
            {
                case (int)ENUM_COMMAND.COMMAND_EVENT:
                    ST_EVENTDATA evt = (ST_EVENTDATA)Marshal.PtrToStructure(data, typeof(ST_EVENTDATA));
                    OnEventArrived(evt);
                    break;

                case (int)ENUM_COMMAND.COMMAND_GETEVENTHISTORY:
                    // A zero-length history reply marks the end of the current history query.
                    if (length == 0)
                    {
                        OnEndofEventHistory();
                        break;
                    }

                    ST_EVENTDATA evthistory = (ST_EVENTDATA)Marshal.PtrToStructure(data, typeof(ST_EVENTDATA));
                    OnEventHistoryArrived(evthistory);
                    break;

                case (int)ENUM_COMMAND.COMMAND_MOREEVENTHISTORY:
                    OnEventHistoryHasMore();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// Static, so one signal is shared by every instance and by the login, logout and memo
        /// waits. It is a manual-reset event, so it stays signalled until the next Reset before a
        /// request.
        /// </summary>
        private static ManualResetEvent m_waitHandle = new ManualResetEvent(false);

        #region EventHandler define
        /// <summary>
        /// E-map handlers receive the ENUM_EVENTHANDLER code first, and must check it before using
        /// the structure or the raw pointers.
        /// </summary>
        public delegate void EMapDataHandler(object sender, ENUM_EVENTHANDLER eventcode, int responsecode, ST_EMAPDATA emapdata, IntPtr filedata, IntPtr imagedata);
        public delegate void EMapDataExHandler(object sender, ENUM_EVENTHANDLER eventcode, int responsecode, ST_EMAPDATAEX emapdata, IntPtr filedata, IntPtr imagedata);
        public delegate void DeviceDataHandler(object sender, DeviceDetailData devicedata);
        public delegate void DeviceGroupDataHandler(object sender, DeviceGroupData groupdata);

        public delegate void EventImageDataHandler(object sender, int eventid, byte[] imagedata);

        public delegate void EventMemoHistoryHandler(object sender, EventMemoData eventmemo);
        public delegate void EventStatusDataHandler(object sender, EventStatusData eventstatus);
        public delegate void EventDataHandler(EventData eventdata);

        public delegate void EventDeviceTimeHandler(object sender, ENUM_COMMAND command, ENUM_RESPONSECODE responsecode, int deviceid, DateTime time);
        /// <summary>
        /// value defaults to 0. OnReceiveDeviceSupport uses it to carry a device's support value.
        /// </summary>
        public delegate void EventGeneralResponseHandler(object sender, ENUM_COMMAND command, ENUM_RESPONSECODE responsecode, int requestid, int value = 0);
        public delegate void EventStatusHandler(object sender, ENUM_COMMAND command, ENUM_RESPONSECODE responsecode, int deviceid, byte[] status);
        public delegate void EventStatusExHandler(object sender, ENUM_COMMAND command, ENUM_RESPONSECODE responsecode, int deviceid, int[] status);
        public delegate void EventSystemInfoHandler(object sender, ENUM_COMMAND command, ENUM_RESPONSECODE responsecode, ST_SYSTEMINFORMATION sysinfo);
        #endregion
    }
}
