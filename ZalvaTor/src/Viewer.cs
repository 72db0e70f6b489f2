/*
 * Shows one camera channel inside a WinForms user control: a toolbar, overlay play, prev and next
 * buttons that the control draws itself, digital zoom, a magnifier window, PTZ click areas, status
 * text and blinking borders. Frames enter in one of two ways. SetImageData copies a caller's frame
 * into an owned buffer. DoStreamWork reads the current frame for the requested device and channel
 * from a shared-memory handle into m_data. Either path may convert YUV to RGB24 in
 * CheckImageConvert, then records the frame by reference in SetReferenceImageData, which asks for
 * a repaint. DrawImage renders YUV through a LibVideoRender instance and RGB by copying into a
 * Bitmap, and m_lockFrame is shared between the reading side and the painting side. Starting and
 * stopping streams, quality, PTZ and mode changes are not carried out here: they are raised as
 * events, and the Requested* properties record what the last accepted start request asked for.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using DorreBex;
using System.Diagnostics;
using System.Threading;

using System.Drawing.Imaging;
using System.IO;
using System.Media;

using TelveTia;
using DorreBex.Resources;


namespace ZalvaTor
{
    /// <summary>
    /// The control holds at most one frame at a time, in m_stImage. Its public surface has three
    /// parts: events the host must handle, properties that configure drawing, and calls such as
    /// SetItemDataEx, RequestStartStream and RequestStopStream that the host makes when the
    /// assigned channel changes. OnHandleCreated creates the render instance and, with
    /// AutoLiveMode, the stream thread, so YUV display and automatic streaming wait until the
    /// window handle exists.
    /// </summary>
    public class Viewer : UserControl
    {
        /// <summary>
        /// These plain notifications are raised with the viewer as sender. Play and pause come from
        /// the toolbar button, the overlay button, the magnifier's left click and the playback
        /// panel, so a handler sees the same event whichever of them was used.
        /// </summary>
        public event System.EventHandler OnViewerPlayClick;
        public event System.EventHandler OnViewerPauseClick;
        public event System.EventHandler OnViewerNextClick;
        public event System.EventHandler OnViewerPrevClick;

        public event System.EventHandler OnViewerSnapshotClick;
        public event System.EventHandler OnViewerCloseClick;

        /// <summary>
        /// The bool passed with these events is the new Checked state of the matching toolbar
        /// button. They also fire on changes made in code, for example when ClearImageData unchecks
        /// PTZ or SetItemData unchecks listen and speak. Only the quality event is held back, and
        /// only while the button's Tag is 1.
        /// </summary>
        public event ButtonEventHandler OnViewerPTZClick;
        public event ButtonEventHandler OnViewerQualityClick;
        public event ButtonEventHandler OnViewerSpeakClick;
        public event ButtonEventHandler OnViewerListenClick;
        public event MouseEventHandler OnViewerMouseRightDown;

        /// <summary>
        /// Raised with an index into m_PtzArea, or 9 for a right click in the centre cell, and true
        /// when the button goes down. The matching false is sent on mouse-up with the same index,
        /// even if the pointer has since moved to another cell.
        /// </summary>
        public event PTZEventHandler OnViewerPtzAreaClick;

        /// <summary>
        /// Start and stop handlers receive the viewer, device, channel, subtype and a pixel-format
        /// value, and return a bool. A false from the start handler cancels the start before the
        /// Requested* properties are set. The result of the stop handler is not looked at.
        /// </summary>
        public event StreamEventHandler OnViewerRequestStartStream;
        public event StreamEventHandler OnViewerRequestStopStream;

        public event System.EventHandler OnViewerChangeItemData;
        public event System.EventHandler OnViewerPreviewStopped;

        public event StreamEventHandler OnViewerRequestChangeImageFormat;

        public event ButtonEventHandler OnViewerEnhancedDisplay;

        /// <summary>
        /// Carries the TimeSpan that the playback panel reports for a timeline grid click. The row
        /// argument of that click is not passed on.
        /// </summary>
        public event TimeEventHandler OnViewerSeekPlaybackClick;

        /// <summary>
        /// The int argument is 0 for live view and an ENUM_STREAM_TYPE value for instant playback.
        /// Raising these events leaves PlayMode unchanged here, so whatever handles them must set
        /// the mode.
        /// </summary>
        public event ButtonEventWithParameterHandler OnViewerLiveViewMode;
        public event ButtonEventWithParameterHandler OnViewerInstantPlaybackMode;

        public event MouseEventHandler OnViewerToolbarMouseDown;
        public event System.EventHandler OnViewerToolbarMouseLeave;

        /// <summary>
        /// Raised from SetReferenceImageData when a frame with data arrives while the status is not
        /// RUNNING. When frames come through DoStreamWork, the handler runs on that calling thread,
        /// which need not be the UI thread.
        /// </summary>
        public event EventHandler OnViewerLiveStreamStarted;

        /// <summary>
        /// Raised by OnChangeSelected on every change of Selected, to true or to false, after the
        /// border has been redrawn.
        /// </summary>
        public event EventHandler ViewerSelected;

        /// <summary>
        /// Describes the one frame the viewer holds. data is the buffer this control allocates with
        /// AllocHGlobal and frees in Dispose. referdata is what drawing and saving read, and may
        /// point at data, at m_data from the shared-memory read, or at a converter's output. A
        /// length of 0 or a zero referdata counts as no frame. flag holds camera status bits, and
        /// format holds an ENUM_PIXELFORMAT value that is compared with PIXELFORMAT_YUV420 and
        /// PIXELFORMAT_RGB24.
        /// </summary>
        struct ST_IMAGE
        {
            public DateTime time;
            public int width;
            public int height;
            public int length;
            public int format;
            public int flag;
            public IntPtr data;
            public IntPtr referdata;
        }

        /// <summary>
        /// Each key is used three ways: as the image key in the toolbar ImageList, as the lookup
        /// key in TextDictionary for tooltips, and as a name accepted by
        /// SetLiveModeButtonListByKeys and SetInstantPlaybackModeButtonListByKeys. A key ending in
        /// _s names the image shown while a toggle button is checked. The designer's ilButtons
        /// names its images with these same strings, so renaming one means renaming both.
        /// </summary>
        public const string constPlayKey = "play";
        public const string constPauseKey = "pause";
        public const string constSnapshotKey = "snapshot";
        public const string constMagnifierKey = "magnifier";
        public const string constMagnifierSetKey = "magnifier_s";
        public const string constDigitalZoomKey = "digitalzoom";
        public const string constDigitalZoomSetKey = "digitalzoom_s";
        public const string constQualityKey = "quality";
        public const string constQualitySetKey = "quality_s";
        public const string constSpeakKey = "talk";
        public const string constSpeakSetKey = "talk_s";
        public const string constListenKey = "listen";
        public const string constListenSetKey = "listen_s";
        public const string constPtzKey = "ptzmode";
        public const string constPtzSetKey = "ptzmode_s";
        public const string constCloseKey = "clear";
        public const string constEnhancedDisplayKey = "edisplay";
        public const string constEnhancedDisplaySetKey = "edisplay_s";

        public const string constPlaybackModeKey = "iplayback";
        public const string constLiveModeKey = "live";

        /// <summary>
        /// Up and down images for the three overlay buttons, looked up in the overlay ImageList.
        /// The _d variants are the pressed images. The designer's ilOverlay names its images with
        /// exactly these strings.
        /// </summary>
        public const string constPlayOverlayKey = "ol_play";
        public const string constPlayOverlayDownKey = "ol_play_d";
        public const string constPauseOverlayKey = "ol_pause";
        public const string constPauseOverlayDownKey = "ol_pause_d";
        public const string constNextOverlayKey = "ol_next";
        public const string constNextOverlayDownKey = "ol_next_d";
        public const string constPrevOverlayKey = "ol_prev";
        public const string constPrevOverlayDownKey = "ol_prev_d";

        /// <summary>
        /// Keys into the status ImageList, chosen by DrawFlag from the motion and record bits. The
        /// designer's ilStatus names only status_all, status_motion and status_record, so with that
        /// list the none key finds no image and the status label is left without one.
        /// </summary>
        public const string constNoneStatusKey = "status_none";
        public const string constMotionStatusKey = "status_motion";
        public const string constRecordStatusKey = "status_record";
        public const string constAllStatusKey = "status_all";

        /// <summary>
        /// Capacity of m_stImage.data, in bytes. It only ever grows, in SetImageData and in
        /// SetImage, through Math.Max. The image-processing methods pass it as the byte count when
        /// they copy processed data back over the frame.
        /// </summary>
        int m_nMaxBufferLength = 6220800;
        /// <summary>
        /// Digital-zoom state shared by the mouse handlers, DrawImage and snapshot saving. Mode
        /// NONE means zoom is off. ZOOM means the next left drag draws a rectangle. MOVE means a
        /// committed rectangle is being panned. IsDigitalZoomReady is true only while a committed
        /// rectangle is in effect, and only then do drawing and saving use its source rectangle.
        /// </summary>
        DigitalZoomInfo m_DigitalZoomInfo = new DigitalZoomInfo();

        /// <summary>
        /// Height of the playback panel in pixels. It sets the panel's size, places the panel at
        /// the bottom in Viewer_Resize, and lifts the zoom legend above the panel while the panel
        /// is visible.
        /// </summary>
        public const int constPlaybackPanellHeight = 15;

        /// <summary>
        /// Environment.TickCount at the last successful CaptureImage. A failed capture leaves it
        /// unchanged.
        /// </summary>
        public int LastCaptureImageTime { get; set; }

        public Color EmptyBackColor { get; set; }

        /// <summary>
        /// Text that DrawAlertString draws in red, centred over the picture. A null or empty value
        /// draws nothing. Alert blinking sets it and clears it on alternate ticks.
        /// </summary>
        public string AlertMessage { get; set; }

        public object InstantPlayObject { get; set; }

        public bool ShowTooltip { get; set; }

        /// <summary>
        /// When true, OnHandleCreated starts the stream thread as soon as the window handle exists.
        /// Only that method reads the flag, so setting it later has no effect until the handle is
        /// created again.
        /// </summary>
        public bool AutoLiveMode { get; set; }

        /// <summary>
        /// The selected border colour is drawn only when both this and Selected are true. Otherwise
        /// the normal border colour is drawn.
        /// </summary>
        public bool ShowFocusRect { get; set; }

        #region Blinking
        /// <summary>
        /// Two independent blink states, one for the border and one for the alert text, so both can
        /// run at once. The BlinkingTimer property gives both the same timer, and each state
        /// attaches its own tick handler to it.
        /// </summary>
        BlinkingArgs m_BlinkingArg = new BlinkingArgs();
        BlinkingArgs m_BlinkingArgForAlert = new BlinkingArgs();
        #endregion

        /// <summary>
        /// Buttons that the viewer draws itself through DrawButton; they are not child controls.
        /// CalcRealClientRectangle sets their bounds, and the hover and play-state code sets their
        /// Visible flags.
        /// </summary>
        private TelveTia.VirtualImageButton vtnPlayPause;
        private TelveTia.VirtualImageButton vtnNext;
        private TelveTia.VirtualImageButton vtnPrev;

        private ST_IMAGE m_stImage;

        private bool m_bSelected;

        /// <summary>
        /// True from a left press on the picture until mouse-up or until a drag starts. While it is
        /// set, mouse moves draw the zoom rectangle, pan the zoom or start a drag instead of moving
        /// the magnifier.
        /// </summary>
        private bool m_bMouseDownFlag;

        private System.Drawing.Pen redPen = new System.Drawing.Pen(System.Drawing.Color.Red);
        /// <summary>
        /// Width divided by height of the last frame used for the letterbox.
        /// CalcRealClientRectangle falls back to it when no frame is held, and ClearImageData
        /// resets it.
        /// </summary>
        private float m_fLastRatio = 1.3333334f; //800.0f/600.0f

        /// <summary>
        /// Handle of the image-processing object. It is non-zero only while UseImageProcess is
        /// true, and every brightness, contrast, sharpen and grayscale call needs it.
        /// </summary>
        private IntPtr m_handle = IntPtr.Zero;
        /// <summary>
        /// Shared-memory reader for the requested device and channel. DoStreamWork opens it,
        /// reopens it on a change and releases it when no device is assigned. StopThread also
        /// releases it.
        /// </summary>
        private IntPtr m_hShareMemory = IntPtr.Zero;

        /// <summary>
        /// Serial number of the last frame taken from shared memory, handed back on the next read.
        /// It returns to -1 whenever the handle is reopened or the stream is stopped, so the first
        /// read after that has no earlier serial.
        /// </summary>
        private int m_nLastSerial = -1;
        private int m_WaitingTime = 30000; // 설정하지 않았을 때의 기본 대기 시간
        private int m_ErrorTime = 20000; //비디오손실 또는 네트워크 문제로 에러가 발생할 경우 대기하는 기본 시간
        /// <summary>
        /// Drag entries this viewer takes part in. The union of all their effects is offered when a
        /// drag starts, and DragEnter picks the effect of the entries whose object type is present.
        /// </summary>
        private DragEffectList m_DragEffectList;
        private TelveTia.MagnifierForm m_frmMagnifier;
        /// <summary>
        /// Magnification passed to the magnifier form when it computes the zoom area for RGB
        /// frames.
        /// </summary>
        private int m_nCurrentZoomValue = 3;

        /// <summary>
        /// Picture area in client coordinates: the client area minus the border, the visible
        /// toolbar and the visible playback panel, letterboxed when OriginalRatio is set. Drawing,
        /// hit tests, PTZ areas, zoom clamping and the magnifier all use it, so it must be
        /// recalculated after anything that changes those sizes.
        /// </summary>
        private Rectangle m_rcRealClientRectangle;
        /// <summary>
        /// m_lockFrame protects the frame buffers, their reallocation and format switching between
        /// the reading thread and painting. m_lockToolbar protects the mode button lists and image
        /// cloning.
        /// </summary>
        private object m_lockFrame = new object();
        private object m_lockToolbar = new object();

        /// <summary>
        /// Buffer that the shared-memory read fills, sized to the peeked frame length kept in
        /// m_datasize. Without conversion the shown frame points straight at it. It is therefore
        /// reallocated only under m_lockFrame and freed only after the stream thread is stopped.
        /// </summary>
        private IntPtr m_data = IntPtr.Zero;

        /// <summary>
        /// True keeps the frame's aspect ratio with margins. False stretches the frame over the
        /// whole picture area.
        /// </summary>
        private bool m_bOriginalRatio;

        /// <summary>
        /// Heights of the toolbar and the playback panel that are removed from the picture area.
        /// CalcRealClientRectangle records them, and they are handed to the magnifier form.
        /// </summary>
        private int m_nIgnoreHeaderHeight;
        private int m_nIgnoreBottomHeight;

        /// <summary>
        /// Nine PTZ hit rectangles, laid out by CalcRealClientRectangle. m_nLastPtzCommand holds
        /// the area that was pressed, or -1 when no press is pending.
        /// </summary>
        private Rectangle[] m_PtzArea = new Rectangle[9];
        private int m_nLastPtzCommand = -1;
        /// <summary>
        /// Ten cursors each for the idle and the pressed look: the nine areas plus the centre
        /// right-click command. Entries stay null until SetPtzCursor fills them.
        /// </summary>
        private Cursor[] m_PtzCursors = new Cursor[10];
        private Cursor[] m_PtzSetCursors = new Cursor[10];

        /// <summary>
        /// Path of the last snapshot that saved successfully, returned by GetLastSnapshotFilename.
        /// </summary>
        private string m_strLastSnapshotFileName = "";
        ImageList m_ilOverlay;
        ImageList m_ilStatus;
        private bool m_bEnabledPlayback;
        private bool m_bEnhancedDisplayOnly;

        /// <summary>
        /// Stream timers in Environment.TickCount milliseconds, where 0 means the timer is not
        /// running. m_tickWatingTime starts when the shared-memory handle opens and is cleared by
        /// the first good frame. m_tickErrorTime marks the start of a run of failed reads.
        /// m_ticLastFrameTime is the time of the last good frame.
        /// </summary>
        private long m_tickWatingTime;
        private long m_tickErrorTime;
        private int m_ticLastFrameTime;

        private uint m_datasize;

        /// <summary>
        /// The worker thread and its work object. StartThread creates both and StopThread clears
        /// both, each under Monitor on this.
        /// </summary>
        private Thread m_StreamThread;
        private ThreadStreamWorks m_StreamWork;
        /// <summary>
        /// Stream subtype of the assigned channel. The quality button shows subtype 0 as checked.
        /// </summary>
        private int m_nSubType = 1;
        private ENUM_PIXELFORMAT m_nImageFormat = ENUM_PIXELFORMAT.JPEG;


        private bool m_bShowFrameCount;
        private bool m_bShowStatusMessage;

        /// <summary>
        /// Frame-rate counter. It gets one AddFrame per good frame while ShowFrameCount is on, and
        /// DrawImage shows its values.
        /// </summary>
        private FramCounter m_FrameCounter = new FramCounter(0);
        private bool m_bUseImageProcess;
        /// <summary>
        /// Video-render instances for the main picture and for the magnifier window. The main one
        /// is created lazily and destroyed in OnHandleDestroyed. The magnifier one is created on
        /// the first magnified YUV draw and destroyed when the magnifier is unchecked.
        /// </summary>
        private IntPtr m_pDisplayInstance = IntPtr.Zero;
        private IntPtr m_pDisplayInstanceForMagnifier = IntPtr.Zero;
        /// <summary>
        /// Preview length in milliseconds, 0 for no preview. m_nGetFirstImageTickCount holds the
        /// GetTickCount value of the first frame after a start, and 0 until that frame arrives.
        /// DoStreamWork stops the stream once the difference passes m_nPreviewTime.
        /// </summary>
        private int m_nPreviewTime;
        private long m_nGetFirstImageTickCount = 0;

        /// <summary>
        /// Window handle stored in OnHandleCreated. DrawImage and CheckYUVOverlayAvailablity pass
        /// it to the renderer. It is zero until the handle exists.
        /// </summary>
        private IntPtr m_hWnd = IntPtr.Zero;
        /// <summary>
        /// Current display state. NONE means no channel is assigned and RUNNING means frames are
        /// arriving. It changes only through OnStatus, apart from the direct switch to RUNNING in
        /// SetReferenceImageData, which bypasses OnStatus's guards.
        /// </summary>
        private ENUM_WAITINGSTATUS m_nWaitingStatus = ENUM_WAITINGSTATUS.NONE;

        /// <summary>
        /// Press-and-move bookkeeping for starting a drag. m_nMouseMovingTime holds the
        /// GetTickCount value of the first move while the button is pressed, and 0 otherwise.
        /// m_bMouseDown also chooses the pressed PTZ cursor.
        /// </summary>
        private int m_nMouseMovingTime = 0;
        private bool m_bMouseDown = false;
        /// <summary>
        /// Converter from YUV420 to RGB24. It is created when JPEG display is requested or a frame
        /// must be converted, and deleted when YUV display becomes possible or the handle is
        /// destroyed.
        /// </summary>
        private IntPtr m_pDisplayRGBHandle = IntPtr.Zero;
        /// <summary>
        /// Format asked of the stream. It can fall back to JPEG by itself when YUV cannot be shown,
        /// and while EnhancedDisplayOnly is set, GetRequestImageFormat reports YUV in its place.
        /// </summary>
        private ENUM_PIXELFORMAT m_nRequetImageFormat = ENUM_PIXELFORMAT.JPEG;

        /// <summary>
        /// Toolbar items shown in each play mode. The SetXxxModeButtonListByKeys methods fill them,
        /// and OnChangePlayMode applies them.
        /// </summary>
        List<ToolStripItem> m_lstLiveModeButton = new List<ToolStripItem>();
        List<ToolStripItem> m_lstInstantPlaybackModeButton = new List<ToolStripItem>();
        /// <summary>
        /// Localized texts keyed by the const*Key strings, used for button tooltips.
        /// </summary>
        Dictionary<string, string> m_dicText = new Dictionary<string, string>();

        private bool m_bStreamStarted = false;

        /// <summary>
        /// Assigned device and channel. Device 0 means the viewer is empty. Only SetItemData
        /// changes them.
        /// </summary>
        private int m_nDeviceID = 0;
        private int m_nChannel = 0;
        /// <summary>
        /// Backing field for ShowAlwaysOverlayPlaybackButton. Setting the property also
        /// re-evaluates the overlay button.
        /// </summary>
        bool m_bShowAlwaysOverlayPlaybackButton = false;

        private ENUM_PLAYMODE m_enuPlayMode;

        /// <summary>
        /// The order matters. The overlay buttons must exist before OnChangeEnableImage, which ends
        /// by touching vtnPlayPause. They must also exist before the overlay ImageList is assigned,
        /// because its setter gives those buttons their images. OnChangeEnabledPlayback and
        /// OnChangeEnableImage run with no frame held, so every image-dependent button starts
        /// disabled.
        /// </summary>
        public Viewer()
        {
            InitializeComponent();
            tsButtons.Cursor = Cursors.Arrow;
            // The Paint handler does all the drawing, and double buffering keeps the full repaint
            // on each frame from flickering.
            SetStyle(
                ControlStyles.UserPaint
                | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.DoubleBuffer,
                true);

            // CanvasBackColor goes to picMain, which the designer hides. With no frame, the
            // picture area is filled with EmptyBackColor instead.
            CanvasBackColor = Color.Gray;
            BorderColor = Color.Silver;
            SelectedBorderColor = Color.Red;
            BlinkingBorderColor = Color.SeaGreen;
            BorderStyle = System.Windows.Forms.ButtonBorderStyle.Dashed;
            EmptyBackColor = System.Drawing.SystemColors.ControlDark;
            m_stImage.length = 0;
            m_stImage.data = IntPtr.Zero;
            m_stImage.referdata = IntPtr.Zero;
            // Clearing the three labels removes the designer's placeholder texts, and each setter
            // goes through its thread check.
            Title = SubTitle = SubSubTitle = "";

            IntializeOverlayImageButtons();
            OnChangeEnabledPlayback();
            OnChangeEnableImage();
            // Setting false runs OnChangeImageProcess, which has nothing to delete yet, so only
            // the field is set.
            UseImageProcess = false;

            ucPlaybackPanel.Height = constPlaybackPanellHeight;

            // Assigning the lists also sets every toolbar button's image key and the overlay
            // buttons' play images. These lines must therefore come after InitializeComponent and
            // IntializeOverlayImageButtons.
            tsButtons.Renderer = new FlatToolStripRenderer();
            ImageList = ilButtons;
            ImageListOverlay = ilOverlay;
            ImageListStatus = ilStatus;
        }

        #region Properties
        public System.Drawing.Color ToolbarBackColor
        {
            get
            {
                return this.tsButtons.BackColor;
            }
            set
            {
                this.tsButtons.BackColor = value;
            }
        }

        /// <summary>
        /// Sets only the requested-format field. Unlike SetRequestImageFormat, it touches no
        /// renderer or converter and does not check the enhanced-display button.
        /// </summary>
        public bool DefaultEnhancedDisplayMode
        {
            set
            {
                if (value) m_nRequetImageFormat = ENUM_PIXELFORMAT.YUV;
                else m_nRequetImageFormat = ENUM_PIXELFORMAT.JPEG;
            }
        }

        public TelveTia.TimelineUnit TimelineUnit
        {
            get
            {
                return ucPlaybackPanel.TimelineUnit;
            }
        }

        /// <summary>
        /// Setting the same mode again does nothing. A change swaps the visible button set, shows
        /// or hides the playback panel and recomputes the overlay bounds and PTZ areas.
        /// </summary>
        public ENUM_PLAYMODE PlayMode
        {
            get
            {
                return m_enuPlayMode;
            }
            set
            {
                if (m_enuPlayMode == value) return;
                m_enuPlayMode = value;
                OnChangePlayMode();
            }
        }

        public bool IsStreamStarted
        {
            get
            {
                return m_bStreamStarted;
            }
        }

        /// <summary>
        /// Milliseconds of live preview after the first frame, with 0 turning preview off. A value
        /// above 0 also selects the WAITINGPREVIEW status and the preview handling of the overlay
        /// button in the start and stop requests.
        /// </summary>
        public int PreviewTime
        {
            get
            {
                return m_nPreviewTime;
            }
            set
            {
                m_nPreviewTime = value;
            }
        }

        public bool ShowFrameCount
        {
            get
            {
                return m_bShowFrameCount;
            }
            set
            {
                m_bShowFrameCount = value;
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
                m_bShowStatusMessage = value;
            }
        }

        public long FrameCountRefreshTime
        {
            get
            {
                return m_FrameCounter.RefreshTime;
            }
            set
            {
                m_FrameCounter.RefreshTime = value;
            }
        }

        /// <summary>
        /// True creates the processing handle and false deletes it. The brightness, contrast,
        /// sharpen and grayscale methods do nothing unless this is true and the handle exists.
        /// </summary>
        public bool UseImageProcess
        {
            get
            {
                return m_bUseImageProcess;
            }
            set
            {
                m_bUseImageProcess = value;
                OnChangeImageProcess();
            }
        }

        /// <summary>
        /// When true, start requests ask for STREAMTYPE_SUB whatever SubType holds, and
        /// DoStreamWork does not follow the stream type the server delivers.
        /// </summary>
        public bool LowQualityOnly { get; set; }

        /// <summary>
        /// True also switches the requested format to YUV. False leaves the request as it was.
        /// While true, GetRequestImageFormat reports YUV whatever the stored request is.
        /// </summary>
        public bool EnhancedDisplayOnly
        {
            get
            {
                return m_bEnhancedDisplayOnly;
            }
            set
            {
                m_bEnhancedDisplayOnly = value;
                if (m_bEnhancedDisplayOnly)
                {
                    m_nRequetImageFormat = ENUM_PIXELFORMAT.YUV;
                }
            }
        }

        /// <summary>
        /// Setting a new dictionary refreshes all button tooltips. The getter returns the live
        /// dictionary, so editing it in place changes no tooltip until SetButtonTooltips runs
        /// again, for example on Load.
        /// </summary>
        public Dictionary<string, string> TextDictionary
        {
            get
            {
                return m_dicText;
            }
            set
            {
                m_dicText = value;
                SetButtonTooltips();
            }
        }

        /// <summary>
        /// Hidden from the designer so the lists are not serialized. They are filled at run time by
        /// key.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ToolStripItem> LiveModeButtonList
        {
            get
            {
                return m_lstLiveModeButton;
            }
            set
            {
                m_lstLiveModeButton = value;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ToolStripItem> InstantPlaybackModeButtonList
        {
            get
            {
                return m_lstInstantPlaybackModeButton;
            }
            set
            {
                m_lstInstantPlaybackModeButton = value;
            }
        }

        public int Index { get; set; }

        public int ItemIndex { get; set; }

        public Color CanvasBackColor
        {
            get
            {
                return picMain.BackColor;
            }
            set
            {
                picMain.BackColor = value;
            }
        }

        /// <summary>
        /// When called from another thread, the setter runs on the toolbar's thread through Invoke,
        /// which blocks the caller until the label is updated. The tooltip is not refreshed here;
        /// SetTitleTooltip does that.
        /// </summary>
        public string Title
        {
            get
            {
                return tsButtonsTitle.Text;
            }
            set
            {
                if (tsButtons.InvokeRequired)
                {
                    tsButtons.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                tsButtonsTitle.Text = value;
                            }));
                }
                else
                {
                    tsButtonsTitle.Text = value;
                }
            }
        }

        public string SubTitle
        {
            get
            {
                return tsButtonsSubTitle.Text;
            }
            set
            {
                if (tsButtons.InvokeRequired)
                {
                    tsButtons.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                tsButtonsSubTitle.Text = value;
                            }));
                }
                else
                {
                    tsButtonsSubTitle.Text = value;
                }
            }
        }

        public string SubSubTitle
        {
            set
            {
                if (tsButtons.InvokeRequired)
                {
                    tsButtons.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                tsButtonsSubSubTitle.Text = value;
                            }));
                }
                else
                {
                    tsButtonsSubSubTitle.Text = value;
                }
            }
        }

        public bool EnabledDrag { get; set; }

        /// <summary>
        /// Setting the same value does nothing. A change redraws the border at once and raises
        /// ViewerSelected.
        /// </summary>
        public bool Selected
        {
            get
            {
                return m_bSelected;
            }
            set
            {
                if (m_bSelected != value)
                {
                    m_bSelected = value;
                    OnChangeSelected();
                }
            }
        }

        /// <summary>
        /// Showing or hiding the toolbar raises tsButtons.VisibleChanged, which recalculates the
        /// picture area so the frame moves up or down.
        /// </summary>
        public bool VisibleToolbar
        {
            get
            {
                return tsButtons.Visible;
            }
            set
            {
                tsButtons.Visible = value;
                OnChangeVisibleToolbar();
            }
        }

        public Color BorderColor { get; set; }

        public Color SelectedBorderColor { get; set; }

        public Color BlinkingBorderColor { get; set; }

        /// <summary>
        /// Kept in step with picMain, so drops are accepted on both.
        /// </summary>
        public override bool AllowDrop
        {
            get
            {
                return base.AllowDrop;
            }
            set
            {
                base.AllowDrop = value;
                picMain.AllowDrop = base.AllowDrop;
            }
        }

        /// <summary>
        /// A ButtonBorderStyle used by DrawBorder, hiding the base BorderStyle. None turns off the
        /// painted border.
        /// </summary>
        public new System.Windows.Forms.ButtonBorderStyle BorderStyle { get; set; }

        /// <summary>
        /// One timer serves both blink states. Only tick handlers are attached and detached here,
        /// so the timer must be running for blinking to show. With no timer set, the Start methods
        /// return at once.
        /// </summary>
        public System.Windows.Forms.Timer BlinkingTimer
        {
            get
            {
                return m_BlinkingArg.BlinkingTimer;
            }
            set
            {
                m_BlinkingArg.BlinkingTimer = value;
                m_BlinkingArgForAlert.BlinkingTimer = value;
            }
        }

        public Panel Canvas
        {
            get
            {
                return picMain;
            }
        }

        public ToolStripButton PlayAndPauseButton
        {
            get
            {
                return tsButtonsPlayAndPause;
            }
        }

        public ToolStripButton SnapshotButton
        {
            get
            {
                return tsButtonsSnapshot;
            }
        }

        public ToolStripButton DigitalZoomButton
        {
            get
            {
                return tsButtonsDigitalZoom;
            }
        }

        public ToolStripButton MagnifierButton
        {
            get
            {
                return tsButtonsMagnifier;
            }
        }

        public ToolStripButton QualityButton
        {
            get
            {
                return tsButtonsQuality;
            }
        }

        public ToolStripButton PTZButton
        {
            get
            {
                return tsButtonsPTZ;
            }
        }

        public ToolStripButton CloseButton
        {
            get
            {
                return tsButtonsClose;
            }
        }

        public ToolStripButton SpeakButton
        {
            get
            {
                return tsButtonsSpeak;
            }
        }

        public ToolStripButton ListenButton
        {
            get
            {
                return tsButtonsListen;
            }
        }

        public ToolStripButton EnhancedDisplayButton
        {
            get
            {
                return tsButtonsEnhancedDisplay;
            }
        }

        public ToolStripButton LiveViewButton
        {
            get
            {
                return tsButtonsLiveView;
            }
        }

        public ToolStripSplitButton InstantPlaybackButton
        {
            get
            {
                return tsButtonsInstantPlayback;
            }
        }

        /// <summary>
        /// Gives the toolbar and the playback panel the list, and resets every button to its
        /// unchecked image key. The current play state and checked states show again only when
        /// their handlers next run.
        /// </summary>
        public ImageList ImageList
        {
            set
            {
                tsButtons.ImageList = value;
                tsButtonsPlayAndPause.ImageKey = constPlayKey;
                tsButtonsMagnifier.ImageKey = constMagnifierKey;
                tsButtonsSnapshot.ImageKey = constSnapshotKey;
                tsButtonsDigitalZoom.ImageKey = constDigitalZoomKey;
                tsButtonsQuality.ImageKey = constQualityKey;
                tsButtonsSpeak.ImageKey = constSpeakKey;
                tsButtonsListen.ImageKey = constListenKey;
                tsButtonsPTZ.ImageKey = constPtzKey;
                tsButtonsClose.ImageKey = constCloseKey;
                tsButtonsEnhancedDisplay.ImageKey = constEnhancedDisplayKey;
                tsButtonsLiveView.ImageKey = constLiveModeKey;
                tsButtonsInstantPlayback.ImageKey = constPlaybackModeKey;
                ucPlaybackPanel.ButtonImageList = value;
            }
        }

        /// <summary>
        /// Gives next and prev their images, and gives the play/pause overlay its play images.
        /// vtnPlayPause_VisibleChanged later swaps in the pause images while playing.
        /// </summary>
        public ImageList ImageListOverlay
        {
            set
            {
                m_ilOverlay = value;
                vtnNext.SetImageUpByKey(m_ilOverlay, constNextOverlayKey);
                vtnNext.SetImageDownByKey(m_ilOverlay, constNextOverlayDownKey);
                vtnPrev.SetImageUpByKey(m_ilOverlay, constPrevOverlayKey);
                vtnPrev.SetImageDownByKey(m_ilOverlay, constPrevOverlayDownKey);
                vtnPlayPause.SetImageUpByKey(m_ilOverlay, constPlayOverlayKey);
                vtnPlayPause.SetImageDownByKey(m_ilOverlay, constPlayOverlayDownKey);
            }
        }

        public ImageList ImageListStatus
        {
            set
            {
                m_ilStatus = value;
            }
        }

        /// <summary>
        /// A change redoes the layout through OnChangeRatioMode. Setting the same value does
        /// nothing.
        /// </summary>
        public bool OriginalRatio
        {
            get
            {
                return m_bOriginalRatio;
            }
            set
            {
                if (m_bOriginalRatio != value)
                {
                    m_bOriginalRatio = value;
                    OnChangeRatioMode();
                }
            }
        }

        public Cursor ZoomCursor { get; set; }

        public Cursor ZoomInAniCursor { get; set; }

        public Cursor ZoomOutAniCursor { get; set; }

        /// <summary>
        /// A change re-evaluates only the play/pause toolbar button, which is enabled when a frame
        /// is held and this is true.
        /// </summary>
        public bool EnabledPlayback
        {
            get
            {
                return m_bEnabledPlayback;
            }
            set
            {
                m_bEnabledPlayback = value;
                OnChangeEnabledPlayback();
            }
        }

        /// <summary>
        /// These three flags decide whether hovering may reveal each overlay button. The hover
        /// handlers check them.
        /// </summary>
        public bool VisibleOverlayPlaybackButton { get; set; }

        public bool VisibleOverlayPrevButton { get; set; }

        public bool VisibleOverlayNextButton { get; set; }

        public bool ShowAlwaysOverlayPlaybackButton
        {
            get
            {
                return m_bShowAlwaysOverlayPlaybackButton;
            }
            set
            {
                m_bShowAlwaysOverlayPlaybackButton = value;
                OnChangeShowAlwaysOverlayPlaybackButton();
            }
        }

        public int DeviceID
        {
            get
            {
                return m_nDeviceID;
            }
        }

        public int Channel
        {
            get
            {
                return m_nChannel;
            }
        }

        /// <summary>
        /// Setting the subtype raises OnViewerChangeItemData but does not restart the stream.
        /// RequestStartStream compares it with RequestedSubType the next time it is called.
        /// </summary>
        public int SubType
        {
            get
            {
                return m_nSubType;
            }
            set
            {
                m_nSubType = value;
                OnChangeItemData();
            }
        }

        public ENUM_PIXELFORMAT ImageFormat
        {
            get
            {
                return m_nImageFormat;
            }
        }

        /// <summary>
        /// What the last accepted start request asked for. RequestedDeviceID 0 means no request is
        /// outstanding. DoStreamWork reads these to choose the shared memory, and RequestStopStream
        /// reports them and then zeroes them.
        /// </summary>
        public int RequestedDeviceID { get; set; }

        public int RequestedChannel { get; set; }

        public int RequestedSubType { get; set; }

        public bool IsEmpty
        {
            get
            {
                // A viewer with device 0 is empty.
                if (DeviceID == 0) return true;
                return false;
            }
        }

        /// <summary>
        /// Enabled is written only when the value changes.
        /// </summary>
        public bool EnabledToolbar
        {
            get
            {
                return tsButtons.Enabled;
            }
            set
            {
                if (tsButtons.Enabled != value)
                {
                    tsButtons.Enabled = value;
                }
            }
        }

        /// <summary>
        /// From another thread, Visible is set on the control's own thread through a blocking
        /// Invoke.
        /// </summary>
        public bool InvokeSafeVisible
        {
            set
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                this.Visible = value;
                            }));
                }
                else
                {
                    this.Visible = value;
                }
            }
        }
        #endregion

        #region Overlay Images.....
        /// <summary>
        /// Must run before anything reads vtnPlayPause, vtnNext or vtnPrev. All three start
        /// enabled, and their visibility is decided later by the hover and play-state code.
        /// </summary>
        private void IntializeOverlayImageButtons()
        {
            vtnPlayPause = new TelveTia.VirtualImageButton(this, "PlayPause");
            vtnNext = new TelveTia.VirtualImageButton(this, "Next");
            vtnPrev = new TelveTia.VirtualImageButton(this, "Prev");

            vtnPlayPause.Enabled = vtnNext.Enabled = vtnPrev.Enabled = true;
            vtnPlayPause.VisibleChanged += new EventHandler(vtnPlayPause_VisibleChanged);
            vtnPlayPause.Click += new System.EventHandler(vtnPlayPause_Click);
            vtnNext.Click += new System.EventHandler(vtnNext_Click);
            vtnPrev.Click += new System.EventHandler(vtnPrev_Click);
            vtnPlayPause.MouseMove += new MouseEventHandler(this.vtnPlayPause_MouseMove);
            vtnPlayPause.MouseLeave += new MouseEventHandler(this.vtnPlayPause_MouseLeave);
            vtnNext.MouseMove += new MouseEventHandler(this.vtnNext_MouseMove);
            vtnNext.MouseLeave += new MouseEventHandler(this.vtnNext_MouseLeave);
            vtnPrev.MouseMove += new MouseEventHandler(this.vtnPrev_MouseMove);
            vtnPrev.MouseLeave += new MouseEventHandler(this.vtnPrev_MouseLeave);

            // During construction no handle exists yet, so InvokeRequired is false and the else
            // branch runs.
            if (ctrlPlayPause.InvokeRequired)
            {
                ctrlPlayPause.Invoke(
                    new MethodInvoker(
                    delegate
                    {
                        ctrlPlayPause.Location = new Point(0, 0);
                        ctrlPlayPause.Size = new Size(1, 1);
                        ctrlPlayPause.Visible = true;
                    }
                        )
                        );
            }
            else
            {
                ctrlPlayPause.Location = new Point(0, 0);
                ctrlPlayPause.Size = new Size(1, 1);
                ctrlPlayPause.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// Does nothing unless ShowTooltip is set. The text joins title and subtitle: for example,
        /// Title Cam 1 and SubTitle NVR give Cam 1 NVR, and an empty Title clears the text. It goes
        /// on both labels and on the viewer itself.
        /// </summary>
        public void SetTitleTooltip()
        {
            if (!ShowTooltip) return;

            string tooltiptext = Title + " " + SubTitle;
            if (Title.Length == 0) tooltiptext = "";
            if (tsButtons.InvokeRequired)
            {
                tsButtons.Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            this.tsButtonsTitle.ToolTipText = tooltiptext;
                            this.tsButtonsSubTitle.ToolTipText = tooltiptext;
                        }));
            }
            else
            {
                this.tsButtonsTitle.ToolTipText = tooltiptext;
                this.tsButtonsSubTitle.ToolTipText = tooltiptext;
            }

            if (this.InvokeRequired)
            {
                this.Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            this.ttInformation.SetToolTip(this, tooltiptext);
                        }));
            }
            else
            {
                this.ttInformation.SetToolTip(this, tooltiptext);
            }
        }

        /// <summary>
        /// Returns the tooltip that SetTitleTooltip placed on the viewer, or an empty string if it
        /// was never set.
        /// </summary>
        public string GetTitleTootip()
        {
            return ttInformation.GetToolTip(this);
        }

        /// <summary>
        /// Runs from the constructor, from ClearImageData and when the first frame after a clear
        /// arrives. The updates run on the toolbar's thread. The overlay play button is
        /// re-evaluated afterwards, because its visibility also depends on a frame being held.
        /// </summary>
        void OnChangeEnableImage()
        {
            // Every image-dependent button follows whether a frame is held. Play/pause
            // additionally needs playback enabled.
            bool enabled = IsImageEnabled();
            if (tsButtons.InvokeRequired)
            {
                tsButtons.Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            this.tsButtonsPTZ.Enabled = enabled;
                            this.tsButtonsQuality.Enabled = enabled;
                            this.tsButtonsSpeak.Enabled = enabled;
                            this.tsButtonsListen.Enabled = enabled;
                            this.tsButtonsDigitalZoom.Enabled = enabled;
                            this.tsButtonsMagnifier.Enabled = enabled;
                            this.tsButtonsSnapshot.Enabled = enabled;
                            this.tsButtonsEnhancedDisplay.Enabled = enabled;
                            this.tsButtonsLiveView.Enabled = enabled;
                            this.tsButtonsInstantPlayback.Enabled = enabled;
                            if (m_bEnabledPlayback && enabled) tsButtonsPlayAndPause.Enabled = true;
                            else tsButtonsPlayAndPause.Enabled = false;
                        }
                        ));
            }
            else
            {
                this.tsButtonsPTZ.Enabled = enabled;
                this.tsButtonsQuality.Enabled = enabled;
                this.tsButtonsSpeak.Enabled = enabled;
                this.tsButtonsListen.Enabled = enabled;
                this.tsButtonsDigitalZoom.Enabled = enabled;
                this.tsButtonsMagnifier.Enabled = enabled;
                this.tsButtonsSnapshot.Enabled = enabled;
                this.tsButtonsEnhancedDisplay.Enabled = enabled;
                this.tsButtonsLiveView.Enabled = enabled;
                this.tsButtonsInstantPlayback.Enabled = enabled;
                if (m_bEnabledPlayback && enabled) tsButtonsPlayAndPause.Enabled = true;
                else tsButtonsPlayAndPause.Enabled = false;
            }

            OnChangeShowAlwaysOverlayPlaybackButton();
        }

        void OnChangeVisibleToolbar()
        {
        }

        /// <summary>
        /// Decides whether the overlay play button is visible from the mode, the status and the
        /// play state. When the conditions hold but playback is running, the button keeps the
        /// visibility it already had.
        /// </summary>
        void OnChangeShowAlwaysOverlayPlaybackButton()
        {
            if (!ShowAlwaysOverlayPlaybackButton)
            {
                vtnPlayPause.Visible = false;
                return;
            }

            bool enabledvisible = false;

            if (PlayMode == ENUM_PLAYMODE.LIVE)
            {
                // In live mode the overlay play button is offered for any assigned viewer whose
                // status has left NONE, even before a frame arrives.
                enabledvisible = (!IsEmpty && m_nWaitingStatus != ENUM_WAITINGSTATUS.NONE) ? true : false;
            }
            else
            {
                // Outside live mode it needs a frame, or a preview that has stopped.
                enabledvisible = IsImageAvailable() || m_nWaitingStatus == ENUM_WAITINGSTATUS.PREVIEWSTOP;
            }

            if (enabledvisible)
            {
                // The button is never forced visible while playing. It appears only when paused.
                if (VisibleOverlayPlaybackButton && ShowAlwaysOverlayPlaybackButton && !GetPlayAndPauseStatus())
                {
                    vtnPlayPause.Visible = true;
                }
            }
            else
            {
                vtnPlayPause.Visible = false;
            }
        }

        /// <summary>
        /// Returns at once after disposal. The event is raised even when drawing the border failed,
        /// because that exception is only logged.
        /// </summary>
        void OnChangeSelected()
        {
            if (IsDisposed) return;

            // The border is repainted directly, so the selection shows at once without a full
            // invalidate.
            try
            {
                Graphics g = CreateGraphics();
                DrawBorder(g);
                g.Dispose();
            }
            catch (Exception ex)
            {
                Console.WriteLine("OnChangeSelected : error {0}", ex.Message);
            }

            if (ViewerSelected != null)
            {
                ViewerSelected(this, new EventArgs());
            }
        }


        /// <summary>
        /// The image-process handle is created on enable and deleted on disable. Dispose also
        /// deletes it.
        /// </summary>
        void OnChangeImageProcess()
        {
            if (m_bUseImageProcess)
            {
                if (m_handle == IntPtr.Zero)
                {
                    m_handle = LibImageProcess.ISDK_CreateImageProcess();
                }
            }
            else
            {
                if (m_handle != IntPtr.Zero)
                {
                    LibImageProcess.ISDK_DeleteImageProcess(m_handle);
                    m_handle = IntPtr.Zero;
                }
            }

        }

        /// <summary>
        /// The frame is drawn first and the border last, so the border stays on top of the picture.
        /// </summary>
        private void Viewer_Paint(object sender, PaintEventArgs e)
        {
            DrawImage(e.Graphics);
            DrawBorder(e.Graphics);
        }

        /// <summary>
        /// Draws over the whole client rectangle, not just the picture area. BorderStyle None skips
        /// drawing.
        /// </summary>
        private void DrawBorder(Graphics g)
        {
            if (BorderStyle != System.Windows.Forms.ButtonBorderStyle.None)
            {
                if (m_bSelected && ShowFocusRect)
                {
                    System.Windows.Forms.ControlPaint.DrawBorder(g, ClientRectangle, SelectedBorderColor, BorderStyle);
                }
                else
                {
                    System.Windows.Forms.ControlPaint.DrawBorder(g, ClientRectangle, BorderColor, BorderStyle);
                }
            }
        }

        private void picMain_MouseMove(object sender, MouseEventArgs e)
        {
        }

        private void picMain_DragEnter(object sender, DragEventArgs e)
        {
        }

        private void picMain_DragDrop(object sender, DragEventArgs e)
        {
        }

        /// <summary>
        /// Draws straight onto the control without invalidating. True paints the blink colour;
        /// false restores the normal or selected border through DrawBorder.
        /// </summary>
        private void Blinking(bool flag)
        {
            Graphics g = CreateGraphics();
            if (flag)
            {
                System.Windows.Forms.ControlPaint.DrawBorder(g, this.ClientRectangle, BlinkingBorderColor, BorderStyle);
            }
            else
            {
                DrawBorder(g);
            }
            g.Dispose();
        }

        /// <summary>
        /// The alert text is shown and cleared on alternate ticks, and the repaint makes each
        /// change visible.
        /// </summary>
        private void BlinkingForAlert(bool flag)
        {
            if (flag)
            {
                Console.WriteLine("BlinkingForAlert : {0} ###################################################", m_BlinkingArgForAlert.AlertMessage);
                AlertMessage = m_BlinkingArgForAlert.AlertMessage;
            }
            else AlertMessage = "";
            InvalidateEx();
        }

        /// <summary>
        /// For example, after StartBlinking(3000) with the timer ticking every 500 ms, the ticks
        /// draw blink, normal, blink, normal, blink, normal. On the sixth tick the period reaches
        /// 0, the handler detaches and the normal border is drawn once more.
        /// </summary>
        private void BlinkingTimer_Tick(object sender, EventArgs e)
        {
            // The remaining period shrinks by the real time elapsed between ticks, so blinking
            // lasts about the requested milliseconds whatever the timer interval is.
            m_BlinkingArg.BlinkingPeriod -= Environment.TickCount - m_BlinkingArg.BlinkingStartedTime;
            m_BlinkingArg.BlinkingStartedTime = Environment.TickCount;
            Blinking(m_BlinkingArg.BlinkingFlag);
            m_BlinkingArg.BlinkingFlag = !m_BlinkingArg.BlinkingFlag;
            if (m_BlinkingArg.BlinkingPeriod <= 0)
            {
                m_BlinkingArg.BlinkingTimer.Tick -= new EventHandler(BlinkingTimer_Tick);
                // BlinkingStartedTime 0 is the "not running" marker that StartBlinking and
                // StopBlinking test.
                m_BlinkingArg.BlinkingStartedTime = 0;
                Blinking(false);
            }
        }

        /// <summary>
        /// The same scheme as the border blink, applied to the alert text. When the period runs
        /// out, the text is cleared and the handler detached.
        /// </summary>
        private void BlinkingTimerForAlert_Tick(object sender, EventArgs e)
        {
            m_BlinkingArgForAlert.BlinkingPeriod -= Environment.TickCount - m_BlinkingArgForAlert.BlinkingStartedTime;
            m_BlinkingArgForAlert.BlinkingStartedTime = Environment.TickCount;
            BlinkingForAlert(m_BlinkingArgForAlert.BlinkingFlag);
            m_BlinkingArgForAlert.BlinkingFlag = !m_BlinkingArgForAlert.BlinkingFlag;
            if (m_BlinkingArgForAlert.BlinkingPeriod <= 0)
            {
                m_BlinkingArgForAlert.BlinkingTimer.Tick -= new EventHandler(BlinkingTimerForAlert_Tick);
                m_BlinkingArgForAlert.BlinkingStartedTime = 0;
                BlinkingForAlert(false);
            }
        }

        /// <summary>
        /// blinkingtime is in milliseconds. Without a timer, the call does nothing.
        /// </summary>
        public void StartBlinking(int blinkingtime = 3000)
        {
            if (m_BlinkingArg.BlinkingTimer == null) return;

            m_BlinkingArg.BlinkingPeriod = blinkingtime;

            // Calling again while blinking only extends the period. The tick handler is attached
            // once, so the border never blinks double speed.
            if (m_BlinkingArg.BlinkingStartedTime == 0)
            {
                m_BlinkingArg.BlinkingStartedTime = Environment.TickCount;
                m_BlinkingArg.BlinkingFlag = true;
                m_BlinkingArg.BlinkingTimer.Tick += new EventHandler(BlinkingTimer_Tick);
            }
        }

        /// <summary>
        /// Detaches the handler without redrawing. The next paint or DrawBorder call shows the
        /// normal border.
        /// </summary>
        public void StopBlinking()
        {
            if (m_BlinkingArg.BlinkingTimer == null) return;
            if (m_BlinkingArg.BlinkingStartedTime == 0) return;

            m_BlinkingArg.BlinkingTimer.Tick -= new EventHandler(BlinkingTimer_Tick);
            m_BlinkingArg.BlinkingStartedTime = 0;
        }

        /// <summary>
        /// The message is kept in the blink state and copied into AlertMessage only on the visible
        /// ticks.
        /// </summary>
        public void StartAlertBlinking(string message, int blinkingtime = 3000)
        {
            if (m_BlinkingArgForAlert.BlinkingTimer == null) return;

            m_BlinkingArgForAlert.BlinkingPeriod = blinkingtime;
            m_BlinkingArgForAlert.AlertMessage = message;

            // As with the border blink, a repeat call refreshes the message and period without
            // attaching a second handler.
            if (m_BlinkingArgForAlert.BlinkingStartedTime == 0)
            {
                m_BlinkingArgForAlert.BlinkingStartedTime = Environment.TickCount;
                m_BlinkingArgForAlert.BlinkingFlag = true;
                m_BlinkingArgForAlert.BlinkingTimer.Tick += new EventHandler(BlinkingTimerForAlert_Tick);
            }
        }

        /// <summary>
        /// Detaches the alert handler and leaves AlertMessage as it currently is.
        /// </summary>
        public void StopAlertBlinking()
        {
            if (m_BlinkingArgForAlert.BlinkingTimer == null) return;
            if (m_BlinkingArgForAlert.BlinkingStartedTime == 0) return;

            m_BlinkingArgForAlert.BlinkingTimer.Tick -= new EventHandler(BlinkingTimerForAlert_Tick);
            m_BlinkingArgForAlert.BlinkingStartedTime = 0;
        }

        /// <summary>
        /// After the call the viewer holds the caller's list object itself, so later changes to
        /// that list affect which drags start and which drops are accepted.
        /// </summary>
        public void SetDragEffects(DragEffectList list)
        {
            if (m_DragEffectList == null)
            {
                m_DragEffectList = new DragEffectList();
            }
            else
            {
                m_DragEffectList.Clear();
            }

            m_DragEffectList = list;
        }

        private void picMain_MouseDown(object sender, MouseEventArgs e)
        {
            Console.WriteLine("picMain_MouseDown...");
        }

        private void picMain_MouseUp(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// A bitmap copied out of an RGB24 frame of the held size (B,G,R rows, top-down). A bitmap
        /// built on the frame's pointer is misread and draws nothing on Mono.
        /// </summary>
        private Bitmap CopyFrameBitmap(IntPtr data)
        {
            // The bitmap takes the held frame's width and height, not the size of the buffer at
            // data, so data must hold at least width*height*3 bytes.
            Bitmap bmp = new Bitmap(m_stImage.width, m_stImage.height, PixelFormat.Format24bppRgb);
            BitmapData bits = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.WriteOnly, bmp.PixelFormat);
            // Frame rows are packed at width*3 bytes, while bitmap rows are Stride bytes, rounded
            // up to a multiple of 4, so the copy goes row by row. For example, a 641-pixel row is
            // 1923 bytes in the frame and 1924 in the bitmap.
            byte[] row = new byte[bmp.Width * 3];
            for (int y = 0; y < bmp.Height; y++)
            {
                Marshal.Copy(data + y * row.Length, row, 0, row.Length);
                Marshal.Copy(row, 0, bits.Scan0 + y * bits.Stride, row.Length);
            }
            bmp.UnlockBits(bits);
            return bmp;
        }

        /// <summary>
        /// Draws the current frame, or the empty fill and status text, on the given Graphics or on
        /// one it creates. Besides Paint, InvalidateForYUV calls it, and that can run on the stream
        /// thread, so the frame is read under m_lockFrame. Every call ends by refreshing the
        /// magnifier.
        /// </summary>
        private void DrawImage(Graphics g = null)
        {
            if (!Visible) return;

            Rectangle destRectangle = m_rcRealClientRectangle;

            // Source rectangle in frame pixels: the whole frame, or the committed zoom rectangle.
            Rectangle sourceFlipRectangle = new Rectangle(0, 0, m_stImage.width, m_stImage.height);
            if (m_DigitalZoomInfo.IsDigitalZoomReady)
            {
                sourceFlipRectangle = m_DigitalZoomInfo.ZoomImageFlipRect;
            }

            // tg is set only when this method created the Graphics, and only that one is disposed
            // at the end.
            Graphics tg = null;
            Graphics dg = null;
            if (g != null)
            {
                dg = g;
            }
            else
            {
                tg = CreateGraphics();
                dg = tg;
            }

            // Only the status and overlays are drawn in three cases: the status message is enabled
            // and no channel is assigned, no frame is held, or the frame has no data pointer.
            if ((m_bShowStatusMessage && m_nWaitingStatus == ENUM_WAITINGSTATUS.NONE) || (m_stImage.length == 0 || m_stImage.referdata == IntPtr.Zero))
            {
                dg.FillRectangle(new SolidBrush(EmptyBackColor), m_rcRealClientRectangle);
                DrawStatusString(dg);
                DrawAlertString(dg);
                vtnPlayPause.DrawButton(dg, 0, 0);
                vtnPrev.DrawButton(dg, 0, 0);
                vtnNext.DrawButton(dg, 0, 0);
            }
            else
            {
                IntPtr pRenderDC = IntPtr.Zero;

                //파라미터에서 카메라원본이미지 참조를 받느냐, road해서 일반이미지를 받느냐에 따라 다르게 작용한다. 일반이미지는 Paint시점에 생성했지만
                //원본이미지는 다른 스레드에 의해 변환된다. 
                //따라서 lock걸어서 paint시점에서 변환을 처리하도록 시키고 paint후 원래상태로 돌려주어야 한다. 그리고 lock을 풀어주어야 한다.
                lock (m_lockFrame)
                {
                    // Format 0 is YUV and goes through the overlay renderer. Any other format is
                    // treated as an RGB bitmap and drawn on dg.
                    if (m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420)
                    {
                        // The destination is the picture area in client coordinates; the source is
                        // the frame or the zoom rectangle in frame pixels.
                        if (!DisplayYUV(m_hWnd, (uint)m_stImage.width, (uint)m_stImage.height, m_stImage.referdata,
                            destRectangle.Left, destRectangle.Top, (uint)destRectangle.Width, (uint)destRectangle.Height,
                            sourceFlipRectangle.X, sourceFlipRectangle.Y, (uint)sourceFlipRectangle.Width, (uint)sourceFlipRectangle.Height))
                        {
                            // If YUV cannot be shown, JPEG is requested silently, so the next
                            // frames arrive or convert as RGB.
                            SetRequestImageFormat(ENUM_PIXELFORMAT.JPEG, false);
                        }
                    }
                    else
                    {
                        // The bitmap copy is made and drawn inside the lock, so the frame bytes
                        // cannot be replaced halfway through the copy.
                        using (Bitmap frame = CopyFrameBitmap(m_stImage.referdata))
                            dg.DrawImage(frame, destRectangle, sourceFlipRectangle, GraphicsUnit.Pixel);
                    }
                }

                // The HDC must be released before GDI+ drawing on dg resumes. The overlays below
                // depend on that.
                if (pRenderDC != IntPtr.Zero)
                {
                    dg.ReleaseHdc();
                    pRenderDC = IntPtr.Zero;
                }

                // For RGB frames the status and overlay buttons are drawn here on GDI+. For YUV
                // frames DisplayYUV already drew them into the renderer's DC.
                if (m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_RGB24)
                {
                    DrawStatusString(dg);
                    DrawAlertString(dg);
                    vtnPlayPause.DrawButton(dg, 0, 0);
                    vtnPrev.DrawButton(dg, 0, 0);
                    vtnNext.DrawButton(dg, 0, 0);
                }

                if (PlayMode == ENUM_PLAYMODE.LIVE)
                {
                    // When not previewing, the enhanced-display button is kept in step with the
                    // format actually being shown, which can differ from the one requested after a
                    // fallback.
                    if (PreviewTime == 0 && tsButtonsEnhancedDisplay.Checked != (m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420))
                    {
                        ChangeImageFormatButtonStatus(m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420);
                    }
                }

                if (ShowFrameCount)
                {
                    // Shows the last and the average rate, for example " 25 fps, avg 24.87 fps",
                    // 20 pixels below the top of the picture.
                    string strsFPS = string.Format(" {0:0} fps, avg {1:0.00} fps", m_FrameCounter.LastFramesPerSecond, m_FrameCounter.FramesPerSecond);
                    dg.DrawString(strsFPS, Font, System.Drawing.Brushes.White, new PointF(0, destRectangle.Top + 20));
                }

                // While a zoom rectangle is being dragged, the rubber band is redrawn after each
                // repaint, because the repaint erased it.
                if (m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM && !m_DigitalZoomInfo.IsDigitalZoomReady)
                {
                    m_DigitalZoomInfo.DrawReversibleFrame(this);
                }
            }
            // Called after every frame is drawn, so an open magnifier follows the video. It
            // returns at once when the magnifier is not checked.
            DrawMagnifierImage();

            if (tg != null) tg.Dispose();
        }


        /// <summary>
        /// Follows the same frame path as DrawImage, with three differences. It returns right after
        /// the empty fill, draws the status text only for RGB frames and on a fresh Graphics, and
        /// draws neither alert text nor overlay buttons.
        /// </summary>
        private void DrawImage_Old(Graphics g = null)
        {
            if (!Visible) return;

            Rectangle destRectangle = m_rcRealClientRectangle;

            Rectangle sourceRectangle = new Rectangle(0, 0, m_stImage.width, m_stImage.height);
            Rectangle sourceFlipRectangle = new Rectangle(0, 0, m_stImage.width, m_stImage.height);
            if (m_DigitalZoomInfo.IsDigitalZoomReady)
            {
                sourceRectangle = m_DigitalZoomInfo.ZoomImageRect;
                sourceFlipRectangle = m_DigitalZoomInfo.ZoomImageFlipRect;
            }
            if ((m_bShowStatusMessage && m_nWaitingStatus == ENUM_WAITINGSTATUS.NONE) || (m_stImage.length == 0 || m_stImage.referdata == IntPtr.Zero))
            {
                if (g != null)
                {
                    g.FillRectangle(new SolidBrush(EmptyBackColor), m_rcRealClientRectangle);
                    DrawStatusString(g);
                }
                else
                {
                    Graphics tg = CreateGraphics();
                    tg.FillRectangle(new SolidBrush(EmptyBackColor), m_rcRealClientRectangle);
                    DrawStatusString(tg);
                    tg.Dispose();
                }
                return;
            }
            else
            {
                Graphics tg = null;
                IntPtr pRenderDC = IntPtr.Zero;
                if (g == null)
                {
                    tg = CreateGraphics();
                }

                lock (m_lockFrame)
                {
                    if (m_stImage.format == 0)
                    {
                        DisplayYUV(m_hWnd, (uint)m_stImage.width, (uint)m_stImage.height, m_stImage.referdata,
                            destRectangle.Left, destRectangle.Top, (uint)destRectangle.Width, (uint)destRectangle.Height,
                            sourceFlipRectangle.X, sourceFlipRectangle.Y, (uint)sourceFlipRectangle.Width, (uint)sourceFlipRectangle.Height);
                    }
                    else
                    {
                        using (Bitmap frame = CopyFrameBitmap(m_stImage.referdata))
                            (g ?? tg).DrawImage(frame, destRectangle, sourceFlipRectangle, GraphicsUnit.Pixel);

                        DrawStatusString();
                    }
                }

                if (PlayMode == ENUM_PLAYMODE.LIVE)
                {
                    if (PreviewTime == 0 && tsButtonsEnhancedDisplay.Checked != (m_stImage.format == 0))
                    {
                        ChangeImageFormatButtonStatus(m_stImage.format == 0);
                    }
                }

                if (pRenderDC != IntPtr.Zero)
                {
                    if (g != null)
                    {
                        g.ReleaseHdc(pRenderDC);
                    }

                    if (tg != null)
                    {
                        tg.ReleaseHdc(pRenderDC);
                    }

                }
                if (ShowFrameCount)
                {
                    string strsFPS = string.Format(" {0:0} fps, avg {1:0.00} fps", m_FrameCounter.LastFramesPerSecond, m_FrameCounter.FramesPerSecond);
                    if (g != null)
                    {
                        g.DrawString(strsFPS, Font, System.Drawing.Brushes.White, new PointF(0, destRectangle.Top + 20));
                    }
                    else if (tg != null)
                    {
                        tg.DrawString(strsFPS, Font, System.Drawing.Brushes.White, new PointF(0, destRectangle.Top + 20));
                    }
                }
                if (tg != null) tg.Dispose();

                if (m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM && !m_DigitalZoomInfo.IsDigitalZoomReady)
                {
                    m_DigitalZoomInfo.DrawReversibleFrame(this);
                }
            }
            DrawMagnifierImage();
        }

        /// <summary>
        /// Returns false when the overlay renderer cannot be created or has no DC. DrawImage then
        /// falls back to JPEG.
        /// </summary>
        private bool DisplayYUV(IntPtr handle, uint width, uint height, IntPtr data,
            int destx, int desty, uint destwidth, uint destheight,
            int sourcex, int sourcey, uint sourcewidth, uint sourceheight)
        {
            // ret stays false when there is no render instance, so the caller treats that like a
            // surface that could not be made.
            bool ret = false;

            try
            {
                if (m_pDisplayInstance != IntPtr.Zero)
                {
                    if (LibVideoRender.VR_IsCreated(m_pDisplayInstance))
                    {
                        // A frame size change needs the renderer torn down (create false) and
                        // rebuilt for the new width and height.
                        if (!LibVideoRender.VR_CheckImageSize(m_pDisplayInstance, width, height))
                        {
                            // Creating with false releases the old surface before a new one is
                            // made for the new size.
                            LibVideoRender.VR_CreateEx(m_pDisplayInstance, false, IntPtr.Zero, 0, 0);
                            ret = LibVideoRender.VR_CreateEx(m_pDisplayInstance, true, handle, width, height);
                        }
                        else ret = true;
                    }
                    else
                    {
                        // If creation on the existing instance fails, the instance is replaced
                        // with a new one and creation is tried once more.
                        if (!LibVideoRender.VR_CreateEx(m_pDisplayInstance, true, handle, width, height))
                        {
                            LibVideoRender.VR_DestroyInstance(m_pDisplayInstance);
                            m_pDisplayInstance = LibVideoRender.VR_CreateInstance();
                            if (m_pDisplayInstance != IntPtr.Zero)
                            {
                                ret = LibVideoRender.VR_CreateEx(m_pDisplayInstance, true, handle, width, height);
                            }
                        }
                        else ret = true;

                    }
                    if (ret)
                    {

                        // Live and playback frames are drawn with different YUV plane orders, YVU
                        // for live.
                        if (PlayMode == ENUM_PLAYMODE.LIVE)
                        {
                            LibVideoRender.VR_DrawImageExYVU(m_pDisplayInstance, data, destx, desty, destwidth, destheight, sourcex, sourcey, sourcewidth, sourceheight);
                        }
                        else
                        {
                            LibVideoRender.VR_DrawImageEx(m_pDisplayInstance, data, destx, desty, destwidth, destheight, sourcex, sourcey, sourcewidth, sourceheight);
                        }

                        IntPtr hdc = LibVideoRender.VR_GetDC(m_pDisplayInstance);
                        if (hdc == IntPtr.Zero)
                        {
                            return false;
                        }
                        // The Graphics wrapping the renderer's DC is disposed before VR_ReleaseDC,
                        // so GDI+ has finished drawing into the DC before the DC is handed back.
                        Graphics g = Graphics.FromHdc(hdc);
                        // The renderer's DC is offset by the destination origin, so overlay text
                        // and buttons are drawn at negative offsets to land at their client
                        // positions.
                        DrawStatusString(g, -destx, -desty);
                        DrawAlertString(g, -destx, -desty);
                        vtnPlayPause.DrawButton(g, -destx, -desty);
                        vtnPrev.DrawButton(g, -destx, -desty);
                        vtnNext.DrawButton(g, -destx, -desty);
                        g.Dispose();
                        LibVideoRender.VR_ReleaseDC(m_pDisplayInstance, hdc);

                        // The commit presents the frame together with the overlays drawn into the
                        // DC above. Drawing after this line would not appear.
                        LibVideoRender.VR_CommitStretchImageEx(m_pDisplayInstance, destx, desty, destwidth, destheight);
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions are only logged. ret keeps its last value, so a failure after the
                // surface was ready still reports true.
                Console.WriteLine(e.Message);
            }
            return ret;
        }

        /// <summary>
        /// Sets the enhanced-display check from code with Tag 1 around it. If Checked already had
        /// that value, CheckedChanged does not fire and the Tag is reset here instead. From another
        /// thread, Invoke blocks until the change has been made.
        /// </summary>
        private void ChangeImageFormatButtonStatus(bool value)
        {
            try
            {
                // Tag 1 marks a programmatic change. The CheckedChanged handler then forces the
                // format switch and resets Tag itself.
                tsButtonsEnhancedDisplay.Tag = 1;
                if (tsButtons.InvokeRequired)
                {
                    tsButtons.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                tsButtonsEnhancedDisplay.Checked = value;
                            }
                            )
                    );
                }
                else
                {
                    tsButtonsEnhancedDisplay.Checked = value;
                }

                tsButtonsEnhancedDisplay.Tag = 0;
            }
            catch (Exception ex)
            {
                Console.WriteLine("EXCEPTION ERROR [ChangeImageFormatButtonStatus] : {0}", ex.Message);
            }
        }

        /// <summary>
        /// True only when YUV is requested and the main renderer surface exists. InvalidateEx uses
        /// it to choose between drawing at once and invalidating.
        /// </summary>
        private bool IsYUVMode()
        {
            if (GetRequestImageFormat() == ENUM_PIXELFORMAT.YUV && m_pDisplayInstance != IntPtr.Zero && LibVideoRender.VR_IsCreated(m_pDisplayInstance)) return true;
            return false;
        }

        private bool IsCurrentImageYUV()
        {
            return m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420;
        }

        /// <summary>
        /// Type 1 repaints only in GDI mode and type 2 only in YUV mode. This lets callers skip a
        /// redundant repaint. In YUV mode the frame is redrawn directly rather than invalidated.
        /// </summary>
        private void InvalidateEx(int type = 0)
        {
            if (IsYUVMode())
            {
                if (type == 0 || type == 2)
                {
                    // In YUV mode the frame is drawn at once on the calling thread, which may be
                    // the stream thread.
                    InvalidateForYUV();
                }
            }
            else
            {
                if (type == 0 || type == 1)
                {
                    // Mono's invalid-area list is not thread-safe, so the stream thread asks the UI
                    // thread for the repaint.
                    if (this.InvokeRequired) this.BeginInvoke(new MethodInvoker(delegate { this.Invalidate(); }));
                    else this.Invalidate();
                }
            }
        }

        /// <summary>
        /// The mode is checked again here, and exceptions from drawing are logged and dropped.
        /// </summary>
        private void InvalidateForYUV()
        {
            try
            {
                if (IsYUVMode())
                {
                    DrawImage();
                }

            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }

        /// <summary>
        /// For example, with a flag of 5 and a status value of 4, set leaves 5 and clear gives 1.
        /// DrawFlag then refreshes the icon or the status text.
        /// </summary>
        public void SetCameraStatusFlag(ENUM_CAMERAEVENTSTATUS status, bool set)
        {
            // Status flags are ignored while no frame is held, and ClearImageData resets them.
            if (m_stImage.length == 0) return;

            if (set)
            {
                // Each event status is a single bit, so set and clear touch only that bit.
                m_stImage.flag = m_stImage.flag | (int)status;
            }
            else
            {
                m_stImage.flag = m_stImage.flag & (~(int)status);
            }

            Console.WriteLine("SetCameraStatusFlag : {0}", m_stImage.flag);
            DrawFlag(m_stImage.flag);
        }

        /// <summary>
        /// Replaces all status bits at once, with the same no-frame guard.
        /// </summary>
        public void SetCameraStatusFlag(int flag)
        {
            if (m_stImage.length == 0) return;
            m_stImage.flag = flag;
            Console.WriteLine("SetCameraStatusFlag : {0}", m_stImage.flag);
            DrawFlag(m_stImage.flag);
        }

        /// <summary>
        /// The bits are read from m_stImage.flag. Video loss and disconnection are shown as status
        /// text through OnStatus; only in the remaining case is the toolbar icon updated.
        /// </summary>
        private void DrawFlag(int flag)
        {
            // Video loss takes precedence over disconnection. Only when neither is set does the
            // status icon show motion and record bits.
            if ((m_stImage.flag & (int)ENUM_CAMERAEVENTSTATUS.VIDEOLOSS) == (int)ENUM_CAMERAEVENTSTATUS.VIDEOLOSS)
            {
                OnStatus(ENUM_WAITINGSTATUS.VIDEOLOSS);
            }
            else if ((m_stImage.flag & (int)ENUM_CAMERAEVENTSTATUS.DISCONNECTED) == (int)ENUM_CAMERAEVENTSTATUS.DISCONNECTED)
            {
                OnStatus(ENUM_WAITINGSTATUS.DISCONNECTED);
            }
            else
            {
                try
                {
                    if (m_ilStatus != null)
                    {
                        Image img = null;
                        // A flag of 0 or below shows the "none" icon. So does any set of bits
                        // without motion or record.
                        if (m_stImage.flag > 0)
                        {
                            // Motion alone gives the motion icon, record alone the record icon,
                            // and both together the combined icon. Other bits fall through to
                            // none.
                            if (GetMotionStatus(m_stImage.flag) && !GetRecordStatus(m_stImage.flag))
                            {
                                img = GetImageByKey(m_ilStatus, constMotionStatusKey);
                            }
                            else if (!GetMotionStatus(m_stImage.flag) && GetRecordStatus(m_stImage.flag))
                            {
                                img = GetImageByKey(m_ilStatus, constRecordStatusKey);
                            }
                            else if (GetMotionStatus(m_stImage.flag) && GetRecordStatus(m_stImage.flag))
                            {
                                img = GetImageByKey(m_ilStatus, constAllStatusKey);
                            }
                        }

                        if (img == null)
                        {
                            tsButtonsStatus.Image = GetImageByKey(m_ilStatus, constNoneStatusKey);
                        }
                        else
                        {
                            tsButtonsStatus.Image = img;
                        }
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("[Exception] DrawFlag, error={0}", e.Message);
                }
            }
        }

        /// <summary>
        /// True when every bit of the motion value is set in flag. GetRecordStatus does the same
        /// for the record value.
        /// </summary>
        private bool GetMotionStatus(int flag)
        {
            return (flag & (int)ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_MOTION) == (int)ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_MOTION;
        }

        private bool GetRecordStatus(int flag)
        {
            return (flag & (int)ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_RECORD) == (int)ENUM_CAMERAEVENTSTATUS.CAMERAEVENTSTATUS_RECORD;
        }

        /// <summary>
        /// Copies a frame owned by the caller into this control's buffer, converting YUV to RGB24
        /// first when YUV cannot be shown, then records the copy as the current frame. The shown
        /// frame then depends on neither the caller's buffer nor the converter's output.
        /// </summary>
        public void SetImageData(int width, int height, int length, int format, IntPtr data, DateTime playtime)
        {
            // Without conversion, the caller's data, length and format are used as given.
            int newlength = length;
            IntPtr dstptr = data;
            int newformat = format;

            int outlength = 0;
            IntPtr outimage = IntPtr.Zero;
            // A YUV frame that cannot be shown as YUV is converted to 24-bit RGB first. From then
            // on the frame is stored with format 1 and the converted length.
            if (CheckImageConvert(data, format, width, height, length, out outlength, out outimage))
            {
                newlength = outlength;
                dstptr = outimage;
                newformat = (int)ENUM_PIXELFORMAT.PIXELFORMAT_RGB24;
            }


            // The copy into the owned buffer runs under m_lockFrame so the paint path, which reads
            // the frame under the same lock, never sees a half-written image.
            lock (m_lockFrame)
            {
                // The owned buffer is only ever grown. When a frame is larger than the current
                // capacity, the buffer is freed and length is zeroed first, so nothing reads a
                // freed pointer as a valid image.
                if (m_stImage.data != IntPtr.Zero && newlength > m_nMaxBufferLength)
                {
                    m_stImage.length = 0;
                    Marshal.FreeHGlobal(m_stImage.data);
                    m_stImage.data = IntPtr.Zero;
                }

                // For example, take a capacity of 6220800 bytes and a 7000000-byte frame: the old
                // buffer is freed above and a new 7000000-byte one is allocated here. Later frames
                // of that size or smaller reuse it.
                if (m_stImage.data == IntPtr.Zero)
                {
                    // Capacity becomes the larger of the old capacity and the new frame, so later
                    // frames of equal or smaller size reuse the buffer without reallocating.
                    m_nMaxBufferLength = Math.Max(m_nMaxBufferLength, newlength);
                    m_stImage.data = Marshal.AllocHGlobal(m_nMaxBufferLength);
                }

                // At this point newlength never exceeds the capacity, because the buffer was
                // regrown above when needed.
                Win32API.CopyMemory(m_stImage.data, dstptr, (uint)newlength);
            }
            // The displayed image now refers to m_stImage.data, the copy owned by this control,
            // and not the caller's pointer. The caller may free its buffer after this returns.
            SetReferenceImageData(width, height, newlength, newformat, m_stImage.data, playtime);
        }

        /// <summary>
        /// Returns true only when a converted RGB24 frame is in outimage. False means the input
        /// should be used as it is. It runs under m_lockFrame, the same lock that painting takes.
        /// </summary>
        private bool CheckImageConvert(IntPtr data, int format, int width, int height, int length, out int outlength, out IntPtr outimage)
        {
            outlength = 0;
            outimage = IntPtr.Zero;

            lock (m_lockFrame)
            {
                bool needconvert = false;
                // Conversion is needed in two cases. One is YUV requested but no overlay can be
                // created for this size. The other is a YUV frame (format 0) arriving while JPEG
                // is requested.
                if (format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420 && GetRequestImageFormat() == ENUM_PIXELFORMAT.YUV)
                {
                    if (!CheckYUVOverlayAvailablity(width, height))
                    {
                        needconvert = true;
                    }
                }
                else if ((int)GetRequestImageFormat() != format && format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420 && GetRequestImageFormat() == ENUM_PIXELFORMAT.JPEG) needconvert = true;


                if (needconvert)
                {
                    // The request is switched to JPEG without raising the event, so later frames
                    // keep taking the RGB path until YUV is asked for again.
                    SetRequestImageFormat(ENUM_PIXELFORMAT.JPEG, false);
                    bool retvalue = false;
                    // A converter is created here when the request was already JPEG, because
                    // SetRequestImageFormat then returns early without creating one. At start-up
                    // the request is JPEG and no converter exists, so the first conversion takes
                    // this branch.
                    if (m_pDisplayRGBHandle == IntPtr.Zero)
                    {
                        m_pDisplayRGBHandle = LibImageProcess.ISDK_IC_CreateImageConverter();
                    }
                    // The last flag passed to the converter differs between live and playback
                    // frames. GetImage passes the opposite values, so keep the two places in step
                    // when changing either.
                    if (PlayMode == ENUM_PLAYMODE.LIVE)
                        retvalue = LibImageProcess.ISDK_IC_ConvertYUV420ToRGB24(m_pDisplayRGBHandle, width, height, length, data, out outimage, true);
                    else retvalue = LibImageProcess.ISDK_IC_ConvertYUV420ToRGB24(m_pDisplayRGBHandle, width, height, length, data, out outimage, false);
                    // The RGB24 length is width * height * 3. For example, a 640x480 frame gives
                    // 921600 bytes.
                    outlength = width * height * 3;
                    // outlength is filled whether or not conversion succeeded. Callers use it only
                    // when true comes back.
                    return retvalue;
                }
            }
            return false;
        }

        /// <summary>
        /// Makes the given pointer the current frame without copying, so the caller must keep the
        /// buffer valid until a later call replaces it. A call with length 0 and zero sizes blanks
        /// the frame, and the next real frame then counts as the first one.
        /// </summary>
        public void SetReferenceImageData(int width, int height, int length, int format, IntPtr data, DateTime playtime, int nFlag = 0)
        {
            bool realstartflag = false;
            // The first frame with data after any non-running state marks a real start.
            // OnViewerLiveStreamStarted is raised once per transition, not once per frame.
            if (length > 0 && m_nWaitingStatus != ENUM_WAITINGSTATUS.RUNNING)
            {
                m_nWaitingStatus = ENUM_WAITINGSTATUS.RUNNING;
                realstartflag = true;
            }

            bool firstimageflag = false;
            bool imagesizechanged = false;
            // A zero width or height means no image has been shown since the last clear. The
            // layout and the button enable states are recalculated only then.
            if (m_stImage.width == 0 || m_stImage.height == 0)
            {
                firstimageflag = true;
            }
            // For example, going from 640x480 to 1280x720 sets imagesizechanged. The first frame
            // after a clear sets both flags, since the stored size is then 0x0.
            if (m_stImage.width != width || m_stImage.height != height)
            {
                imagesizechanged = true;
            }

            m_stImage.width = width;
            m_stImage.height = height;
            m_stImage.length = length;
            m_stImage.time = playtime;
            m_stImage.referdata = data;
            m_stImage.format = format;

            // Image processing works only on RGB frames. A YUV frame turns the feature off, and it
            // stays off until UseImageProcess is set again.
            if (m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_RGB24)
            {
                if (m_bUseImageProcess)
                {
                    if (m_handle != IntPtr.Zero)
                    {
                        // Loads the RGB frame into the processor, so adjustments start from the
                        // frame now shown.
                        LibImageProcess.ISDK_LoadFromRGB24(m_handle, data, width, height);
                    }
                }
            }
            else m_bUseImageProcess = false;

            if (firstimageflag)
            {
                m_rcRealClientRectangle = CalcRealClientRectangle();
                OnChangeEnableImage();
            }
            // On a size change, an active digital-zoom rectangle is rescaled to the new frame and
            // the aspect layout is redone. Otherwise the zoom and letterbox would still describe
            // the old size.
            if (imagesizechanged)
            {
                if (m_DigitalZoomInfo.Mode != DigitalZoomInfo.ENUM_MODE.NONE)
                {
                    m_DigitalZoomInfo.ChangeZoomRectangle(m_stImage.width, m_stImage.height);
                }
                OnChangeRatioMode();
            }

            // Every frame ends in InvalidateEx. In YUV mode that draws at once on this thread;
            // otherwise it requests a repaint on the UI thread.
            InvalidateEx();

            // The start event is raised only after the repaint has been requested.
            if (realstartflag)
            {
                if (OnViewerLiveStreamStarted != null)
                {
                    OnViewerLiveStreamStarted(this, new EventArgs());
                }
            }
        }

        public DateTime GetImageDateTime()
        {
            return m_stImage.time;
        }

        /// <summary>
        /// The owned buffer is kept for reuse. Only the reference and metadata are cleared, and the
        /// ratio returns to 4:3.
        /// </summary>
        public void ClearImageData()
        {
            // Width and height of 0 make the next SetReferenceImageData treat its frame as the
            // first, so layout and button states are recalculated then.
            m_stImage.width = 0;
            m_stImage.height = 0;
            m_stImage.length = 0;
            m_stImage.flag = 0;
            m_stImage.referdata = IntPtr.Zero;
            OnChangeEnableImage();

            // Each uncheck runs the button's CheckedChanged handler. Digital zoom resets its
            // rectangle and legend, the magnifier closes its form, and PTZ raises OnViewerPTZClick
            // with false.
            if (tsButtonsDigitalZoom.Checked)
            {
                tsButtonsDigitalZoom.Checked = false;
            }

            if (tsButtonsMagnifier.Checked)
            {
                tsButtonsMagnifier.Checked = false;
            }
            if (tsButtonsPTZ.Checked)
            {
                tsButtonsPTZ.Checked = false;
            }
            if (tsButtonsQuality.Checked)
            {
                // The quality button is unchecked with Tag 1 so that clearing the viewer does not
                // raise a quality request.
                tsButtonsQuality.Tag = 1;
                tsButtonsQuality.Checked = false;
                tsButtonsQuality.Tag = 0;
            }

            // Clearing always returns the viewer to live mode through the event, and the handler
            // decides what that means.
            GoToLiveMode();

            // The camera status icon is removed together with the frame.
            tsButtonsStatus.Image = null;

            m_fLastRatio = 1.3333334f; //800.0f/600.0f

            // With no frame and OriginalRatio set, the area is letterboxed at the reset 4:3 ratio.
            m_rcRealClientRectangle = CalcRealClientRectangle();

            Invalidate();
        }

        /// <summary>
        /// Checks for a frame pointer. IsImageEnabled checks the stored sizes instead.
        /// </summary>
        public bool IsImageAvailable()
        {
            if (m_stImage.length > 0 && m_stImage.referdata != IntPtr.Zero) return true;
            return false;
        }

        void m_frmMagnifier_OnMove(object sender, MouseEventArgs e)
        {
            // The magnifier is centred on the cursor and hidden when the cursor leaves the picture
            // area.
            if (m_rcRealClientRectangle.Contains(e.Location))
            {
                Point screenpoint = this.PointToScreen(e.Location);
                Console.WriteLine("PointToScreen {0}, {1}", screenpoint.X, screenpoint.Y);
                // For example, a cursor at screen point (500, 400) and a 200x150 magnifier give a
                // form location of (400, 325).
                m_frmMagnifier.Location = new Point(screenpoint.X - m_frmMagnifier.Width / 2, screenpoint.Y - m_frmMagnifier.Height / 2);
                DrawMagnifierImage();
                m_frmMagnifier.Visible = true;
            }
            else
            {
                m_frmMagnifier.Visible = false;
            }
        }

        void m_frmMagnifier_OnMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // A left click in the magnifier toggles play and pause. A right click closes it.
                tsButtonsPlayAndPause_Click(tsButtonsPlayAndPause, e);
            }
            else if (e.Button == MouseButtons.Right)
            {
                MagnifierButton.Checked = false;
            }
        }

        /// <summary>
        /// magnifier 이미지를 그린다.
        /// </summary>
        private void DrawMagnifierImage()
        {
            // Nothing is drawn unless the magnifier is checked, a frame is held, and the form
            // exists and is visible.
            if (!tsButtonsMagnifier.Checked) return;

            if (m_stImage.length > 0 && m_stImage.referdata != IntPtr.Zero)
            {
                if (m_frmMagnifier != null)
                {
                    if (m_frmMagnifier.Visible)
                    {
                        Rectangle rcdisplayarea = m_frmMagnifier.GetDisplayArea();
                        // The RGB path uses the area around the cursor scaled by
                        // m_nCurrentZoomValue. The YUV path uses GetZoomArea(3) with a factor
                        // fixed at 3.
                        Rectangle rcZoomImageArea = m_frmMagnifier.GetReverseZoomArea(m_rcRealClientRectangle, m_nCurrentZoomValue);
                        Rectangle rcZoomSelectedArea = m_frmMagnifier.GetZoomArea(3);

                        Console.WriteLine("rcZoomSelectedArea {0}, {1}, {2}, {3}", rcZoomImageArea.Left, rcZoomImageArea.Top, rcZoomImageArea.Width, rcZoomImageArea.Height);
                        Graphics tg;
                        IntPtr hdc = IntPtr.Zero;

                        if (m_frmMagnifier != null)
                        {
                            // The form's Handle is read on the form's own thread.
                            if (m_frmMagnifier.InvokeRequired)
                            {
                                m_frmMagnifier.Invoke(
                                    new MethodInvoker(
                                        delegate
                                        {
                                            hdc = m_frmMagnifier.Handle;
                                        }
                                    )
                                );
                            }
                            else hdc = m_frmMagnifier.Handle;

                        }

                        // A YUV frame the magnifier cannot render gets a fixed message inside the
                        // magnifier window instead of a picture.
                        if (m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420)
                        {
                            if (!DisplayYUVZoomArea(hdc, (uint)m_stImage.width, (uint)m_stImage.height, m_stImage.referdata,
                            rcdisplayarea.Left, rcdisplayarea.Top, (uint)rcdisplayarea.Width, (uint)rcdisplayarea.Height,
                            rcZoomSelectedArea.Left - m_rcRealClientRectangle.Left, rcZoomSelectedArea.Top - m_rcRealClientRectangle.Top, (uint)rcZoomSelectedArea.Width, (uint)rcZoomSelectedArea.Height,
                            (uint)m_rcRealClientRectangle.Width, (uint)m_rcRealClientRectangle.Height))
                            {
                                // The message is centred in the magnifier's client area, in white.
                                tg = m_frmMagnifier.CreateGraphics();
                                StringFormat stringFormat = new StringFormat(StringFormatFlags.NoClip);
                                stringFormat.LineAlignment = StringAlignment.Center;
                                stringFormat.Alignment = StringAlignment.Center;
                                tg.DrawString("This display is not supported here.", m_frmMagnifier.Font, new SolidBrush(Color.White), m_frmMagnifier.ClientRectangle, stringFormat);
                                tg.Dispose();

                            }
                        }
                        else
                        {
                            // The zoom area counts its rows from the bottom of the picture area; it is
                            // turned into the frame's top-down pixels and drawn as the viewer draws
                            // its RGB frames.
                            float fScaleX = (float)m_stImage.width / m_rcRealClientRectangle.Width;
                            float fScaleY = (float)m_stImage.height / m_rcRealClientRectangle.Height;
                            RectangleF rcZoomFrameArea = new RectangleF(rcZoomImageArea.Left * fScaleX, (m_rcRealClientRectangle.Height - rcZoomImageArea.Bottom) * fScaleY,
                                rcZoomImageArea.Width * fScaleX, rcZoomImageArea.Height * fScaleY);
                            tg = m_frmMagnifier.CreateGraphics();
                            // The frame is copied under the same lock as in the main draw.
                            lock (m_lockFrame)
                            {
                                using (Bitmap frame = CopyFrameBitmap(m_stImage.referdata))
                                    tg.DrawImage(frame, rcdisplayarea, rcZoomFrameArea, GraphicsUnit.Pixel);
                            }
                            tg.Dispose();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws part of a YUV frame in the magnifier window with its own render instance, created
        /// on first use and rebuilt when the frame size changes. Returns false when no surface
        /// could be made, and the caller then shows a message instead.
        /// </summary>
        private bool DisplayYUVZoomArea(IntPtr handle, uint width, uint height, IntPtr data,
            int destx, int desty, uint destwidth, uint destheight,
            int sourcex, int sourcey, uint sourcewidth, uint sourceheight,
            uint clientwidth, uint clientheight)
        {
            bool ret = false;
            if (m_pDisplayInstanceForMagnifier == IntPtr.Zero) m_pDisplayInstanceForMagnifier = LibVideoRender.VR_CreateInstance();
            if (m_pDisplayInstanceForMagnifier != IntPtr.Zero)
            {
                if (LibVideoRender.VR_IsCreated(m_pDisplayInstanceForMagnifier))
                {
                    if (!LibVideoRender.VR_CheckImageSize(m_pDisplayInstanceForMagnifier, width, height))
                    {
                        LibVideoRender.VR_CreateEx(m_pDisplayInstanceForMagnifier, false, IntPtr.Zero, 0, 0);
                        ret = LibVideoRender.VR_CreateEx(m_pDisplayInstanceForMagnifier, true, handle, width, height);
                    }
                    else
                    {
                        ret = true;
                    }
                }
                else
                {
                    ret = LibVideoRender.VR_CreateEx(m_pDisplayInstanceForMagnifier, true, handle, width, height);
                }
                if (ret)
                {
                    int newsourcex = sourcex;
                    int newsourcey = sourcey;
                    uint newsourcewidth = sourcewidth;
                    uint newsourceheight = sourceheight;

                    // With a zero-sized client the scaling is skipped to avoid a division by zero.
                    if (clientwidth > 0 && clientheight > 0)
                    {
                        // Source coordinates arrive in client pixels and are scaled to image
                        // pixels. For example, a 1920-wide image in a 960-wide client maps x=100
                        // to 200.
                        newsourcex = (int)(sourcex * width / clientwidth);
                        newsourcey = (int)(sourcey * height / clientheight);
                        newsourcewidth = sourcewidth * width / clientwidth;
                        newsourceheight = sourceheight * height / clientheight;
                    }
                    if (PlayMode == ENUM_PLAYMODE.LIVE)
                    {
                        // The renderer takes start and end coordinates, so the end is the start
                        // plus the size. For example, x 200 and width 300 give an end of 500.
                        LibVideoRender.VR_DrawImageMagYVU(m_pDisplayInstanceForMagnifier, data, newsourcex, newsourcey, (int)(newsourcex + newsourcewidth), (int)(newsourcey + newsourceheight));
                    }
                    else
                    {
                        LibVideoRender.VR_DrawImageMag(m_pDisplayInstanceForMagnifier, data, newsourcex, newsourcey, (int)(newsourcex + newsourcewidth), (int)(newsourcey + newsourceheight));
                    }
                    LibVideoRender.VR_CommitStretchImage(m_pDisplayInstanceForMagnifier, IntPtr.Zero);
                    Console.WriteLine("{0}, {1}, {2}, {3} - {4}, {5}, {6}, {7}", destx, desty, destwidth, destheight, newsourcex, newsourcey, newsourcewidth, newsourceheight);
                }
            }
            return ret;
        }


        private void tsButtonsMagnifier_CheckedChanged(object sender, EventArgs e)
        {
            // Magnifier, digital zoom and PTZ are mutually exclusive. Checking one unchecks the
            // others.
            if (tsButtonsMagnifier.Checked)
            {
                tsButtonsMagnifier.ImageKey = constMagnifierSetKey;
                // Unchecking the others runs their handlers: PTZ raises OnViewerPTZClick with
                // false, and digital zoom resets its rectangle and legend.
                if (tsButtonsDigitalZoom.Checked) tsButtonsDigitalZoom.Checked = false;
                if (tsButtonsPTZ.Checked) tsButtonsPTZ.Checked = false;

                if (m_frmMagnifier == null)
                {
                    m_frmMagnifier = new TelveTia.MagnifierForm();
                    m_frmMagnifier.OwnerControl = this;
                    m_frmMagnifier.IgnoreHeaderHeight = this.m_nIgnoreHeaderHeight;
                    m_frmMagnifier.IgnoreBottomHeight = this.m_nIgnoreBottomHeight;
                    // The handle is created before Owner and TopMost are set. The form starts
                    // hidden and shows on the first move inside the picture.
                    m_frmMagnifier.CreateControl();
                    m_frmMagnifier.Owner = this.ParentForm;
                    m_frmMagnifier.TopMost = true;
                    m_frmMagnifier.OnMove += new MouseEventHandler(m_frmMagnifier_OnMove);
                    m_frmMagnifier.OnMouseClick += new MouseEventHandler(m_frmMagnifier_OnMouseClick);

                    m_frmMagnifier.Visible = false;
                }
            }
            else
            {
                tsButtonsMagnifier.ImageKey = constMagnifierKey;
                if (m_frmMagnifier != null)
                {
                    // The magnifier form and its render instance are discarded on uncheck. The
                    // next check builds a fresh form with current header and bottom heights.
                    m_frmMagnifier.Close();
                    m_frmMagnifier.OnMove -= new MouseEventHandler(m_frmMagnifier_OnMove);
                    m_frmMagnifier.OnMouseClick -= new MouseEventHandler(m_frmMagnifier_OnMouseClick);

                    m_frmMagnifier.Dispose();
                    Console.WriteLine("m_frmMagnifier.Dispose() !!!!");
                    m_frmMagnifier = null;
                    if (m_pDisplayInstanceForMagnifier != IntPtr.Zero)
                    {
                        LibVideoRender.VR_DestroyInstance(m_pDisplayInstanceForMagnifier);
                        m_pDisplayInstanceForMagnifier = IntPtr.Zero;
                    }
                }
            }
        }

        public void OnChangeRatioMode()
        {
            // From the stream thread (a new frame size) the layout and repaint run on the UI thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(OnChangeRatioMode));
                return;
            }
            // Viewer_Resize is called without event arguments to rebuild the picture area, the
            // zoom legend and the panel position.
            Viewer_Resize(this, null);
            Invalidate();
        }

        /// <summary>
        /// Computes the picture area and, as side effects, stores the header and bottom heights,
        /// sets the overlay button bounds and lays out the nine PTZ areas. Most callers assign the
        /// result to m_rcRealClientRectangle. OnChangePlayMode calls it only for the side effects.
        /// </summary>
        private Rectangle CalcRealClientRectangle()
        {

            if (tsButtons.Visible)
                m_nIgnoreHeaderHeight = tsButtons.Height;
            else
                m_nIgnoreHeaderHeight = 0;

            if (ucPlaybackPanel.Visible)
                m_nIgnoreBottomHeight = ucPlaybackPanel.Height;
            else m_nIgnoreBottomHeight = 0;

            // The 1-pixel inset on every side leaves room for the border. Toolbar and bottom panel
            // heights are removed only while they are visible. For example, a 351x266 client with
            // a 20-px toolbar and no panel gives (1, 21, 349, 244).
            Rectangle rectRealClient = new Rectangle(1, m_nIgnoreHeaderHeight + 1, ClientSize.Width - 2, ClientSize.Height - (m_nIgnoreHeaderHeight+m_nIgnoreBottomHeight) - 2);
            if (m_bOriginalRatio)
            {
                // Without an image, the last known ratio is used, 4:3 by default. The letterbox
                // therefore stays stable between streams.
                float realratio = m_fLastRatio;
                if (m_stImage.length > 0 && m_stImage.referdata != IntPtr.Zero)
                {
                    realratio = (float)m_stImage.width / (float)m_stImage.height;
                }
                m_fLastRatio = realratio;


                // tempWidth is the width that would fill the full height, and tempheight is the
                // height that would fill the full width.
                float tempWidth = (float)rectRealClient.Height * realratio;
                float tempheight = (float)rectRealClient.Width * (1 / realratio);

                // The image is fitted inside the area and centred. For example, with ratio 4/3 in
                // a 400x200 area the width is 266 and the left margin is 66, while the height
                // stays 200.
                if (rectRealClient.Width >= tempWidth)
                {
                    tempheight = (float)rectRealClient.Height;
                }
                else
                {
                    // For example, ratio 4/3 in a 400x400 area gives tempWidth 533, which is too
                    // wide. The width becomes 400 and the height 300, leaving a 50-pixel margin
                    // above and below.
                    tempWidth = (float)rectRealClient.Width;
                }

                // Margins and sizes are truncated to whole pixels.
                rectRealClient = new Rectangle(rectRealClient.Left + (int)((rectRealClient.Width - tempWidth) / 2), rectRealClient.Top + (int)((rectRealClient.Height - tempheight) / 2), (int)tempWidth, (int)tempheight);
            }

            // Overlay buttons are a tenth of the picture width, clamped to 20..60 px. A 349-px
            // width gives 34.
            int nWidthCircle = rectRealClient.Width / 10;

            if (nWidthCircle < 20) nWidthCircle = 20;
            else if (nWidthCircle > 60) nWidthCircle = 60;


            // centerPoint.X is relative to the picture's left edge and is added to Left below. Y
            // already includes the toolbar height.
            Point centerPoint = new Point((rectRealClient.Right - rectRealClient.Left) / 2, (rectRealClient.Bottom - rectRealClient.Top) / 2 + m_nIgnoreHeaderHeight);

            int nMarginHeight = 0;

            try
            {
                // If the overlay buttons do not exist yet, their bounds are skipped and only the
                // PTZ areas are laid out.
                if (vtnPlayPause != null)
                {
                    // For example, area (1, 21, 349, 244) with a 34-pixel button and a 20-pixel
                    // toolbar gives centerPoint (174, 142), so the play button sits at (158, 125).
                    vtnPlayPause.ButtonBound = new Rectangle(
                                                             rectRealClient.Left + centerPoint.X - nWidthCircle / 2,
                                                             centerPoint.Y - nWidthCircle / 2 - nMarginHeight,
                                                             nWidthCircle, nWidthCircle);
                }

                if (vtnNext != null)
                {
                    // Next sits 10 pixels in from the right edge of the picture, and prev sits 10
                    // pixels in from the left. With the area above, next is at x 306 and prev at x
                    // 11.
                    vtnNext.ButtonBound = new Rectangle(rectRealClient.Right - nWidthCircle - 10,
                                                            centerPoint.Y - nWidthCircle / 2 - nMarginHeight,
                                                            nWidthCircle, nWidthCircle);
                }

                if (vtnPrev != null)
                {
                    vtnPrev.ButtonBound = new Rectangle(rectRealClient.Left + 10,
                                                                centerPoint.Y - nWidthCircle / 2 - nMarginHeight,
                                                                nWidthCircle, nWidthCircle);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("CalcRealClientRectangle Error (Viewer.cs): {0}", e.Message);
            }

            // The picture is split into a 3x3 grid of PTZ areas. Index 0 is top-centre, 1..7 go
            // clockwise through the edge cells ending at top-left, and 8 is the centre.
            int nCommandWidth, nCommandHeight;
            // For example, a 349x244 area gives cells of 116x81, and area 0 starts at (117, 21).
            nCommandWidth = rectRealClient.Width / 3;
            nCommandHeight = rectRealClient.Height / 3;

            m_PtzArea[0] = new Rectangle(rectRealClient.Left + nCommandWidth, rectRealClient.Top, nCommandWidth, nCommandHeight);
            m_PtzArea[1] = new Rectangle(rectRealClient.Right - nCommandWidth, rectRealClient.Top, nCommandWidth, nCommandHeight);
            m_PtzArea[2] = new Rectangle(rectRealClient.Right - nCommandWidth, rectRealClient.Top + nCommandHeight, nCommandWidth, nCommandHeight);
            m_PtzArea[3] = new Rectangle(rectRealClient.Right - nCommandWidth, rectRealClient.Bottom - nCommandHeight, nCommandWidth, nCommandHeight);
            m_PtzArea[4] = new Rectangle(rectRealClient.Left + nCommandWidth, rectRealClient.Bottom - nCommandHeight, nCommandWidth, nCommandHeight);
            m_PtzArea[5] = new Rectangle(rectRealClient.Left, rectRealClient.Bottom - nCommandHeight, nCommandWidth, nCommandHeight);
            m_PtzArea[6] = new Rectangle(rectRealClient.Left, rectRealClient.Top + nCommandHeight, nCommandWidth, nCommandHeight);
            m_PtzArea[7] = new Rectangle(rectRealClient.Left, rectRealClient.Top, nCommandWidth, nCommandHeight);
            m_PtzArea[8] = new Rectangle(rectRealClient.Left + nCommandWidth, rectRealClient.Top + nCommandHeight, nCommandWidth, nCommandHeight);

            return rectRealClient;
        }

        private void Viewer_Resize(object sender, EventArgs e)
        {
            // The legend is hidden before the rectangle is recalculated and then sized to 20% of
            // the new area, so it never keeps stale bounds.
            AlignZoomLegend(false);


            m_rcRealClientRectangle = CalcRealClientRectangle();
            AlignZoomLegend(tsButtonsDigitalZoom.Checked);

            // The panel sits one pixel in from the left, right and bottom edges. A viewer 266
            // pixels high places it at y 250.
            ucPlaybackPanel.Location = new Point(1, this.Height - constPlaybackPanellHeight - 1);
            ucPlaybackPanel.Size = new Size(this.Width - 2, constPlaybackPanellHeight);
        }

        /// <summary>
        /// The caller owns the returned Bitmap and must dispose it. Null means no frame is held or
        /// conversion failed.
        /// </summary>
        public Bitmap GetImage(out IntPtr pOutImage)
        {
            pOutImage = IntPtr.Zero;
            // The bitmap is a copy of the frame.
            if (m_stImage.referdata == IntPtr.Zero) return null;

            // For YUV, a converted copy is returned through pOutImage, and the caller must free it
            // with ISDK_FreeOutBuffer.
            if (m_stImage.format == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420)
            {
                bool retvalue = false;
                if(PlayMode == ENUM_PLAYMODE.LIVE)
                    retvalue = LibImageProcess.ISDK_ConvertYUV420ToRGB24(m_stImage.width, m_stImage.height, m_stImage.length, m_stImage.referdata, out pOutImage, false);
                else retvalue = LibImageProcess.ISDK_ConvertYUV420ToRGB24(m_stImage.width, m_stImage.height, m_stImage.length, m_stImage.referdata, out pOutImage, true);
                if (retvalue)
                {
                    return CopyFrameBitmap(pOutImage);
                }
                return null;
            }
            return CopyFrameBitmap(m_stImage.referdata);
        }

        public void SetItemData(int deviceid, int channel, int subtype = -1, int imageformat = -1)
        {
            // Assigning device 0 to an already empty viewer does nothing. With no subtype given,
            // the same device and channel is also ignored, regardless of subtype.
            if (deviceid == 0 && deviceid == DeviceID) return;
            if (subtype == -1)
            {
                if (DeviceID == deviceid && Channel == channel) return;
            }
            else
            {
                if (DeviceID == deviceid && Channel == channel && SubType == subtype ) return;
            }


            // Audio is switched off only when the camera actually changes, not on a subtype
            // change.
            if (DeviceID != deviceid || Channel != channel)
            {
                if (tsButtonsListen.Checked) tsButtonsListen.Checked = false;
                if (tsButtonsSpeak.Checked) tsButtonsSpeak.Checked = false;
            }

            // The new device and channel are stored before the status and buttons change, so
            // ClearImageData and the item-data event see the new values.
            m_nDeviceID = deviceid;
            m_nChannel = channel;

            if (subtype >= 0)
            {
                m_nSubType = subtype;
            }

            // Device 0 means the viewer is being emptied. The image is cleared and the "add
            // channel" status is shown.
            if (DeviceID == 0)
            {
                ClearImageData();
                OnStatus(ENUM_WAITINGSTATUS.NONE);
            }
            else
            {
                OnStatus(ENUM_WAITINGSTATUS.IDLE);

                if (subtype >= 0)
                {
                    // Tag 1 keeps the quality handler from raising OnViewerQualityClick for this
                    // change made in code.
                    tsButtonsQuality.Tag = 1;
                    // Subtype 0 shows the quality button checked. Any higher subtype leaves it
                    // unchecked.
                    tsButtonsQuality.Checked = (subtype > 0 ? false : true);
                    tsButtonsQuality.Tag = 0;
                }

                if (imageformat >= 0)
                {
                    // Checking the enhanced-display button here runs its handler, which switches
                    // the requested format and raises OnViewerEnhancedDisplay. The next line then
                    // stores imageformat directly as the request.
                    tsButtonsEnhancedDisplay.Checked = (imageformat == (int)ENUM_PIXELFORMAT.PIXELFORMAT_YUV420 ? true : false);
                    m_nRequetImageFormat = (ENUM_PIXELFORMAT)imageformat;
                }
            }

            // Every call that gets past the early returns ends by refreshing the tooltip and
            // raising OnViewerChangeItemData.
            OnChangeItemData();
        }


        /// <summary>
        /// The titles are set first, so the tooltip rebuilt inside SetItemData shows the new names.
        /// </summary>
        public void SetItemDataEx(int deviceid, string devicename, int channel, string channelname, int subtype = -1, int imageformat = -1)
        {
            Title = channelname;
            SubTitle = devicename;

            SetItemData(deviceid, channel, subtype, imageformat);
        }

        private void OnChangeItemData()
        {
            SetTitleTooltip();
            if (OnViewerChangeItemData != null)
            {
                OnViewerChangeItemData(this, new EventArgs());
            }
        }

        /// <summary>
        /// Copies a bitmap's pixels, locked as 24-bit RGB, into the owned buffer and makes that
        /// buffer the frame reference. Only the pixel bytes and referdata change; the stored width,
        /// height, length and format stay as they were.
        /// </summary>
        public void SetImage(Bitmap bmp)
        {
            if (bmp == null) return;
            // For example, a 320x240 bitmap gives 230400 bytes.
            int newlength = bmp.Width * bmp.Height * 3;
            BitmapData image = bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadWrite, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
            lock (m_lockFrame)
            {
                if (m_stImage.data != IntPtr.Zero && newlength > m_nMaxBufferLength)
                {
                    m_stImage.length = 0;
                    Marshal.FreeHGlobal(m_stImage.data);
                    m_stImage.data = IntPtr.Zero;
                }
                if (m_stImage.data == IntPtr.Zero)
                {
                    m_nMaxBufferLength = Math.Max(m_nMaxBufferLength, newlength);
                    m_stImage.data = Marshal.AllocHGlobal(m_nMaxBufferLength);
                }
                Win32API.CopyMemory(m_stImage.data, image.Scan0, (uint)newlength);
                m_stImage.referdata = m_stImage.data;
            }
            bmp.UnlockBits(image);
        }

        /// <summary>
        /// Names follow the pattern L-5-1-YYYYMMDD-HHMMSS-mmm.jpg for device 5 and channel 0, in
        /// the snapshot folder under the program data directory.
        /// </summary>
        public bool SaveSnapshotImageWithDefaultName(int flag, bool displayviewer, out string errormessage)
        {
            errormessage = "";
            if (m_stImage.referdata == IntPtr.Zero) return false;

            // Prefix L is used for flag 0 and P otherwise. The channel is written 1-based,
            // followed by the frame time down to milliseconds.
            string strfilename = string.Format(flag == 0?"{0}\\L-{1}-{2}-{3:0000}{4:00}{5:00}-{6:00}{7:00}{8:00}-{9:000}.jpg":"{0}\\P-{1}-{2}-{3:0000}{4:00}{5:00}-{6:00}{7:00}{8:00}-{9:000}.jpg",
                Utils.ProgramDataDirectory() + "\\snapshot\\",
                DeviceID, Channel + 1, m_stImage.time.Year, m_stImage.time.Month, m_stImage.time.Day,
                m_stImage.time.Hour, m_stImage.time.Minute,
                m_stImage.time.Second, m_stImage.time.Millisecond);

            return SaveSnapshotImage(strfilename, displayviewer, out errormessage);
        }

        /// <summary>
        /// Same naming as SaveSnapshotImageWithDefaultName, in the given base directory.
        /// </summary>
        public bool SaveSnapshotImageWithDefaultNameEx(string basedirectory, int flag, bool displayviewer, out string errormessage)
        {
            errormessage = "";
            if (m_stImage.referdata == IntPtr.Zero) return false;

            string strfilename = string.Format(flag == 0?"{0}\\L-{1}-{2}-{3:0000}{4:00}{5:00}-{6:00}{7:00}{8:00}-{9:000}.jpg":"{0}\\P-{1}-{2}-{3:0000}{4:00}{5:00}-{6:00}{7:00}{8:00}-{9:000}.jpg",
                basedirectory,
                DeviceID, Channel + 1, m_stImage.time.Year, m_stImage.time.Month, m_stImage.time.Day,
                m_stImage.time.Hour, m_stImage.time.Minute,
                m_stImage.time.Second, m_stImage.time.Millisecond);

            return SaveSnapshotImage(strfilename, displayviewer, out errormessage);
        }



        /// <summary>
        /// 화면에 나오는 이미지를 캡쳐해서 주어진 경로에 jpg파일로 저장한다.
        /// </summary>
        /// <param name="basedirectory"></param>
        /// <returns></returns>
        public bool CaptureImage(string basedirectory)
        {
            if (!IsImageAvailable()) return false;

            // This name has no timestamp, so each capture overwrites the previous one for the same
            // channel.
            string strfilename = string.Format("{0}\\{1}_{2}.jpg",
                basedirectory,
                DeviceID, Channel + 1);

            // The error text is discarded, and LastCaptureImageTime changes only when saving
            // succeeded.
            if (SaveSnapshotImage(strfilename, false, out _))
            {
                LastCaptureImageTime = Environment.TickCount;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Returns false with an empty message when no frame is held, when the image cannot be
        /// built, or when an old file cannot be deleted. A failure while saving returns false with
        /// the exception's message.
        /// </summary>
        public bool SaveSnapshotImage(string filepath, bool displayviewer, out string errormessage)
        {
            errormessage = "";
            filepath = filepath.Replace('\\', '/');   // Bitmap.Save hands the path to libgdiplus as it is
            if (m_stImage.referdata == IntPtr.Zero) return false;

            bool retvalue = false;

            IntPtr pOutImage = IntPtr.Zero;
            // A converted YUV frame's buffer is freed after saving, whether saving succeeded or not.
            Bitmap img = GetImage(out pOutImage);
            if (img != null)
            {
                try
                {
                    // An existing file is deleted first. If it cannot be deleted the save is
                    // abandoned.
                    if (File.Exists(filepath))
                    {
                        System.IO.File.Delete(filepath);
                    }
                }
                catch (Exception)
                {
                    return false;
                }

                try
                {
                    // With zoom active, only the zoomed region is saved, stretched to the full
                    // image size.
                    if (m_DigitalZoomInfo.IsDigitalZoomReady)
                    {
                        Rectangle sourceRectangle = m_DigitalZoomInfo.ZoomImageFlipRect;
                        // The new bitmap has the frame's size and resolution, and the zoom
                        // rectangle is stretched across it.
                        Bitmap bc = new Bitmap(img.Width, img.Height);
                        using (Graphics gc = Graphics.FromImage(bc))
                        {
                            bc.SetResolution(img.HorizontalResolution, img.VerticalResolution);
                            gc.DrawImage(img, new Rectangle(0, 0, bc.Width, bc.Height), sourceRectangle, GraphicsUnit.Pixel);
                            bc.Save(filepath, System.Drawing.Imaging.ImageFormat.Jpeg);
                        }
                        bc.Dispose();
                    }
                    else
                    {
                        img.Save(filepath, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }

                    if (displayviewer)
                    {
                        // Process.Start opens the saved file with the program associated with it
                        // on the system.
                        Process.Start(filepath);
                    }

                    m_strLastSnapshotFileName = filepath;
                    retvalue = true;
                }
                catch (Exception e)
                {
                    errormessage = e.Message;
                }
            }

            if (pOutImage != IntPtr.Zero)
            {
                LibImageProcess.ISDK_FreeOutBuffer(out pOutImage);
            }

            return retvalue;
        }

        public string GetLastSnapshotFilename()
        {
            return m_strLastSnapshotFileName;
        }

        private void tsButtonsPlayAndPause_Click(object sender, EventArgs e)
        {
            // Clicks forwarded from the overlay button and from the magnifier also arrive here,
            // and all are ignored while the toolbar button is hidden.
            if (!tsButtonsPlayAndPause.Visible)
            {
                return;
            }
            Console.WriteLine("tsButtonsPlayAndPause_Click");
            bool play = false;
            // A null or 0 Tag means currently paused, so the click plays.
            if (tsButtonsPlayAndPause.Tag == null || ((int)tsButtonsPlayAndPause.Tag) == 0)
            {
                play = true;
            }
            ChangePlayAndPauseButtonStatus(play);
            if (play)
            {
                if (OnViewerPlayClick != null)
                {
                    OnViewerPlayClick(this, e);
                }
            }
            else
            {
                if (OnViewerPauseClick != null)
                {
                    OnViewerPauseClick(this, e);
                }
            }
        }

        public void ChangePlayAndPauseButtonStatus(bool play)
        {
            // In instant playback the panel owns the play state and the toolbar Tag is left
            // unchanged.
            if (PlayMode == ENUM_PLAYMODE.INSTANTPLAYBACK)
            {
                if (ucPlaybackPanel.Visible)
                {
                    ucPlaybackPanel.ChangePlayAndPauseButtonStatus(play);
                }
            }
            else
            {
                // Tag 1 means playing, and shows the pause image and tooltip. Tag 0 means paused,
                // and shows play.
                if (play)
                    tsButtonsPlayAndPause.Tag = 1;
                else tsButtonsPlayAndPause.Tag = 0;

                if ((int)tsButtonsPlayAndPause.Tag == 1)
                {
                    tsButtonsPlayAndPause.ImageKey = constPauseKey;
                    tsButtonsPlayAndPause.ToolTipText = GetDictionaryText(constPauseKey);
                }
                else
                {
                    tsButtonsPlayAndPause.ImageKey = constPlayKey;
                    tsButtonsPlayAndPause.ToolTipText = GetDictionaryText(constPlayKey);
                }
            }
            // The overlay button is hidden while playing and shown while paused, and only when an
            // image is available.
            if (ShowAlwaysOverlayPlaybackButton)
            {
                if (play)
                {

                    vtnPlayPause.Visible = false;
                }
                else
                {
                    if (IsImageEnabled())
                    {
                        vtnPlayPause.Visible = true;
                    }
                }
                InvalidateEx();
            }
        }


        /// <summary>
        /// True means playing. A Tag of null or 0, as before any click, counts as paused.
        /// </summary>
        public bool GetPlayAndPauseStatus()
        {
            if (tsButtonsPlayAndPause.Tag == null || ((int)tsButtonsPlayAndPause.Tag) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Each image-processing step works the same way: apply the adjustment in the processor,
        /// copy its result over the shown frame, then repaint. All of them do nothing while
        /// processing is off or has no handle.
        /// </summary>
        public void MoreBright()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_MoreBright(m_handle);
            // The processed image is copied back over the displayed frame. This relies on
            // referdata pointing at a buffer of m_nMaxBufferLength bytes.
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void LessBright()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_LessBright(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void MoreContrast()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_MoreContrast(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void LessContrast()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_LessContrast(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void MoreSharpen()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_MoreSharpen(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void LessSharpen()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_LessSharpen(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void Grayscale()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_Grayscale(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        /// <summary>
        /// Undo and Reset also write the processor's result back over the shown frame.
        /// </summary>
        public void Undo()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_Undo(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        public void Reset()
        {
            if (!m_bUseImageProcess || m_handle == IntPtr.Zero) return;
            LibImageProcess.ISDK_Reset(m_handle);
            LibImageProcess.ISDK_CopyRawData(m_handle, m_stImage.referdata, m_nMaxBufferLength);
            Invalidate();
        }

        private void tsButtonsDigitalZoom_CheckedChanged(object sender, EventArgs e)
        {
            if (tsButtonsDigitalZoom.Checked)
            {
                tsButtonsDigitalZoom.ImageKey = constDigitalZoomSetKey;
                if (tsButtonsMagnifier.Checked) tsButtonsMagnifier.Checked = false;
                if (tsButtonsPTZ.Checked) tsButtonsPTZ.Checked = false;
                // The legend is sized and placed before the mode changes, so it appears at once.
                AlignZoomLegend(true);
                // From now on, a left drag in the picture draws a zoom rectangle.
                m_DigitalZoomInfo.Mode = DigitalZoomInfo.ENUM_MODE.ZOOM;
            }
            else
            {
                tsButtonsDigitalZoom.ImageKey = constDigitalZoomKey;
                // Leaving zoom restores the full frame and resets the legend and cursor, so no
                // crop survives into the next session.
                if (m_DigitalZoomInfo.IsDigitalZoomReady)
                {
                    m_DigitalZoomInfo.ResetZoomRectangle(m_stImage.width, m_stImage.height);
                    m_DigitalZoomInfo.IsDigitalZoomReady = false;
                    Invalidate();
                }
                Cursor = Cursors.Default;
                AlignZoomLegend(false);
                m_DigitalZoomInfo.Enabled = false;
                m_DigitalZoomInfo.Mode = DigitalZoomInfo.ENUM_MODE.NONE;
                ctrlZoomLegend.Reset();
            }
        }

        /// <summary>
        /// For example, a 349x244 picture area gives a 69x48 legend, which sits at (280, 216) in a
        /// 351x266 viewer without the panel.
        /// </summary>
        private void AlignZoomLegend(bool visible)
        {
            if (visible)
            {
                ctrlZoomLegend.Width = (int)(m_rcRealClientRectangle.Width * 0.2);
                ctrlZoomLegend.Height = (int)(m_rcRealClientRectangle.Height * 0.2);
                Point newlocation = new Point(
                this.ClientRectangle.Width - ctrlZoomLegend.Width - 2,
                this.ClientRectangle.Height - (ucPlaybackPanel.Visible ? constPlaybackPanellHeight : 0) - ctrlZoomLegend.Height - 2);
                if (ctrlZoomLegend.InvokeRequired)
                {
                    ctrlZoomLegend.Invoke(
                            new MethodInvoker(
                                delegate
                                {
                                    ctrlZoomLegend.Location = newlocation;
                                }
                            )
                    );
                }
                else
                {
                    ctrlZoomLegend.Location = newlocation;
                }
            }
            if (ctrlZoomLegend.Visible != visible)
            {
                if (ctrlZoomLegend.InvokeRequired)
                {
                    ctrlZoomLegend.Invoke(
                            new MethodInvoker(
                                delegate
                                {
                                    ctrlZoomLegend.Visible = visible;
                                }
                            )
                    );
                }
                else
                {
                    ctrlZoomLegend.Visible = visible;
                }
                Console.WriteLine("ctrlZoomLegend.Visible  {0}", ctrlZoomLegend.Visible);
            }

        }

        /// <summary>
        /// A left press selects the viewer and starts a zoom action. A right press steps back out
        /// of zoom or PTZ, or is passed to the host when neither is active.
        /// </summary>
        private void Viewer_MouseDown(object sender, MouseEventArgs e)
        {
            m_nMouseMovingTime = 0;
            m_bMouseDown = true;
            Console.WriteLine("Viewer_MouseDown .... {0} ", m_rcRealClientRectangle);
            if (tsButtonsPTZ.Checked)
            {
                int nId;
                nId = GetCommandByPointInRect(e.X, e.Y);
                if (nId < 0) return;

                // A right click in the centre cell becomes command 9, which is why the cursor
                // arrays hold 10 entries. A right click elsewhere leaves PTZ mode.
                if (nId == 8 && e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    nId = 9;
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    tsButtonsPTZ.Checked = false;
                    return;
                }

                Cursor = GetPtzCursor(nId, 1);

                if (OnViewerPtzAreaClick != null)
                {
                    OnViewerPtzAreaClick(sender, nId, true);
                }

                // The command is remembered so mouse-up can send the matching release, using false
                // in the event's last argument.
                m_nLastPtzCommand = nId;
            }
            else
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left)
                {
                    m_bMouseDownFlag = true;
                    Selected = true;
                    // A press outside the picture area disables zoom interaction for this drag.
                    if (m_DigitalZoomInfo.Mode != DigitalZoomInfo.ENUM_MODE.NONE)
                    {
                        if (m_rcRealClientRectangle.Contains(e.Location))
                        {
                            m_DigitalZoomInfo.Enabled = true;
                            if (m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM)
                            {
                                // Start and end are the same point, so the rubber band starts
                                // empty.
                                m_DigitalZoomInfo.PointStart = m_DigitalZoomInfo.PointEnd = e.Location;
                            }
                            else
                            {
                                // In MOVE mode the press point is the anchor for
                                // MoveZoomRectangle.
                                m_DigitalZoomInfo.PointMove = e.Location;
                            }
                        }
                        else
                        {
                            m_DigitalZoomInfo.Enabled = false;
                        }
                    }
                }
                else if (e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    // A right click first undoes an active zoom and returns to rectangle drawing.
                    // A second right click turns digital zoom off.
                    if (tsButtonsDigitalZoom.Checked && m_DigitalZoomInfo.IsDigitalZoomReady)
                    {
                        m_DigitalZoomInfo.ResetZoomRectangle(m_stImage.width, m_stImage.height);
                        InvalidateEx();
                        ctrlZoomLegend.Reset();
                        m_DigitalZoomInfo.Mode = DigitalZoomInfo.ENUM_MODE.ZOOM;
                        Cursor = Cursors.Cross;
                    }
                    else if (tsButtonsDigitalZoom.Checked && m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM)
                    {
                        tsButtonsDigitalZoom.Checked = false;
                    }
                    else if (!tsButtonsPTZ.Checked && !tsButtonsDigitalZoom.Checked)
                    {
                        // With neither PTZ nor zoom active, the right press goes to the host
                        // through OnViewerMouseRightDown.
                        if (OnViewerMouseRightDown != null)
                        {
                            OnViewerMouseRightDown(this, e);
                        }
                    }
                }
            }
        }

        private void Viewer_MouseUp(object sender, MouseEventArgs e)
        {
            m_nMouseMovingTime = 0;
            m_bMouseDown = false;

            // The release is sent for the command that was pressed, even if the pointer is now
            // over another cell. Setting -1 afterwards keeps a second mouse-up from sending it
            // again.
            if (tsButtonsPTZ.Checked)
            {
                if (m_nLastPtzCommand >= 0)
                {
                    if (OnViewerPtzAreaClick != null)
                    {
                        OnViewerPtzAreaClick(sender, m_nLastPtzCommand, false);
                    }
                }
                m_nLastPtzCommand = -1;
            }
            if (e.Button == System.Windows.Forms.MouseButtons.Left)
            {
                m_bMouseDownFlag = false;
                if (m_DigitalZoomInfo.Enabled && m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM)
                {
                    // The last XOR-drawn rubber band is drawn once more, which erases it before
                    // the zoom is committed.
                    m_DigitalZoomInfo.DrawReversibleFrame(this);
                    m_DigitalZoomInfo.Enabled = false;
                    // A double click sets IgnorePoints, so the mouse-up that ends it does not
                    // commit a zoom rectangle.
                    if (m_DigitalZoomInfo.IgnorePoints)
                    {
                        m_DigitalZoomInfo.IgnorePoints = false;
                        return;
                    }

                    // For example, with the picture at Left 1 and width 349, a release at x 400
                    // becomes 350.
                    int ex = e.Location.X;
                    int ey = e.Location.Y;

                    // The end point is clamped to the picture area, so a drag that leaves the
                    // image still yields a rectangle inside it.
                    if (e.Location.X < m_rcRealClientRectangle.Left)
                    {
                        ex = m_rcRealClientRectangle.Left;
                    }
                    else if (e.Location.X > m_rcRealClientRectangle.Left + m_rcRealClientRectangle.Width)
                    {
                        ex = m_rcRealClientRectangle.Left + m_rcRealClientRectangle.Width;
                    }

                    if (e.Location.Y < m_rcRealClientRectangle.Top)
                    {
                        ey = m_rcRealClientRectangle.Top;
                    }
                    else if (e.Location.Y > m_rcRealClientRectangle.Top + m_rcRealClientRectangle.Height)
                    {
                        ey = m_rcRealClientRectangle.Top + m_rcRealClientRectangle.Height;
                    }

                    m_DigitalZoomInfo.PointEnd = new Point(ex, ey);
                    // On false the mode stays ZOOM, so the next left drag starts a new rectangle.
                    m_DigitalZoomInfo.IsDigitalZoomReady = m_DigitalZoomInfo.SaveZoomRectangle(m_rcRealClientRectangle, m_stImage.width, m_stImage.height);
                    if (m_DigitalZoomInfo.IsDigitalZoomReady)
                    {
                        Rectangle sourceRectangle = m_DigitalZoomInfo.ZoomImageFlipRect;
                        // The legend marks which part of the frame is now shown.
                        ctrlZoomLegend.SetZoomObjectLocationEx(sourceRectangle, m_stImage.width, m_stImage.height);
                        InvalidateEx();
                        // After a rectangle is committed, the left button pans the zoomed view
                        // instead of drawing a new rectangle.
                        m_DigitalZoomInfo.Mode = DigitalZoomInfo.ENUM_MODE.MOVE;
                    }
                }
            }
        }

        private void Viewer_MouseMove(object sender, MouseEventArgs e)
        {
            // In PTZ mode the cursor shows the command of the cell under the pointer. Outside
            // every cell the cursor is left as it is.
            if (tsButtonsPTZ.Checked)
            {
                if (e.Button == System.Windows.Forms.MouseButtons.Left || e.Button == System.Windows.Forms.MouseButtons.Right)
                    return;

                int nId;
                nId = GetCommandByPointInRect(e.X, e.Y);
                if (nId < 0) return;

                if (nId == 8 && e.Button == System.Windows.Forms.MouseButtons.Right)
                {
                    nId = 9;
                }

                Cursor = GetPtzCursor(nId, (e.Button == System.Windows.Forms.MouseButtons.Left && m_bMouseDown ? 1 : 0));
            }
            else
            {
                // Zoom cursors: a cross for drawing, a four-way arrow for panning, and the default
                // outside the picture.
                if (m_DigitalZoomInfo.Mode != DigitalZoomInfo.ENUM_MODE.NONE)
                {
                    if (m_rcRealClientRectangle.Contains(e.Location))
                    {
                        if (m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM)
                        {
                            Cursor = Cursors.Cross;
                        }
                        else
                        {
                            Cursor = Cursors.SizeAll;
                        }
                    }
                    else
                    {
                        Cursor = Cursors.Default;
                    }
                }


                if (m_bMouseDownFlag)
                {
                    if (m_DigitalZoomInfo.Mode != DigitalZoomInfo.ENUM_MODE.NONE)
                    {
                        if (m_DigitalZoomInfo.Enabled)
                        {
                            if (m_DigitalZoomInfo.Mode == DigitalZoomInfo.ENUM_MODE.ZOOM)
                            {
                                // The reversible frame is XOR-drawn. Drawing it once with the old
                                // end point erases it, and drawing again with the new point shows
                                // it.
                                m_DigitalZoomInfo.DrawReversibleFrame(this);
                                int ex = e.Location.X;
                                int ey = e.Location.Y;

                                if (e.Location.X < m_rcRealClientRectangle.Left)
                                {
                                    ex = m_rcRealClientRectangle.Left;
                                }
                                else if (e.Location.X > m_rcRealClientRectangle.Left + m_rcRealClientRectangle.Width)
                                {
                                    ex = m_rcRealClientRectangle.Left + m_rcRealClientRectangle.Width;
                                }

                                if (e.Location.Y < m_rcRealClientRectangle.Top)
                                {
                                    ey = m_rcRealClientRectangle.Top;
                                }
                                else if (e.Location.Y > m_rcRealClientRectangle.Top + m_rcRealClientRectangle.Height)
                                {
                                    ey = m_rcRealClientRectangle.Top + m_rcRealClientRectangle.Height;
                                }

                                m_DigitalZoomInfo.PointEnd = new Point(ex, ey);
                                m_DigitalZoomInfo.DrawReversibleFrame(this);
                            }
                            else
                            {
                                // Panning repaints only in GDI mode. In YUV mode the new rectangle
                                // shows with the next drawn frame.
                                if (m_DigitalZoomInfo.MoveZoomRectangle(e.Location.X, e.Location.Y, m_rcRealClientRectangle))
                                {
                                    Rectangle sourceRectangle = m_DigitalZoomInfo.ZoomImageFlipRect;
                                    ctrlZoomLegend.SetZoomObjectLocationEx(sourceRectangle, m_stImage.width, m_stImage.height);
                                    InvalidateEx(1);
                                }
                            }
                        }
                    }
                    else
                    {
                        if (EnabledDrag)
                        {
                            if (m_DragEffectList != null && e.Button == System.Windows.Forms.MouseButtons.Left)
                            {
                                // A drag starts only after the left button has been held and moved
                                // for more than 200 ms. Quick clicks therefore still select the
                                // viewer.
                                if (m_nMouseMovingTime == 0)
                                {
                                    m_nMouseMovingTime = Win32API.GetTickCount();
                                }
                                else if (Win32API.GetTickCount() - m_nMouseMovingTime > 200)
                                {
                                    DragDropEffects d = DragDropEffects.None;
                                    // The allowed drop effects are the union of every registered
                                    // effect.
                                    for (int i = 0; i < m_DragEffectList.Count; i++)
                                    {
                                        d |= m_DragEffectList[i].Effect;
                                    }
                                    // DoDragDrop returns only when the drag ends. The press state
                                    // is then cleared, so later moves do not start another drag.
                                    DoDragDrop(this, d);
                                    m_bMouseDown = false;
                                    m_nMouseMovingTime = 0;
                                    m_bMouseDownFlag = false;
                                    Console.WriteLine("DoDragDrop {0}", this.Name);
                                }
                            }
                        }

                    }
                }
                else
                {
                    // With no button pressed, the magnifier follows the pointer inside the picture
                    // area.
                    if (tsButtonsMagnifier.Checked)
                    {
                        if (m_rcRealClientRectangle.Contains(e.Location))
                        {
                            if (m_frmMagnifier != null)
                            {
                                m_frmMagnifier.MoveMagnifier(e.Location);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hovering reveals the overlay play button, except in zoom or magnifier mode or while
        /// playback is disabled. Live mode needs an assigned channel whose status has left NONE,
        /// playback mode needs a frame, and other modes have no further check.
        /// </summary>
        private void vtnPlayPause_MouseMove(object sender, MouseEventArgs e)
        {

            if (this.tsButtonsDigitalZoom.Checked || this.tsButtonsMagnifier.Checked)
            {
                return;
            }

            if (!m_bEnabledPlayback) return;

            if (PlayMode == ENUM_PLAYMODE.LIVE)
            {
                if (IsEmpty || m_nWaitingStatus == ENUM_WAITINGSTATUS.NONE) return;
            }
            if (PlayMode == ENUM_PLAYMODE.PLAYBACK)
            {
                if (IsEmpty || !IsImageEnabled()) return;
            }

            if (VisibleOverlayPlaybackButton)
            {
                if (!vtnPlayPause.Visible)
                {
                    vtnPlayPause.Visible = true;
                    InvalidateEx();
                }
            }
        }

        /// <summary>
        /// On leave the button stays shown only when it is set to show always and playback is
        /// paused.
        /// </summary>
        private void vtnPlayPause_MouseLeave(object sender, MouseEventArgs e)
        {
            if (this.tsButtonsDigitalZoom.Checked || this.tsButtonsMagnifier.Checked)
            {
                return;
            }

            if (!m_bEnabledPlayback) return;
            if (!IsImageEnabled()) return;

            if (!VisibleOverlayPlaybackButton) return;

            bool visibleValue = false;

            if (ShowAlwaysOverlayPlaybackButton && !this.GetPlayAndPauseStatus())
            {
                visibleValue = true;
            }

            if (vtnPlayPause.Visible != visibleValue)
            {
                vtnPlayPause.Visible = visibleValue;
                InvalidateEx();
            }
        }

        private void vtnNext_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.tsButtonsDigitalZoom.Checked || this.tsButtonsMagnifier.Checked)
            {
                return;
            }

            if (!m_bEnabledPlayback) return;
            if (!IsImageEnabled()) return;
            if (!VisibleOverlayNextButton) return;

            // Next is offered only while paused.
            if (!this.GetPlayAndPauseStatus() && !vtnNext.Visible)
            {
                vtnNext.Visible = true;
                InvalidateEx();
            }
        }

        /// <summary>
        /// Leaving hides next at once. Prev behaves the same way.
        /// </summary>
        private void vtnNext_MouseLeave(object sender, MouseEventArgs e)
        {
            if (vtnNext.Visible)
            {
                vtnNext.Visible = false;
                InvalidateEx();
            }
        }

        /// <summary>
        /// Unlike next, prev is offered while playing too.
        /// </summary>
        private void vtnPrev_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.tsButtonsDigitalZoom.Checked || this.tsButtonsMagnifier.Checked)
            {
                return;
            }

            if (!m_bEnabledPlayback) return;
            if (!IsImageEnabled()) return;
            if (!VisibleOverlayPrevButton) return;

            if (!vtnPrev.Visible)
            {
                vtnPrev.Visible = true;
                InvalidateEx();
            }
        }

        private void vtnPrev_MouseLeave(object sender, MouseEventArgs e)
        {
            if (vtnPrev.Visible)
            {
                vtnPrev.Visible = false;
                InvalidateEx();
            }
        }

        /// <summary>
        /// True when a frame with data and positive sizes is held. This gates the toolbar buttons
        /// and the overlay hover.
        /// </summary>
        private bool IsImageEnabled()
        {
            if (m_stImage.length <= 0) return false;
            if (m_stImage.width <= 0 || m_stImage.height <= 0) return false;
            return true;
        }

        /// <summary>
        /// Returns the first area that contains the point, or -1 when none does.
        /// </summary>
        private int GetCommandByPointInRect(int x, int y)
        {
            for (int i = 0; i < 9; i++)
            {
                if (m_PtzArea[i].Contains(x, y))
                {
                    return i;
                }
            }
            return -1;
        }

        private void tsButtons_VisibleChanged(object sender, EventArgs e)
        {
            // The picture area depends on toolbar visibility, so it is recalculated when the
            // toolbar is shown or hidden.
            m_rcRealClientRectangle = CalcRealClientRectangle();
            if (m_frmMagnifier != null)
            {
                m_frmMagnifier.IgnoreHeaderHeight = this.tsButtons.Height;
            }
        }

        /// <summary>
        /// The magnifier gets the bottom height that CalcRealClientRectangle has just stored.
        /// </summary>
        private void ucPlaybackPanel_VisibleChanged(object sender, EventArgs e)
        {
            m_rcRealClientRectangle = CalcRealClientRectangle();
            if (m_frmMagnifier != null)
            {
                m_frmMagnifier.IgnoreBottomHeight = this.m_nIgnoreBottomHeight;
            }
        }


        private void ctrlZoomTimer_Tick(object sender, EventArgs e)
        {
        }

        private void ctrlZoomLegend_OnZoomObjectMove(object sender, EventArgs e)
        {
            Rectangle zoomObjectFlipRectangle = ctrlZoomLegend.ZoomObjectFlipRectangle;
            Console.WriteLine("ZoomObjectFlipRectangle {0}", zoomObjectFlipRectangle);
            // Dragging the legend's marker moves the zoom region, in legend client coordinates.
            m_DigitalZoomInfo.SaveZoomRectangleFromZoomObject(zoomObjectFlipRectangle.Left, zoomObjectFlipRectangle.Top,
                ctrlZoomLegend.ClientSize.Width, ctrlZoomLegend.ClientSize.Height);
            this.Invalidate();
        }

        /// <summary>
        /// The overlay image follows the play state each time the button becomes visible.
        /// </summary>
        private void vtnPlayPause_VisibleChanged(object sender, EventArgs e)
        {
            if (!m_bEnabledPlayback) return;
            if (this.vtnPlayPause.Visible && m_ilOverlay != null)
            {
                if (GetPlayAndPauseStatus())
                {
                    vtnPlayPause.SetImageUpByKey(m_ilOverlay, constPauseOverlayKey);
                    vtnPlayPause.SetImageDownByKey(m_ilOverlay, constPauseOverlayDownKey);
                }
                else
                {
                    vtnPlayPause.SetImageUpByKey(m_ilOverlay, constPlayOverlayKey);
                    vtnPlayPause.SetImageDownByKey(m_ilOverlay, constPlayOverlayDownKey);
                }
                InvalidateEx();
            }
        }

        private void vtnPlayPause_Click(object sender, EventArgs e)
        {
            if (!vtnPlayPause.Visible) return;
            tsButtonsPlayAndPause_Click(this.tsButtonsPlayAndPause, e);
            // The image is refreshed after the click because the play state just flipped.
            vtnPlayPause_VisibleChanged(this.vtnPlayPause, e);
        }

        /// <summary>
        /// Next and prev clicks are dropped while the button is hidden, and otherwise passed to the
        /// host.
        /// </summary>
        private void vtnNext_Click(object sender, EventArgs e)
        {
            if (!vtnNext.Visible) return;
            if (OnViewerNextClick != null)
            {
                OnViewerNextClick.Invoke(this, e);
            }
        }

        private void vtnPrev_Click(object sender, EventArgs e)
        {
            if (!vtnPrev.Visible) return;
            if (OnViewerPrevClick != null)
            {
                OnViewerPrevClick.Invoke(this, e);
            }
        }

        private void tsButtonsSnapshot_Click(object sender, EventArgs e)
        {
            if (OnViewerSnapshotClick != null)
            {
                OnViewerSnapshotClick(this, e);
            }
        }

        /// <summary>
        /// Play/pause is enabled only when a frame is held and playback is enabled, the same rule
        /// that OnChangeEnableImage applies.
        /// </summary>
        private void OnChangeEnabledPlayback()
        {
            if (tsButtons.InvokeRequired)
            {
                tsButtons.Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            if (!IsImageEnabled())
                                tsButtonsPlayAndPause.Enabled = false;
                            else tsButtonsPlayAndPause.Enabled = m_bEnabledPlayback;
                        }));
            }
            else
            {
                if (!IsImageEnabled())
                    tsButtonsPlayAndPause.Enabled = false;
                else tsButtonsPlayAndPause.Enabled = m_bEnabledPlayback;
            }
        }

        /// <summary>
        /// A missing or empty text leaves the button's current tooltip, such as the designer
        /// default. The play/pause tooltip follows the current play state.
        /// </summary>
        private void SetButtonTooltips()
        {
            string temp = GetDictionaryText(constDigitalZoomKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsDigitalZoom.ToolTipText = temp;
            }

            temp = GetDictionaryText(constMagnifierKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsMagnifier.ToolTipText = temp;
            }

            temp = GetDictionaryText(constSnapshotKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsSnapshot.ToolTipText = temp;
            }

            if (GetPlayAndPauseStatus()) temp = GetDictionaryText(constPauseKey);
            else temp = GetDictionaryText(constPlayKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsPlayAndPause.ToolTipText = temp;
            }

            temp = GetDictionaryText(constQualityKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsQuality.ToolTipText = temp;
            }

            temp = GetDictionaryText(constListenKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsListen.ToolTipText = temp;
            }

            temp = GetDictionaryText(constSpeakKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsSpeak.ToolTipText = temp;
            }

            temp = GetDictionaryText(constPtzKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsPTZ.ToolTipText = temp;
            }

            temp = GetDictionaryText(constCloseKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsClose.ToolTipText = temp;
            }

            temp = GetDictionaryText(constEnhancedDisplayKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsEnhancedDisplay.ToolTipText = temp;
            }

            temp = GetDictionaryText(constPlaybackModeKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsInstantPlayback.ToolTipText = temp;
            }

            temp = GetDictionaryText(constLiveModeKey);
            if (temp != null && temp.Length > 0)
            {
                this.tsButtonsLiveView.ToolTipText = temp;
            }
        }


        /// <summary>
        /// An absent key gives null from TryGetValue. Callers therefore check for null and empty.
        /// </summary>
        private string GetDictionaryText(string key)
        {
            // With a null dictionary the result stays the empty string. Exceptions are swallowed,
            // and the value reached so far is returned.
            string ret = "";
            try
            {
                Dictionary<string, string> dic = TextDictionary;
                if (dic != null)
                {
                    dic.TryGetValue(key, out ret);
                }
            }
            catch
            {
            }

            return ret;
        }

        /// <summary>
        /// Applies the tooltips from TextDictionary when the control loads.
        /// </summary>
        private void Viewer_Load(object sender, EventArgs e)
        {
            SetButtonTooltips();
        }

        /// <summary>
        /// With AutoLiveMode the stream thread starts with the window handle. The render instance
        /// is created lazily here too.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            if (AutoLiveMode)
                StartThread();
            m_hWnd = this.Handle;

            try
            {
                // If creation throws, the field stays zero, and CheckYUVOverlayAvailablity tries
                // again later.
                if (m_pDisplayInstance == IntPtr.Zero) m_pDisplayInstance = LibVideoRender.VR_CreateInstance();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Viewer.cs : OnHandleCreated : {0}", ex.Message);
            }

            base.OnHandleCreated(e);
        }


        /// <summary>
        /// Blinking and the thread stop before renderers are destroyed, so the thread cannot draw
        /// on a destroyed instance.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            StopBlinking();
            StopThread();
            if (m_pDisplayInstance != IntPtr.Zero)
            {
                if (LibVideoRender.VR_IsCreated(m_pDisplayInstance))
                {
                    // The surface is released before the instance itself is destroyed.
                    LibVideoRender.VR_Create(m_pDisplayInstance, false);
                }
                LibVideoRender.VR_DestroyInstance(m_pDisplayInstance);
                m_pDisplayInstance = IntPtr.Zero;
            }
            if (m_pDisplayRGBHandle != IntPtr.Zero)
            {
                // SetRequestImageFormat or CheckImageConvert recreates the converter if frames
                // need conversion again.
                LibImageProcess.ISDK_IC_DeleteImageConverter(m_pDisplayRGBHandle);
                m_pDisplayRGBHandle = IntPtr.Zero;
            }
            base.OnHandleDestroyed(e);
        }

        /// <summary>
        /// Raised by this control's mouse double-click and drop handlers, with the viewer as
        /// sender.
        /// </summary>
        public event MouseEventHandler ViewerDoubleClick;
        public event DragEventHandler ViewerDragDrop;
        private void Viewer_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.ViewerDoubleClick != null)
            {
                this.ViewerDoubleClick(this, e);
            }
            // The flag is set after the host's handler returns, and the next left mouse-up in zoom
            // mode clears it.
            m_DigitalZoomInfo.IgnorePoints = true;
        }

        private void Viewer_DragDrop(object sender, DragEventArgs e)
        {
            if (this.ViewerDragDrop != null)
            {
                this.ViewerDragDrop(this, e);
            }
        }

        private void Viewer_DragEnter(object sender, DragEventArgs e)
        {
            Console.WriteLine("Viewer_DragEnter");
            if (m_DragEffectList != null)
            {
                for (int i = 0; i < m_DragEffectList.Count; i++)
                {
                    if (e.Data.GetDataPresent(m_DragEffectList[i].ObjectType))
                    {
                        // A viewer dragged onto itself gets no effect, so it cannot be dropped on
                        // itself.
                        if (Type.Equals(m_DragEffectList[i].ObjectType, typeof(Viewer)) && this.Equals(e.Data.GetData(m_DragEffectList[i].ObjectType)))
                        {
                            return;
                        }
                        else
                        {
                            // Each matching entry overwrites the effect, so the last matching
                            // entry in the list wins.
                            e.Effect = m_DragEffectList[i].Effect;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the given button's Checked state on the toolbar's thread, so its CheckedChanged
        /// handler also runs there.
        /// </summary>
        public void InvokeSafeToolStripBottonChecked(ToolStripButton button, bool value)
        {
            if (tsButtons.InvokeRequired)
            {
                tsButtons.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                button.Checked = value;
                            }));
            }
            else
            {
                button.Checked = value;
            }
        }

        /// <summary>
        /// The stream stops before the item data is cleared, so the stop event still carries the
        /// old device and channel.
        /// </summary>
        public void Clear()
        {
            RequestStopStream();
            // Emptying the item data also clears the frame, unchecks the mode buttons and raises
            // the live-mode and item-data events.
            SetItemDataEx(0, "", 0, "");
            OnStatus(ENUM_WAITINGSTATUS.NONE);
        }

        #region Stream List, thread
        /// <summary>
        /// Called from OnHandleCreated when AutoLiveMode is set.
        /// </summary>
        private void StartThread()
        {
            // A worker is created only if none exists. Monitor on this keeps start and stop from
            // interleaving.
            if (m_StreamThread == null)
            {
                Monitor.Enter(this);
                m_StreamWork = new ThreadStreamWorks(this);
                m_StreamThread = new Thread(new ThreadStart(m_StreamWork.DoWork));
                m_StreamThread.Start();
                Monitor.Exit(this);
                Console.WriteLine("Start Thread ..... {0}", Index);
            }

        }

        private void StopThread()
        {
            if (m_StreamThread != null)
            {
                Console.WriteLine("Enter Stop Thread ..... {0}", Index);
                Monitor.Enter(this);

                // The stop request asks the work loop to end. Interrupt wakes the thread if it is
                // blocked in Sleep or a wait.
                m_StreamWork.RequestStopWork();
                m_StreamThread.Interrupt();
                // The worker gets 100 ms to leave after the stop request and the interrupt before
                // harder measures are taken.
                if (!m_StreamThread.Join(100))
                {
                    Console.WriteLine("Abort Thread ..... {0}", Index);
                    m_StreamThread.Abort();
                }
                // Clearing both lets a later StartThread create a fresh worker.
                m_StreamThread = null;
                m_StreamWork = null;

                Monitor.Exit(this);
                Console.WriteLine("Exit Stop Thread ..... {0}", Index);
                if (Index == 0)
                {
                    Console.WriteLine("Exit Stop Thread .....********  {0}", Index);
                }
                // The shared frame buffer and shared-memory handle are released only after the
                // thread is gone, so the thread never reads freed memory.
                if (m_data != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(m_data);
                    m_data = IntPtr.Zero;
                }

                if (m_hShareMemory != IntPtr.Zero)
                {
                    LibShareMemory.SM_ReleaseShareMemoryHandle(m_hShareMemory);
                    m_hShareMemory = IntPtr.Zero;
                }

                Console.WriteLine("Stop Thread ..... {0}", Index);
            }

        }

        public void RequestStartStream(bool forcerestart = false)
        {
            if (PlayMode != ENUM_PLAYMODE.LIVE) return;
            // Without forcerestart, a request for the stream already requested is ignored. Under
            // LowQualityOnly the subtype is not compared, because the request always uses subtype
            // 1.
            if (!forcerestart)
            {
                if (LowQualityOnly)
                {
                    if (DeviceID != 0 && RequestedDeviceID == DeviceID && RequestedChannel == Channel)
                        return;
                }
                else
                {
                    if (DeviceID != 0 && RequestedDeviceID == DeviceID && RequestedChannel == Channel && RequestedSubType == SubType)
                        return;
                }
            }
            // Any previous stream is stopped first, so only one start/stop pair is ever
            // outstanding per viewer.
            RequestStopStream();
            if (DeviceID != 0)
            {
                // WAITING is shown before the start handler runs. If the handler returns false,
                // that status stays in place.
                OnStatus(ENUM_WAITINGSTATUS.WAITING);
                if (OnViewerRequestStartStream != null)
                {
                    // A handler returning false aborts the start. The Requested* fields stay
                    // cleared, so the stream thread keeps idling.
                    if (!OnViewerRequestStartStream(this, DeviceID, Channel, (LowQualityOnly ? (int)ENUM_STREAMTYPE.STREAMTYPE_SUB : SubType), (int)GetRequestImageFormat()))
                    {
                        return;
                    }
                }
                // The Requested* fields record what was actually asked for. RequestStopStream and
                // DoStreamWork rely on them, not on DeviceID/Channel.
                RequestedDeviceID = DeviceID;
                RequestedChannel = Channel;
                // For example, with LowQualityOnly set and SubType 0, the request records
                // STREAMTYPE_SUB, and the next call does not compare the subtype.
                RequestedSubType = (LowQualityOnly ? (int)ENUM_STREAMTYPE.STREAMTYPE_SUB : SubType);
                if (m_nPreviewTime == 0)
                {
                    OnStatus(ENUM_WAITINGSTATUS.WAITING);
                }
                else
                {
                    OnStatus(ENUM_WAITINGSTATUS.WAITINGPREVIEW);
                }
                m_FrameCounter.Reset();
                // In preview mode the overlay button shows "pause" while the preview runs.
                // RequestStopStream restores "play" afterwards.
                if (m_nPreviewTime > 0 && VisibleOverlayPlaybackButton && ShowAlwaysOverlayPlaybackButton)
                {
                    this.ChangePlayAndPauseButtonStatus(true);
                    vtnPlayPause.Visible = false;
                }
            }
        }

        /// <summary>
        /// Called from bwThread_DoWork, so the start and stop events are raised on the background
        /// worker's thread. Unlike RequestStartStream, it shows no WAITING status before the
        /// handler runs.
        /// </summary>
        public void RequestStartStreamAsync(bool forcerestart = false)
        {
            if (PlayMode != ENUM_PLAYMODE.LIVE) return;
            if (!forcerestart)
            {
                if (LowQualityOnly)
                {
                    if (DeviceID != 0 && RequestedDeviceID == DeviceID && RequestedChannel == Channel)
                        return;
                }
                else
                {
                    if (DeviceID != 0 && RequestedDeviceID == DeviceID && RequestedChannel == Channel && RequestedSubType == SubType)
                        return;
                }
            }
            RequestStopStream();
            if (DeviceID != 0)
            {
                if (OnViewerRequestStartStream != null)
                {
                    if (!OnViewerRequestStartStream(this, DeviceID, Channel, (LowQualityOnly ? (int)ENUM_STREAMTYPE.STREAMTYPE_SUB : SubType), (int)GetRequestImageFormat()))
                    {
                        // Unlike RequestStartStream, this variant shows FAIL when the start
                        // handler refuses.
                        OnStatus(ENUM_WAITINGSTATUS.FAIL);
                        return;
                    }
                }
                RequestedDeviceID = DeviceID;
                RequestedChannel = Channel;
                RequestedSubType = (LowQualityOnly ? (int)ENUM_STREAMTYPE.STREAMTYPE_SUB : SubType);
                if (m_nPreviewTime == 0)
                {
                    OnStatus(ENUM_WAITINGSTATUS.WAITING);
                }
                else
                {
                    OnStatus(ENUM_WAITINGSTATUS.WAITINGPREVIEW);
                }
                m_FrameCounter.Reset();
                if (m_nPreviewTime > 0 && VisibleOverlayPlaybackButton && ShowAlwaysOverlayPlaybackButton)
                {
                    this.ChangePlayAndPauseButtonStatus(true);
                    vtnPlayPause.Visible = false;
                }

            }
        }

        public void RequestStopStream()
        {
            // A stop event is raised only if a stream was requested.
            if (RequestedDeviceID != 0)
            {
                if (OnViewerRequestStopStream != null)
                {
                    // The stop event reports RGB24 as the format, whatever was requested.
                    OnViewerRequestStopStream(this, RequestedDeviceID, RequestedChannel, RequestedSubType, (int)ENUM_PIXELFORMAT.PIXELFORMAT_RGB24);
                }
            }

            RequestedDeviceID = 0;
            RequestedChannel = 0;
            RequestedSubType = 0;
            // Resetting the first-image tick disarms the preview timer until the next first frame.
            m_nGetFirstImageTickCount = 0;

            // The timers and the serial are reset, so the next opening of the handle starts from
            // scratch.
            m_nLastSerial = -1;
            m_tickWatingTime = 0;
            m_tickErrorTime = 0;
            m_ticLastFrameTime = 0;
            // After a preview ends on a non-empty viewer, the overlay offers "play" again so the
            // user can restart the preview.
            if (m_nPreviewTime > 0 && !IsEmpty && m_nWaitingStatus != ENUM_WAITINGSTATUS.NONE && VisibleOverlayPlaybackButton && ShowAlwaysOverlayPlaybackButton)
            {
                this.ChangePlayAndPauseButtonStatus(false);
                vtnPlayPause.Visible = true;
            }
        }

        /// <summary>
        /// A repeated key adds the same button twice, which only sets its visibility twice.
        /// </summary>
        public void SetLiveModeButtonListByKeys(List<string> keys)
        {
            lock (m_lockToolbar)
            {
                // The list is rebuilt from keys, and unknown keys are skipped silently.
                LiveModeButtonList.Clear();
                for (int i = 0; i < keys.Count; i++)
                {
                    AddButtonsByKeys(LiveModeButtonList, keys[i]);
                }
            }
        }

        public void SetInstantPlaybackModeButtonListByKeys(List<string> keys)
        {
            lock (m_lockToolbar)
            {
                InstantPlaybackModeButtonList.Clear();
                for (int i = 0; i < keys.Count; i++)
                {
                    AddButtonsByKeys(InstantPlaybackModeButtonList, keys[i]);
                }
            }
        }


        /// <summary>
        /// Keys are compared with the const*Key strings. Status keys, overlay keys and _s keys
        /// match nothing and add no button.
        /// </summary>
        private void AddButtonsByKeys(List<ToolStripItem> list, string key)
        {
            try
            {
                if (key == constPlayKey)
                {
                    list.Add(tsButtonsPlayAndPause);
                }
                else if (key == constSnapshotKey)
                {
                    list.Add(tsButtonsSnapshot);
                }
                else if (key == constMagnifierKey)
                {
                    list.Add(tsButtonsMagnifier);
                }
                else if (key == constDigitalZoomKey)
                {
                    list.Add(tsButtonsDigitalZoom);
                }
                else if (key == constQualityKey)
                {
                    list.Add(tsButtonsQuality);
                }
                else if (key == constSpeakKey)
                {
                    list.Add(tsButtonsSpeak);
                }
                else if (key == constListenKey)
                {
                    list.Add(tsButtonsListen);
                }
                else if (key == constPtzKey)
                {
                    list.Add(tsButtonsPTZ);
                }
                else if (key == constCloseKey)
                {
                    list.Add(tsButtonsClose);
                }
                else if (key == constEnhancedDisplayKey)
                {
                    list.Add(tsButtonsEnhancedDisplay);
                }
                else if (key == constLiveModeKey)
                {
                    list.Add(tsButtonsLiveView);
                }
                else if (key == constPlaybackModeKey)
                {
                    list.Add(tsButtonsInstantPlayback);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the visibility of each listed item. A button in both lists ends with the value
        /// applied last, which OnChangePlayMode makes the value for the new mode's list.
        /// </summary>
        private void ShowButtonsByList(List<ToolStripItem> list, bool show)
        {
            try
            {
                for (int i = 0; i < list.Count; i++)
                {
                    list[i].Visible = show;
                }
            }
            catch
            {

            }
        }

        private void SetCurrentSubType(int subtype)
        {
            // Called from the stream thread, so the button update is marshalled to the UI thread.
            // It does nothing when the subtype has not changed.
            if (RequestedSubType == subtype) return;
            RequestedSubType = subtype;
            m_nSubType = subtype;
            if (!tsButtons.IsDisposed)
            {
                // Invoke blocks the calling thread until the UI thread has updated the button. Tag
                // 1 keeps the change from raising a quality request.
                tsButtons.Invoke(
                    new MethodInvoker(
                        delegate
                        {
                            tsButtonsQuality.Tag = 1;
                            // The main stream checks the quality button; any other stream type
                            // unchecks it.
                            tsButtonsQuality.Checked = (RequestedSubType == (int)ENUM_STREAMTYPE.STREAMTYPE_MAIN ? true : false);
                            tsButtonsQuality.Tag = 0;
                        }
                    )
                );
            }
        }


        public void OnStatus(ENUM_WAITINGSTATUS status, bool refresh = true)
        {
            // RUNNING and WAITINGTIMEOUT are not re-applied when already current. This avoids
            // repainting on every frame.
            if (m_nWaitingStatus == ENUM_WAITINGSTATUS.RUNNING || m_nWaitingStatus == ENUM_WAITINGSTATUS.WAITINGTIMEOUT)
            {
                if (m_nWaitingStatus == status) return;
            }

            // While a camera-side error is shown, the generic ERRORTIMEOUT must not overwrite it.
            if (m_nWaitingStatus == ENUM_WAITINGSTATUS.VIDEOLOSS
                || m_nWaitingStatus == ENUM_WAITINGSTATUS.IPCOFFLINE
                || m_nWaitingStatus == ENUM_WAITINGSTATUS.DISCONNECTED)
            {
                if (status == ENUM_WAITINGSTATUS.ERRORTIMEOUT) return;
            }

            // Once a preview has stopped, incoming frames must not flip the viewer back to
            // RUNNING.
            if (m_nWaitingStatus == ENUM_WAITINGSTATUS.PREVIEWSTOP)
            {
                if (status == ENUM_WAITINGSTATUS.RUNNING) return;
            }

            m_nWaitingStatus = status;
            // Passing false skips the repaint. DoStreamWork does this for RUNNING, because
            // SetReferenceImageData has just repainted.
            if (refresh)
            {
                InvalidateEx();
            }
        }

        /// <summary>
        /// Draws the status text centred over the picture area in white bold Arial, sized by
        /// CalcFontSize. It does nothing unless ShowStatusMessage is set, or when the status has no
        /// text.
        /// </summary>
        public void DrawStatusString(Graphics g = null, int offsetX = 0, int offsetY = 0)
        {
            if (!m_bShowStatusMessage) return;

            Graphics tg = null;
            string strs = GetCurrentStatusString();
            if (strs.Length == 0) return;

            int nFontSize = CalcFontSize();

            String drawFont = "Arial";
            if (g == null) tg = CreateGraphics(); else tg = g;

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            System.Drawing.Font myFont = new System.Drawing.Font(drawFont, nFontSize, System.Drawing.FontStyle.Bold);
            System.Drawing.Brush newBrush = System.Drawing.Brushes.White;
            Rectangle rect = m_rcRealClientRectangle;
            if (offsetX != 0 || offsetY != 0)
            {
                rect.Offset(offsetX, offsetY);
            }
            tg.DrawString(strs, myFont, newBrush, rect, stringFormat);
            if (g == null) tg.Dispose();
        }

        /// <summary>
        /// Uses the same font and centred layout as the status text but in red, so both are drawn
        /// in the same place. It does not depend on ShowStatusMessage.
        /// </summary>
        public void DrawAlertString(Graphics g = null, int offsetX = 0, int offsetY = 0)
        {
            if(AlertMessage == null || AlertMessage.Length == 0) return;

            Graphics tg = null;

            int nFontSize = CalcFontSize();

            String drawFont = "Arial";
            if (g == null) tg = CreateGraphics(); else tg = g;

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = StringAlignment.Center;
            stringFormat.Alignment = StringAlignment.Center;
            System.Drawing.Font myFont = new System.Drawing.Font(drawFont, nFontSize, System.Drawing.FontStyle.Bold);
            System.Drawing.Brush newBrush = System.Drawing.Brushes.Red;
            Rectangle rect = m_rcRealClientRectangle;
            if (offsetX != 0 || offsetY != 0)
            {
                rect.Offset(offsetX, offsetY);
            }
            tg.DrawString(AlertMessage, myFont, newBrush, rect, stringFormat);
            if (g == null) tg.Dispose();
        }

        /// <summary>
        /// Maps the status to a localized message. States with no case, such as RUNNING, IDLE and
        /// PREVIEWSTOP, and NONE in playback mode, give an empty string, so no status text is
        /// drawn.
        /// </summary>
        private string GetCurrentStatusString()
        {
            string ret = "";

            switch (m_nWaitingStatus)
            {
                case ENUM_WAITINGSTATUS.NONE:
                    if (PlayMode != ENUM_PLAYMODE.PLAYBACK)
                    {
                        ret = DALBENOAppString.MsgViewAddChannel;
                    }
                    break;
                case ENUM_WAITINGSTATUS.WAITING:
                    ret = DALBENOAppString.MsgViewWaiting;
                    break;
                case ENUM_WAITINGSTATUS.WAITINGTIMEOUT:
                    ret = DALBENOAppString.MsgViewWaitingTimeout;
                    break;
                case ENUM_WAITINGSTATUS.ERRORTIMEOUT:
                    ret = DALBENOAppString.MsgViewErrorTimeout;
                    break;
                case ENUM_WAITINGSTATUS.FAIL:
                    ret = DALBENOAppString.MsgViewFail;
                    break;
                case ENUM_WAITINGSTATUS.VIDEOLOSS:
                    // The three camera-side errors are shown upper-cased between equals signs, as
                    // = TEXT =.
                    ret = string.Format("= {0} =",DALBENOAppString.VideoLoss.ToUpper());
                    break;
                case ENUM_WAITINGSTATUS.IPCOFFLINE:
                    ret = string.Format("= {0} =",DALBENOAppString.IPCOffline.ToUpper());
                    break;
                case ENUM_WAITINGSTATUS.DISCONNECTED:
                    ret = String.Format("= {0} =",DALBENOAppString.Disconnected.ToUpper());
                    break;
                case ENUM_WAITINGSTATUS.WAITINGPREVIEW:
                    ret = DALBENOAppString.MsgViewWaitingPreview;
                    break;
                case ENUM_WAITINGSTATUS.WAITINGPLAYBACK:
                    ret = DALBENOAppString.MsgViewWaitingPlayback;
                    break;
                case ENUM_WAITINGSTATUS.NODATA:
                    ret = DALBENOAppString.MsgViewNoData;
                    break;
                case ENUM_WAITINGSTATUS.DECODEFAIL:
                    ret = DALBENOAppString.MsgViewDecodeFail;
                    break;
                case ENUM_WAITINGSTATUS.WATINGPLAYBACKINFORMATION:
                    ret = DALBENOAppString.MsgViewWaitingPlaybackInformation;
                    break;
                case ENUM_WAITINGSTATUS.WAITINGSEEK:
                    ret = DALBENOAppString.MsgViewWaitingSeek;
                    break;
                case ENUM_WAITINGSTATUS.FAILTOGETPLAYBACKINFORMATION:
                    ret = DALBENOAppString.MsgViewFailPlaybackInformation;
                    break;
                case ENUM_WAITINGSTATUS.FAILTOCONNECT:
                    // The connection-failure message is formatted with an empty argument.
                    ret = string.Format(DALBENOAppString.MsgFailToConnectWithArgument, "");
                    break;
                case ENUM_WAITINGSTATUS.WAITINGCONNECT:
                    ret = DALBENOAppString.MsgViewWaitingConnection;
                    break;
                case ENUM_WAITINGSTATUS.WAITINGIFRAME:
                    ret = DALBENOAppString.MsgViewWaitingFirstFrame;
                    break;
                case ENUM_WAITINGSTATUS.FAILUNAVAILABLE:
                    ret = DALBENOAppString.MsgViewFailAvailable;
                    break;
                case ENUM_WAITINGSTATUS.OUTOFMEMORY:
                    ret = DALBENOAppString.MsgViewOutOfMemory;
                    break;

            }

            return ret;
        }

        private ENUM_WAITINGSTATUS GetStatus()
        {
            return m_nWaitingStatus;
        }

        public bool IsIPCOffline()
        {
            return m_nWaitingStatus == ENUM_WAITINGSTATUS.IPCOFFLINE;
        }

        public bool IsVideoLoss()
        {
            return m_nWaitingStatus == ENUM_WAITINGSTATUS.VIDEOLOSS;
        }

        public bool IsDisconnected()
        {
            return m_nWaitingStatus == ENUM_WAITINGSTATUS.DISCONNECTED;
        }

        /// <summary>
        /// 화면의 폭에 따라.. 폰트사이즈를 계산한다. 
        /// </summary>
        /// <returns></returns>
        private int CalcFontSize()
        {
            // Widths up to 300 keep 10 points. A 350-pixel client gives 11.
            int nFontSize = 10;
            if (ClientSize.Width > 300)
            {
                // The font grows by one point per 50 px of width above 300. For example, an 800-px
                // client gives 10 + 500 * 0.02 = 20.
                nFontSize = (int)(10 + (ClientSize.Width - 300) * 0.02);
            }
            return nFontSize;
        }

        private bool CheckStreamStoppedWithoutError(int timeout)
        {
            if (IsVideoLoss() || IsIPCOffline() || IsDisconnected()) return false;

            // The stall check only fires once at least one frame has arrived, because
            // m_ticLastFrameTime is 0 until then. Video-loss, offline and disconnected states are
            // left alone.
            int tickGap = Environment.TickCount - m_ticLastFrameTime;
            if (m_ticLastFrameTime > 0 && tickGap > timeout)
            {
                OnStatus(ENUM_WAITINGSTATUS.WAITINGTIMEOUT);
                //재시도.. 실제로 스트림서버가 죽었을수도 있다... 재연결하면 오류풀리도록....처리
                if (tickGap > 300000)
                {
                    // The restart comes after 300000 ms without a frame. RequestStartStream(true)
                    // stops first, and the stop zeroes m_ticLastFrameTime, so this check stays
                    // quiet until a new frame arrives.
                    RequestStartStream(true);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Performs one pass of the live stream loop and returns true on every path. A pass opens
        /// or reopens shared memory for the requested device and channel, reads a newer frame into
        /// m_data, converts it if needed and publishes it. It also keeps the waiting, error and
        /// preview timers. Every path sleeps except the one taken when the mode is not live.
        /// </summary>
        public bool DoStreamWork()
        {
            // With no device assigned, any open shared memory is released and the thread idles at
            // 100 ms per pass.
            if (DeviceID == 0)
            {
                if (m_hShareMemory != IntPtr.Zero)
                {
                    LibShareMemory.SM_ReleaseShareMemoryHandle(m_hShareMemory);
                    m_hShareMemory = IntPtr.Zero;
                }

                Thread.Sleep(100);
                return true;
            }

            // A device is set but no stream has been requested yet, so the thread polls every 1 ms
            // for the request.
            if (RequestedDeviceID == 0)
            {
                Thread.Sleep(1);
                return true;
            }

            if (PlayMode != ENUM_PLAYMODE.LIVE)
            {
                return true;
            }

            //카메라정보가 있는경우 sharemem이 null이면 새로 열어서 가져온다 
            if (RequestedDeviceID > 0)
            {
                // The handle is reopened when the requested device or channel no longer matches
                // the one the shared memory belongs to.
                if (m_hShareMemory != IntPtr.Zero)
                {
                    if (LibShareMemory.SM_GetDeviceID(m_hShareMemory) != RequestedDeviceID || LibShareMemory.SM_GetChannel(m_hShareMemory) != RequestedChannel)
                    {
                        LibShareMemory.SM_ReleaseShareMemoryHandle(m_hShareMemory);
                        m_hShareMemory = IntPtr.Zero;
                    }
                }
                if (m_hShareMemory == IntPtr.Zero)
                {
                    // A fresh handle restarts the waiting timer and the serial, and shows the
                    // waiting status for preview or for normal viewing.
                    m_hShareMemory = LibShareMemory.SM_CreateShareMemoryHandle((uint)RequestedDeviceID, (uint)RequestedChannel, 0);

                    if (m_hShareMemory != IntPtr.Zero)
                    {
                        m_nLastSerial = -1;
                        m_tickWatingTime = Environment.TickCount;
                        if (m_nPreviewTime == 0)
                        {
                            OnStatus(ENUM_WAITINGSTATUS.WAITING);
                        }
                        else
                        {
                            OnStatus(ENUM_WAITINGSTATUS.WAITINGPREVIEW);
                        }

                    }
                }
            }

            //sharemem이 null이 아니면 이미지를 가져온다.
            if (m_hShareMemory != IntPtr.Zero)
            {
                MAPFILEINFOEX sSN = new MAPFILEINFOEX();
                DorreBex.ENUM_READERROR ret = ENUM_READERROR.READ_TIME_OUT;

                // With a peeked length of 0 no read happens, ret stays READ_TIME_OUT, and the pass
                // counts as a failed read.
                uint nlength = (uint)LibShareMemory.SM_PeekCurrentImageLength(m_hShareMemory);
                if (nlength > 0)
                {
                    // The shared buffer is reallocated only when the peeked length changes. Reads
                    // and reallocation share the paint lock so a paint never draws from m_data
                    // while it is being freed.
                    lock (m_lockFrame)
                    {
                        if (m_data != IntPtr.Zero && m_datasize != nlength)
                        {
                            Marshal.FreeHGlobal(m_data);
                            m_data = IntPtr.Zero;
                        }

                        if (m_data == IntPtr.Zero)
                        {
                            try
                            {
                                m_data = Marshal.AllocHGlobal((int)nlength);
                            }
                            catch (Exception e)
                            {
                                Console.WriteLine("[Exception] DoStreamWork (Viewer.cs) : {0}", e.Message);
                                // If allocation fails, the pass ends with m_data zero and the next
                                // pass tries again.
                                return true;
                            }
                            m_datasize = nlength;
                            // The current image is reset to empty right after m_data is replaced.
                            // Until then m_stImage.referdata may still point at the buffer that
                            // was just freed.
                            SetReferenceImageData(0, 0, 0, 0, IntPtr.Zero, DateTime.Now);
                        }
                        // Passing m_nLastSerial lets the reader return only a newer frame. Here
                        // 5000 is the read timeout handed to the shared-memory call.
                        ret = (DorreBex.ENUM_READERROR)LibShareMemory.SM_ReadCurrentImageEx(m_hShareMemory, m_nLastSerial, ref sSN, m_data, m_datasize, IntPtr.Zero, 0, 5000);
                    }
                }

                // PAUSED is not an error. It only checks whether frames have stopped for more than
                // 30000 ms.
                if (ret == ENUM_READERROR.PAUSED)
                {
                    Thread.Sleep(10);

                    CheckStreamStoppedWithoutError(30000);
                }
                else if (ret == ENUM_READERROR.OK)
                {
                    // The serial is remembered so the next read skips this frame.
                    m_nLastSerial = sSN.nSerialNo;
                    int newlength = 0;
                    IntPtr outimage = IntPtr.Zero;
                    int nNewlength = sSN.nLength;
                    // Without conversion the shown frame points straight at m_data, which the next
                    // read refills under m_lockFrame.
                    IntPtr nNewData = m_data;
                    int nNewFormat = sSN.nFormat;
                    if (CheckImageConvert(m_data, sSN.nFormat, sSN.nWidth, sSN.nHeight, sSN.nLength, out newlength, out outimage))
                    {
                        nNewlength = newlength;
                        nNewData = outimage;
                        nNewFormat = (int)ENUM_PIXELFORMAT.PIXELFORMAT_RGB24;
                    }

                    // sFlag carries the camera status bits for this frame. The frame time is built
                    // from the embedded system-time fields.
                    SetReferenceImageData(sSN.nWidth, sSN.nHeight, nNewlength, nNewFormat, nNewData, new DateTime(sSN.stTime.wYear, sSN.stTime.wMonth, sSN.stTime.wDay, sSN.stTime.wHour, sSN.stTime.wMinute, sSN.stTime.wSecond, sSN.stTime.wMilliseconds), sSN.nFlag);

                    // With LowQualityOnly the requested subtype stays fixed at 1. Otherwise the
                    // viewer follows whatever stream type the server actually delivers.
                    if (!LowQualityOnly)
                    {
                        SetCurrentSubType(sSN.nStreamType);
                    }

                    if (m_nGetFirstImageTickCount == 0)
                    {
                        m_nGetFirstImageTickCount = Win32API.GetTickCount();
                    }
                    if (RequestedDeviceID > 0)
                    {
                        OnStatus(ENUM_WAITINGSTATUS.RUNNING, false);
                    }

                    // A good frame clears both the waiting and the error timers, so timeouts are
                    // measured from the last failure run.
                    if (m_tickWatingTime > 0 || m_tickErrorTime > 0)
                    {
                        m_tickWatingTime = 0;
                    }
                    m_tickErrorTime = 0;
                    m_ticLastFrameTime = Environment.TickCount;

                    // The 30 ms pause after each good frame holds reading to at most about 33
                    // frames per second.
                    Thread.Sleep(30);

                    if (m_bShowFrameCount)
                    {
                        m_FrameCounter.AddFrame();
                    }
                }
                else
                {
                    // While still waiting for the first frame after opening, failures count
                    // against m_WaitingTime. After that they count against m_ErrorTime, and
                    // ERRORTIMEOUT is shown only for non-preview streams.
                    if (m_tickWatingTime > 0)
                    {
                        if (Environment.TickCount - m_tickWatingTime > m_WaitingTime)
                        {
                            // For example, with the default 30000 ms, a handle opened at tick 1000
                            // that has produced no frame by tick 31001 shows WAITINGTIMEOUT.
                            OnStatus(ENUM_WAITINGSTATUS.WAITINGTIMEOUT);
                        }
                    }
                    else
                    {
                        if (m_tickErrorTime == 0)
                        {
                            m_tickErrorTime = Environment.TickCount;
                        }
                        else if (Environment.TickCount - m_tickErrorTime > m_ErrorTime)
                        {
                            if (PreviewTime == 0)
                                OnStatus(ENUM_WAITINGSTATUS.ERRORTIMEOUT);
                        }
                    }
                    Thread.Sleep(10);
                }

                // The frame rate is recomputed on every pass with an open handle, including passes
                // where no frame arrived.
                m_FrameCounter.CalcLastFramesPerSecond();
            }
            else
            {
                // Without a handle, the pass waits 500 ms before the next attempt to open one.
                Thread.Sleep(500);
            }

            // Preview mode stops the stream m_nPreviewTime ms after the first frame arrived. The
            // PREVIEWSTOP status blocks later RUNNING updates until the status is changed
            // explicitly.
            if (m_nPreviewTime > 0 && m_nGetFirstImageTickCount != 0)
            {
                // For example, with 5000 ms of preview and a first frame at tick 1000, the stream
                // stops on the first pass after tick 6000.
                if (Win32API.GetTickCount() - m_nGetFirstImageTickCount > m_nPreviewTime)
                {
                    OnStatus(ENUM_WAITINGSTATUS.PREVIEWSTOP);
                    Console.WriteLine("Preview Timeout!!");
                    RequestStopStream();
                    if (OnViewerPreviewStopped != null)
                    {
                        OnViewerPreviewStopped(this, new EventArgs());
                    }
                }
            }
            return true;
        }

        #endregion




        private void tsButtonsClose_Click(object sender, EventArgs e)
        {
            if (OnViewerCloseClick != null)
            {
                OnViewerCloseClick(this, e);
            }
        }

        /// <summary>
        /// The image and tooltip follow the check state in every case. OnViewerQualityClick gets
        /// true when the button becomes checked.
        /// </summary>
        private void tsButtonsQuality_CheckedChanged(object sender, EventArgs e)
        {
            if (tsButtonsQuality.Checked)
            {
                tsButtonsQuality.ImageKey = constQualitySetKey;
                tsButtonsQuality.ToolTipText = GetDictionaryText(constQualitySetKey);
            }
            else
            {
                tsButtonsQuality.ImageKey = constQualityKey;
                tsButtonsQuality.ToolTipText = GetDictionaryText(constQualityKey);
            }
            // Tag 1 means the check state was set from code. The image and tooltip update, but no
            // quality event is raised.
            if (tsButtonsQuality.Tag != null && (int)tsButtonsQuality.Tag == 1)
            {
                tsButtonsQuality.Tag = 0;
                return;
            }
            if (OnViewerQualityClick != null)
            {
                OnViewerQualityClick(this, tsButtonsQuality.Checked);
            }
        }

        private void tsButtonsPTZ_CheckedChanged(object sender, EventArgs e)
        {
            if (tsButtonsPTZ.Checked)
            {
                tsButtonsPTZ.ImageKey = constPtzSetKey;
                if (tsButtonsMagnifier.Checked) tsButtonsMagnifier.Checked = false;
                if (tsButtonsDigitalZoom.Checked) tsButtonsDigitalZoom.Checked = false;
            }
            else
            {
                tsButtonsPTZ.ImageKey = constPtzKey;
                Cursor = Cursors.Default;
            }

            // Raised on every change, including unchecks made by the other mode buttons and by
            // ClearImageData.
            if (OnViewerPTZClick != null)
            {
                OnViewerPTZClick(this, tsButtonsPTZ.Checked);
            }
        }

        private void tsButtonsEnhancedDisplay_CheckedChanged(object sender, EventArgs e)
        {
            bool forcechange = false;
            // Tag 1 means the change came from code. The format is applied with the event
            // suppressed, and the public event still fires afterwards.
            if (tsButtonsEnhancedDisplay.Tag != null && (int)tsButtonsEnhancedDisplay.Tag == 1)
            {
                forcechange = true;
            }

            if (tsButtonsEnhancedDisplay.Checked)
            {
                tsButtonsEnhancedDisplay.ImageKey = constEnhancedDisplaySetKey;
                SetRequestImageFormat(ENUM_PIXELFORMAT.YUV, forcechange);
            }
            else
            {
                tsButtonsEnhancedDisplay.ImageKey = constEnhancedDisplayKey;
                SetRequestImageFormat(ENUM_PIXELFORMAT.JPEG, forcechange);
            }

            if (forcechange)
            {
                //Tag값을 초기화한다.
                tsButtonsEnhancedDisplay.Tag = 0;
            }

            if (OnViewerEnhancedDisplay != null)
            {
                OnViewerEnhancedDisplay(this, tsButtonsEnhancedDisplay.Checked);
            }
        }

        private void tsButtonsLiveView_Click(object sender, EventArgs e)
        {
            GoToLiveMode();
        }

        private void mnuInstantPlayback_MainStream_Click(object sender, EventArgs e)
        {
            GoToInstantPlayback((int)DorreBex.ENUM_STREAM_TYPE.MAIN);
        }

        private void mnuInstantPlayback_SubStream_Click(object sender, EventArgs e)
        {
            GoToInstantPlayback((int)DorreBex.ENUM_STREAM_TYPE.SUB);
        }

        /// <summary>
        /// Raises OnViewerLiveViewMode with 0. PlayMode is not changed here.
        /// </summary>
        public void GoToLiveMode()
        {
            if (OnViewerLiveViewMode != null)
            {
                OnViewerLiveViewMode(this, 0);
            }
        }

        /// <summary>
        /// Raises OnViewerInstantPlaybackMode with the stream type. The toolbar button uses the
        /// main stream, and the menu items choose main or sub.
        /// </summary>
        public void GoToInstantPlayback(int streamtype)
        {
            if (OnViewerInstantPlaybackMode != null)
            {
                OnViewerInstantPlaybackMode(this, streamtype);
            }
        }

        private void tsButtonsInstantPlayback_Click(object sender, EventArgs e)
        {
            GoToInstantPlayback((int)DorreBex.ENUM_STREAM_TYPE.MAIN);
        }

        private void tsButtonsSpeak_CheckedChanged(object sender, EventArgs e)
        {
            if (tsButtonsSpeak.Checked)
            {
                tsButtonsSpeak.ImageKey = constSpeakSetKey;
            }
            else
            {
                tsButtonsSpeak.ImageKey = constSpeakKey;
            }

            if (OnViewerSpeakClick != null)
            {
                OnViewerSpeakClick(this, tsButtonsSpeak.Checked);
            }
        }

        private void tsButtonsListen_CheckedChanged(object sender, EventArgs e)
        {
            if (tsButtonsListen.Checked)
            {
                tsButtonsListen.ImageKey = constListenSetKey;
            }
            else
            {
                tsButtonsListen.ImageKey = constListenKey;
            }

            if (OnViewerListenClick != null)
            {
                OnViewerListenClick(this, tsButtonsListen.Checked);
            }
        }

        /// <summary>
        /// Flag 0 replaces the idle cursors. Any other flag replaces the pressed cursors, which are
        /// shown while a PTZ area is held down.
        /// </summary>
        public void SetPtzCursor(Cursor[] cursor, int flag)
        {
            // Replacement arrays must hold exactly 10 cursors, the 9 areas plus the centre
            // right-click command.
            if (cursor.Length != 10) return;
            if (flag == 0)
            {
                m_PtzCursors = cursor;
            }
            else
            {
                m_PtzSetCursors = cursor;
            }
        }

        /// <summary>
        /// Replaces one entry. id must be within the length of the idle array.
        /// </summary>
        public void SetPtzCursor(int id, Cursor cursor, int flag)
        {
            if (id < 0 || id >= m_PtzCursors.Length) return;

            if (flag == 0)
            {
                m_PtzCursors[id] = cursor;
            }
            else
            {
                m_PtzSetCursors[id] = cursor;
            }
        }

        public Cursor GetPtzCursor(int id, int flag)
        {
            // The bounds check uses m_PtzCursors for both arrays. This is valid while both hold 10
            // entries.
            if (id < 0 || id >= m_PtzCursors.Length) return null;

            if (flag == 0)
                return m_PtzCursors[id];
            else return m_PtzSetCursors[id];
        }

        private Image GetImageByKey(ImageList listImage, string key)
        {
            if (listImage == null || listImage.Images == null) return null;

            try
            {
                // A missing key gives -1 and null is returned. Any exception also gives null.
                int index = listImage.Images.IndexOfKey(key);
                if (index >= 0)
                {
                    Image img = null;
                    lock (m_lockToolbar)
                    {
                        // A clone is returned, so the caller owns it and the list image is never
                        // shared.
                        img = (Image)listImage.Images[index].Clone();
                    }
                    return img;
                }
            }
            catch
            {
            }

            return null;
        }

        public ENUM_PIXELFORMAT GetRequestImageFormat()
        {
            // EnhancedDisplayOnly overrides whatever format was set and always asks for YUV.
            if (EnhancedDisplayOnly) return ENUM_PIXELFORMAT.YUV;
            return m_nRequetImageFormat;
        }

        public void SetRequestImageFormat(ENUM_PIXELFORMAT enum_format, bool ignoreevvent = false)
        {
            // Nothing happens if the format is already requested, so repeated calls do not
            // recreate converters.
            if (m_nRequetImageFormat == enum_format) return;
            m_nRequetImageFormat = enum_format;
            lock (m_lockFrame)
            {
                // A YUV request with no frame held returns right after recording the request,
                // leaving renderer and converter unchanged.
                if (m_nRequetImageFormat == ENUM_PIXELFORMAT.YUV)
                {
                    //yuv로 바꾸는 경우 오버레이를 지원하는지 체크해서 못하면...jpeg로 되돌린다......
                    if (m_stImage.width == 0 || m_stImage.height == 0) return;
                    if (!CheckYUVOverlayAvailablity(m_stImage.width, m_stImage.height))
                    {
                        // If the hardware overlay is unavailable, the request falls back to JPEG
                        // at once.
                        m_nRequetImageFormat = ENUM_PIXELFORMAT.JPEG;
                    }
                    else
                    {
                        if (m_pDisplayRGBHandle != IntPtr.Zero)
                        {
                            LibImageProcess.ISDK_IC_DeleteImageConverter(m_pDisplayRGBHandle);
                        }
                        m_pDisplayRGBHandle = IntPtr.Zero;
                    }
                }

                if (m_nRequetImageFormat == ENUM_PIXELFORMAT.JPEG)
                {
                    // Switching to JPEG releases the YUV renderer surface and makes sure an RGB
                    // converter exists for incoming YUV frames.
                    if (m_pDisplayInstance != IntPtr.Zero && LibVideoRender.VR_IsCreated(m_pDisplayInstance))
                    {
                        LibVideoRender.VR_Create(m_pDisplayInstance, false);
                    }
                    if (m_pDisplayRGBHandle == IntPtr.Zero)
                    {
                        m_pDisplayRGBHandle = LibImageProcess.ISDK_IC_CreateImageConverter();
                    }
                }
            }
        }

        /// <summary>
        /// Creates the main renderer surface at the given size, using the stored window handle, if
        /// no surface exists yet, and returns whether a surface now exists.
        /// </summary>
        private bool CheckYUVOverlayAvailablity(int width, int height)
        {
            // The render instance is created lazily. An existing surface counts as available
            // without checking its size.
            if (m_pDisplayInstance == IntPtr.Zero) m_pDisplayInstance = LibVideoRender.VR_CreateInstance();
            if (m_pDisplayInstance != IntPtr.Zero)
            {
                if (LibVideoRender.VR_IsCreated(m_pDisplayInstance))
                {
                    return true;
                }
                else return LibVideoRender.VR_CreateEx(m_pDisplayInstance, true, m_hWnd, (uint)width, (uint)height);
            }
            return false;
        }

        /// <summary>
        /// Each mode shows only its own button list. Instant playback also shows the timeline panel
        /// and waits for playback data.
        /// </summary>
        private void OnChangePlayMode()
        {
            if (PlayMode == ENUM_PLAYMODE.LIVE)
            {
                ShowButtonsByList(InstantPlaybackModeButtonList, false);
                ShowButtonsByList(LiveModeButtonList, true);
                ucPlaybackPanel.Visible = false;
            }
            else if (PlayMode == ENUM_PLAYMODE.INSTANTPLAYBACK)
            {
                ShowButtonsByList(LiveModeButtonList, false);
                ShowButtonsByList(InstantPlaybackModeButtonList, true);
                ucPlaybackPanel.PlayButton.Enabled = false;
                ucPlaybackPanel.Visible = true;
                ucPlaybackPanel.Update();
                OnStatus(ENUM_WAITINGSTATUS.WAITINGPLAYBACK);
            }
            // Called for its side effects on the header and bottom heights, the overlay bounds and
            // the PTZ areas. The picture area itself is updated by ucPlaybackPanel_VisibleChanged
            // when the panel's visibility changes.
            CalcRealClientRectangle();
            Invalidate();
        }

        /// <summary>
        /// Play and pause clicks on the panel are forwarded as the same events as the toolbar's,
        /// without touching the toolbar Tag.
        /// </summary>
        private void ucPlaybackPanel_OnPauseButtonClick(object sender, EventArgs e)
        {
            if (OnViewerPauseClick != null)
            {
                OnViewerPauseClick(this, e);
            }
        }

        private void ucPlaybackPanel_OnPlayButtonClick(object sender, EventArgs e)
        {
            if (OnViewerPlayClick != null)
            {
                OnViewerPlayClick(this, e);
            }
        }

        private void ucPlaybackPanel_OnTimelineGridClick(object sender, int row, TimeSpan ts)
        {
            if (OnViewerSeekPlaybackClick != null)
            {
                OnViewerSeekPlaybackClick(this, ts);
            }
        }

        /// <summary>
        /// The argument must be a bool saying whether to force a restart.
        /// </summary>
        private void bwThread_DoWork(object sender, DoWorkEventArgs e)
        {
            Console.WriteLine("bwThread_DoWork {0} =======================================================", Index);
            bool forcerestart = (bool)e.Argument;
            RequestStartStreamAsync(forcerestart);
        }

        private void bwThread_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        /// <summary>
        /// Shows a balloon tooltip at the viewer's top-left corner for timeout milliseconds, on the
        /// control's thread.
        /// </summary>
        public void ShowMessageTooltip(string message, int timeout)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(
                        new MethodInvoker(
                            delegate
                            {
                                ttMessage.Show(message, this, 0, 0, timeout);
                                ttMessage.Active = true;
                            }
                        )
                );
            }
            else
            {
                ttMessage.Show(message, this, 0, 0, timeout);
                ttMessage.Active = true;
            }
        }

        /// <summary>
        /// Presses on the toolbar and the pointer leaving it are forwarded with the viewer as
        /// sender.
        /// </summary>
        private void tsButtons_MouseDown(object sender, MouseEventArgs e)
        {
            if (OnViewerToolbarMouseDown != null)
            {
                OnViewerToolbarMouseDown(this, e);
            }
        }

        private void tsButtons_MouseLeave(object sender, EventArgs e)
        {
            if (OnViewerToolbarMouseLeave != null)
            {
                OnViewerToolbarMouseLeave(this, e);
            }
        }

        /// <summary>
        /// Native buffers are freed whether or not disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Native buffers are freed first. The shared-read buffer m_data and the shared-memory
            // handle are released in StopThread instead.
            if (m_stImage.data != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(m_stImage.data);
                m_stImage.data = IntPtr.Zero;
            }
            if (m_handle != IntPtr.Zero)
            {
                LibImageProcess.ISDK_DeleteImageProcess(m_handle);
                m_handle = IntPtr.Zero;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private MyToolStrip tsButtons;
        private System.Windows.Forms.Panel picMain;
        private System.Windows.Forms.ToolStripLabel tsButtonsTitle;
        private System.Windows.Forms.ToolStripLabel tsButtonsSubTitle;
        private System.Windows.Forms.ToolStripButton tsButtonsMagnifier;
        private System.Windows.Forms.ToolStripButton tsButtonsPlayAndPause;
        private System.Windows.Forms.ToolStripButton tsButtonsSnapshot;
        private System.Windows.Forms.ToolStripButton tsButtonsDigitalZoom;
        private System.Windows.Forms.Timer ctrlZoomTimer;
        private TelveTia.ZoomLegend ctrlZoomLegend;
        private TelveTia.ImageButton ctrlPlayPause;
        private TelveTia.ImageButton ctrlNext;
        private TelveTia.ImageButton ctrlPrev;
        private System.Windows.Forms.ToolStripLabel tsButtonsSubSubTitle;
        private System.Windows.Forms.ToolStripButton tsButtonsClose;
        private System.Windows.Forms.ToolStripButton tsButtonsListen;
        private System.Windows.Forms.ToolStripButton tsButtonsSpeak;
        private System.Windows.Forms.ToolStripButton tsButtonsPTZ;
        private System.Windows.Forms.ToolStripButton tsButtonsQuality;
        private System.Windows.Forms.ToolStripLabel tsButtonsStatus;
        private System.Windows.Forms.ToolTip ttInformation;
        private System.Windows.Forms.ToolStripButton tsButtonsEnhancedDisplay;
        private System.Windows.Forms.ToolStripButton tsButtonsLiveView;
        private PlaybackPanel ucPlaybackPanel;
        private System.ComponentModel.BackgroundWorker bwThread;
        private System.Windows.Forms.ToolStripSplitButton tsButtonsInstantPlayback;
        private System.Windows.Forms.ToolStripMenuItem mnuInstantPlayback_MainStream;
        private System.Windows.Forms.ToolStripMenuItem mnuInstantPlayback_SubStream;
        private System.Windows.Forms.ToolTip ttMessage;
        private System.Windows.Forms.ImageList ilButtons;
        private System.Windows.Forms.ImageList ilStatus;
        private System.Windows.Forms.ImageList ilOverlay;

        /// <summary>
        /// Designer layout. Every toolbar button except the labels starts hidden until a mode list
        /// shows it, the overlay ImageButtons and picMain start hidden, and the ImageList key names
        /// match the const*Key strings above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Viewer));
            this.tsButtons = new MyToolStrip();
            this.tsButtonsStatus = new System.Windows.Forms.ToolStripLabel();
            this.tsButtonsTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsButtonsSubTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsButtonsClose = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsInstantPlayback = new System.Windows.Forms.ToolStripSplitButton();
            this.mnuInstantPlayback_MainStream = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuInstantPlayback_SubStream = new System.Windows.Forms.ToolStripMenuItem();
            this.tsButtonsLiveView = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsMagnifier = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsDigitalZoom = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsPlayAndPause = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsSubSubTitle = new System.Windows.Forms.ToolStripLabel();
            this.tsButtonsListen = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsSpeak = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsQuality = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsPTZ = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsSnapshot = new System.Windows.Forms.ToolStripButton();
            this.tsButtonsEnhancedDisplay = new System.Windows.Forms.ToolStripButton();
            this.picMain = new System.Windows.Forms.Panel();
            this.ctrlZoomTimer = new System.Windows.Forms.Timer(this.components);
            this.ttInformation = new System.Windows.Forms.ToolTip(this.components);
            this.ctrlPrev = new TelveTia.ImageButton();
            this.ctrlNext = new TelveTia.ImageButton();
            this.ctrlPlayPause = new TelveTia.ImageButton();
            this.ctrlZoomLegend = new TelveTia.ZoomLegend();
            this.ucPlaybackPanel = new PlaybackPanel();
            this.bwThread = new System.ComponentModel.BackgroundWorker();
            this.ttMessage = new System.Windows.Forms.ToolTip(this.components);
            this.ilButtons = new System.Windows.Forms.ImageList(this.components);
            this.ilStatus = new System.Windows.Forms.ImageList(this.components);
            this.ilOverlay = new System.Windows.Forms.ImageList(this.components);
            this.tsButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsButtons
            // 
            this.tsButtons.AutoSize = false;
            this.tsButtons.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsButtons.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsButtonsStatus,
            this.tsButtonsTitle,
            this.tsButtonsSubTitle,
            this.tsButtonsClose,
            this.tsButtonsInstantPlayback,
            this.tsButtonsLiveView,
            this.tsButtonsMagnifier,
            this.tsButtonsDigitalZoom,
            this.tsButtonsPlayAndPause,
            this.tsButtonsSubSubTitle,
            this.tsButtonsListen,
            this.tsButtonsSpeak,
            this.tsButtonsQuality,
            this.tsButtonsPTZ,
            this.tsButtonsSnapshot,
            this.tsButtonsEnhancedDisplay});
            this.tsButtons.Location = new System.Drawing.Point(1, 1);
            this.tsButtons.Margin = new System.Windows.Forms.Padding(3);
            this.tsButtons.Name = "tsButtons";
            this.tsButtons.Padding = new System.Windows.Forms.Padding(1);
            this.tsButtons.Size = new System.Drawing.Size(349, 20);
            this.tsButtons.TabIndex = 0;
            this.tsButtons.Text = "toolStrip1";
            this.tsButtons.VisibleChanged += new System.EventHandler(this.tsButtons_VisibleChanged);
            this.tsButtons.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tsButtons_MouseDown);
            this.tsButtons.MouseLeave += new System.EventHandler(this.tsButtons_MouseLeave);
            // 
            // tsButtonsStatus
            // 
            this.tsButtonsStatus.AutoSize = false;
            this.tsButtonsStatus.Name = "tsButtonsStatus";
            this.tsButtonsStatus.Size = new System.Drawing.Size(10, 15);
            // 
            // tsButtonsTitle
            // 
            this.tsButtonsTitle.Name = "tsButtonsTitle";
            this.tsButtonsTitle.Size = new System.Drawing.Size(13, 15);
            this.tsButtonsTitle.Text = "1";
            // 
            // tsButtonsSubTitle
            // 
            this.tsButtonsSubTitle.Name = "tsButtonsSubTitle";
            this.tsButtonsSubTitle.Size = new System.Drawing.Size(13, 15);
            this.tsButtonsSubTitle.Text = "2";
            // 
            // tsButtonsClose
            // 
            this.tsButtonsClose.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsClose.AutoSize = false;
            this.tsButtonsClose.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsClose.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsClose.Image")));
            this.tsButtonsClose.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsClose.Name = "tsButtonsClose";
            this.tsButtonsClose.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsClose.Text = "toolStripButton1";
            this.tsButtonsClose.ToolTipText = "Close";
            this.tsButtonsClose.Visible = false;
            this.tsButtonsClose.Click += new System.EventHandler(this.tsButtonsClose_Click);
            // 
            // tsButtonsInstantPlayback
            // 
            this.tsButtonsInstantPlayback.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsInstantPlayback.AutoSize = false;
            this.tsButtonsInstantPlayback.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsInstantPlayback.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuInstantPlayback_MainStream,
            this.mnuInstantPlayback_SubStream});
            this.tsButtonsInstantPlayback.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsInstantPlayback.Image")));
            this.tsButtonsInstantPlayback.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsInstantPlayback.Name = "tsButtonsInstantPlayback";
            this.tsButtonsInstantPlayback.Size = new System.Drawing.Size(30, 18);
            this.tsButtonsInstantPlayback.Text = "toolStripSplitButton1";
            this.tsButtonsInstantPlayback.Visible = false;
            this.tsButtonsInstantPlayback.ButtonClick += new System.EventHandler(this.tsButtonsInstantPlayback_Click);
            // 
            // mnuInstantPlayback_MainStream
            // 
            this.mnuInstantPlayback_MainStream.Name = "mnuInstantPlayback_MainStream";
            this.mnuInstantPlayback_MainStream.Size = new System.Drawing.Size(140, 22);
            this.mnuInstantPlayback_MainStream.Text = "Main stream";
            this.mnuInstantPlayback_MainStream.Click += new System.EventHandler(this.mnuInstantPlayback_MainStream_Click);
            // 
            // mnuInstantPlayback_SubStream
            // 
            this.mnuInstantPlayback_SubStream.Name = "mnuInstantPlayback_SubStream";
            this.mnuInstantPlayback_SubStream.Size = new System.Drawing.Size(140, 22);
            this.mnuInstantPlayback_SubStream.Text = "Sub stream";
            this.mnuInstantPlayback_SubStream.Click += new System.EventHandler(this.mnuInstantPlayback_SubStream_Click);
            // 
            // tsButtonsLiveView
            // 
            this.tsButtonsLiveView.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsLiveView.AutoSize = false;
            this.tsButtonsLiveView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsLiveView.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsLiveView.Image")));
            this.tsButtonsLiveView.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsLiveView.Name = "tsButtonsLiveView";
            this.tsButtonsLiveView.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsLiveView.Text = "toolStripButton1";
            this.tsButtonsLiveView.Visible = false;
            this.tsButtonsLiveView.Click += new System.EventHandler(this.tsButtonsLiveView_Click);
            // 
            // tsButtonsMagnifier
            // 
            this.tsButtonsMagnifier.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsMagnifier.AutoSize = false;
            this.tsButtonsMagnifier.CheckOnClick = true;
            this.tsButtonsMagnifier.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsMagnifier.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsMagnifier.Image")));
            this.tsButtonsMagnifier.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsMagnifier.Name = "tsButtonsMagnifier";
            this.tsButtonsMagnifier.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsMagnifier.Text = "tsButtonsMagnifier";
            this.tsButtonsMagnifier.ToolTipText = "Magnifier";
            this.tsButtonsMagnifier.Visible = false;
            this.tsButtonsMagnifier.CheckedChanged += new System.EventHandler(this.tsButtonsMagnifier_CheckedChanged);
            // 
            // tsButtonsDigitalZoom
            // 
            this.tsButtonsDigitalZoom.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsDigitalZoom.AutoSize = false;
            this.tsButtonsDigitalZoom.CheckOnClick = true;
            this.tsButtonsDigitalZoom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsDigitalZoom.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsDigitalZoom.Image")));
            this.tsButtonsDigitalZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsDigitalZoom.Name = "tsButtonsDigitalZoom";
            this.tsButtonsDigitalZoom.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsDigitalZoom.Text = "toolStripButton1";
            this.tsButtonsDigitalZoom.ToolTipText = "Speak";
            this.tsButtonsDigitalZoom.Visible = false;
            this.tsButtonsDigitalZoom.CheckedChanged += new System.EventHandler(this.tsButtonsDigitalZoom_CheckedChanged);
            // 
            // tsButtonsPlayAndPause
            // 
            this.tsButtonsPlayAndPause.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsPlayAndPause.AutoSize = false;
            this.tsButtonsPlayAndPause.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsPlayAndPause.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsPlayAndPause.Image")));
            this.tsButtonsPlayAndPause.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsPlayAndPause.Name = "tsButtonsPlayAndPause";
            this.tsButtonsPlayAndPause.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsPlayAndPause.Text = "toolStripButton1";
            this.tsButtonsPlayAndPause.ToolTipText = "Play and pause";
            this.tsButtonsPlayAndPause.Visible = false;
            this.tsButtonsPlayAndPause.Click += new System.EventHandler(this.tsButtonsPlayAndPause_Click);
            // 
            // tsButtonsSubSubTitle
            // 
            this.tsButtonsSubSubTitle.ForeColor = System.Drawing.Color.Blue;
            this.tsButtonsSubSubTitle.Name = "tsButtonsSubSubTitle";
            this.tsButtonsSubSubTitle.Size = new System.Drawing.Size(13, 15);
            this.tsButtonsSubSubTitle.Text = "3";
            // 
            // tsButtonsListen
            // 
            this.tsButtonsListen.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsListen.AutoSize = false;
            this.tsButtonsListen.CheckOnClick = true;
            this.tsButtonsListen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsListen.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsListen.Image")));
            this.tsButtonsListen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsListen.Name = "tsButtonsListen";
            this.tsButtonsListen.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsListen.Text = "toolStripButton1";
            this.tsButtonsListen.ToolTipText = "Listen";
            this.tsButtonsListen.Visible = false;
            this.tsButtonsListen.CheckedChanged += new System.EventHandler(this.tsButtonsListen_CheckedChanged);
            // 
            // tsButtonsSpeak
            // 
            this.tsButtonsSpeak.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsSpeak.AutoSize = false;
            this.tsButtonsSpeak.CheckOnClick = true;
            this.tsButtonsSpeak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsSpeak.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsSpeak.Image")));
            this.tsButtonsSpeak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsSpeak.Name = "tsButtonsSpeak";
            this.tsButtonsSpeak.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsSpeak.Text = "toolStripButton1";
            this.tsButtonsSpeak.ToolTipText = "Speak";
            this.tsButtonsSpeak.Visible = false;
            this.tsButtonsSpeak.CheckedChanged += new System.EventHandler(this.tsButtonsSpeak_CheckedChanged);
            // 
            // tsButtonsQuality
            // 
            this.tsButtonsQuality.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsQuality.AutoSize = false;
            this.tsButtonsQuality.CheckOnClick = true;
            this.tsButtonsQuality.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsQuality.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsQuality.Image")));
            this.tsButtonsQuality.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsQuality.Name = "tsButtonsQuality";
            this.tsButtonsQuality.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsQuality.Text = "toolStripButton1";
            this.tsButtonsQuality.ToolTipText = "Quality";
            this.tsButtonsQuality.Visible = false;
            this.tsButtonsQuality.CheckedChanged += new System.EventHandler(this.tsButtonsQuality_CheckedChanged);
            // 
            // tsButtonsPTZ
            // 
            this.tsButtonsPTZ.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsPTZ.AutoSize = false;
            this.tsButtonsPTZ.CheckOnClick = true;
            this.tsButtonsPTZ.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsPTZ.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsPTZ.Image")));
            this.tsButtonsPTZ.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsPTZ.Name = "tsButtonsPTZ";
            this.tsButtonsPTZ.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsPTZ.Text = "toolStripButton1";
            this.tsButtonsPTZ.ToolTipText = "PTZ";
            this.tsButtonsPTZ.Visible = false;
            this.tsButtonsPTZ.CheckedChanged += new System.EventHandler(this.tsButtonsPTZ_CheckedChanged);
            // 
            // tsButtonsSnapshot
            // 
            this.tsButtonsSnapshot.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsSnapshot.AutoSize = false;
            this.tsButtonsSnapshot.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsSnapshot.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsSnapshot.Image")));
            this.tsButtonsSnapshot.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsSnapshot.Name = "tsButtonsSnapshot";
            this.tsButtonsSnapshot.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsSnapshot.Text = "toolStripButton1";
            this.tsButtonsSnapshot.ToolTipText = "Snapshot";
            this.tsButtonsSnapshot.Visible = false;
            this.tsButtonsSnapshot.Click += new System.EventHandler(this.tsButtonsSnapshot_Click);
            // 
            // tsButtonsEnhancedDisplay
            // 
            this.tsButtonsEnhancedDisplay.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.tsButtonsEnhancedDisplay.AutoSize = false;
            this.tsButtonsEnhancedDisplay.CheckOnClick = true;
            this.tsButtonsEnhancedDisplay.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tsButtonsEnhancedDisplay.Image = ((System.Drawing.Image)(resources.GetObject("tsButtonsEnhancedDisplay.Image")));
            this.tsButtonsEnhancedDisplay.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsButtonsEnhancedDisplay.Name = "tsButtonsEnhancedDisplay";
            this.tsButtonsEnhancedDisplay.Size = new System.Drawing.Size(18, 18);
            this.tsButtonsEnhancedDisplay.Text = "toolStripButton1";
            this.tsButtonsEnhancedDisplay.Visible = false;
            this.tsButtonsEnhancedDisplay.CheckedChanged += new System.EventHandler(this.tsButtonsEnhancedDisplay_CheckedChanged);
            // 
            // picMain
            // 
            this.picMain.BackColor = System.Drawing.SystemColors.Control;
            this.picMain.Location = new System.Drawing.Point(259, 32);
            this.picMain.Name = "picMain";
            this.picMain.Padding = new System.Windows.Forms.Padding(1);
            this.picMain.Size = new System.Drawing.Size(54, 49);
            this.picMain.TabIndex = 1;
            this.picMain.Visible = false;
            this.picMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.picMain_DragDrop);
            this.picMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.picMain_DragEnter);
            this.picMain.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseDown);
            this.picMain.MouseMove += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseMove);
            this.picMain.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picMain_MouseUp);
            // 
            // ctrlZoomTimer
            // 
            this.ctrlZoomTimer.Tick += new System.EventHandler(this.ctrlZoomTimer_Tick);
            // 
            // ctrlPrev
            // 
            this.ctrlPrev.BackColor = System.Drawing.Color.Transparent;
            this.ctrlPrev.CurrentImage = null;
            this.ctrlPrev.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctrlPrev.FlatAppearance.BorderSize = 0;
            this.ctrlPrev.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.ctrlPrev.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrlPrev.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrlPrev.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlPrev.ImageDown = null;
            this.ctrlPrev.ImageHover = null;
            this.ctrlPrev.ImageUp = null;
            this.ctrlPrev.Index = 0;
            this.ctrlPrev.Location = new System.Drawing.Point(115, 163);
            this.ctrlPrev.Name = "ctrlPrev";
            this.ctrlPrev.Size = new System.Drawing.Size(89, 23);
            this.ctrlPrev.TabIndex = 13;
            this.ctrlPrev.Text = "Prev";
            this.ctrlPrev.UseVisualStyleBackColor = false;
            this.ctrlPrev.Visible = false;
            // 
            // ctrlNext
            // 
            this.ctrlNext.BackColor = System.Drawing.Color.Transparent;
            this.ctrlNext.CurrentImage = null;
            this.ctrlNext.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctrlNext.FlatAppearance.BorderSize = 0;
            this.ctrlNext.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.ctrlNext.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrlNext.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrlNext.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlNext.ImageDown = null;
            this.ctrlNext.ImageHover = null;
            this.ctrlNext.ImageUp = null;
            this.ctrlNext.Index = 0;
            this.ctrlNext.Location = new System.Drawing.Point(115, 118);
            this.ctrlNext.Name = "ctrlNext";
            this.ctrlNext.Size = new System.Drawing.Size(89, 23);
            this.ctrlNext.TabIndex = 12;
            this.ctrlNext.Text = "Next";
            this.ctrlNext.UseVisualStyleBackColor = false;
            this.ctrlNext.Visible = false;
            // 
            // ctrlPlayPause
            // 
            this.ctrlPlayPause.BackColor = System.Drawing.Color.Transparent;
            this.ctrlPlayPause.CurrentImage = null;
            this.ctrlPlayPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ctrlPlayPause.FlatAppearance.BorderSize = 0;
            this.ctrlPlayPause.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.ctrlPlayPause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.ctrlPlayPause.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.ctrlPlayPause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ctrlPlayPause.ImageDown = null;
            this.ctrlPlayPause.ImageHover = null;
            this.ctrlPlayPause.ImageUp = null;
            this.ctrlPlayPause.Index = 0;
            this.ctrlPlayPause.Location = new System.Drawing.Point(105, 76);
            this.ctrlPlayPause.Name = "ctrlPlayPause";
            this.ctrlPlayPause.Size = new System.Drawing.Size(89, 23);
            this.ctrlPlayPause.TabIndex = 11;
            this.ctrlPlayPause.Text = "Play && Pause";
            this.ctrlPlayPause.UseVisualStyleBackColor = false;
            this.ctrlPlayPause.Visible = false;
            // 
            // ctrlZoomLegend
            // 
            this.ctrlZoomLegend.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            this.ctrlZoomLegend.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ctrlZoomLegend.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.ctrlZoomLegend.Location = new System.Drawing.Point(233, 181);
            this.ctrlZoomLegend.Name = "ctrlZoomLegend";
            this.ctrlZoomLegend.Size = new System.Drawing.Size(89, 51);
            this.ctrlZoomLegend.TabIndex = 10;
            this.ctrlZoomLegend.Visible = false;
            this.ctrlZoomLegend.ZoomRate = 1F;
            this.ctrlZoomLegend.OnZoomObjectMove += new System.EventHandler(this.ctrlZoomLegend_OnZoomObjectMove);
            // 
            // ucPlaybackPanel
            // 
            this.ucPlaybackPanel.Location = new System.Drawing.Point(1, 243);
            this.ucPlaybackPanel.Name = "ucPlaybackPanel";
            this.ucPlaybackPanel.Size = new System.Drawing.Size(339, 19);
            this.ucPlaybackPanel.TabIndex = 14;
            this.ucPlaybackPanel.Visible = false;
            this.ucPlaybackPanel.OnPlayButtonClick += new System.EventHandler(this.ucPlaybackPanel_OnPlayButtonClick);
            this.ucPlaybackPanel.OnPauseButtonClick += new System.EventHandler(this.ucPlaybackPanel_OnPauseButtonClick);
            this.ucPlaybackPanel.OnTimelineGridClick += new TelveTia.TimelineTable.TimelineEventHandler(this.ucPlaybackPanel_OnTimelineGridClick);
            this.ucPlaybackPanel.VisibleChanged += new System.EventHandler(this.ucPlaybackPanel_VisibleChanged);
            // 
            // bwThread
            // 
            this.bwThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwThread_DoWork);
            this.bwThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwThread_RunWorkerCompleted);
            // 
            // ttMessage
            // 
            this.ttMessage.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.ttMessage.IsBalloon = true;
            // 
            // ilButtons
            // 
            this.ilButtons.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ilButtons.ImageStrip")));
            this.ilButtons.TransparentColor = System.Drawing.Color.Transparent;
            this.ilButtons.Images.SetKeyName(0, "clear");
            this.ilButtons.Images.SetKeyName(1, "digitalzoom");
            this.ilButtons.Images.SetKeyName(2, "digitalzoom_s");
            this.ilButtons.Images.SetKeyName(3, "edisplay");
            this.ilButtons.Images.SetKeyName(4, "edisplay_s");
            this.ilButtons.Images.SetKeyName(5, "iplayback");
            this.ilButtons.Images.SetKeyName(6, "listen");
            this.ilButtons.Images.SetKeyName(7, "listen_s");
            this.ilButtons.Images.SetKeyName(8, "live");
            this.ilButtons.Images.SetKeyName(9, "magnifier");
            this.ilButtons.Images.SetKeyName(10, "magnifier_s");
            this.ilButtons.Images.SetKeyName(11, "pause");
            this.ilButtons.Images.SetKeyName(12, "play");
            this.ilButtons.Images.SetKeyName(13, "ptzmode");
            this.ilButtons.Images.SetKeyName(14, "ptzmode_s");
            this.ilButtons.Images.SetKeyName(15, "quality");
            this.ilButtons.Images.SetKeyName(16, "quality_s");
            this.ilButtons.Images.SetKeyName(17, "snapshot");
            this.ilButtons.Images.SetKeyName(18, "talk");
            this.ilButtons.Images.SetKeyName(19, "talk_s");
            // 
            // ilStatus
            // 
            this.ilStatus.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ilStatus.ImageStrip")));
            this.ilStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.ilStatus.Images.SetKeyName(0, "status_all");
            this.ilStatus.Images.SetKeyName(1, "status_motion");
            this.ilStatus.Images.SetKeyName(2, "status_record");
            // 
            // ilOverlay
            // 
            this.ilOverlay.Images.AddStrip((System.Drawing.Image)(resources.GetObject("ilOverlay.ImageStrip")));
            this.ilOverlay.TransparentColor = System.Drawing.Color.Transparent;
            this.ilOverlay.Images.SetKeyName(0, "ol_next");
            this.ilOverlay.Images.SetKeyName(1, "ol_next_d");
            this.ilOverlay.Images.SetKeyName(2, "ol_pause");
            this.ilOverlay.Images.SetKeyName(3, "ol_pause_d");
            this.ilOverlay.Images.SetKeyName(4, "ol_play");
            this.ilOverlay.Images.SetKeyName(5, "ol_play_d");
            this.ilOverlay.Images.SetKeyName(6, "ol_prev");
            this.ilOverlay.Images.SetKeyName(7, "ol_prev_d");
            // 
            // Viewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.LightGray;
            this.Controls.Add(this.ucPlaybackPanel);
            this.Controls.Add(this.ctrlPrev);
            this.Controls.Add(this.ctrlNext);
            this.Controls.Add(this.ctrlPlayPause);
            this.Controls.Add(this.ctrlZoomLegend);
            this.Controls.Add(this.picMain);
            this.Controls.Add(this.tsButtons);
            this.DoubleBuffered = true;
            this.Name = "Viewer";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(351, 266);
            this.Load += new System.EventHandler(this.Viewer_Load);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.Viewer_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.Viewer_DragEnter);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Viewer_Paint);
            this.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Viewer_MouseDoubleClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Viewer_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Viewer_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Viewer_MouseUp);
            this.Resize += new System.EventHandler(this.Viewer_Resize);
            this.tsButtons.ResumeLayout(false);
            this.tsButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
