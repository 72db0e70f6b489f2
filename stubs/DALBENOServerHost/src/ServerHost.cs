// DALBENOServerHost stand-in: a plain stand-in for the local server host. PriviNor starts it at start and
// ends it with message 2029; IxdeDex sends it message 2026 after a server setup change. The server itself
// is stood in for by the client library stand-in (stubs/LibClientSDK), so this window only has to be there.
using System;
using System.Windows.Forms;

namespace DALBENOServerHost
{
    public class ServerHost : Form
    {
        public ServerHost()
        {
            Text = "DALBENOServerHost";
            ShowInTaskbar = false;
            WindowState = FormWindowState.Minimized;
            // Where Windows keeps minimized windows: off screen, also with no window manager to minimize it.
            StartPosition = FormStartPosition.Manual;
            Location = new System.Drawing.Point(-32000, -32000);
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 2029)
            {
                Close();
            }
            else if (m.Msg == 2026)
            {
                Console.WriteLine("DALBENOServerHost: server setup changed");
            }
            base.WndProc(ref m);
        }

        [STAThread]
        static void Main()
        {
            Application.Run(new ServerHost());
        }
    }
}
