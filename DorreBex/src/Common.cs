/*
 * Declares the numeric codes shared across the program as enums. They cover application kinds,
 * permission and status bit sets, codec and packet kinds, command codes, device and group item
 * kinds, event, log and login codes, PTZ commands and read results. Nothing here runs or holds
 * state, and every member is a compile-time constant. Two styles appear: enums built with shifts,
 * whose members are ORed together and tested by masking, and plain code lists, whose values are
 * compared one at a time. Many enums end with alias members that give an earlier value a second
 * name, and none carries [Flags], so ToString of an ORed value that matches no member gives the
 * bare number.
 */
namespace DorreBex
{
    /// <summary>
    /// Values are explicit and not contiguous: 0–7, then 98, 99 and 100. A member added without a
    /// value takes the previous one plus one, so give every new member a number.
    /// </summary>
    public enum ENUM_APPTYPE
    {
        /// <summary>
        /// 0 is the default of this enum, so a field never set reads as APPTYPE_CLIENT; codes 0–7
        /// run without gaps.
        /// </summary>
        APPTYPE_CLIENT = 0,
        APPTYPE_VM = 1,
        APPTYPE_SEARCH = 2,
        APPTYPE_EVENTHOST = 3,
        APPTYPE_STREAMVIEWER = 4,
        APPTYPE_EMAP = 5,
        APPTYPE_STREAMHOST = 6,
        APPTYPE_EVENTCLIENT = 7,

        /// <summary>
        /// 8–97 are unused, so ETC, SETUP and SERVER sit apart at 98, 99 and 100.
        /// </summary>
        APPTYPE_ETC = 98,

        APPTYPE_SETUP = 99,
        APPTYPE_SERVER = 100,

        /// <summary>
        /// DALBENO_APP_VIEWER equals CLIENT (0) and REMOTESEARCH equals SEARCH (2); Enum.ToString
        /// may return either name of such a pair, so compare values rather than names.
        /// </summary>
        DALBENO_APP_VIEWER = APPTYPE_CLIENT,
        REMOTESEARCH = APPTYPE_SEARCH,
    }

    //------------------------------------------------------------
    //LoginInfo
    //------------------------------------------------------------
    public enum ENUM_AUTHORITYINDEX
    {
        /// <summary>
        /// Bit flags, combined with OR into one permission set: liveview | playback | backup = 1 +
        /// 2 + 64 = 67. Bits 0–16 are used.
        /// </summary>
        liveview			= (1 << 0),
        /// <summary>
        /// A permission is held when its bit survives a mask: for the set 67, 67 &amp; playback =
        /// 67 &amp; 2 = 2 is nonzero, so playback is granted, while 67 &amp; sound = 67 &amp; 4 = 0
        /// means sound is not.
        /// </summary>
        playback			= (1 << 1),
        sound		        = (1 << 2),
        pantilt			    = (1 << 3),
        alarmout			= (1 << 4),		
        eventaction        	= (1 << 5),
        backup			    = (1 << 6),
        manualrecord        = (1 << 7),
        serverconfig		= (1 << 8),
        clientconfig		= (1 << 9),
        useraccount		    = (1 << 10),
        querylog			= (1 << 11),		
        servershutdown     	= (1 << 12),
        map			        = (1 << 13),
        changedevicename    = (1 << 14),
        restartdevice       = (1 << 15),
        /// <summary>
        /// Bit 16 is the top bit, so a set holding all seventeen permissions is (1 &lt;&lt; 17) - 1
        /// = 131071, well inside int.
        /// </summary>
        groupmanagement		= (1 << 16),

        /// <summary>
        /// The aliases below add no bits; each reuses a bit above, so granting LIVE is granting
        /// liveview, and a check against either name gives the same answer.
        /// </summary>
        LIVE                = liveview,
        AUTHORITYINDEX_PLAYBACK = playback,
        /// <summary>
        /// AUTHORITYINDEX_PLAYBACK and SUPPORT_REMOTESEARCH both map to bit 1, so playback and
        /// remote search cannot be granted apart.
        /// </summary>
        SUPPORT_REMOTESEARCH = playback,
        eAI_PTZImaging      = pantilt,
        AUTHORITYINDEX_MANUALOUTPUT = alarmout,
        EVENTSENDFILE       = eventaction,
        /// <summary>
        /// LIVEVIEWCONFIG is the serverconfig bit (256), not clientconfig (512).
        /// </summary>
        LIVEVIEWCONFIG      = serverconfig,
        USERAUTHORITY       = useraccount,
        eAI_LogView         = querylog,
        AUTH_RENAME_CAMERA  = changedevicename,
        /// <summary>
        /// AUTH_REFRESH_SITE is restartdevice, bit 15 (32768).
        /// </summary>
        AUTH_REFRESH_SITE   = restartdevice,
    }

    /// <summary>
    /// Status bits are ORed: MOTION | RECORD | ENABLE = 1 + 2 + 128 = 131. Bits 10–14 are unused.
    /// </summary>
    public enum ENUM_CAMERAEVENTSTATUS
    {
        CAMERAEVENTSTATUS_NONE              = 0,
        /// <summary>
        /// Test a status with a mask: for 131, 131 &amp; MOTION = 1 is set, while 131 &amp; LOSS =
        /// 131 &amp; 16 = 0 shows no video loss.
        /// </summary>
        CAMERAEVENTSTATUS_MOTION            = (1 << 0),
        CAMERAEVENTSTATUS_RECORD            = (1 << 1),
        CAMERAEVENTSTATUS_MASK		        = (1 << 2),
        CAMERAEVENTSTATUS_ENCODER		    = (1 << 3),
        CAMERAEVENTSTATUS_LOSS		        = (1 << 4),
        CAMERAEVENTSTATUS_DISCONNECTED		= (1 << 5),		
        /// <summary>
        /// DISCONNECTED (32) and IPCOFFLINE (64) are separate bits, so a camera can carry both at
        /// once.
        /// </summary>
        CAMERAEVENTSTATUS_IPCOFFLINE		= (1 << 6),		        
        CAMERAEVENTSTATUS_ENABLE		    = (1 << 7),
        CAMERAEVENTSTATUS_ARMED             = (1 << 8),
        CAMERAEVENTSTATUS_NOTSUPPORT_RECORD  = (1 << 9),
        /// <summary>
        /// NOTSUPPORT_ENABLED is 1 &lt;&lt; 15 = 32768, the highest bit of this set.
        /// </summary>
        CAMERAEVENTSTATUS_NOTSUPPORT_ENABLED  = (1 << 15),

