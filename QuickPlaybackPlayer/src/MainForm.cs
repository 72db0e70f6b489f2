/*
 * Plays back one channel of a recording device for a fixed span that starts at a time given on the
 * command line. The constructor parses the arguments and builds a strip of image buttons.
 * MainForm_Load initializes the device SDK, opens a device handle and starts a decoded playback
 * stream, and MainForm_FormClosing tears these down in reverse order. Decoded key frames arrive in
 * PlaybackCallback, are stored as JPEG PlayStreams and appended to m_listStream on the UI thread,
 * and m_index marks the frame on screen. The buttons step through the kept list, control the
 * device stream, write the current frame to disk or start an AVI download whose end is reported
 * through DownloadAviCallback.
 */
namespace QuickPlaybackPlayer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using DorreBex;
    using QuickPlaybackPlayer.Properties;

    /// <summary>
    /// Plays one channel of a device from the time given on the command line, keeping every frame
    /// as a PlayStream, and saves the current frame (snap) or the clip (avi).
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// The clip runs this long from the given time; AVI saves the same span.
        /// </summary>
        private const int constClipSeconds = 60;
        /// <summary>
        /// Download state at which DownloadAviCallback reports the finished file; it ignores every
        /// other state.
        /// </summary>
        private const int constStateEnd = 91;

        private ST_PLAYBACKPARAM m_stParam;
        private IntPtr m_devicehandle = IntPtr.Zero;
        private IntPtr m_playhandle = IntPtr.Zero;
        /// <summary>
        /// Both callbacks are held in fields so the delegates handed to the native SDK stay
        /// reachable while it may call them. A delegate that only native code refers to could be
        /// collected.
        /// </summary>
        private fDecodeStreamCallback m_pbcb;
        private fDownloadAviCallback m_avicb;
        internal List<PlayStream> m_listStream = new List<PlayStream>();
        /// <summary>
        /// Position in m_listStream of the frame on screen. It stays -1 until the first frame is
        /// shown, and while it is -1 snap does nothing.
        /// </summary>
        private int m_index = -1;

        internal PlayView m_pvPlay = new PlayView();
        internal Label m_lblTime = new Label();
        private ImageList m_ilButtons = new ImageList();

        public MainForm(string[] args)
        {
            m_stParam = ParseCommandLine(args);

            // Keys come three a button (normal, pressed, hover), so button i uses images 3i to 3i+2.
            m_ilButtons.ImageSize = new Size(32, 32);
            m_ilButtons.ColorDepth = ColorDepth.Depth32Bit;
            foreach (string key in Constants.strImageKeys)
            {
                // Backslashes become forward slashes before loading. A missing image file makes
                // Image.FromFile throw here, inside the constructor.
                m_ilButtons.Images.Add(key, Image.FromFile((Utils.BaseDirectory + Settings.Default.ImageFolder + key + ".png").Replace('\\', '/')));
            }

            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 48 };
            for (int i = 0; i < Constants.strImageKeys.Length; i += 3)
            {
                // This per-iteration copy is needed because the lambdas below would otherwise
                // share the loop variable i and all see its final value.
                int index = i;
                Button button = new Button { Tag = Constants.strImageKeys[i], Text = Constants.strImageKeys[i], ImageList = m_ilButtons, ImageIndex = i, Size = new Size(64, 40) };
                button.MouseEnter += (s, e) => button.ImageIndex = index + 2;
                button.MouseLeave += (s, e) => button.ImageIndex = index;
                button.MouseDown += (s, e) => button.ImageIndex = index + 1;
                button.MouseUp += (s, e) => button.ImageIndex = index + 2;
                button.Click += Button_Click;
                panel.Controls.Add(button);
            }
            m_lblTime.AutoSize = true;
            m_lblTime.Margin = new Padding(8, 12, 0, 0);
            panel.Controls.Add(m_lblTime);

            m_pvPlay.Dock = DockStyle.Fill;
            this.Controls.Add(m_pvPlay);
            this.Controls.Add(panel);
            this.ClientSize = new Size(640, 528);
            this.Text = m_stParam.name;
            this.Load += MainForm_Load;
            this.FormClosing += MainForm_FormClosing;
        }

        /// <summary>
        /// Reads PriviNor's argument line: each switch is two characters and its value follows,
        /// "%20" standing for a space. /t is yyyyMMddHHmmssfff; /y and /z are the snapshot and AVI
        /// folders, each defaulting to its folder under ProgramData when absent or empty.
        /// </summary>
        internal static ST_PLAYBACKPARAM ParseCommandLine(string[] args)
        {
            ST_PLAYBACKPARAM param = new ST_PLAYBACKPARAM();
            param.snapshotfolder = Utils.ProgramDataDirectory() + Constants.strSnapshotFolder;
            param.avifolder = Utils.ProgramDataDirectory() + Constants.strAviFolder;

            // Index 0 is the executable path.
            for (int i = 1; i < args.Length; i++)
            {
                // Arguments shorter than a switch are skipped. A later duplicate of a switch
                // overwrites the earlier one, and unknown switches are ignored.
                if (args[i].Length < 2)
                    continue;
                // The value is everything after the two switch characters, so "/nFront%20Door"
                // gives the name "Front Door". The switch is matched after lowercasing, so "/N"
                // works too.
                string value = args[i].Substring(2).Replace("%20", " ");
                switch (args[i].Substring(0, 2).ToLower())
                {
                    case "/a": param.address = value; break;
                    case "/n": param.name = value; break;
                    // Numeric switches go through Convert.ToInt32, which throws FormatException on
                    // an empty or non-numeric value such as a bare "/p". A malformed /t likewise
                    // makes ParseExact throw, and construction fails.
                    case "/p": param.port1 = Convert.ToInt32(value); break;
                    case "/s": param.port2 = Convert.ToInt32(value); break;
                    case "/u": param.username = value; break;
                    case "/w": param.password = value; break;
                    case "/d": param.devicetype = Convert.ToInt32(value); break;
                    case "/c": param.channel = Convert.ToInt32(value); break;
                    // /h is read as a 64-bit number and stored as a handle value.
                    case "/h": param.caller = (IntPtr)Convert.ToInt64(value); break;
                    case "/e": param.eventid = Convert.ToInt32(value); break;
                    case "/t": param.time = DateTime.ParseExact(value, "yyyyMMddHHmmssfff", CultureInfo.InvariantCulture); break;
                    case "/x": param.protocoltype = Convert.ToInt32(value); break;
                    case "/y": if (value.Length > 0) param.snapshotfolder = value; break;
                    case "/z": if (value.Length > 0) param.avifolder = value; break;
                }
            }
            return param;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            m_pbcb = PlaybackCallback;
            m_avicb = DownloadAviCallback;
            // Only the playback callback is registered here, so decoded playback frames reach
            // PlaybackCallback.
            LibDeviceSDK.DSDK_Initialize(null, null, null, null, m_pbcb);

            m_devicehandle = LibDeviceSDK.DSDK_CreateDeviceHandleW((ENUM_SDKTYPE)m_stParam.protocoltype, 0, m_stParam.address, (uint)m_stParam.port1, (uint)m_stParam.port2, m_stParam.username, m_stParam.password);
            // Without a device handle the form stays open but no playback is started, and
            // m_playhandle remains zero.
            if (m_devicehandle == IntPtr.Zero)
            {
                MessageBox.Show(this, DorreBex.Resources.DALBENOAppString.MsgFailToGetInstantPlaybackData, this.Text);
                return;
            }

            SYSTEMTIME starttime = Utils.ConvertDateTimeToSystemTime(m_stParam.time);
            // The end time is constClipSeconds after the start, so a /t time of 10:00:00.000 plays
            // up to 10:01:00.000.
            SYSTEMTIME endtime = Utils.ConvertDateTimeToSystemTime(m_stParam.time.AddSeconds(constClipSeconds));
            m_playhandle = LibDeviceSDK.DSDK_StartDecodePlaybackStreamByTimeEx(m_devicehandle, m_stParam.channel, (int)ENUM_STREAMTYPE.STREAMTYPE_MAIN, ref starttime, ref endtime, (int)ENUM_PIXELFORMAT.PIXELFORMAT_RGB24, IntPtr.Zero);
            // On a zero handle the user is told no data was found, and the form stays open with
            // nothing to show.
            if (m_playhandle == IntPtr.Zero)
            {
                MessageBox.Show(this, DorreBex.Resources.DALBENOAppString.MsgNoDataFound, this.Text);
            }
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Teardown runs in the reverse order of MainForm_Load: the stream first, then the
            // device handle, then the SDK itself.
            LibDeviceSDK.DSDK_StopPlaybackStream(m_playhandle);
            LibDeviceSDK.DSDK_DeleteDeviceHandle(m_devicehandle);
            LibDeviceSDK.DSDK_Uninitialize();
        }

        /// <summary>
        /// Called from the SDK's thread with a BGR24 frame: it is kept as a JPEG in a PlayStream and
        /// shown on the UI thread.
        /// </summary>
        private void PlaybackCallback(IntPtr streamhandle, int state, IntPtr time, int pixelformat, int width, int height, IntPtr buffer, int size, IntPtr userdata)
        {
            // Only callbacks whose state is KEYFRAME are stored and shown; any other state returns
            // at once.
            if (state != LibDeviceSDK.ENUM_PLAYCALLBACKSTATE.KEYFRAME)
                return;

            // The frame time is read from the native pointer inside the callback, before the frame
            // is handed to the UI thread.
            PlayStream stream = new PlayStream((SYSTEMTIME)Marshal.PtrToStructure(time, typeof(SYSTEMTIME)));
            using (Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb))
            {
                BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
                for (int y = 0; y < height; y++)
                {
                    // Rows are copied one at a time because source rows are packed at width*3
                    // bytes, while the bitmap's Stride is rounded up to a multiple of four. For a
                    // width of 641, a source row is 1923 bytes and Stride is 1924.
                    Win32API.CopyMemory(data.Scan0 + y * data.Stride, buffer + y * width * 3, (uint)(width * 3));
                }
                bitmap.UnlockBits(data);
                bitmap.Save(stream.GetStream(), ImageFormat.Jpeg);
            }

            // The list and the controls are touched only on the UI thread through BeginInvoke, so
            // m_listStream needs no lock. Each new frame also moves the view to the newest entry.
            this.BeginInvoke(new Action(() =>
            {
                m_listStream.Add(stream);
                ShowStream(m_listStream.Count - 1);
            }));
        }

        private void ShowStream(int index)
        {
            // An out-of-range index leaves the current frame as it is. Examples are -1 from prev
            // at the first frame, or a step past the end.
            if (index < 0 || index >= m_listStream.Count)
                return;

            m_index = index;
            // The previous image is disposed before it is replaced. The PlayStream keeps the JPEG
            // bytes, so the frame can be shown again later.
            if (m_pvPlay.Image != null)
                m_pvPlay.Image.Dispose();
            // The kept stream is rewound to its start before GetImage is called.
            m_listStream[index].GetStream().Position = 0;
            m_pvPlay.Image = m_listStream[index].GetImage();
            m_pvPlay.Draw();
            m_lblTime.Text = m_listStream[index].GetTimeString();
        }

        private void DownloadAviCallback(IntPtr downloadhandle, int downloadstate, string filename, int percent, int error, IntPtr userdata)
        {
            // The file name is shown through BeginInvoke, so the message box opens on the UI
            // thread.
            if (downloadstate == constStateEnd)
                this.BeginInvoke(new Action(() => MessageBox.Show(this, filename, this.Text)));
        }

        /// <summary>
        /// Previous shows the kept frame before the current one; next shows the kept one after it,
        /// or asks the device for the next frame at the newest.
        /// </summary>
        private void Button_Click(object sender, EventArgs e)
        {
            switch ((string)((Control)sender).Tag)
            {
                case "play":
                    LibDeviceSDK.DSDK_PlayPlaybackStream(m_playhandle, 0);
                    break;
                case "pause":
                    LibDeviceSDK.DSDK_PausePlaybackStream(m_playhandle);
                    break;
                case "prev":
                    // The stream is paused before stepping back, because each frame that arrives
                    // moves the view to the newest entry.
                    LibDeviceSDK.DSDK_PausePlaybackStream(m_playhandle);
                    ShowStream(m_index - 1);
                    break;
                case "next":
                    // At the newest entry, the requested frame is not shown here. It is shown once
                    // PlaybackCallback appends it.
                    if (m_index < m_listStream.Count - 1)
                        ShowStream(m_index + 1);
                    else
                        LibDeviceSDK.DSDK_GetNextFrame(m_playhandle);
                    break;
                case "snap":
                    if (m_index < 0)
                        break;
                    Utils.CheckFolderExist(m_stParam.snapshotfolder);
                    // The file name carries the event id, the channel counted from one and the
                    // frame time. For example, event 7 on channel 0 gives "P-7-1-", then the
                    // yyyyMMdd-HHmmss-fff time, then ".jpg". The bytes written are the kept JPEG
                    // itself.
                    File.WriteAllBytes(Path.Combine(m_stParam.snapshotfolder, string.Format("P-{0}-{1}-{2:yyyyMMdd-HHmmss-fff}.jpg", m_stParam.eventid, m_stParam.channel + 1, m_listStream[m_index].GetTime())), m_listStream[m_index].GetStream().ToArray());
                    break;
                case "avi":
                    Utils.CheckFolderExist(m_stParam.avifolder);
                    SYSTEMTIME starttime = Utils.ConvertDateTimeToSystemTime(m_stParam.time);
                    SYSTEMTIME endtime = Utils.ConvertDateTimeToSystemTime(m_stParam.time.AddSeconds(constClipSeconds));
                    // The AVI covers the same constClipSeconds span as playback. It takes its size
                    // from the frame on screen, or 0 by 0 when no frame has been shown yet.
                    LibDeviceSDK.DSDK_StartDownloadAVIByTime(m_devicehandle, m_stParam.channel, m_pvPlay.Image?.Width ?? 0, m_pvPlay.Image?.Height ?? 0, ref starttime, ref endtime, m_stParam.avifolder.Replace('\\', '/'), m_avicb);
                    break;
                case "close":
                    this.Close();
                    break;
            }
        }
    }
}
