using System;

namespace DorreBex.Data
{
    /// <summary>
    /// Plain data holders shared across the client; members are public fields with no validation.
    /// </summary>
    public class Structurs
    {
        // 로그인 정보
        public struct ST_LOGININFORMATION
        {
            /// <summary>
            /// Copying this struct copies the fields, but the photo Image is a reference shared by
            /// every copy. The password is held as plain text.
            /// </summary>
            public long sessionid; // session id
            public int serverid;
            public string serveraddress;
            public int serverport;
            public string hostaddress;
            public int port1;
            public int port2;
            public int port3;
            public string servername;
            public string userid;      // dalbeno server user id
            public string username;    // dalbeno server user name
            public string password;    // dalbeno server user password
            public string department;
            public string email;
            public string phoneno;
            public string loginid;     // dalbeno login id
            public System.Drawing.Image photo;
            public DateTime logintime;
            public ENUM_APPTYPE apptype;
            public ENUM_LOGINSTATUS status;
        };
    }
}
