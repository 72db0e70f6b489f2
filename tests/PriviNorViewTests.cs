using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DorreBex;
using TelveTia;
using Xunit;
using static SuiteTests.PriviNorApp;
using ZalvaTor;

namespace SuiteTests
{
    /// <summary>
    /// PriviNor's viewing jobs on the shown main window, against the server, stream host and device stand-ins
    /// (stubs/vms-data.txt). Profiles and settings go to a folder of the test's own.
    /// </summary>
    public class PriviNorViewTests : IDisposable
    {
        readonly string m_data = PriviNorApp.DataFile();
        readonly string m_config = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public PriviNorViewTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", m_config);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VMS_STANDIN_DATA", null);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            File.Delete(m_data);
            Directory.Delete(m_config, true);
        }

        // Logs in as admin and shows the window with its default view; a timer answers the login and logout
        // dialogs, names a new profile "Evening" and says OK to the other dialogs.
        static void Run(Action<PriviNor.MainForm> job)
        {
            // The stream host of an earlier window may still be closing: this window's server info must reach its own.
            Assert.True(Until(() => Win32API.FindWindow(null, DorreBex.Constants.strClientHostName) == IntPtr.Zero));
            PriviNorApp.Run(form =>
            {
                if (form is PriviNor.ProfileForm)
                    ((PriviNor.ProfileForm)form).ProfileName = "Evening";
                LogIn(form);
            }, main =>
            {
                main.Show();
                Assert.True(Until(() => Find<DeviceTreeView>(main, "dtBySite").TreeView.Nodes.Count == 2 && Find<TabControl>(main, "tabView").TabCount == 2));
                job(main);
            });
        }

        static PriviNor.ViewContainer View(PriviNor.MainForm main, string title)
        {
            return Find<TabControl>(main, "tabView").TabPages.Cast<TabPage>().Select(p => p.Controls.OfType<PriviNor.ViewContainer>().FirstOrDefault())
                .Single(v => v != null && v.Title == title);
        }

        // A new one-camera view from the "New" page, with the Office's Lobby camera dropped into it from the tree.
        static Viewer LobbyView(PriviNor.MainForm main)
        {
            TabControl tabs = Find<TabControl>(main, "tabView");
            tabs.SelectedIndex = tabs.TabCount - 1;
            Find<TextBox>(main, "txtTitle").Text = "Lobby view";
            Find<PriviNor.ucSelectSplit>(main, "pnSelectSplit").SelectedIndex = 0;
            Find<Button>(main, "btApply").PerformClick();
            TreeNode lobby = Find<DeviceTreeView>(main, "dtBySite").TreeView.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Lobby");
            PriviNor.ViewContainer view = View(main, "Lobby view");
            view.OnRemoteDragDrop(new List<TreeNode> { lobby });
            return Find<ViewerGroup>(view, "vgLiveView").GetViewerByIndex(0);
        }

        [Fact]
        public void ACameraDroppedIntoANewViewShowsItsLiveFrames()
        {
            Run(main =>
            {
                Viewer viewer = LobbyView(main);
                Assert.True(Until(() => viewer.GetImageDateTime() != default(DateTime)));
                DateTime first = viewer.GetImageDateTime();
                Assert.True(Until(() => viewer.GetImageDateTime() > first));
                Assert.Equal(new[] { 2, 0 }, new[] { viewer.DeviceID, viewer.Channel });
            });
        }

        [Fact]
        public void AProfileSavedAsNewLoadsBackWithItsViews()
        {
            Run(main =>
            {
                LobbyView(main);
                ((ToolStripItem)Field(main, "tsMainProfileNew")).PerformClick();
                main.DeleteView(View(main, "Lobby view"), true);

                ToolStripMenuItem load = (ToolStripMenuItem)Field(main, "tsMainProfileLoad");
                ToolStripItem evening = load.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text.StartsWith("Evening"));
                typeof(PriviNor.MainForm).GetMethod("tsMainProfileLoad_DropDownItemClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(main, new object[] { load, new ToolStripItemClickedEventArgs(evening) });
                Viewer viewer = Find<ViewerGroup>(View(main, "Lobby view"), "vgLiveView").GetViewerByIndex(0);
                Assert.Equal(new[] { 2, 0 }, new[] { viewer.DeviceID, viewer.Channel });
            });
        }

        [Fact]
        public void APtzPadPressGoesToTheSelectedCamera()
        {
            Run(main =>
            {
                main.OnViewSelectionChanged(LobbyView(main));
                StringWriter trace = new StringWriter();
                TextWriter console = Console.Out;
                Console.SetOut(trace);
                try
                {
                    // The pad's up arrow pressed: PriviNor traces the command just before CSDK_CommandPtzControl.
                    typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Find<Control>(main, "btArrow0"), new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
                }
                finally
                {
                    Console.SetOut(console);
                }
                Assert.Contains(string.Format("DeviceID = 2, Channel = 0, Command = {0}, Action = {1}, Speed = 4", ENUM_PTZCOMMAND.UP, ENUM_PTZACTION.PRESS), trace.ToString());
            });
        }

        [Fact]
        public void RemoteSearchStartsTorroDexWithTheLogin()
        {
            Run(main =>
            {
                ((ToolStripItem)Field(main, "tsMainRemoteSearch")).PerformClick();
                string torrodex = null;
                Assert.True(Until(() => (torrodex = Child("TorroDex.exe")) != null));
                string[] line = CommandLine(torrodex);
                // The password comes on TorroDex's standard input: its window takes its title only once it has logged in.
                System.Diagnostics.FileVersionInfo version = System.Diagnostics.FileVersionInfo.GetVersionInfo(Utils.BaseDirectory + "/bin/TorroDex.exe");
                bool loggedin = Until(() => Win32API.FindWindow(null, "MelnoLio VMS " + version.ProductName + " " + version.ProductVersion) != IntPtr.Zero);
                System.Diagnostics.Process.GetProcessById(int.Parse(Path.GetFileName(torrodex))).Kill();
                Assert.EndsWith("bin/TorroDex.exe /s /p6000 /uadmin /x ", string.Join(" ", line));
                Assert.True(loggedin);
            });
        }
    }
}