        NONE                                = CAMERAEVENTSTATUS_NONE,
        /// <summary>
        /// VIDEOLOSS, SIGNALLOST and LOSS are all bit 4 (16), and DISCONNECT and DISCONNECTED are
        /// both bit 5 (32).
        /// </summary>
        VIDEOLOSS                           = CAMERAEVENTSTATUS_LOSS,
        CAMERAEVENTSTATUS_SIGNALLOST        = CAMERAEVENTSTATUS_LOSS,
        DISCONNECTED                        = CAMERAEVENTSTATUS_DISCONNECTED,
        CAMERAEVENTSTATUS_DISCONNECT        = CAMERAEVENTSTATUS_DISCONNECTED,
    }

    /// <summary>
    /// VIDEO and VIDEONONE share 0, and AUDIO and AUDIONONE share 100. A value of 0 or 100
    /// therefore cannot tell the two names apart, and ToString returns only one of them.
    /// </summary>
    public enum ENUM_CODECTYPE
    {
        CODECTYPE_VIDEO						= 0,
        CODECTYPE_VIDEONONE					= 0,
        /// <summary>
        /// Video codecs sit at 1–4 and audio codecs at 101–103, so among the listed members a value
        /// below 100 is on the video side and 100–103 on the audio side.
        /// </summary>
        CODECTYPE_H264						= 1,
        CODECTYPE_MJPEG						= 2,
        CODECTYPE_MPEG4						= 3,
        CODECTYPE_MXPEG						= 4,
        CODECTYPE_AUDIO						= 100,
        CODECTYPE_AUDIONONE					= 100,
        CODECTYPE_G711A						= 101,
        CODECTYPE_PCM16						= 102,
        CODECTYPE_G711MU					= 103,
        /// <summary>
        /// UNKNOWN is 1000, outside both ranges.
        /// </summary>
        CODECTYPE_UNKNOWN					= 1000,
    }

    /// <summary>
    /// Codes are explicit and have gaps (15, 20–31, 34, 41–47, 50–52 and others). Keep existing
    /// numbers as they are, and give each new member an explicit value in an unused slot.
    /// </summary>
    public enum ENUM_COMMAND
    {
        /* Common Command */
        COMMAND_LOGIN						= 1,
        COMMAND_GETDEVICELIST				= 2,
        COMMAND_GETDEVICEINFO				= 3,
        COMMAND_STARTSTREAM					= 4,
        COMMAND_STOPSTREAM					= 5,
        COMMAND_STARTEVENT					= 6,
        COMMAND_STOPEVENT					= 7,
        COMMAND_PTZCONTROL					= 8,
        COMMAND_IOCONTROL					= 9,
        COMMAND_GETSERVERSETUP				= 10,
        COMMAND_SETSERVERSETUP				= 11,
        COMMAND_REFRESHDEVICE				= 12,
        COMMAND_SERVERBUSY					= 13,
        COMMAND_GETDEVICENAMES				= 14,
        COMMAND_GETUSERDETAIL				= 16,
        COMMAND_SETDEVICENAME				= 17,
        COMMAND_UPDATEDEVICENAME			= 18,
        COMMAND_NOTIFYLICENSE			    = 19,
        /// <summary>
        /// After ADDDEVICE (20) the next code is 32, so 21–31 are free.
        /// </summary>
        COMMAND_ADDDEVICE                   = 20,

        COMMAND_GETEVENTSNAPSHOT			= 32,
        COMMAND_GETEVENTMEMOHISTORY			= 33,
        COMMAND_SAVEEVENTMEMO				= 35,
        COMMAND_SETEVENTSNAPSHOT			= 36,
        COMMAND_UPDATEEVENTSTATUS			= 37,
        COMMAND_CHANGEPASSWORD				= 38,
        COMMAND_SECURELOGIN					= 39,
        COMMAND_SECUREGETDEVICEINFO			= 40,

        COMMAND_QUERYLOG					= 48,
        COMMAND_WRITELOG					= 49,
        COMMAND_GETONLINETERMINALLIST		= 53,
        COMMAND_REGISTERTERMINALID			= 54,
        COMMAND_GETGENERALDEVICELIST	    = 55,
        COMMAND_SETGENERALDEVICENAME	    = 56,
        COMMAND_GETPROFILE					= 64,
        COMMAND_SETPROFILE					= 65,
        COMMAND_GETPROFILEEX				= 66,
        COMMAND_SETPROFILEEX				= 67,
        COMMAND_NOTIFYCHANGEVIEWLAYER		= 68,
        COMMAND_GETDEVICETIME				= 69,
        COMMAND_SETDEVICETIME				= 70,
        COMMAND_REBOOTDEVICE				= 71,
        COMMAND_SHUTDOWNDEVICE				= 72,

        /// <summary>
        /// Codes 80–83 form one block, and the next code in use is 112.
        /// </summary>
        COMMAND_SERVERCONNECTED				= 80,
        COMMAND_SERVERDISCONNECTED			= 81,
        COMMAND_SERVERERROR					= 82,
        COMMAND_SERVERSETUPCHANGED			= 83,

