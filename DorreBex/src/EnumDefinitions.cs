/*
 * Declares the integer codes for SDK and device kinds, response codes, share commands, stream
 * states, view types and stream selection. Several enums give a second name to an existing value,
 * and the two names are then the same value. A switch cannot hold both as separate case labels,
 * and Enum.ToString on such a value may return either name. An uninitialised field of these enums
 * holds 0, which in ENUM_STREAMSTATE and ENUM_SHARECOMMAND matches no named member.
 */
using DorreBex.Common;

namespace DorreBex {
    /// <summary>
    /// Only the eight values 0 to 7 exist; each alias equals the value named just before it, so
    /// SDKTYPE_SAMSUNG_API and SDKTYPE_HANHWATECH_API are both 6.
    /// </summary>
    public enum ENUM_SDKTYPE {
        SDKTYPE_DAHUASDK = 0,
        SDKTYPE_MELNOLIOSDK = SDKTYPE_DAHUASDK,

        SDKTYPE_NUUOSDK = 1,
        SDKTYPE_NETFLOWSDK = SDKTYPE_NUUOSDK,

        SDKTYPE_CHANCEISDK = 2,
        SDKTYPE_DAHUAAPI = 3,
        SDKTYPE_DAHUAP2P = SDKTYPE_DAHUAAPI,

        SDKTYPE_ONVIFAPI = 4,
        SDKTYPE_MELNOLIOX_API = SDKTYPE_ONVIFAPI,

        SDKTYPE_PELCOSDK_IPCAM = 5,

        SDKTYPE_HANHWATECH_API = 6,
        SDKTYPE_SAMSUNG_API = SDKTYPE_HANHWATECH_API,

        GENERIC_SHORT = 7
    }

    public enum ENUM_SIMPLE_DEVICETYPE {
        DVR_NVR = 0,
        MPIX = 1,
        NETFLOW = 2,
        P2P = 3
    }

    /// <summary>
    /// RESPONSECODE_SUCCESS is 0, so a default-initialised code reads as success.
    /// </summary>
    public enum ENUM_RESPONSECODE {
        RESPONSECODE_SUCCESS = 0,
        RESPONSECODE_FAIL = 1,
        RESPONSECODE_INVALIDARGUMENT = 2,
        RESPONSECODE_NOTSUPPORT = 3,
        RESPONSECODE_NOTINITIALIZED = 4
    }

    /// <summary>
    /// DO_NOT_SET is 3, not the default; a field left at its default holds NO_SECURITY.
    /// </summary>
    public enum ENUM_SMTP_SECURITY_TYPE {
        NO_SECURITY = 0,
        USE_TLS = 1,
        USE_SSL = 2,
        DO_NOT_SET = 3
    }

    public enum ENUM_SHARECOMMAND {
        SHARECOMMAND_STARTSTREAM = 1,
        SHARECOMMAND_STARTDECODESTREAM = 2,
        SHARECOMMAND_STOPSTREAM = 3,
        SHARECOMMAND_STOPFORCESTREAM = 4,
        SHARECOMMAND_RESTARTDECODESTREAM = 5,
        SHARECOMMAND_SERVERINFO = 6,
        SHARECOMMAND_PLAYBACKBYTIME = 7,
        SHARECOMMAND_STARTAUDIOSTREAM = 8,
        SHARECOMMAND_STOPAUDIOSTREAM = 9,
        SHARECOMMAND_STARTTALK = 10,
        SHARECOMMAND_STOPTALK = 11,
        SHARECOMMAND_SNAPSHOTREADY = 12,
        SHARECOMMAND_DOWNLOADREADY = 13,
        SHARECOMMAND_CHANGESTREAMFORMAT = 14,
        SHARECOMMAND_STARTDECODESTREAMEX = 15,
        SHARECOMMAND_STOPSTREAMEX = 16,

        SHARECOMMAND_SELECTDEVICE = 50,


        SHARECOMMAND_FINISHWIZARD = 60,

