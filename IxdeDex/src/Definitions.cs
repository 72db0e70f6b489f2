using System;

namespace IxdeDex
{
    /// <summary>
    /// Pages of the menu, in the order of MainForm.m_strMenuTitles and Constants.strEnabledMenuKey.
    /// </summary>
    public enum ENUM_MENU
    {
        DEVICE = 0,
        USER = 1,
        ALARMIN = 2,
        EVENT = 3,
        DATABASE = 4,
        NETWORK = 5,
        LOGOUT = 6,
        CLIENT = 7,
    }

    /// <summary>
    /// How the program was started: no argument, from the client (/s /p /u), from the server (/b), or
    /// for the network page alone (/a with the handle told when the ports are saved).
    /// </summary>
    public enum ENUM_STARTMODE
    {
        NORMAL = 0,
        LOADFORCLIENT = 1,
        LOADFORSERVER = 2,
        LOADFORSERVERNETWORK = 3,
    }

    public struct ST_STARTPARAM
    {
        public ENUM_STARTMODE startmode;
        public string serveraddress;
        public int port;
        public string loginname;
        public IntPtr serverhandle;
    }
}