        /* Event Command */
        COMMAND_EVENT						= 112,
        /// <summary>
        /// The event block runs 112–120 with no gaps.
        /// </summary>
        COMMAND_GETEVENTHISTORY				= 113,
        COMMAND_MOREEVENTHISTORY			= 114,
        COMMAND_EVENTEX						= 115,
        COMMAND_GETCAMERASTATUS				= 116,
        COMMAND_GETSENSORSTATUS				= 117,
        COMMAND_GETCAMERASTATUSEX			= 118,
        COMMAND_GETSUPPORTED				= 119,
        COMMAND_GETSYSTEMINFO				= 120,

        /* ECMS Command */
        COMMAND_GETDEVICEGROUPLIST			= 128,
        /// <summary>
        /// This block runs 128–131.
        /// </summary>
        COMMAND_EDITGROUP					= 129,
        COMMAND_EDITGROUPITEM				= 130,
        COMMAND_GETCAMERAGROUPLIST			= 131,

        /* EMAP Command */
        COMMAND_SETEMAP                     = 144,		
        /// <summary>
        /// The map block runs 144–149, with the EX variants at 148 and 149.
        /// </summary>
        COMMAND_GETEMAP                     = 145,
        COMMAND_GETEMAPFAVORITE             = 146,
        COMMAND_SETEMAPFAVORITE             = 147,
        COMMAND_SETEMAPEX                   = 148,
        COMMAND_GETEMAPEX                   = 149,

        /* Intelligent Commands */
        COMMAND_FACEDETECTION                = 160,

        /// <summary>
        /// These codes run 176–180, after FACEDETECTION at 160.
        /// </summary>
        COMMAND_MISSINGOBJECT               = 176,
        COMMAND_ABANDONEDOBJECT             = 177,
        COMMAND_SCENECHANGE                 = 178,
        COMMAND_INTRUSION                   = 179,
        COMMAND_TRIPWIRE                    = 180,

        /// <summary>
        /// Each alias shares a number with an earlier command; NOTIFYEVENT and EVENT are both 112.
        /// A switch over ENUM_COMMAND can therefore hold a case for only one of each pair, and
        /// naming both is a duplicate-case compile error.
        /// </summary>
        COMMAND_UPDATECAMERANAME            = COMMAND_UPDATEDEVICENAME,
        COMMAND_NOTIFYEVENT                 = COMMAND_EVENT,
        COMMAND_GETEVENTHISTORYLIST         = COMMAND_GETEVENTHISTORY,
        COMMAND_RECEIVEDEVENTOVERFLOW       = COMMAND_MOREEVENTHISTORY,
    }
    /// <summary>
    /// REQUEST is 0, so a value never set reads as a request.
    /// </summary>
    public enum ENUM_COMMMANDTYPE
    {
        COMMMANDTYPE_REQUEST		= 0,
        COMMMANDTYPE_RESPONSE		= 1,
    }

    //------------------------------------------------------------
    //Device
    //------------------------------------------------------------
    public enum ENUM_DEVICECATEGORY
    {
        /// <summary>
        /// SITE is 0 and is the default. A cast keeps the kind:
        /// (ENUM_DEVICEGROUPITEMTYPE)(int)DEVICECATEGORY_CAMERA gives DEVICEGROUPITEMTYPE_CAMERA,
        /// both 1.
        /// </summary>
        DEVICECATEGORY_SITE			= 0,
        DEVICECATEGORY_CAMERA		= 1,
        DEVICECATEGORY_INPUT		= 2,
        DEVICECATEGORY_OUTPUT		= 3,
    }
    /// <summary>
    /// Values 0–3 match ENUM_DEVICECATEGORY, and EMAP = 10 matches MASTERDEVICETYPE_EMAP. GROUP =
    /// 99 has no counterpart in either.
    /// </summary>
    public enum ENUM_DEVICEGROUPITEMTYPE
    {
        DEVICEGROUPITEMTYPE_SITE			= 0,
        DEVICEGROUPITEMTYPE_CAMERA			= 1,
        DEVICEGROUPITEMTYPE_INPUT			= 2,
        DEVICEGROUPITEMTYPE_OUTPUT			= 3,
        DEVICEGROUPITEMTYPE_EMAP			= 10,
        /// <summary>
        /// 99 is also the value of both ENUM_GROUPTHREETIER members.
        /// </summary>
        DEVICEGROUPITEMTYPE_GROUP			= 99,
    }

    public enum ENUM_DEVICEGROUPITEM_SUBTYPE
    {
        /// <summary>
        /// BY_DEVICE is 0, so it is what an unset subtype holds.
        /// </summary>
        DEVICEGROUP_BY_DEVICE               = 0,
        DEVICEGROUP_BY_CAMERA               = 1,
    }

    /// <summary>
    /// Both are group items of a tree; the item's subtype (ENUM_DEVICEGROUPITEM_SUBTYPE) tells them
    /// apart.
    /// </summary>
    public enum ENUM_GROUPTHREETIER
    {
        CAMERA_GROUP_CAMGRP = (int)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_GROUP,
        /// <summary>
        /// Both members equal 99, so CAMERA_GROUP_CAMGRP == CAMERA_GROUP_OFGRP is true, and a
        /// switch can name only one of them.
        /// </summary>
        CAMERA_GROUP_OFGRP = (int)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_GROUP,
    }

    public enum ENUM_DEVICESUPPORT
    {
        /// <summary>
        /// Two bits: a device that supports both reports 1 | 2 = 3.
        /// </summary>
        DEVICESUPPORT_STATUS                = (1 << 0),
        DEVICESUPPORT_RECORD                = (1 << 1),
    }

