/*
 * Fields-only holder for one playback request: connection address, ports, credentials, channel,
 * protocol and device codes, time, caller handle, open mode and output folders.
 */
namespace QuickPlaybackPlayer
{
    using System;

    internal struct ST_PLAYBACKPARAM
    {
        public int eventid;
        public string address;
        public string name;
        public int port1;
        public int port2;
        public string username;
        public string password;
        public int channel;
        public int protocoltype;
        public int devicetype;
        public DateTime time;
        public IntPtr caller;
        public int openmode;
        public string snapshotfolder;
        public string avifolder;
    }
}
