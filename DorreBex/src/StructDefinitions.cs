/*
 * Declares fixed-layout records for native marshalling, plus a few wrappers that add managed
 * strings, arrays or an Image to them. Pack = 1 removes padding, so Marshal.SizeOf returns the
 * plain sum of the field sizes. CharSet.Unicode makes each ByValTStr SizeConst count two-byte
 * characters, while structs without a CharSet use one-byte ANSI units. Strings live inline in
 * fixed buffers, so a longer value keeps only SizeConst - 1 characters plus its terminator.
 * SYSTEMTIME, ST_DATE, ST_USERAUTHORITIES, ST_LICENSE and ST_USERDETAILPHOTO are embedded inline
 * wherever they appear.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace DorreBex {
    /// <summary>
    /// No StructLayout, so the C# defaults apply: sequential layout with ANSI strings. Each
    /// ByValTStr is SizeConst bytes, giving 6 × 4 + 32 + 32 + 256 = 344 bytes.
    /// </summary>
    public struct SHARECOMMANDDATA {
        public int              nDeviceID;
        public int              nChannel;
        public int              nSubType;
        public int              nFormat;
        public int              nValue;
        public int              lHandle;
        
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string           szDeviceName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
        public string           szCameraName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string           szStringData;
    }

    /// <summary>
    /// Default packing. nSessionID is a 64-bit long at offset 0 in every process, and each
    /// 64-character Unicode string takes 128 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct SERVERINFO {
        public long             nSessionID;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           szAddress;
        public int              nPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           szHostAddress;
    }
    
    /// <summary>
    /// Four inline UTF-16 buffers, 384 characters or 768 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ST_DATABASEWIZARDSHAREDATA {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string           szServerAddress;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string           szDatabase;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           szLoginName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           szPassword;
    }

    /// <summary>
    /// hHandle is a C# long, so it is 64 bits even in a 32-bit process; with nX and nY the struct
    /// is 16 bytes.
    /// </summary>
    public struct ST_SCANDEVICEOPENPARAM {
        public long hHandle;
        public int nX;
        public int nY;
    }

    /// <summary>
    /// No CharSet, so szAddress is a 64-byte ANSI buffer placed after the two ports.
    /// </summary>
    public struct ST_SCANDEVICESHAREDATA {
        public int              nPort;
        public int              nHttpPort;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string szAddress;
    }

    /// <summary>
    /// A 16-byte SYSTEMTIME, eight ints and a 256-byte UTF-16 description make 304 bytes, with no
    /// padding needed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ST_LOGRECORD {
        public SYSTEMTIME       time;
        public int              category;
        public int              subtype;
        public int              arg1;
        public int              arg2;
        public int              arg3;
        public int              arg4;
        public int              arg5;
        public int              arg6;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string           description;
    }
    
    /// <summary>
    /// NVR에서 호스트로 호스트에서 NVR로 데이터 전송시 길이를 주고 받기 위한 구조체
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_NOTIFYPARAM {
        /// <summary>
        /// Pack = 1 puts data right after the 4-byte length, at offset 4. The struct is 8 bytes in
        /// a 32-bit process and 12 in a 64-bit one, and the pointer is unaligned.
        /// </summary>
        public int              datalength;
        public IntPtr           data;
    }
    
    /// <summary>
    /// One int, embedded inline in both login responses below.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_USERAUTHORITIES {
        public int              value;
    }

    /// <summary>
    /// Packed: result at offset 0, authority at 1 and disabledlength at 5, 9 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_LOGIN_RESP {
        public byte             result;
        public ST_USERAUTHORITIES        authority;
        public int              disabledlength;
    }

    /// <summary>
    /// The same 9 bytes as ST_LOGIN_RESP, followed by an inline ST_LICENSE at offset 9, for 121
    /// bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_SECURELOGIN_RESP {
        public byte             result;
        public ST_USERAUTHORITIES        authority;
        public int              disabledlength;
        public ST_LICENSE       license;
    }

    /// <summary>
    /// 4 + 1 + 64 + 32 + 4 + 4 + 1 + 2 = 112 bytes. When a value is marshalled to native memory,
    /// version, licensekey and token must each hold exactly their SizeConst elements, or
    /// marshalling throws.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_LICENSE {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[]    version;
        public byte             licensetype;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public byte[]    licensekey;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[]    token;
        public int              trialdays;
        public int              remaingingdays;
        public byte             licenselevel;
        public short            error;
    }
    
    /// <summary>
    /// Packed to 9 bytes, which leaves length unaligned at offset 5.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_SNAPSHOT {
        public int              eventid;
        public byte             sizemode;
        public int              length;
    }

    /// <summary>
    /// A packed UTF-16 record of 483 bytes. port and httpport are 16-bit, so they cannot hold
    /// values above 65535, and macaddress keeps at most 39 characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_SEARCHDEVICEINFO {
        public int              sdktype;
        public int              ipversion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           ip;
        public ushort           port;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           submask;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           gateway;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 40)]
        public string           macaddress;
        public int              devicetype;
        public byte             manufactory;
        public byte             definition;
        public byte             usedhcp;
        public ushort           httpport;
    }
    /// <summary>
    /// 792 bytes: the six 64-character strings take 128 bytes each, and photo is stored inline as
    /// the last 16 bytes rather than as a pointer.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_USERDETAIL {
        public int              userid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           firstname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           lastname;
        public int              deptid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           deptname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           email;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           phoneno;
        public ST_USERDETAILPHOTO photo;
    }
    
    /// <summary>
    /// Four ints, 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_USERDETAILPHOTO {
        public int              type;
        public int              width;
        public int              height;
        public int              length;
    }
    
    /// <summary>
    /// 396 bytes packed: name starts at offset 6, setupurl at 136 and length at 392.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_DEVICEDETAIL {
        public short            id;
        public byte             manufacturetype;
        public byte             devicetype;
        public short            channelcount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
        public byte             alarminputcount;
        public byte             alarmoutputcount;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string           setupurl;
        public int              length;
    }

    /// <summary>
    /// Has no layout attributes; nameex and devicetypename are managed strings with no size limit,
    /// unlike the 64-character name inside devicedetail.
    /// </summary>
    public struct ST_DEVICEDETAILEX {
        public ST_DEVICEDETAIL  devicedetail;
        public string           nameex;
        public string           devicetypename;
    }

    /// <summary>
    /// 788 bytes packed. portex takes exactly 3 ints, so its array must have 3 elements when the
    /// struct is marshalled to native memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_DEVICELOGININFO {
        public short            id;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           address;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
        public int              port;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public int[]            portex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           username;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           password;
        public byte             devicetype;
        public byte             protocoltype;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
        public string           setupurl;
    }

    /// <summary>
    /// The three name arrays are plain managed arrays, and nothing in the struct ties their lengths
    /// to deviceinfo.
    /// </summary>
    public struct ST_DEVICELOGININFOEX {
        public ST_DEVICELOGININFO        deviceinfo;
        public string[]         channelnames;
        public string[]         inputnames;
        public string[]         outputnames;
    }
    
    /// <summary>
    /// Six shorts, then three 64-character names: 12 + 3 × 128 = 396 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_DEVICEGROUPITEM {
        public short            itemid;
        public short            itemindex;
        public short            deviceid;
        public short            camerano;
        public short            periid;
        public short            peritype;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           itemname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           cameraname;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           devicename;
    }


    /// <summary>
    /// 422 bytes packed. submap always marshals all 64 ints, whatever submapcount holds, so an
    /// array of any other length fails to marshal to native memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_EMAPDATAEX {
        public int              id;
        public int              masterid;
        public int              flag;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
        public int              parentid;
        public int              submapcount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)]
        public int[]            submap;
        public byte             type;
        public byte             imagetype;
        public int              actualwidth;
        public int              actualheight;
        public int              datafilelength;
        public int              imagefilelength;
    }
    
    /// <summary>
    /// 595 bytes packed: the 256-character description starts at offset 48, and the 4 popup ints
    /// start at 567.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_EVENTDATA {
        public int              id;
        public SYSTEMTIME       eventtime;
        public int              deviceid;
        public int              eventcategory;
        public int              eventtype;
        public int              eventaction;
        public int              manufacturecode;
        public int              channel;
        public int              ioindex;     
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string           description;
        public byte             existsnapshot;
        public byte             existmemo;
        public byte             iscritical;
        public int              trigger;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public int[]            popup;
        public int              recdeviceid;
        public int              recchannel;
        public int              additionallength;
    }

    /// <summary>
    /// Has no layout attributes. Copying the struct copies the snapshot reference, not the Image,
    /// so all copies share one Image, and disposing it through one copy affects the rest.
    /// </summary>
    public struct ST_EVENTDATAEX {
        public ST_EVENTDATA     eventdata;
        public string           sitename;
        public string           itemname;    
        public string           eventtypestring;  
        public string           eventactionstring;  
        public string           eventtimestring;     
        public string           descriptionstring;
        public Image            snapshot;
    }

    /// <summary>
    /// No CharSet, so description is a 255-byte ANSI buffer, unlike the 256 UTF-16 characters in
    /// ST_EVENTDATA; 16 + 6 × 4 + 255 = 295 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_EVENTINFO {
        public SYSTEMTIME       time;
        public int              eventcategory;
        public int              eventtype;
        public int              eventaction;
        public int              manutacturecode;
        public int              camera;
        public int              ioindex;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 255)]
        public string           description;
    }
    
    /// <summary>
    /// 664 bytes: savetime sits inline at offset 136, between loginname and the 256-character memo.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_EVENTMEMO {
        public int              id;
        public int              eventid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           loginname;
        public SYSTEMTIME       savetime;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string           memo;
    }

    /// <summary>
    /// 200 bytes. devices and events always marshal 20 ints each, so devicecount and eventcount
    /// tell how many entries are in use, not the array lengths.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_EVENTQUERY {
        public SYSTEMTIME       starttime;
        public SYSTEMTIME       endtime;
        public int              devicecount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public int[]            devices;
        public int              eventcount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 20)]
        public int[]            events;
    }
    
    /// <summary>
    /// eventid followed by two one-byte flags, 6 bytes packed.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_EVENTSTATUS {
        public int              eventid;
        public byte             existsnapshot;
        public byte             existmemo;
    }
    
    /// <summary>
    /// internal, unlike the other structs here, so only this assembly can use it; two shorts, 4
    /// bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    internal struct ST_DEVICEPAIR {
        public short            deviceid;
        public short            channel;
    }

    /// <summary>
    /// No StructLayout, so default sequential layout applies. Holding only ints and the ushort
    /// fields of SYSTEMTIME, it is blittable: 4 × 4 + 16 + 7 × 4 = 60 bytes.
    /// </summary>
    public struct MAPFILEINFOEX {
        public int              nTickCount;
        public int              nDeviceID;
        public int              nChannel;
        public int              nStreamType;

        public SYSTEMTIME       stTime;
        public int              nFormat;
        public int              nFlag;

        public int              nLength;

        public int              nWidth;
        public int              nHeight;

        public int              nSerialNo;
        public int              nAdditionalLength;
    }

    /// <summary>
    /// The Win32 SYSTEMTIME: eight 16-bit fields, 16 bytes. wDayOfWeek is unused but keeps the
    /// layout.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct SYSTEMTIME {
        /// <summary>
        /// Fields follow the Win32 order, so wDayOfWeek sits between wMonth and wDay. Filling the
        /// struct from a DateTime means setting each field by name, with wMonth counting from 1.
        /// </summary>
        public ushort           wYear;
        public ushort           wMonth;
        public ushort           wDayOfWeek;
        public ushort           wDay;
        public ushort           wHour;
        public ushort           wMinute;
        public ushort           wSecond;
        public ushort           wMilliseconds;
    }

    /// <summary>
    /// One byte, then a 64-character name: 129 bytes packed, with name at offset 1.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_CHANNELDETAIL {
        public byte             enabled;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
    }

    /// <summary>
    /// 4 + 128 = 132 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_DEVICEGROUPDETAIL {
        public int              groupid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           groupname;
    }

    /// <summary>
    /// type tells what was renamed (ENUM_DEVICEGROUPITEMTYPE); subid is the camera or I/O number.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_DEVICENAME {
        /// <summary>
        /// 137 bytes packed; name starts at offset 9, right after the one-byte type.
        /// </summary>
        public int              id;
        public int              subid;
        public byte             type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
    }

    /// <summary>
    /// A device id and an inline SYSTEMTIME, 20 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_DEVICETIME {
        public int              deviceid;
        public SYSTEMTIME       time;
    }

    /// <summary>
    /// ST_EMAPDATAEX without flag, the sub-map list and the image sizes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_EMAPDATA {
        /// <summary>
        /// 149 bytes packed, with name running from offset 8 to 136.
        /// </summary>
        public int              id;
        public int              masterid;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
        public int              parentid;
        public byte             type;
        public int              datafilelength;
        public int              imagefilelength;
    }

    /// <summary>
    /// Two ints, 8 bytes; ST_GENERALDEVICEITEM below adds a 64-character name, for 136 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_GENERALDEVICE {
        public int              type;
        public int              id;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_GENERALDEVICEITEM {
        public int              type;
        public int              id;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           name;
    }

    /// <summary>
    /// ST_LICENSE without the key and the token: 16 bytes. version needs exactly 4 elements when
    /// marshalled.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_LICENSEINFORMATION {
        /// <summary>
        /// Packed offsets: version at 0, licensetype at 4, trialdays at 5, remaingingdays at 9,
        /// licenselevel at 13 and error at 14.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 4)]
        public byte[]           version;
        public byte             licensetype;
        public int              trialdays;
        public int              remaingingdays;
        public byte             licenselevel;
        public short            error;
    }

    /// <summary>
    /// flag[i] is nonzero when day i + 1 of the month has recordings.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_RECORDEDDATES {
        /// <summary>
        /// Always 31 bytes, so the array must have 31 elements when marshalled to native memory.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 31)]
        public byte[]           flag;
    }

    /// <summary>
    /// 40 bytes: channel, two inline SYSTEMTIMEs and recordtype.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_RECORDEDFILE {
        public int              channel;
        public SYSTEMTIME       starttime;
        public SYSTEMTIME       endtime;
        public int              recordtype;
    }

    /// <summary>
    /// item points to size ST_RECORDEDFILE structs packed back to back; DSDK_ReleaseRecordFiles
    /// frees them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_RECORDEDFILELIST {
        /// <summary>
        /// Entry i starts at item + i × 40, since Marshal.SizeOf of ST_RECORDEDFILE is 40; the
        /// third entry lies at item + 80.
        /// </summary>
        public int              size;
        public IntPtr           item;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_DATE {
        /// <summary>
        /// 4 bytes: a 16-bit year, then a one-byte month and a one-byte day.
        /// </summary>
        public short            year;
        public byte             month;
        public byte             day;
    }

    /// <summary>
    /// supportvalue holds ENUM_SUPPORT bits; a builddate year of 0 means no build date.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ST_SYSTEMINFORMATION {
        /// <summary>
        /// 140 bytes packed; builddate occupies the last 4.
        /// </summary>
        public int              deviceid;
        public int              supportvalue;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
        public string           version;
        public ST_DATE          builddate;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_VIEWLAYERHEADER {
        /// <summary>
        /// 11 bytes packed; pageindex at offset 4 and the two shorts after ratiomode, at 7 and 9,
        /// are unaligned.
        /// </summary>
        public short            terminalid;
        public byte             templateid;
        public byte             splitcount;
        public short            pageindex;
        public byte             ratiomode;
        public short            onefillviewerindex;
        public short            switchinterval;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct ST_VIEWLAYERITEM {
        /// <summary>
        /// 10 bytes packed: index, then the 4-byte devideid at offset 2, camera at 6, and the
        /// subtype and format bytes.
        /// </summary>
        public short            index;
        public int              devideid;
        public short            camera;
        public byte             subtype;
        public byte             format;
    }
}