    /// <summary>
    /// Bits of the support value a device reports (COMMAND_GETSUPPORTED, ST_SYSTEMINFORMATION).
    /// </summary>
    public enum ENUM_SUPPORT
    {
        AUDIO = (1 << 0),
        /// <summary>
        /// A support value of 3 has both bits, and (support &amp; REPLAYILLEGALCHANNEL) != 0 tests
        /// the second.
        /// </summary>
        REPLAYILLEGALCHANNEL = (1 << 1),
    }
    /// <summary>
    /// IPCAMERA and NVR are written as bits (1, 2), but DVR, HYBRID and IPVR are plain 3, 4 and 5.
    /// Since 3 equals IPCAMERA | NVR, these values cannot be combined as flags.
    /// </summary>
    public enum ENUM_DEVICETYPE
    {
        DEVICETYPE_NONE				= 0,
        DEVICETYPE_IPCAMERA			= (1 << 0),
        DEVICETYPE_NVR				= (1<<1),
        DEVICETYPE_DVR				= 3,
        DEVICETYPE_HYBRID			= 4,
        DEVICETYPE_IPVR             = 5,
        /// <summary>
        /// This member takes its number from ENUM_SIMPLE_DEVICETYPE.P2P, so changing that member
        /// changes this one too.
        /// </summary>
        SDEVICE_P2P                 = (int)ENUM_SIMPLE_DEVICETYPE.P2P,
    }

    public enum ENUM_DIGITALIOTYPE
    {
        /// <summary>
        /// INPUT 0 and OUTPUT 1 differ from ENUM_DEVICECATEGORY, where input is 2 and output 3, so
        /// a cast between the two gives the wrong kind.
        /// </summary>
        INPUT				= (0),
        OUTPUT				= (1),
    }

    /// <summary>
    /// STATUS and START share 90. The progress codes are 90–94, and 0 and 1 form a separate group.
    /// </summary>
    public enum ENUM_DOWNLOADSTATUS
    {
        DOWNLOADSTATUS_DAHUA				        = 0,
        DOWNLOADSTATUS_NUUO				            = 1,
        DOWNLOADSTATUS_STATUS		                = 90,
        DOWNLOADSTATUS_START		                = (90),
        DOWNLOADSTATUS_SUCESS		                = (91),
        /// <summary>
        /// FAIL is 92, the same number ENUM_DSDKDOWNLOADSTATE uses for its error state, and START
        /// 90 matches its file-count state.
        /// </summary>
        DOWNLOADSTATUS_FAIL		                    = (92),
        DOWNLOADSTATUS_PROGRESS		                = (93),
        DOWNLOADSTATUS_ABORTED		                = (94),
    }

    /// <summary>
    /// 0 is success; every nonzero code is a kind of failure.
    /// </summary>
    public enum ENUM_DSDKRESULT
    {
        DSDKRESULT_SUCCESS							= 0,
        DSDKRESULT_FAIL								= 1,
        DSDKRESULT_INVALIDARGUMENT					= 2,
        DSDKRESULT_NOTSUPPORT						= 3,
        DSDKRESULT_NOTINITIALIZED					= 4,

        /// <summary>
        /// DSDK_NOERROR is another name for 0, so it compares equal to DSDKRESULT_SUCCESS.
        /// </summary>
        DSDK_NOERROR                                = DSDKRESULT_SUCCESS,
    }
    //------------------------------------------------------------
    //EventInfo
    //------------------------------------------------------------
    public enum ENUM_EDITFLAG
    {
        /// <summary>
        /// UPDATE is 0, so a flag field left unset means update, not new.
        /// </summary>
        EDITFLAG_UPDATE			= 0,
        EDITFLAG_NEW			= 1,
        EDITFLAG_DELETE			= 2,
        EDITFLAG_UPDATEPARENT	= 3,
    }
    public enum ENUM_EVENSUBTYPE
    {
	    /// <summary>
	    /// The only member is 0, the default.
	    /// </summary>
	    EVENSUBTYPE_NONE			= 0,
    }

    public enum ENUM_EVENTACTION
    {
        /// <summary>
        /// START is an alias of ON, so both compare equal to 1; OFF is 2, not 0.
        /// </summary>
        EVENTACTION_NONE			= 0,
        EVENTACTION_ON				= 1,
        EVENTACTION_OFF				= 2,

        EVENTACTION_START           = EVENTACTION_ON,
    }

    public enum ENUM_EVENTCATEGORY
    {
        /// <summary>
        /// Categories run 0–4, with IVS last.
        /// </summary>
        EVENTCATEGORY_CAMERA		= 0,
        EVENTCATEGORY_IO			= 1,
        EVENTCATEGORY_SYSTEM		= 2,
        EVENTCATEGORY_ETC			= 3,
        EVENTCATEGORY_IVS           = 4,
    }
    /// <summary>
    /// PREDEFINED_n equals n + 5: PREDEFINED_3 = 8, PREDEFINED_10 = 15. BEEP here is 0 and is
    /// unrelated to ENUM_EVENTTRIGGER.BEEP = 4.
    /// </summary>
    public enum ENUM_EVENTSOUND
    {
        BEEP						= 0,
        WINDOWSOUND_ASTERISK		= 1,
        WINDOWSOUND_BEEP			= 2,
        WINDOWSOUND_EXCLAMATION		= 3,
        WINDOWSOUND_HAND			= 4,
        VOICEMESSAGE				= 5,
        PREDEFINED_1				= 6,
        PREDEFINED_2				= 7,
        PREDEFINED_3				= 8,
        PREDEFINED_4				= 9,
        PREDEFINED_5				= 10,
        PREDEFINED_6				= 11,
        PREDEFINED_7				= 12,
        PREDEFINED_8				= 13,
        PREDEFINED_9				= 14,
        PREDEFINED_10				= 15,
        /// <summary>
        /// CUSTOMDEFINE follows PREDEFINED_10 at 16.
        /// </summary>
        CUSTOMDEFINE				= 16,

