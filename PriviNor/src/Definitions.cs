using System;
using System.Collections.Generic;

namespace PriviNor
{
    /// <summary>
    /// LoginForm.OpenType: 0 (the default) logs in with the server list, NOPEN_LOGOUT logs out.
    /// </summary>
    public static class ENUM_OPENTYPE
    {
        public const int NOPEN_LOGOUT = 1;
    }

    public enum ENUM_PLAYBACKMODE
    {
        PLAY = 0,
        PAUSE = 1,
    }

    /// <summary>
    /// The flag of Viewer.SetPtzCursor: 0 the PTZ cursors, 1 the preset (zoom) cursors.
    /// </summary>
    public enum ENUM_CURSORMODE
    {
        NORMALMODE = 0,
        ZOOMMODE = 1,
    }

    /// <summary>
    /// A relogin passes its value as the try count of LoginServer and SwitchUser, the 3 tries of
    /// the start.
    /// </summary>
    public enum ENUM_LOGINTYPE
    {
        eLT_RELOGIN = 3,
    }

    /// <summary>
    /// SynchTimeForm.SetStatus: above 0 an error.
    /// </summary>
    public enum SynchTimeStatus
    {
        Tm_GetRequest_Err = 1,
    }

    /// <summary>
    /// The flag of Viewer.SaveSnapshotImageWithDefaultName: 0 names a live snapshot (L-...jpg).
    /// </summary>
    public enum ImageFileType
    {
        JPEG = 0,
    }

    public struct ST_EVENTSEARCHQUERY
    {
        public DateTime starttime;
        public DateTime endtime;
        public List<int> devices;
        public List<int> events;
    }
}
