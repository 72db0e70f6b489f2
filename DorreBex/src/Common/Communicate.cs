/*
 * Sends a command to the SnapshotSaver process via shared memory. Device id, channel, device name
 * and file name are packed into one SHARECOMMANDDATA record.
 */
using System;
using System.Runtime.InteropServices;

namespace DorreBex.Common
{
    public class Communicate
    {
        public const string constSnapshotSaver = "SnapshotSaver";
        public const string constSnapshotSaverExe = "SnapshotSaver.exe";
        public static bool SendCommandToSnapshotSaver(ENUM_SHARECOMMAND EnumCommand, int deviceid, int channel, string devicename, string filename)
        {
            SHARECOMMANDDATA sendingdata = new SHARECOMMANDDATA();
            sendingdata.nDeviceID = deviceid;
            sendingdata.nChannel = channel;
            sendingdata.szDeviceName = devicename;
            sendingdata.szStringData = filename;

            // The target handle is looked up anew on each call, and the byte count sent is the
            // marshalled size of SHARECOMMANDDATA.
            bool bres = LibShareMemory.SendShareCommand(Utils.FindWindowHandle(constSnapshotSaver, constSnapshotSaverExe, Utils.BaseDirectory + "\\bin\\", "", 0), ((int)EnumCommand), sendingdata, Marshal.SizeOf(typeof(SHARECOMMANDDATA)), 0);
            // A failed send is only written to the console; the false result is returned to the
            // caller.
            if (!bres)
            {
                Console.WriteLine("Error Send Command!!");
            }
            return bres;
        }
    }
}
