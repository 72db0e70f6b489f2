/*
 * Declares the native client library's exported functions for P/Invoke, plus two helpers for
 * reading login results and authority bits. Each extern binds by name to an export of the same
 * name, using the cdecl convention and UTF-16 strings. Most imports take, as their first argument,
 * an IntPtr of the kind CSDK_CreateHandle returns, so a caller creates that handle before issuing
 * the others. CSDK_Initialize and the event-socket call hand managed delegates to native code. The
 * class holds only constants and static members, so it keeps no state of its own.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;


using System.Xml.Serialization;

namespace DorreBex
{
    public class LibClientSDK
    {
        /// <summary>
        /// The library file name shared by every import. The runtime loads it on the first call to
        /// any import, not when the class is first used, so a missing or unloadable DLL surfaces as
        /// a DllNotFoundException at that first call.
        /// </summary>
        private const string module_name = "LibClientSDK.dll"; 

        /// <summary>
        /// ENUM_COMMAND values as int constants, for a switch on the callback's int command.
        /// </summary>
        public const int COMMAND_LOGIN = (int)ENUM_COMMAND.COMMAND_LOGIN;
        public const int COMMAND_GETDEVICELIST = (int)ENUM_COMMAND.COMMAND_GETDEVICELIST;
        public const int COMMAND_GETDEVICEINFO = (int)ENUM_COMMAND.COMMAND_GETDEVICEINFO;
        public const int COMMAND_SERVERBUSY = (int)ENUM_COMMAND.COMMAND_SERVERBUSY;
        /// <summary>
        /// The constant name and the enum member differ here: the value equals
        /// COMMAND_UPDATEDEVICENAME, so a case on this constant matches that command.
        /// </summary>
        public const int COMMAND_UPDATECAMERANAME = (int)ENUM_COMMAND.COMMAND_UPDATEDEVICENAME;
        public const int COMMAND_SECURELOGIN = (int)ENUM_COMMAND.COMMAND_SECURELOGIN;
        /// <summary>
        /// The constant equals COMMAND_SECUREGETDEVICEINFO, whatever its own name suggests.
        /// </summary>
        public const int COMMAND_GETDEVICEINFOFORCLIENT = (int)ENUM_COMMAND.COMMAND_SECUREGETDEVICEINFO;
        public const int COMMAND_SERVERCONNECTED = (int)ENUM_COMMAND.COMMAND_SERVERCONNECTED;
        public const int COMMAND_SERVERDISCONNECTED = (int)ENUM_COMMAND.COMMAND_SERVERDISCONNECTED;
        public const int COMMAND_SERVERERROR = (int)ENUM_COMMAND.COMMAND_SERVERERROR;
        public const int COMMAND_GETDEVICEGROUPLIST = (int)ENUM_COMMAND.COMMAND_GETDEVICEGROUPLIST;
        public const int COMMAND_GETCAMERAGROUPLIST = (int)ENUM_COMMAND.COMMAND_GETCAMERAGROUPLIST;

        /// <summary>
        /// With no EntryPoint set, each C# method name is the export looked up, so renaming any of
        /// these methods breaks binding at the first call. A delegate passed here becomes a native
        /// function pointer that stays valid only while the delegate object is reachable. If the
        /// library keeps it for later callbacks, hold the delegate in a field for as long as
        /// callbacks can arrive.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_Initialize(fCommandCallback fcommandcallback, IntPtr controlctx);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_InitializeEx(fCommandCallbackEx fcommandcallbackex, IntPtr commandctx);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CSDK_Uninitialize();

        /// <summary>
        /// Both strings are copied into temporary null-terminated UTF-16 buffers that exist only
        /// for the duration of the call. The default null for pHostAddress goes across as a null
        /// pointer. The returned IntPtr is the value the handle parameters below take.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern IntPtr CSDK_CreateHandle(Int64 nSessionID, [MarshalAs(UnmanagedType.LPWStr)] string pAddress, uint nPort1, uint nPort2, uint nPort3, [MarshalAs(UnmanagedType.LPWStr)] string pHostAddress = null);

        /// <summary>
        /// An IntPtr is not tracked or finalized by the garbage collector, so nothing releases a
        /// handle from CSDK_CreateHandle unless this call is made for it.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CSDK_DeleteHandle(IntPtr handle);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_ConnectCommandSocket(IntPtr handle);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CSDK_DisconnectCommandSocket(IntPtr handle);

        /// <summary>
        /// Takes the same delegate type as CSDK_Initialize, with its own context pointer; the same
        /// keep-alive rule for delegates applies to this callback.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_ConnectEventSocket(IntPtr handle, fCommandCallback feventcallback, IntPtr eventctx);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern void CSDK_DisconnectEventSocket(IntPtr handle);

        /// <summary>
        /// The enumApptype default is a C# optional value that the compiler fills in at each call
        /// site. Changing the default here affects callers only once they are recompiled.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandLoginW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string pUser, [MarshalAs(UnmanagedType.LPWStr)]string pPassword,
                                                    ENUM_APPTYPE enumApptype = ENUM_APPTYPE.APPTYPE_CLIENT);//Login

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandLogoutW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string pUser, [MarshalAs(UnmanagedType.LPWStr)]string pPassword,
                                                    ENUM_APPTYPE enumApptype = ENUM_APPTYPE.APPTYPE_CLIENT);//Logout

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetDeviceList(IntPtr handle, Int32 nDeviceID = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetDeviceInfo(IntPtr handle, Int32 nDeviceID = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetUserDetailW(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string pUser);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandPtzControl(IntPtr handle, int deviceid, int channel, int command, int action, int value = 0);//PTZ Control

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandIOControl(IntPtr handle, int deviceid, int channel, int ioindex, int action);//IO Control

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetServerSetup(IntPtr handle);

        /// <summary>
        /// A bool with no MarshalAs, as a parameter or as a return, is marshaled as a 4-byte Win32
        /// BOOL. xmldata is a raw pointer that the marshaler neither allocates nor copies. The
        /// caller therefore fills that memory, keeps it valid until the call returns and frees it
        /// afterward, for example with Marshal.StringToHGlobalUni and Marshal.FreeHGlobal.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetServerSetupW(IntPtr handle, bool restartflag, IntPtr xmldata);

        /// <summary>
        /// No argument here is a string, so CharSet only changes how the export is found. With
        /// CharSet.Unicode and the default ExactSpelling, the runtime tries a W-suffixed name
        /// first, which would reach the export that CSDK_CommandSetServerSetupW binds to. Ansi
        /// tries the exact name first.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetServerSetup(IntPtr handle, bool restartflag, IntPtr encdata, int datalength);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandRefreshDevice(IntPtr handle, int deviceid);//Refresh Device

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetEventSnapshot(IntPtr handle, int eventid, int enum_size);//Get Event Snapshot

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetEventMemoHistory(IntPtr handle, int eventid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSaveEventMemoW(IntPtr handle, int id, int eventid, [MarshalAs(UnmanagedType.LPWStr)]string loginname, [MarshalAs(UnmanagedType.LPWStr)]string memo);


        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetEventSnapshot(IntPtr handle, int eventid, int imagelength, IntPtr image);//Set Event Snapshot

        /// <summary>
        /// All four pointers are passed through untouched. The caller must lay out the start and
        /// end times and the device and event arrays in unmanaged memory, with devicecount and
        /// eventcount passed alongside pdevices and pevents.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetEventHistory(IntPtr handle, IntPtr pstarttime, IntPtr pendtime, Int32 devicecount, IntPtr pdevices, Int32 eventcount, IntPtr pevents);//Event Search

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandQueryLog(IntPtr handle, IntPtr pstarttime, IntPtr pendtime, int category, int subtype);//Query Log

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetProfileInfo(IntPtr handle);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetProfileInfo(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string filename, IntPtr filedata, Int32 filelength);//Set profile

        /// <summary>
        /// Returns a 64-bit value, the same width as the nSessionID given to CSDK_CreateHandle.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern Int64 CSDK_GetSessoinID(IntPtr handle);

        /// <summary>
        /// type is a byte, so only values 0 to 255 can be passed.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetDeviceName(IntPtr handle, int id, int subid, byte type, [MarshalAs(UnmanagedType.LPWStr)]string newname);//Set Device Name

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetProfileInfoEx(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string user);//Get Profile

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetProfileInfoEx(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string user, [MarshalAs(UnmanagedType.LPWStr)]string filename, IntPtr filedata, Int32 filelength);//Set profile

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetOnlineTerminalList(IntPtr handle);//Get Online Terminal List

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandRegisterTerminalID(IntPtr handle, int id);//Register Terminal ID

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandNotifyChangeViewLayer(IntPtr handle, IntPtr pViewLayerHeader, IntPtr pViewLayerItem);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetDeviceGroupList(IntPtr handle, Int32 nDeviceGroupID = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetGeneralDeviceList(IntPtr handle, int type, int id);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetGeneralDeviceName(IntPtr handle, int type, int id, [MarshalAs(UnmanagedType.LPWStr)]string newname);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetCameraGroupList(IntPtr handle, Int32 nCameraGroupID = 0);

        /// <summary>
        /// Two separate raw buffers, each paired with its own length argument; both stay
        /// caller-owned and must remain valid until the call returns.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetEMap(IntPtr handle, int flag, int emapid, int masterid, [MarshalAs(UnmanagedType.LPWStr)]string emapname, int actualwidth, int actualheight, IntPtr filedata, int filelength, IntPtr imagedata, int imagelength);

        /// <summary>
        /// ref passes the address of mapdata, so ST_EMAPDATAEX must have the field layout the
        /// export reads. The struct is marshaled in and out, so any fields the library writes are
        /// visible to the caller afterward. The same holds for SYSTEMTIME in
        /// CSDK_CommandSetDeviceTime.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetEMapEx(IntPtr handle, ref ST_EMAPDATAEX mapdata, IntPtr filedata, IntPtr imagedata);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetEMap(IntPtr handle, Int32 emapid = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetEMapEx(IntPtr handle, Int32 emapid = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CSDK_GetCommandLastError(IntPtr handle);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern int CSDK_GetEventLastError(IntPtr handle);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetDeviceTime(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSetDeviceTime(IntPtr handle, int deviceid, ref SYSTEMTIME time);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandRebootDevice(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandShutdownDevice(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetCameraStatus(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetSensorStatus(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetCameraStatusEx(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetSystemInfo(IntPtr handle, int deviceid);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandChangePassword(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string oldpassword, [MarshalAs(UnmanagedType.LPWStr)]string newpassword);

        /// <summary>
        /// Unlike the user and password strings, version and license are raw pointers, so the
        /// caller prepares and frees their memory. The app type defaults to APPTYPE_CLIENT, as in
        /// CSDK_CommandLoginW.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSecureLogin(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string pUser, [MarshalAs(UnmanagedType.LPWStr)]string pPassword, 
                                                    IntPtr version, IntPtr license, ENUM_APPTYPE emnuAppType = ENUM_APPTYPE.APPTYPE_CLIENT);//Login Secure

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSecureLogout(IntPtr handle, [MarshalAs(UnmanagedType.LPWStr)]string pUser, [MarshalAs(UnmanagedType.LPWStr)]string pPassword, 
                                                    ENUM_APPTYPE emnuAppType = ENUM_APPTYPE.APPTYPE_CLIENT);//Logout Secure

        /// <summary>
        /// localaddress must point to a buffer the caller allocated before the call, and buffersize
        /// passes that buffer's capacity alongside it. Read the buffer and free it after the call
        /// returns.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_GetLocalAddress(IntPtr handle, IntPtr localaddress, int buffersize);

        /// <summary>
        /// The six trailing ints default to 0, so callers pass only as many as they need and the
        /// rest go across as 0.
        /// </summary>
        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandWriteLog(IntPtr handle, int category, int subtype, int arg1 = 0, int arg2 = 0, int arg3 = 0, int arg4 = 0, int arg5 = 0, int arg6 = 0); //Write Log

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandSecureGetDeviceInfo(IntPtr handle, Int32 nDeviceID = 0);

        [DllImport(module_name, CharSet = CharSet.Unicode, CallingConvention = CallingConvention.Cdecl)]
        public static extern bool CSDK_CommandGetDeviceNames(IntPtr handle, int type, int parentid);

        /// <summary>
        /// Maps each listed ENUM_LOGINRESULT member to a display string with a switch. Any other
        /// value falls through every case and returns the initial empty string, including an int
        /// cast to the enum that matches no member. Example: LOGINRESULT_VERSIONMISMATCH gives
        /// "Version mismatch".
        /// </summary>
        public static string GetLoginResultString(ENUM_LOGINRESULT value)
        {
            string ret = "";
            switch (value)
            {
                case ENUM_LOGINRESULT.LOGINRESULT_SUCCESS:
                    ret = "Success";
                    break;
                case ENUM_LOGINRESULT.LOGINRESULT_FAIL:
                    ret = "Fail";
                    break;
                case ENUM_LOGINRESULT.LOGINRESULT_VERSIONMISMATCH:
                    ret = "Version mismatch";
                    break;
                case ENUM_LOGINRESULT.LOGINRESULT_INVAIDLICENSE:
                    ret = "Invalid license";
                    break;
                case ENUM_LOGINRESULT.LOGINRESULT_ACCOUNTERROR:
                    ret = "Account error";
                    break;
                case ENUM_LOGINRESULT.LOGINRESULT_ACCESSRESTRICTION:
                    ret = "Access restriction";
                    break;
                case ENUM_LOGINRESULT.LOGINRESULT_PERMISSIONERROR:
                    ret = "No permission";
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Tests whether every bit set in index is also set in value: the AND keeps only index's
        /// bits, and the comparison fails if any of them is missing. Example: value 6 (binary 110)
        /// with index 2 gives 6 &amp; 2 = 2, which is true; with index 3 it gives 6 &amp; 3 = 2,
        /// not 3, which is false. An index of 0 always returns true.
        /// </summary>
        public static bool GetAuthorityValue(int value, ENUM_AUTHORITYINDEX index)
        {
            return (value & (Int32)index) == (Int32)index;
        }
    }
}
