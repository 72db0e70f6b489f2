/*
 * Groups the login details with display, skin and language settings into one value type, copied
 * whole on each assignment.
 */
namespace DorreBex.Configs
{
    public struct ST_CONFIGSETTING
    {
        public bool autologin;
        public string server;
        public string user;
        public string password;
        public int maxeventline;
        public int maxalertmessage;
        public int opacityalertmessage;
        public int switchinterval;

        public int skintype;
        public int languagetype;
        public bool runwithalarmcenter;
    }
}
