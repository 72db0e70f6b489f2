/*
 * Hosts a grid of Viewer panes in a table panel whose layout comes from a ViewTemplate. Group-wide
 * settings are kept in fields: CreateViewer copies them into each new pane, and each property
 * setter pushes a change to every pane already in the panel. Each pane's events are hooked when it
 * enters the panel and re-raised as the group's own events. Panes can be swapped by drag and drop,
 * stretched over the whole grid, or shifted through the slot order that RecalcContants records.
 * Panes dropped by a template change are queued and disposed later through a worker thread that
 * lives as long as the window handle.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

using DorreBex;
using TelveTia;

namespace ZalvaTor
{
    /// <summary>
    /// Panes are addressed in three ways here: by position in tblMain.Controls (SetImageData, Clear
    /// and the other index-based calls), by the Viewer.Index property (GetViewerByIndex,
    /// SetScreenMode), and by the slot number kept in Tag (the shift methods). RecalcContants makes
    /// all three agree, but a swap within one panel changes Index and Tag while the Controls order
    /// stays the same, and a swap between panels changes the Controls order.
    /// </summary>
    public class ViewerGroup : System.Windows.Forms.UserControl
    {
        #region Mmeber
        /// <summary>
        /// The one pane currently selected, or null. Only Viewer_Selected writes it, and it can
        /// still point at a pane that has since been disposed, which Viewer_Selected checks before
        /// using it.
        /// </summary>
        private Viewer m_SelectedViewer;
        /// <summary>
        /// One list object is shared by the group and by every pane it hands the list to, so
        /// changes made through AddDragEffects or GetDragEffects reach all of those panes at once.
        /// </summary>
        private DragEffectList m_DragEffectList;
        private bool m_bEnabledDrag;
        private ImageList m_ilViewer;
        private ImageList m_ilViewerOverlay;
        private ImageList m_ilViewerStatus;
        private System.Windows.Forms.Cursor m_curZoom;
        private System.Windows.Forms.Cursor m_curZoomInAni;
        private System.Windows.Forms.Cursor m_curZoomOutAni;
        /// <summary>
        /// Written only by ChangeRatioMode. CreateViewer copies it into each new pane so that panes
        /// created later match the current ratio setting.
        /// </summary>
        private bool m_bOriginalRatio;

        public enum ENUM_SCREENMODE
        {
            SCREENMODE_NORMAL = 0,
            SCREENMODE_ONEFILL,
        };

        /// <summary>
        /// Changes only at the end of SetScreenMode, after a switch has gone through. The early
        /// returns there leave it untouched.
        /// </summary>
        private ENUM_SCREENMODE m_enumScreenMode = ENUM_SCREENMODE.SCREENMODE_NORMAL;

        /// <summary>
        /// The default 2 by 2 template matches the two 50 percent rows and columns that
        /// InitializeComponent gives tblMain, so the panel looks the same before and after the
        /// first RecalcContants.
        /// </summary>
        private ViewTemplate m_ViewTemplate = new ViewTemplate(2, 2, "", null);
        private bool m_bShowFrameCount = false;
        private long m_nFrameCountRefreshTime;
        private bool m_bShowStatusMessage;
        private bool m_bVisiblePlayandPauseButton;
        private bool m_bVisibleShapshotButton;
        private bool m_bVisibleDigitalZoomButton;
        private bool m_bVisibleMagnifierButton;
        private bool m_bVisibleCloseButton;
        private bool m_bVisiblePTZButton;
        private bool m_bVisibleQualityButton;
        private bool m_bVisibleSpeakButton;
        private bool m_bVisibleListenButton;
        private bool m_bVisibleEnhancedDisplayButton;
        private bool m_bVisibleLiveViewButton;
        private bool m_bVisibleInstantPlaybackButton;
        /// <summary>
        /// Cell data for one pane. Entries in m_dicCellOrder fill only position and the two spans.
        /// m_stSavePosition also uses source, the pane being stretched, and topleft, the pane that
        /// was at cell 0,0.
        /// </summary>
        private struct ST_CELLPOSITION
        {
            public Control source;
            public System.Windows.Forms.TableLayoutPanelCellPosition position;
            public int rowspan;
            public int colspan;
            public Control topleft;
        };
        /// <summary>
        /// Holds one-fill mode state between the two SetScreenMode calls. source is null whenever
        /// the group is in normal mode, which GetOneScreenModeViewer returns as is.
        /// </summary>
        private ST_CELLPOSITION m_stSavePosition;

        private ContextMenuStrip m_mnuPopupMenuForViewer;
        private bool m_bAutoLiveMode;
        private bool m_bUseImageProcess;

        /// <summary>
        /// The worker thread and its work object are created together in StartThread and cleared
        /// together in StopThread. Both are null while the control has no window handle.
        /// </summary>
        private Thread m_QueueThread;
        private ThreadQueueWorks m_QueueWork;
        private int m_nPreviewTime;
        private bool m_bShowTooltip = false;
        private bool m_bEnablePlayback;
        private bool m_bVisibleToolbar = true;
        private bool m_bVisibleOverlayPlaybackButton;
        private bool m_bVisibleOverlayPrevButton;
        private bool m_bVisibleOverlayNextButton;
        private bool m_bShowAlwaysOverlayPlaybackButton;
        private bool m_bLowQualityOnly;
        /// <summary>
        /// A single dictionary object given to every pane as its TextDictionary, so entries added
        /// later with SetButtonTooltips can also be seen by panes that already exist.
        /// </summary>
        private Dictionary<string, string> m_dicStrings = new Dictionary<string, string>();
        private bool m_bEnhancedDisplayOnly;
        private bool m_bDefaultEnhancedDisplayMode;
        /// <summary>
        /// The play mode given to each new pane. The InitialPlayMode setter also pushes it to every
        /// pane that already exists.
        /// </summary>
        private ENUM_PLAYMODE m_enuIntialPlayMode;

        /// <summary>
        /// Taken by SetFirstPositionAndShift and SetClearPositionAndShift, so two shifts on
        /// different threads cannot interleave their cell moves. It is protected, so subclasses can
        /// take the same lock.
        /// </summary>
        protected readonly object m_objPositionLock = new object();
        /// <summary>
        /// Keys are only added, never removed. CreateViewer hands these lists to each new pane.
        /// </summary>
        private List<string> m_lstLiveModeButtonKeys = new List<string>();
        private List<string> m_lstInstantPlaybackModeButtonKeys = new List<string>();

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Every child of this panel is cast to Viewer by the event hooks and by every loop in the
        /// class, so nothing else may be added to it.
        /// </summary>
        private TelveTia.TableLayoutPanelEx tblMain;
        /// <summary>
        /// A 500 ms timer shared by every pane for border blinking. It is not started in
        /// InitializeComponent, so blinking stays off until EnabledBlinkingTimer is set to true.
        /// </summary>
        private System.Windows.Forms.Timer tmTimer;
        private System.Windows.Forms.Timer tmDisposing;

        public event EventHandler OnViewerPlayClick;
        public event EventHandler OnViewerPauseClick;
        public event EventHandler OnViewerNextClick;
        public event EventHandler OnViewerPrevClick;
        public event EventHandler OnViewerSnapshotClick;
        public event EventHandler OnViewerDoubleClick;
        public event EventHandler OnViewerCloseClick;
        public event ButtonEventHandler OnViewerQualityClick;
        public event ButtonEventHandler OnViewerSpeakClick;
        public event ButtonEventHandler OnViewerListenClick;
        public event ButtonEventHandler OnViewerPtzClick;
        public event ButtonEventHandler OnViewerEnhancedDisplayClick;
        public event ButtonEventWithParameterHandler OnViewerLiveViewModeClick;
        public event ButtonEventWithParameterHandler OnViewerInstantPlaybackModeClick;
        public event TimeEventHandler OnViewerSeekPlaybackClick;
        public event BeforeDragDropEventHandler OnViewerBeforeDragDrop;
        public event DragEventHandler OnViewerDragDropCopy;
        public event DragEventHandler OnViewerDragDropAfterMove;
        public event BeforeMoveDragDropEventHandler OnViewerDragDropBeforeMove;
        public event MouseEventHandler OnViewerMouseRightDown;
        public event PTZEventHandler OnViewerPtzAreaClick;
        public event EventHandler OnViewerSelected;
        public event StreamEventHandler OnViewerRequestStartStream;
        public event StreamEventHandler OnViewerRequestStopStream;
        public event EventHandler OnViewerChangeItemData;
        public event EventHandler OnExchangeViewer;
        public event EventHandler OnViewerPreviewStopped;
        public event StreamEventHandler OnViewerRequestChangeImageFormat;
        public event MouseEventHandler OnViewerToolbarMouseDown;
        public event EventHandler OnViewerLiveStreamStarted;

        #region Public Properties
        /// <summary>
        /// No equality check here, so setting the same color again still walks every pane. The
        /// initial value SystemColors.ControlDark comes from the field initializer.
        /// </summary>
        public Color ViewerEmptyBackColor
        {
            get
            {
                return m_clrViewerEmptyBackColor;
            }
            set
            {
                m_clrViewerEmptyBackColor = value;
                OnChangeViewerEmptyBackColor();
            }
        }
        /// <summary>
        /// Like the empty color, this setter pushes on every assignment. The initial value is
        /// SystemColors.Control.
        /// </summary>
        public Color ViewerToolbarBackColor
        {
            get
            {
                return m_clrViewerToolbarBackColor;
            }
            set
            {
                m_clrViewerToolbarBackColor = value;
                OnChangeViewerToolbarBackColor();
            }
        }


        /// <summary>
        /// Pushed to every existing pane on each assignment, and copied into new panes by
        /// CreateViewer.
        /// </summary>
        public bool DefaultEnhancedDisplayMode
        {
            get
            {
                return m_bDefaultEnhancedDisplayMode;
            }
            set
            {
                m_bDefaultEnhancedDisplayMode = value;
                OnChangeDefaultEnhancedDisplayMode();
            }
        }

        /// <summary>
        /// Unlike the name suggests, a change here also resets PlayMode on every pane that already
        /// exists. OnChangeIntialPlayMode does not adjust AutoLiveMode, which CreateViewer ties to
        /// the play mode for new panes only.
        /// </summary>
        public ENUM_PLAYMODE InitialPlayMode
        {
            get
            {
                return m_enuIntialPlayMode;
            }
            set
            {
                m_enuIntialPlayMode = value;
                OnChangeIntialPlayMode();
            }
        }
        public bool ShowFocusRect
        {
            get
            {
                return m_bShowFocusRect;
            }
            set
            {
                // Assigning the current value returns before any pane is touched. Most setters
                // below follow this pattern. The color, default enhanced display, initial play
                // mode, popup menu, toolbar, refresh time, image list and cursor setters push
                // every time.
                if(m_bShowFocusRect == value)
                {
                    return;
                }
                m_bShowFocusRect = value;
                OnChangeShowFucosRect();

            }
        }
        public bool ShowTooltip
        {
            get
            {
                return m_bShowTooltip;
            }
            set
            {
                if (m_bShowTooltip == value)
                {
                    return;
                }
                m_bShowTooltip = value;
                OnChangeShowTooltip();
            }
        }


        /// <summary>
        /// Reads and writes tmTimer directly with no stored field. Because every pane holds the
        /// same timer object, one assignment starts or stops blinking for every pane.
        /// </summary>
        public bool EnabledBlinkingTimer
        {
            get
            {
                return tmTimer.Enabled;
            }
            set
            {
                tmTimer.Enabled = value;
            }
        }

        public bool AutoLiveMode
        {
            get
            {
                return m_bAutoLiveMode;
            }
            set
            {
                if(m_bAutoLiveMode == value)
                {
                    return;
                }
                m_bAutoLiveMode = value;
                // OnChangeAutoLiveMode gives the value to every pane whatever its play mode.
                // CreateViewer, by contrast, gives it only to panes that start in live mode.
                OnChangeAutoLiveMode();
            }
        }
        public int PreviewTime
        {
            get
            {
                return m_nPreviewTime;
            }
            set
            {
                if (m_nPreviewTime == value)
                {
                    return;
                }
                m_nPreviewTime = value;
                // New panes take this value in CreateViewer. This call handles panes that already
                // exist.
                OnChangePreviewTime();
            }
        }

        /// <summary>
        /// SetEnablePlayback(bool) writes the same field without the equality check, so both routes
        /// end in the same group-wide state.
        /// </summary>
        public bool EnablePlayback
        {
            get
            {
                return m_bEnablePlayback;
            }
            set
            {
                if(m_bEnablePlayback == value)
                {
                    return;
                }
                m_bEnablePlayback = value;
                OnChangeEnablePlayback();
            }
        }
        /// <summary>
        /// The three overlay button setters and ShowAlwaysOverlayPlaybackButton each store their
        /// flag and copy it to every pane's matching property.
        /// </summary>
        public bool VisibleOverlayPlaybackButton
        {
            get
            {
                return m_bVisibleOverlayPlaybackButton;
            }
            set
            {

                if (m_bVisibleOverlayPlaybackButton == value)
                {
                    return;
                }
                m_bVisibleOverlayPlaybackButton = value;
                OnChangeVisibleOverlayPlaybackButton();
            }
        }

        public bool VisibleOverlayPrevButton
        {
            get
            {
                return m_bVisibleOverlayPrevButton;
            }
            set
            {

                if (m_bVisibleOverlayPrevButton == value)
                {
                    return;
                }
                m_bVisibleOverlayPrevButton = value;
                OnChangeVisibleOverlayPrevButton();
            }
        }
        public bool VisibleOverlayNextButton
        {
            get
            {
                return m_bVisibleOverlayNextButton;
            }
            set
            {

                if (m_bVisibleOverlayNextButton == value)
                {
                    return;
                }
                m_bVisibleOverlayNextButton = value;
                OnChangeVisibleOverlayNextButton();
            }
        }

        public bool ShowAlwaysOverlayPlaybackButton
        {
            get
            {
                return m_bShowAlwaysOverlayPlaybackButton;
            }
            set
            {

                if (m_bShowAlwaysOverlayPlaybackButton == value)
                {
                    return;
                }
                m_bShowAlwaysOverlayPlaybackButton = value;
                OnChangeShowAlwaysOverlayPlaybackButton();
            }
        }


        /// <summary>
        /// Pushed to every pane only on a real change, and copied into new panes in CreateViewer.
        /// </summary>
        public bool LowQualityOnly
        {
            get
            {
                return m_bLowQualityOnly;
            }
            set
            {
                if (m_bLowQualityOnly == value)
                {
                    return;
                }
                m_bLowQualityOnly = value;
                OnChangeLowQualityOnly();
            }
        }
        public bool EnhancedDisplayOnly
        {
            get
            {
                return m_bEnhancedDisplayOnly;
            }
            set
            {
                if (m_bEnhancedDisplayOnly == value)
                {
                    return;
                }
                m_bEnhancedDisplayOnly = value;
                OnChangeEnhancedDisplayOnly();
            }
        }
        /// <summary>
        /// Every pane gets the same ContextMenuStrip instance. Assigning null gives every pane a
        /// null menu.
        /// </summary>
        public ContextMenuStrip PopupMenuForViewer
        {
            get
            {
                return m_mnuPopupMenuForViewer;
            }
            set
            {
                m_mnuPopupMenuForViewer = value;
                OnChangePopupMenuForViewer();
            }
        }
        /// <summary>
        /// ExchangePosition swaps toolbar visibility between two panes. Setting this property
        /// afterwards overwrites that on every pane.
        /// </summary>
        public bool VisibleToolbar
        {
            get
            {
                return m_bVisibleToolbar;
            }
            set
            {
                m_bVisibleToolbar = value;
                OnChangeVisibleToolbar();
            }
        }

        /// <summary>
        /// The frame count flag and FrameCountRefreshTime are stored as given and copied into each
        /// pane. This class never interprets either value.
        /// </summary>
        public bool ShowFrameCount
        {
            get
            {
                return m_bShowFrameCount;
            }
            set
            {
                if( m_bShowFrameCount == value)
                {
                    return;
                }
                m_bShowFrameCount = value;
                OnChangeShowFrameCount();
            }
        }
        /// <summary>
        /// The long value is passed to each pane unchanged. This class gives it no unit or range.
        /// </summary>
        public long FrameCountRefreshTime
        {
            get
            {
                return m_nFrameCountRefreshTime;
            }
            set
            {
                m_nFrameCountRefreshTime = value;
                OnChangeFrameCountRefreshTime();
            }
        }
        public bool ShowStatusMessage
        {
            get
            {
                return m_bShowStatusMessage;
            }
            set
            {
                if(m_bShowStatusMessage == value)
                {
                    return;
                }
                m_bShowStatusMessage = value;
                OnChangeShowStatusMessage();
            }
        }

        /// <summary>
        /// The button visibility setters write straight to each pane's button control through the
        /// OnVisible methods, passing the new value as an argument rather than having the loop read
        /// the field.
        /// </summary>
        public bool VisiblePlayandPauseButton
		{
            set
            {
                if(m_bVisiblePlayandPauseButton == value)
                {
                    return;
                }
                m_bVisiblePlayandPauseButton = value;
                OnVisiblePlayandPauseButton(m_bVisiblePlayandPauseButton);
            }
            get
            {
                return m_bVisiblePlayandPauseButton;
            }
		}

        public bool VisibleShapshotButton
        {
            set
            {
                if (m_bVisibleShapshotButton == value)
                {
                    return;
                }
                m_bVisibleShapshotButton = value;
                OnVisibleShapshotButton(m_bVisibleShapshotButton);
            }
            get
            {
                return m_bVisibleShapshotButton;
            }
        }

        public bool VisibleDigitalZoomButton
        {
            set
            {
                if (m_bVisibleDigitalZoomButton == value)
                {
                    return;
                }
                m_bVisibleDigitalZoomButton = value;
                OnVisibleDigitalZoomButton(m_bVisibleDigitalZoomButton);
            }
            get
            {
                return m_bVisibleDigitalZoomButton;
            }
        }
        public bool VisibleMagnifierButton
        {
            set
            {
                if (m_bVisibleMagnifierButton == value)
                {
                    return;
                }
                m_bVisibleMagnifierButton = value;
                OnVisibleMagnifierButton(m_bVisibleMagnifierButton);
            }
            get
            {
                return m_bVisibleMagnifierButton;
            }
        }

        public bool VisibleCloseButton
        {
            set
            {
                if (m_bVisibleCloseButton == value)
                {
                    return;
                }
                m_bVisibleCloseButton = value;
                OnVisibleCloseButton(m_bVisibleCloseButton);
            }
            get
            {
                return m_bVisibleCloseButton;
            }
        }

        public bool VisiblePTZButton
        {
            set
            {
                if (m_bVisiblePTZButton == value)
                {
                    return;
                }
                m_bVisiblePTZButton = value;
                OnVisiblePTZButton(m_bVisiblePTZButton);
            }
            get
            {
                return m_bVisiblePTZButton;
            }
        }

        public bool VisibleQualityButton
        {
            set
            {
                if (m_bVisibleQualityButton == value)
                {
                    return;
                }
                m_bVisibleQualityButton = value;
                OnVisibleQualityButton(m_bVisibleQualityButton);
            }
            get
            {
                return m_bVisibleQualityButton;
            }
        }
        public bool VisibleEnhancedDisplayButton
        {
            set
            {
                if (m_bVisibleEnhancedDisplayButton == value)
                {
                    return;
                }
                m_bVisibleEnhancedDisplayButton = value;
                OnVisibleEnhancedDisplayButton(m_bVisibleEnhancedDisplayButton);
            }
            get
            {
                return m_bVisibleEnhancedDisplayButton;
            }
        }
        public bool VisibleLiveViewButton
        {
            set
            {
                if (m_bVisibleLiveViewButton == value)
                {
                    return;
                }
                m_bVisibleLiveViewButton = value;
                OnVisibleLiveViewButton(m_bVisibleLiveViewButton);
            }
            get
            {
                return m_bVisibleLiveViewButton;
            }
        }
        public bool VisibleInstantPlaybackButton
        {
            set
            {
                if (m_bVisibleInstantPlaybackButton == value)
                {
                    return;
                }
                m_bVisibleInstantPlaybackButton = value;
                OnVisibleInstantPlaybackButton(m_bVisibleInstantPlaybackButton);
            }
            get
            {
                return m_bVisibleInstantPlaybackButton;
            }
        }

        public bool VisibleSpeakButton
        {
            set
            {
                if (m_bVisibleSpeakButton == value)
                {
                    return;
                }
                m_bVisibleSpeakButton = value;
                OnVisibleSpeakButton(m_bVisibleSpeakButton);
            }
            get
            {
                return m_bVisibleSpeakButton;
            }
        }

        public bool VisibleListenButton
        {
            set
            {
                if (m_bVisibleListenButton == value)
                {
                    return;
                }
                m_bVisibleListenButton = value;
                OnVisibleListenButton(m_bVisibleListenButton);
            }
            get
            {
                return m_bVisibleListenButton;
            }
        }

        public bool UseImageProcess
        {
            get { return m_bUseImageProcess; }
            set
            {
                if (m_bUseImageProcess == value)
                {
                    return;
                }
                m_bUseImageProcess =value;
                OnChangeUseImageProcess();
            }
        }
        /// <summary>
        /// Read-only. Use SetScreenMode to change it, which updates the field only after a switch
        /// goes through.
        /// </summary>
        public ViewerGroup.ENUM_SCREENMODE ScreenMode
        {
            get
            {
                return m_enumScreenMode;
            }
        }
        /// <summary>
        /// A different template rebuilds the grid at once through RecalcContants. Existing panes
        /// are reused up to the new Splits, and panes beyond it are removed and queued for
        /// disposal.
        /// </summary>
        public ViewTemplate ViewTemplate
        {
            set
            {
                if (m_ViewTemplate != value)
                {
                    m_ViewTemplate = value;
                    OnChangeViewTemplate();
                }
            }
            get
            {
                return m_ViewTemplate;
            }
        }
        /// <summary>
        /// Hosts that add controls through this panel must add Viewer instances only, because
        /// tblMain_ControlAdded and every loop here cast each child.
        /// </summary>
        public TelveTia.TableLayoutPanelEx TableLayout
        {
            get { return tblMain; }
        }

        /// <summary>
        /// Each change is pushed to every pane. New panes copy it in CreateViewer.
        /// </summary>
        public bool EnabledDrag
        {
            get{ return m_bEnabledDrag; }
            set
            {
                if(m_bEnabledDrag != value)
                {
                    m_bEnabledDrag = value;
                    OnChangeEnabledDrag();
                }
            }
        }
        /// <summary>
        /// Null when no pane is selected. It is set only by Viewer_Selected, never by this group's
        /// own methods.
        /// </summary>
        public Viewer SelectedViewer
        {
            get { return m_SelectedViewer; }
        }

        /// <summary>
        /// Assigning null here passes null to every existing pane, while CreateViewer skips a null
        /// list and leaves a new pane its own default.
        /// </summary>
        public ImageList ViewerImageList
        {
            get { return m_ilViewer; }
            set
            {
                m_ilViewer = value;
                OnChangeViewerImageList();
            }
        }
        /// <summary>
        /// Write-only. The stored list is used again only by CreateViewer, which skips it when
        /// null.
        /// </summary>
        public ImageList ViewerOverlayImageList
        {
            set
            {
                m_ilViewerOverlay = value;
                OnChangeViewerOverlayImageList();
            }
        }
        /// <summary>
        /// Write-only, like the overlay list. The OnChange method pushes the value even when it is
        /// null.
        /// </summary>
        public ImageList ViewerStatusImageList
        {
            set
            {
                m_ilViewerStatus = value;
                OnChangeViewerStatusImageList();
            }
        }
        /// <summary>
        /// Unlike CreateViewer, which gives a new pane the cursor only when it is not null, this
        /// setter passes null to every existing pane too.
        /// </summary>
        public System.Windows.Forms.Cursor ZoomCursor
        {
            get { return m_curZoom; }
            set
            {
                m_curZoom = value;
                // Every control in tblMain is cast to Viewer. The panel must hold nothing but
                // panes.
                for (int i = 0; i < tblMain.Controls.Count; i++)
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    viewer.ZoomCursor = value;
                }
            }
        }
        /// <summary>
        /// Same handling as ZoomCursor: stored for future panes and pushed to every current pane,
        /// null included.
        /// </summary>
        public System.Windows.Forms.Cursor ZoomInAniCursor
        {
            get { return m_curZoomInAni; }
            set
            {
                m_curZoomInAni = value;
                for (int i = 0; i < tblMain.Controls.Count; i++)
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    viewer.ZoomInAniCursor = value;
                }
            }
        }
        /// <summary>
        /// Same handling as ZoomCursor and ZoomInAniCursor.
        /// </summary>
        public System.Windows.Forms.Cursor ZoomOutAniCursor
        {
            get { return m_curZoomOutAni; }
            set
            {
                m_curZoomOutAni = value;
                for (int i = 0; i < tblMain.Controls.Count; i++)
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    viewer.ZoomOutAniCursor = value;
                }
            }
        } 

        #endregion
        #endregion
        #region Constuctor
        /// <summary>
        /// By default, dragging a pane moves it, and dropping one tree node or a list of tree nodes
        /// copies into a pane.
        /// </summary>
        public ViewerGroup()
        {
            // Must run first, because SetDragEffects below walks tblMain.Controls, and tblMain
            // does not exist until InitializeComponent creates it.
            InitializeComponent();

            // Default Drag Effects (Viewer Move, TreeNode Copy)
            DragEffectList draglist = new DragEffectList(
                new DragEffect(typeof(Viewer), DragDropEffects.Move),
                new DragEffect(typeof(System.Windows.Forms.TreeNode), DragDropEffects.Copy),
                new DragEffect(typeof(List<System.Windows.Forms.TreeNode>), DragDropEffects.Copy)
                );
            // The panel has no panes yet at this point, so the loop in SetDragEffects visits
            // nothing. The list reaches each pane later through CreateViewer.
            this.SetDragEffects(draglist);
        }
        #endregion
        #region Event Monitor
        private void ViewerGroup_Load(object sender, EventArgs e)
        {
            // The first pane creation happens here. Any property set before Load only stores its
            // field, because the panel is still empty, and CreateViewer then copies those fields
            // into the new panes.
            this.RecalcContants();
        }
        /// <summary>
        /// The disposal worker thread lives as long as the window handle. It is started before the
        /// base handler runs and stopped before the base handler on destroy.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            StartThread();
            base.OnHandleCreated(e);
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            StopThread();
            base.OnHandleDestroyed(e);
        }
        #endregion
        #region Internal Methods
        Dictionary<int, ST_CELLPOSITION> m_dicCellOrder = new Dictionary<int, ST_CELLPOSITION>();
        private Cursor[] m_PtzCursors = new Cursor[10];
        private Cursor[] m_PtzSetCursors = new Cursor[10];
        private bool m_bShowFocusRect = true;
        private Queue<Viewer> m_queDisposingViewer = new Queue<Viewer>();
        private Color m_clrViewerToolbarBackColor = SystemColors.Control;
        private Color m_clrViewerEmptyBackColor = SystemColors.ControlDark;

        /// <summary>
        /// Rebuilds the grid from m_ViewTemplate. It sets the row and column styles, creates panes
        /// until there are Splits of them, places each pane in its cell, records the slot order in
        /// m_dicCellOrder, and removes panes beyond Splits.
        /// </summary>
        private void RecalcContants()
        {
                // m_dicCellOrder is rebuilt from scratch. Its keys are the slot numbers 0 to
                // Splits-1, which FindEmptyViewer, FindLastViewer and the shift methods walk in
                // order.
                m_dicCellOrder.Clear();
                // Layout is suspended on the calling thread. All cell and span changes below are
                // then applied in one pass when ResumeLayout runs.
                tblMain.SuspendLayout();
                this.tblMain.ColumnStyles.Clear();
                this.tblMain.RowStyles.Clear();

                // The styles were cleared above and are added again below, so the panel ends up
                // with exactly one style per row and per column for the new counts.
                this.tblMain.ColumnCount = m_ViewTemplate.Columns;
                this.tblMain.RowCount = m_ViewTemplate.Rows;
                for (int i = 0; i < this.tblMain.RowCount; i++)
                {
                    // This is integer division, so 3 rows give 33 each instead of 33.3. Percent
                    // styles are shared in proportion, so the rows still come out equal.
                    this.tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100 / this.tblMain.RowCount));
                }
                // One style per column (Mono shares the width among every style in the list).
                for (int j = 0; j < this.tblMain.ColumnCount; j++)
                    this.tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100 / this.tblMain.ColumnCount));

                Viewer viewer = null;
                int col, row, colspan, rowspan, customindex;
                // Each slot from 0 to Splits-1 is visited once. For a plain 2 by 2 template with
                // Splits 4, slots 0 to 3 land in cells (column,row) (0,0), (1,0), (0,1) and (1,1).
                for (int i = 0; i < m_ViewTemplate.Splits; i++)
                {
                    // A pane is created only when the panel holds fewer controls than the current
                    // slot. Existing panes are reused, and they keep their stream and item data.
                    if (i >= tblMain.Controls.Count)
                    {
                        // New panes get their slot number as their starting Index, so their
                        // default titles run 1, 2, 3 and so on in slot order.
                        viewer = CreateViewer(i);
                        // Adding to the panel raises tblMain_ControlAdded, which hooks the pane's
                        // events. That happens on the UI thread whether or not the call is
                        // marshalled.
                        if(tblMain.InvokeRequired)
                        {
                            tblMain.Invoke(new Action( () =>
                            {
                                tblMain.Controls.Add(viewer);
                            }));
                        }
                        else
                        {
                            tblMain.Controls.Add(viewer);
                        }
                        Thread.Sleep(1); // 즉시추가시 에러 체크
                    }
                    // The pane at Controls position i gets slot i. Its Index is reset here, which
                    // undoes any earlier Index swap.
                    viewer = (Viewer)tblMain.Controls[i];
                    viewer.Index = i;

                    // In a custom view, CustomViewItemList must hold at least Splits entries. Each
                    // entry's column, row and spans are used exactly as given.
                    if ( m_ViewTemplate.IsCustomView() )
                    {
                        col = m_ViewTemplate.CustomViewItemList[i].col;
                        row = m_ViewTemplate.CustomViewItemList[i].row;
                        colspan = m_ViewTemplate.CustomViewItemList[i].colspan;
                        rowspan = m_ViewTemplate.CustomViewItemList[i].rowspan;
                        customindex = m_ViewTemplate.CustomViewItemList[i].id;
                    }
                    else
                    {
                        // Plain grids fill row by row. For example, with 3 columns, i = 4 gives
                        // column 1 and row 1. Every plain pane spans exactly one cell.
                        col = i % m_ViewTemplate.Columns;
                        // The special case for i = 0 gives the same result as i / Columns, since
                        // both are 0. For example, with 2 columns, i = 3 gives row 1.
                        row = (i == 0) ? 0 : i / m_ViewTemplate.Columns;
                        colspan = 1;
                        rowspan = 1;
                        customindex = i;
                    }

                    TableLayoutPanelCellPosition position = new TableLayoutPanelCellPosition(col, row);
                    // Cell and spans are set on every pass, including for reused panes, so a pane
                    // left stretched by one-fill mode or moved by a shift returns to its slot's
                    // cell.
                    this.tblMain.SetCellPosition(viewer, position);
                    this.tblMain.SetRowSpan(viewer, rowspan);
                    this.tblMain.SetColumnSpan(viewer, colspan);
                    // Tag stores the custom item ID, or the slot number for plain grids. The shift
                    // methods later read Tag back as a slot in m_dicCellOrder.
                    viewer.Tag = customindex;

                    ST_CELLPOSITION stPosition = new ST_CELLPOSITION();
                    stPosition.position = position;
                    stPosition.rowspan = rowspan;
                    stPosition.colspan = colspan;
                    // The keys cannot collide, because the dictionary was cleared at the start and
                    // i is visited only once.
                    m_dicCellOrder.Add(i, stPosition);
                }

                // Panes beyond Splits are removed from the end backwards. This way, RemoveAt(i)
                // never shifts the positions of panes still to be visited.
                for (int i = tblMain.Controls.Count - 1; i >= m_ViewTemplate.Splits; i--)
                {
                    // Panes left over from a larger template are always at the end of Controls, at
                    // positions Splits and above.
                    viewer = (Viewer)tblMain.Controls[i];
                    // Panes in auto live mode are cleared before removal.
                    if (viewer.AutoLiveMode)
                    {
                        // Only auto live panes are cleared before they leave the panel. Other
                        // panes go to the queue as they are.
                        viewer.Clear();
                    }
                    if( tblMain.InvokeRequired)
                    {
                        tblMain.Invoke(new Action(() =>
                        {
                            // Invoke blocks until the UI thread has run the lambda, so the
                            // captured i still has the value of this pass when RemoveAt reads it.
                            tblMain.Controls.RemoveAt(i);
                        }));
                    }
                    else
                    {
                        tblMain.Controls.RemoveAt(i);
                    }
                    // Removed panes are not disposed here. They are queued, and DoQueueWork
                    // disposes them later on the UI thread.
                    lock (m_queDisposingViewer)
                    {
                        // The same lock guards the dequeue in DoQueueWork, so panes can be added
                        // here while the worker drains the queue.
                        m_queDisposingViewer.Enqueue(viewer);
                    }
                }
                // ResumeLayout must run on the thread that owns the panel, so it is marshalled
                // when called from another thread.
                if(tblMain.InvokeRequired)
                {
                    tblMain.Invoke(new Action(() =>
                    {
                        tblMain.ResumeLayout();
                    }));
                }
                else
                {
                    tblMain.ResumeLayout();
                }
            // The whole group is repainted once the new layout has been applied, marshalled like
            // the other UI calls above.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.Refresh();
                }));
            }
            else
            {
                this.Refresh();
            }
        }
        /// <summary>
        /// Builds a pane that carries every group-wide setting, so that new panes match panes
        /// changed later through the property setters.
        /// </summary>
        private Viewer CreateViewer(int index, string name="")
        {
            // Each setting below is read from the group's fields, not from its properties, so
            // setters with side effects do not run again here.
            Viewer viewer = new Viewer();
            // The play mode is set first, because the AutoLiveMode choice just below depends on
            // it.
            viewer.PlayMode = this.InitialPlayMode;

            // Only panes that start in live mode take the group's AutoLiveMode. All other panes
            // start with it off.
            if( viewer.PlayMode != ENUM_PLAYMODE.LIVE )
            {
                viewer.AutoLiveMode = false;
            }
            else
            {
                viewer.AutoLiveMode = this.m_bAutoLiveMode;
            }
            viewer.UseImageProcess = this.m_bUseImageProcess;
            // AllowDrop lets the pane act as a drop target, which the drag and drop route through
            // Viewer_DragDrop depends on.
            viewer.AllowDrop = true;
            viewer.BlinkingBorderColor = Color.LimeGreen;
            // All panes share the group's one 500 ms timer for border blinking.
            // EnabledBlinkingTimer starts and stops it for all of them at once.
            viewer.BlinkingTimer = tmTimer;
            viewer.BorderColor = Color.DimGray;
            viewer.BorderStyle = ButtonBorderStyle.Solid;
            viewer.CanvasBackColor = Color.Gray;
            viewer.EnabledDrag = this.EnabledDrag;
            viewer.Name = name;
            viewer.Padding = new Padding(1);
            viewer.Selected = false;
            viewer.SelectedBorderColor = Color.Red;
            viewer.Dock = DockStyle.Fill;
            viewer.Index = index;
            // Default titles count from 1: index 0 gives "1" and index 3 gives "4". SetTitle and
            // SetTitleByChannel overwrite them later.
            viewer.Title = (index + 1).ToString();
            viewer.VisibleToolbar = this.m_bVisibleToolbar;
            viewer.Margin = new Padding(0);
            // -1 is the item index of a pane with nothing assigned. GetViewerByItemIndex(-1)
            // therefore returns the first pane still holding this initial value.
            viewer.ItemIndex = -1;
            // The group's list object is passed, not a copy made here, so AddDragEffects later
            // affects this pane as well.
            viewer.SetDragEffects(this.m_DragEffectList);
            // All panes share the same tooltip dictionary object. Later SetButtonTooltips calls
            // therefore reach existing panes too.
            viewer.TextDictionary = m_dicStrings;
            viewer.ShowFocusRect = m_bShowFocusRect;
            viewer.DefaultEnhancedDisplayMode = m_bDefaultEnhancedDisplayMode;
            viewer.ShowTooltip = m_bShowTooltip;

            // The ratio, frame count and status settings copy the fields set by ChangeRatioMode
            // and the matching properties.
            viewer.OriginalRatio = m_bOriginalRatio;
            viewer.ShowFrameCount = m_bShowFrameCount;
            viewer.FrameCountRefreshTime = m_nFrameCountRefreshTime;
            viewer.ShowStatusMessage = m_bShowStatusMessage;

            viewer.PreviewTime = m_nPreviewTime;
            viewer.EnabledPlayback = m_bEnablePlayback;
            viewer.VisibleOverlayPlaybackButton = m_bVisibleOverlayPlaybackButton;
            viewer.VisibleOverlayPrevButton = m_bVisibleOverlayPrevButton;
            viewer.VisibleOverlayNextButton = m_bVisibleOverlayNextButton;
            viewer.ShowAlwaysOverlayPlaybackButton = m_bShowAlwaysOverlayPlaybackButton;
            viewer.LowQualityOnly = m_bLowQualityOnly;
            viewer.EnhancedDisplayOnly = m_bEnhancedDisplayOnly;

            // Button visibility comes from the group's flags, so a pane created after, for
            // example, VisibleCloseButton was set to false starts with its close button hidden.
            viewer.PlayAndPauseButton.Visible = m_bVisiblePlayandPauseButton;
            viewer.SnapshotButton.Visible = m_bVisibleShapshotButton;
            viewer.DigitalZoomButton.Visible = m_bVisibleDigitalZoomButton;
            viewer.MagnifierButton.Visible = m_bVisibleMagnifierButton;
            viewer.CloseButton.Visible = m_bVisibleCloseButton;
            viewer.PTZButton.Visible = m_bVisiblePTZButton;
            viewer.QualityButton.Visible = m_bVisibleQualityButton;
            viewer.SpeakButton.Visible = m_bVisibleSpeakButton;
            viewer.ListenButton.Visible = m_bVisibleListenButton;
            viewer.EnhancedDisplayButton.Visible = m_bVisibleEnhancedDisplayButton;
            viewer.LiveViewButton.Visible = m_bVisibleLiveViewButton;
            viewer.InstantPlaybackButton.Visible = m_bVisibleInstantPlaybackButton;
            // May be null when the host has set no popup menu, in which case the pane gets no
            // context menu from the group.
            viewer.ContextMenuStrip = this.m_mnuPopupMenuForViewer;

            // Flag 0 passes the normal PTZ cursor set and flag 1 passes the setting cursor set,
            // matching SetPtzCursor and GetPtzCursor.
            viewer.SetPtzCursor(m_PtzCursors, 0);
            viewer.SetPtzCursor(m_PtzSetCursors, 1);

            // The key lists are handed over as they stand when the pane is created. Keys added
            // later go into the same group lists.
            viewer.SetLiveModeButtonListByKeys(m_lstLiveModeButtonKeys);
            viewer.SetInstantPlaybackModeButtonListByKeys(m_lstInstantPlaybackModeButtonKeys);

            // Both colors are always passed, because their fields start with system colors and are
            // never null.
            viewer.ToolbarBackColor = m_clrViewerToolbarBackColor;
            viewer.EmptyBackColor = m_clrViewerEmptyBackColor;

            // Cursors and image lists are passed only when they have been set, so a pane keeps its
            // own defaults otherwise.
            if( this.m_curZoom != null )
            {
                viewer.ZoomCursor = this.m_curZoom;
            }
            if (this.m_curZoomInAni != null)
            {
                viewer.ZoomInAniCursor = this.m_curZoomInAni;
            }
            if (this.m_curZoomOutAni != null )
            {
                viewer.ZoomOutAniCursor = this.m_curZoomOutAni;
            }

            if (this.m_ilViewer != null)
            {
                viewer.ImageList = this.m_ilViewer;
            }

            if( this.m_ilViewerOverlay != null )
            {
                viewer.ImageListOverlay = this.m_ilViewerOverlay;
            }

            if( this.m_ilViewerStatus != null )
            {
                viewer.ImageListStatus = this.m_ilViewerStatus;
            }
            return viewer;
        }

        /// <summary>
        /// Keeps at most one selected pane. Turning a pane off forgets it only if it was the
        /// remembered one. Turning a pane on turns the previous one off and then reports the new
        /// one through OnViewerSelected.
        /// </summary>
        private void Viewer_Selected(object sender, EventArgs e)
        {
            // The pane reports its own change. Its Selected property has already been set when
            // this handler runs.
            Viewer viewer = (Viewer)sender;
            if (viewer.Selected == false)
            {
                // 선택 끄기
                if (m_SelectedViewer != null && m_SelectedViewer.Equals(viewer))
                {
                    // Deselecting a pane that is not the remembered one leaves m_SelectedViewer as
                    // it is.
                    m_SelectedViewer = null;
                }
            }
            else
            {
                if (m_SelectedViewer != null)
                {
                    // Reselecting the current pane raises no event.
                    if (m_SelectedViewer.Equals(viewer))
                    {
                        // 같은 Viewer 이면 그냥 리턴
                        return;
                    }

                    // 이전에 선택된 Viewer 끄기
                    if( m_SelectedViewer.IsDisposed == false )
                    {
                        // The previous pane is turned off only while it still exists. A disposed
                        // pane is simply forgotten, so nothing is set on it.
                        m_SelectedViewer.Selected = false;
                    }
                    else
                    {
                        m_SelectedViewer = null;
                    }
                }

                // 선택된 Viewer 변경
                m_SelectedViewer = (Viewer)sender;

                // The field is updated before the event fires, so a handler that reads
                // SelectedViewer sees the newly selected pane.
                if (OnViewerSelected != null)
                {
                    OnViewerSelected(sender, e);
                }
            }
        }

        /// <summary>
        /// A drop is first offered to OnViewerBeforeDragDrop, and a false result cancels it. Copy
        /// drops go to the host. Move drops of a Viewer swap the two panes.
        /// </summary>
        private void Viewer_DragDrop(object sender, DragEventArgs e)
        {
            // With several handlers attached, the delegate call returns the last handler's result,
            // so only that one decides whether the drop goes ahead.
            if (OnViewerBeforeDragDrop != null && !OnViewerBeforeDragDrop(sender, e))
                return;

            // The Effect was chosen by the pane from the shared drag effect list. By default, tree
            // nodes arrive here as Copy and dragged panes as Move.
            if (e.Effect == DragDropEffects.Copy)
            {
                if (OnViewerDragDropCopy != null)
                    OnViewerDragDropCopy(sender, e);
            }
            else if (e.Effect == DragDropEffects.Move && e.Data.GetDataPresent(typeof(Viewer)))
            {
                Viewer viewer = (Viewer)sender;
                // The dragged pane. sender is the pane it was dropped on, which may sit in another
                // ViewerGroup.
                Viewer viewer_org = (Viewer)e.Data.GetData(typeof(Viewer));

                // Check Event 
                if (OnViewerDragDropBeforeMove != null)
                {
                    // On이벤트시 이벤트 Handler 의 실행결과값이 false 이면 중지
                    if (OnViewerDragDropBeforeMove(viewer_org, viewer) == false)
                    {
                        return;
                    }
                }

                // Dropping a pane onto itself passes the same pane twice. Its cell, spans, Index
                // and Tag are then written back unchanged.
                ExchangePosition(viewer_org, viewer);

                if (OnViewerDragDropAfterMove != null)
                {
                    // Handlers receive the destination pane as sender and the original drag
                    // arguments, after both panes have swapped.
                    OnViewerDragDropAfterMove(sender, e);
                }
            }
        }

        /// <summary>
        /// The given list replaces the current one and is handed to every existing pane.
        /// CreateViewer also hands it to new panes, so they all share one list object.
        /// </summary>
        public void SetDragEffects(DragEffectList list)
        {
            // The old list object is emptied before the field points at the new one. Any pane that
            // still holds the old object sees it empty.
            if (m_DragEffectList == null)
                m_DragEffectList = new DragEffectList();
            else
                m_DragEffectList.Clear();

            m_DragEffectList = list;

            // Each existing pane gets the new list object. Panes created later get it from
            // CreateViewer.
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.SetDragEffects(m_DragEffectList);
            }
        }
        /// <summary>
        /// Adds to the shared list and pushes the same list to every pane again. A null list is
        /// replaced with a new empty one first.
        /// </summary>
        public void AddDragEffects(DragEffect drageffect)
        {
            if(m_DragEffectList == null)
                m_DragEffectList = new DragEffectList();
            
            // Adds to the shared object in place, which CreateViewer also passes on, so panes
            // created later see the same additions.
            m_DragEffectList.Add(drageffect);

            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.SetDragEffects(m_DragEffectList);
            }
        }

        /// <summary>
        /// Returns the live shared list. Changes made through it affect every pane that holds it,
        /// without a call to SetDragEffects.
        /// </summary>
        public DragEffectList GetDragEffects()
        {
            return m_DragEffectList;
        }

        private void OnChangePopupMenuForViewer()
        {
            // Every group-wide OnChange method follows this pattern: walk every child of tblMain,
            // cast it to Viewer, and copy the group's field onto the pane.
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ContextMenuStrip = m_mnuPopupMenuForViewer;
            }
        }
        private void OnChangeEnabledDrag()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.EnabledDrag = this.m_bEnabledDrag;
            }
        }
        /// <summary>
        /// Swaps two panes' cells, spans, Index values and toolbar visibility. The panes may sit in
        /// two different panels, for example when dragging between two ViewerGroups.
        /// </summary>
        public void ExchangePosition(Viewer orgViewer, Viewer destViewer)
        {
            // Only panes hosted directly in a TableLayoutPanelEx can be swapped. The destination's
            // parent is cast without a check, so it must be one too.
            if (orgViewer.Parent == null || orgViewer.Parent.GetType() != typeof(TableLayoutPanelEx))
                return;

            // The source panel is the pane's parent. Within one group, src and dest are the same
            // tblMain.
            TableLayoutPanelEx src = (TableLayoutPanelEx)orgViewer.Parent;
            TableLayoutPanelEx dest = (TableLayoutPanelEx)destViewer.Parent;

            // 원본 테이블에 일시정지 걸기
            src.SuspendLayout();
            // SuspendLayout and ResumeLayout come in matching pairs. When both panes share a
            // panel, it is suspended and resumed only once.
            if(src.Equals(dest) == false )
                dest.SuspendLayout();

            // Toolbar visibility stays with the cell, not with the pane, so both values are read
            // before anything moves.
            bool org_visible_toobar = orgViewer.VisibleToolbar;
            bool dest_visible_toobar = destViewer.VisibleToolbar;
            // Both panes are hidden during the swap so no half-moved state is painted.
            orgViewer.Visible = false;
            destViewer.Visible = false;

            // All positions, spans and the Index are captured before either pane is moved. Each
            // set call below would otherwise read values that have already changed.
            TableLayoutPanelCellPosition org_position = src.GetCellPosition(orgViewer);
            int org_rowspan = src.GetRowSpan(orgViewer);
            int org_colspan = src.GetColumnSpan(orgViewer);
            // Only the origin's Index is saved. The destination's Index is read later, just before
            // it is overwritten.
            int org_viewer_index = orgViewer.Index;

            TableLayoutPanelCellPosition dest_position = dest.GetCellPosition(destViewer);
            int dest_rowspan = dest.GetRowSpan(destViewer);
            int dest_colspan = dest.GetColumnSpan(destViewer);

            // Only a swap between panels changes the Controls collections. Within one panel,
            // Controls order stays the same while the Index values swap. After that, a Controls
            // position and Viewer.Index can name different panes.
            if (src.Equals(dest) == false)
            {
                // Moving panes between panels raises each panel's ControlRemoved and ControlAdded.
                // Each owning group therefore unhooks the pane it loses and hooks the pane it
                // gains.
                src.Controls.Remove(orgViewer);
                dest.Controls.Remove(destViewer);
                src.Controls.Add(destViewer);
                dest.Controls.Add(orgViewer);
            }

            // 부모가 같은 경우는 Child 순서를 바꾸지 않아도 됨
            // 순서가 변경되면 재셋팅 해주어야 하므로 불필요한 코드는 수행하지 않음

            // 위치(Position, RowSpan ,ColSpan) 교환
            src.SetCellPosition(destViewer, org_position);
            // Spans are swapped together with cells, so a 2 by 2 custom pane swapped with a 1 by 1
            // pane hands over its full area.
            src.SetRowSpan(destViewer, org_rowspan);
            src.SetColumnSpan(destViewer, org_colspan);

            dest.SetCellPosition(orgViewer, dest_position);
            dest.SetRowSpan(orgViewer, dest_rowspan);
            dest.SetColumnSpan(orgViewer, dest_colspan);

            // Index 교환
            orgViewer.Index = destViewer.Index;
            destViewer.Index = org_viewer_index;

            // Tag 교환
            object org_tag = orgViewer.Tag;
            // Tag holds the slot number, so swapping it keeps each Tag matching the cell the pane
            // now occupies, which the shift methods rely on.
            orgViewer.Tag = destViewer.Tag;
            destViewer.Tag = org_tag;

            orgViewer.Visible = true;
            destViewer.Visible = true;


            // Each pane takes the toolbar setting of the cell it moved into, using the values read
            // before the move.
            orgViewer.VisibleToolbar = dest_visible_toobar;
            destViewer.VisibleToolbar = org_visible_toobar;


            // 원본 테이블 다시 보임처리
            src.ResumeLayout();
            // src is resumed on every path. dest is resumed only when it is a different panel,
            // matching the suspend above.
            if( src.Equals(dest) == false)
            {
                dest.ResumeLayout();

                // Each group raises OnExchangeViewer on its own handlers, for the pane it
                // received. The casts require both panels' parents to be ViewerGroup. The event
                // fires only for swaps between panels, and only when this group has a handler.
                if(OnExchangeViewer != null )
                {
                    ( (ViewerGroup)dest.Parent).FireExchangeViewerEvent(orgViewer);
                    ( (ViewerGroup)src.Parent).FireExchangeViewerEvent(destViewer);
                }
            }

        }

        /// <summary>
        /// Called on both groups, including the other group's private method from here. sender is
        /// the pane the group received, and the event arguments are a new empty EventArgs.
        /// </summary>
        private void FireExchangeViewerEvent( Viewer viewer )
        {
            if( OnExchangeViewer != null )
            {
                OnExchangeViewer(viewer, new EventArgs());
            }
        }

        /// <summary>
        /// Looks up a pane by its Index property, not by its position in Controls. The two can
        /// differ after a swap. Returns null when no pane matches.
        /// </summary>
        public Viewer GetViewerByIndex(int index)
        {
            // Walks Controls in order and returns the first pane whose Index matches.
            // FindViewerByIndex runs the same search.
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if( viewer.Index == index )
                {
                    return viewer;
                }
            }
            return null;
        }


        /// <summary>
        /// Returns the first match in Controls order. An item index shown by several panes reaches
        /// only one of them.
        /// </summary>
        public Viewer GetViewerByItemIndex(int itemindex)
        {
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.ItemIndex == itemindex)
                {
                    return viewer;
                }
            }
            return null;
        }

        /// <summary>
        /// index is a pane Index. The two -1 arguments are passed to SetItemData in the subtype and
        /// image format positions.
        /// </summary>
        public void SetItemIndex(int index, int itemindex, int deviceid=0, int channel=0)
        {
            // Uses the pane's Index, unlike SetItemData, which takes a Controls position. A
            // missing Index does nothing.
            Viewer viewer = GetViewerByIndex(index);
            if(viewer != null)
            {
                viewer.ItemIndex = itemindex;
                viewer.SetItemData(deviceid, channel, -1, -1);
            }
        }

        /// <summary>
        /// Returns 0 when no template is set. Otherwise it returns the template's Splits, which is
        /// also the number of slots in m_dicCellOrder after RecalcContants.
        /// </summary>
        public int GetCurrentSplits()
        {
            if (m_ViewTemplate == null)
                return 0;

            return m_ViewTemplate.Splits;
        }

        /// <summary>
        /// Only the first pane showing the item is renamed. SetTitleByChannel, by contrast, renames
        /// every matching pane.
        /// </summary>
        public void SetTitle(int itemindex, string title)
        {
            Viewer viewer = GetViewerByItemIndex(itemindex);
            if (viewer != null)
            {
                viewer.Title = title;
            }
        }

        public void SetSubTitle(int itemindex, string title)
        {
            Viewer viewer = GetViewerByItemIndex(itemindex);
            if (viewer != null)
            {
                viewer.SubTitle = title;
            }
        }
        public void SetSubTitleByDeviceID(int deviceid, string title)
        {
            // Every pane on the device gets the subtitle, whichever channel it shows.
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                if (viewer.DeviceID == deviceid)
                {
                    viewer.SubTitle = title;
                }
            }
        }
        public void SetTitleByChannel(int deviceid, int channel, string title)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                if (viewer.DeviceID == deviceid && viewer.Channel == channel )
                {
                    viewer.Title = title;
                }
            }
        }
        /// <summary>
        /// Every pane showing this device and channel gets the status. refresh is passed to the
        /// pane unchanged.
        /// </summary>
        public void SetStatusByChannel(int deviceid, int channel, ENUM_WAITINGSTATUS status,bool refresh=true)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                if (viewer.DeviceID == deviceid && viewer.Channel == channel)
                {
                    viewer.OnStatus(status, refresh);
                }
            }
        }

        /// <summary>
        /// index here is a position in Controls, as in SetImageData, Clear and the other
        /// index-based methods. It is not the pane's Index. Out-of-range values are ignored.
        /// </summary>
        public void SetStatus(int index, ENUM_WAITINGSTATUS status, bool refresh=true )
        {
            if(index < 0 || index >= tblMain.Controls.Count )
            {
                return;
            }

            Viewer viewer = (Viewer)tblMain.Controls[index];
            viewer.OnStatus(status, refresh);
        }

        /// <summary>
        /// Available only using Viewer
        /// </summary>
        /// <param name="itemindex"></param>
        public void ClearSubTitles(int itemindex)
        {
            // Clears both subtitle lines of the first matching pane only. Its main title stays as
            // it is.
            Viewer viewer = GetViewerByItemIndex(itemindex);
            if (viewer != null)
            {
                viewer.SubTitle = "";
                viewer.SubSubTitle = "";
            }
        }
        public void ClearAllSubSubTitle()
        {
            // Unlike ClearSubTitles, this clears only the third line, and does so on every pane.
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer != null)
                {
                    viewer.SubSubTitle = "";
                }
            }

        }
        private void OnChangeViewTemplate()
        {
            // Any template change goes through the full rebuild, even when only the spans differ.
            this.RecalcContants();
        }

        private void OnChangeVisibleToolbar()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.VisibleToolbar = m_bVisibleToolbar;
            }
        }
        private void OnChangeShowFucosRect()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ShowFocusRect = m_bShowFocusRect;
            }
        }
        private void OnChangeShowTooltip()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ShowTooltip = m_bShowTooltip;
            }
        }

        private void OnChangeDefaultEnhancedDisplayMode()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.DefaultEnhancedDisplayMode = m_bDefaultEnhancedDisplayMode;
            }
        }

        private void OnChangeViewerToolbarBackColor()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ToolbarBackColor = m_clrViewerToolbarBackColor;
            }
        }
        private void OnChangeViewerEmptyBackColor()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.EmptyBackColor = m_clrViewerEmptyBackColor;
            }
        }

        /// <summary>
        /// Resets PlayMode on panes already showing something too, not only on empty ones.
        /// </summary>
        private void OnChangeIntialPlayMode()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.PlayMode = m_enuIntialPlayMode;
            }
        }

        private void OnChangeAutoLiveMode()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.AutoLiveMode = m_bAutoLiveMode;
            }
        }
        private void OnChangePreviewTime()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.PreviewTime = m_nPreviewTime;
            }
        }
        private void OnChangeEnablePlayback()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.EnabledPlayback = m_bEnablePlayback;
            }
        }

        private void OnChangeVisibleOverlayPlaybackButton()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.VisibleOverlayPlaybackButton = m_bVisibleOverlayPlaybackButton;
            }
        }

        private void OnChangeVisibleOverlayPrevButton()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.VisibleOverlayPrevButton = m_bVisibleOverlayPrevButton;
            }
        }
        private void OnChangeVisibleOverlayNextButton()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.VisibleOverlayNextButton = m_bVisibleOverlayNextButton;
            }

        }
        private void OnChangeShowAlwaysOverlayPlaybackButton()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ShowAlwaysOverlayPlaybackButton = m_bShowAlwaysOverlayPlaybackButton;
            }
        }
        private void OnChangeLowQualityOnly()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.LowQualityOnly = m_bLowQualityOnly;
            }
        }
        private void OnChangeEnhancedDisplayOnly()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.EnhancedDisplayOnly = m_bEnhancedDisplayOnly;
            }
        }
        private void OnChangeShowFrameCount()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ShowFrameCount = m_bShowFrameCount;
            }
        }
        private void OnChangeFrameCountRefreshTime()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.FrameCountRefreshTime = m_nFrameCountRefreshTime;
            }
        }
        private void OnChangeShowStatusMessage()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ShowStatusMessage = m_bShowStatusMessage;
            }
        }
        private void OnVisiblePlayandPauseButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.PlayAndPauseButton.Visible = value;
            }
        }

        private void OnVisibleShapshotButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.SnapshotButton.Visible = value;
            }
        }
        private void OnVisibleDigitalZoomButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.DigitalZoomButton.Visible = value;
            }
        }
        private void OnVisibleMagnifierButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.MagnifierButton.Visible = value;
            }
        }
        private void OnVisibleCloseButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.CloseButton.Visible = value;
            }
        }
        private void OnVisiblePTZButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.PTZButton.Visible = value;
            }
        }
        private void OnVisibleQualityButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.QualityButton.Visible = value;
            }
        }
        private void OnVisibleEnhancedDisplayButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.EnhancedDisplayButton.Visible = value;
            }
        }
        private void OnVisibleLiveViewButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.LiveViewButton.Visible = value;
            }
        }
        private void OnVisibleInstantPlaybackButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.InstantPlaybackButton.Visible = value;
            }
        }
        private void OnVisibleSpeakButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.SpeakButton.Visible = value;
            }
        }
        private void OnVisibleListenButton(bool value)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.ListenButton.Visible = value;
            }
        }

        private void OnChangeUseImageProcess()
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                viewer.UseImageProcess = m_bUseImageProcess;
            }
        }
        private void tblMain_ControlAdded(object sender, ControlEventArgs e)
        {
            // Every control added is treated as a Viewer and has its events routed through this
            // group. The handlers added here are removed again in tblMain_ControlRemoved.
            Viewer viewer = (Viewer)e.Control;
            viewer.ViewerSelected += new EventHandler(Viewer_Selected);
            viewer.ViewerDragDrop += new DragEventHandler(Viewer_DragDrop);
            viewer.ViewerDoubleClick += new MouseEventHandler(Viewer_MouseDoubleClick);

            viewer.OnViewerPlayClick += new EventHandler(Viewer_PlayClick);
            viewer.OnViewerPauseClick += new EventHandler(Viewer_PauseClick);
            viewer.OnViewerNextClick += new EventHandler(Viewer_NextClick);
            viewer.OnViewerPrevClick += new EventHandler(Viewer_PrevClick);
            viewer.OnViewerSnapshotClick += new EventHandler(Viewer_SnapshotClick);
            viewer.OnViewerCloseClick += new EventHandler(Viewer_CloseClick);
            viewer.OnViewerListenClick += new ButtonEventHandler(Viewer_ListenClick);
            viewer.OnViewerQualityClick += new ButtonEventHandler(Viewer_QualityClick);
            viewer.OnViewerSpeakClick += new ButtonEventHandler(Viewer_SpeakClick);
            viewer.OnViewerPTZClick += new ButtonEventHandler(Viewer_PtzClick);
            viewer.OnViewerMouseRightDown += new MouseEventHandler(Viewer_MouseRightDown);
            viewer.OnViewerPtzAreaClick += new PTZEventHandler(Viewer_PtzAreaClick);
            viewer.OnViewerRequestStartStream += new StreamEventHandler(Viewer_RequestStartStream);
            viewer.OnViewerRequestStopStream += new StreamEventHandler(Viewer_RequestStopStream);
            viewer.OnViewerChangeItemData += new EventHandler(Viewer_ChangeItemData);
            viewer.OnViewerPreviewStopped += new EventHandler(Viewer_PreviewStopped);
            viewer.OnViewerRequestChangeImageFormat += new StreamEventHandler(Viewer_RequestChangeImageFormat);
            viewer.OnViewerEnhancedDisplay += new ButtonEventHandler(Viewer_EnhancedDisplayClick);
            viewer.OnViewerLiveViewMode += new ButtonEventWithParameterHandler(Viewer_LiveViewModeClick);
            viewer.OnViewerInstantPlaybackMode += new ButtonEventWithParameterHandler(Viewer_InstantPlaybackModeClick);
            viewer.OnViewerSeekPlaybackClick += new TimeEventHandler(Viewer_SeekPlaybackClick);
            viewer.OnViewerToolbarMouseDown += new MouseEventHandler(Viewer_ToolbarMouseDown);
            viewer.OnViewerLiveStreamStarted += new EventHandler(Viewer_ViewerLiveStreamStarted);


            // A log line to the console for each pane that enters the panel, printed with its
            // title.
            Console.WriteLine("tblMain_ControlAdded  {0}", viewer.Title);
        }

        /// <summary>
        /// Forwards with the pane as sender, so hosts can tell which pane's live stream started.
        /// </summary>
        private void Viewer_ViewerLiveStreamStarted(object sender, EventArgs e)
        {
            if (OnViewerLiveStreamStarted != null)
            {
                OnViewerLiveStreamStarted(sender, e);
            }
        }

        private void tblMain_ControlRemoved(object sender, ControlEventArgs e)
        {
            // Each -= builds a new delegate. It still removes the handler added in
            // tblMain_ControlAdded, because delegates are equal when target and method match.
            Viewer viewer = (Viewer)e.Control;
            viewer.ViewerSelected -= new EventHandler(Viewer_Selected);
            viewer.ViewerDragDrop -= new DragEventHandler(Viewer_DragDrop);
            viewer.ViewerDoubleClick -= new MouseEventHandler(Viewer_MouseDoubleClick);

            viewer.OnViewerPlayClick -= new EventHandler(Viewer_PlayClick);
            viewer.OnViewerPauseClick -= new EventHandler(Viewer_PauseClick);
            viewer.OnViewerNextClick -= new EventHandler(Viewer_NextClick);
            viewer.OnViewerPrevClick -= new EventHandler(Viewer_PrevClick);
            viewer.OnViewerSnapshotClick -= new EventHandler(Viewer_SnapshotClick);
            viewer.OnViewerCloseClick -= new EventHandler(Viewer_CloseClick);
            viewer.OnViewerListenClick -= new ButtonEventHandler(Viewer_ListenClick);
            viewer.OnViewerQualityClick -= new ButtonEventHandler(Viewer_QualityClick);
            viewer.OnViewerSpeakClick -= new ButtonEventHandler(Viewer_SpeakClick);
            viewer.OnViewerPTZClick -= new ButtonEventHandler(Viewer_PtzClick);
            viewer.OnViewerMouseRightDown -= new MouseEventHandler(Viewer_MouseRightDown);
            viewer.OnViewerPtzAreaClick -= new PTZEventHandler(Viewer_PtzAreaClick);
            viewer.OnViewerRequestStartStream -= new StreamEventHandler(Viewer_RequestStartStream);
            viewer.OnViewerRequestStopStream -= new StreamEventHandler(Viewer_RequestStopStream);
            viewer.OnViewerChangeItemData -= new EventHandler(Viewer_ChangeItemData);
            viewer.OnViewerRequestChangeImageFormat -= new StreamEventHandler(Viewer_RequestChangeImageFormat);
            viewer.OnViewerEnhancedDisplay -= new ButtonEventHandler(Viewer_EnhancedDisplayClick);
            viewer.OnViewerLiveViewMode -= new ButtonEventWithParameterHandler(Viewer_LiveViewModeClick);
            viewer.OnViewerInstantPlaybackMode -= new ButtonEventWithParameterHandler(Viewer_InstantPlaybackModeClick);
            viewer.OnViewerSeekPlaybackClick -= new TimeEventHandler(Viewer_SeekPlaybackClick);
            viewer.OnViewerPreviewStopped -= new EventHandler(Viewer_PreviewStopped);
            viewer.OnViewerToolbarMouseDown -= new MouseEventHandler(Viewer_ToolbarMouseDown);
            viewer.OnViewerLiveStreamStarted -= new EventHandler(Viewer_ViewerLiveStreamStarted);
            Console.WriteLine("tblMain_ControlRemoved  {0}", viewer.Title);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Positions outside the Controls range are ignored without an error.
        /// </summary>
        public void SetImageData(int index, int width, int height, int length, int format, IntPtr data, DateTime playtime)
        {
            // index is a Controls position. The frame data pointer goes to the pane unchanged, and
            // an out-of-range position drops the frame.
            if (index >= tblMain.Controls.Count || index < 0)
            {
                return;
            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            viewer.SetImageData(width, height, length, format, data, playtime);

        }
        /// <summary>
        /// A negative index clears every pane. An index past the end does nothing.
        /// </summary>
        public void ClearImageData(int index = -1)
        {
            // Same convention as Clear and CaptureImage: a negative index means every pane.
            if (index < 0)
            {
                for (var i = 0; i < tblMain.Controls.Count; i++)
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    viewer.ClearImageData();
                }
                return;
            }
            if (index >= tblMain.Controls.Count)
            {
                return;
            }
            Viewer viewer2 = (Viewer)tblMain.Controls[index];
            viewer2.ClearImageData();

        }
        /// <summary>
        /// A negative index captures every pane and keeps going after a failure. The result is
        /// false if any capture failed, or if a single index is out of range.
        /// </summary>
        public bool CaptureImage(string basedirectory, int index = -1)
        {
            // Starts true, so an empty panel with index -1 reports success even though nothing was
            // captured.
            bool result = true;
            if (index < 0)
            {
                for (var i = 0; i < tblMain.Controls.Count; i++)
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    if (!viewer.CaptureImage(basedirectory))
                    {
                        result = false;
                    }
                }
            }
            else
            {
                if (index >= tblMain.Controls.Count)
                {
                    return false;
                }
                Viewer viewer2 = (Viewer)tblMain.Controls[index];
                result = viewer2.CaptureImage(basedirectory);
            }
            return result;
        }

        /// <summary>
        /// The click forwarders below log to the console and re-raise the pane's event with the
        /// pane as sender. Without a host handler, the click goes no further.
        /// </summary>
        private void Viewer_PlayClick(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_PlayClick");
            if (OnViewerPlayClick != null)
            {
                OnViewerPlayClick(sender, e);
            }
        }

        private void Viewer_PauseClick(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_PauseClick");
            if (OnViewerPauseClick != null)
            {
                OnViewerPauseClick(sender, e);
            }
        }

        private void Viewer_NextClick(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_NextClick");
            if (OnViewerNextClick != null)
            {
                OnViewerNextClick(sender, e);
            }
        }

        private void Viewer_PrevClick(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_PrevClick");
            if (OnViewerPrevClick != null)
            {
                OnViewerPrevClick(sender, e);
            }
        }

        private void Viewer_SnapshotClick(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_SnapshotClick");
            if (OnViewerSnapshotClick != null)
            {
                OnViewerSnapshotClick(sender, e);
            }
        }

        private void Viewer_CloseClick(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_CloseClick");
            if (OnViewerCloseClick != null)
            {
                OnViewerCloseClick(sender, e);
            }
        }
        /// <summary>
        /// checkvalue is the pane's toggle state, passed through unchanged.
        /// </summary>
        private void Viewer_QualityClick(object sender, bool checkvalue)
        {
            Console.WriteLine("Viewer_QualityClick");
            if (OnViewerQualityClick != null)
            {
                OnViewerQualityClick(sender, checkvalue);
            }
        }
        private void Viewer_EnhancedDisplayClick(object sender, bool checkvalue)
        {
            Console.WriteLine("Viewer_EnhancedDisplayClick");
            if (OnViewerEnhancedDisplayClick != null)
            {
                OnViewerEnhancedDisplayClick(sender, checkvalue);
            }
        }
        /// <summary>
        /// value comes from the pane's button and is forwarded as is. This class gives it no
        /// meaning.
        /// </summary>
        private void Viewer_LiveViewModeClick(object sender, int value)
        {
            Console.WriteLine("Viewer_LiveViewModeClick");
            if (OnViewerLiveViewModeClick != null)
            {
                OnViewerLiveViewModeClick(sender, value);
            }
        }
        private void Viewer_InstantPlaybackModeClick(object sender, int value)
        {
            Console.WriteLine("Viewer_InstantPlaybackClick");
            if (OnViewerInstantPlaybackModeClick != null)
            {
                OnViewerInstantPlaybackModeClick(sender, value);
            }
        }
        /// <summary>
        /// The seek offset is passed to the host as the pane gave it.
        /// </summary>
        private void Viewer_SeekPlaybackClick(object sender, TimeSpan ts)
        {
            Console.WriteLine("Viewer_SeekPlaybackClick");
            if (OnViewerSeekPlaybackClick != null)
            {
                OnViewerSeekPlaybackClick(sender, ts);
            }
        }

        private void Viewer_SpeakClick(object sender, bool checkvalue)
        {
            Console.WriteLine("Viewer_SpeakClick");
            if (OnViewerSpeakClick != null)
            {
                OnViewerSpeakClick(sender, checkvalue);
            }
        }

        private void Viewer_ListenClick(object sender, bool checkvalue)
        {
            Console.WriteLine("Viewer_ListenClick");
            if (OnViewerListenClick != null)
            {
                OnViewerListenClick(sender, checkvalue);
            }
        }

        private void Viewer_PtzClick(object sender, bool checkvalue)
        {
            Console.WriteLine("Viewer_PtzClick");
            if (OnViewerPtzClick != null)
            {
                OnViewerPtzClick(sender, checkvalue);
            }
        }

        private void Viewer_MouseRightDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine("Viewer_MouseRightDown");
            if( OnViewerMouseRightDown != null )
            {
                OnViewerMouseRightDown(sender, e);
            }
        }

        private void Viewer_ToolbarMouseDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine("Viewer_ToolbarMouseDown");
            if( OnViewerToolbarMouseDown != null )
            {
                OnViewerToolbarMouseDown(sender, e);
            }
        }
        /// <summary>
        /// Each PTZ area press and release arrives with its command number and isdown flag, and
        /// both are logged before forwarding.
        /// </summary>
        private void Viewer_PtzAreaClick(object sender, int command, bool isdown)
        {
            Console.WriteLine("Viewer_PtzAreaClick command={0}, isdown={1}", command, isdown);
            if (OnViewerPtzAreaClick != null)
            {
                OnViewerPtzAreaClick(sender, command, isdown);
            }
        }

        /// <summary>
        /// With no host handler, the stream request reports false.
        /// </summary>
        private bool Viewer_RequestStartStream(object sender, int deviceid, int channel, int subtype, int format)
        {
            Console.WriteLine("Viewer_RequestStartStream");
            if( OnViewerRequestStartStream != null)
            {
                // The host's answer goes back to the pane. With several handlers, the last
                // handler's result is returned.
                return OnViewerRequestStartStream(sender, deviceid, channel, subtype, format);
            }

            return false;
        }

        /// <summary>
        /// Same contract as the start request: false when no handler is attached.
        /// </summary>
        private bool Viewer_RequestStopStream(object sender, int deviceid, int channel, int subtype, int format)
        {
            Console.WriteLine("Viewer_RequestStopStream");
            if (OnViewerRequestStopStream != null)
            {
                return OnViewerRequestStopStream(sender, deviceid, channel, subtype, format);
            }

            return false;
        }
        /// <summary>
        /// The console label differs from the method name, but the forwarding is the same as the
        /// other stream requests.
        /// </summary>
        private bool Viewer_RequestChangeImageFormat(object sender, int deviceid, int channel, int subtype, int format)
        {
            Console.WriteLine("OnViewerRequestChangeImageFormat");
            if (OnViewerRequestChangeImageFormat != null)
            {
                return OnViewerRequestChangeImageFormat(sender, deviceid, channel, subtype, format);
            }

            return false;
        }

        private void Viewer_ChangeItemData(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_ChangeItemData");
            if (OnViewerChangeItemData != null)
            {
                OnViewerChangeItemData(sender, e);
            }
        }

        private void Viewer_PreviewStopped(object sender, EventArgs e)
        {
            Console.WriteLine("Viewer_PreviewStopped");
            if (OnViewerPreviewStopped != null)
            {
                OnViewerPreviewStopped(sender, e);
            }

        }
        /// <summary>
        /// Changes only the button's shown state through the pane. Whether playback itself changes
        /// depends on the pane.
        /// </summary>
        public void SetPlayAndPause(int index, bool play)
        {
            if (index >= tblMain.Controls.Count || index < 0)
            {
                return;
            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            viewer.ChangePlayAndPauseButtonStatus(play);
        }
        /// <summary>
        /// Stored for future panes and applied to every existing one. There is no equality check.
        /// </summary>
        public void ChangeRatioMode(bool original)
        {
            this.m_bOriginalRatio = original;

            for (var i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                viewer.OriginalRatio = original;
            }

        }
        /// <summary>
        /// Passes the list even when it is null, unlike CreateViewer.
        /// </summary>
        private void OnChangeViewerImageList()
        {
            for (var i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                viewer.ImageList = m_ilViewer;
            }
        }

        private void OnChangeViewerOverlayImageList()
        {
            for (var i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                viewer.ImageListOverlay = m_ilViewerOverlay;
            }

        }
        private void OnChangeViewerStatusImageList()
        {
            for (var i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                viewer.ImageListStatus = m_ilViewerStatus;
            }
        }


        /// <summary>
        /// Sets the field directly rather than through EnablePlayback, so every pane is updated
        /// even when the value is unchanged.
        /// </summary>
        public void SetEnablePlayback(bool enabled)
        {
            this.m_bEnablePlayback = enabled;

            for (var i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                viewer.EnabledPlayback = enabled;
            }
        }

        /// <summary>
        /// Changes one pane only and leaves the group field alone. A template rebuild keeps the
        /// pane, but panes created later still take the group value.
        /// </summary>
        public void SetEnablePlayback(int index, bool enabled)
        {
            if(index < 0 || index >= tblMain.Controls.Count)
            {
                return;
            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            viewer.EnabledPlayback = enabled;
        }

        /// <summary>
        /// index is a Controls position. The defaults send subtype 1 and image format -1 to the
        /// pane.
        /// </summary>
        public void SetItemData(int index, int deviceid, int channel,int subtype=1, int imageformat=-1)
        {
            if (index < 0 || index >= tblMain.Controls.Count)
            {
                return;
            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            viewer.SetItemData(deviceid, channel, subtype, imageformat);
        }
        /// <summary>
        /// Same as SetItemData, plus the device and channel names for the pane to use.
        /// </summary>
        public void SetItemDataEx(int index, int deviceid, string devicename, int channel, string channelname, int subtype = 1, int imageformat = -1)
        {
            if (index < 0 || index >= tblMain.Controls.Count)
            {
                return;
            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            viewer.SetItemDataEx(deviceid, devicename, channel, channelname, subtype, imageformat);
        }

        /// <summary>
        /// Returns an empty string for an out-of-range position, so callers cannot tell that case
        /// apart from a pane with no tooltip.
        /// </summary>
        public string GetTitleTootip(int index)
        {
            if (index < 0 || index >= tblMain.Controls.Count)
            {
                return "";
            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            return viewer.GetTitleTootip();
        }

        /// <summary>
        /// A negative index clears every pane. An index past the end does nothing.
        /// </summary>
        public void Clear(int index=-1)
        {
            if (index < 0 )
            {
                for( var i = 0; i < tblMain.Controls.Count; i++ )
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    viewer.Clear();
                }
                return;
            }
            if (index >= tblMain.Controls.Count)
            {
                return;
            }
            Viewer viewer2 = (Viewer)tblMain.Controls[index];
            viewer2.Clear();
        }
        /// <summary>
        /// Panes are visited in parallel. A deviceid of 0 means every device, and only panes in
        /// live mode are asked to start.
        /// </summary>
        public void StartStream(int deviceid=0)
        {
            // Parallel.For returns only after every pane has been visited, but visits run in no
            // fixed order and may overlap.
            Parallel.For(0, tblMain.Controls.Count, i =>
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if ( deviceid == 0 || deviceid == viewer.DeviceID )
                {
                    if( viewer.PlayMode == ENUM_PLAYMODE.LIVE  )
                    {
                        viewer.RequestStartStream();
                    }
                }
            });
        }
        /// <summary>
        /// Unlike StartStream, this runs in sequence and stops panes in any play mode.
        /// </summary>
        public void StopStream(int deviceid=0)
        {
            // deviceid 0 is the same wildcard as in StartStream.
            for (var i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (deviceid == 0 || deviceid == viewer.DeviceID)
                {
                    viewer.RequestStopStream();
                }
            }
        }

        /// <summary>
        /// A key that already exists keeps its first text. The exception from Add is swallowed.
        /// </summary>
        public void SetButtonTooltips(string key, string text)
        {
            // The tooltip dictionary is shared with every pane, so a key added here is also
            // visible to panes that already exist.
            try
            {
                m_dicStrings.Add(key, text);
            }
            catch
            {
            }
        }

        public void SetLiveModeButtonKeys(string key)
        {
            // Duplicate keys are kept. Each call appends one more entry.
            m_lstLiveModeButtonKeys.Add(key);
        }
        public void SetInstantPlaybackModeButtonKeys(string key)
        {
            m_lstInstantPlaybackModeButtonKeys.Add(key);
        }

        /// <summary>
        /// For a missing key, TryGetValue sets result to null, so null is returned rather than the
        /// initial empty string.
        /// </summary>
        public string GetButtonTooltips(string key)
        {
            // The initial empty string is always overwritten by TryGetValue.
            string result = "";
            m_dicStrings.TryGetValue(key, out result);

            return result;
        }

        /// <summary>
        /// The pane reports a mouse double click, and the host receives it through a plain
        /// EventHandler with the MouseEventArgs as its argument.
        /// </summary>
        private void Viewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (OnViewerDoubleClick != null)
            {
                OnViewerDoubleClick(sender, e);
            }
        }

        /// <summary>
        /// Normal mode ignores viewerindex. For one-fill mode, the pane is found by Index, and an
        /// unknown index does nothing.
        /// </summary>
        public void SetScreenMode(ENUM_SCREENMODE value, int viewerindex)
        {
            // Normal mode goes through the overload with a null pane, which restores whatever
            // m_stSavePosition holds.
            if(value == ENUM_SCREENMODE.SCREENMODE_NORMAL )
            {
                SetScreenMode(value, null);
                return;
            }

            // A lookup by Index, so after a swap this finds the pane that carries the number, not
            // the pane at that Controls position.
            Viewer viewer = FindViewerByIndex(viewerindex);
            if (viewer == null)
                return;
            SetScreenMode(value, viewer);
        }

        /// <summary>
        /// Same search as GetViewerByIndex: the first pane whose Index matches, or null.
        /// </summary>
        public Viewer FindViewerByIndex(int index)
        {
            for (int viewer_index = 0; viewer_index < tblMain.Controls.Count; viewer_index++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[viewer_index];
                if( viewer.Index == index )
                {
                    return viewer;
                }
            }
            return null;
        }
        /// <summary>
        /// One-fill mode hides every pane, stretches the chosen pane across the whole grid from
        /// cell 0,0, and saves its old cell and spans so normal mode can put it back. The mode
        /// field changes only when the switch actually happened.
        /// </summary>
        public void SetScreenMode(ENUM_SCREENMODE value, Viewer selectedViewer)
        {
            // Asking for the mode already in effect does nothing, so calling normal mode twice
            // cannot restore the saved position a second time.
            if (this.ScreenMode == value)
                return;

            // One-fill mode needs a pane. Normal mode restores the saved one.
            if ( value != ENUM_SCREENMODE.SCREENMODE_NORMAL && selectedViewer == null )
                return;

            // 분할 모드가 1인경우 변경할 필요 없다
            if( GetCurrentSplits() == 1 )
            {
                return;
            }

            tblMain.SuspendLayout();

            if (value == ENUM_SCREENMODE.SCREENMODE_NORMAL)
            {
                // The pane that gave up cell 0,0 goes back there first, then the stretched pane
                // returns to its saved cell and spans.
                tblMain.SetCellPosition(m_stSavePosition.topleft, new TableLayoutPanelCellPosition(0, 0));
                tblMain.SetCellPosition(m_stSavePosition.source, m_stSavePosition.position);
                tblMain.SetRowSpan(m_stSavePosition.source, m_stSavePosition.rowspan);
                tblMain.SetColumnSpan(m_stSavePosition.source, m_stSavePosition.colspan);
                // All panes are shown again only after the saved pane is back in its own cell.
                this.InvokeSafeViewerVisible = true;
                // Clearing source makes GetOneScreenModeViewer return null again in normal mode.
                m_stSavePosition.source = null;

            }
            else
            {
                // Mono lays out hidden panes too, and the first pane placed at 0,0 keeps that
                // cell, so the pane at 0,0 takes the chosen pane's cell until normal mode.
                m_stSavePosition.topleft = tblMain.GetControlFromPosition(0, 0);
                // All panes are hidden first, then the chosen pane alone is shown.
                this.InvokeSafeViewerVisible = false;

                m_stSavePosition.source = selectedViewer;
                // The chosen pane's cell and spans are saved before anything moves, because the
                // next calls overwrite them.
                m_stSavePosition.position = tblMain.GetCellPosition(selectedViewer);
                m_stSavePosition.rowspan = tblMain.GetRowSpan(selectedViewer);
                m_stSavePosition.colspan = tblMain.GetColumnSpan(selectedViewer);

                TableLayoutPanelCellPosition topleft = new TableLayoutPanelCellPosition(0, 0);
                // The pane at 0,0 swaps into the chosen pane's cell. When the chosen pane is
                // itself at 0,0, topleft and source are the same pane, and both calls leave it at
                // 0,0.
                tblMain.SetCellPosition(m_stSavePosition.topleft, m_stSavePosition.position);
                tblMain.SetCellPosition(selectedViewer, topleft);
                // The spans cover the whole grid. For example, a 3 by 3 grid gives a row span of 3
                // and a column span of 3 from cell 0,0.
                tblMain.SetRowSpan(selectedViewer, tblMain.RowCount);
                tblMain.SetColumnSpan(selectedViewer, tblMain.ColumnCount);
                selectedViewer.Invalidate();

                // Shown only after all panes were hidden above, so the chosen pane is the only one
                // visible.
                selectedViewer.InvokeSafeVisible = true;
            }

            if( tblMain.InvokeRequired )
            {
                tblMain.Invoke(new Action(() =>
                {
                    tblMain.ResumeLayout();
                }));
            }
            else
            {
                tblMain.ResumeLayout();
            }

            // Set only after the layout has been resumed, which every path that reaches this line
            // does.
            m_enumScreenMode = value;
        }

        /// <summary>
        /// Returns the pane filling the grid, or null in normal mode.
        /// </summary>
        public Viewer GetOneScreenModeViewer()
        {
            // A cast of the saved Control back to Viewer. Outside one-fill mode, source is null
            // and so is the result.
            return (Viewer)m_stSavePosition.source;
        }

        /// <summary>
        /// Sets a speed label as the pane's third title line. Values 1 to 5 are fast steps and 0
        /// clears the label. Any other value, including negatives, is shown as slow. For example, 6
        /// gives "Slow X 6".
        /// </summary>
        public void SetSpeedValue(int index, int value)
        {
            // index is a Controls position, checked before any label is built.
            if (index >= tblMain.Controls.Count || index < 0)
            {
                return;
            }
            string stringValue = "";
            // The fast steps are uneven: 1 to 4 rise by 0.5, from 1.5 to 3, and 5 jumps to 4.
            switch (value)
            {
                case 1:
                    stringValue = "Fast X 1.5";
                    break;
                case 2:
                    stringValue = "Fast X 2";
                    break;
                case 3:
                    stringValue = "Fast X 2.5";
                    break;
                case 4:
                    stringValue = "Fast X 3";
                    break;
                case 5:
                    stringValue = "Fast X 4";
                    break;
                case 0:
                    break;
                default:
                    stringValue = "Slow X " + value;
                    break;

            }
            Viewer viewer = (Viewer)tblMain.Controls[index];
            // An empty string for 0 clears the pane's third title line.
            viewer.SubSubTitle = stringValue;

        }

        /// <summary>
        /// Find the First Empty Viewer
        /// </summary>
        /// <returns></returns>
        public Viewer FindEmptyViewer()
        {
            try
            {
                // Panes are checked in slot order, from slot 0 upward, not in Controls order, so
                // after a shift the first empty pane is the first one in the grid's slot sequence.
                for (int i = 0; i < m_dicCellOrder.Count; i++)
                {
                    Viewer viewer = (Viewer)tblMain.GetControlFromPosition(m_dicCellOrder[i].position.Column, m_dicCellOrder[i].position.Row);
                    // A DeviceID of 0 or less counts as empty. The first such pane in slot order
                    // wins.
                    if (viewer.DeviceID <= 0)
                        return viewer;
                }// end for.
            }
            catch (Exception ex)
            {
                // Any exception, such as one from a cell with no pane, is logged, and the method
                // falls through to return null.
                Console.WriteLine("FindEmptyViewer : Error {0}", ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Returns the first match in Controls order. FindSameViewerList collects every match
        /// instead.
        /// </summary>
        public Viewer FindSameViewer(int deviceid, int channel)
        {
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.DeviceID == deviceid && viewer.Channel == channel)
                    return viewer;
            }// end for.

            return null;
        }

        /// <summary>
        /// Collects every pane showing this device and channel and returns how many were found. The
        /// list is never null.
        /// </summary>
        public int FindSameViewerList(int deviceid, int channel, out List<Viewer> findviewers)
        {
            // A fresh list on every call, so the caller can keep or change it freely.
            findviewers = new List<Viewer>();


            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.DeviceID == deviceid && viewer.Channel == channel)
                    findviewers.Add(viewer);
            }// end for.

            return findviewers.Count();
        }

        /// <summary>
        /// Find the First Viewer
        /// </summary>
        /// <returns></returns>
        public Viewer FindFirstViewer()
        {
            // Matches Index 0, not slot 0. After a swap, this pane may sit somewhere other than
            // the first cell.
            for (int i=0; i <tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.Index == 0)
                    return viewer;
            }// end for.
            return null;
        }

        /// <summary>
        /// A negative channel applies the flag to every pane of the device.
        /// </summary>
        public void SetCameraStatusFlag(int deviceid, int channel, ENUM_CAMERAEVENTSTATUS status, bool set)
        {
            // Only panes on the given device are touched. A channel of 0 or above selects exactly
            // one channel.
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.DeviceID == deviceid)
                {
                    if (channel >= 0)
                    {
                        if (viewer.Channel == channel)
                        {
                            viewer.SetCameraStatusFlag(status, set);
                        }
                    }
                    else
                    {
                        viewer.SetCameraStatusFlag(status, set);
                    }
                }
            }
        }
        /// <summary>
        /// Passes true to RequestStartStream for every pane showing this device and channel.
        /// </summary>
        public void RequestRestart(int deviceid, int channel)
        {
            // Every matching pane restarts, not just the first. Other panes on the same device
            // stay as they are.
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.DeviceID == deviceid && viewer.Channel == channel)
                {
                    viewer.RequestStartStream(true);
                }
            }
        }


        /// <summary>
        /// Find the Last Viewer
        /// </summary>
        /// <returns></returns>
        public Viewer FindLastViewer()
        {
            // Needs at least one slot. With no slots recorded, the lookup of key -1 throws.
            int index = m_dicCellOrder.Count-1;
            return (Viewer)tblMain.GetControlFromPosition(m_dicCellOrder[index].position.Column, m_dicCellOrder[index].position.Row);
        }

        /// <summary>
        /// Write-only. Each pane's InvokeSafeVisible is set, and SetScreenMode uses it to hide or
        /// show every pane at once.
        /// </summary>
        public bool InvokeSafeViewerVisible
        {
            set
            {
                for(int i = 0; i < tblMain.Controls.Count;i++ )
                {
                    Viewer viewer = (Viewer)tblMain.Controls[i];
                    viewer.InvokeSafeVisible = value;
                }
            }
        }

        /// <summary>
        /// Moves the given pane into slot 0 of the split order and pushes the panes that were in
        /// slots 0 to k-1 back by one slot, where k is the pane's current slot. For example, with
        /// the pane in slot 3, the panes in slots 0, 1 and 2 move to slots 1, 2 and 3. Panes after
        /// slot k keep their cells.
        /// </summary>
        public void SetFirstPositionAndShift(Viewer viewer)
        {
             // Panes from another panel are ignored. The pane must have a parent, since Parent is
             // used without a null check.
             if( viewer.Parent.Equals(tblMain) == false )
             {
                 return;
             }

            int viewer_index;

            // Tag holds the slot number that RecalcContants and the shift methods write. The cast
            // needs Tag to be a boxed int. A pane already in slot 0 needs no move.
            viewer_index = (int)viewer.Tag;
            if (viewer_index == 0)
                return;

            // Every pane is read from its cell before any cell is changed. Once moves start,
            // GetControlFromPosition would return panes that have already been moved.
            Viewer[] viewers = new Viewer[m_dicCellOrder.Count];
            // Layout is suspended before the lock is taken and resumed after it is released, so
            // all cell changes are applied in one layout pass.
            tblMain.SuspendLayout();
            lock (m_objPositionLock)
            {

                for (int i=0; i < m_dicCellOrder.Count; i++)
                {
                    viewers[i] = (Viewer)tblMain.GetControlFromPosition(m_dicCellOrder[i].position.Column, m_dicCellOrder[i].position.Row);
                }

                // Slot 0's cell data is read now, because slot 0 itself is never a target in the
                // loop below.
                ST_CELLPOSITION position_viewer_0 = m_dicCellOrder[0];

                // Works from the highest slot down, so each pane takes the cell and span of the
                // next slot. Its Tag is updated to match, which keeps Tag equal to the slot for
                // later shifts.
                for (int i = viewer_index; i >= 1; i--)
                {
                    ST_CELLPOSITION position_viewer_target = m_dicCellOrder[i];

                    Viewer oViewer = viewers[i - 1];
                    // A slot whose cell held no pane gives null in the snapshot. That slot is
                    // logged and skipped, and the other slots still move.
                    if (oViewer != null)
                    {
                        tblMain.SetCellPosition(oViewer, position_viewer_target.position);
                        tblMain.SetRowSpan(oViewer, position_viewer_target.rowspan);
                        tblMain.SetColumnSpan(oViewer, position_viewer_target.colspan);
                        oViewer.Tag = i;
                    }
                    else
                    {
                        Console.WriteLine("Why NULL !!!");
                    }
                }
                // ## 위치 교환 END

                tblMain.SetCellPosition(viewer, position_viewer_0.position);
                tblMain.SetRowSpan(viewer, position_viewer_0.rowspan);
                tblMain.SetColumnSpan(viewer, position_viewer_0.colspan);
                viewer.Tag = 0;
            }
            // ResumeLayout is marshalled to the UI thread through Invoke. This call needs the
            // panel's handle to exist.
            tblMain.Invoke(new Action(() =>
            {
                tblMain.ResumeLayout();
            }));

        }

        /// <summary>
        /// The mirror of SetFirstPositionAndShift. The given pane goes to the last slot, and every
        /// pane after it moves forward by one. For example, with 4 slots and the pane in slot 1,
        /// slot 2 moves to 1, slot 3 moves to 2, and the pane moves to 3. A pane already in the
        /// last slot is left alone.
        /// </summary>
        public void SetClearPositionAndShift(Viewer viewer)
        {
            if (viewer.Parent.Equals(tblMain) == false)
            {
                return;
            }
            int viewer_index;
            viewer_index = (int)viewer.Tag;

            int max_index = m_dicCellOrder.Count - 1;

            // A pane already in the last slot needs no move. Slot numbers come from Tag, as in
            // SetFirstPositionAndShift.
            if (viewer_index == max_index)
                return;

            tblMain.SuspendLayout();

            lock (m_objPositionLock)
            {
                Viewer[] viewers = new Viewer[m_dicCellOrder.Count];

                // The snapshot is taken before moving, for the same reason as in
                // SetFirstPositionAndShift.
                for (int i = 0; i < m_dicCellOrder.Count; i++)
                {
                    viewers[i] = (Viewer)tblMain.GetControlFromPosition(m_dicCellOrder[i].position.Column, m_dicCellOrder[i].position.Row);
                }

                // Works upward from the pane's slot, so each following pane takes the cell of the
                // slot before it.
                for (int i = viewer_index; i < max_index; i++)
                {
                    ST_CELLPOSITION position_viewer_target = m_dicCellOrder[i];

                    // The snapshot entry one slot ahead moves back into slot i. For a pane in slot
                    // 1 of 4, i = 1 and i = 2 move the panes from slots 2 and 3.
                    Viewer oViewer = viewers[i + 1];

                    tblMain.SetCellPosition(oViewer, position_viewer_target.position);
                    tblMain.SetRowSpan(oViewer, position_viewer_target.rowspan);
                    tblMain.SetColumnSpan(oViewer, position_viewer_target.colspan);
                    oViewer.Tag = i;
                }
                // ## 위치 교환 END

                tblMain.SetCellPosition(viewer, m_dicCellOrder[max_index].position);
                tblMain.SetRowSpan(viewer, m_dicCellOrder[max_index].rowspan);
                tblMain.SetColumnSpan(viewer, m_dicCellOrder[max_index].colspan);
                viewer.Tag = max_index;
            }
            // Marshalled through Invoke like the first shift, which needs the panel's handle to
            // exist.
            tblMain.Invoke(new Action(() =>
            {
                tblMain.ResumeLayout();
            }));

        }

        /// <summary>
        /// Ids run 0 to 9, matching the two 10-entry arrays, and ids outside that range are
        /// ignored. Flag 0 sets the normal cursor and any other value sets the setting cursor.
        /// Panes receive these arrays only when CreateViewer runs.
        /// </summary>
        public void SetPtzCursor(int id, System.Windows.Forms.Cursor cursor, int flag)
        {
            if (id < 0 || id >= 10)
                return;

            if (flag == 0)
            {
                m_PtzCursors[id] = cursor;
            }
            else
            {
                m_PtzSetCursors[id] = cursor;
            }
        }
        /// <summary>
        /// Returns null for ids outside 0 to 9 and for entries never set. Any nonzero flag reads
        /// the setting cursor array.
        /// </summary>
        public System.Windows.Forms.Cursor GetPtzCursor(int id, int flag)
        {
            if (id < 0 || id >= 10)
                return null;

            if (flag == 0)
            {
                return m_PtzCursors[id];
            }
            else
            {
                return m_PtzSetCursors[id];
            }
        }

        private void tmDisposing_Tick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// index is a Controls position. The format is handed on as an int and cast by the overload
        /// below.
        /// </summary>
        public void ChangeImageFormat(int index, int format)
        {
            if (index < 0 || index >= tblMain.Controls.Count)
                return;

            Viewer viewer = (Viewer)tblMain.Controls[index];

            ChangeImageFormat(viewer, format);
        }

        /// <summary>
        /// Panes with nothing assigned are skipped. Each switched pane is followed by a 1 ms pause.
        /// </summary>
        public void SetAllSwitchMode(bool setinstantplayback, int value = 0)
        {
            // value goes to GoToInstantPlayback only when switching to instant playback. Live mode
            // ignores it.
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if (viewer.IsEmpty == false)
                {
                    if (setinstantplayback)
                    {
                        viewer.GoToInstantPlayback(value);
                    }
                    else
                    {
                        viewer.GoToLiveMode();
                    }
                    Thread.Sleep(1);
                }
            }
        }
        /// <summary>
        /// Sets the button's Checked state on every pane, empty or not. Whatever that triggers is
        /// up to the pane.
        /// </summary>
        public void SetAllEnhancedDisplay(bool set)
        {
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                viewer.EnhancedDisplayButton.Checked = set;
            }
        }
        /// <summary>
        /// Subtype 0 is high quality and 1 is low. Each assigned pane restarts its stream to apply
        /// it.
        /// </summary>
        public void SetAllChangeQuality(bool highquality)
        {
            // Empty panes are skipped. Each assigned pane gets the new subtype and then a restart
            // request.
            for (int i = 0; i < tblMain.Controls.Count; i++)
            {
                Viewer viewer = (Viewer)tblMain.Controls[i];
                if( viewer.IsEmpty == false )
                {
                    viewer.SubType = highquality ? (int)ENUM_STREAMTYPE.STREAMTYPE_MAIN : (int)ENUM_STREAMTYPE.STREAMTYPE_SUB;
                    viewer.RequestStartStream();
                }
            }
        }

        /// <summary>
        /// index is a Controls position. The message and timeout go to the pane unchanged.
        /// </summary>
        public void ShowMessageTooltip(int index, string message, int timeout)
        {
            if (index < 0 || index >= tblMain.Controls.Count)
                return;

            Viewer viewer = (Viewer)tblMain.Controls[index];

            viewer.ShowMessageTooltip(message, timeout);
        }

        /// <summary>
        /// Any int is cast to ENUM_PIXELFORMAT without a range check and passed to the pane as its
        /// requested format.
        /// </summary>
        public void ChangeImageFormat(Viewer viewer, int format)
        {
            viewer.SetRequestImageFormat((ENUM_PIXELFORMAT)format);

        }

        #endregion Public Methods

        /// <summary>
        /// Creates the worker only once. Monitor on this guards the start against StopThread.
        /// </summary>
        private void StartThread()
        {
            // The null check makes repeat calls harmless. A second handle creation after
            // StopThread starts a new worker.
            if( m_QueueThread == null )
            {
                System.Threading.Monitor.Enter(this);
                // The work object receives this group, and the thread runs its DoWork method.
                m_QueueWork = new ThreadQueueWorks(this);
                this.m_QueueThread = new System.Threading.Thread(m_QueueWork.DoWork);
                this.m_QueueThread.Start();

                System.Threading.Monitor.Exit(this);
                System.Console.WriteLine("Start Thread ..... ");
            }
        }
        /// <summary>
        /// Asks the worker to stop and interrupts any wait. After 100 ms without a join, the thread
        /// is aborted. Both fields are reset so the next handle creation starts a fresh worker.
        /// </summary>
        private void StopThread()
        {
            if( m_QueueThread!= null )
            {
                System.Console.WriteLine("Enter Stop Thread ..... ");
                System.Threading.Monitor.Enter(this);
                // The stop request comes first, then Interrupt wakes the thread from any sleep or
                // wait, so the 100 ms Join has a chance to succeed.
                m_QueueWork.RequestStopWork();
                this.m_QueueThread.Interrupt();
                if (!this.m_QueueThread.Join(100))
                {
                    System.Console.WriteLine("Abort Thread ..... ");
                    this.m_QueueThread.Abort();
                }
                // Clearing both fields lets StartThread create a fresh pair the next time a handle
                // is created.
                m_QueueThread = null;
                m_QueueWork = null;

                System.Threading.Monitor.Exit(this);
                System.Console.WriteLine("Exit Stop Thread ..... ");
                System.Console.WriteLine("Stop Thread ..... ");
            }
        }

        /// <summary>
        /// Drains the panes queued by RecalcContants. Each pane is disposed through its own Invoke,
        /// so disposal runs on the UI thread. Failures, for example a pane without a handle, are
        /// logged and the loop continues.
        /// </summary>
        public void DoQueueWork()
        {
            while( true )
            {
                Viewer viewer;
                // The lock covers only the count check and the dequeue. Disposal runs outside it,
                // so RecalcContants on the UI thread can enqueue without waiting on an Invoke that
                // needs that same thread.
                lock (m_queDisposingViewer)
                {
                    if (m_queDisposingViewer.Count <= 0)
                        break;
                    viewer = m_queDisposingViewer.Dequeue();
                }
                System.Console.WriteLine("Dispose Viewer (QueueCount = {1} ###################################################################### {0}", viewer.Index, m_queDisposingViewer.Count);
                try
                {
                    viewer.Invoke(new Action(() =>
                    {
                        viewer.Dispose();
                    }));
                }
                catch (Exception ex)
                {
                    System.Console.WriteLine("DoQueueWork : {0}", ex.Message);
                }
                // A 1 ms pause between disposals spaces the Invoke calls to the UI thread.
                Thread.Sleep(1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components owns the two timers created in InitializeComponent. The worker thread is
            // stopped separately, in OnHandleDestroyed.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built setup: a 2 by 2 panel with 50 percent styles, hooks for adding and
        /// removing panel children, a 500 ms blinking timer and a 1000 ms timer, neither of them
        /// started, and the Load handler that first builds panes.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tblMain = new TelveTia.TableLayoutPanelEx();
            this.tmTimer = new System.Windows.Forms.Timer(this.components);
            this.tmDisposing = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // tblMain
            // 
            this.tblMain.ColumnCount = 2;
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMain.Location = new System.Drawing.Point(0, 0);
            this.tblMain.Margin = new System.Windows.Forms.Padding(1);
            this.tblMain.Name = "tblMain";
            this.tblMain.RowCount = 2;
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblMain.Size = new System.Drawing.Size(290, 218);
            this.tblMain.TabIndex = 0;
            this.tblMain.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.tblMain_ControlAdded);
            this.tblMain.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.tblMain_ControlRemoved);
            // 
            // tmTimer
            // 
            this.tmTimer.Interval = 500;
            // 
            // tmDisposing
            // 
            this.tmDisposing.Interval = 1000;
            this.tmDisposing.Tick += new System.EventHandler(this.tmDisposing_Tick);
            // 
            // ViewerGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblMain);
            this.DoubleBuffered = true;
            this.Name = "ViewerGroup";
            this.Size = new System.Drawing.Size(290, 218);
            this.Load += new System.EventHandler(this.ViewerGroup_Load);
            this.ResumeLayout(false);
        }
    }
}
