using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;
using TelveTia;
using Xunit;
using static SuiteTests.PriviNorApp;

namespace SuiteTests
{
    /// <summary>
    /// PriviNor's event jobs fed by lines appended to the server stand-in's events file; its data file is
    /// stubs/vms-data.txt with video loss (type 2) set up as critical. The main window is shown, so its
    /// timer connects the event socket as at the start (and checks the server's version).
    /// </summary>
    public class PriviNorEventTests : IDisposable
    {
        readonly string m_events = Path.GetTempFileName();
        readonly string m_data = PriviNorApp.DataFile("trigger 2 1 0\n");

        public PriviNorEventTests()
        {
            Environment.SetEnvironmentVariable("VMS_STANDIN_EVENTS", m_events);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("VMS_STANDIN_DATA", null);
            Environment.SetEnvironmentVariable("VMS_STANDIN_EVENTS", null);
            File.Delete(m_data);
            File.Delete(m_events);
        }

        static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            return parent.Controls.Cast<Control>().Select(c => c as T != null && match((T)c) ? (T)c : Find(c, match)).FirstOrDefault(c => c != null);
        }

        // Logs in as admin (the timer answers the login and logout dialogs and closes message boxes), shows
        // the window, waits for its tree and its event socket, appends the event line, waits for its row.
        void WithEvent(string line, Action<PriviNor.MainForm, ListViewItem> check)
        {
            PriviNorApp.Run(PriviNorApp.LogIn, main =>
            {
                main.Show();
                DeviceTreeView sites = PriviNorApp.Find<DeviceTreeView>(main, "dtBySite");
                Assert.True(Until(() => sites.TreeView.Nodes.Count == 2));
                Assert.True(Until(() => false == (bool)PriviNorApp.Field(main, "m_bNeedToConnectEventSocket")));
                File.AppendAllText(m_events, line + "\n");
                ListView list = PriviNorApp.Find<ListView>(main, "listEvent");
                Assert.True(Until(() => list.Items.Count > 0));
                check(main, list.Items[0]);
                foreach (Form detail in Application.OpenForms.OfType<PriviNor.EventDetailForm>().ToList())
                    detail.Close();
            });
        }

        // The detail form of the row's event, opened as a list double-click opens it.
        static Form OpenDetail(PriviNor.MainForm main, ListViewItem item)
        {
            main.ShowEventDetail(item.Tag);
            Form detail = Application.OpenForms.OfType<PriviNor.EventDetailForm>().Single();
            Assert.True(Until(() => Find<PictureBox>(detail, p => true).Image != null));
            return detail;
        }

        [Fact]
        public void EventLineReachesTheListWithItsCameraAndType()
        {
            WithEvent("2 1 0 someone in the corridor", (main, item) =>
                Assert.Equal(new[] { "Office", "Corridor (2)", "Motion", "someone in the corridor" },
                    new[] { 2, 3, 4, 7 }.Select(i => item.SubItems[i].Text)));
        }

        [Fact]
        public void CriticalEventMakesItsSiteBlink()
        {
            WithEvent("2 0 2 video loss", (main, item) =>
            {
                TreeNode office = PriviNorApp.Find<DeviceTreeView>(main, "dtBySite").TreeView.Nodes.Cast<TreeNode>().Single(n => n.Text == "Office");
                Assert.True(Until(() => office.ForeColor == DorreBex.Constants.crBlinkForeColor));
            });
        }

        [Fact]
        public void MemoSavedInEventDetailComesBackInItsHistory()
        {
            WithEvent("1 0 0 motion at the gate", (main, item) =>
            {
                Form detail = OpenDetail(main, item);
                Find<ComboBox>(detail, c => true).Text = "checked by the guard";
                Find<Button>(detail, b => b.Text == DALBENOAppString.Save).PerformClick();
                ListBox history = Find<ListBox>(detail, c => true);
                Assert.True(Until(() => history.Items.Count == 1));
                Assert.Matches(@"^admin\[.+\] : checked by the guard$", history.Items[0].ToString());
                // The event's row in the list shows that it now has a memo beside its snapshot.
                Assert.True(Until(() => item.ImageKey == "haveall"));
            });
        }

        [Fact]
        public void QuickPlaybackButtonStartsThePlayerOnTheEventsClip()
        {
            WithEvent("1 0 0 2026-12-01T08:00:10 motion at the gate", (main, item) =>
            {
                Find<Button>(OpenDetail(main, item), b => b.Text == DALBENOAppString.Playback).PerformClick();
                // The player started with this window as its caller, found by its command line.
                string proc = null;
                Assert.True(Until(() => (proc = PriviNorApp.Child("/h" + main.Handle)) != null));
                string[] args = PriviNorApp.CommandLine(proc);
                Process.GetProcessById(int.Parse(Path.GetFileName(proc))).Kill();

                QuickPlaybackPlayer.ST_PLAYBACKPARAM p = QuickPlaybackPlayer.MainForm.ParseCommandLine(args.SkipWhile(a => !a.EndsWith(".exe")).ToArray());
                Assert.Equal(new object[] { "127.0.0.1", "Main Gate", 9000, 9001, "admin", "admin", 3, 0, ((ST_EVENTDATAEX)item.Tag).eventdata.id, new DateTime(2026, 12, 1, 8, 0, 10), 0 },
                    new object[] { p.address, p.name, p.port1, p.port2, p.username, p.password, p.devicetype, p.channel, p.eventid, p.time, p.protocoltype });
            });
        }

    }
}
