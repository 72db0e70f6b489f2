/*
 * Sets up the application's main window and its look. The constructor first picks the UI culture
 * from the saved settings, then builds the designer and dynamic controls. It then starts the
 * server and client host processes, initialises the client SDK with a callback bound to this
 * window's handle and logs in. If the login fails it tears everything down and ends the process.
 * InitializeDynamicComponent lays out the toolbar, left-hand collapsible panels, timers and alert
 * form, and finishes by calling ApplySkin. ApplySkin reloads the settings into m_SkinData and
 * pushes its colours and images onto the splitters, tabs, status bar, device trees, panel titles
 * and every open view container.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Threading;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using PriviNor.Properties;
using DorreBex;
using DorreBex.Resources;
using DorreBex.Data;
using DorreBex.Configs;
using ZalvaTor;
using TelveTia;
using static DorreBex.Data.Structurs;

namespace PriviNor
{
    public partial class MainForm : BaseParentForm
    {
	    /// <summary>
	    /// Both lock objects are readonly so every lock statement that uses one of them always
	    /// synchronises on the same instance.
	    /// </summary>
	    protected readonly object m_objPopupLock = new object();
        protected readonly object m_objDeviceLock = new object();
        private fCommandCallback m_vcb;
        private fCommandCallback m_ecb;
        private fCommandCallbackEx m_vcbex;
        private LicenseChecker m_LicenseChecker = new LicenseChecker();

        private EventAction m_EventAction;
        private ST_SECURELOGIN_RESP m_LoginResult;
        private ConfUserViewTemplate m_confUserViewTemplate = new ConfUserViewTemplate();
        private ProfileManager m_confUserView = new ProfileManager();
        private ConfSetting m_confSetting = new ConfSetting();

        private ST_LOGININFORMATION m_LoginInfo;

        private Image m_ImagePTZBack;
        private Viewer m_SelectecView;

        private ImageCheckBox btHideTool = new ImageCheckBox();
        private ImageCheckBox btHideEvent = new ImageCheckBox();

        private MovingMessage m_MovingMessage = new MovingMessage();

        /// <summary>
        /// Stays IntPtr.Zero until a command handle exists; the constructor's failed-login path
        /// disconnects and deletes the handle only when it is non-zero.
        /// </summary>
        private IntPtr m_handle = IntPtr.Zero;
        // Set by the command callback when the server has answered a login or logout, and by
        // WndProc when the stream host reports back after the server info.
        private ManualResetEvent m_waitHandle = new ManualResetEvent(false);
        private ManualResetEvent m_waitStreamHostHandle = new ManualResetEvent(false);

        private LoginInfoForm m_LoginInfoForm = new LoginInfoForm();

        private ImageList m_ImageList = new ImageList();
        private ImageList m_ImageListToolbar = new ImageList();
        private ImageList m_ImageListEvent = new ImageList();
        private ImageList m_ImageListViewContainer = new ImageList();
        private ImageList m_ImageListViewChild = new ImageList();
        private ImageList m_ImageListPTZ = new ImageList();
        private ImageList m_ImageListPTZEx = new ImageList();
		
		// for virtual matrix
        private ImageList m_ImageListSplit = new ImageList();
        private ImageList m_ImageListShowHide = new ImageList();
		
        private ImageList m_ImageListEventMessage = new ImageList();
        private ImageList m_ImageListViewStatus = new ImageList();
        private ImageList m_ilViewerOverlay = new ImageList();
        private ImageList m_ilServerStatus = new ImageList();
        private Cursor[] m_PtzCursors = new Cursor[10];
        private Cursor[] m_PtzSetCursors = new Cursor[10];

        private ToolPTZ m_toolPtz = null;
        private ImageList m_ImageListPTZPreset = new ImageList();
        private ToolPTZPreset m_toolPtzPreset = null;
        
        /// <summary>
        /// ApplySkin walks this list to reskin each view container and to find the toolbar button
        /// and separator named after the container's Title.
        /// </summary>
        private List<ViewContainer> m_lstViewForm = new List<ViewContainer>();
        private List<EventDetailForm> m_lstEventDetailForm = new List<EventDetailForm>();

        private List<ST_DEVICELOGININFOEX> m_lstDeviceInfo = new List<ST_DEVICELOGININFOEX>();

        private EventAlertForm m_EventAlertForm = new EventAlertForm();

        private int m_nResponseResult = -1;

        private bool m_bDisconnectFlag = false;
        private bool m_bReadyToGetDeviceList = false;

        private AutoTimer m_AutoTimer;

        private bool m_bForceClose = false;
        private bool m_bStopAllStream = false;

        /// <summary>
        /// Created with no counter selected; InitializeDynamicComponent assigns its category,
        /// counter and instance, so it cannot be read before that call.
        /// </summary>
        private System.Diagnostics.PerformanceCounter m_cpuCounter = new System.Diagnostics.PerformanceCounter();

        private InstantPlaybackStreamManager m_InstantPlaybackManager = new InstantPlaybackStreamManager();
        private SynchTimeForm m_wndSynchTime = null;
        private List<int> m_lstDisabledEventDevices = new List<int>();
        private int m_nChangeFlag = 0x00;

        public ZalvaTor.Viewer m_objTalkChild = null;
        public ZalvaTor.Viewer m_objAudioChild = null;

        private GroupItemDataList m_lstGroupItemData = new GroupItemDataList();
        private GroupItemDataList m_lstCameraGroupItemData = new GroupItemDataList();
        private bool m_bNeedToConnectEventSocket = false;

        /// <summary>
        /// Built here but shown and immediately hidden in InitializeDynamicComponent, so its window
        /// exists from startup while staying invisible.
        /// </summary>
        private FullScreenForm m_FullScreenForm = new FullScreenForm();
        
        /// <summary>
        /// Refilled by every ApplySkin call through LoadTheme on this same object; the field is
        /// never reassigned in this class, so GetSkinData callers share it.
        /// </summary>
        private SkinData m_SkinData = new SkinData();

        /// <summary>
        /// Starts at -1 before any view tab has been made active.
        /// </summary>
        private int m_nCurrentActiveViewTabIndex = -1;

        private DeviceDetailDataDictionary m_dicDeviceDetailData = new DeviceDetailDataDictionary();

        private IContainer components;
        private ToolStrip tsMainToolbar;
        private StatusStrip ssMainStatus;
        private ToolStripStatusLabel stStatusLabel;
        private SplitContainer scMainSplit;
        private SplitContainer scRightSplit;
        private TabControlExEx tabView;
        private TabPage tpViewNew;
        private TextBox txtTitle;
        private Label lblTemplate;
        private Label lblTitle;
        private Button btApply;
        private ContextMenuStrip mnCamera;
        private ContextMenuStrip mnSite;
        private ContextMenuStrip mnOutput;
        private ToolStripMenuItem mnitemOutputOn;
        private ToolStripMenuItem mnitemOutputOff;
        private ToolStripMenuItem mnitemSiteOpenSetup;
        private ToolStripButton tsMainLoginInfo;
        private ToolStripMenuItem mnitemSiteRefreshDevices;
        private ToolStripButton tsMainServerSetup;
        private TabControlExEx tabEvent;
        private TabPage tpEventDefault;
        private ListViewEx listEvent;
        private ColumnHeader chID;
        private ColumnHeader chTime;
        private ColumnHeader chSite;
        private ColumnHeader chDevice;
        private ColumnHeader chEvent;
        private ColumnHeader chStatus;
        private ColumnHeader chCode;
        private ColumnHeader chDetail;
        private TabPage tpEventSearch;
        private EventSearchPanel eventSearchPanel1;
        private ToolStripMenuItem mnitemSiteDisbaleEvents;
        private System.Windows.Forms.Timer tmCheckDisconnect;
        private System.Windows.Forms.Timer tmCheckStreamHost;
        private ToolStripButton tsMainLogViewer;
        private ToolStripButton tsMainFullScreen;
        private ToolTip ttMain;
        private ToolStripLabel tsMainLogo;
        private ToolStripSeparator tsMainLoginInfoSeperator;
        private ToolStripDropDownButton tsMainProfile;
        private ToolStripStatusLabel stProfileLabel;
        private ToolStripStatusLabel stLoginLabel;
        private ToolStripSplitButton tsMainSaveProfile;
        private ToolStripMenuItem tsMainProfileNew__;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem tsMainProfileEdit__;
        private ToolStripMenuItem tsMainProfileSave__;
        private Label lblType;
        private ToolStripMenuItem mnitemSiteCriticalEvents;
        private ToolStripStatusLabel stCpuLabel;
        private ToolStripMenuItem mnitemSiteOpenSearch;
        private ToolStripButton tsMainRemoteSearch;
        private ToolStripDropDownButton tsMainAbout;
        private ToolStripMenuItem tsMainAboutSetting;
        private ToolStripMenuItem tsMainAboutAbout;
        private ComboBox cbType;
        private Button btSetting;
        private ToolStripButton tsMainAutoSwitch;
        private System.Windows.Forms.Timer tmAutoSwitch;
        private ToolStripMenuItem tsMainProfileSave;
        private ToolStripMenuItem tsMainProfileLoad;
        private ToolStripMenuItem tsMainProfileNew;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem tsMainProfileEdit;
        private ToolStripMenuItem tsMainProfileEmpty;
        private ToolStripMenuItem mnitemCameraRename;
        private ToolStripMenuItem mnitemSiteRename;
        private ToolStripStatusLabel stDateTimeLabel;
        private ComboBox cbTerminalID;
        private Label lblTerminalID;
        private ucSelectSplit pnSelectSplit;
        private ToolStripMenuItem mnitemCameraSelect;
        private DeviceTreeView dtBySite;
        private ContextMenuStrip mnGroup;
        private ToolStripMenuItem mnitemGroupNew;
        private ToolStripMenuItem mnitemGroupRename;
        private ToolStripMenuItem mnitemGroupDelete;
        private ToolStrip tsLicenseWarning;
        private ToolStripLabel tsLicenseWarningLabel;
        private ToolStripStatusLabel stServerStatus;
        private ToolStripStatusLabel stSeperator5;
        private ToolStripStatusLabel stSeperator4;
        private ToolStripStatusLabel stSeperator3;
        private ToolStripStatusLabel stSeperator2;
        private ToolStripStatusLabel stSeperator1;
        private CollapseExpandPanel ceDevicePanel;
        private HorizontalTabControl flLeftSplit;
        private CollapseExpandPanel cePtzPanel;
        private CollapseExpandPanel ceGroupPanel;
        private DeviceTreeView dtByGroup;
        private TableLayoutPanel tblDeviceLayout;
        private Panel panel1;
        private TextBox txtSearch;
        private Button btSearch;
        private Button btSort;
        private Button btClear;
        private Button btNext;
        private CollapseExpandPanel cePtzPresetPanel;
        private ToolStripMenuItem mnitemSiteReboot;
        private ToolStripMenuItem mnitemSiteSynchTime;
        private ToolStripMenuItem tsMainProfileSwitchUser;
        private ToolStripMenuItem tsMainProfileChangePassword;
        private ToolStripButton btCloseLicenseWarning;
        private ToolStripMenuItem mnitemOutputRename;
        private ContextMenuStrip mnInput;
        private ToolStripMenuItem mnitemInputRename;

        public MainForm()
		{
            // 설정파일에 의해 현재 언어를 변경한다.
            DALBENOAppString.Culture = new System.Globalization.CultureInfo(new LanguageTypeData() { Value = m_confSetting.ConfigSettingValue.languagetype }.ValueExtraString);
            // The culture is assigned before any control is built because
            // InitializeDynamicComponent reads its captions and panel titles from
            // DALBENOAppString, which resolves them against that culture.
            InitializeComponent();

            InitializeDynamicComponent();

            // Reading Handle forces the window handle to be created now. CSDK_InitializeEx below
            // receives this.Handle and needs a real window.
            IntPtr handle = this.Handle;

            Console.WriteLine("HANDLE = {0}", handle.ToString("X"));

            // If the server host cannot be started, the process ends with exit code 1 before the
            // SDK is touched, so there is nothing to clean up.
            if (Constants.ExecuteServertHost() == false)
            {
                Environment.Exit(1);
            }

            // Blocks the constructor for one second between launching the server host and the
            // client host.
            Thread.Sleep(1000);

            if (Constants.ExecuteClientHost() == false)
            {
                Environment.Exit(1);
            }

            // The delegates are kept in fields so they stay reachable for as long as the form
            // lives; a delegate passed inline could be garbage-collected while the SDK still holds
            // it.
            m_ecb = EventCallback;
            m_vcbex = CommandCallbackEx;

            // Must come after the handle exists and before LoginServer, which depends on the SDK
            // being initialised with the extended command callback.
            LibClientSDK.CSDK_InitializeEx(m_vcbex, this.Handle);

            // Held false while LoginServer runs and set true only after it succeeds, so anything
            // reading the flag sees true only after a successful login.
            m_bNeedToConnectEventSocket = false;
            // On failure the cleanup runs in reverse order of setup: the command socket and handle
            // are released if one was created, then the SDK is uninitialised. Next the target and
            // server host processes are ended, and the process exits with code 0, unlike the code
            // 1 used when a host fails to start.
            if (!LoginServer(3))
            {
                if (m_handle != IntPtr.Zero)
                {
                    LibClientSDK.CSDK_DisconnectCommandSocket(m_handle);
                    LibClientSDK.CSDK_DeleteHandle(m_handle);
                }

                LibClientSDK.CSDK_Uninitialize();
                Constants.ExitProgram(Constants.strTargetName);
                Constants.ExitProgram(Constants.strServerHostProcessName);

                Environment.Exit(0);
            }
            m_bNeedToConnectEventSocket = true;

            // Instant playback is initialised only after a successful login; a failed login never
            // reaches here.
            m_InstantPlaybackManager.Initialize();

            DisplayServerStatus(true);
        }

        public ConfUserViewTemplate ConfUserViewTemplate { get { return m_confUserViewTemplate; } }

        public ST_LOGININFORMATION LoginInformation { get { return m_LoginInfo; } }

        public ImageList ViewContainerImageList { get { return m_ImageListViewContainer; } }
        public ImageList ViewChildImageList { get { return m_ImageListViewChild; } }
        public ImageList PTZImageList { get { return m_ImageListPTZ; } }
        public ImageList PTZImageListEx { get { return m_ImageListPTZEx; } }
        public ImageList PTZPresetImageList { get { return m_ImageListPTZPreset; } }
        public ImageList ViewStatusImageList { get { return m_ImageListViewStatus; } }
        public ImageList ViewChildOverlayImageList { get { return m_ilViewerOverlay; } }

        private void InitializeDynamicComponent()
        {
            // Creates the working directories first, before any setting or image is loaded.
            Utils.CraeteBasicDirectories();
            tsMainToolbar.Renderer = new FlatToolStripRenderer();

            // Selects the total CPU time across all processors ("_Total" instance of "% Processor
            // Time"), which the status bar's CPU label describes.
            m_cpuCounter.CategoryName = "Processor";
            m_cpuCounter.CounterName = "% Processor Time";
            m_cpuCounter.InstanceName = "_Total";

            // The hide-event toggle is placed by hand at fixed coordinates inside the right
            // split's lower panel. BringToFront keeps it above the controls already docked there.
            btHideEvent.Location = new Point(572, -1);
            btHideEvent.Name = "btHideEvent";
            btHideEvent.Size = new Size(27, 20);
            btHideEvent.TabIndex = 2;
            btHideEvent.Click += new EventHandler(btHideEvent_Click);

            scRightSplit.Panel2.Controls.Add(btHideEvent);
            btHideEvent.BringToFront();

            // Clearing first leaves exactly the "site" and "camera" keys as editable label keys,
            // whatever was registered before; label editing is then switched on.
            dtBySite.ClearEditableLabelKey();
            dtBySite.AddEditableLabelKey("site");
            dtBySite.AddEditableLabelKey("camera");
            dtBySite.EnabledLabelEdit = true;
            dtBySite.DefaultCameraPrefix = DALBENOAppString.Cam;
            dtBySite.DefaultAlarmTitle = DALBENOAppString.IODevices;
            dtBySite.DefaultInputPrefix = DALBENOAppString.DigitalInput;
            dtBySite.DefaultOutputPrefix = DALBENOAppString.DigitalOutput;
            dtBySite.ShowDeviceType = false;

            // Until a login is shown, the login-info toolbar button and its separator stay hidden
            // and the status label shows the logged-out text.
            tsMainLoginInfo.Visible = false;
            tsMainLoginInfoSeperator.Visible = false;

            stLoginLabel.Visible = true;

            stLoginLabel.Text = DALBENOAppString.Logout;

            LoadImages();
            LoadViewTemplates();

            stLoginLabel.ToolTipText = DALBENOAppString.CurrentLoginUserInformation;
            stProfileLabel.ToolTipText = DALBENOAppString.CurrentProfileInformation;
            stCpuLabel.ToolTipText = DALBENOAppString.SystemCPUUsage;
            SetTitle();

            // Started with a 1000 ms interval and given the status strip and the date-time label
            // it works with.
            m_AutoTimer = new AutoTimer();
            m_AutoTimer.Start(1000, ssMainStatus, stDateTimeLabel);

            // opacityalertmessage is a percentage and Form.Opacity takes 0 to 1, so it is divided
            // by 100.0d; e.g. 80 becomes 0.8. The double literal keeps the division from being
            // integer division, which would give 0.
            m_EventAlertForm.MaximumDisplay = m_confSetting.ConfigSettingValue.maxalertmessage;
            m_EventAlertForm.Opacity = m_confSetting.ConfigSettingValue.opacityalertmessage / 100.0d;

            // fullscreen load
            m_FullScreenForm.Show();
            m_FullScreenForm.Hide();

            // left pane ui define
            ceDevicePanel.Title = DALBENOAppString.Device;
            // The group panel is hidden and never added to flLeftSplit; only the device, PTZ and
            // PTZ preset panels become tabs.
            ceGroupPanel.Visible = false;
            cePtzPanel.Title = DALBENOAppString.Pantilt.ToUpper();
            cePtzPresetPanel.Title = DALBENOAppString.PTZPreset.ToUpper();
            
            // All four panels get a 25-pixel minimum height. The PTZ and preset panels are fixed
            // and capped at 360 and 300 pixels, and the device and group panels get a FixedHeight
            // of 0.
            ceDevicePanel.MinHeight = 25;
            ceGroupPanel.MinHeight = 25;
            cePtzPanel.MinHeight = 25;
            cePtzPresetPanel.MinHeight = 25;
            ceDevicePanel.FixedHeight = 0;
            ceGroupPanel.FixedHeight = 0;
            cePtzPanel.MaxHeight = cePtzPanel.FixedHeight = 360;
            cePtzPresetPanel.MaxHeight = cePtzPresetPanel.FixedHeight = 300;

            ceDevicePanel.TitleFontBold = cePtzPanel.TitleFontBold = ceGroupPanel.TitleFontBold = cePtzPresetPanel.TitleFontBold = true;
            ceDevicePanel.Exclusive = true;
            ceGroupPanel.Exclusive = true;
            cePtzPanel.Exclusive = false;
            cePtzPresetPanel.Exclusive = false;

            flLeftSplit.AddTabPanel(ceDevicePanel);
            flLeftSplit.AddTabPanel(cePtzPanel);
            flLeftSplit.AddTabPanel(cePtzPresetPanel);

            flLeftSplit.Dock = DockStyle.Fill;

            // Starts with the device panel open and both PTZ panels collapsed.
            ceDevicePanel.Expand(true);
            cePtzPanel.Collapse(true);
            cePtzPresetPanel.Collapse(true);

            btSearch.Text = DALBENOAppString.Find;
            btSort.Text = DALBENOAppString.Sort;
            btNext.Text = DALBENOAppString.Next;
            btClear.Text = DALBENOAppString.Clear;

            // ApplySkin runs last so the theme also reaches the controls created by Initialize and
            // by the steps above.
            Initialize();

           
            ApplySkin();
        }

        public override void ApplySkin()
        {
            // Settings are reloaded on every call, so a changed skintype takes effect when
            // ApplySkin is called again; the stored integer is cast straight to ENUM_SKINTYPE.
            m_confSetting.Initialize();

            m_SkinData.LoadTheme((ENUM_SKINTYPE)m_confSetting.ConfigSettingValue.skintype);

            // The five status-bar separators become blank labels one pixel wide, drawn only by the
            // separator background image assigned below.
            stSeperator1.Text = stSeperator2.Text = stSeperator3.Text = stSeperator4.Text = stSeperator5.Text = "";
            stSeperator1.Width = stSeperator2.Width = stSeperator3.Width = stSeperator4.Width = stSeperator5.Width = 1;

            // The NONE theme clears the toolbar background image; any other theme uses its
            // top-banner background.
            if (m_SkinData.GetCurrentTheme() == ENUM_SKINTYPE.NONE)
            {
                tsMainToolbar.BackgroundImage = null;
            }
            else
            {
                tsMainToolbar.BackgroundImage = m_SkinData.TopBannerBackground;
            }

            scMainSplit.BackColor = scMainSplit.Panel1.BackColor = scMainSplit.Panel2.BackColor = m_SkinData.MainBackColor;
            scRightSplit.BackColor = scRightSplit.Panel1.BackColor = scRightSplit.Panel2.BackColor = m_SkinData.MainBackColor;

            tabView.BackColor = m_SkinData.MainBackColor;

            // Every tab page of both tab controls gets the theme's tab colours, including pages
            // added after startup, because ApplySkin iterates the current TabPages.
            for (int i = 0; i < tabView.TabPages.Count; i++)
            {
                tabView.TabPages[i].ForeColor = m_SkinData.TabControlForeColor;
                tabView.TabPages[i].BackColor = m_SkinData.TabControlBackColor;
            }

            tabEvent.BackColor = m_SkinData.MainBackColor;
            for (int i = 0; i < tabEvent.TabPages.Count; i++)
            {
                tabEvent.TabPages[i].ForeColor = m_SkinData.TabControlForeColor;
                tabEvent.TabPages[i].BackColor = m_SkinData.TabControlBackColor;
            }

            ssMainStatus.BackColor = m_SkinData.BottomBannerBackColor;

            stSeperator1.BackgroundImage = stSeperator2.BackgroundImage = stSeperator3.BackgroundImage = stSeperator4.BackgroundImage = stSeperator5.BackgroundImage = m_SkinData.BottomBannerSeperator;

            dtBySite.TreeView.BackColor = m_SkinData.DeviceTreeBackColor;
            dtByGroup.TreeView.BackColor = m_SkinData.DeviceTreeBackColor;

            // The PTZ tool is null until it has been created, so it is only recoloured once it
            // exists.
            if (m_toolPtz != null)
            {
                m_toolPtz.BackColor = m_SkinData.DeviceTreeBackColor;
            }

            m_MovingMessage.BackColor = m_SkinData.EventBannerBackColor;

            ceDevicePanel.TitleForeColor = m_SkinData.TabControlForeColor;
            ceGroupPanel.TitleForeColor = m_SkinData.TabControlForeColor;
            cePtzPanel.TitleForeColor = m_SkinData.TabControlForeColor;
            cePtzPresetPanel.TitleForeColor = m_SkinData.TabControlForeColor;

            ceDevicePanel.TitleCollapsedBackColor = m_SkinData.TabControlBackColor;
            ceGroupPanel.TitleCollapsedBackColor = m_SkinData.TabControlBackColor;
            cePtzPanel.TitleCollapsedBackColor = m_SkinData.TabControlBackColor;
            cePtzPresetPanel.TitleCollapsedBackColor = m_SkinData.TabControlBackColor;

            ceDevicePanel.TitleExpandedBackColor = m_SkinData.TabControlSelectedBackColor;
            ceGroupPanel.TitleExpandedBackColor = m_SkinData.TabControlSelectedBackColor;
            cePtzPanel.TitleExpandedBackColor = m_SkinData.TabControlSelectedBackColor;
            cePtzPresetPanel.TitleExpandedBackColor = m_SkinData.TabControlSelectedBackColor;
            
            ceDevicePanel.TitleBorderColor = m_SkinData.TabControlBorderColor;  
            ceGroupPanel.TitleBorderColor = m_SkinData.TabControlBorderColor;
            cePtzPanel.TitleBorderColor = m_SkinData.TabControlBorderColor;
            cePtzPresetPanel.TitleBorderColor = m_SkinData.TabControlBorderColor;
            
            ceDevicePanel.TitleBorderSize = m_SkinData.TabControlBorderSize;
            ceGroupPanel.TitleBorderSize = m_SkinData.TabControlBorderSize;
            cePtzPanel.TitleBorderSize = m_SkinData.TabControlBorderSize;
            cePtzPresetPanel.TitleBorderSize = m_SkinData.TabControlBorderSize;

            // Each open view container applies its own skin; a virtual-matrix container also
            // reskins its BaseForm when one is attached.
            for (int i = 0; i < m_lstViewForm.Count; i++)
            {
                ViewContainer container = m_lstViewForm[i];
                container.ApplySkin();
				
				// for virtual matrix
				if(container.IsVirtualMatrixView)
				{
					if(container.BaseForm != null)
					{
						container.BaseForm.ApplySkin();
					}
				}

                // Items.Find matches by item Name and searches nested items. Only the first match
                // is recoloured, so each container's toolbar button is expected to carry the
                // container's Title as its Name.
                ToolStripItem[] buttonItems = tsMainToolbar.Items.Find(container.Title, true);

                if (buttonItems != null && buttonItems.Length > 0)
                {
                    buttonItems[0].ForeColor = m_SkinData.TopBannerForeColor;
                }

                // The separator beside a container's button is named Title + "_seperator"; for a
                // container titled "View1" the lookup name is "View1_seperator".
                ToolStripItem[] seperatorItems = tsMainToolbar.Items.Find(container.Title + "_seperator", true);
                if (seperatorItems != null && seperatorItems.Length >= 1)
                {
                    seperatorItems[0].BackgroundImage = m_SkinData.TopBannerSeperator;
                }
            }

            // The trailing dummy separator is reskinned when present and otherwise created and
            // appended once. This keeps repeated ApplySkin calls from adding duplicates to the end
            // of the toolbar.
            ToolStripItem[] tsSeperatorItems = tsMainToolbar.Items.Find("stMainDummySeparator", true);
            if (tsSeperatorItems != null && tsSeperatorItems.Length > 0)
            {
                tsSeperatorItems[0].BackgroundImage = m_SkinData.TopBannerSeperator;
            }
            else
            {
                ToolStripLabel tsLabel = MakeSkinSeperator("stMainDummySeparator");
                tsMainToolbar.Items.Add(tsLabel);
			}

            // The alert form receives the whole SkinData rather than individual colours.
            m_EventAlertForm.ApplySkin(m_SkinData);
        }

        /// <summary>
        /// Builds a separator out of a label: AutoSize is off so the fixed 2x44 size holds, and the
        /// stretched background image is all that is drawn. The Name is what ApplySkin's Find uses
        /// to locate it later.
        /// </summary>
        private ToolStripLabel MakeSkinSeperator(string name)
        {
            ToolStripLabel tsSeperator = new ToolStripLabel();
            tsSeperator.AutoSize = false;
            tsSeperator.BackgroundImage = m_SkinData.TopBannerSeperator;
            tsSeperator.Text = "";
            tsSeperator.BackgroundImageLayout = ImageLayout.Stretch;
            tsSeperator.Size = new Size(2, 44);
            tsSeperator.Name = name;

            return tsSeperator;
        }

        /// <summary>
        /// Returns the live instance rather than a copy, so callers see theme changes from later
        /// ApplySkin calls.
        /// </summary>
        public SkinData GetSkinData()
        {
            return m_SkinData;
        }
    }
}
