// PriviNorHost stand-in: a plain stand-in for the stream host that PriviNor starts as bin\PriviNorHost.exe.
// Its window "DALBENOStreamHost" takes what PriviNor sends with WM_COPYDATA: the server info after each login
// (SERVERINFO, whose session it uses to ask the server for the devices' login info) and the camera commands
// (SHARECOMMANDDATA: open, close, reconfigure). It opens each camera's live stream through DorreBex's
// JalveVanDeviceSDKManager with writeinmemory, so the frames land in shared memory where ZalvaTor's live viewers
// read them, and posts WM_USER_SETFAILVIEW to PriviNor's window when a stream cannot start. Message 2029 ends it.
// It answers the server info with WM_USER_SHAREMESSAGE, which PriviNor waits for when it restarts the host.
// The manager keeps one stream per device id (the id names the shared memory too) and the device library's
// callbacks are process-wide, so each camera runs in a child process of this program (arguments: the device's
// login info, channel, sub type, format), which ends when its standard input closes (closed here when the camera's
// last viewer closes it or it is reconfigured, or this host is gone) and exits with 1 when its stream cannot start.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Common;

namespace PriviNorHost
{
    public class StreamHost : Form
    {
        private fCommandCallbackEx m_cb;
        private IntPtr m_server, m_client;
        private Dictionary<int, ST_DEVICELOGININFO> m_devices = new Dictionary<int, ST_DEVICELOGININFO>();
        // cameras asked for before their device's login info came
        private List<SHARECOMMANDDATA> m_pending = new List<SHARECOMMANDDATA>();
        private Dictionary<Tuple<int, int>, Process> m_cameras = new Dictionary<Tuple<int, int>, Process>();
        // the viewers that show each camera: PriviNor opens and closes a camera once per viewer
        private Dictionary<Tuple<int, int>, int> m_viewers = new Dictionary<Tuple<int, int>, int>();

        public StreamHost()
        {
            Text = Constants.strClientHostName;
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;
            // Where Windows keeps minimized windows: off screen, also with no window manager to minimize it.
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(-32000, -32000);
            m_cb = OnServerReply;
            LibClientSDK.CSDK_InitializeEx(m_cb, IntPtr.Zero);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 2029)
            {
                // A second host (PriviNor starts one when its server info finds no host window yet) ends with this one.
                for (IntPtr h = IntPtr.Zero; (h = Win32API.FindWindowEx(IntPtr.Zero, h, null, Text)) != IntPtr.Zero; )
                    Win32API.PostMessage(h, 2029, 0, 0);
                Close();
            }
            else if (m.Msg == Win32API.WM_COPYDATA)
            {
                Win32API.COPYDATASTRUCT data = (Win32API.COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(Win32API.COPYDATASTRUCT));
                if ((int)data.dwData == (int)ENUM_SHARECOMMAND.SERVERINFO)
                {
                    m_client = m.WParam;
                    Connect((SERVERINFO)Marshal.PtrToStructure(data.lpData, typeof(SERVERINFO)));
                    Win32API.PostMessage(m_client, Win32API.WM_USER_SHAREMESSAGE, 0, 0); // the host has the server info
                }
                else
                {
                    OnCameraCommand((ENUM_SHARECOMMAND)(int)data.dwData, (SHARECOMMANDDATA)Marshal.PtrToStructure(data.lpData, typeof(SHARECOMMANDDATA)));
                }
            }
            base.WndProc(ref m);
        }

        private void Connect(SERVERINFO info)
        {
            if (m_server != IntPtr.Zero)
                LibClientSDK.CSDK_DeleteHandle(m_server);
            m_server = LibClientSDK.CSDK_CreateHandle(info.nSessionID, info.szAddress, (uint)info.nPort, 0, 0, info.szHostAddress);
            LibClientSDK.CSDK_ConnectCommandSocket(m_server);
            LibClientSDK.CSDK_CommandGetDeviceInfo(m_server, 0);
        }

        // The server's thread: the login info of each device, then one reply of length 0.
        private void OnServerReply(IntPtr ctx, IntPtr handle, int command, int response, int responsecode, IntPtr data, int length, IntPtr subdata1, int subdatacount1, IntPtr subdata2, int subdatacount2, IntPtr subdata3, int subdatacount3)
        {
            if (command != (int)ENUM_COMMAND.COMMAND_GETDEVICEINFO)
                return;
            if (length == 0)
            {
                BeginInvoke(new Action(() =>
                {
                    List<SHARECOMMANDDATA> pending = m_pending;
                    m_pending = new List<SHARECOMMANDDATA>();
                    pending.ForEach(Open);
                }));
                return;
            }
            ST_DEVICELOGININFO info = (ST_DEVICELOGININFO)Marshal.PtrToStructure(data, typeof(ST_DEVICELOGININFO));
            BeginInvoke(new Action(() => m_devices[info.id] = info));
        }

