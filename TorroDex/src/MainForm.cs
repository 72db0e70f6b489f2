/*
 * Main window of a recorded-video search and playback client. The constructor sets the UI culture,
 * builds the designer controls, then calls Login and Initialize in that order. Login reads start
 * parameters from the command line, registers two delegates as SDK callbacks, logs in to the
 * server and initializes the device SDK; if either step fails it ends the process. Initialize then
 * loads images, configures the viewer grid, device trees, collapsible panels, timeline and
 * toolbars, and applies the configured skin. Its last step sends a device-info request over the
 * command handle that Login obtained. The fields carry SDK handles, login state and UI data shared
 * by the form's event handlers and callbacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using DorreBex;
using DorreBex.Data;
using DorreBex.Configs;
using DorreBex.Resources;

using ZalvaTor;

using TelveTia;
using System.Collections.Concurrent;

namespace TorroDex
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Both callback delegates are held in fields, not locals, so they stay reachable as long
        /// as the SDK may call them; a collected delegate would leave the SDK calling into freed
        /// code.
        /// </summary>
        private fCommandCallbackEx m_vcb;
        private fDecodeStreamCallback m_pbcb;
        /// <summary>
        /// Server command handle; IntPtr.Zero means none exists. After a failed LoginServer, Login
        /// disconnects and deletes it only if it is non-zero. Initialize later passes it to
        /// CSDK_CommandSecureGetDeviceInfo.
        /// </summary>
        private IntPtr m_handle = IntPtr.Zero;
        private IntPtr m_devicehandle = IntPtr.Zero;
        private bool m_bReadyToGetDeviceList;
        private ImageList m_ilMain = new ImageList();
        private ImageList m_ilPlayer = new ImageList();
        /// <summary>
        /// Initialize clears this dictionary immediately before sending the device-info request, so
        /// nothing from an earlier request is kept.
        /// </summary>
        private Dictionary<int, ST_DEVICELOGININFO> m_dicDeviceLoginInfo = new Dictionary<int, ST_DEVICELOGININFO>();
        private ENUM_LOGINSTATUS m_enumLoginStatus;
        /// <summary>
        /// Filled by ParseCommandLine. Empty strings and port 0 are the defaults when a switch is
        /// absent.
        /// </summary>
        private ST_STARTPARAM m_stStartParam;
        private ChannelManager m_ChannelManager = new ChannelManager();
        private ENUM_SEARCHMODE m_enumSearchMode;

        private TelveTia.AutoTimer m_AutoTimer;
        private ZalvaTor.Viewer m_objAudioChild;
        private bool m_bDisconnectFlag;
        private ST_LOGININFO m_stLoginInfo;

        GroupItemDataList m_lstGroupItemData = new GroupItemDataList();
        GroupItemDataList m_lstCameraGroupItemData = new GroupItemDataList();
        SYSTEMTIME m_tmStartTime, m_tmEndTime;

        ConfSetting m_confSetting = new ConfSetting();
        SkinData m_SkinData = new SkinData();
        bool m_bClosingFlag = false;
        WaitStatusForm m_WaitStatusMessage = new WaitStatusForm();
        bool m_bStopFlag = false;
        ImageToolPanel m_pnImageTool = new ImageToolPanel();
		/// <summary>
		/// A ConcurrentQueue, so threads can enqueue and dequeue without taking a lock of their
		/// own.
		/// </summary>
		ConcurrentQueue< ST_VIDEOPARAM> m_queVideoPacket = new ConcurrentQueue< ST_VIDEOPARAM>();
		int m_nSearchMode = -1;

        /// <summary>
        /// Order matters here. The culture must be set before any resource string is read. Login
        /// must run before Initialize because Initialize uses m_handle. If Login fails, the process
        /// exits inside Login and Initialize never runs.
        /// </summary>
        public MainForm()
        {
            // The UI culture is set before InitializeComponent and before any DALBENOAppString
            // lookup, so every resource string on the form is resolved in the configured language.
            DALBENOAppString.Culture = new CultureInfo((new LanguageTypeData { Value = m_confSetting.ConfigSettingValue.languagetype }).ValueExtraString);

            InitializeComponent();

            Login();
            Initialize();
        }

        /// <summary>
        /// Brings up both SDKs, or exits. The device SDK is initialized only after LoginServer
        /// succeeds, and a failure on either path uninitializes the client SDK before the process
        /// ends.
        /// </summary>
        private void Login()
        {
            // The bool returned by ParseCommandLine is ignored; only the values it stores in
            // m_stStartParam are used.
            ParseCommandLine();

            m_vcb = new fCommandCallbackEx(CommandCallbackEx);
            m_pbcb = new fDecodeStreamCallback(PlaybackCallback);		

            // Reading this.Handle forces the form's window handle to be created if it does not
            // exist yet, so the SDK always receives a valid window handle.
            LibClientSDK.CSDK_InitializeEx(m_vcb, this.Handle);

            bool bRet = true;

            // On a failed login, a command handle that LoginServer may already have created is
            // torn down first: the socket is disconnected, then the handle is deleted.
            if (!LoginServer(3, false))
            {
                bRet = false;
                if (m_handle != IntPtr.Zero)
                {
                    LibClientSDK.CSDK_DisconnectCommandSocket(m_handle);
                    LibClientSDK.CSDK_DeleteHandle(m_handle);
                }
            }
            else
            {
                // The playback delegate is passed here and the four other callback slots are null.
                // The result of this call decides whether the process continues.
                bRet = LibDeviceSDK.DSDK_Initialize(null, null, null, null, m_pbcb);
            }

            // Both failure paths end here. Environment.Exit(0) stops the process at once with exit
            // code 0, so the form is never shown.
            if (!bRet)
            {
                LibClientSDK.CSDK_Uninitialize();

                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Configures every control in a fixed order, then starts the disconnect timer and asks the
        /// server for device info. It must run after Login, because the request uses m_handle and
        /// the timer watches the connection Login set up.
        /// </summary>
        public void Initialize()
        {
            // Creates the working directories before anything is loaded or saved under the base
            // directory.
            Utils.CraeteBasicDirectories();
            string strTitle = "MelnoLio VMS " + Application.ProductName + " " + Application.ProductVersion;

            this.Text = strTitle;
			
            calDataInMonth.CurrentDateTime = DateTime.Now;

			// Flat buttons, a fixed size mode and an ItemSize height of 1 make the tab headers
			// practically invisible, so pages can only be switched from code.
			tbRightContainer.Appearance = TabAppearance.FlatButtons;
			tbRightContainer.ItemSize = new Size(0, 1);
			tbRightContainer.SizeMode = TabSizeMode.Fixed;

            LoadImages();

            tsMainChangeRatio.ToolTipText = DALBENOAppString.SetOriginalRatio;
            tsMainFullScreen.ToolTipText = DALBENOAppString.FullScreen;
            tsMainLiveView.ToolTipText = DALBENOAppString.LiveView;

            // Both handlers are called directly with null EventArgs to put the search view and
            // timeline mode into their first state, so they must tolerate a null e.
            tsMainTimelineSearch_Click(tsMainTimelineSearch, null);

            tsPlayTimelineMode_CheckedChanged(tsPlayTimelineMode, null);

            vgMainSearch.SetEnablePlayback(true);
            vgMainSearch.ShowStatusMessage = true;
            vgMainSearch.InitialPlayMode = ZalvaTor.ENUM_PLAYMODE.PLAYBACK;
            vgMainSearch.VisibleDigitalZoomButton = true;
            vgMainSearch.VisibleMagnifierButton = true;
            vgMainSearch.VisibleShapshotButton = true;
            vgMainSearch.VisiblePlayandPauseButton = true;
            vgMainSearch.VisibleListenButton = true;

            vgMainSearch.VisibleOverlayPlaybackButton = true;
            vgMainSearch.VisibleOverlayPrevButton = true;
            vgMainSearch.VisibleOverlayNextButton = true;
            vgMainSearch.ShowAlwaysOverlayPlaybackButton = true;
            vgMainSearch.EnhancedDisplayOnly = false;
            vgMainSearch.DefaultEnhancedDisplayMode = true;

            vgMainSearch.SetButtonTooltips("play", DALBENOAppString.Play);
            vgMainSearch.SetButtonTooltips("pause", DALBENOAppString.Pause);
            vgMainSearch.SetButtonTooltips("magnifier", DALBENOAppString.Magnifier);
            vgMainSearch.SetButtonTooltips("digitalzoom", DALBENOAppString.DigitalZoom);
            vgMainSearch.SetButtonTooltips("snapshot", DALBENOAppString.Snapshot);
            vgMainSearch.SetButtonTooltips("listen", DALBENOAppString.Listen);
            
            tvBySite.CheckBoxes = true;
            // Each tree allows at most Constants.MAX_SEARCHCHANNEL checked channels, and checks
            // may span several sites.
            tvBySite.MaxCheckSelection = Constants.MAX_SEARCHCHANNEL;
            tvBySite.ShowDeviceType = false;
            tvBySite.CheckSelectOption = DeviceTreeView.ENUM_CHECKSELECTOPTION.MULTISITE;

            tvByGroup.CheckBoxes = true;
            tvByGroup.MaxCheckSelection = Constants.MAX_SEARCHCHANNEL;
            tvByGroup.CheckSelectOption = DeviceTreeView.ENUM_CHECKSELECTOPTION.MULTISITE;
            tvByGroup.ShowDeviceType = false;
            tvByGroup.ShowParentName = true;

            // A chained assignment sets both trees at once; each reads the same value.
            tvByGroup.EnabledMultiSelection = tvBySite.EnabledMultiSelection = false;
            tvByGroup.HideSelection = tvBySite.HideSelection = true;

            m_AutoTimer = new TelveTia.AutoTimer();
            // The timer receives the status strip together with its date-time label.
            m_AutoTimer.Start(1000, ssMainStatus, stDateTimeLabel);

            tsMainToolbar.Renderer = new FlatToolStripRenderer();
            tsPlayToolbar.Renderer = new FlatToolStripRenderer();

            tbRightContainer.TabVisible = false;

            // Each combo item stores its ENUM_STREAMTYPE as an int. The main stream is added
            // first, so SelectedIndex 0 picks it.
            SimpleComboItem item = new SimpleComboItem((int)ENUM_STREAMTYPE.STREAMTYPE_MAIN, DALBENOAppString.MainStream, null);
            tsPlayStreamType.Items.Add(item);
            item = new SimpleComboItem((int)ENUM_STREAMTYPE.STREAMTYPE_SUB, DALBENOAppString.SubStream, null);
            tsPlayStreamType.Items.Add(item);
            tsPlayStreamType.SelectedIndex = 0;

            tsPlayStartStop.Text = DALBENOAppString.Search;
            tsPlayStartStop.ToolTipText = DALBENOAppString.Search;

            m_pnImageTool.BorderStyle = BorderStyle.FixedSingle;
            // The image tool panel is added to the collapsible panel's content area first, then
            // docked to fill it.
            ceImageToolPanel.ContantsPanel.Controls.Add(m_pnImageTool);
            m_pnImageTool.Dock = DockStyle.Fill;

            ceDevicePanel.Title = DALBENOAppString.Device;
            ceImageToolPanel.Title = DALBENOAppString.ImageTool;
            ceCalendarPanel.Title = DALBENOAppString.SearchByRange;

            tpCalendar.Text = DALBENOAppString.Calendar;
            tpDateTime.Text = DALBENOAppString.Time;
            lblFrom.Text = DALBENOAppString.From;
            lblTo.Text = DALBENOAppString.To;
            lblDate.Text = DALBENOAppString.Date;
            
            ceGroupPanel.Visible = false;
            // The hidden group tree gets its window handle here, on the UI thread. Without one,
            // Mono's InvokeRequired is false for it (Windows asks the form), and the camera groups
            // would be added on the server's callback thread.
            IntPtr hGroupTree = tvByGroup.TreeView.Handle;

            // A minimum height of 25 keeps each panel's title visible even when collapsed.
            ceDevicePanel.MinHeight = 25;
            ceGroupPanel.MinHeight = 25;
            ceCalendarPanel.MinHeight = 25;
            ceImageToolPanel.MinHeight = 25;

            // The device and group panels get FixedHeight 0. The calendar and image tool panels
            // have their maximum equal to their fixed height, 260 and 206, so neither grows past
            // that size.
            ceDevicePanel.FixedHeight = 0;
            ceGroupPanel.FixedHeight = 0;
            ceCalendarPanel.MaxHeight = ceCalendarPanel.FixedHeight = 260;
            ceImageToolPanel.MaxHeight = ceImageToolPanel.FixedHeight = 206;

            ceDevicePanel.Exclusive = true;
            ceGroupPanel.Exclusive = true;
            ceCalendarPanel.Exclusive = false;
            ceImageToolPanel.Exclusive = false;

            ceImageToolPanel.TitleFontBold = ceCalendarPanel.TitleFontBold = ceGroupPanel.TitleFontBold = ceDevicePanel.TitleFontBold = true;

            // Only the device and calendar panels join the left container; the group panel stays
            // hidden and the image tool panel is collapsed below.
            flLeftContainer.AddTabPanel(ceDevicePanel);
            flLeftContainer.AddTabPanel(ceCalendarPanel);
            flLeftContainer.Dock = DockStyle.Fill;

            ceDevicePanel.Expand(true);
            ceCalendarPanel.Expand(true);
            ceImageToolPanel.Collapse(true);

            listTimeline.VisibleZoomControl = true;
            // A download drag may span several rows (listTimeline_OnTableTimelineSelected).
            listTimeline.TimelineTable.TimelineGrid.EnabledSelectMutipleRows = true;

            btClear.Text = DALBENOAppString.Clear;
            btFind.Text = DALBENOAppString.Find;
            btNext.Text = DALBENOAppString.Next;
            btSort.Text = DALBENOAppString.Sort;
            btDownload.Text = DALBENOAppString.DirectDownload;

            tsPlayPlay.ToolTipText = DALBENOAppString.Play;
            tsPlayDownload.ToolTipText = DALBENOAppString.Download;
            tsPlayFast.ToolTipText = DALBENOAppString.FastPlay;
            tsPlayNext.ToolTipText = DALBENOAppString.Next;
            tsPlayPause.ToolTipText = DALBENOAppString.Pause;
            tsPlayNormal.ToolTipText = DALBENOAppString.NormalPlay;
            tsPlayPrev.ToolTipText = DALBENOAppString.Rewind;
            tsPlaySlow.ToolTipText = DALBENOAppString.SlowPlay;

            // The skin is applied after all controls exist and are configured, so its colors reach
            // every one of them.
            ApplySkin();

            listTimeline.TimelineTable.TimelineGrid.SetDataTypeColor(5, Color.Orange);

            // The disconnect check starts only after a successful login, because a failed login
            // has already ended the process.
            tmCheckDisconnect.Start();

            DisplayServerStatus(true);

            // The dictionary is cleared before the request is sent, so entries from the reply are
            // not mixed with earlier ones.
            m_dicDeviceLoginInfo.Clear();
            LibClientSDK.CSDK_CommandSecureGetDeviceInfo(m_handle, 0);
        }

        /// <summary>
        /// Re-reads the configuration, loads the theme for the stored skin type, and copies its
        /// colors onto the form's controls.
        /// </summary>
        private void ApplySkin()
        {
            m_confSetting.Initialize();

            m_SkinData.LoadTheme((ENUM_SKINTYPE)m_confSetting.ConfigSettingValue.skintype);

            // The default skin leaves the main toolbar without a background image; every other
            // skin uses the theme's top banner image.
            if(m_confSetting.ConfigSettingValue.skintype == (int)ENUM_SKINTYPE.DEFAULT)
            {
                tsMainToolbar.BackgroundImage = null;
            }
            else
            {
                tsMainToolbar.BackgroundImage = m_SkinData.TopBannerBackground;
            }

            // Chained assignments give both toolbars, or a container and both of its panels, one
            // color each.
            tsPlayToolbar.BackColor = tsMainToolbar.BackColor = m_SkinData.ViewerToolbarBackColor;
            ssMainStatus.BackColor = m_SkinData.BottomBannerBackColor;

            scMainContainer.BackColor = scMainContainer.Panel1.BackColor = scMainContainer.Panel2.BackColor = m_SkinData.MainBackColor;
            scRightContainer.BackColor = scRightContainer.Panel1.BackColor = scRightContainer.Panel2.BackColor = m_SkinData.MainBackColor;
            
            vgMainSearch.ViewerToolbarBackColor = m_SkinData.ViewerToolbarBackColor;
            vgMainSearch.ViewerEmptyBackColor = m_SkinData.ViewerEmptyBackColor;
            
            tbRightContainer.BackColor = m_SkinData.MainBackColor;
            // Every page in the hidden right tab control gets the theme's tab fore and back
            // colors.
            for (int i = 0; i < tbRightContainer.TabPages.Count; i++)
            {
                tbRightContainer.TabPages[i].ForeColor = m_SkinData.TabControlForeColor;
                tbRightContainer.TabPages[i].BackColor = m_SkinData.TabControlBackColor;
            }

            tabSearchTime.BackColor = m_SkinData.MainBackColor;
            tabSearchTime.BorderColor = m_SkinData.TabControlBorderColor;

            tpDateTime.BackColor = tpCalendar.BackColor = m_SkinData.ToolControlBackColor;

            calDataInMonth.BackColor = m_SkinData.ToolControlBackColor;
            m_pnImageTool.BackColor = m_SkinData.ToolControlBackColor;

            tvBySite.TreeView.BackColor = m_SkinData.DeviceTreeBackColor;
            tvByGroup.TreeView.BackColor = m_SkinData.DeviceTreeBackColor;

            listTimeline.HeaderBackColor = m_SkinData.TimetableHeaderColor;

            // Each line sets one title property on all four collapsible panels at once, so they
            // always look alike.
            ceImageToolPanel.TitleForeColor = ceCalendarPanel.TitleForeColor = ceGroupPanel.TitleForeColor = ceDevicePanel.TitleForeColor = m_SkinData.TabControlForeColor;
            ceImageToolPanel.TitleCollapsedBackColor = ceCalendarPanel.TitleCollapsedBackColor = ceGroupPanel.TitleCollapsedBackColor = ceDevicePanel.TitleCollapsedBackColor = m_SkinData.TabControlBackColor;
            ceImageToolPanel.TitleExpandedBackColor = ceCalendarPanel.TitleExpandedBackColor = ceGroupPanel.TitleExpandedBackColor = ceDevicePanel.TitleExpandedBackColor = m_SkinData.TabControlSelectedBackColor;
            ceImageToolPanel.TitleBorderColor = ceCalendarPanel.TitleBorderColor = ceGroupPanel.TitleBorderColor = ceDevicePanel.TitleBorderColor = m_SkinData.TabControlBorderColor;
            ceImageToolPanel.TitleBorderSize = ceCalendarPanel.TitleBorderSize = ceGroupPanel.TitleBorderSize = ceDevicePanel.TitleBorderSize = m_SkinData.TabControlBorderSize;
        }

        /// <summary>
        /// Resets the start parameters to defaults, then scans every argument after index 0, the
        /// program path. Only the first two characters are compared, case-insensitively, and the
        /// rest of the argument is the value. For example, "/sMain%20Site" gives server "Main
        /// Site". A repeated switch overwrites the earlier value, and unknown arguments are
        /// ignored. Returns true if at least one known switch was found.
        /// </summary>
        private bool ParseCommandLine()
        {
            string[] args = Environment.GetCommandLineArgs();

            bool bRet = false;
            m_stStartParam.startmode = ENUM_STARTMODE.NORMAL;
            m_stStartParam.server = "";
            m_stStartParam.port = 0;
            m_stStartParam.user = "";
            m_stStartParam.password = "";

            if (args.Length > 1)
            {
                for (int i = 1; i < args.Length; i++)
                {
                    if (string.Compare(args[i], 0, "/s", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        m_stStartParam.server = args[i].Substring(2).Replace("%20", " ");

                        bRet = true;
                    }
                    else if (string.Compare(args[i], 0, "/p", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        string port = args[i].Substring(2);
                        // "/p9000" gives port 9000 and switches the start mode to LOADFORCLIENT. A
                        // bare "/p" gives port 0 but still sets that mode. A non-numeric value
                        // makes Convert.ToInt32 throw a FormatException, which nothing here
                        // catches.
                        m_stStartParam.port = (port.Length > 0) ? Convert.ToInt32(port) : 0;

                        bRet = true;

                        m_stStartParam.startmode = ENUM_STARTMODE.LOADFORCLIENT;
                    }
                    else if (string.Compare(args[i], 0, "/u", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        m_stStartParam.user = args[i].Substring(2).Replace("%20", " ");

                        bRet = true;
                    }
                    else if (string.Compare(args[i], 0, "/x", 0, 2, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // An empty "/x", as the live client passes it, means the password comes on
                        // the standard input, where other processes cannot read it.
                        m_stStartParam.password = args[i].Length > 2 ? args[i].Substring(2).Replace("%20", " ") : (Console.In.ReadLine() ?? "");

                        bRet = true;
                    }
                }
            }

            return bRet;
        }

        /// <summary>
        /// Fills the image lists for the main toolbar, the play toolbar, the viewer buttons and the
        /// viewer overlay, then loads the zoom cursors. Each ImageKey set here must match a key
        /// added to the list assigned to that toolbar.
        /// </summary>
        private void LoadImages()
        {
            // Paths are written with backslashes, then every backslash is replaced with
            // Path.DirectorySeparatorChar, so the same literals resolve on any platform.
            string strPath = (Utils.BaseDirectory + "\\images\\" + "\\search\\").Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                tsMainLogo.Image = Image.FromFile((Utils.BaseDirectory + "\\images\\logo.png").Replace('\\', Path.DirectorySeparatorChar));
                // The logo item's width is set to the image's own width, so the logo keeps its
                // size.
                tsMainLogo.Width = tsMainLogo.Image.Width;
				m_ilMain.ColorDepth = ColorDepth.Depth32Bit;
				// An ImageList scales every image to its ImageSize, so each file appears at 48x48
				// here, 24x24 on the play toolbar and 16x16 in the viewer list.
				m_ilMain.ImageSize = new Size(48, 48);
				m_ilMain.Images.Add("rsearch", Image.FromFile(strPath + "rsearch.png"));
				m_ilMain.Images.Add("rsearch_s", Image.FromFile(strPath + "rsearch_s.png"));
				m_ilMain.Images.Add("bigratio", Image.FromFile(strPath + "bigratio.png"));
				m_ilMain.Images.Add("bigratio_s", Image.FromFile(strPath + "bigratio_s.png"));
				m_ilMain.Images.Add("fullscreen", Image.FromFile(strPath + "fullscreen.png"));
				m_ilMain.Images.Add("fullscreen_s", Image.FromFile(strPath + "fullscreen_s.png"));
				m_ilMain.Images.Add("liveview", Image.FromFile(strPath + "liveview.png"));
				
                tsMainToolbar.ImageList = m_ilMain;

                tsMainTimelineSearch.ImageKey = "rsearch";
                tsMainChangeRatio.ImageKey = "bigratio";
                tsMainFullScreen.ImageKey = "fullscreen";
                tsMainLiveView.ImageKey = "liveview";
				
				m_ilPlayer.ColorDepth = ColorDepth.Depth32Bit;
				m_ilPlayer.ImageSize = new Size(24, 24);
				m_ilPlayer.Images.Add("asyncmode", Image.FromFile(strPath + "asyncmode.png"));
				m_ilPlayer.Images.Add("syncmode", Image.FromFile(strPath + "syncmode.png"));
				m_ilPlayer.Images.Add("play", Image.FromFile(strPath + "play.png"));
				m_ilPlayer.Images.Add("pause", Image.FromFile(strPath + "pause.png"));
				m_ilPlayer.Images.Add("stop", Image.FromFile(strPath + "stop.png"));
				m_ilPlayer.Images.Add("start", Image.FromFile(strPath + "start.png"));
				m_ilPlayer.Images.Add("prev", Image.FromFile(strPath + "prev.png"));
				m_ilPlayer.Images.Add("fast", Image.FromFile(strPath + "fast.png"));
				m_ilPlayer.Images.Add("next", Image.FromFile(strPath + "next.png"));
				m_ilPlayer.Images.Add("slow", Image.FromFile(strPath + "slow.png"));
				m_ilPlayer.Images.Add("normal", Image.FromFile(strPath + "normal.png"));
				m_ilPlayer.Images.Add("backup", Image.FromFile(strPath + "backup.png"));
				m_ilPlayer.Images.Add("backup_s", Image.FromFile(strPath + "backup_s.png"));
				
				tsPlayToolbar.ImageList = m_ilPlayer;

				tsPlayTimelineMode.ImageKey = "asyncmode";
				tsPlayPlay.ImageKey = "play";
				tsPlayPause.ImageKey = "pause";
				tsPlayStartStop.ImageKey = "start";
				tsPlayFast.ImageKey = "fast";
				tsPlayPrev.ImageKey = "prev";
				tsPlayNext.ImageKey = "next";
				tsPlaySlow.ImageKey = "slow";
				tsPlayNormal.ImageKey = "normal";
				tsPlayDownload.ImageKey = "backup";

                // The viewer buttons look up images by the names passed to SetButtonTooltips in
                // Initialize, such as "play", "snapshot" and "listen".
                ImageList toolImgList = new ImageList();
				string strToolbarPath = (Utils.BaseDirectory + "\\images\\toolbar\\").Replace('\\', Path.DirectorySeparatorChar);
				
                toolImgList.ColorDepth = ColorDepth.Depth32Bit;
                toolImgList.ImageSize = new Size(16, 16);
				toolImgList.Images.Add("snapshot", Image.FromFile(strToolbarPath + "snapshot.png"));
				toolImgList.Images.Add("magnifier", Image.FromFile(strToolbarPath + "magnifier.png"));
				toolImgList.Images.Add("magnifier_s", Image.FromFile(strToolbarPath + "magnifier_s.png"));
				toolImgList.Images.Add("play", Image.FromFile(strToolbarPath + "play.png"));
				toolImgList.Images.Add("pause", Image.FromFile(strToolbarPath + "pause.png"));
				toolImgList.Images.Add("digitalzoom", Image.FromFile(strToolbarPath + "digitalzoom.png"));
				toolImgList.Images.Add("digitalzoom_s", Image.FromFile(strToolbarPath + "digitalzoom_s.png"));
				toolImgList.Images.Add("listen", Image.FromFile(strToolbarPath + "listen.png"));
				toolImgList.Images.Add("listen_s", Image.FromFile(strToolbarPath + "listen_s.png"));

                vgMainSearch.ViewerImageList = toolImgList;
				
                ImageList toolImgList2 = new ImageList();
                toolImgList2.ColorDepth = ColorDepth.Depth32Bit;
                toolImgList2.ImageSize = new Size(48, 48);
                toolImgList2.Images.Add("ol_play", Image.FromFile(strPath + "ol_play.png"));
                toolImgList2.Images.Add("ol_play_d", Image.FromFile(strPath + "ol_play_d.png"));
                toolImgList2.Images.Add("ol_pause", Image.FromFile(strPath + "ol_pause.png"));
                toolImgList2.Images.Add("ol_pause_d", Image.FromFile(strPath + "ol_pause_d.png"));
                toolImgList2.Images.Add("ol_next", Image.FromFile(strPath + "ol_next.png"));
                toolImgList2.Images.Add("ol_next_d", Image.FromFile(strPath + "ol_next_d.png"));
                toolImgList2.Images.Add("ol_prev", Image.FromFile(strPath + "ol_prev.png"));
                toolImgList2.Images.Add("ol_prev_d", Image.FromFile(strPath + "ol_prev_d.png"));

                vgMainSearch.ViewerOverlayImageList = toolImgList2;

                string strCursor = "";

                strCursor = string.Format("{0}{1}ptz{2}.cur", Utils.BaseDirectory, "\\images\\cursor\\", 9);
				
                vgMainSearch.ZoomCursor = new Cursor(Win32API.LoadCursorFromFile(strCursor));

                strCursor = string.Format("{0}{1}ptzset{2}.ani", Utils.BaseDirectory, "\\images\\cursor\\", 9);
                vgMainSearch.ZoomInAniCursor = new Cursor(Win32API.LoadCursorFromFile(strCursor));
                strCursor = string.Format("{0}{1}ptzset{2}.ani", Utils.BaseDirectory, "\\images\\cursor\\", 10);
                vgMainSearch.ZoomOutAniCursor = new Cursor(Win32API.LoadCursorFromFile(strCursor));
            }
            catch (FileNotFoundException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }

    
}