        /// <summary>
        /// The short names below reuse command values, so some collide: SNAPSHOT and SETCAMERANAME
        /// are both 12, and BACKUP and COMMAND_REQUEST are both 13. Once stored, neither pair can
        /// be told apart.
        /// </summary>
        SERVERINFO = SHARECOMMAND_SERVERINFO,
        AUDIO_ENABLE = SHARECOMMAND_STARTAUDIOSTREAM,
        AUDIO_DISABLE = SHARECOMMAND_STOPAUDIOSTREAM,
        TALK_ENABLE = SHARECOMMAND_STARTTALK,
        TALK_DISABLE = SHARECOMMAND_STOPTALK,
        CLIENT_CAMOPEN = SHARECOMMAND_STARTDECODESTREAMEX,
        CLIENT_CAMCLOSE = SHARECOMMAND_STOPSTREAMEX,
        CLIENT_CAMRECONFIGURE = SHARECOMMAND_CHANGESTREAMFORMAT,
        SNAPSHOT = SHARECOMMAND_SNAPSHOTREADY,
        SETCAMERANAME = SHARECOMMAND_SNAPSHOTREADY,
        BACKUP = SHARECOMMAND_DOWNLOADREADY,
        COMMAND_REQUEST = SHARECOMMAND_DOWNLOADREADY
    }

    public enum ENUM_SKINTYPE {
        DEFAULT = 0,
        GRAYTHEME = 1,
        NONE = -1
    }

    public enum ENUM_STREAMSTATE {
        STREAMSTATE_CONNECTED = 1,
        STREAMSTATE_DISCONNECTED = 2,
        STREAMSTATE_AUDIO = 3,
        STREAMSTATE_VIDEO = 4,
        STREAMSTATE_CONNECTERROR = 5,
        STREAMSTATE_NODATA = 6,
        STREAMSTATE_SESSIONLOST = 7,
        STREAMSTATE_EOFERROR = 8,
        STREAMSTATE_ERROR = 9,
        STREAMSTATE_PACKETERROR = 10,
        STREAMSTATE_VIDEO_DECODEFAIL = 11,
        STREAMSTATE_VIDEO_WAITIFRAME = 12,
        STREAMSTATE_TIME = 13
    }

    public enum ENUM_SYSNOTIFYSTATE {
        NOTIFYSTATE_DEVICEDISCONNECTED = 0,
        NOTIFYSTATE_DEVICERECONNECTED = 1
    }

    public enum ENUM_VIEWTYPE {
        NORMAL = 0,
        SWITCH = 1,
        POPUP = 2,
        VIRTUALMATRIX = 3,

        /// <summary>
        /// AUTOSWITCH, DALBENO_VC_TYPE_AUTOSWITCH and DALBENO_VC_TYPE_USER all equal SWITCH (1),
        /// and DALBENO_VC_TYPE_TERMINAL equals VIRTUALMATRIX (3), so only four distinct values
        /// exist.
        /// </summary>
        AUTOSWITCH = SWITCH,
        DALBENO_VC_TYPE_NORMAL = NORMAL,
        DALBENO_VC_TYPE_AUTOSWITCH = SWITCH,
        DALBENO_VC_TYPE_USER = SWITCH,
        DALBENO_VC_TYPE_TERMINAL = VIRTUALMATRIX
    }

    public enum ENUM_SNAPSHOTSIZE {
        SNAPSHOTSIZE_ORIGINAL = 0,
        SNAPSHOTSIZE_SMALL = 1
    }

    public enum ENUM_STREAMTYPE {
        STREAMTYPE_MAIN = 0,
        STREAMTYPE_SUB = 1
    }

    /// <summary>
    /// Mirrors ENUM_STREAMTYPE value for value, but moving between the two still needs a cast:
    /// (ENUM_STREAM_TYPE)ENUM_STREAMTYPE.STREAMTYPE_SUB gives SUB (1).
    /// </summary>
    public enum ENUM_STREAM_TYPE {
        MAIN = (int)ENUM_STREAMTYPE.STREAMTYPE_MAIN,
        SUB = (int)ENUM_STREAMTYPE.STREAMTYPE_SUB
    }
}