        EVENTSOUND_ASTERISK         = WINDOWSOUND_ASTERISK,
        /// <summary>
        /// EVENTSOUND_BEEP is 2, the WINDOWSOUND_BEEP value, not BEEP (0).
        /// </summary>
        EVENTSOUND_BEEP             = WINDOWSOUND_BEEP,
        EVENTSOUND_EXCLAMATION      = WINDOWSOUND_EXCLAMATION,
        EVENTSOUND_HAND             = WINDOWSOUND_HAND,
        BUILTIN_SOUND_TTS           = VOICEMESSAGE,
        EVENTSOUND_CUSTOM           = CUSTOMDEFINE,
        EVENTSOUND_EVENT1           = PREDEFINED_1,
        EVENTSOUND_EVENT2           = PREDEFINED_2,
        EVENTSOUND_EVENT3           = PREDEFINED_3,
        EVENTSOUND_EVENT4           = PREDEFINED_4,
        EVENTSOUND_EVENT5           = PREDEFINED_5,
        EVENTSOUND_EVENT6           = PREDEFINED_6,
        EVENTSOUND_EVENT7           = PREDEFINED_7,
        EVENTSOUND_EVENT8           = PREDEFINED_8,
        EVENTSOUND_EVENT9           = PREDEFINED_9,
        EVENTSOUND_EVENT10          = PREDEFINED_10,
    }

    /// <summary>
    /// Bit flags, so one event can fire several actions: POPUP | EMAIL = 1 + 16 = 17.
    /// </summary>
    public enum ENUM_EVENTTRIGGER                        
    {
        /// <summary>
        /// With all seven trigger bits set, the value is 127.
        /// </summary>
        POPUP						= (1 << 0),
        SNAPSHOT					= (1 << 1),
        BEEP						= (1 << 2),
        ALERTMESSAGE				= (1 << 3),
        EMAIL						= (1 << 4),
        DISPLAYALERTMESSAGE			= (1 << 5),
        /// <summary>
        /// SMS is bit 6 (64), the highest trigger bit.
        /// </summary>
        SMS				            = (1 << 6),
    }
    
    /// <summary>
    /// MAX is one past the last type, so it equals the number of types (40) and fits as an array
    /// length. A new type goes before MAX, and MAX moves up by one.
    /// </summary>
    public enum ENUM_EVENTTYPE
    {
        /// <summary>
        /// Types 0–39 have no gaps, so a value v is a listed type only when 0 &lt;= v &lt;
        /// (int)EVENTTYPE_MAX.
        /// </summary>
        EVENTTYPE_MOTION			        = (0),
        EVENTTYPE_CAMERAMASK		        = (1),
        EVENTTYPE_VIDEOLOSS			        = (2),
        EVENTTYPE_ALARMIN			        = (3),
        EVENTTYPE_ALARMOUT			        = (4),
        EVENTTYPE_ALARMETC			        = (5),
        EVENTTYPE_DISKERROR			        = (6),
        EVENTTYPE_DISKFULL			        = (7),
        EVENTTYPE_NODISK			        = (8),
        EVENTTYPE_REBOOT			        = (9),
        EVENTTYPE_DISCONNECTED		        = (10),
        EVENTTYPE_RECONNECTED		        = (11),
        EVENTTYPE_ETC						= (12),
        EVENTTYPE_FACEDETECTION             = (13),
        EVENTTYPE_FACERECOGNITION           = (14),
        EVENTTYPE_IPCOFFLINE                = (15),
        EVENTTYPE_MISSINGOBJECT             = (16),
        EVENTTYPE_ABANDONEDOBJECT           = (17),
        EVENTTYPE_RECORDSTATUS              = (18),
        EVENTTYPE_SCENECHANGE               = (19),
        EVENTTYPE_INTRUSION                 = (20),
        EVENTTYPE_TRIPWIRE                  = (21),
        EVENTTYPE_CROSSREGIONDETECTION      = (22),
        EVENTTYPE_CROSSLINEDETECTION        = (23),
        EVENTTYPE_SYSTEM_ARM                = (24),
        /// <summary>
        /// The prefix changes from EVENTTYPE_ to EVENT_ here, but the numbering goes on without a
        /// gap.
        /// </summary>
        EVENT_SERVICE_START                 = (25),
        EVENT_SERVICE_STOP                  = (26),
        EVENT_SERVERLICENSE_VIOLATION       = (27),
        EVENT_MEDIA_MISSING                 = (28),
        EVENT_STORAGE_ISSUE                 = (29),
        EVENT_FOLDER_ISSUE                  = (30),
        EVENT_SYSTEM_ERROR                  = (31),
        EVENT_DBCONN_ISSUE                  = (32),
        EVENT_FR_ERROR                      = (33),
        EVENT_HW_ISSUE                      = (34),
        EVENT_WEBCLIENTCONN_REJECT          = (35),
        EVENT_CHANNELCONN_FULL              = (36),
        EVENT_LRPASSWORDCHANGE_OK           = (37),
        EVENT_LRPASSWORDCHANGE_FAILED       = (38),
        EVENT_PASSWORD_EXPIRED              = (39),
        EVENTTYPE_MAX                       = (40),

