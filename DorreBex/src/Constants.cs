using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace DorreBex
{
    public static class Constants
    {
        /// <summary>
        /// Server, database, user and password, in that order.
        /// </summary>
        public static string strDatabaseConnectionString = "Server={0};DataBase={1};uid={2};pwd={3}";
        public static Color crBlinkForeColor = Color.Red;

        // The stream host: its window title and its program under bin.
        public static string strClientHostName = "DALBENOStreamHost";
        public static string strClientHostExe = "PriviNorHost.exe";

        /// <summary>
        /// Index 0 to 9 gives sounds\pre1.wav to pre10.wav under the base directory, as
        /// EventSound.Play names them; null when the index is outside that or the file is missing.
        /// </summary>
        public static string GetPredefinedSoundFileName(int index)
        {
            string filename = String.Format("{0}\\sounds\\pre{1}.wav", Utils.BaseDirectory, index + 1);
            return (index >= 0 && index < 10 && File.Exists(filename)) ? filename : null;
        }

        /// <summary>
        /// Sends one camera command to the stream host window, starting the host first when it is
        /// not running. Returns false if the send fails.
        /// </summary>
        public static bool SendCommandToClientHost(ENUM_SHARECOMMAND command, int deviceid, int channel, int subtype, int format, int value)
        {
            SHARECOMMANDDATA sharedata = new SHARECOMMANDDATA();
            sharedata.nDeviceID = deviceid;
            sharedata.nChannel = channel;
            sharedata.nSubType = subtype;
            sharedata.nFormat = format;
            sharedata.nValue = value;
            sharedata.szStringData = "";
            bool bResult = LibShareMemory.SendShareCommand(Utils.FindWindowHandle(strClientHostName, strClientHostExe, Utils.BaseDirectory + "\\bin\\", "", 1), (int)command, sharedata, Marshal.SizeOf(typeof(SHARECOMMANDDATA)), 0);
            if (bResult == false)
            {
                Console.WriteLine("Error Send Command!!");
            }
            return bResult;
        }

        public static void WriteDebugString(string filename, string functionname, string message)
        {
            Console.WriteLine("[DEBUG] {0}/{1} : {2}", filename, functionname, message);
        }
    }
}
