/*
 * Gathers the client's shared values and a few static helpers. Event and view type ids come from
 * DorreBex enums, while file, process and window names, image-list keys, colors and format
 * templates are plain literals read by the rest of the program. GetDeviceTypeName turns a
 * manufacturer code and a device type into a display name through parallel device arrays. The
 * other helpers start host executables from the bin folder under Utils.BaseDirectory, create
 * folders, or reach another process by name, either by posting a window message or by handing a
 * SHARECOMMANDDATA block to LibShareMemory.SendShareCommand.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using TelveTia;
using DorreBex;
using DorreBex.Resources;

namespace PriviNor
{
    static class Constants
    {
        /// <summary>
        /// Declared static rather than const, like the other fields here without const, so any code
        /// can reassign it at run time and every reader sees the current value.
        /// </summary>
        public static int constDefaultVirtualMatrixViewIndex = 1;
        public static int constMessageFormDefWidth = 250;
        public static int constMessageFormDefHeight = 80;
        public static int constSelectAll = 999;
        public static int constSelect = -1;

        // Event types as the server numbers them (DorreBex ENUM_EVENTTYPE).
        public const int EVENTTYPE_VIDEOLOCK = (int)ENUM_EVENTTYPE.EVENTTYPE_CAMERAMASK;
        public const int EVENTTYPE_VIDEOLOSS = (int)ENUM_EVENTTYPE.EVENTTYPE_VIDEOLOSS;
        public const int EVENTTYPE_ALARMIN = (int)ENUM_EVENTTYPE.EVENTTYPE_ALARMIN;
        public const int EVENTTYPE_DISKERR = (int)ENUM_EVENTTYPE.EVENTTYPE_DISKERROR;

        /// <summary>
        /// View types of the new-view combo; the id is stored as the view's DorreBex ENUM_VIEWTYPE.
        /// </summary>
        public static class ENUM_VIEWTYPE
        {
            /// <summary>
            /// Inside this nested class the bare name ENUM_VIEWTYPE means the class itself, so the
            /// DorreBex enum has to be written with its namespace; ENUM_EVENTACTION below does the
            /// same.
            /// </summary>
            public const int VIEWTYPE_NORMAL = (int)DorreBex.ENUM_VIEWTYPE.NORMAL;
            public const int VIEWTYPE_AUTOSWITCHING = (int)DorreBex.ENUM_VIEWTYPE.SWITCH;
            public const int VIEWTYPE_POPUP = (int)DorreBex.ENUM_VIEWTYPE.POPUP;
            public const int VIEWTYPE_VIRTUAL = (int)DorreBex.ENUM_VIEWTYPE.VIRTUALMATRIX;
        }

        /// <summary>
        /// 0 is the normal window, 2 shows the viewers alone.
        /// </summary>
        public static class ENUM_FULLSCREEN_MODE
        {
            public const int FULLSCREEN_NOTFULLSCREEN = 0;
            public const int FULLSCREEN_ONLYVIEW = 1;
            public const int FULLSCREEN_ONLYVIEWER = 2;
        }

        /// <summary>
        /// BYSITE is also passed as the device id 0 (all devices) to StopStream and StartStream, and
        /// BYTERMINAL as SwitchUser's try count.
        /// </summary>
        public static class ENUM_TREETYPE
        {
            public const int TREETYPE_BYSITE = 0;
            public const int TREETYPE_BYTERMINAL = 1;
        }

        /// <summary>
        /// Item types of a name the server changed (ST_DEVICENAME.type, DorreBex ENUM_DEVICEGROUPITEMTYPE).
        /// </summary>
        public static class ENUM_DEVICETYPE
        {
            /// <summary>
            /// Constant casts are checked at compile time, so an enum value outside 0 to 255 would
            /// stop the build instead of wrapping.
            /// </summary>
            public const byte DEVICETYPE_DEVICE = (byte)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_SITE;
            public const byte DEVICETYPE_CHANNEL = (byte)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_CAMERA;
        }

        public static class ENUM_EVENTACTION
        {
            // An alarm handled on the server: past the on/off actions of DorreBex ENUM_EVENTACTION.
            public const int EVENTACTION_ALARMPROCESS = (int)DorreBex.ENUM_EVENTACTION.EVENTACTION_OFF + 1;
        }

        public static class ENUM_POPUPTYPE
        {
            // An event type of its own, past the device event types, that names several popup
            // channels in ST_EVENTDATA.popup.
            public const int POPUP_TYPE_MULTIPLE = (int)ENUM_EVENTTYPE.EVENTTYPE_MAX;
        }

        public static class ENUM_GENERALDEVICE_TYPE
        {
            public const int GENERALDEVICE_TEERMINAL = (int)ENUM_GENERALIDTYPE.IDTYPE_VIRTUALMATRIX;
        }

        // 공유메모리 사용을 위해
        public static string strTargetName = "DALBENOStreamHost";
        /// <summary>
        /// ExecuteClientHost starts this name plus .exe from the bin folder, and SendCommandToHost
        /// finds the host through strTargetName together with strProcessExe.
        /// </summary>
        public static string strProcessName = "PriviNorHost";
        /// <summary>
        /// Static initializers run in textual order, so this must stay below strProcessName; placed
        /// above it, it would read null and yield just ".exe".
        /// </summary>
        public static string strProcessExe = strProcessName + ".exe";
        public static string strServerSetupExe = "IxdeDex.exe";
        public static string strQuickPlaybackPlayerExe = "QuickPlaybackPlayer.exe";
        public static string strServerHostProcessName = "DALBENOServerHost";
        public static string strServerHostExe = strServerHostProcessName + ".exe";

        /// <summary>
        /// TorroDex appears twice: as the exe name here and as the bare name below, which
        /// PostMessageToRemoteSearch passes to Utils.FindWindowHandle.
        /// </summary>
        public static string strRemoteSearchExe = "TorroDex.exe";
        public static string strRemoteSearchProcessName = "TorroDex";
        public static string strSnapshotSaver = "SnapshotSaver";
        public static string strSnapshotSaverExe = strSnapshotSaver + ".exe";
        public static string strLogViewerExe = "WNLogViewer.exe";
        /// <summary>
        /// Backslashes become the platform separator, giving \search\ on Windows and /search/
        /// elsewhere; strSkinFolder below keeps its literal backslashes.
        /// </summary>
        public static string strSearchFolder = "\\search\\".Replace('\\', System.IO.Path.DirectorySeparatorChar);
        public static string strSkinFolder = "\\skin\\";

        public const string strBasicViewTitle = "UserView{0}";
        public const string strPopupViewTitle = "PopupView{0}";
        public const string strSwitchingViewTitle = "SwichingView{0}";
        public const string strVMViewTitle = "VMView{0}";
        /// <summary>
        /// Two slots: string.Format(strDefaltViewTemplate, "A", 4) yields "A (4)".
        /// </summary>
        public const string strDefaltViewTemplate = "{0} ({1})";

        /// <summary>
        /// Takes twenty arguments, {0} to {19}; passing fewer makes string.Format throw
        /// FormatException. Arguments 10 to 16 are zero-padded and run together into one /t token,
        /// so 123, 4, 5, 6, 7, 8 and 9 give /t01230405060708009.
        /// </summary>
        public static string strQuickPlaybackPlayerArgumentTemplate = "/a{0} /n{1} /p{2} /s{3} /u{4} /w{5} /d{6} /c{7} /h{8} /e{9} /t{10:0000}{11:00}{12:00}{13:00}{14:00}{15:00}{16:000} /x{17} /y{18} /z{19}";

        /// <summary>
        /// Keys for ImageList lookups such as GetImageByKey; EditProfilesForm also loads
        /// checkmark.png from the images folder under strCheckMark, so that key doubles as a file
        /// base name.
        /// </summary>
        public const string strSiteKey = "site";
        public const string strCameraKey = "camera";
        public const string strIODeviceKey = "iodevice";
        public const string strInputDeviceKey = "input";
        public const string strOutputDeviceKey = "output";
        public const string strCameraDisableKey = "camera_d";
        public const string strErrorKey = "error";
        public const string strInputDeviceOnKey = "input_s";
        
        public const string strToolShowKey = "toolshow";
        public const string strToolHideKey = "toolhide";
        public const string strToolShowDownKey = "toolshow_d";
        public const string strToolHideDownKey = "toolhide_d";
        
        public const string strNobodyKey = "nobody";
        public const string strSetupKey = "setup";
        public const string strSearchKey = "search";
        public const string strLogViewKey = "logview";
        public const string strFullScreenMode1Key = "fullscreen";
        public const string strFullScreenMode2Key = "fullscreen_s";
        public const string strLoadProfileKey = "profileload";
        public const string strSaveProfileKey = "profilesave";
        public const string strAboutKey = "about";
        public const string strUserViewKey = "userview";
        /// <summary>
        /// Format strings rather than keys: string.Format(strSplitKeyFormat, 4) gives "split4", and
        /// the next one gives "split4_s".
        /// </summary>
        public static string strSplitKeyFormat = "split{0}";
        public static string strSplitDownKeyFormat = "split{0}_s";
        public const string strLogo = "logo";

        public const string strUserViewSeperatorTag = "_seperator";
        public const string strDummySeperatorTag = "stMainDummySeparator";

        public const string strAutoSwitchKey = "autoswitch";
        public const string strAutoSwitchSetKey = "autoswitch_s";

        public const string strHaveSnapshot = "haveimage";
        public const string strHaveMemo = "havememo";
        public const string strHaveAll = "haveall";

        public const string strDeleteView = "deleteview";
        public const string strSetDefault = "setdefault";
        public const string strFloat = "float";
        public const string strClearAll = "clearall";

        public const string strRatio = "ratio";
        public const string strRatioSet = "ratio_s";
        public const string strChangeSplit = "changesplit";
        public const string strHideBar = "hidebar";
        public const string strHideBarSet = "hidebar_s";
        public const string strChangeName = "rename";
        public const string strFull = "full";

        public const string strPreview = "preview";
        public const string strKeepQuality = "keepquality";
        public const string strKeepQualitySet = "keepquality_s";
        public const string strKeepLiveView = "keepliveview";
        public const string strKeepLiveViewSet = "keepliveview_s";
        
        public const string strAutoSwitchPlay = "as_play";
        public const string strAutoSwitchPause = "as_pause";
        public const string strAutoSwitchPrev = "as_prev";
        public const string strAutoSwitchNext = "as_next";
        public const string strAutoSwitchSetup = "as_setup";
        public const string strCheckMark = "checkmark";
        public const string strClear = "clear";
        public const string strQuality = "quality";
        public const string strQualitySet = "quality_s";
        public const string strCapture = "snapshot";
        public const string strListen = "listen";
        public const string strListenSet = "listen_s";
        public const string strTalk = "talk";
        public const string strTalkSet = "talk_s";
        public const string strPtzMode = "ptzmode";
        public const string strPtzModeSet = "ptzmode_s";
        public const string strDigitalZoom = "digitalzoom";
        public const string strDigitalZoomSet = "digitalzoom_s";
        public const string strMagnifier = "magnifier";
        public const string strMagnifierSet = "magnifier_s";
        public const string strEnhancedDisplay = "edisplay";
        public const string strEnhancedDisplaySet = "edisplay_s";
        public const string strPlaybackMode = "iplayback";
        public const string strLiveMode = "live";
        public const string strPlayKey = "play";
        public const string strPauseKey = "pause";
        public const string strPtzBack = "ptzback";

        /// <summary>
        /// Built from DALBENOAppString values when Constants is first initialized, which is why it
        /// cannot be const, and it keeps the strings read at that moment. Slots {0} and {1} share
        /// the first line, then site {2}, device {3} and time {4} each get their own line.
        /// </summary>
        public static string strEventMessageTemplate = "{0} {1}\n" + DALBENOAppString.Site + " : {2}\n" + DALBENOAppString.Device + " : {3} \n" + DALBENOAppString.Time + " : {4}";
        public const string strEventAlarmInput = "event_alarminput";
        public const string strEventCameraMask = "event_cameramask";
        public const string strEventVideoLoss = "event_videoloss";
        public const string strEventDiskError = "event_diskerror";
        public const string strEventDisconnect = "event_disconnect";

        public const string strViewNoneStatus = "status_none";
        public const string strViewMotionStatus = "status_motion";
        public const string strViewRecordStatus = "status_record";
        public const string strViewAllStatus = "status_all";

        public const string strPlayOverlayKey = "ol_play";
        public const string strPlayOverlayDownKey = "ol_play_d";
        public const string strPauseOverlayKey = "ol_pause";
        public const string strPauseOverlayDownKey = "ol_pause_d";
        public const string strNextOverlayKey = "ol_next";
        public const string strNextOverlayDownKey = "ol_next_d";
        public const string strPrevOverlayKey = "ol_prev";
        public const string strPrevOverlayDownKey = "ol_prev_d";
        public const string strServerOnlineKey = "s_online";
        public const string strServerOfflineKey = "s_offline";
        public static string strMovingMessageTemplate = "{0} {1} {2} {3}";

        public const string strPopupIcon = "popup.ico";
        public const string strAutoSwitchIcon = "autoswitch.ico";
        public const string strNormalIcon = "normal.ico";
        public const string strVirtualMatrixIcon = "virtualmatrix.ico";

        public static Color crDisabledSiteForeColor = Color.Red;
        public static Color crEnabledSiteForeColor = Color.Blue;
        public static Color crDisabledEventsSiteForeColor = Color.Gray;
        public static Color crDisabledCameraForeColor = Color.LightGray;
        public static Color crEnabledCameraForeColor = Color.Black;
        public static Color crBlinkForeColor = Color.Red;

        /// <summary>
        /// Indexed by event category in the order of the trailing comments; there are six entries,
        /// so only 0 to 5 are valid and any other index throws IndexOutOfRangeException.
        /// </summary>
        public static Color [] crEventCategory = new Color[] {
            Color.LightGreen,   //EVENTCATEGORY_ALARMINPUT
            Color.Red,          //EVENTCATEGORY_CAMERAMASK
            Color.Orange,       //EVENTCATEGORY_VIDEOLOSS
            Color.White,        //EVENTCATEGORY_DISKERROR
            Color.Yellow,       //EVENTCATEGORY_DISCONNECT
            Color.SkyBlue};     //EVENTCATEGORY_OTHER

        /// <summary>
        /// Eight arrow keys; this array and the two after it are parallel, so one index picks the
        /// same arrow in its plain, _d and _h forms.
        /// </summary>
        public static string[] strPtzArrowKeys = new string[] {"p1", "p2", "p3", "p4", 
            "p5", "p6", "p7", "p8"};
        public static string[] strPtzArrowDownKeys = new string[] {"p1_d", "p2_d", "p3_d", "p4_d", 
            "p5_d", "p6_d", "p7_d", "p8_d"};
        public static string[] strPtzArrowHoverKeys = new string[] {"p1_h", "p2_h", "p3_h", "p4_h", 
            "p5_h", "p6_h", "p7_h", "p8_h"};

        public static string[] strPtzPlusMinusKeys = new string[] {"minus", "plus"};
        public static string[] strPtzPlusMinusDownKeys = new string[] {"minus_d", "plus_d"};
        public static string[] strPtzPlusMinusHoverKeys = new string[] {"minus_h", "plus_h"};
        /// <summary>
        /// Eleven entries: each digit sits at its own value, and index 10 holds "clear", the same
        /// text as strClear; the _s array below has the same layout.
        /// </summary>
        public static string[] strPtzPresetKeys = new string[] {"num0", "num1", "num2", "num3",
        "num4", "num5", "num6", "num7", "num8", "num9", "clear"};
        public static string[] strPtzPresetHoverKeys = new string[] {"num0_s", "num1_s", "num2_s", "num3_s",
        "num4_s", "num5_s", "num6_s", "num7_s", "num8_s", "num9_s", "clear_s"};

        // used for old manufacture code
        // Device manufacturer1
        public static int[] nDeviceIndexByManufacture = new int[] { 0, 1, 6, 4 };
        /// <summary>
        /// Position i in these name arrays belongs to the manufacturer code at position i of
        /// nDeviceIndexByManufacture, not to the code's value; an empty entry yields an empty name.
        /// </summary>
        public static string[] strDeviceIPCamera = new string[] { DALBENOAppString.MPIX,
            "", 
            DALBENOAppString.SamsungIPCamera,
            DALBENOAppString.MelnoLioXIPCamera};

        public static string[] strDeviceDVR = new string[] { DALBENOAppString.ESeries, 
            "", "", "" };

        /// <summary>
        /// Five entries, but GetDeviceTypeName's index never exceeds 3, so the fifth is not
        /// reached.
        /// </summary>
        public static string[] strDeviceNVR = new string[] { DALBENOAppString.ENSeries,
            DALBENOAppString.NetFlow,  "", "", "" };

        public static string[] strDeviceHybrid = new string[] { DALBENOAppString.EHSeries,
            "", "", "" };

        // XML template
        public const string strXMLTemplate = "<?xml version='1.0' encoding='utf-8'?><{0}></{0}>";

        /// <summary>
        /// Finds the position of manufacturetype in nDeviceIndexByManufacture, then reads that
        /// position from the array chosen by devicetype: 1 IP camera, 2 NVR, 3 DVR, 4 hybrid. An
        /// unknown manufacturer or a devicetype outside 1 to 4 returns an empty string, never null.
        /// Example: manufacturer 6 sits at index 2, so devicetype 3 returns strDeviceDVR[2], which
        /// is empty; manufacturer 0 with devicetype 2 returns strDeviceNVR[0].
        /// </summary>
        public static string GetDeviceTypeName(int manufacturetype, int devicetype)
        {
            string str = "";
            int index=-1;
            for (int inx = 0; inx < nDeviceIndexByManufacture.Length; inx++)
            {
                if (manufacturetype == nDeviceIndexByManufacture[inx])
                {
                    index = inx;
                    break;
                }
            }
            if (index >= 0)
            {
                switch (devicetype)
                {
                    case 1:
                        str = strDeviceIPCamera[index];
                        break;
                    case 2:
                        str = strDeviceNVR[index];
                        break;
                    case 3:
                        str = strDeviceDVR[index];
                        break;
                    case 4:
                        str = strDeviceHybrid[index];
                        break;
                }
            }

            return str;
        }

        /// <summary>
        /// IndexOfKey returns -1 for an absent key, so a missing image gives null rather than an
        /// exception, and callers must check for null.
        /// </summary>
        public static Image GetImageByKey(ImageList listImage, string key)
        {
            int index = listImage.Images.IndexOfKey(key);
            if (index >= 0)
                return listImage.Images[index];
            
            return null;
        }

        /// <summary>
        /// Starts PriviNorHost.exe from the bin folder with no arguments. Any false result from
        /// Utils.StartProcess is reported with the file-not-found message in an error box that has
        /// no owner, and the method then returns false.
        /// </summary>
        public static bool ExecuteClientHost()
        {
            if (!Utils.StartProcess(Utils.BaseDirectory + "\\bin\\" + strProcessExe, ""))
            {
                string message = string.Format(DALBENOAppString.MsgNotFoundFile, strProcessExe);
                TelveTia.Common.DisplayMessageBox(null, Common.dalbenoMessageBoxType.Error, message, DALBENOAppString.Error, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same steps as ExecuteClientHost, for DALBENOServerHost.exe.
        /// </summary>
        public static bool ExecuteServertHost()
        {
            if (!Utils.StartProcess(Utils.BaseDirectory + "\\bin\\" + strServerHostExe, ""))
            {
                string message = string.Format(DALBENOAppString.MsgNotFoundFile, strServerHostExe);
                TelveTia.Common.DisplayMessageBox(null, Common.dalbenoMessageBoxType.Error, message, DALBENOAppString.Error, "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Creates the folder, along with any missing parents, only when it is absent and bCreate
        /// is true; with bCreate false it does nothing and reports nothing. Errors from
        /// CreateDirectory reach the caller.
        /// </summary>
        public static void CheckFolderExist(string strFolder, bool bCreate = true)
        {
            if (!System.IO.Directory.Exists(strFolder))
            {
                if (bCreate == true)
                {
                    System.IO.Directory.CreateDirectory(strFolder);
                }
            }
        }

        /// <summary>
        /// Matches a window by exact title only, because the class name is null, and returns
        /// silently when none is found. The exit request is posted, so the method returns at once
        /// without knowing whether the target closes.
        /// </summary>
        public static void ExitProgram(string TargetName)
        {
            IntPtr ipTarget = Win32API.FindWindow(null, TargetName);
            if (ipTarget == IntPtr.Zero) return;
            try
            {
                Win32API.PostMessage(ipTarget, LibShareMemory.WM_USER_REQUESTEXIT, 0, 0);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
            }
        }

        /// <summary>
        /// Packs the ids into a new SHARECOMMANDDATA with an empty szStringData and sends it to the
        /// host found from strTargetName and strProcessExe in the bin folder; subtype and format
        /// default to 1. The size sent is Marshal.SizeOf, the unmanaged size of the struct. Returns
        /// SendShareCommand's result and logs to the console when it is false.
        /// </summary>
        public static bool SendCommandToHost(ENUM_SHARECOMMAND EnumCommand, int deviceid, int channel, int subtype = 1, int format = 1)
        {
            SHARECOMMANDDATA sharedata = new SHARECOMMANDDATA();
            sharedata.nDeviceID = deviceid;
            sharedata.nChannel = channel;
            sharedata.nSubType = subtype;
            sharedata.nFormat = format;
            sharedata.szStringData = "";
            bool bResult = LibShareMemory.SendShareCommand(Utils.FindWindowHandle(strTargetName, strProcessExe, Utils.BaseDirectory + "\\bin\\", "", 1), (int)EnumCommand, (object)(sharedata), Marshal.SizeOf(typeof(SHARECOMMANDDATA)), 0u);
            if (bResult == false)
            {
                Console.WriteLine("Error Send Command!!");
            } 
            return bResult;
        }

        /// <summary>
        /// Follows the same steps as SendCommandToHost, aimed at SnapshotSaver. Here the device
        /// name and file name travel in szDeviceName and szStringData, nSubType and nFormat are
        /// left unset, and the last FindWindowHandle argument is 0 instead of 1.
        /// </summary>
        public static bool SendCommandToSnapshotSaver(ENUM_SHARECOMMAND EnumCommand, int deviceid, int channel, string devicename, string filename)
        {
            SHARECOMMANDDATA sharedata = new SHARECOMMANDDATA();
            sharedata.nDeviceID = deviceid;
            sharedata.nChannel = channel;
            sharedata.szDeviceName = devicename;
            sharedata.szStringData = filename;
			bool bResult = LibShareMemory.SendShareCommand(Utils.FindWindowHandle(strSnapshotSaver, strSnapshotSaverExe, Utils.BaseDirectory + "\\bin\\", "", 0), (int)EnumCommand, (object)(sharedata), Marshal.SizeOf(typeof(SHARECOMMANDDATA)), 0u);
			if (bResult == false)
			{
				Console.WriteLine("Error Send Command!!");
			}
			return bResult;
        }

        /// <summary>
        /// Looks up SnapshotSaver by name alone, with no exe or folder, and returns false when
        /// nothing is found. PostMessage only queues the message, so true means it was queued, not
        /// that it was handled.
        /// </summary>
        public static bool PostMessageToSnapshotSaver(uint message)
        {
            IntPtr ipTarget = Utils.FindWindowHandle(strSnapshotSaver, "", "", "", 0);
            if (ipTarget == IntPtr.Zero) return false;
            return (Win32API.PostMessage(ipTarget, message, 0, 0) > 0);
        }

        /// <summary>
        /// Same as PostMessageToSnapshotSaver, aimed at TorroDex; the caller supplies the message
        /// number.
        /// </summary>
        public static bool PostMessageToRemoteSearch(uint message)
        {
            IntPtr ipTarget = Utils.FindWindowHandle(
                        strRemoteSearchProcessName, "", "", "", 0);
            if (ipTarget == IntPtr.Zero) return false;
            return (Win32API.PostMessage(ipTarget, message, 0, 0) > 0);
        }
    }
}