        /// <summary>
        /// The aliases reuse values below 40, so they do not move MAX: EVENTTYPE_ALARM is 3 and
        /// EVENT_MOTIONDETECTON is 0.
        /// </summary>
        EVENTTYPE_ALARM                     = EVENTTYPE_ALARMIN,
        EVENTTYPE_SIGNALLOST                = EVENTTYPE_VIDEOLOSS,
        /// <summary>
        /// NODETECTION is 15 (IPCOFFLINE), and DEVICE_ERROR on the next line is 10 (DISCONNECTED).
        /// </summary>
        EVENTTYPE_NODETECTION               = EVENTTYPE_IPCOFFLINE,
        EVENTTYPE_DEVICE_ERROR              = EVENTTYPE_DISCONNECTED,
        EVENT_MOTIONDETECTON                = EVENTTYPE_MOTION,
    }
    public enum ENUM_GENERALIDTYPE
    {
        IDTYPE_VIRTUALMATRIX		= (0),
    }

    public enum ENUM_IOACTION
    {
        /// <summary>
        /// Here OFF is 0 and ON is 1, while ENUM_EVENTACTION has NONE 0, ON 1 and OFF 2, so casting
        /// IOACTION_OFF into that enum gives EVENTACTION_NONE.
        /// </summary>
        IOACTION_OFF				= 0,
        IOACTION_ON                 = 1,
    }
    //------------------------------------------------------------
    //Language
    //------------------------------------------------------------
    public enum ENUM_LANGUAGETYPE
    {
        /// <summary>
        /// ENGLISH is 0 and so is the default.
        /// </summary>
        ENGLISH				= 0,
        FRENCH          	= 1,
        ARABIC		        = 2,
        KOREAN		        = 3,
    }

    /// <summary>
    /// UNKNOWN (0) and NONE (1) are distinct, and 0 is also what an unset field holds.
    /// </summary>
    public enum ENUM_LICENSETYPE
    {
        LICENSETYPE_UNKNOWN         = 0,
        LICENSETYPE_NONE            = 1,
        LICENSETYPE_TRIAL           = 2,
        /// <summary>
        /// DONGLE 3 is the highest license type.
        /// </summary>
        LICENSETYPE_DONGLE          = 3,
    }

    //------------------------------------------------------------
    //Log
    //------------------------------------------------------------
    public enum ENUM_LOGACTIVE
    {
        /// <summary>
        /// Codes 0–4 line up with LOGDEVICE_ACCESSS_* shifted by 3: live stream is 0 here and 3
        /// there. TIMESYNCH has no device-log counterpart.
        /// </summary>
        LOGACTIVE_ACCESSS_LIVESTREAM		        = (0),
        LOGACTIVE_ACCESSS_PLAYBACKSTREAM	        = (1),
        LOGACTIVE_ACCESSS_PTZ				        = (2),
        LOGACTIVE_ACCESSS_RELAY				        = (3),
        LOGACTIVE_ACCESSS_BACKUP			        = (4),
        /// <summary>
        /// 5 + 3 would be 8, one past LOGDEVICE_ACCESSS_BACKUP (7).
        /// </summary>
        LOGACTIVE_ACCESSS_TIMESYNCH         		= (5),
    }
    public enum ENUM_LOGAPPLICATION
    {
        /// <summary>
        /// Codes 0–8 run without gaps.
        /// </summary>
        LOGAPPLICATION_INITIALIZE		            = (0),
        LOGAPPLICATION_UNINITIALIZE			        = (1),
        LOGAPPLICATION_SERVICESTART			        = (2),
        LOGAPPLICATION_SERVICESTOP			        = (3),
        LOGAPPLICATION_OPENSETUP			        = (4),
        LOGAPPLICATION_FAILTOOPENSETUP		        = (5),
        LOGAPPLICATION_SETUPCHANGED			        = (6),
        LOGAPPLICATION_MENUREQUESTRESTART	        = (7),
        LOGAPPLICATION_MENUEXIT				        = (8),
    }
    public enum ENUM_LOGCATEGORY
    {
        LOGCATEGORY_SYSTEM			                = (0),
        LOGCATEGORY_APPLICATION		                = (1),
        LOGCATEGORY_USER				            = (2),
        LOGCATEGORY_DATABASE			            = (3),
        LOGCATEGORY_NETWORK			                = (4),
        LOGCATEGORY_DEVICE			                = (5),
        LOGCATEGORY_ETC				                = (6),
        LOGCATEGORY_ACTIVE                          = (7),

