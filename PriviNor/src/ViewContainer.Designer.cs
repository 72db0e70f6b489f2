namespace PriviNor
{
    partial class ViewContainer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewContainer));
            this.tscView = new System.Windows.Forms.ToolStripContainer();
            this.vgLiveView = new ZalvaTor.ViewerGroup();
            this.tsViewToolbar = new System.Windows.Forms.ToolStrip();
            this.btVTDelete = new System.Windows.Forms.ToolStripButton();
            this.btVTFloat = new System.Windows.Forms.ToolStripButton();
            this.btVTSetDefault = new System.Windows.Forms.ToolStripButton();
            this.btVTChangeRatio = new System.Windows.Forms.ToolStripButton();
            this.btVTClearAll = new System.Windows.Forms.ToolStripButton();
            this.btVTHideToolbar = new System.Windows.Forms.ToolStripButton();
            this.btVTChangeName = new System.Windows.Forms.ToolStripButton();
            this.btVTFullScreenMode = new System.Windows.Forms.ToolStripButton();
            this.btVTPreviewAll = new System.Windows.Forms.ToolStripButton();
            this.btVTKeepQuality = new System.Windows.Forms.ToolStripButton();
            this.btVTEnhancedDisplayAll = new System.Windows.Forms.ToolStripButton();
            this.btVTNormalDisplayAll = new System.Windows.Forms.ToolStripButton();
            this.btVTInstantPlaybackAll = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuVTInstantPlaybackAll_MainStream = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVTInstantPlaybackAll_SubStream = new System.Windows.Forms.ToolStripMenuItem();
            this.btVTLiveViewAll = new System.Windows.Forms.ToolStripButton();
            this.btVTKeepLiveStream = new System.Windows.Forms.ToolStripButton();
            this.btVTQuality = new System.Windows.Forms.ToolStripDropDownButton();
            this.mnuVTQuality_MainStream = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVTQuality_SubStream = new System.Windows.Forms.ToolStripMenuItem();
            this.btVTSplits = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsViewVirtualMatrix = new System.Windows.Forms.ToolStrip();
            this.btVTVMList = new System.Windows.Forms.ToolStripComboBox();
            this.btVTVMApply = new System.Windows.Forms.ToolStripButton();
            this.tsViewAutoSwitch = new System.Windows.Forms.ToolStrip();
            this.btVTPlayPause = new System.Windows.Forms.ToolStripButton();
            this.btVTPrev = new System.Windows.Forms.ToolStripButton();
            this.btVTNext = new System.Windows.Forms.ToolStripButton();
            this.cbVTInterval = new System.Windows.Forms.ToolStripComboBox();
            this.btVTSetup = new System.Windows.Forms.ToolStripButton();
            this.tsViewVMSwitch = new System.Windows.Forms.ToolStrip();
            this.btVTPlaySwitch = new System.Windows.Forms.ToolStripButton();
            this.btVTPauseSwitch = new System.Windows.Forms.ToolStripButton();
            this.cbVTVMSwitchInterval = new System.Windows.Forms.ToolStripComboBox();
            this.tmEventPopupBlink = new System.Windows.Forms.Timer(this.components);
            this.tmAutoSwitch = new System.Windows.Forms.Timer(this.components);
            this.mnViewChild = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnitemViewChildSnapshot = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildQuality = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildDigitalZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildMagnifier = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildPTZ = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildAudio = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildAudioListen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildAudioTalk = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildInstantPlayback = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildEnhancedDisplay = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildGoTo = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildRetry = new System.Windows.Forms.ToolStripMenuItem();
            this.mnitemViewChildClose = new System.Windows.Forms.ToolStripMenuItem();
            this.tscView.ContentPanel.SuspendLayout();
            this.tscView.TopToolStripPanel.SuspendLayout();
            this.tscView.SuspendLayout();
            this.tsViewToolbar.SuspendLayout();
            this.tsViewVirtualMatrix.SuspendLayout();
            this.tsViewAutoSwitch.SuspendLayout();
            this.tsViewVMSwitch.SuspendLayout();
            this.mnViewChild.SuspendLayout();
            this.SuspendLayout();
            // 
            // tscView
            // 
            // 
            // tscView.ContentPanel
            // 
            this.tscView.ContentPanel.Controls.Add(this.vgLiveView);
            this.tscView.ContentPanel.Size = new System.Drawing.Size(891, 424);
            this.tscView.ContentPanel.Resize += new System.EventHandler(this.tscView_ContentPanel_Resize);
            this.tscView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tscView.Location = new System.Drawing.Point(0, 0);
            this.tscView.Name = "tscView";
            this.tscView.Size = new System.Drawing.Size(891, 449);
            this.tscView.TabIndex = 0;
            this.tscView.Text = "toolStripContainer1";
            // 
            // tscView.TopToolStripPanel
            // 
            this.tscView.TopToolStripPanel.Controls.Add(this.tsViewToolbar);
            this.tscView.TopToolStripPanel.Controls.Add(this.tsViewVirtualMatrix);
            this.tscView.TopToolStripPanel.Controls.Add(this.tsViewAutoSwitch);
            this.tscView.TopToolStripPanel.Controls.Add(this.tsViewVMSwitch);
            // 
            // vgLiveView
            // 
            this.vgLiveView.AutoLiveMode = false;
            this.vgLiveView.DefaultEnhancedDisplayMode = false;
            this.vgLiveView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vgLiveView.EnabledBlinkingTimer = false;
            this.vgLiveView.EnabledDrag = false;
            this.vgLiveView.EnablePlayback = false;
            this.vgLiveView.EnhancedDisplayOnly = false;
            this.vgLiveView.FrameCountRefreshTime = ((long)(0));
            this.vgLiveView.InitialPlayMode = ZalvaTor.ENUM_PLAYMODE.LIVE;
            this.vgLiveView.Location = new System.Drawing.Point(0, 0);
            this.vgLiveView.LowQualityOnly = false;
            this.vgLiveView.Name = "vgLiveView";
            this.vgLiveView.PopupMenuForViewer = null;
            this.vgLiveView.PreviewTime = 0;
            this.vgLiveView.ShowAlwaysOverlayPlaybackButton = false;
            this.vgLiveView.ShowFocusRect = true;
            this.vgLiveView.ShowFrameCount = false;
            this.vgLiveView.ShowStatusMessage = false;
            this.vgLiveView.ShowTooltip = false;
            this.vgLiveView.Size = new System.Drawing.Size(891, 424);
            this.vgLiveView.TabIndex = 0;
            this.vgLiveView.UseImageProcess = false;
            this.vgLiveView.ViewerEmptyBackColor = System.Drawing.SystemColors.ControlDark;
            this.vgLiveView.ViewerImageList = null;
            this.vgLiveView.ViewerToolbarBackColor = System.Drawing.SystemColors.Control;
            this.vgLiveView.VisibleCloseButton = false;
            this.vgLiveView.VisibleDigitalZoomButton = false;
            this.vgLiveView.VisibleEnhancedDisplayButton = false;
            this.vgLiveView.VisibleInstantPlaybackButton = false;
            this.vgLiveView.VisibleListenButton = false;
            this.vgLiveView.VisibleLiveViewButton = false;
            this.vgLiveView.VisibleMagnifierButton = false;
            this.vgLiveView.VisibleOverlayNextButton = false;
            this.vgLiveView.VisibleOverlayPlaybackButton = false;
            this.vgLiveView.VisibleOverlayPrevButton = false;
            this.vgLiveView.VisiblePlayandPauseButton = false;
            this.vgLiveView.VisiblePTZButton = false;
            this.vgLiveView.VisibleQualityButton = false;
            this.vgLiveView.VisibleShapshotButton = false;
            this.vgLiveView.VisibleSpeakButton = false;
            this.vgLiveView.VisibleToolbar = true;
            this.vgLiveView.ZoomCursor = null;
            this.vgLiveView.ZoomInAniCursor = null;
            this.vgLiveView.ZoomOutAniCursor = null;
            this.vgLiveView.OnViewerPlayClick += new System.EventHandler(this.vgLiveView_OnViewerPlayClick);
            this.vgLiveView.OnViewerPauseClick += new System.EventHandler(this.vgLiveView_OnViewerPauseClick);
            this.vgLiveView.OnViewerSnapshotClick += new System.EventHandler(this.vgLiveView_OnViewerSnapshotClick);
            this.vgLiveView.OnViewerDoubleClick += new System.EventHandler(this.vgLiveView_OnViewerDoubleClick);
            this.vgLiveView.OnViewerCloseClick += new System.EventHandler(this.vgLiveView_OnViewerCloseClick);
            this.vgLiveView.OnViewerQualityClick += new ZalvaTor.ButtonEventHandler(this.vgLiveView_OnViewerQualityClick);
            this.vgLiveView.OnViewerSpeakClick += new ZalvaTor.ButtonEventHandler(this.vgLiveView_OnViewerSpeakClick);
            this.vgLiveView.OnViewerListenClick += new ZalvaTor.ButtonEventHandler(this.vgLiveView_OnViewerListenClick);
            this.vgLiveView.OnViewerEnhancedDisplayClick += new ZalvaTor.ButtonEventHandler(this.vgLiveView_OnViewerEnhancedDisplayClick);
            this.vgLiveView.OnViewerLiveViewModeClick += new ZalvaTor.ButtonEventWithParameterHandler(this.vgLiveView_OnViewerLiveViewModeClick);
            this.vgLiveView.OnViewerInstantPlaybackModeClick += new ZalvaTor.ButtonEventWithParameterHandler(this.vgLiveView_OnViewerInstantPlaybackModeClick);
            this.vgLiveView.OnViewerSeekPlaybackClick += new ZalvaTor.TimeEventHandler(this.vgLiveView_OnViewerSeekPlaybackClick);
            this.vgLiveView.OnViewerBeforeDragDrop += new ZalvaTor.BeforeDragDropEventHandler(this.vgLiveView_OnViewerBeforeDragDrop);
            this.vgLiveView.OnViewerDragDropCopy += new System.Windows.Forms.DragEventHandler(this.vgLiveView_OnViewerDragDropCopy);
            this.vgLiveView.OnViewerDragDropAfterMove += new System.Windows.Forms.DragEventHandler(this.vgLiveView_OnViewerDragDropAfterMove);
            this.vgLiveView.OnViewerDragDropBeforeMove += new ZalvaTor.BeforeMoveDragDropEventHandler(this.vgLiveView_OnViewerDragDropBeforeMove);
            this.vgLiveView.OnViewerMouseRightDown += new System.Windows.Forms.MouseEventHandler(this.vgLiveView_OnViewerMouseRightDown);
            this.vgLiveView.OnViewerPtzAreaClick += new ZalvaTor.PTZEventHandler(this.vgLiveView_OnViewerPtzAreaClick);
            this.vgLiveView.OnViewerSelected += new System.EventHandler(this.vgLiveView_OnViewerSelected);
            this.vgLiveView.OnViewerRequestStartStream += new ZalvaTor.StreamEventHandler(this.vgLiveView_OnViewerRequestStartStream);
            this.vgLiveView.OnViewerRequestStopStream += new ZalvaTor.StreamEventHandler(this.vgLiveView_OnViewerRequestStopStream);
            this.vgLiveView.OnViewerChangeItemData += new System.EventHandler(this.vgLiveView_OnViewerChangeItemData);
            this.vgLiveView.OnExchangeViewer += new System.EventHandler(this.vgLiveView_OnExchangeViewer);
            this.vgLiveView.OnViewerPreviewStopped += new System.EventHandler(this.vgLiveView_OnViewerPreviewStopped);
            this.vgLiveView.OnViewerRequestChangeImageFormat += new ZalvaTor.StreamEventHandler(this.vgLiveView_OnViewerRequestChangeImageFormat);
            this.vgLiveView.OnViewerLiveStreamStarted += new System.EventHandler(this.vgLiveView_OnViewerLiveStreamStarted);
            // 
            // tsViewToolbar
            // 
            this.tsViewToolbar.Dock = System.Windows.Forms.DockStyle.None;
            this.tsViewToolbar.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViewToolbar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btVTDelete,
            this.btVTFloat,
            this.btVTSetDefault,
            this.btVTChangeRatio,
            this.btVTClearAll,
            this.btVTHideToolbar,
            this.btVTChangeName,
            this.btVTFullScreenMode,
            this.btVTPreviewAll,
            this.btVTKeepQuality,
            this.btVTEnhancedDisplayAll,
            this.btVTNormalDisplayAll,
            this.btVTInstantPlaybackAll,
            this.btVTLiveViewAll,
            this.btVTKeepLiveStream,
            this.btVTQuality,
            this.btVTSplits});
            this.tsViewToolbar.Location = new System.Drawing.Point(3, 0);
            this.tsViewToolbar.Name = "tsViewToolbar";
            this.tsViewToolbar.Size = new System.Drawing.Size(369, 25);
            this.tsViewToolbar.TabIndex = 0;
            // 
            // btVTDelete
            // 
            this.btVTDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTDelete.Image = ((System.Drawing.Image)(resources.GetObject("btVTDelete.Image")));
            this.btVTDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTDelete.Name = "btVTDelete";
            this.btVTDelete.Size = new System.Drawing.Size(23, 22);
            this.btVTDelete.Text = "Delete";
            this.btVTDelete.Click += new System.EventHandler(this.btVTDelete_Click);
            // 
            // btVTFloat
            // 
            this.btVTFloat.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTFloat.Image = ((System.Drawing.Image)(resources.GetObject("btVTFloat.Image")));
            this.btVTFloat.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTFloat.Name = "btVTFloat";
            this.btVTFloat.Size = new System.Drawing.Size(23, 22);
            this.btVTFloat.Text = "Float";
            this.btVTFloat.Click += new System.EventHandler(this.btVTFloat_Click);
            // 
            // btVTSetDefault
            // 
            this.btVTSetDefault.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTSetDefault.Image = ((System.Drawing.Image)(resources.GetObject("btVTSetDefault.Image")));
            this.btVTSetDefault.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTSetDefault.Name = "btVTSetDefault";
            this.btVTSetDefault.Size = new System.Drawing.Size(23, 22);
            this.btVTSetDefault.Text = "SetDefault";
            this.btVTSetDefault.Click += new System.EventHandler(this.btVTSetDefault_Click);
            // 
            // btVTChangeRatio
            // 
            this.btVTChangeRatio.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTChangeRatio.Image = ((System.Drawing.Image)(resources.GetObject("btVTChangeRatio.Image")));
            this.btVTChangeRatio.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTChangeRatio.Name = "btVTChangeRatio";
            this.btVTChangeRatio.Size = new System.Drawing.Size(23, 22);
            this.btVTChangeRatio.Text = "toolStripButton1";
            this.btVTChangeRatio.ToolTipText = "Original ratio";
            this.btVTChangeRatio.CheckedChanged += new System.EventHandler(this.btVTChangeRatio_CheckedChanged);
            this.btVTChangeRatio.Click += new System.EventHandler(this.btVTChangeRatio_Click);
            // 
            // btVTClearAll
            // 
            this.btVTClearAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTClearAll.Image = ((System.Drawing.Image)(resources.GetObject("btVTClearAll.Image")));
            this.btVTClearAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTClearAll.Name = "btVTClearAll";
            this.btVTClearAll.Size = new System.Drawing.Size(23, 22);
            this.btVTClearAll.Text = "Clear All";
            this.btVTClearAll.Click += new System.EventHandler(this.btVTClearAll_Click);
            // 
            // btVTHideToolbar
            // 
            this.btVTHideToolbar.CheckOnClick = true;
            this.btVTHideToolbar.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTHideToolbar.Image = ((System.Drawing.Image)(resources.GetObject("btVTHideToolbar.Image")));
            this.btVTHideToolbar.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTHideToolbar.Name = "btVTHideToolbar";
            this.btVTHideToolbar.Size = new System.Drawing.Size(23, 22);
            this.btVTHideToolbar.Text = "toolStripButton1";
            this.btVTHideToolbar.CheckedChanged += new System.EventHandler(this.btVTHideToolbar_CheckedChanged);
            // 
            // btVTChangeName
            // 
            this.btVTChangeName.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTChangeName.Image = ((System.Drawing.Image)(resources.GetObject("btVTChangeName.Image")));
            this.btVTChangeName.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTChangeName.Name = "btVTChangeName";
            this.btVTChangeName.Size = new System.Drawing.Size(23, 22);
            this.btVTChangeName.Text = "toolStripButton1";
            this.btVTChangeName.Click += new System.EventHandler(this.btVTChangeName_Click);
            // 
            // btVTFullScreenMode
            // 
            this.btVTFullScreenMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTFullScreenMode.Image = ((System.Drawing.Image)(resources.GetObject("btVTFullScreenMode.Image")));
            this.btVTFullScreenMode.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTFullScreenMode.Name = "btVTFullScreenMode";
            this.btVTFullScreenMode.Size = new System.Drawing.Size(23, 22);
            this.btVTFullScreenMode.Text = "toolStripButton1";
            this.btVTFullScreenMode.Click += new System.EventHandler(this.btVTFullScreenMode_Click);
            // 
            // btVTPreviewAll
            // 
            this.btVTPreviewAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTPreviewAll.Image = ((System.Drawing.Image)(resources.GetObject("btVTPreviewAll.Image")));
            this.btVTPreviewAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTPreviewAll.Name = "btVTPreviewAll";
            this.btVTPreviewAll.Size = new System.Drawing.Size(23, 22);
            this.btVTPreviewAll.Text = "toolStripButton1";
            this.btVTPreviewAll.Click += new System.EventHandler(this.btVTPreviewAll_Click);
            // 
            // btVTKeepQuality
            // 
            this.btVTKeepQuality.CheckOnClick = true;
            this.btVTKeepQuality.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTKeepQuality.Image = ((System.Drawing.Image)(resources.GetObject("btVTKeepQuality.Image")));
            this.btVTKeepQuality.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTKeepQuality.Name = "btVTKeepQuality";
            this.btVTKeepQuality.Size = new System.Drawing.Size(23, 22);
            this.btVTKeepQuality.Text = "toolStripButton1";
            this.btVTKeepQuality.CheckedChanged += new System.EventHandler(this.btVTKeepQuality_CheckedChanged);
            // 
            // btVTEnhancedDisplayAll
            // 
            this.btVTEnhancedDisplayAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTEnhancedDisplayAll.Image = ((System.Drawing.Image)(resources.GetObject("btVTEnhancedDisplayAll.Image")));
            this.btVTEnhancedDisplayAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTEnhancedDisplayAll.Name = "btVTEnhancedDisplayAll";
            this.btVTEnhancedDisplayAll.Size = new System.Drawing.Size(23, 22);
            this.btVTEnhancedDisplayAll.Text = "toolStripButton1";
            this.btVTEnhancedDisplayAll.Visible = false;
            this.btVTEnhancedDisplayAll.Click += new System.EventHandler(this.btVTEnhancedDisplayAll_Click);
            // 
            // btVTNormalDisplayAll
            // 
            this.btVTNormalDisplayAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTNormalDisplayAll.Image = ((System.Drawing.Image)(resources.GetObject("btVTNormalDisplayAll.Image")));
            this.btVTNormalDisplayAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTNormalDisplayAll.Name = "btVTNormalDisplayAll";
            this.btVTNormalDisplayAll.Size = new System.Drawing.Size(23, 22);
            this.btVTNormalDisplayAll.Text = "toolStripButton1";
            this.btVTNormalDisplayAll.Visible = false;
            this.btVTNormalDisplayAll.Click += new System.EventHandler(this.btVTNormalDisplayAll_Click);
            // 
            // btVTInstantPlaybackAll
            // 
            this.btVTInstantPlaybackAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTInstantPlaybackAll.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVTInstantPlaybackAll_MainStream,
            this.mnuVTInstantPlaybackAll_SubStream});
            this.btVTInstantPlaybackAll.Image = ((System.Drawing.Image)(resources.GetObject("btVTInstantPlaybackAll.Image")));
            this.btVTInstantPlaybackAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTInstantPlaybackAll.Name = "btVTInstantPlaybackAll";
            this.btVTInstantPlaybackAll.Size = new System.Drawing.Size(32, 22);
            this.btVTInstantPlaybackAll.Text = "toolStripButton1";
            this.btVTInstantPlaybackAll.ButtonClick += new System.EventHandler(this.btVTInstantPlaybackAll_Click);
            // 
            // mnuVTInstantPlaybackAll_MainStream
            // 
            this.mnuVTInstantPlaybackAll_MainStream.Name = "mnuVTInstantPlaybackAll_MainStream";
            this.mnuVTInstantPlaybackAll_MainStream.Size = new System.Drawing.Size(140, 22);
            this.mnuVTInstantPlaybackAll_MainStream.Text = "Main stream";
            this.mnuVTInstantPlaybackAll_MainStream.Click += new System.EventHandler(this.mnuVTInstantPlaybackAll_MainStream_Click);
            // 
            // mnuVTInstantPlaybackAll_SubStream
            // 
            this.mnuVTInstantPlaybackAll_SubStream.Name = "mnuVTInstantPlaybackAll_SubStream";
            this.mnuVTInstantPlaybackAll_SubStream.Size = new System.Drawing.Size(140, 22);
            this.mnuVTInstantPlaybackAll_SubStream.Text = "Sub stream";
            this.mnuVTInstantPlaybackAll_SubStream.Click += new System.EventHandler(this.mnuVTInstantPlaybackAll_SubStream_Click);
            // 
            // btVTLiveViewAll
            // 
            this.btVTLiveViewAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTLiveViewAll.Image = ((System.Drawing.Image)(resources.GetObject("btVTLiveViewAll.Image")));
            this.btVTLiveViewAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTLiveViewAll.Name = "btVTLiveViewAll";
            this.btVTLiveViewAll.Size = new System.Drawing.Size(23, 22);
            this.btVTLiveViewAll.Text = "toolStripButton1";
            this.btVTLiveViewAll.Click += new System.EventHandler(this.btVTLiveViewAll_Click);
            // 
            // btVTKeepLiveStream
            // 
            this.btVTKeepLiveStream.CheckOnClick = true;
            this.btVTKeepLiveStream.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTKeepLiveStream.Image = ((System.Drawing.Image)(resources.GetObject("btVTKeepLiveStream.Image")));
            this.btVTKeepLiveStream.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTKeepLiveStream.Name = "btVTKeepLiveStream";
            this.btVTKeepLiveStream.Size = new System.Drawing.Size(23, 22);
            this.btVTKeepLiveStream.Text = "toolStripButton1";
            this.btVTKeepLiveStream.CheckedChanged += new System.EventHandler(this.btVTKeepLiveStream_CheckedChanged);
            this.btVTKeepLiveStream.Click += new System.EventHandler(this.btVTKeepLiveStream_Click);
            // 
            // btVTQuality
            // 
            this.btVTQuality.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTQuality.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuVTQuality_MainStream,
            this.mnuVTQuality_SubStream});
            this.btVTQuality.Image = ((System.Drawing.Image)(resources.GetObject("btVTQuality.Image")));
            this.btVTQuality.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTQuality.Name = "btVTQuality";
            this.btVTQuality.Size = new System.Drawing.Size(29, 22);
            this.btVTQuality.Text = "toolStripDropDownButton1";
            // 
            // mnuVTQuality_MainStream
            // 
            this.mnuVTQuality_MainStream.Name = "mnuVTQuality_MainStream";
            this.mnuVTQuality_MainStream.Size = new System.Drawing.Size(140, 22);
            this.mnuVTQuality_MainStream.Text = "Main stream";
            this.mnuVTQuality_MainStream.Click += new System.EventHandler(this.mnuVTQuality_MainStream_Click);
            // 
            // mnuVTQuality_SubStream
            // 
            this.mnuVTQuality_SubStream.Name = "mnuVTQuality_SubStream";
            this.mnuVTQuality_SubStream.Size = new System.Drawing.Size(140, 22);
            this.mnuVTQuality_SubStream.Text = "Sub stream";
            this.mnuVTQuality_SubStream.Click += new System.EventHandler(this.mnuVTQuality_SubStream_Click);
            // 
            // btVTSplits
            // 
            this.btVTSplits.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTSplits.Image = ((System.Drawing.Image)(resources.GetObject("btVTSplits.Image")));
            this.btVTSplits.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTSplits.Name = "btVTSplits";
            this.btVTSplits.Size = new System.Drawing.Size(29, 22);
            this.btVTSplits.Text = "toolStripDropDownButton1";
            // 
            // tsViewVirtualMatrix
            // 
            this.tsViewVirtualMatrix.Dock = System.Windows.Forms.DockStyle.None;
            this.tsViewVirtualMatrix.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViewVirtualMatrix.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btVTVMList,
            this.btVTVMApply});
            this.tsViewVirtualMatrix.Location = new System.Drawing.Point(206, 0);
            this.tsViewVirtualMatrix.Name = "tsViewVirtualMatrix";
            this.tsViewVirtualMatrix.Size = new System.Drawing.Size(149, 25);
            this.tsViewVirtualMatrix.TabIndex = 2;
            this.tsViewVirtualMatrix.Visible = false;
            // 
            // btVTVMList
            // 
            this.btVTVMList.BackColor = System.Drawing.Color.LightGray;
            this.btVTVMList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.btVTVMList.Name = "btVTVMList";
            this.btVTVMList.Size = new System.Drawing.Size(121, 25);
            // 
            // btVTVMApply
            // 
            this.btVTVMApply.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btVTVMApply.Image = ((System.Drawing.Image)(resources.GetObject("btVTVMApply.Image")));
            this.btVTVMApply.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTVMApply.Name = "btVTVMApply";
            this.btVTVMApply.Size = new System.Drawing.Size(23, 22);
            this.btVTVMApply.Text = "..";
            this.btVTVMApply.Click += new System.EventHandler(this.btVTVMApply_Click);
            // 
            // tsViewAutoSwitch
            // 
            this.tsViewAutoSwitch.Dock = System.Windows.Forms.DockStyle.None;
            this.tsViewAutoSwitch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViewAutoSwitch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btVTPlayPause,
            this.btVTPrev,
            this.btVTNext,
            this.cbVTInterval,
            this.btVTSetup});
            this.tsViewAutoSwitch.Location = new System.Drawing.Point(3, 25);
            this.tsViewAutoSwitch.Name = "tsViewAutoSwitch";
            this.tsViewAutoSwitch.Size = new System.Drawing.Size(172, 25);
            this.tsViewAutoSwitch.TabIndex = 1;
            this.tsViewAutoSwitch.Visible = false;
            // 
            // btVTPlayPause
            // 
            this.btVTPlayPause.CheckOnClick = true;
            this.btVTPlayPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTPlayPause.Image = ((System.Drawing.Image)(resources.GetObject("btVTPlayPause.Image")));
            this.btVTPlayPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTPlayPause.Name = "btVTPlayPause";
            this.btVTPlayPause.Size = new System.Drawing.Size(23, 22);
            this.btVTPlayPause.Text = "toolStripButton1";
            this.btVTPlayPause.CheckedChanged += new System.EventHandler(this.btVTPlayPause_CheckedChanged);
            // 
            // btVTPrev
            // 
            this.btVTPrev.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTPrev.Image = ((System.Drawing.Image)(resources.GetObject("btVTPrev.Image")));
            this.btVTPrev.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTPrev.Name = "btVTPrev";
            this.btVTPrev.Size = new System.Drawing.Size(23, 22);
            this.btVTPrev.Text = "toolStripButton1";
            this.btVTPrev.Click += new System.EventHandler(this.btVTPrev_Click);
            // 
            // btVTNext
            // 
            this.btVTNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTNext.Image = ((System.Drawing.Image)(resources.GetObject("btVTNext.Image")));
            this.btVTNext.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTNext.Name = "btVTNext";
            this.btVTNext.Size = new System.Drawing.Size(23, 22);
            this.btVTNext.Text = "toolStripButton2";
            this.btVTNext.Click += new System.EventHandler(this.btVTNext_Click);
            // 
            // cbVTInterval
            // 
            this.cbVTInterval.BackColor = System.Drawing.Color.LightGray;
            this.cbVTInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVTInterval.Name = "cbVTInterval";
            this.cbVTInterval.Size = new System.Drawing.Size(75, 25);
            this.cbVTInterval.SelectedIndexChanged += new System.EventHandler(this.cbVTInterval_SelectedIndexChanged);
            // 
            // btVTSetup
            // 
            this.btVTSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTSetup.Image = ((System.Drawing.Image)(resources.GetObject("btVTSetup.Image")));
            this.btVTSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTSetup.Name = "btVTSetup";
            this.btVTSetup.Size = new System.Drawing.Size(23, 22);
            this.btVTSetup.Text = "toolStripButton2";
            this.btVTSetup.Click += new System.EventHandler(this.btVTSetup_Click);
            // 
            // tsViewVMSwitch
            // 
            this.tsViewVMSwitch.Dock = System.Windows.Forms.DockStyle.None;
            this.tsViewVMSwitch.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsViewVMSwitch.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btVTPlaySwitch,
            this.btVTPauseSwitch,
            this.cbVTVMSwitchInterval});
            this.tsViewVMSwitch.Location = new System.Drawing.Point(3, 25);
            this.tsViewVMSwitch.Name = "tsViewVMSwitch";
            this.tsViewVMSwitch.Size = new System.Drawing.Size(172, 25);
            this.tsViewVMSwitch.TabIndex = 3;
            this.tsViewVMSwitch.Visible = false;
            // 
            // btVTPlaySwitch
            // 
            this.btVTPlaySwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTPlaySwitch.Image = ((System.Drawing.Image)(resources.GetObject("btVTPlaySwitch.Image")));
            this.btVTPlaySwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTPlaySwitch.Name = "btVTPlaySwitch";
            this.btVTPlaySwitch.Size = new System.Drawing.Size(23, 22);
            this.btVTPlaySwitch.Text = "toolStripButton1";
            this.btVTPlaySwitch.Click += new System.EventHandler(this.btVTPlaySwitch_Click);
            // 
            // btVTPauseSwitch
            // 
            this.btVTPauseSwitch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btVTPauseSwitch.Image = ((System.Drawing.Image)(resources.GetObject("btVTPauseSwitch.Image")));
            this.btVTPauseSwitch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btVTPauseSwitch.Name = "btVTPauseSwitch";
            this.btVTPauseSwitch.Size = new System.Drawing.Size(23, 22);
            this.btVTPauseSwitch.Text = "toolStripButton2";
            this.btVTPauseSwitch.Click += new System.EventHandler(this.btVTPauseSwitch_Click);
            // 
            // cbVTVMSwitchInterval
            // 
            this.cbVTVMSwitchInterval.BackColor = System.Drawing.Color.LightGray;
            this.cbVTVMSwitchInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbVTVMSwitchInterval.Name = "cbVTVMSwitchInterval";
            this.cbVTVMSwitchInterval.Size = new System.Drawing.Size(121, 25);
            // 
            // tmEventPopupBlink
            // 
            this.tmEventPopupBlink.Interval = 500;
            // 
            // tmAutoSwitch
            // 
            this.tmAutoSwitch.Tick += new System.EventHandler(this.tmAutoSwitch_Tick);
            // 
            // mnViewChild
            // 
            this.mnViewChild.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemViewChildSnapshot,
            this.mnitemViewChildQuality,
            this.mnitemViewChildDigitalZoom,
            this.mnitemViewChildMagnifier,
            this.mnitemViewChildPTZ,
            this.mnitemViewChildAudio,
            this.mnitemViewChildInstantPlayback,
            this.mnitemViewChildEnhancedDisplay,
            this.mnitemViewChildGoTo,
            this.mnitemViewChildRetry,
            this.mnitemViewChildClose});
            this.mnViewChild.Name = "mnViewChild";
            this.mnViewChild.Size = new System.Drawing.Size(168, 246);
            this.mnViewChild.Opening += new System.ComponentModel.CancelEventHandler(this.mnViewChild_Opening);
            // 
            // mnitemViewChildSnapshot
            // 
            this.mnitemViewChildSnapshot.Name = "mnitemViewChildSnapshot";
            this.mnitemViewChildSnapshot.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildSnapshot.Text = "Snapshot";
            this.mnitemViewChildSnapshot.Click += new System.EventHandler(this.mnitemViewChildSnapshot_Click);
            // 
            // mnitemViewChildQuality
            // 
            this.mnitemViewChildQuality.Name = "mnitemViewChildQuality";
            this.mnitemViewChildQuality.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildQuality.Text = "Quality";
            this.mnitemViewChildQuality.Click += new System.EventHandler(this.mnitemViewChildQuality_Click);
            // 
            // mnitemViewChildDigitalZoom
            // 
            this.mnitemViewChildDigitalZoom.Name = "mnitemViewChildDigitalZoom";
            this.mnitemViewChildDigitalZoom.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildDigitalZoom.Text = "Digital Zoom";
            this.mnitemViewChildDigitalZoom.Click += new System.EventHandler(this.mnitemViewChildDigitalZoom_Click);
            // 
            // mnitemViewChildMagnifier
            // 
            this.mnitemViewChildMagnifier.Name = "mnitemViewChildMagnifier";
            this.mnitemViewChildMagnifier.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildMagnifier.Text = "Magnifier";
            this.mnitemViewChildMagnifier.Click += new System.EventHandler(this.mnitemViewChildMagnifier_Click);
            // 
            // mnitemViewChildPTZ
            // 
            this.mnitemViewChildPTZ.Name = "mnitemViewChildPTZ";
            this.mnitemViewChildPTZ.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildPTZ.Text = "PTZ mode";
            this.mnitemViewChildPTZ.Click += new System.EventHandler(this.mnitemViewChildPTZ_Click);
            // 
            // mnitemViewChildAudio
            // 
            this.mnitemViewChildAudio.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnitemViewChildAudioListen,
            this.mnitemViewChildAudioTalk});
            this.mnitemViewChildAudio.Name = "mnitemViewChildAudio";
            this.mnitemViewChildAudio.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildAudio.Text = "Audio";
            // 
            // mnitemViewChildAudioListen
            // 
            this.mnitemViewChildAudioListen.Name = "mnitemViewChildAudioListen";
            this.mnitemViewChildAudioListen.Size = new System.Drawing.Size(105, 22);
            this.mnitemViewChildAudioListen.Text = "Listen";
            this.mnitemViewChildAudioListen.Click += new System.EventHandler(this.mnitemViewChildAudioListen_Click);
            // 
            // mnitemViewChildAudioTalk
            // 
            this.mnitemViewChildAudioTalk.Name = "mnitemViewChildAudioTalk";
            this.mnitemViewChildAudioTalk.Size = new System.Drawing.Size(105, 22);
            this.mnitemViewChildAudioTalk.Text = "Talk";
            this.mnitemViewChildAudioTalk.Click += new System.EventHandler(this.mnitemViewChildAudioTalk_Click);
            // 
            // mnitemViewChildInstantPlayback
            // 
            this.mnitemViewChildInstantPlayback.Name = "mnitemViewChildInstantPlayback";
            this.mnitemViewChildInstantPlayback.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildInstantPlayback.Text = "Instant Playback";
            this.mnitemViewChildInstantPlayback.Click += new System.EventHandler(this.mnitemViewChildInstantPlayback_Click);
            // 
            // mnitemViewChildEnhancedDisplay
            // 
            this.mnitemViewChildEnhancedDisplay.Name = "mnitemViewChildEnhancedDisplay";
            this.mnitemViewChildEnhancedDisplay.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildEnhancedDisplay.Text = "Enhanced Display";
            this.mnitemViewChildEnhancedDisplay.Click += new System.EventHandler(this.mnitemViewChildEnhancedDisplay_Click);
            // 
            // mnitemViewChildGoTo
            // 
            this.mnitemViewChildGoTo.Name = "mnitemViewChildGoTo";
            this.mnitemViewChildGoTo.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildGoTo.Text = "Go to";
            this.mnitemViewChildGoTo.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.mnitemViewChildGoTo_DropDownItemClicked);
            // 
            // mnitemViewChildRetry
            // 
            this.mnitemViewChildRetry.Name = "mnitemViewChildRetry";
            this.mnitemViewChildRetry.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildRetry.Text = "Restart Stream";
            this.mnitemViewChildRetry.Click += new System.EventHandler(this.mnitemViewChildRetry_Click);
            // 
            // mnitemViewChildClose
            // 
            this.mnitemViewChildClose.Name = "mnitemViewChildClose";
            this.mnitemViewChildClose.Size = new System.Drawing.Size(167, 22);
            this.mnitemViewChildClose.Text = "Close";
            this.mnitemViewChildClose.Click += new System.EventHandler(this.mnitemViewChildClose_Click);
            // 
            // ViewContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tscView);
            this.DoubleBuffered = true;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.Name = "ViewContainer";
            this.Size = new System.Drawing.Size(891, 449);
            this.Load += new System.EventHandler(this.ViewContainer_Load);
            this.tscView.ContentPanel.ResumeLayout(false);
            this.tscView.TopToolStripPanel.ResumeLayout(false);
            this.tscView.TopToolStripPanel.PerformLayout();
            this.tscView.ResumeLayout(false);
            this.tscView.PerformLayout();
            this.tsViewToolbar.ResumeLayout(false);
            this.tsViewToolbar.PerformLayout();
            this.tsViewVirtualMatrix.ResumeLayout(false);
            this.tsViewVirtualMatrix.PerformLayout();
            this.tsViewAutoSwitch.ResumeLayout(false);
            this.tsViewAutoSwitch.PerformLayout();
            this.tsViewVMSwitch.ResumeLayout(false);
            this.tsViewVMSwitch.PerformLayout();
            this.mnViewChild.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ToolStripContainer tscView;
        private System.Windows.Forms.ToolStrip tsViewToolbar;
        private System.Windows.Forms.ToolStripButton btVTFloat;
        private System.Windows.Forms.ToolStripButton btVTDelete;
        private System.Windows.Forms.ToolStripButton btVTSetDefault;
        private System.Windows.Forms.ToolStripButton btVTClearAll;
        private System.Windows.Forms.ToolStripButton btVTChangeRatio;
        private System.Windows.Forms.ToolStripDropDownButton btVTSplits;
        private System.Windows.Forms.ToolStripButton btVTHideToolbar;
        private System.Windows.Forms.Timer tmEventPopupBlink;
        private System.Windows.Forms.ToolStripButton btVTChangeName;
        private System.Windows.Forms.ToolStrip tsViewAutoSwitch;
        private System.Windows.Forms.ToolStripButton btVTPlayPause;
        private System.Windows.Forms.ToolStripComboBox cbVTInterval;
        private System.Windows.Forms.ToolStripButton btVTSetup;
        private System.Windows.Forms.ToolStripButton btVTPrev;
        private System.Windows.Forms.ToolStripButton btVTNext;
        private System.Windows.Forms.Timer tmAutoSwitch;
        private System.Windows.Forms.ToolStrip tsViewVirtualMatrix;
        private System.Windows.Forms.ToolStripComboBox btVTVMList;
        private System.Windows.Forms.ToolStripButton btVTVMApply;
        private ZalvaTor.ViewerGroup vgLiveView;
        private System.Windows.Forms.ContextMenuStrip mnViewChild;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildSnapshot;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildQuality;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildClose;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildAudio;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildAudioListen;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildAudioTalk;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildInstantPlayback;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildRetry;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildGoTo;
        private System.Windows.Forms.ToolStripButton btVTFullScreenMode;
        private System.Windows.Forms.ToolStripButton btVTPreviewAll;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildEnhancedDisplay;
        private System.Windows.Forms.ToolStripButton btVTKeepQuality;
        private System.Windows.Forms.ToolStripButton btVTEnhancedDisplayAll;
        private System.Windows.Forms.ToolStripButton btVTLiveViewAll;
        private System.Windows.Forms.ToolStripButton btVTKeepLiveStream;
        private System.Windows.Forms.ToolStripButton btVTNormalDisplayAll;
        private System.Windows.Forms.ToolStrip tsViewVMSwitch;
        private System.Windows.Forms.ToolStripButton btVTPlaySwitch;
        private System.Windows.Forms.ToolStripButton btVTPauseSwitch;
        private System.Windows.Forms.ToolStripComboBox cbVTVMSwitchInterval;
        private System.Windows.Forms.ToolStripSplitButton btVTInstantPlaybackAll;
        private System.Windows.Forms.ToolStripMenuItem mnuVTInstantPlaybackAll_MainStream;
        private System.Windows.Forms.ToolStripMenuItem mnuVTInstantPlaybackAll_SubStream;
        private System.Windows.Forms.ToolStripDropDownButton btVTQuality;
        private System.Windows.Forms.ToolStripMenuItem mnuVTQuality_MainStream;
        private System.Windows.Forms.ToolStripMenuItem mnuVTQuality_SubStream;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildDigitalZoom;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildMagnifier;
        private System.Windows.Forms.ToolStripMenuItem mnitemViewChildPTZ;
    }
}