        private void OnCameraCommand(ENUM_SHARECOMMAND command, SHARECOMMANDDATA camera)
        {
            Tuple<int, int> key = Tuple.Create(camera.nDeviceID, camera.nChannel);
            int viewers;
            m_viewers.TryGetValue(key, out viewers);
            switch (command)
            {
                case ENUM_SHARECOMMAND.CLIENT_CAMOPEN:
                    m_viewers[key] = viewers + 1;
                    Open(camera);
                    break;
                case ENUM_SHARECOMMAND.CLIENT_CAMCLOSE:
                    // The camera stays open until its last viewer closes it.
                    if (viewers > 1)
                    {
                        m_viewers[key] = viewers - 1;
                        break;
                    }
                    m_viewers.Remove(key);
                    Close(camera);
                    break;
                case ENUM_SHARECOMMAND.CLIENT_CAMRECONFIGURE:
                    Close(camera);
                    Open(camera);
                    break;
            }
        }

        private void Open(SHARECOMMANDDATA camera)
        {
            ST_DEVICELOGININFO device;
            if (!m_devices.TryGetValue(camera.nDeviceID, out device))
            {
                m_pending.Add(camera);
                return;
            }
            Tuple<int, int> key = Tuple.Create(camera.nDeviceID, camera.nChannel);
            Process child;
            if (m_cameras.TryGetValue(key, out child) && !child.HasExited)
                return;
            child = new Process { EnableRaisingEvents = true };
            child.StartInfo = new ProcessStartInfo(Application.ExecutablePath, string.Format("{0} {1} {2} {3} {4} {5} {6} \"{7}\" \"{8}\" \"{9}\"",
                device.id, device.protocoltype, device.port, device.portex[0], camera.nChannel, camera.nSubType, camera.nFormat, device.address, device.username, device.password))
                { UseShellExecute = false, RedirectStandardInput = true };
            child.Exited += delegate
            {
                if (child.ExitCode != 0 && m_client != IntPtr.Zero)
                    Win32API.PostMessage(m_client, Win32API.WM_USER_SETFAILVIEW, camera.nDeviceID, camera.nChannel);
            };
            child.Start();
            m_cameras[key] = child;
        }

        private void Close(SHARECOMMANDDATA camera)
        {
            m_pending.RemoveAll(p => p.nDeviceID == camera.nDeviceID && p.nChannel == camera.nChannel);
            Tuple<int, int> key = Tuple.Create(camera.nDeviceID, camera.nChannel);
            Process child;
            if (!m_cameras.TryGetValue(key, out child))
                return;
            m_cameras.Remove(key);
            child.StandardInput.Close();
            child.WaitForExit(); // a reconfigured camera's new stream writes the same shared memory
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (m_server != IntPtr.Zero)
                LibClientSDK.CSDK_DeleteHandle(m_server);
            LibClientSDK.CSDK_Uninitialize();
            base.OnFormClosed(e);
        }

        // A child: id protocoltype port1 port2 channel subtype format address username password.
        private static int Stream(string[] args)
        {
            int id = int.Parse(args[0]), protocoltype = int.Parse(args[1]), port1 = int.Parse(args[2]), port2 = int.Parse(args[3]);
            int channel = int.Parse(args[4]), subtype = int.Parse(args[5]), format = int.Parse(args[6]);
            JalveVanDeviceSDKManager manager = new JalveVanDeviceSDKManager();
            JalveVanDeviceSDKManager.ENUM_ERRORDEFINE error;
            if (!manager.Initialize() || !manager.Open(id, 0, protocoltype, args[7], port1, port2, args[8], args[9], channel, subtype, out error, format, 0, true))
                return 1;
            Console.In.ReadToEnd();
            manager.Uninitialize();
            return 0;
        }

        [STAThread]
        static int Main(string[] args)
        {
            if (args.Length > 0)
                return Stream(args);
            Win32API.FindWindow(null, null); // loads the user32 stand-in, whose shared region WM_COPYDATA's data arrive in
            Application.Run(new StreamHost());
            return 0;
        }
    }
}