        /// <summary>
        /// USERVIEW, LOGCATEGORY_DATA_PLAYBACK and LOG_DOWNLOAD are all 7, so an entry stored under
        /// any of them reads back as the same category.
        /// </summary>
        USERVIEW                                    = LOGCATEGORY_ACTIVE,
        LOGCATEGORY_DATA_PLAYBACK                   = LOGCATEGORY_ACTIVE,
        LOG_DOWNLOAD                                = LOGCATEGORY_ACTIVE,
    }
    public enum ENUM_LOGCREATETYPE
    {
        LOGCREATETYPE_NORMAL			        = (0),
        LOGCREATETYPE_BYDATE			        = (1),
    }
    public enum ENUM_LOGDATABASE
    {
        LOGDATABASE_OPENSUCCESS			        = (0),
        LOGDATABASE_OPENFAIL			        = (1),
        LOGDATABASE_CLOSE				        = (2),
        LOGDATABASE_FAILTOSAVE			        = (3),
        LOGDATABASE_OPENRECORDSETFAIL			= (4),
    }
    public enum ENUM_LOGDEVICE
    {
        /// <summary>
        /// Connection codes 0–2 come first, and the access codes 3–7 are the ENUM_LOGACTIVE codes
        /// plus 3, e.g. LOGACTIVE_ACCESSS_PTZ 2 becomes 5.
        /// </summary>
        LOGDEVICE_CONNECT			            = (0),
        LOGDEVICE_DISCONNECT		            = (1),
        LOGDEVICE_CONNECTFAIL		            = (2),
        LOGDEVICE_ACCESSS_LIVESTREAM		    = (3),
        LOGDEVICE_ACCESSS_PLAYBACKSTREAM	    = (4),
        LOGDEVICE_ACCESSS_PTZ				    = (5),
        LOGDEVICE_ACCESSS_RELAY				    = (6),
        LOGDEVICE_ACCESSS_BACKUP			    = (7),
    }
    public enum ENUM_LOGETC
    {
        LOGETC_SNAPSHOTGETERROR		            = (0),
        LOGETC_SNAPSHOTNAMEERROR	            = (1),
    }
    public enum ENUM_LOGINRESULT
    {
        /// <summary>
        /// SUCCESS is 0, the default of this enum.
        /// </summary>
        LOGINRESULT_SUCCESS			            = 0,
        LOGINRESULT_FAIL			            = 1,
        LOGINRESULT_VERSIONMISMATCH	            = 2,
        LOGINRESULT_INVAIDLICENSE	            = 3,
        LOGINRESULT_ACCOUNTERROR	            = 4,
        LOGINRESULT_ACCESSRESTRICTION           = 5,
        LOGINRESULT_PERMISSIONERROR		        = 6,
    }
    /// <summary>
    /// Unlike ENUM_LOGINRESULT, 0 here is NONE and SUCCESS is 1, so the two cannot be cast into
    /// each other.
    /// </summary>
    public enum ENUM_LOGINSTATUS
    {
        NONE = 0,
        SUCCESS = 1,
        FAIL = 2,
        BUSY = 3,
        ERROR = 4,
        /// <summary>
        /// SERVERBUSY is another name for 3; it is unrelated to COMMAND_SERVERBUSY, which is 13.
        /// </summary>
        SERVERBUSY = BUSY
    }
    public enum ENUM_LOGNETWORK
    {
        LOGNETWORK_SERVICESTART		            = (0),
        LOGNETWORK_SERVICESTOP		            = (1),
        LOGNETWORK_SERVICEFAIL		            = (2),
        LOGNETWORK_CLIENTCONNECT		        = (3),
        LOGNETWORK_CLIENTDISCONNECT	            = (4),
        LOGNETWORK_SERVERCONNECT		        = (5),
        LOGNETWORK_SERVERFAILTOCONNECT	        = (6),
    }
    public enum ENUM_LOGOPENMODE
    {
        /// <summary>
        /// No member is 0, so an unset value has no name and ToString gives "0"; READ | WRITE = 3
        /// names no member either.
        /// </summary>
        LOGOPENMODE_READ			            = (1),
        LOGOPENMODE_WRITE			            = (2),
    }
    public enum ENUM_LOGSYSTEM
    {
        LOGSYSTEM_FORCEEXIT			            = (0),
    }
    public enum ENUM_LOGTYPE
    {
        LOGTYPE_CMSSERVER = 0,
    }
    public enum ENUM_LOGUSER
    {
        /// <summary>
        /// Codes 0–7, with success and failure pairs at 0/1, 2/3 and 4/5.
        /// </summary>
        LOGUSER_LOGINSUCCESS			        = (0),
        LOGUSER_LOGINFAIL				        = (1),
        LOGUSER_LOGOUTSUCCESS			        = (2),
        LOGUSER_LOGOUTFAIL				        = (3),
        LOGUSER_SWITCHSUCCESS			        = (4),
        LOGUSER_SWITCHFAIL				        = (5),
        LOGUSER_ACCESSRESTRICTION		        = (6),
        LOGUSER_ACCOUNTERROR			        = (7),
    }
    //------------------------------------------------------------
    //Manufacture
    //------------------------------------------------------------
    public enum ENUM_MANUFACTURETYPE
    {
        /// <summary>
        /// MPIX and NONE share 0, so 0 reads as either. Values 2, 3 and 5 are unused, and the
        /// members are not in value order.
        /// </summary>
        MANUFACTURETYPE_MPIX		= 0,
        MANUFACTURETYPE_NETFLOW		= 1,
        MANUFACTURETYPE_SAMSUNG		= 6,
        MANUFACTURETYPE_MELNOLIOX	= 4,
        MANUFACTURETYPE_NONE		= 0,
    }
    //------------------------------------------------------------
    //Map
    //------------------------------------------------------------
    public enum ENUM_MASTERDEVICETYPE
    {
        /// <summary>
        /// NONE is -1 because 0 is DVR. The default of this enum is therefore DVR, so an unset
        /// field reads as DVR, not NONE.
        /// </summary>
        MASTERDEVICETYPE_NONE = -1,
        MASTERDEVICETYPE_DVR = 0,
        MASTERDEVICETYPE_CAMERA = 1,
        MASTERDEVICETYPE_IOINPUT = (2),
        MASTERDEVICETYPE_IOOUTPUT = (3),
        /// <summary>
        /// DVR through IOOUTPUT (0–3) and EMAP (10) equal the ENUM_DEVICEGROUPITEMTYPE values SITE
        /// through OUTPUT and EMAP, so casts between the two keep the kind.
        /// </summary>
        MASTERDEVICETYPE_EMAP = (10),
    }
    //------------------------------------------------------------
    //MessageQueue
    //------------------------------------------------------------
    public enum ENUM_NOTIFYSTATE
    {
        /// <summary>
        /// No member is 0: READY is 1 and ERROR is 2.
        /// </summary>
        NOTIFYSTATE_SNAPSHOTREADY	= (1),
        NOTIFYSTATE_SNAPSHOTERROR	= (2),
    }

    public enum ENUM_PACKETTYPE
    {
        PACKETTYPE_UNKNOWN	= (0),
        /// <summary>
        /// UNKNOWN is 0 and is the default, IFRAME is 1 and PFRAME is 2.
        /// </summary>
        PACKETTYPE_IFRAME	= (1),
        PACKETTYPE_PFRAME	= (2),
    }

