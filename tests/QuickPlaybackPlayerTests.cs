using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuickPlaybackPlayer;
using Xunit;

namespace SuiteTests
{
    // QuickPlaybackPlayer on the device stand-in (stubs/vms-data.txt: site 1 channel 0 records 2026-12-01 08:00-12:00).
    // The device library's callbacks are process-wide: the collection keeps its users from running at once.
    [Collection("LibDeviceSDK")]
    public class QuickPlaybackPlayerTests
    {
        // PriviNor's Constants.strQuickPlaybackPlayerArgumentTemplate (005_PriviNor/src/Constants.cs:66), copied here
        // because PriviNor doesn't build yet.
        const string Template = "/a{0} /n{1} /p{2} /s{3} /u{4} /w{5} /d{6} /c{7} /h{8} /e{9} /t{10:0000}{11:00}{12:00}{13:00}{14:00}{15:00}{16:000} /x{17} /y{18} /z{19}";

        static string[] Args(DateTime t, int channel, string snapshotfolder)
        {
            string line = string.Format(Template, "127.0.0.1", "Main%20Gate", 9000, 9001, "admin", "admin", 3, channel, (IntPtr)4660, 42,
                t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second, t.Millisecond, 0, snapshotfolder, "/tmp/qpp-avi");
            return new[] { "QuickPlaybackPlayer.exe" }.Concat(line.Split(' ')).ToArray();
        }

        // Closing (not only disposing) stops the playback, as the close button does.
        static void Play(string snapshotfolder, Action<MainForm> check)
        {
            MainForm form = new MainForm(Args(new DateTime(2026, 12, 1, 8, 0, 0), 0, snapshotfolder));
            form.Show();
            for (int i = 0; i < 100 && form.m_listStream.Count == 0; i++)
            {
                System.Threading.Thread.Sleep(50);
                Application.DoEvents();
            }
            try { check(form); }
            finally { form.Close(); }
        }

        [Fact]
        public void TemplateLineReadsBackIntoPlaybackParam()
        {
            DateTime time = new DateTime(2026, 12, 2, 9, 30, 5, 250);
            ST_PLAYBACKPARAM p = MainForm.ParseCommandLine(Args(time, 1, "/tmp/qpp-snap"));

            Assert.Equal(new object[] { "127.0.0.1", "Main Gate", 9000, 9001, "admin", "admin", 3, 1, (IntPtr)4660, 42, time, 0, "/tmp/qpp-snap", "/tmp/qpp-avi" },
                new object[] { p.address, p.name, p.port1, p.port2, p.username, p.password, p.devicetype, p.channel, p.caller, p.eventid, p.time, p.protocoltype, p.snapshotfolder, p.avifolder });
        }

        [Fact]
        public void PlayedFrameLandsInPlayViewWithItsTime()
        {
            Play("/tmp/qpp-snap", form =>
            {
                Assert.NotEmpty(form.m_listStream);
                Assert.Equal(new DateTime(2026, 12, 1, 8, 0, 0), form.m_listStream[0].GetTime());
                Assert.Equal(new Size(640, 480), form.m_pvPlay.Image.Size);
                Assert.Equal(form.m_listStream.Last().GetTimeString(), form.m_lblTime.Text);
            });
        }

        [Fact]
        public void SnapWritesTheCurrentFrame()
        {
            string folder = Path.Combine(Path.GetTempPath(), "qpp-" + Guid.NewGuid().ToString("N"));
            Play(folder, form =>
            {
                form.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single(b => (string)b.Tag == "snap").PerformClick();

                string file = Directory.GetFiles(folder).Single();
                using (Image image = Image.FromFile(file))
                    Assert.Equal(new Size(640, 480), image.Size);
            });
            Directory.Delete(folder, true);
        }
    }
}
