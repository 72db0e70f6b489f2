using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DorreBex;
using TelveTia;
using TorroDex;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// TorroDex started by its own Main in an application domain of its own, as mono starts TorroDex.exe (the test
    /// host's product version is none that TorroDex can send at login). Its dialogs are answered: the login as
    /// guest, the download dialog into the given folder in the original format, message boxes with OK (titles kept).
    /// </summary>
    public class TorroDexApp : MarshalByRefObject
    {
        readonly List<string> m_lstBoxes = new List<string>();
        readonly HashSet<Form> m_lstAnswered = new HashSet<Form>();
        volatile bool m_bClosed;
        MainForm m_Main;

        public static TorroDexApp Start(string folder)
        {
            AppDomain domain = AppDomain.CreateDomain("TorroDex", null, new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(TorroDexApp).Assembly.Location) + "/" });
            TorroDexApp app = (TorroDexApp)domain.CreateInstanceAndUnwrap(typeof(TorroDexApp).Assembly.FullName, typeof(TorroDexApp).FullName);
            app.Run(folder);
            app.Until((m, a) => Nodes(F<DeviceTreeView>(m, "tvBySite").TreeView.Nodes).Count(DeviceTreeView.IsNodeTypeCamera) == 5);
            return app;
        }

        public void Run(string folder)
        {
            Thread ui = new Thread(() => { AppDomain.CurrentDomain.ExecuteAssembly(AppDomain.CurrentDomain.BaseDirectory + "TorroDex.exe"); m_bClosed = true; });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            new Thread(() => { while (!m_bClosed) { Answer(folder); Thread.Sleep(100); } }) { IsBackground = true }.Start();
        }

        // The window thread changes the list of open forms while others read it: a read that fails is tried again.
        List<Form> OpenForms()
        {
            try { return Application.OpenForms.Cast<Form>().ToList(); }
            catch (InvalidOperationException) { return new List<Form>(); }
        }

        void Answer(string folder)
        {
            foreach (Form form in OpenForms().Where(f => f.Modal && f.Visible && m_lstAnswered.Add(f)))
            {
                // A download that does not end is closed after 30 s, so the test fails instead of waiting for ever.
                if (form is DownloadStatusForm)
                    System.Threading.Tasks.Task.Delay(30000).ContinueWith(t => { if (form.Visible) form.BeginInvoke(new Action(form.Close)); });
                else form.BeginInvoke(new Action(() =>
                {
                    if (form is LoginForm login)
                    {
                        login.ServerAddressPanel.Text = "127.0.0.1";
                        login.ServerPortPanel.Text = "6000";
                        login.LoginNamePanel.Text = login.LoginPasswordPanel.Text = "guest";
                        login.OKButton.PerformClick();
                    }
                    else if (form is DownloadForm)
                    {
                        F<TextBox>(form, "txtFolder").Text = folder;
                        F<RadioButton>(form, "rbOriginalSave").Checked = true;
                        F<Button>(form, "btStart").PerformClick();
                    }
                    else
                    {
                        m_lstBoxes.Add(form.Text);
                        form.DialogResult = DialogResult.OK;
                    }
                }));
            }
        }

        public string[] Boxes => m_lstBoxes.ToArray();

        // Runs f on TorroDex's window thread; what it gives must cross the domain (values, strings, arrays).
        public object Get(Func<MainForm, object[], object> f, params object[] args)
        {
            MainForm main = m_Main;
            return main.Invoke(new Func<object>(() => f(main, args)));
        }

        public void Until(Func<MainForm, object[], object> done, params object[] args)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !((m_Main = m_Main ?? OpenForms().OfType<MainForm>().FirstOrDefault(f => f.Visible)) != null && (bool)Get(done, args)); Thread.Sleep(50))
                if (DateTime.Now > end) throw new TimeoutException();
        }

        public void Close()
        {
            Get((m, a) => { m.Close(); return null; });
            for (DateTime end = DateTime.Now.AddSeconds(20); !m_bClosed; Thread.Sleep(50))
                if (DateTime.Now > end) throw new TimeoutException();
        }

        public static T F<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        public static object Call(MainForm main, string method, params object[] args)
        {
            return typeof(MainForm).GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, args);
        }

        public static IEnumerable<TreeNode> Nodes(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(Nodes(n.Nodes)));
        }
    }

    /// <summary>
    /// TorroDex, the remote search, from its start: login dialog, device tree, searches, playback and downloads over
    /// the server and device stand-ins' data (a copy of stubs/vms-data.txt). It starts and ends both the client and
    /// the device library; it sits with the device library's tests.
    /// </summary>
    [Collection("LibDeviceSDK")]
    public class TorroDexTests : IDisposable
    {
        static readonly DateTime Day = new DateTime(2026, 12, 1);
        readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "torrodex-" + Guid.NewGuid().ToString("N"));
        readonly string m_strData = Path.GetTempFileName();
        readonly TorroDexApp m_App;

        public TorroDexTests()
        {
            File.Copy(Path.Combine(Utils.BaseDirectory, "..", "stubs", "vms-data.txt"), m_strData, true);
            Environment.SetEnvironmentVariable("VMS_STANDIN_DATA", m_strData);
            m_App = TorroDexApp.Start(m_strFolder);
        }

        public void Dispose()
        {
            m_App.Close();
            // Closes the SnapshotSaver that a download notice started (WM_CLOSE), so later tests don't find it.
            IntPtr saver;
            for (int i = 0; i < 50 && (saver = Utils.FindWindowHandle("SnapshotSaver", "", "")) != IntPtr.Zero; i++, Thread.Sleep(200))
                Win32API.PostMessage(saver, 0x10, 0, 0);
            if (Directory.Exists(m_strFolder)) Directory.Delete(m_strFolder, true);
            Environment.SetEnvironmentVariable("VMS_STANDIN_DATA", null);
            File.Delete(m_strData);
        }

        static T F<T>(MainForm main, string name) => TorroDexApp.F<T>(main, name);

        // Checks these cameras in the site tree and presses Search.
        static object Search(MainForm main, object[] cameras)
        {
            foreach (TreeNode node in TorroDexApp.Nodes(F<DeviceTreeView>(main, "tvBySite").TreeView.Nodes).Where(DeviceTreeView.IsNodeTypeCamera))
                node.Checked = cameras.Contains(node.Text);
            F<ToolStripButton>(main, "tsPlayStartStop").PerformClick();
            return null;
        }

        static object Click(MainForm main, object[] button)
        {
            F<ToolStripButton>(main, (string)button[0]).PerformClick();
            return null;
        }

        // The row of this camera: the sites reach the tree in no fixed order, so neither do the rows.
        static int Row(MainForm main, object camera)
        {
            TimelineList timeline = F<TimelineList>(main, "listTimeline");
            return Enumerable.Range(0, timeline.RowCount).First(row => timeline.GetRowTitle(row).Text == (string)camera);
        }

        static object Frame(MainForm main, object[] camera)
        {
            return F<ZalvaTor.ViewerGroup>(main, "vgMainSearch").GetViewerByItemIndex(Row(main, camera[0])).GetImageDateTime();
        }

        static object Recorded(MainForm main, object[] camera)
        {
            TimeDurationList data = F<TimelineList>(main, "listTimeline").TimelineTable.TimelineGrid.GetRowData(Row(main, camera[0]));
            return data == null ? "" : string.Join(" ", data.Select(d => d.StartTime + "-" + d.EndTime));
        }

        static object SetDay(MainForm main, object[] day)
        {
            F<ColorMonthCalendar>(main, "calDataInMonth").CurrentDateTime = (DateTime)day[0];
            return null;
        }

        DateTime FrameOf(string camera) => (DateTime)m_App.Get(Frame, camera);

        // A day search over these cameras (each recorded that day); waits until every row plays on.
        void Play(DateTime day, params string[] cameras)
        {
            m_App.Get(SetDay, day);
            m_App.Get(Search, cameras);
            foreach (string camera in cameras)
            {
                m_App.Until((m, a) => ((DateTime)Frame(m, a)).Date == (DateTime)a[1], camera, day);
                m_App.Until((m, a) => (DateTime)Frame(m, a) > (DateTime)a[1], camera, FrameOf(camera));
            }
        }

        [Fact]
        public void DaySearchMarksTheCalendarFillsTheTimelineAndPlaysThatDay()
        {
            Play(Day, "Gate Entrance");
            Assert.InRange(FrameOf("Gate Entrance").Hour, 8, 11);
            Assert.Equal("08:00:00-12:00:00", m_App.Get(Recorded, "Gate Entrance"));
            Assert.Equal(new[] { 1, 2 }, (int[])m_App.Get((m, a) => Enumerable.Range(1, 31).Where(F<ColorMonthCalendar>(m, "calDataInMonth").IsSpecialDay).ToArray()));
        }

        [Fact]
        public void DayAndMonthChangesReloadTheRecordingsAndTheMarks()
        {
            Play(Day, "Gate Entrance", "Corridor");
            // A day picked in the calendar: that day's recordings and frames.
            m_App.Get((m, a) => F<ColorMonthCalendar>(m, "calDataInMonth").SelectedDay = 2);
            m_App.Until((m, a) => (string)Recorded(m, a) == "09:30:00-10:15:00" && ((DateTime)Frame(m, a)).Day == 2, "Gate Entrance");
            // Another month: its recorded days are marked again (Corridor records every day).
            m_App.Get(SetDay, new DateTime(2027, 1, 2));
            m_App.Until((m, a) => F<ColorMonthCalendar>(m, "calDataInMonth").IsSpecialDay(15));
        }

        [Fact]
        public void TimelineSeekPauseNextFrameRewindAndPlay()
        {
            Play(Day, "Gate Entrance");
            m_App.Get((m, a) => TorroDexApp.Call(m, "listTimeline_OnTableGridClick", null, 0, new TimeSpan(10, 30, 0)));
            m_App.Until((m, a) => ((DateTime)Frame(m, a)).TimeOfDay >= new TimeSpan(10, 30, 0), "Gate Entrance");
            m_App.Get(Click, "tsPlayPause");
            DateTime paused = FrameOf("Gate Entrance");
            Thread.Sleep(1500);
            Assert.Equal(paused, FrameOf("Gate Entrance"));
            m_App.Until((m, a) => Click(m, new object[] { "tsPlayNext" }) == null && (DateTime)Frame(m, new object[] { "Gate Entrance" }) > (DateTime)a[0], paused);
            m_App.Get(Click, "tsPlayPrev");
            m_App.Until((m, a) => (DateTime)Frame(m, new object[] { "Gate Entrance" }) < ((DateTime)a[0]).AddSeconds(-50), paused);
            DateTime back = FrameOf("Gate Entrance");
            m_App.Get(Click, "tsPlayPlay");
            m_App.Until((m, a) => (DateTime)Frame(m, new object[] { "Gate Entrance" }) > ((DateTime)a[0]).AddSeconds(1), back);
        }

        // A time search of this day over Lobby and Corridor (recorded every day), then a drag over both rows of the
        // timeline, 09:00 to 09:05: the download's index, with its rows' files that were written.
        DownloadIndexFileUtil Download(DateTime day)
        {
            m_App.Get((m, a) =>
            {
                F<TabControl>(m, "tabSearchTime").SelectedIndex = 1;
                F<DateTimePicker>(m, "dtDate").Value = (DateTime)a[0];
                F<DateTimePicker>(m, "dtFrom").Value = ((DateTime)a[0]).AddHours(8);
                return F<DateTimePicker>(m, "dtTo").Value = ((DateTime)a[0]).AddHours(12);
            }, day);
            m_App.Get(Search, "Lobby", "Corridor");
            m_App.Until((m, a) => ((DateTime)Frame(m, a)).Date == (DateTime)a[1], "Corridor", day);
            m_App.Get((m, a) => TorroDexApp.Call(m, "listTimeline_OnTableTimelineSelected", null, 0, 1, new TimeSpan(9, 0, 0), new TimeSpan(9, 5, 0)));
            string title = Path.GetFileName(Directory.GetDirectories(m_strFolder).Single());
            DownloadIndexFileUtil index = new DownloadIndexFileUtil();
            Assert.True(index.ReadFromFile(Path.Combine(m_strFolder, title, title + ".xml")));
            Assert.All(index.DownloadFileList, f => Assert.True(new FileInfo(f.filename).Length > 0));
            return index;
        }

        [Fact]
        public void TimeRangeDownloadOfTwoRowsWritesTheFilesAndAnIndex()
        {
            DownloadIndexFileUtil index = Download(Day.AddDays(2));
            Assert.Equal("08:00:00-12:00:00", m_App.Get(Recorded, "Lobby"));
            Assert.Equal(new[] { "Office 0", "Office 1" }, index.DownloadChannelList.Select(c => c.DeviceName + " " + c.Channel).OrderBy(c => c));
            Assert.Equal(2, index.DownloadFileList.Count);
            Assert.Equal(new[] { DorreBex.Resources.DALBENOAppString.Information }, m_App.Boxes);
        }

        // Lobby has no recording that day: its row is reported, Corridor's row downloads, and the download ends with it.
        [Fact]
        public void DownloadOverARowWithoutDataEndsWithTheRecordedRow()
        {
            DownloadIndexFileUtil index = Download(Day);
            Assert.Equal(new[] { "Office 1" }, index.DownloadChannelList.Select(c => c.DeviceName + " " + c.Channel));
            Assert.Single(index.DownloadFileList);
            Assert.Equal(new[] { DorreBex.Resources.DALBENOAppString.Error, DorreBex.Resources.DALBENOAppString.Information }, m_App.Boxes);
        }

        [Fact]
        public void FindCountsTheMatchesAndSortReversesTheSites()
        {
            m_App.Get((m, a) => { F<TextBox>(m, "txtSearch").Text = "o"; F<Button>(m, "btFind").PerformClick(); return null; });
            m_App.Until((m, a) => F<Button>(m, "btNext").Visible);
            Assert.Equal(new[] { "Find result" }, m_App.Boxes);
            Func<MainForm, object[], object> sort = (m, a) =>
            {
                F<Button>(m, "btSort").PerformClick();
                return string.Join(", ", F<DeviceTreeView>(m, "tvBySite").TreeView.Nodes.Cast<TreeNode>().Where(DeviceTreeView.IsNodeTypeSite).Select(n => n.Text));
            };
            Assert.Equal("Main Gate, Office", m_App.Get(sort));
            Assert.Equal("Office, Main Gate", m_App.Get(sort));
        }

        [Fact]
        public void CameraRenamedThroughTheServerIsRenamedInTheTimelineAndTheViewer()
        {
            Play(Day, "Corridor");
            // Another client renames the camera; the server pushes the new name to TorroDex's session.
            Assert.True(LibClientSDK.CSDK_CommandSetDeviceName(IntPtr.Zero, 2, 1, (byte)ENUM_DEVICEGROUPITEMTYPE.DEVICEGROUPITEMTYPE_CAMERA, "Back Door"));
            m_App.Until((m, a) => F<TimelineList>(m, "listTimeline").GetRowTitle(0).Text + " " + F<ZalvaTor.ViewerGroup>(m, "vgMainSearch").GetViewerByItemIndex(0).Title == "Back Door Back Door");
        }
    }

    /// <summary>A channel's search and stop, which share its one task slot.</summary>
    public class ChannelItemTests
    {
        [Fact]
        public void StopAskedWhileASearchRunsFollowsIt()
        {
            ChannelItem item = new ChannelItem(1, 0, 0);
            ManualResetEvent release = new ManualResetEvent(false);
            ManualResetEvent stopped = new ManualResetEvent(false);
            item.StartSearchEvent += (s, mode, dt) => release.WaitOne();
            item.StopSearchEvent += (s, e) => stopped.Set();
            item.StartSearch();
            item.StopSearch();
            release.Set();
            Assert.True(stopped.WaitOne(5000));
        }
    }
}