    public enum ENUM_PIXELFORMAT
    {
        PIXELFORMAT_YUV420	= (0),
        PIXELFORMAT_RGB24	= (1),

        /// <summary>
        /// YUV and STANDARD are both 0, and JPEG and SMALL are both 1, so choosing SMALL selects
        /// RGB24.
        /// </summary>
        YUV                 = PIXELFORMAT_YUV420,
        STANDARD            = PIXELFORMAT_YUV420,
        JPEG                = PIXELFORMAT_RGB24,
        SMALL               = PIXELFORMAT_RGB24,
    }

    public enum ENUM_PLAYBACKSPEED
    {
        /// <summary>
        /// Signed around NORMAL = 0: negative is slower, positive is faster.
        /// </summary>
        PLAYBACKSPEED_SLOW		= (-1),
        PLAYBACKSPEED_NORMAL	= (0),
        PLAYBACKSPEED_FAST		= (1),

        /// <summary>
        /// Short aliases that keep the same -1, 0 and 1 values.
        /// </summary>
        SLOW                    = PLAYBACKSPEED_SLOW,
        NORMAL                  = PLAYBACKSPEED_NORMAL,
        FAST                    = PLAYBACKSPEED_FAST,
    }
    public enum ENUM_PTZACTION
    {
        PTZACTION_NONE		= (0),
        PTZACTION_MOVE		= (1),
        PTZACTION_STOP		= (2),

        NONE                = PTZACTION_NONE,
        /// <summary>
        /// PRESS and ONLYPRESS are both 1 (MOVE), and RELEASE and ONLYRELEASE are both 2 (STOP), so
        /// a value tells press from release but not the ONLY variants.
        /// </summary>
        PRESS               = PTZACTION_MOVE,
        ONLYPRESS           = PTZACTION_MOVE,
        RELEASE             = PTZACTION_STOP,
        ONLYRELEASE         = PTZACTION_STOP,
    }

    public enum ENUM_PTZCOMMAND
    {
        /// <summary>
        /// Directions 0–7 step clockwise from up, so the opposite of d is (d + 4) % 8: UP_RIGHT 1
        /// reverses to DOWN_LEFT 5.
        /// </summary>
        PTZCOMMAND_UP			    = 0,
        PTZCOMMAND_UP_RIGHT			= 1,
        PTZCOMMAND_RIGHT			= 2,
        PTZCOMMAND_DOWN_RIGHT		= 3,
        PTZCOMMAND_DOWN			    = 4,
        PTZCOMMAND_DOWN_LEFT		= 5,
        PTZCOMMAND_LEFT			    = 6,
        PTZCOMMAND_UP_LEFT			= 7,
        /// <summary>
        /// Zoom and focus come in pairs whose "in" member is even, so toggling bit 0 reverses one:
        /// 8 ^ 1 = 9 and 10 ^ 1 = 11.
        /// </summary>
        PTZCOMMAND_ZOOM_IN			= 8,
        PTZCOMMAND_ZOOM_OUT		    = 9,
        PTZCOMMAND_FOCUS_IN		    = 10,
        PTZCOMMAND_FOCUS_OUT		= 11,
        /// <summary>
        /// HOME is 12 and has no short alias below.
        /// </summary>
        PTZCOMMAND_HOME			    = 12,
        /// <summary>
        /// PRESET_COMMAND and PRESET_MOVE share 13.
        /// </summary>
        PTZCOMMAND_PRESET_COMMAND   = 13,
        PTZCOMMAND_PRESET_MOVE		= 13,
        PTZCOMMAND_PRESET_SET		= 14,
        PTZCOMMAND_PRESET_DELETE    = 15,

        UP                          = PTZCOMMAND_UP,
        UPRIGHT                     = PTZCOMMAND_UP_RIGHT,
        RIGHT                       = PTZCOMMAND_RIGHT,
        DOWNRIGHT                   = PTZCOMMAND_DOWN_RIGHT,
        DOWN                        = PTZCOMMAND_DOWN,
        DOWNLEFT                    = PTZCOMMAND_DOWN_LEFT,
        LEFT                        = PTZCOMMAND_LEFT,
        UPLEFT                      = PTZCOMMAND_UP_LEFT,
        ZOOM_IN                     = PTZCOMMAND_ZOOM_IN,
        ZOOM_OUT                    = PTZCOMMAND_ZOOM_OUT,
        FOCUS_IN                    = PTZCOMMAND_FOCUS_IN,
        FOCUS_OUT                   = PTZCOMMAND_FOCUS_OUT,
        /// <summary>
        /// PTZ_GO is 13, so it equals both PRESET_MOVE and PRESET_COMMAND.
        /// </summary>
        PTZ_GO                      = PTZCOMMAND_PRESET_MOVE,
        PTZ_SET                     = PTZCOMMAND_PRESET_SET,
        PTZ_DEL                     = PTZCOMMAND_PRESET_DELETE,
    }

    public enum ENUM_READERROR
    {
        /// <summary>
        /// SUCCESS is 0, and codes 1–6 are failures, with UNKNOWN 6 last.
        /// </summary>
        READERROR_SUCCESS			= (0),
        READERROR_NOTINITIALIZE		= (1),
        READERROR_INVALIDARGUMENT	= (2),
        READERROR_DUPLICATE			= (3),
        READERROR_INSUFFICENTMEMORY	= (4),
        READERROR_TIMEOUT			= (5),
        READERROR_UNKNOWN			= (6),

        OK                          = READERROR_SUCCESS,
        /// <summary>
        /// PAUSED is DUPLICATE (3), so a returned 3 reads as both; READ_TIME_OUT is TIMEOUT (5).
        /// </summary>
        PAUSED                      = READERROR_DUPLICATE,
        READ_TIME_OUT               = READERROR_TIMEOUT,
    }
}
