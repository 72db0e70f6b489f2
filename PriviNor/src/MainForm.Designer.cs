namespace PriviNor
{
    public partial class MainForm
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tsMainToolbar = new System.Windows.Forms.ToolStrip();
            this.tsMainLoginInfo = new System.Windows.Forms.ToolStripButton();
            this.tsMainLoginInfoSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.tsMainLogo = new System.Windows.Forms.ToolStripLabel();
            this.tsMainServerSetup = new System.Windows.Forms.ToolStripButton();
            this.tsMainRemoteSearch = new System.Windows.Forms.ToolStripButton();
            this.tsMainLogViewer = new System.Windows.Forms.ToolStripButton();
            this.tsMainFullScreen = new System.Windows.Forms.ToolStripButton();
            this.tsMainAutoSwitch = new System.Windows.Forms.ToolStripButton();
            this.tsMainProfile = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMainProfileSave = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainProfileNew = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainProfileLoad = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainProfileEmpty = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainProfileEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMainProfileSwitchUser = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainProfileChangePassword = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainSaveProfile = new System.Windows.Forms.ToolStripSplitButton();
            this.tsMainProfileSave__ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainProfileNew__ = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.tsMainProfileEdit__ = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainAbout = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsMainAboutSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainAboutAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.ssMainStatus = new System.Windows.Forms.StatusStrip();
            this.stStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.stSeperator5 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stServerStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.stSeperator4 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stProfileLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.stSeperator3 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stLoginLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.stSeperator2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stCpuLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.stSeperator1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.stDateTimeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.scMainSplit = new System.Windows.Forms.SplitContainer();
            this.cePtzPresetPanel = new TelveTia.CollapseExpandPanel();
            this.ceGroupPanel = new TelveTia.CollapseExpandPanel();
            this.dtByGroup = new TelveTia.DeviceTreeView();
            this.cePtzPanel = new TelveTia.CollapseExpandPanel();
            this.ceDevicePanel = new TelveTia.CollapseExpandPanel();
            this.tblDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
            this.dtBySite = new TelveTia.DeviceTreeView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btClear = new System.Windows.Forms.Button();
            this.btNext = new System.Windows.Forms.Button();
            this.txtSearch = new System.Windows.Forms.TextBox();
            this.btSearch = new System.Windows.Forms.Button();
            this.btSort = new System.Windows.Forms.Button();
            this.flLeftSplit = new TelveTia.HorizontalTabControl(this.components);
            this.scRightSplit = new System.Windows.Forms.SplitContainer();
            this.tabView = new TelveTia.TabControlExEx(this.components);
            this.tpViewNew = new System.Windows.Forms.TabPage();
            this.pnSelectSplit = new ucSelectSplit();
            this.cbTerminalID = new System.Windows.Forms.ComboBox();
            this.lblTerminalID = new System.Windows.Forms.Label();
            this.btSetting = new System.Windows.Forms.Button();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.lblType = new System.Windows.Forms.Label();
            this.btApply = new System.Windows.Forms.Button();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblTemplate = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.tabEvent = new TelveTia.TabControlExEx(this.components);
            this.tpEventDefault = new System.Windows.Forms.TabPage();
            this.listEvent = new TelveTia.ListViewEx();
            this.chID = new System.Windows.Forms.ColumnHeader();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chSite = new System.Windows.Forms.ColumnHeader();
            this.chDevice = new System.Windows.Forms.ColumnHeader();
            this.chEvent = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chCode = new System.Windows.Forms.ColumnHeader();
            this.chDetail = new System.Windows.Forms.ColumnHeader();
            this.tpEventSearch = new System.Windows.Forms.TabPage();
            this.eventSearchPanel1 = new EventSearchPanel();
            this.mnCamera = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnitemCameraRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemCameraSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.mnSite = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnitemSiteOpenSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteOpenSearch = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteRefreshDevices = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteDisbaleEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteCriticalEvents = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteReboot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemSiteSynchTime = new System.Windows.Forms.ToolStripMenuItem();
            this.mnOutput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnitemOutputOn = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemOutputOff = new System.Windows.Forms.ToolStripMenuItem();
            this.tmCheckDisconnect = new System.Windows.Forms.Timer(this.components);
            this.tmCheckStreamHost = new System.Windows.Forms.Timer(this.components);
            this.ttMain = new System.Windows.Forms.ToolTip(this.components);
            this.tmAutoSwitch = new System.Windows.Forms.Timer(this.components);
            this.mnGroup = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnitemGroupNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemGroupRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemGroupDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.tsLicenseWarning = new System.Windows.Forms.ToolStrip();
            this.tsLicenseWarningLabel = new System.Windows.Forms.ToolStripLabel();
            this.btCloseLicenseWarning = new System.Windows.Forms.ToolStripButton();
            this.mnInput = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnitemInputRename = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemOutputRename = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMainToolbar.SuspendLayout();
            this.ssMainStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scMainSplit)).BeginInit();
            this.scMainSplit.Panel1.SuspendLayout();
            this.scMainSplit.Panel2.SuspendLayout();
            this.scMainSplit.SuspendLayout();
            this.ceGroupPanel.ContantsPanel.SuspendLayout();
            this.ceDevicePanel.ContantsPanel.SuspendLayout();
            this.tblDeviceLayout.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.scRightSplit)).BeginInit();
            this.scRightSplit.Panel1.SuspendLayout();
            this.scRightSplit.Panel2.SuspendLayout();
            this.scRightSplit.SuspendLayout();
            this.tabView.SuspendLayout();
            this.tpViewNew.SuspendLayout();
            this.tabEvent.SuspendLayout();
            this.tpEventDefault.SuspendLayout();
            this.tpEventSearch.SuspendLayout();
            this.mnCamera.SuspendLayout();
            this.mnSite.SuspendLayout();
            this.mnOutput.SuspendLayout();
            this.mnGroup.SuspendLayout();
            this.tsLicenseWarning.SuspendLayout();
            this.mnInput.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMainToolbar
            // 
            this.tsMainToolbar.AutoSize = false;
            this.tsMainToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMainToolbar.ImageScalingSize = new System.Drawing.Size(48, 48);
            this.tsMainToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMainLoginInfo,
            this.tsMainLoginInfoSeperator,
            this.tsMainLogo,
            this.tsMainServerSetup,
            this.tsMainRemoteSearch,
            this.tsMainLogViewer,
            this.tsMainFullScreen,
            this.tsMainAutoSwitch,
            this.tsMainProfile,
            this.tsMainSaveProfile,
            this.tsMainAbout});
            this.tsMainToolbar.Location = new System.Drawing.Point(0, 0);
            this.tsMainToolbar.Name = "tsMainToolbar";
            this.tsMainToolbar.Size = new System.Drawing.Size(1119, 55);
            this.tsMainToolbar.TabIndex = 0;
            this.tsMainToolbar.Text = "toolStrip1";
            this.tsMainToolbar.ItemAdded += new System.Windows.Forms.ToolStripItemEventHandler(this.tsMainToolbar_ItemAdded);
            this.tsMainToolbar.ItemRemoved += new System.Windows.Forms.ToolStripItemEventHandler(this.tsMainToolbar_ItemRemoved);
            // 
            // tsMainLoginInfo
            // 
            this.tsMainLoginInfo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsMainLoginInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainLoginInfo.Name = "tsMainLoginInfo";
            this.tsMainLoginInfo.Size = new System.Drawing.Size(65, 52);
            this.tsMainLoginInfo.Text = "Login Info";
            this.tsMainLoginInfo.Visible = false;
            this.tsMainLoginInfo.Click += new System.EventHandler(this.tsMainLoginInfo_Click);
            // 
            // tsMainLoginInfoSeperator
            // 
            this.tsMainLoginInfoSeperator.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsMainLoginInfoSeperator.Name = "tsMainLoginInfoSeperator";
            this.tsMainLoginInfoSeperator.Size = new System.Drawing.Size(6, 55);
            this.tsMainLoginInfoSeperator.Visible = false;
            // 
            // tsMainLogo
            // 
            this.tsMainLogo.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsMainLogo.AutoSize = false;
            this.tsMainLogo.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tsMainLogo.Name = "tsMainLogo";
            this.tsMainLogo.Size = new System.Drawing.Size(225, 45);
            this.tsMainLogo.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            // 
            // tsMainServerSetup
            // 
            this.tsMainServerSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainServerSetup.Image = ((System.Drawing.Image)(resources.GetObject("tsMainServerSetup.Image")));
            this.tsMainServerSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainServerSetup.Name = "tsMainServerSetup";
            this.tsMainServerSetup.Size = new System.Drawing.Size(52, 52);
            this.tsMainServerSetup.Text = "Server setup";
            this.tsMainServerSetup.Click += new System.EventHandler(this.tsMainServerSetup_Click);
            // 
            // tsMainRemoteSearch
            // 
            this.tsMainRemoteSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainRemoteSearch.Image = ((System.Drawing.Image)(resources.GetObject("tsMainRemoteSearch.Image")));
            this.tsMainRemoteSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainRemoteSearch.Name = "tsMainRemoteSearch";
            this.tsMainRemoteSearch.Size = new System.Drawing.Size(52, 52);
            this.tsMainRemoteSearch.Text = "toolStripButton1";
            this.tsMainRemoteSearch.Click += new System.EventHandler(this.tsMainRemoteSearch_Click);
            // 
            // tsMainLogViewer
            // 
            this.tsMainLogViewer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainLogViewer.Image = ((System.Drawing.Image)(resources.GetObject("tsMainLogViewer.Image")));
            this.tsMainLogViewer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainLogViewer.Name = "tsMainLogViewer";
            this.tsMainLogViewer.Size = new System.Drawing.Size(52, 52);
            this.tsMainLogViewer.Text = "toolStripButton1";
            this.tsMainLogViewer.Click += new System.EventHandler(this.tsMainLogViewer_Click);
            // 
            // tsMainFullScreen
            // 
            this.tsMainFullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainFullScreen.Image = ((System.Drawing.Image)(resources.GetObject("tsMainFullScreen.Image")));
            this.tsMainFullScreen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainFullScreen.Name = "tsMainFullScreen";
            this.tsMainFullScreen.Size = new System.Drawing.Size(52, 52);
            this.tsMainFullScreen.Text = "toolStripButton2";
            this.tsMainFullScreen.Click += new System.EventHandler(this.tsMainFullScreen_Click);
            // 
            // tsMainAutoSwitch
            // 
            this.tsMainAutoSwitch.CheckOnClick = true;
            this.tsMainAutoSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainAutoSwitch.Image = ((System.Drawing.Image)(resources.GetObject("tsMainAutoSwitch.Image")));
            this.tsMainAutoSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainAutoSwitch.Name = "tsMainAutoSwitch";
            this.tsMainAutoSwitch.Size = new System.Drawing.Size(52, 52);
            this.tsMainAutoSwitch.Text = "toolStripButton1";
            this.tsMainAutoSwitch.CheckedChanged += new System.EventHandler(this.tsMainAutoSwitch_CheckedChanged);
            // 
            // tsMainProfile
            // 
            this.tsMainProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainProfile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMainProfileSave,
            this.tsMainProfileNew,
            this.tsMainProfileLoad,
            this.tsMainProfileEdit,
            this.toolStripSeparator1,
            this.tsMainProfileSwitchUser,
            this.tsMainProfileChangePassword});
            this.tsMainProfile.Image = ((System.Drawing.Image)(resources.GetObject("tsMainProfile.Image")));
            this.tsMainProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainProfile.Name = "tsMainProfile";
            this.tsMainProfile.Size = new System.Drawing.Size(61, 52);
            this.tsMainProfile.Text = "Edit ...";
            // 
            // tsMainProfileSave
            // 
            this.tsMainProfileSave.Name = "tsMainProfileSave";
            this.tsMainProfileSave.Size = new System.Drawing.Size(135, 22);
            this.tsMainProfileSave.Text = "Save";
            this.tsMainProfileSave.Click += new System.EventHandler(this.tsMainProfileSave_Click);
            // 
            // tsMainProfileNew
            // 
            this.tsMainProfileNew.Name = "tsMainProfileNew";
            this.tsMainProfileNew.Size = new System.Drawing.Size(135, 22);
            this.tsMainProfileNew.Text = "Save new ...";
            this.tsMainProfileNew.Click += new System.EventHandler(this.tsMainProfileNew_Click);
            // 
            // tsMainProfileLoad
            // 
            this.tsMainProfileLoad.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMainProfileEmpty});
            this.tsMainProfileLoad.Name = "tsMainProfileLoad";
            this.tsMainProfileLoad.Size = new System.Drawing.Size(135, 22);
            this.tsMainProfileLoad.Text = "Load ...";
            this.tsMainProfileLoad.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.tsMainProfileLoad_DropDownItemClicked);
            // 
            // tsMainProfileEmpty
            // 
            this.tsMainProfileEmpty.Enabled = false;
            this.tsMainProfileEmpty.Name = "tsMainProfileEmpty";
            this.tsMainProfileEmpty.Size = new System.Drawing.Size(116, 22);
            this.tsMainProfileEmpty.Text = "[Empty]";
            // 
            // tsMainProfileEdit
            // 
            this.tsMainProfileEdit.Name = "tsMainProfileEdit";
            this.tsMainProfileEdit.Size = new System.Drawing.Size(135, 22);
            this.tsMainProfileEdit.Text = "Edit ...";
            this.tsMainProfileEdit.Click += new System.EventHandler(this.tsMainProfileEdit_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(132, 6);
            // 
            // tsMainProfileSwitchUser
            // 
            this.tsMainProfileSwitchUser.Name = "tsMainProfileSwitchUser";
            this.tsMainProfileSwitchUser.Size = new System.Drawing.Size(135, 22);
            this.tsMainProfileSwitchUser.Text = "Switch";
            this.tsMainProfileSwitchUser.Click += new System.EventHandler(this.tsMainProfileSwitchUser_Click);
            // 
            // tsMainProfileChangePassword
            // 
            this.tsMainProfileChangePassword.Name = "tsMainProfileChangePassword";
            this.tsMainProfileChangePassword.Size = new System.Drawing.Size(135, 22);
            this.tsMainProfileChangePassword.Text = "Change";
            this.tsMainProfileChangePassword.Visible = false;
            this.tsMainProfileChangePassword.Click += new System.EventHandler(this.tsMainProfileChangePassword_Click);
            // 
            // tsMainSaveProfile
            // 
            this.tsMainSaveProfile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainSaveProfile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMainProfileSave__,
            this.tsMainProfileNew__,
            this.toolStripSeparator4,
            this.tsMainProfileEdit__});
            this.tsMainSaveProfile.Image = ((System.Drawing.Image)(resources.GetObject("tsMainSaveProfile.Image")));
            this.tsMainSaveProfile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainSaveProfile.Name = "tsMainSaveProfile";
            this.tsMainSaveProfile.Size = new System.Drawing.Size(64, 52);
            this.tsMainSaveProfile.Text = "toolStripDropDownButton2";
            this.tsMainSaveProfile.Visible = false;
            // 
            // tsMainProfileSave__
            // 
            this.tsMainProfileSave__.Name = "tsMainProfileSave__";
            this.tsMainProfileSave__.Size = new System.Drawing.Size(151, 22);
            this.tsMainProfileSave__.Text = "Save";
            // 
            // tsMainProfileNew__
            // 
            this.tsMainProfileNew__.Name = "tsMainProfileNew__";
            this.tsMainProfileNew__.Size = new System.Drawing.Size(151, 22);
            this.tsMainProfileNew__.Text = "Save new ...";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(148, 6);
            // 
            // tsMainProfileEdit__
            // 
            this.tsMainProfileEdit__.Name = "tsMainProfileEdit__";
            this.tsMainProfileEdit__.Size = new System.Drawing.Size(151, 22);
            this.tsMainProfileEdit__.Text = "Edit Profiles ... ";
            // 
            // tsMainAbout
            // 
            this.tsMainAbout.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsMainAbout.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsMainAboutSetting,
            this.tsMainAboutAbout});
            this.tsMainAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsMainAbout.Image")));
            this.tsMainAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsMainAbout.Name = "tsMainAbout";
            this.tsMainAbout.Size = new System.Drawing.Size(61, 52);
            this.tsMainAbout.Text = "toolStripButton1";
            // 
            // tsMainAboutSetting
            // 
            this.tsMainAboutSetting.Name = "tsMainAboutSetting";
            this.tsMainAboutSetting.Size = new System.Drawing.Size(180, 22);
            this.tsMainAboutSetting.Text = "toolStripMenuItem1";
            this.tsMainAboutSetting.Click += new System.EventHandler(this.tsMainAboutSetting_Click);
            // 
            // tsMainAboutAbout
            // 
            this.tsMainAboutAbout.Name = "tsMainAboutAbout";
            this.tsMainAboutAbout.Size = new System.Drawing.Size(180, 22);
            this.tsMainAboutAbout.Text = "toolStripMenuItem2";
            this.tsMainAboutAbout.Click += new System.EventHandler(this.tsMainAboutAbout_Click);
            // 
            // ssMainStatus
            // 
            this.ssMainStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.stStatusLabel,
            this.stSeperator5,
            this.stServerStatus,
            this.stSeperator4,
            this.stProfileLabel,
            this.stSeperator3,
            this.stLoginLabel,
            this.stSeperator2,
            this.stCpuLabel,
            this.stSeperator1,
            this.stDateTimeLabel});
            this.ssMainStatus.Location = new System.Drawing.Point(0, 608);
            this.ssMainStatus.Name = "ssMainStatus";
            this.ssMainStatus.ShowItemToolTips = true;
            this.ssMainStatus.Size = new System.Drawing.Size(1119, 22);
            this.ssMainStatus.TabIndex = 1;
            this.ssMainStatus.Text = "statusStrip1";
            // 
            // stStatusLabel
            // 
            this.stStatusLabel.Name = "stStatusLabel";
            this.stStatusLabel.Size = new System.Drawing.Size(785, 17);
            this.stStatusLabel.Spring = true;
            this.stStatusLabel.Text = "Ready";
            this.stStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // stSeperator5
            // 
            this.stSeperator5.AutoSize = false;
            this.stSeperator5.Name = "stSeperator5";
            this.stSeperator5.Size = new System.Drawing.Size(26, 17);
            this.stSeperator5.Text = "SP5";
            // 
            // stServerStatus
            // 
            this.stServerStatus.Name = "stServerStatus";
            this.stServerStatus.Size = new System.Drawing.Size(39, 17);
            this.stServerStatus.Text = "Server";
            this.stServerStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            // 
            // stSeperator4
            // 
            this.stSeperator4.AutoSize = false;
            this.stSeperator4.Name = "stSeperator4";
            this.stSeperator4.Size = new System.Drawing.Size(26, 17);
            this.stSeperator4.Text = "SP4";
            // 
            // stProfileLabel
            // 
            this.stProfileLabel.DoubleClickEnabled = true;
            this.stProfileLabel.Name = "stProfileLabel";
            this.stProfileLabel.Size = new System.Drawing.Size(41, 17);
            this.stProfileLabel.Text = "Profile";
            this.stProfileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.stProfileLabel.DoubleClick += new System.EventHandler(this.stProfileLabel_DoubleClick);
            // 
            // stSeperator3
            // 
            this.stSeperator3.AutoSize = false;
            this.stSeperator3.Name = "stSeperator3";
            this.stSeperator3.Size = new System.Drawing.Size(26, 17);
            this.stSeperator3.Text = "SP3";
            // 
            // stLoginLabel
            // 
            this.stLoginLabel.DoubleClickEnabled = true;
            this.stLoginLabel.Name = "stLoginLabel";
            this.stLoginLabel.Size = new System.Drawing.Size(37, 17);
            this.stLoginLabel.Text = "Login";
            this.stLoginLabel.DoubleClick += new System.EventHandler(this.stLoginLabel_DoubleClick);
            // 
            // stSeperator2
            // 
            this.stSeperator2.AutoSize = false;
            this.stSeperator2.Name = "stSeperator2";
            this.stSeperator2.Size = new System.Drawing.Size(26, 17);
            this.stSeperator2.Text = "SP2";
            // 
            // stCpuLabel
            // 
            this.stCpuLabel.Name = "stCpuLabel";
            this.stCpuLabel.Size = new System.Drawing.Size(38, 17);
            this.stCpuLabel.Text = "0.00%";
            // 
            // stSeperator1
            // 
            this.stSeperator1.AutoSize = false;
            this.stSeperator1.Name = "stSeperator1";
            this.stSeperator1.Size = new System.Drawing.Size(26, 17);
            this.stSeperator1.Text = "SP1";
            // 
            // stDateTimeLabel
            // 
            this.stDateTimeLabel.Name = "stDateTimeLabel";
            this.stDateTimeLabel.Size = new System.Drawing.Size(34, 17);
            this.stDateTimeLabel.Text = "00:00";
            // 
            // scMainSplit
            // 
            this.scMainSplit.BackColor = System.Drawing.SystemColors.Control;
            this.scMainSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMainSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scMainSplit.IsSplitterFixed = true;
            this.scMainSplit.Location = new System.Drawing.Point(0, 55);
            this.scMainSplit.Name = "scMainSplit";
            // 
            // scMainSplit.Panel1
            // 
            this.scMainSplit.Panel1.Controls.Add(this.cePtzPresetPanel);
            this.scMainSplit.Panel1.Controls.Add(this.ceGroupPanel);
            this.scMainSplit.Panel1.Controls.Add(this.cePtzPanel);
            this.scMainSplit.Panel1.Controls.Add(this.ceDevicePanel);
            this.scMainSplit.Panel1.Controls.Add(this.flLeftSplit);
            this.scMainSplit.Panel1MinSize = 250;
            // 
            // scMainSplit.Panel2
            // 
            this.scMainSplit.Panel2.BackColor = System.Drawing.SystemColors.ControlLight;
            this.scMainSplit.Panel2.Controls.Add(this.scRightSplit);
            this.scMainSplit.Size = new System.Drawing.Size(1119, 553);
            this.scMainSplit.SplitterDistance = 250;
            this.scMainSplit.SplitterWidth = 3;
            this.scMainSplit.TabIndex = 2;
            this.scMainSplit.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.scMainSplit_SplitterMoved);
            this.scMainSplit.SizeChanged += new System.EventHandler(this.scMainSplit_SizeChanged);
            // 
            // cePtzPresetPanel
            // 
            this.cePtzPresetPanel.AnimateEffect = false;
            this.cePtzPresetPanel.Exclusive = false;
            this.cePtzPresetPanel.FixedHeight = 0;
            this.cePtzPresetPanel.IsExpanded = true;
            this.cePtzPresetPanel.Location = new System.Drawing.Point(3, 325);
            this.cePtzPresetPanel.MaxHeight = 307;
            this.cePtzPresetPanel.MinHeight = 25;
            this.cePtzPresetPanel.Name = "cePtzPresetPanel";
            this.cePtzPresetPanel.Size = new System.Drawing.Size(198, 222);
            this.cePtzPresetPanel.TabIndex = 8;
            this.cePtzPresetPanel.Title = "Ptz preset";
            this.cePtzPresetPanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.cePtzPresetPanel.TitleBorderSize = 1;
            this.cePtzPresetPanel.TitleFontBold = false;
            // 
            // ceGroupPanel
            // 
            this.ceGroupPanel.AnimateEffect = false;
            // 
            // ceGroupPanel.ContantsPanel
            // 
            this.ceGroupPanel.ContantsPanel.Controls.Add(this.dtByGroup);
            this.ceGroupPanel.Exclusive = false;
            this.ceGroupPanel.FixedHeight = 0;
            this.ceGroupPanel.IsExpanded = true;
            this.ceGroupPanel.Location = new System.Drawing.Point(12, 304);
            this.ceGroupPanel.MaxHeight = 0;
            this.ceGroupPanel.MinHeight = 25;
            this.ceGroupPanel.Name = "ceGroupPanel";
            this.ceGroupPanel.Size = new System.Drawing.Size(221, 154);
            this.ceGroupPanel.TabIndex = 7;
            this.ceGroupPanel.Title = "Group";
            this.ceGroupPanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.ceGroupPanel.TitleBorderSize = 1;
            this.ceGroupPanel.TitleFontBold = false;
            // 
            // dtByGroup
            // 
            this.dtByGroup.AlarmInOffForeColor = System.Drawing.Color.Black;
            this.dtByGroup.AlarmInOnForeColor = System.Drawing.Color.Red;
            this.dtByGroup.BlinkForeColor = System.Drawing.Color.Red;
            this.dtByGroup.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtByGroup.CheckBoxes = false;
            this.dtByGroup.DefaultAlarmTitle = "IO Devices";
            this.dtByGroup.DefaultCameraPrefix = "Cam";
            this.dtByGroup.DefaultInputPrefix = "Input";
            this.dtByGroup.DefaultOutputPrefix = "Output";
            this.dtByGroup.DisabledCameraForeColor = System.Drawing.Color.LightGray;
            this.dtByGroup.DisabledEventsSiteBackColor = System.Drawing.Color.Aqua;
            this.dtByGroup.DisabledEventsSiteForeColor = System.Drawing.Color.Gray;
            this.dtByGroup.DisabledSiteForeColor = System.Drawing.Color.Red;
            this.dtByGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtByGroup.DragMode = TelveTia.DeviceTreeView.ENUM_DRAGMODE.NODE;
            this.dtByGroup.DynamicLoad = false;
            this.dtByGroup.EnabledCameraForeColor = System.Drawing.Color.Black;
            this.dtByGroup.EnabledDragCamera = true;
            this.dtByGroup.EnabledDragIODevices = false;
            this.dtByGroup.EnabledDragSite = true;
            this.dtByGroup.EnabledLabelEdit = false;
            this.dtByGroup.EnabledMultiSelection = true;
            this.dtByGroup.EnabledSiteBackColor = System.Drawing.Color.White;
            this.dtByGroup.EnabledSiteForeColor = System.Drawing.Color.Blue;
            this.dtByGroup.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtByGroup.HideSelection = false;
            this.dtByGroup.Location = new System.Drawing.Point(0, 0);
            this.dtByGroup.Margin = new System.Windows.Forms.Padding(4);
            this.dtByGroup.MaxCheckSelection = 0;
            this.dtByGroup.MouseRightSelect = false;
            this.dtByGroup.Name = "dtByGroup";
            this.dtByGroup.SelectedForeColor = System.Drawing.Color.LimeGreen;
            this.dtByGroup.ShowDeviceType = false;
            this.dtByGroup.ShowParentName = false;
            this.dtByGroup.Size = new System.Drawing.Size(221, 125);
            this.dtByGroup.TabIndex = 0;
            this.dtByGroup.UseImageList = true;
            this.dtByGroup.VisibleAlarmDevices = false;
            this.dtByGroup.VisibleCameras = true;
            this.dtByGroup.TreeView_NodeClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dtByGroup_TreeView_NodeClick);
            this.dtByGroup.TreeView_BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.dtByGroup_TreeView_BeforeLabelEdit);
            this.dtByGroup.TreeView_AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.dtByGroup_TreeView_AfterLabelEdit);
            this.dtByGroup.TreeView_AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dtByGroup_TreeView_AfterSelect);
            // 
            // cePtzPanel
            // 
            this.cePtzPanel.AnimateEffect = false;
            this.cePtzPanel.Exclusive = false;
            this.cePtzPanel.FixedHeight = 0;
            this.cePtzPanel.IsExpanded = true;
            this.cePtzPanel.Location = new System.Drawing.Point(25, 272);
            this.cePtzPanel.MaxHeight = 307;
            this.cePtzPanel.MinHeight = 25;
            this.cePtzPanel.Name = "cePtzPanel";
            this.cePtzPanel.Size = new System.Drawing.Size(198, 222);
            this.cePtzPanel.TabIndex = 6;
            this.cePtzPanel.Title = "Ptz";
            this.cePtzPanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.cePtzPanel.TitleBorderSize = 1;
            this.cePtzPanel.TitleFontBold = false;
            // 
            // ceDevicePanel
            // 
            this.ceDevicePanel.AnimateEffect = false;
            // 
            // ceDevicePanel.ContantsPanel
            // 
            this.ceDevicePanel.ContantsPanel.Controls.Add(this.tblDeviceLayout);
            this.ceDevicePanel.Exclusive = false;
            this.ceDevicePanel.FixedHeight = 0;
            this.ceDevicePanel.IsExpanded = true;
            this.ceDevicePanel.Location = new System.Drawing.Point(22, 105);
            this.ceDevicePanel.MaxHeight = 307;
            this.ceDevicePanel.MinHeight = 25;
            this.ceDevicePanel.Name = "ceDevicePanel";
            this.ceDevicePanel.Size = new System.Drawing.Size(201, 143);
            this.ceDevicePanel.TabIndex = 5;
            this.ceDevicePanel.Title = "Device";
            this.ceDevicePanel.TitleBorderColor = System.Drawing.Color.Empty;
            this.ceDevicePanel.TitleBorderSize = 1;
            this.ceDevicePanel.TitleFontBold = false;
            // 
            // tblDeviceLayout
            // 
            this.tblDeviceLayout.ColumnCount = 1;
            this.tblDeviceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDeviceLayout.Controls.Add(this.dtBySite, 0, 0);
            this.tblDeviceLayout.Controls.Add(this.panel1, 0, 1);
            this.tblDeviceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDeviceLayout.Location = new System.Drawing.Point(0, 0);
            this.tblDeviceLayout.Margin = new System.Windows.Forms.Padding(0);
            this.tblDeviceLayout.Name = "tblDeviceLayout";
            this.tblDeviceLayout.RowCount = 2;
            this.tblDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tblDeviceLayout.Size = new System.Drawing.Size(201, 114);
            this.tblDeviceLayout.TabIndex = 5;
            // 
            // dtBySite
            // 
            this.dtBySite.AlarmInOffForeColor = System.Drawing.Color.Black;
            this.dtBySite.AlarmInOnForeColor = System.Drawing.Color.Red;
            this.dtBySite.BlinkForeColor = System.Drawing.Color.Red;
            this.dtBySite.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dtBySite.CheckBoxes = false;
            this.dtBySite.DefaultAlarmTitle = null;
            this.dtBySite.DefaultCameraPrefix = "Cam";
            this.dtBySite.DefaultInputPrefix = null;
            this.dtBySite.DefaultOutputPrefix = null;
            this.dtBySite.DisabledCameraForeColor = System.Drawing.Color.LightGray;
            this.dtBySite.DisabledEventsSiteBackColor = System.Drawing.Color.Aqua;
            this.dtBySite.DisabledEventsSiteForeColor = System.Drawing.Color.Gray;
            this.dtBySite.DisabledSiteForeColor = System.Drawing.Color.Red;
            this.dtBySite.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dtBySite.DragMode = TelveTia.DeviceTreeView.ENUM_DRAGMODE.NODE;
            this.dtBySite.DynamicLoad = false;
            this.dtBySite.EnabledCameraForeColor = System.Drawing.Color.Black;
            this.dtBySite.EnabledDragCamera = true;
            this.dtBySite.EnabledDragIODevices = false;
            this.dtBySite.EnabledDragSite = true;
            this.dtBySite.EnabledLabelEdit = true;
            this.dtBySite.EnabledMultiSelection = true;
            this.dtBySite.EnabledSiteBackColor = System.Drawing.Color.White;
            this.dtBySite.EnabledSiteForeColor = System.Drawing.Color.Blue;
            this.dtBySite.Font = new System.Drawing.Font("Calibri", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dtBySite.HideSelection = false;
            this.dtBySite.Location = new System.Drawing.Point(0, 0);
            this.dtBySite.Margin = new System.Windows.Forms.Padding(0);
            this.dtBySite.MaxCheckSelection = 0;
            this.dtBySite.MouseRightSelect = false;
            this.dtBySite.Name = "dtBySite";
            this.dtBySite.SelectedForeColor = System.Drawing.Color.LimeGreen;
            this.dtBySite.ShowDeviceType = false;
            this.dtBySite.ShowParentName = false;
            this.dtBySite.Size = new System.Drawing.Size(201, 91);
            this.dtBySite.TabIndex = 4;
            this.dtBySite.UseImageList = true;
            this.dtBySite.VisibleAlarmDevices = true;
            this.dtBySite.VisibleCameras = true;
            this.dtBySite.TreeView_NodeClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.dtBySite_TreeView_NodeClick);
            this.dtBySite.TreeView_BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.dtBySite_TreeView_BeforeLabelEdit);
            this.dtBySite.TreeView_AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.dtBySite_TreeView_AfterLabelEdit);
            this.dtBySite.TreeView_AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.dtBySite_TreeView_AfterSelect);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btClear);
            this.panel1.Controls.Add(this.btNext);
            this.panel1.Controls.Add(this.txtSearch);
            this.panel1.Controls.Add(this.btSearch);
            this.panel1.Controls.Add(this.btSort);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 91);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(201, 23);
            this.panel1.TabIndex = 5;
            this.panel1.SizeChanged += new System.EventHandler(this.panel1_SizeChanged);
            // 
            // btClear
            // 
            this.btClear.Location = new System.Drawing.Point(79, 1);
            this.btClear.Name = "btClear";
            this.btClear.Size = new System.Drawing.Size(40, 22);
            this.btClear.TabIndex = 5;
            this.btClear.Text = "Clear";
            this.btClear.UseVisualStyleBackColor = true;
            this.btClear.Visible = false;
            this.btClear.Click += new System.EventHandler(this.btClear_Click);
            // 
            // btNext
            // 
            this.btNext.Location = new System.Drawing.Point(125, -1);
            this.btNext.Name = "btNext";
            this.btNext.Size = new System.Drawing.Size(40, 22);
            this.btNext.TabIndex = 4;
            this.btNext.Text = "Next";
            this.btNext.UseVisualStyleBackColor = true;
            this.btNext.Visible = false;
            this.btNext.Click += new System.EventHandler(this.btNext_Click);
            // 
            // txtSearch
            // 
            this.txtSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSearch.Location = new System.Drawing.Point(0, 2);
            this.txtSearch.Margin = new System.Windows.Forms.Padding(1);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new System.Drawing.Size(69, 20);
            this.txtSearch.TabIndex = 3;
            // 
            // btSearch
            // 
            this.btSearch.Location = new System.Drawing.Point(79, 0);
            this.btSearch.Name = "btSearch";
            this.btSearch.Size = new System.Drawing.Size(80, 22);
            this.btSearch.TabIndex = 2;
            this.btSearch.Text = "Search";
            this.btSearch.UseVisualStyleBackColor = true;
            this.btSearch.Click += new System.EventHandler(this.btSearch_Click);
            // 
            // btSort
            // 
            this.btSort.Location = new System.Drawing.Point(158, -1);
            this.btSort.Name = "btSort";
            this.btSort.Size = new System.Drawing.Size(40, 22);
            this.btSort.TabIndex = 1;
            this.btSort.Text = "Sort";
            this.btSort.UseVisualStyleBackColor = true;
            this.btSort.Click += new System.EventHandler(this.btSort_Click);
            // 
            // flLeftSplit
            // 
            this.flLeftSplit.Location = new System.Drawing.Point(25, 26);
            this.flLeftSplit.Name = "flLeftSplit";
            this.flLeftSplit.Size = new System.Drawing.Size(139, 108);
            this.flLeftSplit.TabIndex = 1;
            this.flLeftSplit.SizeChanged += new System.EventHandler(this.flLeftSplit_SizeChanged);
            // 
            // scRightSplit
            // 
            this.scRightSplit.BackColor = System.Drawing.SystemColors.Control;
            this.scRightSplit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scRightSplit.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.scRightSplit.Location = new System.Drawing.Point(0, 0);
            this.scRightSplit.Name = "scRightSplit";
            this.scRightSplit.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // scRightSplit.Panel1
            // 
            this.scRightSplit.Panel1.BackColor = System.Drawing.SystemColors.Control;
            this.scRightSplit.Panel1.Controls.Add(this.tabView);
            // 
            // scRightSplit.Panel2
            // 
            this.scRightSplit.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.scRightSplit.Panel2.Controls.Add(this.tabEvent);
            this.scRightSplit.Panel2MinSize = 22;
            this.scRightSplit.Size = new System.Drawing.Size(866, 553);
            this.scRightSplit.SplitterDistance = 525;
            this.scRightSplit.SplitterWidth = 3;
            this.scRightSplit.TabIndex = 0;
            // 
            // tabView
            // 
            this.tabView.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabView.Controls.Add(this.tpViewNew);
            this.tabView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabView.Location = new System.Drawing.Point(0, 0);
            this.tabView.Name = "tabView";
            this.tabView.SelectedIndex = 0;
            this.tabView.Size = new System.Drawing.Size(866, 525);
            this.tabView.TabIndex = 0;
            this.tabView.TabVisible = true;
            this.tabView.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabView_Selected);
            this.tabView.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tabView_ControlAdded);
            this.tabView.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tabView_ControlRemoved);
            // 
            // tpViewNew
            // 
            this.tpViewNew.Controls.Add(this.pnSelectSplit);
            this.tpViewNew.Controls.Add(this.cbTerminalID);
            this.tpViewNew.Controls.Add(this.lblTerminalID);
            this.tpViewNew.Controls.Add(this.btSetting);
            this.tpViewNew.Controls.Add(this.cbType);
            this.tpViewNew.Controls.Add(this.lblType);
            this.tpViewNew.Controls.Add(this.btApply);
            this.tpViewNew.Controls.Add(this.txtTitle);
            this.tpViewNew.Controls.Add(this.lblTemplate);
            this.tpViewNew.Controls.Add(this.lblTitle);
            this.tpViewNew.Location = new System.Drawing.Point(4, 26);
            this.tpViewNew.Name = "tpViewNew";
            this.tpViewNew.Padding = new System.Windows.Forms.Padding(3);
            this.tpViewNew.Size = new System.Drawing.Size(858, 495);
            this.tpViewNew.TabIndex = 1;
            this.tpViewNew.UseVisualStyleBackColor = true;
            // 
            // pnSelectSplit
            // 
            this.pnSelectSplit.Location = new System.Drawing.Point(160, 95);
            this.pnSelectSplit.Name = "pnSelectSplit";
            this.pnSelectSplit.SelectedIndex = 0;
            this.pnSelectSplit.Size = new System.Drawing.Size(361, 127);
            this.pnSelectSplit.TabIndex = 10;
            // 
            // cbTerminalID
            // 
            this.cbTerminalID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTerminalID.FormattingEnabled = true;
            this.cbTerminalID.Location = new System.Drawing.Point(160, 291);
            this.cbTerminalID.Name = "cbTerminalID";
            this.cbTerminalID.Size = new System.Drawing.Size(121, 21);
            this.cbTerminalID.TabIndex = 9;
            this.cbTerminalID.Visible = false;
            // 
            // lblTerminalID
            // 
            this.lblTerminalID.AutoSize = true;
            this.lblTerminalID.Location = new System.Drawing.Point(27, 299);
            this.lblTerminalID.Name = "lblTerminalID";
            this.lblTerminalID.Size = new System.Drawing.Size(35, 13);
            this.lblTerminalID.TabIndex = 8;
            this.lblTerminalID.Text = "label1";
            this.lblTerminalID.Visible = false;
            // 
            // btSetting
            // 
            this.btSetting.Enabled = false;
            this.btSetting.ForeColor = System.Drawing.Color.Black;
            this.btSetting.Location = new System.Drawing.Point(288, 258);
            this.btSetting.Name = "btSetting";
            this.btSetting.Size = new System.Drawing.Size(75, 23);
            this.btSetting.TabIndex = 7;
            this.btSetting.Text = "Button";
            this.btSetting.UseVisualStyleBackColor = true;
            this.btSetting.Visible = false;
            this.btSetting.Click += new System.EventHandler(this.btSetting_Click);
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.FormattingEnabled = true;
            this.cbType.Location = new System.Drawing.Point(160, 259);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(121, 21);
            this.cbType.TabIndex = 6;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Location = new System.Drawing.Point(27, 259);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(35, 13);
            this.lblType.TabIndex = 5;
            this.lblType.Text = "label1";
            // 
            // btApply
            // 
            this.btApply.ForeColor = System.Drawing.Color.Black;
            this.btApply.Location = new System.Drawing.Point(160, 327);
            this.btApply.Name = "btApply";
            this.btApply.Size = new System.Drawing.Size(75, 23);
            this.btApply.TabIndex = 4;
            this.btApply.Text = "Apply";
            this.btApply.UseVisualStyleBackColor = true;
            this.btApply.Click += new System.EventHandler(this.btApply_Click);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(160, 26);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(361, 20);
            this.txtTitle.TabIndex = 2;
            // 
            // lblTemplate
            // 
            this.lblTemplate.AutoSize = true;
            this.lblTemplate.Location = new System.Drawing.Point(27, 95);
            this.lblTemplate.Name = "lblTemplate";
            this.lblTemplate.Size = new System.Drawing.Size(90, 13);
            this.lblTemplate.TabIndex = 1;
            this.lblTemplate.Text = "Choose Template";
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new System.Drawing.Point(27, 26);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(27, 13);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.Text = "Title";
            // 
            // tabEvent
            // 
            this.tabEvent.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabEvent.Controls.Add(this.tpEventDefault);
            this.tabEvent.Controls.Add(this.tpEventSearch);
            this.tabEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabEvent.Location = new System.Drawing.Point(0, 0);
            this.tabEvent.Name = "tabEvent";
            this.tabEvent.SelectedIndex = 0;
            this.tabEvent.Size = new System.Drawing.Size(866, 25);
            this.tabEvent.TabIndex = 0;
            this.tabEvent.TabVisible = true;
            // 
            // tpEventDefault
            // 
            this.tpEventDefault.Controls.Add(this.listEvent);
            this.tpEventDefault.Location = new System.Drawing.Point(4, 26);
            this.tpEventDefault.Name = "tpEventDefault";
            this.tpEventDefault.Padding = new System.Windows.Forms.Padding(3);
            this.tpEventDefault.Size = new System.Drawing.Size(858, 0);
            this.tpEventDefault.TabIndex = 0;
            this.tpEventDefault.UseVisualStyleBackColor = true;
            // 
            // listEvent
            // 
            this.listEvent.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chID,
            this.chTime,
            this.chSite,
            this.chDevice,
            this.chEvent,
            this.chStatus,
            this.chCode,
            this.chDetail});
            this.listEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listEvent.FullRowSelect = true;
            this.listEvent.GridLines = true;
            this.listEvent.Location = new System.Drawing.Point(3, 3);
            this.listEvent.Name = "listEvent";
            this.listEvent.Size = new System.Drawing.Size(852, 0);
            this.listEvent.TabIndex = 0;
            this.listEvent.UseCompatibleStateImageBehavior = false;
            this.listEvent.View = System.Windows.Forms.View.Details;
            this.listEvent.SelectedIndexChanged += new System.EventHandler(this.listEvent_SelectedIndexChanged);
            this.listEvent.SizeChanged += new System.EventHandler(this.listEvent_SizeChanged);
            this.listEvent.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listEvent_MouseDoubleClick);
            // 
            // chID
            // 
            this.chID.Text = "No.";
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            // 
            // chSite
            // 
            this.chSite.Text = "Site";
            // 
            // chDevice
            // 
            this.chDevice.Text = "Device";
            // 
            // chEvent
            // 
            this.chEvent.Text = "Event";
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            // 
            // chCode
            // 
            this.chCode.Text = "Value";
            // 
            // tpEventSearch
            // 
            this.tpEventSearch.Controls.Add(this.eventSearchPanel1);
            this.tpEventSearch.Location = new System.Drawing.Point(4, 26);
            this.tpEventSearch.Name = "tpEventSearch";
            this.tpEventSearch.Padding = new System.Windows.Forms.Padding(3);
            this.tpEventSearch.Size = new System.Drawing.Size(858, 0);
            this.tpEventSearch.TabIndex = 1;
            this.tpEventSearch.Text = "tabPage1";
            this.tpEventSearch.UseVisualStyleBackColor = true;
            // 
            // eventSearchPanel1
            // 
            this.eventSearchPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eventSearchPanel1.Location = new System.Drawing.Point(3, 3);
            this.eventSearchPanel1.Name = "eventSearchPanel1";
            this.eventSearchPanel1.Size = new System.Drawing.Size(852, 0);
            this.eventSearchPanel1.TabIndex = 0;
            this.eventSearchPanel1.OnEventSearch += new System.EventHandler(this.eventSearchPanel1_OnEventSearch);
            this.eventSearchPanel1.OnEventResultDblClick += new System.Windows.Forms.MouseEventHandler(this.eventSearchPanel1_OnEventResultDblClick);
            this.eventSearchPanel1.OnEventSearchTimeout += new System.EventHandler(this.eventSearchPanel1_OnEventSearchTimeout);
            // 
            // mnCamera
            // 
            this.mnCamera.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemCameraRename,
            this.mnitemCameraSelect});
            this.mnCamera.Name = "mnCamera";
            this.mnCamera.Size = new System.Drawing.Size(118, 48);
            this.mnCamera.Opening += new System.ComponentModel.CancelEventHandler(this.mnCamera_Opening);
            // 
            // mnitemCameraRename
            // 
            this.mnitemCameraRename.Name = "mnitemCameraRename";
            this.mnitemCameraRename.Size = new System.Drawing.Size(117, 22);
            this.mnitemCameraRename.Text = "Rename";
            this.mnitemCameraRename.Click += new System.EventHandler(this.mnitemCameraRename_Click);
            // 
            // mnitemCameraSelect
            // 
            this.mnitemCameraSelect.Name = "mnitemCameraSelect";
            this.mnitemCameraSelect.Size = new System.Drawing.Size(117, 22);
            this.mnitemCameraSelect.Text = "Select";
            this.mnitemCameraSelect.Visible = false;
            this.mnitemCameraSelect.Click += new System.EventHandler(this.mnitemCameraSelect_Click);
            // 
            // mnSite
            // 
            this.mnSite.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemSiteOpenSetup,
            this.mnitemSiteOpenSearch,
            this.mnitemSiteRefreshDevices,
            this.mnitemSiteDisbaleEvents,
            this.mnitemSiteCriticalEvents,
            this.mnitemSiteRename,
            this.mnitemSiteReboot,
            this.mnitemSiteSynchTime});
            this.mnSite.Name = "contextMenuStrip1";
            this.mnSite.Size = new System.Drawing.Size(192, 180);
            this.mnSite.Opening += new System.ComponentModel.CancelEventHandler(this.mnSite_Opening);
            // 
            // mnitemSiteOpenSetup
            // 
            this.mnitemSiteOpenSetup.Name = "mnitemSiteOpenSetup";
            this.mnitemSiteOpenSetup.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteOpenSetup.Text = "Open setup site ...";
            this.mnitemSiteOpenSetup.Click += new System.EventHandler(this.mnitemSiteOpenSetup_Click);
            // 
            // mnitemSiteOpenSearch
            // 
            this.mnitemSiteOpenSearch.Name = "mnitemSiteOpenSearch";
            this.mnitemSiteOpenSearch.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteOpenSearch.Text = "Open search ...";
            this.mnitemSiteOpenSearch.Visible = false;
            this.mnitemSiteOpenSearch.Click += new System.EventHandler(this.mnitemSiteOpenSearch_Click);
            // 
            // mnitemSiteRefreshDevices
            // 
            this.mnitemSiteRefreshDevices.Name = "mnitemSiteRefreshDevices";
            this.mnitemSiteRefreshDevices.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteRefreshDevices.Text = "Refresh Devices";
            this.mnitemSiteRefreshDevices.Click += new System.EventHandler(this.mnitemSiteRefreshDevices_Click);
            // 
            // mnitemSiteDisbaleEvents
            // 
            this.mnitemSiteDisbaleEvents.Name = "mnitemSiteDisbaleEvents";
            this.mnitemSiteDisbaleEvents.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteDisbaleEvents.Text = "Disable Motion Events";
            this.mnitemSiteDisbaleEvents.Click += new System.EventHandler(this.mnitemSiteDisbaleEvents_Click);
            // 
            // mnitemSiteCriticalEvents
            // 
            this.mnitemSiteCriticalEvents.Name = "mnitemSiteCriticalEvents";
            this.mnitemSiteCriticalEvents.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteCriticalEvents.Text = "Critical events";
            this.mnitemSiteCriticalEvents.Visible = false;
            this.mnitemSiteCriticalEvents.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnitemSiteCriticalEvents_DropDownItemClicked);
            // 
            // mnitemSiteRename
            // 
            this.mnitemSiteRename.Name = "mnitemSiteRename";
            this.mnitemSiteRename.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteRename.Text = "Rename";
            this.mnitemSiteRename.Click += new System.EventHandler(this.mnitemSiteRename_Click);
            // 
            // mnitemSiteReboot
            // 
            this.mnitemSiteReboot.Name = "mnitemSiteReboot";
            this.mnitemSiteReboot.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteReboot.Text = "Reboot";
            this.mnitemSiteReboot.Click += new System.EventHandler(this.mnitemSiteReboot_Click);
            // 
            // mnitemSiteSynchTime
            // 
            this.mnitemSiteSynchTime.Name = "mnitemSiteSynchTime";
            this.mnitemSiteSynchTime.Size = new System.Drawing.Size(191, 22);
            this.mnitemSiteSynchTime.Text = "Synchronize time";
            this.mnitemSiteSynchTime.Click += new System.EventHandler(this.mnitemSiteSynchTime_Click);
            // 
            // mnOutput
            // 
            this.mnOutput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemOutputRename,
            this.mnitemOutputOn,
            this.mnitemOutputOff});
            this.mnOutput.Name = "mnOutput";
            this.mnOutput.Size = new System.Drawing.Size(118, 70);
            // 
            // mnitemOutputOn
            // 
            this.mnitemOutputOn.Name = "mnitemOutputOn";
            this.mnitemOutputOn.Size = new System.Drawing.Size(152, 22);
            this.mnitemOutputOn.Text = "On";
            this.mnitemOutputOn.Click += new System.EventHandler(this.mnitemOutputOn_Click);
            // 
            // mnitemOutputOff
            // 
            this.mnitemOutputOff.Name = "mnitemOutputOff";
            this.mnitemOutputOff.Size = new System.Drawing.Size(152, 22);
            this.mnitemOutputOff.Text = "Off";
            this.mnitemOutputOff.Click += new System.EventHandler(this.mnitemOutputOff_Click);
            // 
            // tmCheckDisconnect
            // 
            this.tmCheckDisconnect.Interval = 1000;
            this.tmCheckDisconnect.Tick += new System.EventHandler(this.tmCheckDisconnect_Tick);
            // 
            // tmCheckStreamHost
            // 
            this.tmCheckStreamHost.Interval = 5000;
            this.tmCheckStreamHost.Tick += new System.EventHandler(this.tmCheckStreamHost_Tick);
            // 
            // tmAutoSwitch
            // 
            this.tmAutoSwitch.Tick += new System.EventHandler(this.tmAutoSwitch_Tick);
            // 
            // mnGroup
            // 
            this.mnGroup.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemGroupNew,
            this.mnitemGroupRename,
            this.mnitemGroupDelete});
            this.mnGroup.Name = "mnGroup";
            this.mnGroup.Size = new System.Drawing.Size(115, 70);
            // 
            // mnitemGroupNew
            // 
            this.mnitemGroupNew.Name = "mnitemGroupNew";
            this.mnitemGroupNew.Size = new System.Drawing.Size(114, 22);
            this.mnitemGroupNew.Text = "new";
            this.mnitemGroupNew.Click += new System.EventHandler(this.mnitemGroupNew_Click);
            // 
            // mnitemGroupRename
            // 
            this.mnitemGroupRename.Name = "mnitemGroupRename";
            this.mnitemGroupRename.Size = new System.Drawing.Size(114, 22);
            this.mnitemGroupRename.Text = "rename";
            this.mnitemGroupRename.Click += new System.EventHandler(this.mnitemGroupRename_Click);
            // 
            // mnitemGroupDelete
            // 
            this.mnitemGroupDelete.Name = "mnitemGroupDelete";
            this.mnitemGroupDelete.Size = new System.Drawing.Size(114, 22);
            this.mnitemGroupDelete.Text = "delete";
            this.mnitemGroupDelete.Click += new System.EventHandler(this.mnitemGroupDelete_Click);
            // 
            // tsLicenseWarning
            // 
            this.tsLicenseWarning.BackColor = System.Drawing.Color.Red;
            this.tsLicenseWarning.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsLicenseWarning.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsLicenseWarningLabel,
            this.btCloseLicenseWarning});
            this.tsLicenseWarning.Location = new System.Drawing.Point(0, 55);
            this.tsLicenseWarning.Name = "tsLicenseWarning";
            this.tsLicenseWarning.Size = new System.Drawing.Size(1119, 25);
            this.tsLicenseWarning.TabIndex = 4;
            this.tsLicenseWarning.Text = "toolStrip1";
            this.tsLicenseWarning.Visible = false;
            // 
            // tsLicenseWarningLabel
            // 
            this.tsLicenseWarningLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tsLicenseWarningLabel.ForeColor = System.Drawing.Color.White;
            this.tsLicenseWarningLabel.Name = "tsLicenseWarningLabel";
            this.tsLicenseWarningLabel.Size = new System.Drawing.Size(114, 22);
            this.tsLicenseWarningLabel.Text = "This will be expired";
            // 
            // btCloseLicenseWarning
            // 
            this.btCloseLicenseWarning.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.btCloseLicenseWarning.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btCloseLicenseWarning.Image = ((System.Drawing.Image)(resources.GetObject("btCloseLicenseWarning.Image")));
            this.btCloseLicenseWarning.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btCloseLicenseWarning.Name = "btCloseLicenseWarning";
            this.btCloseLicenseWarning.Size = new System.Drawing.Size(23, 22);
            this.btCloseLicenseWarning.Text = "Close";
            this.btCloseLicenseWarning.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.btCloseLicenseWarning.Click += new System.EventHandler(this.btCloseLicenseWarning_Click);
            // 
            // mnInput
            // 
            this.mnInput.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemInputRename});
            this.mnInput.Name = "mnCamera";
            this.mnInput.Size = new System.Drawing.Size(153, 48);
            // 
            // mnitemInputRename
            // 
            this.mnitemInputRename.Name = "mnitemInputRename";
            this.mnitemInputRename.Size = new System.Drawing.Size(152, 22);
            this.mnitemInputRename.Text = "Rename";
            this.mnitemInputRename.Click += new System.EventHandler(this.mnitemInputRename_Click);
            // 
            // mnitemOutputRename
            // 
            this.mnitemOutputRename.Name = "mnitemOutputRename";
            this.mnitemOutputRename.Size = new System.Drawing.Size(152, 22);
            this.mnitemOutputRename.Text = "Rename";
            this.mnitemOutputRename.Click += new System.EventHandler(this.mnitemOutputRename_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(1119, 630);
            this.Controls.Add(this.tsLicenseWarning);
            this.Controls.Add(this.scMainSplit);
            this.Controls.Add(this.ssMainStatus);
            this.Controls.Add(this.tsMainToolbar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.LastLocation = new System.Drawing.Point(15, 15);
            this.LastSize = new System.Drawing.Size(300, 300);
            this.Name = "MainForm";
            this.Text = "Melnolio VMS Client";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.tsMainToolbar.ResumeLayout(false);
            this.tsMainToolbar.PerformLayout();
            this.ssMainStatus.ResumeLayout(false);
            this.ssMainStatus.PerformLayout();
            this.scMainSplit.Panel1.ResumeLayout(false);
            this.scMainSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMainSplit)).EndInit();
            this.scMainSplit.ResumeLayout(false);
            this.ceGroupPanel.ContantsPanel.ResumeLayout(false);
            this.ceDevicePanel.ContantsPanel.ResumeLayout(false);
            this.tblDeviceLayout.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.scRightSplit.Panel1.ResumeLayout(false);
            this.scRightSplit.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scRightSplit)).EndInit();
            this.scRightSplit.ResumeLayout(false);
            this.tabView.ResumeLayout(false);
            this.tpViewNew.ResumeLayout(false);
            this.tpViewNew.PerformLayout();
            this.tabEvent.ResumeLayout(false);
            this.tpEventDefault.ResumeLayout(false);
            this.tpEventSearch.ResumeLayout(false);
            this.mnCamera.ResumeLayout(false);
            this.mnSite.ResumeLayout(false);
            this.mnOutput.ResumeLayout(false);
            this.mnGroup.ResumeLayout(false);
            this.tsLicenseWarning.ResumeLayout(false);
            this.tsLicenseWarning.PerformLayout();
            this.mnInput.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
