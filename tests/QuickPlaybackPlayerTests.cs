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
        // The argument line PriviNor's event detail gives the player (README: QuickPlaybackPlayer).
        static string[] Args(string snapshotfolder)
        {
            return ("QuickPlaybackPlayer.exe /a127.0.0.1 /nMain%20Gate /p9000 /s9001 /uadmin /wadmin /d3 /c0 /h4660 /e42 /t20261201080000000 /x0 /y" + snapshotfolder + " /z/tmp/qpp-avi").Split(' ');
        }

        // Closing (not only disposing) stops the playback, as the close button does.
        static void Play(string snapshotfolder, Action<MainForm> check)
        {
            MainForm form = new MainForm(Args(snapshotfolder));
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
