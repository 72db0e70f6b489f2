using System;

using DorreBex;

namespace TorroDex
{
    public enum ENUM_SEARCHERROR
    {
        NO_ERROR,
        DEVICEHANDLE_ERROR,
        FAIL_TO_GET_CALENDAR,
        FAIL_TO_GET_RECORDFILE,
        TIMEOUT_TO_GET_FIRST_DATA,
        FAIL_TO_SEEK_DATA,
        NO_DATA,
        UNKNWON
    }

    /// <summary>
    /// The idtype of DeviceTreeView.AddGroupEx: NODEVICE (0) finds a group's members by master id,
    /// not by device id, so the sites stay at the root of the site tree.
    /// </summary>
    public enum ENUM_REFRESHMODE
    {
        NODEVICE = 0,
    }

    public enum ENUM_CHANNELSEARCHMODE
    {
        NONE,
        CHANGE_MONTH,
        CHANGE_DAY,
        CHANGE_TIME,
    }

    /// <summary>
    /// Carries the state of one clip download for a single channel between start, progress and
    /// completion.
    /// </summary>
    public struct ST_DOWLOADINFO
    {
        public ST_DEVICELOGININFO logininfo;

        public int channel;
        public DateTime currentdate;
        /// <summary>
        /// Start and end are offsets from currentdate, so the clip window lies within that one day.
        /// </summary>
        public TimeSpan starttime;
        public TimeSpan endtime;

        public IntPtr devicehandle;
        public IntPtr downloaddevicehandle;
        public IntPtr downloadhandle;
        
        public string filename;
        public string orgfilename;

        /// <summary>
        /// Progress is downloadsize over totalsize; guard against a zero totalsize before dividing.
        /// </summary>
        public int totalsize;
        public int downloadsize;

        public bool done;
        public ChannelItem channelitem;
    }
}
