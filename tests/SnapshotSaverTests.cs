/*
 * Tests SnapshotSaver's entry list by building the WM_COPYDATA message a sender would post and
 * passing it straight to the form's protected WndProc. Snapshot writes a small JPEG and sends a
 * snapshot notice. Download writes a clip and its index XML, then sends a download notice. Every
 * test gets its own temp folder and a shown form, and Dispose closes the form and removes the
 * folder.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DorreBex;
using Xunit;
using SaverForm = SnapshotSaver.MainForm;

namespace SuiteTests
{
    // SnapshotSaver's list, fed the way TorroDex and PriviNor feed it: a WM_COPYDATA whose COPYDATASTRUCT carries a
    // SHARECOMMANDDATA, handed to MainForm's WndProc as Windows would deliver it.
    public class SnapshotSaverTests : IDisposable
    {
        /// <summary>
        /// A GUID in the name keeps repeated or parallel runs apart.
        /// </summary>
        readonly string m_strFolder = Path.Combine(Path.GetTempPath(), "snapsaver-" + Guid.NewGuid().ToString("N"));
        readonly SaverForm m_Form = new SaverForm();

        public SnapshotSaverTests()
        {
            Directory.CreateDirectory(m_strFolder);
            // Showing the form creates the handle that Message.Create needs.
            m_Form.Show();
        }

        public void Dispose()
        {
            m_Form.Close();
            if (Directory.Exists(m_strFolder)) Directory.Delete(m_strFolder, true);
        }

        /// <summary>
        /// The panel is searched through all nested children, and each notice adds one child
        /// control to it.
        /// </summary>
        Control[] Entries => m_Form.Controls.Find("flMainLayer", true)[0].Controls.Cast<Control>().ToArray();

        void Notify(Win32API.ENUM_COPYDATASTRUCT command, string devicename, string file)
        {
            // Device 3, channel 1 is used for every notice.
            SHARECOMMANDDATA data = new SHARECOMMANDDATA { nDeviceID = 3, nChannel = 1, szDeviceName = devicename, szStringData = file };
            // dwData carries the notice kind, and cbData tells the receiver how many bytes of
            // SHARECOMMANDDATA to read.
            Win32API.COPYDATASTRUCT cds = new Win32API.COPYDATASTRUCT { dwData = (IntPtr)command, cbData = Marshal.SizeOf(data) };
            cds.lpData = Marshal.AllocHGlobal(cds.cbData);
            // false is passed because the block is fresh from AllocHGlobal and holds nothing to
            // release.
            Marshal.StructureToPtr(data, cds.lpData, false);
            IntPtr lParam = Marshal.AllocHGlobal(Marshal.SizeOf(cds));
            Marshal.StructureToPtr(cds, lParam, false);
            // lParam points at the COPYDATASTRUCT in unmanaged memory, as Windows delivers it.
            object[] args = { Message.Create(m_Form.Handle, Win32API.WM_COPYDATA, IntPtr.Zero, lParam) };
            // The call is synchronous, so the entry exists once Notify returns.
            typeof(SaverForm).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(m_Form, args);
            // Both blocks are freed after WndProc returns, so the form must copy anything it
            // keeps.
            Marshal.FreeHGlobal(cds.lpData);
            Marshal.FreeHGlobal(lParam);
        }

        string Snapshot()
        {
            string file = Path.Combine(m_strFolder, "P-3-2.jpg");
            // A blank 64 by 48 image, and the test checks this size to confirm the entry shows
            // this picture.
            using (Bitmap bitmap = new Bitmap(64, 48)) bitmap.Save(file, ImageFormat.Jpeg);
            Notify(Win32API.ENUM_COPYDATASTRUCT.SNAPSHOTREADYNOTIFY, "Front Door", file);
            return file;
        }

        string Download()
        {
            string folder = Path.Combine(m_strFolder, "backup_1");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "clip.dav"), "clip");
            DownloadInfo info = new DownloadInfo { Title = "backup_1", FolderName = folder, StartTime = new DateTime(2026, 12, 1, 8, 0, 0), EndTime = new DateTime(2026, 12, 1, 8, 5, 0), PlayerType = 3, PlayerPath = "" };
            // Channel 2 here appears as "Channel : 3" in the details, so the panel shows channels
            // counted from one (2 + 1).
            DownloadChannelList channels = new DownloadChannelList { new DownloadChannel { DeviceID = 1, DeviceName = "Lobby", Channel = 2 } };
            DownloadFileList files = new DownloadFileList { new DownloadFile { filename = Path.Combine(folder, "clip.dav") } };
            // The index must be written first, because the notice carries only its path.
            Assert.True(DownloadIndexFileUtil.WriteToFile(info, channels, files, Path.Combine(folder, "backup_1.xml")));
            Notify(Win32API.ENUM_COPYDATASTRUCT.DOWNLOADREADYNOTIFY, "", Path.Combine(folder, "backup_1.xml"));
            return folder;
        }

        [Fact]
        public void SnapshotNoticeAddsEntryWithCameraNameAndPicture()
        {
            Snapshot();

            Control entry = Entries.Single();
            Assert.Equal("Front Door", entry.Controls.OfType<Label>().Single().Text);
            Assert.Equal(new Size(64, 48), entry.Controls.OfType<PictureBox>().Single().Image.Size);
        }

        [Fact]
        public void DownloadNoticeAddsEntryWithTitleAndChannels()
        {
            Download();

            SnapshotSaver.ucDownloadPanel panel = Entries.Single().Controls.OfType<SnapshotSaver.ucDownloadPanel>().Single();
            Assert.Equal("backup_1", panel.Controls.OfType<Label>().Single().Text);
            Assert.Contains("Device : Lobby, Channel : 3", panel.DetailInformation);
        }

        [Fact]
        public void DeleteRemovesEntriesAndTheirFiles()
        {
            string file = Snapshot();
            string folder = Download();

            // The confirmation box is answered Yes as soon as it shows.
            Timer answer = new Timer { Interval = 100, Enabled = true };
            answer.Tick += delegate
            {
                // ToArray takes a copy first, because clicking closes the boxes being listed.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Text == "Delete").ToArray())
                    box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
            };
            // Entries returns an array captured before any deletion, so removing entries does not
            // disturb the loop.
            foreach (Control entry in Entries)
                entry.Controls.Cast<Control>().SelectMany(c => c.Controls.OfType<Button>()).Single(b => b.Text == "Delete").PerformClick();
            answer.Dispose();

            Assert.Empty(Entries);
            // Deleting removes the snapshot file and the whole backup folder, not just the list
            // entries.
            Assert.False(File.Exists(file));
            Assert.False(Directory.Exists(folder));
        }
    }
}
