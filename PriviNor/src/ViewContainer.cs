/*
 * Hosts a grid of camera viewers (vgLiveView) under a set of toolbars, and turns a stored user
 * view into cell assignments, stream requests and layout changes. The constructor clones the
 * stored view into a working copy (m_stCurrentUserView). It then builds the skin, menus and
 * interval lists, and AlignControls writes each item into a viewer cell. Viewer events come back
 * into this class: stream open, close and reconfigure requests are forwarded as client-host
 * commands, device-tree drops are assigned to cells, and the context menu acts on the viewer
 * stored in its Tag on right-click. Layout changes are reported to the hosting BaseForm through
 * OnChangeViewLayer, while auto-switch paging reads its items from the stored view m_stUserView.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DorreBex;
using ENUM_SUBSTREAM = DorreBex.ENUM_STREAM_TYPE;
using DorreBex.Resources;
using ZalvaTor;
using TelveTia;
using System.Drawing;

namespace PriviNor
{
    public partial class ViewContainer : UserControl
    {
        private enum ENUM_SHOWMODE { NORMAL = 0, ONENORMAL, NORMALFULL, ONEFULL };
        public enum ENUM_VIEWFLAG { VIEWFLAG_DEFAULT = 0, VIEWFLAG_USERDEFINE };
        private struct ST_CELLPOSITION { public Control source; public TableLayoutPanelCellPosition position; public int rowspan; public int colspan; };
        /// <summary>
        /// Mirrors m_stUserView.isdefault; the Default setter writes both, and also enables or
        /// disables the float, delete and set-default buttons.
        /// </summary>
        private bool m_bDefault;
        private MainForm m_frmMain;
        /// <summary>
        /// The stored view object handed in by the caller. Title, Default, Position,
        /// OnFloated/OnDocked and btVTSetup_Click write straight into it, and GetUserViewReference
        /// returns this very object.
        /// </summary>
        private UserViewObject m_stUserView;
        /// <summary>
        /// Working layout shown in the grid, produced by GetCurrentUserView. The split menu,
        /// SetBlankView and GetVirtualMatrixUserView change its template and items in place, so it
        /// can drift away from m_stUserView.
        /// </summary>
        private DorreBex.UserViewObject m_stCurrentUserView;
        private ENUM_SHOWMODE m_nShowMode;
        private ST_CELLPOSITION m_stSavePosition;
        /// <summary>
        /// Number of cells in the current template, refreshed by AlignControls. It is the page size
        /// for the page count and the cap on how many dropped tree nodes are assigned in one drop.
        /// </summary>
        private int m_nMaxSplitCount;
        private int m_nStartIndex;
        /// <summary>
        /// One-based page number for auto-switch paging. AlignControls resets it to 1 and MovePage
        /// wraps it between 1 and m_nTotalPage.
        /// </summary>
        private int m_nCurrentPage;
        private int m_nTotalPage;
        /// <summary>
        /// Set only by SetPropertiesForVirtualMatrixView. When viewers are exchanged,
        /// SetPropertiesForVirtualMatrixViewByViewer reads it to decide which buttons and playback
        /// options each viewer gets.
        /// </summary>
        private bool m_bHaveVirtualMatrixProperty = false;
        /// <summary>
        /// Set true by StartStream and RestoreStream, and false by StopStream, even when no stream
        /// is actually started.
        /// </summary>
        private bool m_bStartStreamFlag;
        private bool m_bIsActiveView = false;
        private Dictionary<int, ST_CELLPOSITION> m_dicCellOrder = new Dictionary<int, ST_CELLPOSITION>();
        /// <summary>
        /// Snapshot taken when entering container full screen: toolbar-hidden state, whether the
        /// view was already floating, and the ViewForm used. SetFullScreenMode(false) restores from
        /// it.
        /// </summary>
        private CurrentStatus m_SaveCurrentStatus = new CurrentStatus();
        /// <summary>
        /// Held across the whole find-assign-start sequence in OnEventPopup, so concurrent callers
        /// cannot interleave their choice of cell.
        /// </summary>
        protected readonly object m_objPopupLock = new object();

        public bool IsActiveView
        {
            get { return m_bIsActiveView; }
            // Every assignment calls OnChangeIsActiveView, even when the value does not change.
            // Setting true twice starts the group's streams twice.
            set
            {
                m_bIsActiveView = value;
                OnChangeIsActiveView();
            }
        }

        /// <summary>
        /// The order matters here. InitializeComponent must create the controls before
        /// InitializeDynamicComponent touches them. m_stUserView must be set before
        /// GetCurrentUserView, because that reads its type. AlignControls then applies the cloned
        /// template and items to the cells.
        /// </summary>
        public ViewContainer(MainForm frmMain, UserViewObject stUserView)
        {
            m_frmMain = frmMain;
            InitializeComponent();
            this.SetStyle(ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer, true);
            VirtualMatrixContainer = false;
            m_stUserView = stUserView;
            m_stCurrentUserView = GetCurrentUserView();
            InitializeDynamicComponent();
            AlignControls(m_stCurrentUserView);
        }

        /// <summary>
        /// For auto-switch views, checking btVTPlayPause fires its CheckedChanged handler. That
        /// enables tmAutoSwitch, disables manual paging and the split menu, and locks the viewer
        /// toolbars, so paging starts as soon as the control loads.
        /// </summary>
        private void ViewContainer_Load(object sender, EventArgs e)
        {
            if (IsAutoSwitchView)
            {
                btVTPlayPause.Checked = true;
            }
        }
        public string Title
        {
            // Returns an empty string when no stored view was supplied; the setter silently does
            // nothing in that case.
            get { if (m_stUserView != null) return m_stUserView.name; return ""; }
            set { if (m_stUserView != null) m_stUserView.name = value; }
        }

        public bool Default
        {
            get { return m_bDefault; }
            // A default view may not be floated, deleted or re-marked as default, so those three
            // buttons follow the flag. The flag is also pushed into the stored view so that it is
            // saved.
            set 
            { 
                m_bDefault = value;
                if (m_bDefault)
                {	
                    btVTFloat.Enabled = false;
                    btVTDelete.Enabled = false;
                    btVTSetDefault.Enabled = false;
                }
                else
                {
                    btVTFloat.Enabled = true;
                    btVTDelete.Enabled = true;
                    btVTSetDefault.Enabled = true;
                }
                m_stUserView.isdefault = m_bDefault;
            }
        }

        public int Index
        {
            get;
            set;
        }

        public System.Drawing.Rectangle Position
        {
            // Write-only: copies the rectangle's four values into the stored view's position;
            // nothing in this class reads them back.
            set
            {
                m_stUserView.position.x = value.X;
                m_stUserView.position.y = value.Y;
                m_stUserView.position.width = value.Width;
                m_stUserView.position.height = value.Height;
            }
        }

        public BaseParentForm BaseForm
        {
            get;
            set;
        }

        public bool IsPopupView
        {
            get { return m_stUserView.type == ENUM_VIEWTYPE.POPUP; }
        }

        public bool IsVirtualMatrixView
        {
            get { return m_stUserView.type == ENUM_VIEWTYPE.VIRTUALMATRIX; }
        }

        public bool IsFloat
        {
            // Kept up to date by OnFloated and OnDocked. It decides whether stream start and stop
            // follow IsActiveView or always run.
            get { return m_stUserView.isfloated; }
        }

        /// <summary>
        /// Set true only by SetPropertiesForVirtualMatrixView, independent of IsVirtualMatrixView,
        /// which reads the view type. When true it hides several context-menu items and bypasses
        /// the main-form full-screen exit on right-click.
        /// </summary>
        public bool VirtualMatrixContainer
        {
            get;
            set;
        }

        public bool IsAutoSwitchView
        {
            get { return m_stUserView.type == ENUM_VIEWTYPE.AUTOSWITCH; }
        }

        public bool IsNormalView
        {
            get { return m_stUserView.type == ENUM_VIEWTYPE.NORMAL; }
        }

        public bool FullScreenMode
        {
            get;
            set;
        }

        public bool IsOneFillMode
        {
            get { return (vgLiveView.ScreenMode == ViewerGroup.ENUM_SCREENMODE.SCREENMODE_ONEFILL); }
        }

        public bool IsOriginalRatio
        {
            // The ratio button is not CheckOnClick; its Checked state is flipped by
            // btVTChangeRatio_Click and is read here as the ratio mode.
            get { return btVTChangeRatio.Checked; }
        }

        public bool IsPlayingAutoSwitch
        {
            get
            {
                // Only auto-switch views can be playing; for other types the play button's state
                // is ignored.
                if (IsAutoSwitchView == false) return false;
                return btVTPlayPause.Checked;
            }
        }

        public bool ShowFrameCount
        {
            get
            {
                return vgLiveView.ShowFrameCount;
            }
            set
            {
                vgLiveView.ShowFrameCount = value;
            }
        }

        public long FrameCountRefreshTime
        {
            get
            {
                return vgLiveView.FrameCountRefreshTime;
            }
            set
            {
                vgLiveView.FrameCountRefreshTime = value;
            }
        }

        /// <summary>
        /// For a virtual matrix view with a sub-profile, the first view of that sub-profile becomes
        /// the layout. If that view is missing, a normal view with the default template is built
        /// instead. In every other case, including a virtual matrix view without a sub-profile, the
        /// stored view is used. The method returns obj.Clone() rather than obj itself.
        /// </summary>
        private UserViewObject GetCurrentUserView()
        {
            UserViewObject obj = null;
            if (IsVirtualMatrixView == true && m_stUserView.subprofile != null)
            {
                obj = m_stUserView.subprofile.GetCurrentUserViewByIndex(0);
                if (obj == null)
                {
                    obj = new UserViewObject();
                    obj.name = "userview1";
                    obj.profile = "default";
                    obj.template = this.GetDefaultUserViewTempate();
                    obj.type = ENUM_VIEWTYPE.NORMAL;
                }
            }
            else
            {
                obj = m_stUserView;
            }
            return (DorreBex.UserViewObject)obj.Clone();
        }

        /// <summary>
        /// The return value of GetUserTemplateByIndex is ignored, so if the lookup fails the caller
        /// gets the freshly constructed template as it stands.
        /// </summary>
        private ConfUserViewTemplate.ST_USERVIEWTEMPLATE GetDefaultUserViewTempate()
        {
            ConfUserViewTemplate.ST_USERVIEWTEMPLATE st;
            st = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE();
            m_frmMain.GetUserTemplateByIndex(Constants.constDefaultVirtualMatrixViewIndex, ref st);
            return st;
        }

        /// <summary>
        /// Colours come from the main form's current skin. The container's toolbar strips share one
        /// colour, and the viewer toolbars and empty cells take their own colours from the group.
        /// </summary>
        public void ApplySkin()
        {
            SkinData st = m_frmMain.GetSkinData();
            this.tscView.TopToolStripPanel.BackColor = tsViewToolbar.BackColor = st.ViewContainerToolbarBackColor;
            this.tsViewAutoSwitch.BackColor = this.tsViewVirtualMatrix.BackColor = this.tsViewVMSwitch.BackColor = st.ViewContainerToolbarBackColor;
            vgLiveView.ViewerToolbarBackColor = st.ViewerToolbarBackColor;
            vgLiveView.ViewerEmptyBackColor = st.ViewerEmptyBackColor;
        }

        /// <summary>
        /// Runs once from the constructor, after InitializeComponent and after the stored and
        /// working views are known. Several branches below depend on the view type.
        /// </summary>
        private void InitializeDynamicComponent()
        {
            this.ApplySkin();
            tsViewToolbar.Renderer = new FlatToolStripRenderer();
            tsViewAutoSwitch.Renderer = new FlatToolStripRenderer();
            tsViewVirtualMatrix.Renderer = new FlatToolStripRenderer();
            tsViewVMSwitch.Renderer = new FlatToolStripRenderer();

            vgLiveView.InitialPlayMode = ENUM_PLAYMODE.LIVE;
            vgLiveView.EnabledDrag = true;
            vgLiveView.UseImageProcess = false;
            vgLiveView.AutoLiveMode = true;
            vgLiveView.VisibleDigitalZoomButton = true;
            vgLiveView.VisibleMagnifierButton = true;
            vgLiveView.VisibleShapshotButton = true;
            vgLiveView.VisibleQualityButton = true;
            vgLiveView.VisibleListenButton = true;
            vgLiveView.VisibleSpeakButton = true;
            vgLiveView.VisiblePTZButton = true;
            // Registers, by key, which viewer buttons show in live mode. The same keys are used
            // for the tooltips below and by SetAllChangeQuality-style group calls, so a key added
            // here also needs a matching tooltip.
            vgLiveView.SetLiveModeButtonKeys("digitalzoom");
            vgLiveView.SetLiveModeButtonKeys("magnifier");
            vgLiveView.SetLiveModeButtonKeys("snapshot");
            vgLiveView.SetLiveModeButtonKeys("quality");
            vgLiveView.SetLiveModeButtonKeys("listen");
            vgLiveView.SetLiveModeButtonKeys("talk");
            vgLiveView.SetLiveModeButtonKeys("ptzmode");

            // Instant playback mode shows only zoom, magnifier and snapshot. Audio, talk, quality
            // and PTZ are left out for recorded video.
            vgLiveView.SetInstantPlaybackModeButtonKeys("digitalzoom");
            vgLiveView.SetInstantPlaybackModeButtonKeys("magnifier");
            vgLiveView.SetInstantPlaybackModeButtonKeys("snapshot");

            vgLiveView.VisibleEnhancedDisplayButton = false;
            vgLiveView.DefaultEnhancedDisplayMode = true;
            vgLiveView.VisibleInstantPlaybackButton = true;
            // Each mode gets the button that leads to the other: iplayback in live mode and live
            // in playback mode. Clicks arrive in vgLiveView_OnViewerInstantPlaybackModeClick and
            // vgLiveView_OnViewerLiveViewModeClick.
            vgLiveView.SetLiveModeButtonKeys("iplayback");
            vgLiveView.SetInstantPlaybackModeButtonKeys("live");

            // Only popup and normal views get the group's blinking timer; DisplayAlertMessage and
            // OnEventPopup make cells blink in those views.
            vgLiveView.EnabledBlinkingTimer = (IsPopupView || IsNormalView) ? true : false;
            vgLiveView.ViewerImageList = m_frmMain.ViewChildImageList;
            vgLiveView.ViewerStatusImageList = m_frmMain.ViewStatusImageList;
            vgLiveView.ViewerOverlayImageList = m_frmMain.ViewChildOverlayImageList;

            vgLiveView.ShowTooltip = true;
            vgLiveView.SetButtonTooltips("magnifier", DALBENOAppString.Magnifier);
            vgLiveView.SetButtonTooltips("digitalzoom", DALBENOAppString.DigitalZoom);
            vgLiveView.SetButtonTooltips("snapshot", DALBENOAppString.CaptureImage);
            vgLiveView.SetButtonTooltips("quality", DALBENOAppString.HighQuality);
            vgLiveView.SetButtonTooltips("quality_s", DALBENOAppString.LowQuality);
            vgLiveView.SetButtonTooltips("talk", DALBENOAppString.Talk);
            vgLiveView.SetButtonTooltips("listen", DALBENOAppString.Audio);
            vgLiveView.SetButtonTooltips("ptzmode", DALBENOAppString.PtzMode);
            vgLiveView.SetButtonTooltips("clear", DALBENOAppString.Close);
            vgLiveView.SetButtonTooltips("edisplay", DALBENOAppString.EnhancedDisplay);
            vgLiveView.SetButtonTooltips("iplayback", DALBENOAppString.InstantPlayback);
            vgLiveView.SetButtonTooltips("live", DALBENOAppString.LiveView);

            // The loop casts i to ENUM_PTZCOMMAND for the first ten command values. For each it
            // loads two cursors from the main form: one for normal mode and one for zoom mode.
            for (int i = 0; i < 10; i++)
            {
                vgLiveView.SetPtzCursor(i, m_frmMain.GetPtzCursor((ENUM_PTZCOMMAND)i, false), (int)ENUM_CURSORMODE.NORMALMODE);
                vgLiveView.SetPtzCursor(i, m_frmMain.GetPtzCursor((ENUM_PTZCOMMAND)i, true), (int)ENUM_CURSORMODE.ZOOMMODE);
            }
            vgLiveView.ShowStatusMessage = true;

            tsViewToolbar.ImageList = m_frmMain.ViewContainerImageList;
            btVTSetDefault.ImageKey = "setdefault";
            btVTClearAll.ImageKey = "clearall";
            btVTFloat.ImageKey = "float";
            btVTDelete.ImageKey = "deleteview";
            btVTChangeRatio.ImageKey = "ratio";
            btVTSplits.ImageKey = "changesplit";
            btVTHideToolbar.ImageKey = "hidebar";
            btVTChangeName.ImageKey = "rename";
            btVTFullScreenMode.ImageKey = "full";
            btVTPreviewAll.ImageKey = "preview";
            btVTKeepQuality.ImageKey = "keepquality";
            btVTEnhancedDisplayAll.ImageKey = "edisplay";
            btVTInstantPlaybackAll.ImageKey = "iplayback";
            btVTLiveViewAll.ImageKey = "live";
            btVTKeepLiveStream.ImageKey = "keepliveview";
            btVTQuality.ImageKey = "quality";

            // The interval list stores seconds in each item's id;
            // cbVTInterval_SelectedIndexChanged multiplies by 1000 for the timer, so the "1 Min"
            // entry (id 60) gives 60000 ms. Setting SelectedIndex = 1 fires that handler and
            // starts with 10 seconds (10000 ms). Clear All is disabled because auto-switch cells
            // are driven by the page list.
            if (IsAutoSwitchView)
            {
                tsViewAutoSwitch.ImageList = m_frmMain.ViewContainerImageList;
                btVTPlayPause.ImageKey = "as_play";
                btVTPrev.ImageKey = "as_prev";
                btVTNext.ImageKey = "as_next";
                btVTSetup.ImageKey = "as_setup";
                SimpleComboItem interval = null;
                interval = new SimpleComboItem(5, @"5 " + DALBENOAppString.Sec, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(10, @"10 " + DALBENOAppString.Sec, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(15, @"15 " + DALBENOAppString.Sec, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(30, @"30 " + DALBENOAppString.Sec, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(60, @"1 " + DALBENOAppString.Min, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(120, @"2 " + DALBENOAppString.Min, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(180, @"3 " + DALBENOAppString.Min, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(240, @"4 " + DALBENOAppString.Min, null);
                cbVTInterval.Items.Add(interval);
                interval = new SimpleComboItem(300, @"5 " + DALBENOAppString.Min, null);
                cbVTInterval.Items.Add(interval);
                cbVTInterval.SelectedIndex = 1;
                btVTClearAll.Enabled = false;
            }

            // The virtual-matrix switch toolbar is filled for every view type but stays hidden
            // until SetVisibleAutoSwitchToolbarForVirtualMatrix shows it. Its selected id
            // (seconds) is sent by btVTPlaySwitch_Click.
            tsViewVMSwitch.ImageList = m_frmMain.ViewContainerImageList;
            btVTPlaySwitch.ImageKey = "as_play";
            btVTPauseSwitch.ImageKey = "as_pause";
            {
                SimpleComboItem interval = null;
                interval = new SimpleComboItem(5, @"5 " + DALBENOAppString.Sec, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(10, @"10 " + DALBENOAppString.Sec, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(15, @"15 " + DALBENOAppString.Sec, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(30, @"30 " + DALBENOAppString.Sec, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(60, @"1 " + DALBENOAppString.Min, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(120, @"2 " + DALBENOAppString.Min, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(180, @"3 " + DALBENOAppString.Min, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(240, @"4 " + DALBENOAppString.Min, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                interval = new SimpleComboItem(300, @"5 " + DALBENOAppString.Min, null);
                cbVTVMSwitchInterval.Items.Add(interval);
                cbVTVMSwitchInterval.SelectedIndex = 1;
            }

            mnitemViewChildSnapshot.Text = DALBENOAppString.CaptureImage;
            mnitemViewChildQuality.Text = DALBENOAppString.HighQuality;
            mnitemViewChildClose.Text = DALBENOAppString.Close;
            mnitemViewChildRetry.Text = DALBENOAppString.RestartStream;
            mnitemViewChildInstantPlayback.Text = DALBENOAppString.InstantPlayback;
            mnitemViewChildAudio.Text = DALBENOAppString.Audio;
            mnitemViewChildAudioListen.Text = DALBENOAppString.Listen;
            mnitemViewChildAudioTalk.Text = DALBENOAppString.Talk;
            mnitemViewChildEnhancedDisplay.Text = DALBENOAppString.EnhancedDisplay;
            mnitemViewChildDigitalZoom.Text = DALBENOAppString.DigitalZoom;
            mnitemViewChildMagnifier.Text = DALBENOAppString.Magnifier;
            mnitemViewChildPTZ.Text = DALBENOAppString.PtzMode;

            mnuVTQuality_MainStream.Text = DALBENOAppString.MainStream;
            mnuVTQuality_SubStream.Text = DALBENOAppString.SubStream;

            btVTSetDefault.ToolTipText = DALBENOAppString.SetDefault;
            btVTClearAll.ToolTipText = DALBENOAppString.CloseAll;
            btVTFloat.ToolTipText = DALBENOAppString.Float;
            btVTDelete.ToolTipText = DALBENOAppString.Delete;
            btVTChangeRatio.ToolTipText = DALBENOAppString.SetOriginalRatio;
            btVTSplits.ToolTipText = DALBENOAppString.ChangeView;
            btVTFullScreenMode.ToolTipText = DALBENOAppString.FullScreen;
            btVTPreviewAll.ToolTipText = DALBENOAppString.PreviewAll;
            btVTHideToolbar.ToolTipText = DALBENOAppString.HideToolbar;
            btVTChangeName.ToolTipText = DALBENOAppString.ChangeName;
            btVTPlayPause.ToolTipText = DALBENOAppString.Play;
            btVTPrev.ToolTipText = DALBENOAppString.PrevPage;
            btVTNext.ToolTipText = DALBENOAppString.NextPage;
            btVTSetup.ToolTipText = DALBENOAppString.Setting;
            btVTKeepLiveStream.ToolTipText = DALBENOAppString.KeepLiveStream;
            btVTKeepQuality.ToolTipText = DALBENOAppString.KeepQuality;
            btVTEnhancedDisplayAll.ToolTipText = DALBENOAppString.EnhancedDisplayAll;
            btVTInstantPlaybackAll.ToolTipText = DALBENOAppString.InstantPlaybackAll;
            btVTLiveViewAll.ToolTipText = DALBENOAppString.LiveViewAll;
            btVTVMApply.ToolTipText = btVTVMApply.Text = DALBENOAppString.Apply;
            btVTPlaySwitch.ToolTipText = DALBENOAppString.PlaySwitch;
            btVTPauseSwitch.ToolTipText = DALBENOAppString.PauseSwitch;
            btVTQuality.ToolTipText = DALBENOAppString.ChangeQualityAll;
            // Index 0 is a placeholder whose tag is "0". btVTVMApply_Click and
            // GetVirtualMatrixUserView both treat SelectedIndex <= 0 as "nothing chosen". No
            // further entries are added in this class.
            btVTVMList.Items.Clear();
            SimpleComboItem otem = new SimpleComboItem(0, String.Format(@"[{0}]", DALBENOAppString.Select), @"0");
            btVTVMList.Items.Add(otem);
            btVTVMList.SelectedIndex = 0;
            ConfUserViewTemplate userview = m_frmMain.ConfUserViewTemplate;
            // One split-menu entry per template known to the main form. Tag holds the template
            // index, which btVTSplitMenu_Click compares against the working template and looks up
            // again.
            for (int i = 0; i < userview.GetCount(); i++)
            {
                string iText = String.Format(@"{0} {1}", userview.GetTextByIndex(i), DALBENOAppString.View);
                ToolStripItem item = btVTSplits.DropDownItems.Add(iText, null, btVTSplitMenu_Click);
                item.Tag = i;
            }

            this.tsViewToolbar.Left = 3;
            this.tsViewToolbar.Top = 0;

            this.tsViewAutoSwitch.Left = this.tsViewToolbar.Width;
            this.tsViewToolbar.Top = 0;

            // Docking both strips to the top of the panel stacks them. For auto-switch views the
            // strip is then moved to the right of the main toolbar with a 10-pixel gap.
            this.tsViewToolbar.Dock = DockStyle.Top;
            this.tsViewAutoSwitch.Dock = DockStyle.Top;

            this.tsViewToolbar.Location = new Point(4, 0);
            if (IsAutoSwitchView)
            {
                this.tsViewAutoSwitch.Location = new Point(this.tsViewToolbar.Width + 10, 0);
            }

            // A virtual matrix view in a normal container has its grid disabled and cannot be made
            // default or apply a profile. These are switched off here and enabled elsewhere.
            if (IsVirtualMatrixView)
            {
                btVTSetDefault.Enabled = false;
                vgLiveView.Enabled = false;
                btVTVMApply.Enabled = false;
            }
            tsViewAutoSwitch.Visible = IsAutoSwitchView;
            btVTPreviewAll.Visible = false;
            this.FullScreenMode = false;
            if (IsVirtualMatrixView == false)
            {
                btVTKeepQuality.Visible = false;
            }
            // Restores the saved hide-toolbar state. When this changes Checked,
            // btVTHideToolbar_CheckedChanged fires and hides the viewer toolbars.
            btVTHideToolbar.Checked = m_stUserView.hidetitle;
            btVTInstantPlaybackAll.Visible = false;
        }

        public void SetVisibleAutoSwitchToolbarForVirtualMatrix(bool visible)
        {
            this.tsViewVMSwitch.Visible = visible;
        }

        /// <summary>
        /// Replaces the stored view, rebuilds the working copy and realigns the cells to page 1.
        /// Running streams are neither stopped nor started here.
        /// </summary>
        public void SetUserView(UserViewObject stUserView)
        {
            m_stUserView = stUserView;
            m_stCurrentUserView = GetCurrentUserView();
            AlignControls(m_stCurrentUserView);
        }

        /// <summary>
        /// Returns the stored object itself, so callers that change it change this container's
        /// saved state.
        /// </summary>
        public UserViewObject GetUserViewReference()
        {
            return m_stUserView;
        }

        /// <summary>
        /// Builds the record that is saved for this view. It clones the stored view, then
        /// overwrites items, template and window data according to view type. It always returns
        /// true.
        /// </summary>
        public bool GetUserView(out UserViewObject stUserView)
        {
            stUserView = (UserViewObject)m_stUserView.Clone();
            if (IsNormalView == true || IsPopupView == true)
            {
                int splitcount = vgLiveView.GetCurrentSplits();
                UserViewObject.ST_VIEWDETAIL[] arrItems = new UserViewObject.ST_VIEWDETAIL[splitcount];
                if (IsNormalView == true)
                {
                    // Cells can be reordered by drag moves, so position order and Index differ.
                    // For each slot i the inner loop scans cells from position 0 until it finds
                    // the one whose Index is i. If none matches before idx reaches splitcount,
                    // arrItems[i] keeps its default values.
                    for (int i = 0; i < splitcount; i++)
                    {
                        int idx = 0;
                        do
                        {
                            Viewer v = vgLiveView.GetViewerByIndex(idx++);
                            if (v.Index == i)
                            {
                                arrItems[i].id = v.Index;
                                arrItems[i].channel = v.Channel;
                                arrItems[i].deviceid = v.DeviceID;
                                arrItems[i].subtype = v.SubType;
                                // Cells that only allow enhanced display are saved with format 0;
                                // others keep the image format they requested.
                                arrItems[i].displayformat = v.EnhancedDisplayOnly ? 0 : (int)v.GetRequestImageFormat();
                                break;
                            }
                        } while (idx != splitcount);
                    }
                }
                else if (IsPopupView == true)
                {
                    // Popup cells are filled by events, so their cameras are not saved. Each slot
                    // becomes an empty sub-stream entry in SMALL format, keeping only the cell
                    // count.
                    for (int i = 0; i < arrItems.Length; i++)
                    {
                        arrItems[i].id = i;
                        arrItems[i].channel = 0;
                        arrItems[i].deviceid = 0;
                        arrItems[i].subtype = (int)ENUM_SUBSTREAM.SUB;
                        arrItems[i].displayformat = (int)ENUM_PIXELFORMAT.SMALL;
                    }
                }
                stUserView.items = arrItems;
                stUserView.template = m_stCurrentUserView.template;
            }
            else if (IsAutoSwitchView == true)
            {
                // Auto-switch views keep the stored page list from the clone and take only the
                // current template from the working copy.
                stUserView.template = m_stCurrentUserView.template;
            }
            else
            {
                // Any other type, in practice a virtual matrix view, is saved with the default
                // template rather than the working one.
                stUserView.template = this.GetDefaultUserViewTempate();
            }
            // Window bounds are taken from the host form's last location and size. GetScreenIndex
            // then turns x and y into offsets within the matching monitor. Keep-quality and
            // hide-toolbar states are saved only when a host form exists.
            BaseParentForm form = this.BaseForm;
            if (form != null)
            {
                stUserView.position.x = form.LastLocation.X;
                stUserView.position.y = form.LastLocation.Y;
                stUserView.position.width = form.LastSize.Width;
                stUserView.position.height = form.LastSize.Height;
                stUserView.windowstate = (int)form.WindowState;
                stUserView.monitor = GetScreenIndex(form, ref stUserView.position.x, ref stUserView.position.y);
                stUserView.iskeepquality = btVTKeepQuality.Checked;
                stUserView.hidetitle = btVTHideToolbar.Checked;
            }
            stUserView.fullscreenmode = FullScreenMode ? 1 : 0;
            return true;
        }

        /// <summary>
        /// The out value is always the working view object itself, even when false is returned. On
        /// success its items are overwritten in place with the cells' cameras, read in Index order
        /// as in GetUserView but without display format. It returns false for non-virtual-matrix
        /// views or while the placeholder is selected.
        /// </summary>
        public bool GetVirtualMatrixUserView(out UserViewObject userview)
        {
            userview = m_stCurrentUserView;
            if (IsVirtualMatrixView == false) return false;
            if (btVTVMList.SelectedIndex <= 0) return false;

            int splitcount = vgLiveView.GetCurrentSplits();
            UserViewObject.ST_VIEWDETAIL[] arrItems = new UserViewObject.ST_VIEWDETAIL[splitcount];
            for (int i = 0; i < splitcount; i++)
            {
                int idx = 0;
                do
                {
                    Viewer v = vgLiveView.GetViewerByIndex(idx++);
                    if (v.Index == i)
                    {
                        arrItems[i].id = v.Index;
                        arrItems[i].channel = v.Channel;
                        arrItems[i].deviceid = v.DeviceID;
                        arrItems[i].subtype = v.SubType;
                        break;
                    }
                } while (idx != splitcount);
            }
            userview.items = arrItems;
            return true;
        }

        /// <summary>
        /// Returns 0 when the form sits on the primary screen or only one screen exists, leaving x
        /// and y unchanged. Otherwise it numbers screens with the primary in slot 0 and the others
        /// in enumeration order from slot 1. It returns the slot of the form's screen and shifts x
        /// and y to be relative to that screen's Bounds.
        /// </summary>
        private int GetScreenIndex(Form form, ref int x, ref int y)
        {
            Screen matchingScreen = Screen.FromControl(form);
            if (matchingScreen.Primary)
            {
                return 0;   // default screen;
            }
            var allScreens = Screen.AllScreens;
            int totalScreens = allScreens.Count();
            if (totalScreens == 1)
                return 0;
            Screen[] screens = new Screen[totalScreens];
            int index = -1;
            foreach (Screen screen in Screen.AllScreens)
            {
                if (screen.Primary)
                {
                    screens[0] = screen;
                }
                else
                {
                    // Each non-primary screen takes the first free slot. The loop stops at that
                    // slot whether or not it is the form's screen, so slot numbers follow
                    // enumeration order.
                    for (int i = 1; i < totalScreens; i++)
                    {
                        if (screens[i] == null)
                        {
                            screens[i] = screen;
                            if (screen.DeviceName == matchingScreen.DeviceName)
                            {
                                index = i;
                                break;
                            }
                            break;
                        }
                    }
                }
            }
            if (index != -1)
            {
                // Example: a second monitor with Bounds.X 1920 and a form at x 2000 stores x as
                // 80; y is shifted the same way by Bounds.Y.
                x = x - screens[index].Bounds.X;
                y = y - screens[index].Bounds.Y;
            }
            return index;
        }

        /// <summary>
        /// Applies a template and the first page of items to the grid. It resets paging to page 1,
        /// recounts pages and writes every cell, filling cells beyond the item list with an empty
        /// sub-stream entry.
        /// </summary>
        private void AlignControls(UserViewObject userview)
        {
            m_nCurrentPage = 1;
            vgLiveView.ViewTemplate = ViewTemplate.ConvertViewTemplate(userview.template);
            m_nMaxSplitCount = vgLiveView.GetCurrentSplits();
            if (userview.items == null || userview.items.Count() == 0)
            {
                m_nTotalPage = 1;
            }
            else
            {
                int totalcount = userview.items.Count();
                // Trailing items whose deviceid is 0 are not counted, so empty slots at the end do
                // not create extra pages. Empty slots in the middle still count.
                for (int i = userview.items.Count() - 1; i >= 0; i--)
                {
                    if (userview.items[i].deviceid != 0) break;
                    totalcount--;
                }
                // Rounds up. For example, 10 items with the last two empty and 4 cells gives
                // totalcount 8 and 2 pages; with 9 counted items it gives 3 pages. If every item
                // is empty, totalcount is 0 and m_nTotalPage becomes 0, which MovePage treats like
                // a single page.
                if (totalcount % m_nMaxSplitCount == 0)
                {
                    m_nTotalPage = totalcount / m_nMaxSplitCount;
                }
                else
                {
                    m_nTotalPage = totalcount / m_nMaxSplitCount + 1;
                }
            }

            for (int i = 0; i < m_nMaxSplitCount; i++)
            {
                // Only the first m_nMaxSplitCount items are shown. Later items stay in the view
                // for paging by MovePage or for a later split change.
                if (userview.items != null && i < userview.items.Count())
                {
                    UserViewObject.ST_VIEWDETAIL stDeviceInfo = userview.items[i];
                    string chName, devName;
                    m_frmMain.GetDeviceInfoStringByID(stDeviceInfo.deviceid, stDeviceInfo.channel, out chName, out devName);
                    vgLiveView.SetItemDataEx(i, stDeviceInfo.deviceid, chName, stDeviceInfo.channel, devName, stDeviceInfo.subtype, stDeviceInfo.displayformat);
                    System.Console.WriteLine("SetViewProperties {0} {1} {2}", stDeviceInfo.deviceid, stDeviceInfo.channel, stDeviceInfo.subtype);
                }
                else
                {
                    vgLiveView.SetItemDataEx(i, 0, "", 0, "", (int)ENUM_SUBSTREAM.SUB, -1);
                }
            }
        }

        private void btVTFloat_Click(object sender, EventArgs e)
        {
            FloatView();
        }

        /// <summary>
        /// Creates a new floating ViewForm and hands this container to it through LoadUserView. The
        /// window state and bounds are passed straight through; the float button uses all zeros.
        /// </summary>
        public void FloatView(int windowstate = 0, int x = 0, int y = 0, int width = 0, int height = 0)
        {
            ViewForm frmTop = null;
            frmTop = new ViewForm(m_frmMain);
            try
            {
                // The icon file is chosen by view type from the images folder. Any failure to load
                // it is swallowed, so the view still floats with the form's own icon.
                string imagefilepath = Utils.BaseDirectory + "\\images\\";
                if (m_stUserView.type == ENUM_VIEWTYPE.POPUP)
                {
                    frmTop.Icon = Icon.ExtractAssociatedIcon(imagefilepath + "popup.ico");
                }
                else if (m_stUserView.type == ENUM_VIEWTYPE.AUTOSWITCH)
                {
                    frmTop.Icon = Icon.ExtractAssociatedIcon(imagefilepath + "autoswitch.ico");
                }
                else if (m_stUserView.type == ENUM_VIEWTYPE.VIRTUALMATRIX)
                {
                    frmTop.Icon = Icon.ExtractAssociatedIcon(imagefilepath + "virtualmatrix.ico");
                }
                else
                {
                    frmTop.Icon = Icon.ExtractAssociatedIcon(imagefilepath + "normal.ico");
                }
            }
            catch { }
            frmTop.LoadUserView(this, m_frmMain, windowstate, x, y, width, height);
        }

        private void ClearPopupPosition(Viewer child)
        {
            child.Clear();
            NotifyChildClose(child);
        }

        public void NotifyChildClose(Viewer child)
        {
            // popup/autoswitch에서는 아무 처리도 하지 않는다.
        }

        private void tscView_ContentPanel_Resize(object sender, EventArgs e)
        {
        }

        private void btVTDelete_Click(object sender, EventArgs e)
        {
            // Deletion is performed by the host form, which receives this container.
            BaseForm.DeleteView(this, false);
        }

        private void btVTSetDefault_Click(object sender, EventArgs e)
        {
            // The host form is told by name that this view should become the default; the Default
            // property is changed through that path rather than here.
            BaseForm.NotifyChangeDefaultView(m_stUserView.name, this);
        }

        public void OnFloated()
        {
            // While floating, the view can be neither floated again nor made default. The stored
            // flag is set so that IsFloat and the saved record report it.
            btVTFloat.Enabled = false;
            btVTSetDefault.Enabled = false;
            m_stUserView.isfloated = true;
        }

        public void OnDocked()
        {
            // On docking, the float and set-default buttons come back only for non-default views,
            // and set-default never comes back for virtual matrix views.
            if (m_stUserView.isdefault == false)
            {
                btVTFloat.Enabled = true;
            }
            if (IsVirtualMatrixView)
            {
                btVTSetDefault.Enabled = false;
            }
            else
            {
                if (m_stUserView.isdefault == false)
                {
                    btVTSetDefault.Enabled = true;
                }
            }
            m_stUserView.isfloated = false;
        }

        private void btVTClearAll_Click(object sender, EventArgs e)
        {
            // Asks for confirmation before clearing every cell. After clearing, the host form is
            // told so that other views may change their layout.
            if (Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.YESNO, DALBENOAppString.MsgAskCloseAll, "", "") == DialogResult.No) return;
            ClearAll();
            // allow another view being change
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }

        public void ClearAll()
        {
            // deviceid 0 matches every cell and clear = true empties each one and resets it to
            // live mode, unlike a plain stop, which keeps the assignments.
            this.StopStream(0, true);
        }

        public void OnChangeIsActiveView()
        {
            // Floating and popup views keep streaming regardless of which docked view is active,
            // so activation changes do not touch them.
            if (IsFloat || IsPopupView)
            {
                return;
            }
            if (IsActiveView)
            {
                vgLiveView.StartStream();
            }
            else
            {
                vgLiveView.StopStream();
            }
        }

        public void StartStream(int deviceid = 0)
        {
            // Popup views never start streams from here; their cells start individually in
            // OnEventPopup.
            if (IsPopupView)
            {
                return;
            }
            m_bStartStreamFlag = true;
            // Docked views stream only while they are the active view; floating views always
            // stream. The flag is still set when nothing starts.
            if (IsFloat || this.IsActiveView)
            {
                vgLiveView.StartStream(deviceid);
                System.Console.WriteLine("vgLiveView.StartStream >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>> {0}", deviceid);
            }
        }

        public void RestoreStream(int deviceid = 0)
        {
            m_bStartStreamFlag = true;
            // Unlike StartStream, only floating views restart here; docked views wait for
            // OnChangeIsActiveView.
            if (IsFloat == true)
            {
                vgLiveView.StartStream(deviceid);
            }
        }

        public void StopStream(int deviceid = 0, bool clear = false)
        {
            m_bStartStreamFlag = false;
            // Walks cells by position up to the current cell count and stops each through the
            // per-viewer overload with the same filter and clear mode.
            for (int i = 0; i < vgLiveView.GetCurrentSplits(); i++)
            {
                Viewer v = vgLiveView.GetViewerByIndex(i);
                StopStream(v, deviceid, clear);
            }
        }

        public void StopStream(Viewer viewer, int deviceid = 0, bool clear = false)
        {
            if (viewer == null) return;
            // deviceid 0 acts as a wildcard. Instant playback is stopped through the main form
            // before the live stream is touched.
            if (deviceid == 0 || viewer.DeviceID == deviceid)
            {
                if (viewer.PlayMode == ENUM_PLAYMODE.INSTANTPLAYBACK)
                {
                    m_frmMain.StopInstantPlayback(viewer);
                }
                // clear empties the cell and returns it to live mode; otherwise only a stop
                // request is sent, and the cell keeps its camera for a later StartStream.
                if (clear == true)
                {
                    viewer.Clear();
                    viewer.PlayMode = ENUM_PLAYMODE.LIVE;
                }
                else
                {
                    viewer.RequestStopStream();
                }
            }
        }

        private void btVTChangeRatio_Click(object sender, EventArgs e)
        {
            // Toggling Checked here fires btVTChangeRatio_CheckedChanged, which applies the ratio
            // mode to the grid and notifies the host form. The image key swaps between the normal
            // and selected icon.
            if (btVTChangeRatio.Checked)
            {
                btVTChangeRatio.Checked = false;
                btVTChangeRatio.ImageKey = "ratio";
            }
            else
            {
                btVTChangeRatio.Checked = true;
                btVTChangeRatio.ImageKey = "ratio_s";
            }
        }

        private void btVTChangeRatio_CheckedChanged(object sender, EventArgs e)
        {
            vgLiveView.ChangeRatioMode(btVTChangeRatio.Checked);
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }

        /// <summary>
        /// Returns -1 unless the grid is in one-fill mode with an enlarged viewer; otherwise it
        /// returns that viewer's Index, not its position.
        /// </summary>
        public int GetOnScreenModeViewerIndex()
        {
            if (vgLiveView.ScreenMode != ViewerGroup.ENUM_SCREENMODE.SCREENMODE_ONEFILL)
            {
                return -1;
            }
            Viewer viewer = vgLiveView.GetOneScreenModeViewer();
            if (viewer == null)
                return -1;
            return viewer.Index;
        }

        /// <summary>
        /// Switches the working layout to another template. First it leaves one-fill mode, turning
        /// off the enlarged viewer's quality button as a double-click would. Choosing the current
        /// template does nothing.
        /// </summary>
        private void btVTSplitMenu_Click(object sender, EventArgs e)
        {
            if (vgLiveView.ScreenMode == ViewerGroup.ENUM_SCREENMODE.SCREENMODE_ONEFILL)
            {
                Viewer viewer = vgLiveView.GetOneScreenModeViewer();
                if (viewer != null)
                {
                    viewer.QualityButton.Checked = false;
                }
                vgLiveView.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL, null);
            }
            ToolStripItem item = sender as ToolStripItem;
            System.Console.WriteLine("btVTSplitMenu_Click.... {0}", (int)item.Tag);
            // userview is the working object itself, so every change below applies to
            // m_stCurrentUserView directly.
            UserViewObject userview = m_stCurrentUserView;
            if (userview.template.index == (int)item.Tag)
            {
                return;
            }
            var template = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE();
            if (m_frmMain.GetUserTemplateByIndex((int)item.Tag, ref template) == true)
            {
                if (userview.items == null)
                {
                    userview.items = new UserViewObject.ST_VIEWDETAIL[Math.Max(template.splits, m_nMaxSplitCount)];
                }
                // The new array is never shorter than the old item list or the old cell count.
                // Items beyond the visible cells are kept; for example, 16 items on a 4-cell
                // template keep all 16, and a switch to 9 cells shows items 0 to 8.
                UserViewObject.ST_VIEWDETAIL[] arrItems = new UserViewObject.ST_VIEWDETAIL[Math.Max(userview.items.Length, m_nMaxSplitCount)];
                Array.Copy(userview.items, arrItems, Math.Min(userview.items.Length, arrItems.Length));
                if (userview.items.Length < arrItems.Length)
                {
                    userview.items = new UserViewObject.ST_VIEWDETAIL[arrItems.Length];
                }
                // copy between old and new items
                for (int i = 0; i < this.vgLiveView.GetCurrentSplits(); i++)
                {
                    int idx = 0;
                    do
                    {
                        Viewer v = vgLiveView.GetViewerByIndex(idx++);
                        if (v.Index == i)
                        {
                            arrItems[i].id = v.Index;
                            arrItems[i].channel = v.Channel;
                            arrItems[i].deviceid = v.DeviceID;
                            arrItems[i].subtype = v.SubType;
                            break;
                        }
                    } while (idx != vgLiveView.GetCurrentSplits());
                }
                userview.items = arrItems;
                userview.template = template;
                // AlignControls applies the new template and first page. StartStream then opens
                // streams for cells that became visible, subject to the active/float rule.
                AlignControls(userview);
                StartStream();      // for newly added cameras
                m_stCurrentUserView = userview;
                if (BaseForm != null)
                {
                    BaseForm.OnChangeViewLayer(this, this.Index);
                }
            }
        }

        /// <summary>
        /// Stops and clears all cells, then installs the template at splitindex with an empty item
        /// list of that size. If the template lookup fails, the cells stay cleared and the old
        /// template remains.
        /// </summary>
        public void SetBlankView(int splitindex)
        {
            ClearAll();
            var template = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE();

            if (m_frmMain.GetUserTemplateByIndex(splitindex, ref template))
            {
                m_stCurrentUserView.items = new UserViewObject.ST_VIEWDETAIL[template.splits];
                m_stCurrentUserView.template = template;
                AlignControls(m_stCurrentUserView);
            }
        }

        /// <summary>
        /// Sizes this control inside its parent. In original-ratio mode each cell is treated as 15
        /// wide by 9 high and the whole grid is letterboxed. Otherwise the control fills the
        /// parent's client area.
        /// </summary>
        public void RecalcResize(bool refresh = false)
        {
            Control parent = this.Parent;
            if (IsOriginalRatio)
            {
                int nWidth = m_stCurrentUserView.template.columns * 15;
                int nHeight = m_stCurrentUserView.template.rows * 9;
                // Integer arithmetic. Example: a 2x2 template gives 30x18 units. In a 1000x500
                // parent, nRealWidth = 30*500/18 = 833, which is narrower than 1000, so the grid
                // is 833x500 placed at x = (1000-833)/2 = 83.
                int nRealWidth = nWidth * parent.ClientSize.Height / nHeight;
                int nRealHeight = nHeight * parent.ClientSize.Width / nWidth;
                if (nRealWidth < parent.ClientSize.Width)
                {
                    int width = (parent.ClientSize.Width - nRealWidth) / 2;
                    this.Location = new Point(width, 0);
                    this.Size = new Size(nRealWidth, parent.ClientSize.Height);
                }
                else
                {
                    // When the aspect-correct width would not fit, the full width is used instead
                    // and the grid is centred vertically with height nHeight*width/nWidth.
                    int height = (parent.ClientSize.Height - nRealHeight) / 2;
                    this.Location = new Point(0, height);
                    this.Size = new Size(parent.ClientSize.Width, nRealHeight);
                }
            }
            else if (parent != null)
            {
                this.Location = new Point(0, 0);
                this.Size = parent.ClientSize;
            }
            if (refresh) this.Refresh();
            if (parent != null) System.Console.WriteLine(String.Format(@"RecalcResize {0} {1} {2}, refresh {3}", parent.Text, parent.ClientSize.Width, parent.ClientSize.Height, refresh));
        }

        /// <summary>
        /// A null destination makes the drop a free drop: each camera goes to its existing cell, an
        /// empty one or the last one, and is moved to the front. The grid then leaves one-fill
        /// mode.
        /// </summary>
        public void OnRemoteDragDrop(List<TreeNode> nodes)
        {
            View_DragDropEx(null, nodes);
            if (vgLiveView.ScreenMode != ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL)
            {
                vgLiveView.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL, null);
            }
        }

        /// <summary>
        /// Used by the Go-to menu of another container. It reuses a cell already showing the same
        /// camera, else an empty cell, else the first cell. It passes -1 for stream type and
        /// format, then starts the stream and returns the grid to normal mode.
        /// </summary>
        public void OnRemoteDragDrop(Viewer childOrigin, bool bMove = false)
        {
            Viewer child = vgLiveView.FindSameViewer(childOrigin.DeviceID, childOrigin.Channel);
            if (child == null)
            {
                child = vgLiveView.FindEmptyViewer();
            }
            if (child == null)
            {
                child = vgLiveView.FindFirstViewer();
            }
            if (child != null)
            {
                string chName, devName;
                m_frmMain.GetDeviceInfoStringByID(childOrigin.DeviceID, childOrigin.Channel, out chName, out devName);
                child.SetItemDataEx(childOrigin.DeviceID, chName, childOrigin.Channel, devName, -1, -1);
                child.RequestStartStream();
                if (vgLiveView.ScreenMode != ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL)
                {
                    vgLiveView.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL, null);
                }
            }
        }

        public void ChangeDeviceName(int deviceid, int channel, string newname)
        {
            // A deviceid of 0 never matches a cell, so there is nothing to rename.
            if (deviceid == 0) return;  // nothing to do
            // A negative channel means the device itself was renamed, which updates the subtitle
            // of every cell of that device. Otherwise only the title of the matching channel's
            // cells changes.
            if (channel < 0)
            {
                // device name
                vgLiveView.SetSubTitleByDeviceID(deviceid, newname);
            }
            else
            {
                // channel name
                vgLiveView.SetTitleByChannel(deviceid, channel, newname);
            }
        }
        
        public bool DisplayAlertMessage(int deviceid, int channel, String message)
        {
            // Popup views report false and show nothing. Other views return true even when no cell
            // shows that camera.
            if (IsPopupView) return false;
            List<Viewer> viewers = null;
            if (vgLiveView.FindSameViewerList(deviceid, channel, out viewers) > 0)
            {
                for (int i = 0; i < viewers.Count; i++)
                {
                    // Every cell showing the camera blinks with the message; 3000 is passed as the
                    // blink duration.
                    viewers[i].StartAlertBlinking(message, 3000);
                }
            }
            return true;
        }

        /// <summary>
        /// Handles an event only in popup views. The camera goes to the cell already showing it,
        /// else an empty cell, else the last cell. That cell is moved to the first position,
        /// shifting the others, so the newest event is shown first.
        /// </summary>
        public bool OnEventPopup(ST_EVENTDATAEX eventdataex)
        {
            if (IsPopupView == false) return false;

            BaseParentForm parent = this.BaseForm;
            lock (m_objPopupLock)
            {
                try
                {
                    Viewer child = vgLiveView.FindSameViewer(eventdataex.eventdata.deviceid, eventdataex.eventdata.channel);

                    if (child == null)
                    {
                        child = vgLiveView.FindEmptyViewer();
                    }
                    if (child == null)
                    {
                        child = vgLiveView.FindLastViewer();
                    }
                    if (child != null)
                    {
                        vgLiveView.SetFirstPositionAndShift(child);
                        string chName, devName;
                        m_frmMain.GetDeviceInfoStringByID(eventdataex.eventdata.deviceid, eventdataex.eventdata.channel, out chName, out devName);
                        child.SetItemDataEx(eventdataex.eventdata.deviceid, chName, eventdataex.eventdata.channel, devName, -1, -1);
                        child.RequestStartStream();
                        if (vgLiveView.ScreenMode != ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL)
                        {
                            vgLiveView.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL, null);
                        }
                        // The host form is brought forward before the cell starts blinking. Any
                        // exception in this block is written to the console and the method still
                        // returns true.
                        parent.ActivateEx();
                        child.StartBlinking(3000);
                    }
                    else
                    {
                        System.Console.WriteLine("Cannot find the spot!!!");
                    }
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine(ex.Message);
                }
            }
            return true;
        }

        public int CurrentSplit()
        {
            // Reads the stored view's template, not the working one, so after a split-menu change
            // this reports the saved cell count.
            return m_stUserView.template.splits;
        }
        private void btVTHideToolbar_CheckedChanged(object sender, EventArgs e)
        {
            ShowToolbar(!btVTHideToolbar.Checked);
        }
        /// <summary>
        /// Hides or shows the toolbars inside the viewer cells, not the container's own strip; only
        /// the button's icon and tooltip change with it.
        /// </summary>
        private void ShowToolbar(bool show)
        {
            this.btVTHideToolbar.ImageKey = (show == true) ? "hidebar" : "hidebar_s";
            this.btVTHideToolbar.ToolTipText = (show == true) ? DALBENOAppString.HideToolbar : DALBENOAppString.ShowToolbar;
            vgLiveView.VisibleToolbar = show;
            this.Refresh();
        }

        public void RestoreWindow()
        {
            // Only a minimized host form is restored. The state change and activation run through
            // Invoke on the form's thread.
            Form parent = this.BaseForm;
            if (parent.WindowState == FormWindowState.Minimized)
            {
                parent.Invoke(new Action(() =>
                {
                    parent.WindowState = FormWindowState.Normal;      // window만 올림.
                    parent.Activate();
                }));
            }
        }

        public MainForm GetMainForm()
        {
            return m_frmMain;
        }

        public void StopAllAudio()
        {
        }

        public void StopAllTalk()
        {
        }

        /// <summary>
        /// Opens the rename dialog just below the rename button. An unchanged name is ignored and a
        /// name rejected by CheckNewTitle shows a warning. Otherwise the stored view's name, the
        /// hosting tab page or parent caption, and the main form's record are updated in that
        /// order.
        /// </summary>
        private void btVTChangeName_Click(object sender, EventArgs e)
        {
            RenameViewForm frmRename = new RenameViewForm();
            frmRename.ViewName = Title;
            Rectangle rt = btVTChangeName.Bounds;
            // The button's bounds are relative to the strip, so they are offset by the strip's
            // position and converted to screen coordinates to place the dialog's top-left corner
            // under the button.
            Point pt = tsViewToolbar.PointToScreen(new Point(tsViewToolbar.Left + rt.Left, tsViewToolbar.Top + rt.Height));
            frmRename.Location = pt;
            if (frmRename.ShowDialog(BaseForm) == DialogResult.OK)
            {
                if (frmRename.ViewName == Title)
                {
                    return;
                }
                if (m_frmMain.CheckNewTitle(frmRename.ViewName) == false)
                {
                    Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.WARNING, DALBENOAppString.MsgFillArgument, DALBENOAppString.Warning, "");
                    return;
                }
                string oldname = Title;
                Title = frmRename.ViewName;

                if (this.Parent != null)
                {
                    // TabControl
                    if (this.Parent.GetType() == typeof(TabPage))
                    {
                        TabPage page = (TabPage)this.Parent;
                        page.Name = frmRename.ViewName;
                        if (Default)
                        {
                            // A default view keeps its "(Default)" suffix on the tab; Name gets
                            // the bare new name.
                            page.Text = String.Format(@"{0} ({1})", frmRename.ViewName, DALBENOAppString.Default);
                        }
                        else
                        {
                            page.Text = frmRename.ViewName;
                        }
                    }
                    else
                    {
                        this.Parent.Text = frmRename.ViewName;
                    }
                }

                // The main form receives the old name, captured before Title was changed, so it
                // can find the entry to update.
                m_frmMain.ChangeViewTitle(oldname, frmRename.ViewName);
            }
        }

        public void SetFailStatus(int deviceid, int channel)
        {
            vgLiveView.SetStatusByChannel(deviceid, channel, ENUM_WAITINGSTATUS.FAIL, true);
        }

        /// <summary>
        /// Lets the main form edit the stored auto-switch item list. On OK, the old streams are
        /// stopped but not cleared. The new list is stored, the working copy rebuilt from it,
        /// paging reset to page 1 and streams started again.
        /// </summary>
        private void btVTSetup_Click(object sender, EventArgs e)
        {
            UserViewObject.ST_VIEWDETAIL[] arrItems = m_stUserView.items;
            if (m_frmMain.ShowAutoswitchSeupForm(ref arrItems) == true)
            {
                this.StopStream(0, false);
                m_stUserView.items = arrItems;
                m_stCurrentUserView = GetCurrentUserView();
                AlignControls(m_stCurrentUserView);
                this.StartStream(0);
            }
        }

        private void btVTPrev_Click(object sender, EventArgs e)
        {
            MovePage(false);
        }

        private void btVTNext_Click(object sender, EventArgs e)
        {
            MovePage(true);
        }

        private void btVTPlayPause_CheckedChanged(object sender, EventArgs e)
        {
            // Play or pause applies only to auto-switch views. While playing, the timer pages
            // automatically, and manual paging and split changes are disabled until paused.
            if (IsAutoSwitchView == false) return;
            bool state = this.btVTPlayPause.Checked;

            this.btVTPlayPause.ImageKey = (state == true) ? "as_pause" : "as_play";
            this.btVTPlayPause.ToolTipText = (state == true) ? DALBENOAppString.Pause : DALBENOAppString.Play;
            tmAutoSwitch.Enabled = state;
            btVTNext.Enabled = !state;
            btVTPrev.Enabled = !state;
            btVTSplits.Enabled = !state;

            SetAutoSwitchMode(state);
        }

        /// <summary>
        /// When paging starts, listen, PTZ and speak are turned off in every cell and the cell
        /// toolbars are locked. On pause the toolbars are unlocked, but those buttons stay off.
        /// </summary>
        public void SetAutoSwitchMode(bool set)
        {
            for (int i = 0; i < vgLiveView.GetCurrentSplits(); i++)
            {
                Viewer v = vgLiveView.GetViewerByIndex(i);
                if (set)
                {
                    v.ListenButton.Checked = false;
                    v.PTZButton.Checked = false;
                    v.SpeakButton.Checked = false;
                }
                v.EnabledToolbar = !set;
            }
        }

        private void tmAutoSwitch_Tick(object sender, EventArgs e)
        {
            System.Console.WriteLine("tmAutoSwitch_Tick");
            MovePage(true);
        }

        private void cbVTInterval_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The item id is the interval in seconds, for example 10 becomes 10000 ms.
            SimpleComboItem item = (SimpleComboItem)cbVTInterval.SelectedItem;
            tmAutoSwitch.Interval = item.id * 1000;
        }

        /// <summary>
        /// Shows the next or previous page of the stored item list in the current cells and
        /// restarts streams. With one page or fewer it does nothing.
        /// </summary>
        private void MovePage(bool next)
        {
            if (m_nTotalPage <= 1)
            {
                return;
            }
            if (next)
            {
                // Paging wraps: with 3 pages, next from page 3 goes to page 1 and previous from
                // page 1 goes to page 3.
                m_nCurrentPage++;
                if (m_nCurrentPage > m_nTotalPage)
                {
                    m_nCurrentPage = 1;
                }
            }
            else
            {
                m_nCurrentPage--;
                if (m_nCurrentPage <= 0)
                {
                    m_nCurrentPage = m_nTotalPage;
                }
            }
            int nSplits = vgLiveView.GetCurrentSplits();
            // With 4 cells, page 2 starts at item 4 and fills cells 0 to 3 with items 4 to 7.
            int nStartIndex = (m_nCurrentPage - 1) * nSplits;
            for (int i = 0; i < nSplits; i++)
            {
                Viewer v = vgLiveView.GetViewerByIndex(i);
                int index = nStartIndex + i;
                // Reads m_stUserView.items, the stored list, rather than the working copy. Cells
                // past the end of the list are emptied and tagged with their would-be item index.
                if (index < m_stUserView.items.Count())
                {
                    UserViewObject.ST_VIEWDETAIL stDeviceInfo = m_stUserView.items[index];
                    string chName, devName;
                    m_frmMain.GetDeviceInfoStringByID(stDeviceInfo.deviceid, stDeviceInfo.channel, out chName, out devName);
                    v.SetItemDataEx(stDeviceInfo.deviceid, chName, stDeviceInfo.channel, devName, stDeviceInfo.subtype, -1);
                    System.Console.WriteLine("SetViewProperties {0} {1} {2}", stDeviceInfo.deviceid, stDeviceInfo.channel, stDeviceInfo.subtype);
                    v.Tag = m_stUserView.items[index].id;   // id is split number (0, 1, 2, 3)
                }
                else
                {
                    v.SetItemDataEx(0, "", 0, "", (int)ENUM_SUBSTREAM.SUB, -1);
                    v.Tag = index;
                }
            }
            // Starts streams for the whole group after every cell has its new camera; a stop
            // request for the old cameras is not made here.
            vgLiveView.StartStream();
        }

        private void btVTVMApply_Click(object sender, EventArgs e)
        {
            // request change virtual monitor
            if (btVTVMList.SelectedIndex <= 0)
            {
                return;
            }

            // The selected item's tag string is passed as the profile to the main form; the
            // placeholder at index 0 never reaches this point.
            string profile = (string)((SimpleComboItem)btVTVMList.SelectedItem).tag;
            m_frmMain.RequestChangeTerminalProfileInfo(profile);
        }

        private void OnShowFrameCount(bool value)
        {
            vgLiveView.ShowFrameCount = value;
        }

        #region Event handler for viewer control group
        private void vgLiveView_OnViewerMouseRightDown(object sender, MouseEventArgs e)
        {
            // While this container is in full screen, a right-click only leaves full screen, and
            // no menu opens.
            if (FullScreenMode)
            {
                SetFullScreenMode(false);
                return;
            }

            // When the main form shows only viewers full screen, a right-click in a docked,
            // non-virtual-matrix container returns the main form to normal instead of opening the
            // menu.
            if (VirtualMatrixContainer == false && IsFloat == false && m_frmMain.GetCurrentFullScreenMode() == Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_ONLYVIEWER)
            {
                m_frmMain.ChangeFullScreenMode(Constants.ENUM_FULLSCREEN_MODE.FULLSCREEN_NOTFULLSCREEN);
                return;
            }

            Viewer viewer = sender as Viewer;
            // The opening reads the viewer from Tag: Mono's Show(control, point) sets no SourceControl.
            mnViewChild.Tag = viewer;
            mnViewChild.Show(viewer, e.Location);
        }

        /// <summary>
        /// Confirms, then stops the cell's stream and clears it. Popup views then close the gap by
        /// shifting the remaining cells. The Close item of the context menu also calls this with
        /// the stored viewer.
        /// </summary>
        private void vgLiveView_OnViewerCloseClick(object sender, EventArgs e)
        {
            if (Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.YESNO, DALBENOAppString.MsgAskCloseSpot, "", "") == DialogResult.No) return;
            Viewer viewer = sender as Viewer;
            StopStream(viewer, 0, true);
            if (this.IsPopupView)
            {
                vgLiveView.SetClearPositionAndShift(viewer);
            }
            // allow another view being change
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }

        private void vgLiveView_OnViewerPtzAreaClick(object sender, int command, bool isdown)
        {
            Viewer viewer = sender as Viewer;
            // Mouse down sends ONLYPRESS and mouse up sends ONLYRELEASE for the same command,
            // through the main form.
            if (isdown)
            {
                m_frmMain.OnPtzControl(viewer, (ENUM_PTZCOMMAND)command, ENUM_PTZACTION.ONLYPRESS);
            }
            else
            {
                m_frmMain.OnPtzControl(viewer, (ENUM_PTZCOMMAND)command, ENUM_PTZACTION.ONLYRELEASE);
            }
        }

        private void vgLiveView_OnViewerDragDropCopy(object sender, DragEventArgs e)
        {
            Viewer viewer = sender as Viewer;
            // Only a List<TreeNode> payload from the device tree is accepted; other dragged data
            // is ignored without notifying the host form.
            if (e.Data.GetDataPresent(typeof(List<TreeNode>)))
            {
                List<TreeNode> nodes = (List<TreeNode>)e.Data.GetData(typeof(List<TreeNode>));
                View_DragDropEx(viewer, nodes);
                if (BaseForm != null)
                {
                    BaseForm.OnChangeViewLayer(this, this.Index);
                }
            }
        }

        /// <summary>
        /// Returning true lets the group swap the two cells normally, which it does when both or
        /// neither are previewing. When exactly one is previewing, the move is cancelled. The
        /// source camera is assigned to the destination through its tree node instead, and if no
        /// node is found nothing changes.
        /// </summary>
        private bool vgLiveView_OnViewerDragDropBeforeMove(object source, object dest)
        {
            Viewer v1 = source as Viewer;
            Viewer v2 = dest as Viewer;

            bool v1Previewing = v1.PreviewTime > 0;
            bool v2Previewing = v2.PreviewTime > 0;
            if ((v1Previewing == true && v2Previewing == true) || (v1Previewing == false && v2Previewing == false))
            {
                return true;
            }
            List<TreeNode> nodes = new List<TreeNode>();
            TreeNode node = m_frmMain.FindTreeNode(v1.DeviceID, v1.Channel);
            if (node != null)
            {
                nodes.Add(node);
                View_DragDropEx(v2, nodes);
                if (BaseForm != null)
                {
                    BaseForm.OnChangeViewLayer(this, this.Index);
                }
            }
            return false;
        }

        /// <summary>
        /// The type of the first node decides how the drop is read. A list of cameras is assigned
        /// node by node, and a site or device-grouped group assigns its child cameras. Both stop
        /// after m_nMaxSplitCount nodes. allocationflag is shared across the loop, so only the
        /// first camera goes to the drop target.
        /// </summary>
        private void View_DragDropEx(Viewer dest, List<TreeNode> nodes)
        {
            System.Console.WriteLine("View_DragDropEx : node count {0}", nodes.Count);
            if (nodes == null || nodes.Count == 0) return;
            bool allocationflag = false;
            GroupItemData group = DeviceTreeView.GetGroupItemDataByTreeNode(nodes[0]);
            if (group == null) return;
            if (group.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                int count = 0;
                for (int i = 0; i < nodes.Count; i++)
                {
                    if (count >= m_nMaxSplitCount) break;
                    TreeNode node = nodes[i];
                    System.Console.WriteLine("Assign node {0}", nodes[i].Text);
                    AssignViewEx(node, dest, ref allocationflag);
                    count++;
                }
            }
            else if (group.Type == GroupItemData.ITEMTYPE_SITE || (group.Type == GroupItemData.ITEMTYPE_GROUP && group.SubType == (int)DeviceTreeView.ENUM_DEVICEGROUPITEM_SUBTYPE.GROUP_BY_DEVICE))
            {
                // multiple cameras
                for (int i = 0; i < nodes[0].Nodes.Count; i++)
                {
                    if (i >= m_nMaxSplitCount) break;
                    TreeNode node = nodes[0].Nodes[i];
                    AssignViewEx(node, dest, ref allocationflag);
                }
            }
        }

        private void AssignView_Old(TreeNode node, int deviceid, Viewer dest, ref bool allocationflag)
        {
            if (node.Name == "camera")
            {
                NodeTag nodeTag = (NodeTag)node.Tag;
                Viewer child = vgLiveView.FindSameViewer(deviceid, nodeTag.ID);
                if (dest == null)
                {
                    if (child == null)
                    {
                        child = vgLiveView.FindEmptyViewer();
                        if (child == null)
                        {
                            child = vgLiveView.FindLastViewer();
                        }
                        DropSiteInfo(child, node);
                        System.Console.WriteLine("DropSiteInfo deviceid={0}, channel{1}", deviceid, nodeTag.ID);
                    }
                    if (child != null)
                    {
                        vgLiveView.SetFirstPositionAndShift(child);
                    }
                }
                else
                {
                    if (child == null || dest.Equals(child) == false)        // null means Free dropping...
                    {
                        if (allocationflag == false)
                        {
                            DropSiteInfo(dest, node);
                            allocationflag = true;
                        }
                        else
                        {
                            Viewer empty = vgLiveView.FindEmptyViewer();
                            if (empty != null)
                            {
                                DropSiteInfo(empty, node);
                                System.Console.WriteLine("DropSiteInfo deviceid={0}, channel{1}", deviceid, nodeTag.ID);
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// With no target cell (free drop), a camera already shown keeps its cell. Otherwise it
        /// goes to an empty cell or the last cell, and in both cases that cell moves to the front.
        /// With a target, nothing happens if the target already shows the camera. The first new
        /// camera goes into the target and later ones only into empty cells; if none is found, that
        /// camera is not shown.
        /// </summary>
        private void AssignViewEx(TreeNode node, Viewer dest, ref bool allocationflag)
        {
            GroupItemData group = DeviceTreeView.GetGroupItemDataByTreeNode(node);
            if (group == null) return;
            int parentID = group.ParentID;
            int ID = group.ID;
            if (group.Type == GroupItemData.ITEMTYPE_CAMERA)
            {
                Viewer child = vgLiveView.FindSameViewer(parentID, ID);
                if (dest == null)
                {
                    if (child == null)
                    {
                        child = vgLiveView.FindEmptyViewer();
                        if (child == null)
                        {
                            child = vgLiveView.FindLastViewer();
                        }
                        DropSiteInfo(child, node);
                        System.Console.WriteLine("DropSiteInfo deviceid={0}, channel{1}", parentID, ID);
                    }
                    if (child != null)
                    {
                        vgLiveView.SetFirstPositionAndShift(child);
                    }
                }
                else
                {
                    if (child == null || dest.Equals(child) == false)        // null means Free dropping...
                    {
                        if (allocationflag == false)
                        {
                            DropSiteInfo(dest, node);
                            allocationflag = true;
                        }
                        else
                        {
                            Viewer empty = vgLiveView.FindEmptyViewer();
                            if (empty != null)
                            {
                                DropSiteInfo(empty, node);
                                System.Console.WriteLine("DropSiteInfo deviceid={0}, channel{1}", parentID, ID);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Only nodes named "camera" whose tag carries camera data are accepted. The cell is
        /// cleared only when it shows a different camera. The node tag's Value is set and written
        /// back to node.Tag. A single-cell layout requests the main stream and larger layouts the
        /// sub stream, and the stream is then requested.
        /// </summary>
        public void DropSiteInfo(Viewer viewer, TreeNode node)
        {
            if (node.Name != "camera") return;
            NodeTag nodeTag = (NodeTag)node.Tag;
            if (nodeTag.Extra == null) return;
            GroupItemData cameraInfo = (GroupItemData)nodeTag.Extra;
            if (viewer.DeviceID != cameraInfo.ParentID || viewer.Channel != cameraInfo.ID)
            {
                viewer.Clear();
            }
            nodeTag.Value = true;
            node.Tag = nodeTag;
            viewer.SetItemDataEx(cameraInfo.ParentID, cameraInfo.ParentName, cameraInfo.ID, cameraInfo.Name, this.vgLiveView.GetCurrentSplits() == 1 ? (int)ENUM_SUBSTREAM.MAIN : (int)ENUM_SUBSTREAM.SUB, -1);
            viewer.RequestStartStream();
        }

        private void vgLiveView_OnViewerListenClick(object sender, bool check)
        {
            Viewer viewer = sender as Viewer;
            // Audio on or off is handled by the main form for this cell.
            m_frmMain.OnAudoControl(viewer, check);
        }

        private void vgLiveView_OnViewerQualityClick(object sender, bool check)
        {
            Viewer viewer = sender as Viewer;
            // Checked selects the main stream and unchecked the sub stream. The stream is
            // re-requested with the new type, and the host form is notified of the layout change.
            viewer.SubType = check ? (int)ENUM_SUBSTREAM.MAIN : (int)ENUM_SUBSTREAM.SUB;
            viewer.RequestStartStream();
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }

        private void vgLiveView_OnViewerSnapshotClick(object sender, EventArgs e)
        {
            Viewer viewer = sender as Viewer;
            string message = "";
            // Saves a JPEG with the default file name. On failure an error box is shown; on
            // success the camera identity, title and saved file name are sent to the snapshot
            // saver.
            if (viewer.SaveSnapshotImageWithDefaultName((int)ImageFileType.JPEG, false, out message) == false)
            {
                Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.ERROR, DALBENOAppString.MsgErrorSnapshot, DALBENOAppString.Error, "");
            }
            else
            {
                Constants.SendCommandToSnapshotSaver(ENUM_SHARECOMMAND.SETCAMERANAME, viewer.DeviceID, viewer.Channel, viewer.Title, viewer.GetLastSnapshotFilename());
            }
        }

        private void vgLiveView_OnViewerSpeakClick(object sender, bool check)
        {
            Viewer viewer = sender as Viewer;
            m_frmMain.OnTalkControl(viewer, check);
        }

        private void vgLiveView_OnViewerSelected(object sender, EventArgs e)
        {
            m_frmMain.OnViewSelectionChanged(sender as Viewer);
        }

        /// <summary>
        /// Called by a cell when it needs a stream. An empty cell (deviceid 0) returns false. A
        /// camera the main form reports unavailable gets the unavailable status and false.
        /// </summary>
        private bool vgLiveView_OnViewerRequestStartStream(object sender, int deviceid, int channel, int subtype, int format)
        {
            if (deviceid == 0)
            {
                return false;
            }
            Viewer viewer = sender as Viewer;

            if (m_frmMain.CheckCameraAvailability(deviceid, channel) == false)
            {
                viewer.OnStatus(ENUM_WAITINGSTATUS.FAILUNAVAILABLE, true);
                return false;
            }

            System.Console.WriteLine("Current CPU Usage {0:0.00}", m_frmMain.GetCpuCounter());
            // At 95 % CPU or more, a main-stream request is downgraded to the sub stream, and the
            // cell shows a tooltip for 5000. The counter is read again here, separately from the
            // logged value.
            if ((subtype == (int)ENUM_SUBSTREAM.MAIN) && m_frmMain.GetCpuCounter() >= 95.0)
            {
                viewer.ShowMessageTooltip(DALBENOAppString.MsgNoMoreMainStream1 + Environment.NewLine + DALBENOAppString.MsgNoMoreMainStream2, 5000);
                subtype = (int)ENUM_SUBSTREAM.SUB;
            }
            System.Console.WriteLine("OnViewerStartStream ========================================== {0} {1} {2}", deviceid, channel, subtype);
            // The open command goes to the client host with the possibly downgraded stream type.
            // Failure marks the cell failed. Success is written to the remote log as live-stream
            // access and returns true to the cell.
            if (DorreBex.Constants.SendCommandToClientHost(ENUM_SHARECOMMAND.CLIENT_CAMOPEN, deviceid, channel, subtype, format, (int)ENUM_CAMERAEVENTSTATUS.NONE) == false)
            {
                viewer.OnStatus(ENUM_WAITINGSTATUS.FAIL, true);
                System.Console.WriteLine("[F] OnViewerStartStream ========================================== {0} {1} {2} FAIL", deviceid, channel, subtype);
                return false;
            }
            else
            {
                m_frmMain.WriteRemoteLog(ENUM_LOGCATEGORY.USERVIEW, (int)ENUM_LOGACTIVE.LOGACTIVE_ACCESSS_LIVESTREAM, deviceid, channel, subtype, 0, 0, 0);
                System.Console.WriteLine("[S] OnViewerStartStream ========================================== {0} {1} {2} SUCCESS", deviceid, channel, subtype);
                return true;
            }
        }

        private bool vgLiveView_OnViewerRequestStopStream(object sender, int deviceid, int channel, int subtype, int format)
        {
            // Empty cells have nothing to close; for others the close command's result is returned
            // to the cell.
            if (deviceid == 0)
            {
                System.Console.WriteLine("%%%%%%%%%%%%%%%%%%%%%%%%%");
                return false;
            }
            System.Console.WriteLine("OnViewerStopStream ========================================== {0} {1} {2}", deviceid, channel, subtype, format);
            return DorreBex.Constants.SendCommandToClientHost(ENUM_SHARECOMMAND.CLIENT_CAMCLOSE, deviceid, channel, subtype, format, (int)ENUM_CAMERAEVENTSTATUS.NONE);
        }

        private bool vgLiveView_OnViewerRequestChangeImageFormat(object sender, int deviceid, int channel, int subtype, int format)
        {
            // Sends a reconfigure command with the cell's requested format; empty cells return
            // false.
            if (deviceid == 0)
            {
                System.Console.WriteLine("%%%%%%%%%%%%%%%%%%%%%%%%%");
                return false;
            }

            System.Console.WriteLine("OnViewerChangeImageFormat ========================================== {0} {1} {2} {3}", deviceid, channel, subtype, format);

            return DorreBex.Constants.SendCommandToClientHost(ENUM_SHARECOMMAND.CLIENT_CAMRECONFIGURE, deviceid, channel, subtype, format, (int)ENUM_CAMERAEVENTSTATUS.NONE);
        }

        private void vgLiveView_OnViewerChangeItemData(object sender, EventArgs e)
        {
        }

        private bool vgLiveView_OnViewerBeforeDragDrop(object sender, DragEventArgs e)
        {
            // Popup and auto-switch views refuse drops; their cells are filled by OnEventPopup and
            // MovePage instead.
            if (IsPopupView || IsAutoSwitchView) return false;
            return true;
        }

        private void vgLiveView_OnViewerDoubleClick(object sender, EventArgs e)
        {
            Viewer viewer = sender as Viewer;
            // A double-click toggles between the full grid and one enlarged cell. Entering
            // one-fill turns the cell's quality button on unless Keep Quality is checked, pauses
            // this view's auto-switch, and for docked views also stops the main form's
            // auto-switch. Leaving turns quality back off, again unless Keep Quality is checked.
            if (vgLiveView.ScreenMode == ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL)
            {
                vgLiveView.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_ONEFILL, viewer);
                if (btVTKeepQuality.Checked == false)
                {
                    viewer.QualityButton.Checked = true;
                }
                if (IsAutoSwitchView && btVTPlayPause.Checked == true)
                {
                    btVTPlayPause.Checked = false;
                }
                if (m_stUserView.isfloated == false)
                {
                    m_frmMain.StopAutoSwitch();
                }
            }
            else
            {
                vgLiveView.SetScreenMode(ViewerGroup.ENUM_SCREENMODE.SCREENMODE_NORMAL, viewer);
                if (btVTKeepQuality.Checked == false)
                {
                    viewer.QualityButton.Checked = false;
                }
            }
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }

        private void mnitemViewChildAudioListen_Click(object sender, EventArgs e)
        {
            // Each menu handler acts on the viewer stored in the menu's Tag on right-click, and
            // returns when there is none.
            if (this.mnViewChild.Tag == null) return;

            // state changed
            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            // Toggling the viewer's own button keeps the menu and the cell toolbar in one state;
            // the menu check marks are re-read from these buttons in mnViewChild_Opening.
            viewer.ListenButton.Checked = !viewer.ListenButton.Checked;
        }

        private void mnitemViewChildAudioTalk_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            // state changed
            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            viewer.SpeakButton.Checked = !viewer.SpeakButton.Checked;
        }

        private void mnitemViewChildClose_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            vgLiveView_OnViewerCloseClick(viewer, e);
        }

        private void mnitemViewChildGoTo_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            System.Console.WriteLine(e.ClickedItem.Text);
            // The clicked item's text is the key of the target container. The cell stops blinking
            // and its camera is handed to that container, which picks the cell to use.
            ViewContainer v = m_frmMain.FindViewContainerByKey(e.ClickedItem.Text);
            if (v != null)
            {
                viewer.StopBlinking();
                v.OnRemoteDragDrop(viewer);
            }
        }

        private void mnitemViewChildInstantPlayback_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            // Switches the cell between live and instant playback. Instant playback starts with 0
            // as its argument.
            if (viewer.PlayMode == ENUM_PLAYMODE.INSTANTPLAYBACK)
            {
                viewer.GoToLiveMode();
            }
            else
            {
                viewer.GoToInstantPlayback(0);
            }
        }

        private void mnitemViewChildQuality_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            viewer.QualityButton.Checked = !viewer.QualityButton.Checked;
        }

        private void mnitemViewChildRetry_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            // Passes true to RequestStartStream for the retry; the plain stream requests elsewhere
            // call it without an argument.
            viewer.RequestStartStream(true);
        }

        private void mnitemViewChildSnapshot_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;

            vgLiveView_OnViewerSnapshotClick(viewer, e);
        }

        private void mnitemViewChildEnhancedDisplay_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            // The menu item's check is flipped first, and the viewer button is set from it. The
            // same pattern is used for digital zoom, magnifier and PTZ.
            this.mnitemViewChildEnhancedDisplay.Checked = !this.mnitemViewChildEnhancedDisplay.Checked;
            viewer.EnhancedDisplayButton.Checked = this.mnitemViewChildEnhancedDisplay.Checked;
        }

        private void mnitemViewChildDigitalZoom_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            this.mnitemViewChildDigitalZoom.Checked = !this.mnitemViewChildDigitalZoom.Checked;
            viewer.DigitalZoomButton.Checked = this.mnitemViewChildDigitalZoom.Checked;
        }

        private void mnitemViewChildMagnifier_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            this.mnitemViewChildMagnifier.Checked = !this.mnitemViewChildMagnifier.Checked;
            viewer.MagnifierButton.Checked = this.mnitemViewChildMagnifier.Checked;
        }

        private void mnitemViewChildPTZ_Click(object sender, EventArgs e)
        {
            if (this.mnViewChild.Tag == null) return;

            Viewer viewer = (Viewer)this.mnViewChild.Tag;
            this.mnitemViewChildPTZ.Checked = !this.mnitemViewChildPTZ.Checked;
            viewer.PTZButton.Checked = this.mnitemViewChildPTZ.Checked;
        }

        /// <summary>
        /// Prepares the menu for the viewer stored in Tag. Every action item is enabled only for a
        /// cell that shows a camera. The checkmarks are read from that viewer, and enhanced display
        /// counts as on when the requested format is STANDARD.
        /// </summary>
        private void mnViewChild_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.mnViewChild.ImageList = this.vgLiveView.ViewerImageList;
            Viewer source = (Viewer)this.mnViewChild.Tag;
            this.mnViewChild.Tag = source;

            this.mnitemViewChildSnapshot.ImageKey = "snapshot";
            this.mnitemViewChildQuality.ImageKey = source.QualityButton.Checked ? "quality_s" : "quality";
            this.mnitemViewChildClose.ImageKey = "clear";
            bool bEnabled = (source.DeviceID != 0);
            this.mnitemViewChildSnapshot.Enabled = bEnabled;
            this.mnitemViewChildQuality.Enabled = bEnabled;
            this.mnitemViewChildClose.Enabled = bEnabled;
            this.mnitemViewChildAudio.Enabled = bEnabled;
            this.mnitemViewChildGoTo.Enabled = bEnabled;
            this.mnitemViewChildRetry.Enabled = bEnabled;
            this.mnitemViewChildInstantPlayback.Enabled = bEnabled;
            this.mnitemViewChildDigitalZoom.Enabled = bEnabled;
            this.mnitemViewChildMagnifier.Enabled = bEnabled;
            this.mnitemViewChildPTZ.Enabled = bEnabled;
            this.mnitemViewChildEnhancedDisplay.Checked = source.GetRequestImageFormat() == ENUM_PIXELFORMAT.STANDARD;
            this.mnitemViewChildDigitalZoom.Checked = source.DigitalZoomButton.Checked;
            this.mnitemViewChildMagnifier.Checked = source.MagnifierButton.Checked;
            this.mnitemViewChildPTZ.Checked = source.PTZButton.Checked;

            // For an auto-switch view Go-to is hidden, and audio and close are disabled while
            // paging runs. Other views rebuild the Go-to list without this view's own title and
            // sync the listen and talk marks.
            if (source.DeviceID != 0)   // not empty viewer
            {
                if (IsAutoSwitchView)
                {
                    mnitemViewChildGoTo.Visible = false;
                    if (IsPlayingAutoSwitch)
                    {
                        mnitemViewChildAudio.Enabled = false;
                        mnitemViewChildClose.Enabled = false;
                    }
                }
                else
                {
                    m_frmMain.AddAvaibaleViewsToGotoMenu(mnitemViewChildGoTo, Title);
                    this.mnitemViewChildAudioListen.Checked = source.ListenButton.Checked;
                    this.mnitemViewChildAudioTalk.Checked = source.SpeakButton.Checked;
                }
            }
            else
            {
                mnitemViewChildGoTo.Visible = false;
            }
            // In playback mode, quality, audio, retry and Go-to are hidden, and the
            // instant-playback item becomes the switch back to live view.
            if (source.PlayMode == ENUM_PLAYMODE.LIVE)
            {
                mnitemViewChildSnapshot.Visible = true;
                mnitemViewChildQuality.Visible = true;
                mnitemViewChildClose.Visible = true;
                mnitemViewChildAudio.Visible = true;
                mnitemViewChildRetry.Visible = true;
                mnitemViewChildInstantPlayback.Visible = true;
                mnitemViewChildInstantPlayback.Text = DALBENOAppString.InstantPlayback;
            }
            else
            {
                mnitemViewChildSnapshot.Visible = true;
                mnitemViewChildQuality.Visible = false;
                mnitemViewChildClose.Visible = true;
                mnitemViewChildAudio.Visible = false;
                mnitemViewChildRetry.Visible = false;
                mnitemViewChildInstantPlayback.Visible = true;
                mnitemViewChildGoTo.Visible = false;
                mnitemViewChildInstantPlayback.Text = DALBENOAppString.LiveView;
            }
            // In a virtual matrix container, only quality, close and the zoom, magnifier and PTZ
            // items stay visible, whatever the play mode.
            if (VirtualMatrixContainer)
            {
                mnitemViewChildSnapshot.Visible = false;
                mnitemViewChildAudio.Visible = false;
                mnitemViewChildGoTo.Visible = false;
                mnitemViewChildRetry.Visible = false;
                mnitemViewChildInstantPlayback.Visible = false;
                mnitemViewChildEnhancedDisplay.Visible = false;
            }
        }
        #endregion

        private void btVTFullScreenMode_Click(object sender, EventArgs e)
        {
            SetFullScreenMode(true);
        }

        /// <summary>
        /// Entering full screen saves the toolbar state and whether the parent is already a
        /// ViewForm. It hides every toolbar, floats the view first if it was docked, and puts the
        /// ViewForm into full screen. The main form is hidden only when the view was docked.
        /// Leaving closes that temporary window and shows the main form again, or just takes an
        /// already floating window out of full screen, and then restores the toolbars.
        /// </summary>
        public void SetFullScreenMode(bool set)
        {
            if (set)
            {
                Form oldform = BaseForm;
                m_SaveCurrentStatus.ToolbarStatus = btVTHideToolbar.Checked;
                m_SaveCurrentStatus.FloatStatus = this.Parent.GetType() == typeof(ViewForm);
                btVTHideToolbar.Checked = true;
                tscView.TopToolStripPanelVisible = false;
                if (m_SaveCurrentStatus.FloatStatus == false)
                {
                    FloatView();
                    // FloatView reparents this control into a new ViewForm, so BaseForm is read
                    // again to get that form instead of the old host.
                    oldform = BaseForm;
                }

                ViewForm frmTop = (ViewForm)oldform;
                frmTop.SetFullScreenMode(true);
                m_SaveCurrentStatus.ParentForm = frmTop;
                if (m_SaveCurrentStatus.FloatStatus == false)
                {
                    m_frmMain.Visible = false;
                }
            }
            else
            {
                if (m_SaveCurrentStatus.ParentForm != null)
                {
                    if (m_SaveCurrentStatus.FloatStatus == false)
                    {
                        m_SaveCurrentStatus.ParentForm.Close();
                        m_frmMain.Visible = true;
                    }
                    else
                    {
                        m_SaveCurrentStatus.ParentForm.SetFullScreenMode(false);
                        m_SaveCurrentStatus.ParentForm = null;
                    }
                }
                // Restoring Checked fires btVTHideToolbar_CheckedChanged, which puts the cell
                // toolbars back as they were before full screen.
                btVTHideToolbar.Checked = m_SaveCurrentStatus.ToolbarStatus;
                tscView.TopToolStripPanelVisible = true;
            }
            this.Refresh();
            FullScreenMode = set;
        }

        public void SetShowToolbar(bool show)
        {
            // Shows or hides both the container strip and the cell toolbars together, without
            // changing the hide-toolbar button's checked state.
            tscView.TopToolStripPanelVisible = show;
            ShowToolbar(show);
        }

        public void RestoreShowToolbar()
        {
            // Brings the container strip back and sets the cell toolbars from the hide-toolbar
            // button's state.
            tscView.TopToolStripPanelVisible = true;
            bool show = !btVTHideToolbar.Checked;
            ShowToolbar(show);
        }

        public void SetCameraStatusFlag(int deviceid, int channel, ENUM_CAMERAEVENTSTATUS status, bool set)
        {
            vgLiveView.SetCameraStatusFlag(deviceid, channel, status, set);
        }

        public void RequestRestart(int deviceid, int channel)
        {
            vgLiveView.RequestRestart(deviceid, channel);
        }

        #region Virtual Matrix 기능
        public string GetTerminalID()
        {
            // Non-virtual-matrix views report "0" for both terminal id and name; renaming is
            // ignored for them.
            if (IsVirtualMatrixView == false) return "0";
            return m_stUserView.terminalid;
        }
        public string GetTerminalName()
        {
            if (IsVirtualMatrixView == false) return "0";
            return m_stUserView.terminalname;
        }
        public void SetTerminalName(string newname)
        {
            if (IsVirtualMatrixView == false) return;
            m_stUserView.terminalname = newname;
        }

        /// <summary>
        /// Turns this container into a virtual matrix container. It hides most toolbar buttons and
        /// every cell tool button except quality and close, enables the playback overlay, and
        /// limits cells to low quality. It sets a preview time of 5000 and records the flag for
        /// cells exchanged later. The switch toolbar is then placed right of the main toolbar.
        /// </summary>
        public void SetPropertiesForVirtualMatrixView()
        {
            this.VirtualMatrixContainer = true;
            this.btVTFloat.Visible =
            this.btVTFullScreenMode.Visible =
            this.btVTSetDefault.Visible =
            this.btVTChangeName.Visible =
            this.btVTInstantPlaybackAll.Visible =
            this.btVTLiveViewAll.Visible =
            this.btVTEnhancedDisplayAll.Visible =
            this.btVTKeepLiveStream.Visible = false;
            this.btVTPreviewAll.Visible = true;

            vgLiveView.VisibleDigitalZoomButton =
            vgLiveView.VisibleListenButton =
            vgLiveView.VisibleMagnifierButton =
            vgLiveView.VisiblePTZButton =
            vgLiveView.VisibleSpeakButton =
            vgLiveView.VisibleShapshotButton =
            vgLiveView.VisibleLiveViewButton =
            vgLiveView.VisibleInstantPlaybackButton =
            vgLiveView.VisibleEnhancedDisplayButton = false;

            vgLiveView.EnablePlayback = true;
            vgLiveView.VisibleOverlayPlaybackButton = true;
            vgLiveView.ShowAlwaysOverlayPlaybackButton = true;
            vgLiveView.LowQualityOnly = true;
            vgLiveView.EnhancedDisplayOnly = false;
            vgLiveView.DefaultEnhancedDisplayMode = true;
            vgLiveView.PreviewTime = 5000;
            m_bHaveVirtualMatrixProperty = true;

            tsViewVMSwitch.Location = new Point(tsViewToolbar.Width + 3, 0);
        }

        /// <summary>
        /// Applies the container's mode to one cell after an exchange. In virtual matrix mode the
        /// tool buttons are hidden, and playback, overlay, low quality and a 5000 preview time are
        /// on. Otherwise the buttons show, preview is 0, only instant playback is offered, and the
        /// cell's stream is requested again.
        /// </summary>
        public void SetPropertiesForVirtualMatrixViewByViewer(Viewer viewer)
        {
            ToolStripButton DigitalZoomButton = viewer.DigitalZoomButton;
            ToolStripButton ListenButton = viewer.ListenButton;
            ToolStripButton MagnifierButton = viewer.MagnifierButton;
            ToolStripButton PTZButton = viewer.PTZButton;
            ToolStripButton SpeakButton = viewer.SpeakButton;
            ToolStripButton SnapshotButton = viewer.SnapshotButton;
            ToolStripButton EnhancedDisplayButton = viewer.EnhancedDisplayButton;

            EnhancedDisplayButton.Visible = SnapshotButton.Visible =
                SpeakButton.Visible = PTZButton.Visible = MagnifierButton.Visible =
                ListenButton.Visible = DigitalZoomButton.Visible =
                m_bHaveVirtualMatrixProperty == false ? true : false;

            viewer.EnabledPlayback = viewer.VisibleOverlayPlaybackButton =
                viewer.ShowAlwaysOverlayPlaybackButton = viewer.LowQualityOnly = m_bHaveVirtualMatrixProperty;
            viewer.PreviewTime = m_bHaveVirtualMatrixProperty ? 5000 : 0;

            if (m_bHaveVirtualMatrixProperty)
            {
                viewer.InstantPlaybackButton.Visible = viewer.LiveViewButton.Visible = false;
            }
            else
            {
                viewer.InstantPlaybackButton.Visible = true;
                viewer.LiveViewButton.Visible = false;
            }

            if (!m_bHaveVirtualMatrixProperty)
            {
                viewer.RequestStartStream();
            }
        }

        private void btVTPreviewAll_Click(object sender, EventArgs e)
        {
            // Starts streams under the usual active/float rule; the button is shown only in
            // virtual matrix containers.
            StartStream();
        }
        #endregion

        private void vgLiveView_OnViewerDragDropAfterMove(object sender, DragEventArgs e)
        {
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }

        private void vgLiveView_OnViewerPauseClick(object sender, EventArgs e)
        {
            Viewer viewer = sender as Viewer;
            // In live mode, pause stops the stream. In instant playback mode, the main form pauses
            // the recording and the stream is left alone.
            if (viewer.PlayMode == ENUM_PLAYMODE.LIVE)
            {
                viewer.RequestStopStream();
                return;
            }
            m_frmMain.PlayInstantPlayback(viewer, ENUM_PLAYBACKMODE.PAUSE);
        }

        private void vgLiveView_OnViewerPlayClick(object sender, EventArgs e)
        {

            Viewer viewer = sender as Viewer;
            // In live mode, play requests the stream again with true; in playback mode it resumes
            // the recording through the main form.
            if (viewer.PlayMode == ENUM_PLAYMODE.LIVE)
            {
                viewer.RequestStartStream(true);
                return;
            }
            m_frmMain.PlayInstantPlayback(viewer, ENUM_PLAYBACKMODE.PLAY);
        }

        private void vgLiveView_OnExchangeViewer(object sender, EventArgs e)
        {
            Viewer viewer = sender as Viewer;
            SetPropertiesForVirtualMatrixViewByViewer(viewer);
        }

        private void vgLiveView_OnViewerPreviewStopped(object sender, EventArgs e)
        {
        }

        private void btVTKeepQuality_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btVTKeepQuality.Checked)
            {
                this.btVTKeepQuality.ImageKey = "keepquality_s";
            }
            else
            {
                this.btVTKeepQuality.ImageKey = "keepquality";
            }
        }

        private void vgLiveView_OnViewerLiveViewModeClick(object sender, int value)
        {
            Viewer viewer = sender as Viewer;
            // Already live means nothing to do. Otherwise playback is stopped through the main
            // form before the mode is set to live and the live stream requested.
            if (viewer.PlayMode == ENUM_PLAYMODE.LIVE)
            {
                return;
            }
            m_frmMain.StopInstantPlayback(viewer);
            viewer.PlayMode = ENUM_PLAYMODE.LIVE;
            viewer.RequestStartStream();
        }

        private void vgLiveView_OnViewerInstantPlaybackModeClick(object sender, int value)
        {
            Viewer viewer = sender as Viewer;
            if (viewer.PlayMode == ENUM_PLAYMODE.INSTANTPLAYBACK)
            {
                return;
            }
            // With Keep Live Stream checked, the live stream keeps running underneath instant
            // playback. Otherwise it is stopped first. The value from the button is passed on to
            // the main form with the camera.
            if (this.btVTKeepLiveStream.Checked == false)
            {
                viewer.RequestStopStream();
            }
            viewer.PlayMode = ENUM_PLAYMODE.INSTANTPLAYBACK;
            m_frmMain.StartInstantPlayback(viewer, viewer.DeviceID, viewer.Channel, value);
        }

        private void vgLiveView_OnViewerSeekPlaybackClick(object sender, TimeSpan ts)
        {
            Viewer viewer = sender as Viewer;
            m_frmMain.SeekInstantPlayback(viewer, ts);
        }

        private void btVTEnhancedDisplayAll_Click(object sender, EventArgs e)
        {
            // Both display-all buttons are disabled only for the duration of the group call and
            // re-enabled afterwards.
            this.btVTEnhancedDisplayAll.Enabled = false;
            this.btVTNormalDisplayAll.Enabled = false;

            vgLiveView.SetAllEnhancedDisplay(true);
            this.btVTEnhancedDisplayAll.Enabled = true;
            this.btVTNormalDisplayAll.Enabled = true;
        }

        private void btVTNormalDisplayAll_Click(object sender, EventArgs e)
        {
            this.btVTEnhancedDisplayAll.Enabled = false;
            this.btVTNormalDisplayAll.Enabled = false;

            vgLiveView.SetAllEnhancedDisplay(false);
            this.btVTNormalDisplayAll.Enabled = true;
            this.btVTEnhancedDisplayAll.Enabled = true;
        }

        private void btVTInstantPlaybackAll_Click(object sender, EventArgs e)
        {
            // Clicking the split button's main part behaves like its Main stream menu item.
            vgLiveView.SetAllSwitchMode(true, (int)ENUM_SUBSTREAM.MAIN);
        }

        private void mnuVTInstantPlaybackAll_MainStream_Click(object sender, EventArgs e)
        {
            vgLiveView.SetAllSwitchMode(true, (int)ENUM_SUBSTREAM.MAIN);
        }

        private void mnuVTInstantPlaybackAll_SubStream_Click(object sender, EventArgs e)
        {
            vgLiveView.SetAllSwitchMode(true, (int)ENUM_SUBSTREAM.SUB);
        }

        private void btVTLiveViewAll_Click(object sender, EventArgs e)
        {
            // Switches every cell back to live view; MAIN is passed as the stream argument.
            vgLiveView.SetAllSwitchMode(false, (int)ENUM_SUBSTREAM.MAIN);
        }

        private void btVTKeepLiveStream_CheckedChanged(object sender, EventArgs e)
        {
            if (this.btVTKeepLiveStream.Checked)
            {
                this.btVTKeepLiveStream.ImageKey = "keepliveview_s";
            }
            else
            {
                this.btVTKeepLiveStream.ImageKey = "keepliveview";
            }
        }

        private void btVTKeepLiveStream_Click(object sender, EventArgs e)
        {
            vgLiveView.FindEmptyViewer();
        }
        #region Event handler(vgLiveView)
        private void vgLiveView_OnViewerEnhancedDisplayClick(object sender, bool check)
        {
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index);
            }
        }
        #endregion

        private void btVTPlaySwitch_Click(object sender, EventArgs e)
        {
            // Sends the chosen interval in seconds (10 by default) as the last argument to the
            // host form; pause sends 0 in that place.
            SimpleComboItem item = (SimpleComboItem)cbVTVMSwitchInterval.SelectedItem;
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index, 0, item.id);
            }
        }

        private void btVTPauseSwitch_Click(object sender, EventArgs e)
        {
            if (BaseForm != null)
            {
                BaseForm.OnChangeViewLayer(this, this.Index, 0, 0);
            }
        }

        private void mnuVTQuality_MainStream_Click(object sender, EventArgs e)
        {
            // Sets quality for every cell: true for the main stream, false for the sub stream in
            // the menu below.
            vgLiveView.SetAllChangeQuality(true);
        }

        private void mnuVTQuality_SubStream_Click(object sender, EventArgs e)
        {
            vgLiveView.SetAllChangeQuality(false);
        }

        /// <summary>
        /// When a cell's live stream starts, it receives the main form's current status flags for
        /// that camera.
        /// </summary>
        private void vgLiveView_OnViewerLiveStreamStarted(object sender, EventArgs e)
        {
            if (m_frmMain != null)
            {
                Viewer viewer = sender as Viewer;
                int flag = m_frmMain.GetCurrentCameraStatus(viewer.DeviceID, viewer.Channel);
                viewer.SetCameraStatusFlag(flag);
                System.Console.WriteLine("vgLiveView_OnViewerLiveStreamStarted : {0}", flag);
            }
        }
    }
}
