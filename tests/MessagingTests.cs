using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DorreBex;
using TelveTia;
using Xunit;

namespace SuiteTests
{
    // Window messages between the suite's programs (the user32 / shlwapi stand-ins, run under Xvfb).
    public class MessagingTests
    {
        [Fact]
        public void SnapshotNoticeReachesSnapshotSaverInAnotherProcess()
        {
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(Path.GetDirectoryName(typeof(Utils).Assembly.Location), "SnapshotSaver.exe"));
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            Process saver = Process.Start(start);
            try
            {
                IntPtr hWnd = IntPtr.Zero;
                for (int i = 0; i < 100 && hWnd == IntPtr.Zero; i++)
                {
                    Thread.Sleep(200);
                    hWnd = Utils.FindWindowHandle("SnapshotSaver", "", "", "", 0);
                }
                SHARECOMMANDDATA data = new SHARECOMMANDDATA { nDeviceID = 3, nChannel = 4, szDeviceName = "Front Door", szStringData = "/tmp/P-3-4.jpg" };
                Assert.True(LibShareMemory.SendShareCommand(hWnd, (int)Win32API.ENUM_COPYDATASTRUCT.SNAPSHOTREADYNOTIFY, data, Marshal.SizeOf(data), 0));

                // SnapshotSaver's WndProc writes what it read from the COPYDATASTRUCT (it is ended after 20 s at most).
                string line;
                using (new System.Threading.Timer(delegate { saver.Kill(); }, null, 20000, Timeout.Infinite))
                    while ((line = saver.StandardOutput.ReadLine()) != null && !line.StartsWith("deviceid")) ;
                Assert.Equal("deviceid = 3, channel = 4, filename = /tmp/P-3-4.jpg", line);
            }
            finally
            {
                saver.Kill();
                saver.WaitForExit();
            }
        }

        [Fact]
        public void DeviceTreeSortsNumbersInNaturalOrder()
        {
            DeviceTreeView tree = new DeviceTreeView();
            tree.TreeView.Nodes.Add("cam10");
            tree.TreeView.Nodes.Add("Cam2");
            tree.TreeView.Nodes.Add("cam1");

            tree.Sort(true);

            Assert.Equal(new[] { "cam1", "Cam2", "cam10" }, tree.TreeView.Nodes.Cast<TreeNode>().Select(n => n.Text));
        }
    }
}
