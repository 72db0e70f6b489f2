using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using DorreBex;
using DorreBex.Common;
using Xunit;

namespace SuiteTests
{
    // The stream host stand-in (out/bin/PriviNorHost.exe) driven as PriviNor's viewers drive it.
    [Collection("LibDeviceSDK")]
    public class StreamHostTests
    {
        static int Serial(IntPtr segment)
        {
            MAPFILEINFOEX info = new MAPFILEINFOEX();
            IntPtr buffer = Marshal.AllocHGlobal(1 << 20);
            LibShareMemory.SM_ReadCurrentImageEx(segment, 0, ref info, buffer, 1 << 20, IntPtr.Zero, 0);
            Marshal.FreeHGlobal(buffer);
            return info.nSerialNo;
        }

        [Fact]
        public void TwoCamerasOfOneDeviceBothReachSharedMemory()
        {
            Process host = Process.Start(Path.Combine(Path.GetDirectoryName(typeof(Utils).Assembly.Location), "PriviNorHost.exe"));
            try
            {
                IntPtr hWnd = IntPtr.Zero;
                for (int i = 0; i < 100 && hWnd == IntPtr.Zero; i++)
                {
                    Thread.Sleep(200);
                    hWnd = Win32API.FindWindow(null, Constants.strClientHostName);
                }
                // the opens come before the device list: the host keeps them until it arrives
                Assert.True(Constants.SendCommandToClientHost(ENUM_SHARECOMMAND.CLIENT_CAMOPEN, 1, 0, 1, 1, 0));
                Assert.True(Constants.SendCommandToClientHost(ENUM_SHARECOMMAND.CLIENT_CAMOPEN, 1, 1, 1, 1, 0));
                SERVERINFO info = new SERVERINFO { szAddress = "", szHostAddress = "" };
                Assert.True(LibShareMemory.SendShareCommand(hWnd, (int)ENUM_SHARECOMMAND.SERVERINFO, info, Marshal.SizeOf(info), 0));

                IntPtr first = LibShareMemory.SM_CreateShareMemoryHandle(1, 0), second = LibShareMemory.SM_CreateShareMemoryHandle(1, 1);
                Thread.Sleep(3000);
                int a = Serial(first), b = Serial(second);
                Thread.Sleep(1000);
                Assert.True(Serial(first) > a && Serial(second) > b);
                LibShareMemory.SM_ReleaseShareMemoryHandle(first);
                LibShareMemory.SM_ReleaseShareMemoryHandle(second);

                Win32API.PostMessage(hWnd, 2029, IntPtr.Zero, IntPtr.Zero);
                Assert.True(host.WaitForExit(10000));
            }
            finally
            {
                if (!host.HasExited)
                    host.Kill();
            }
        }
    }
}
