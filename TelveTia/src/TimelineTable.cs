/*
 * Lays out a time header strip above a row grid, with a horizontal scrollbar docked at the bottom.
 * Zooming widens the header and grid past the control's own width, and the scrollbar pans both
 * together by moving them to a negative Left. Mouse moves over either child show the time under
 * the cursor as a tooltip. Header clicks move the time mark on both children, while grid clicks
 * and range selections are passed on from this control. The constructor calls InitializeComponent
 * first because every later step works on the designer-created children.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TelveTia.Properties;

namespace TelveTia
{
    public partial class TimelineTable : UserControl
    {
        #region events

        /// <summary>
        /// Used for both header and grid clicks; a header click passes -1 as the row because it
        /// does not belong to any grid row.
        /// </summary>
        public delegate void TimelineEventHandler(object sender, int row, TimeSpan ts);

        public delegate void TimelineRangeEventHandler(object sender
                                                            , int startrow
                                                            , int endrow
                                                            , TimeSpan starttime
                                                            , TimeSpan endtime);

        [Description("timeline header 클릭 이벤트")]
        public event TimelineEventHandler OnHeaderClick;

        [Description("timeline grid 클릭 이벤트")]
        public event TimelineEventHandler OnGridClick;

        [Description("timeline grid 영역 선택 이벤트")]
        public event TimelineRangeEventHandler OnTimelineSelected;

        #endregion // end of events

        #region private constants

        /// <summary>
        /// Pixels added to the header and grid width for each zoom step; ZoomValue 3 makes both 600
        /// pixels wider than the control.
        /// </summary>
        private const int constZoomUnit = 200;

        #endregion // end of private constants

        #region private variables
        /// <summary>
        /// Shared by both mouse-move handlers, so the tooltip is recomputed only when X changes,
        /// even when the cursor moves from one child to the other.
        /// </summary>
        private Point m_ptLastTooltipLocation = new Point(0, 0);
        private int m_nZoomValue = 0;
        private bool m_bSychronouse = true;
        private bool m_bEnableFreeSelection = false;
        #endregion // end of private variables

        #region properties
        /// <summary>
        /// Setting it pushes the value to the header's time-mark visibility and to the grid; header
        /// clicks raise OnHeaderClick only while it is true.
        /// </summary>
        [Browsable(true),Description("시간 표시를 동기화 할 것인지 설정/반환 합니다.")]
        public bool IsSynchronouse
        {
            get
            {
                return m_bSychronouse;
            }
            set
            {
                m_bSychronouse = value;
                OnChangeSynchronouse();
            }
        }

        /// <summary>
        /// While true, the header is disabled and header clicks are ignored, so the grid's free
        /// selection is the only mouse input.
        /// </summary>
        [Browsable(true), Description("마우스로 타임라인의 자유 영역을 선택을 허용할지 설정/반환 합니다.")]
        public bool EnableFreeSelection
        {
            get
            {
                return m_bEnableFreeSelection;
            }
            set
            {
                m_bEnableFreeSelection = value;
                OnChangeEnableFreeSelection();
            }
        }

        [Browsable(false), Description("타임라인 헤더 컨트롤을 반환 합니다.")]
        public TimelineHeader TimelineHeader
        {
            get
            {
                return ucTimelineHeader1;
            }
        }

        [Browsable(false), Description("타임라인 그리드 컨트롤을 반환 합니다.")]
        public TimelineGrid TimelineGrid
        {
            get
            {
                return ucTimelineGrid1;
            }
        }

        /// <summary>
        /// Only a changed value triggers relayout; 0 means no zoom, with the scrollbar hidden and
        /// both children at Left 0.
        /// </summary>
        [Description("타임라인 시간을 확대 하는 단위를 설정/반환 합니다.")]
        public int ZoomValue
        {
            get
            {
                return m_nZoomValue;
            }
            set
            {
                if(m_nZoomValue != value)
                {
                    m_nZoomValue = value;
                    OnChangeZoomValue();
                }
            }
        }
        #endregion // end of properties

        #region constructors
        public TimelineTable()
        {
            InitializeComponent();

            // Delays are in milliseconds.
            ToolTipCtrl.ShowAlways = true;
            ToolTipCtrl.AutoPopDelay = 5000;
            ToolTipCtrl.InitialDelay = 1000;
            ToolTipCtrl.ReshowDelay = 500;

            ucTimelineHeader1.Location = new Point(0, 0);
            // Places the grid directly below the header, which GetRowLocationTop relies on when it
            // adds the header height.
            ucTimelineGrid1.Location = new Point(0, ucTimelineHeader1.Height);
            // The field already holds 0, so this assignment does not run OnChangeZoomValue.
            ZoomValue = 0;
        }
        #endregion // end of constructor

        #region private event functions
        /// <summary>
        /// Reapplies the zoom layout so the child widths and grid height follow the control's new
        /// size.
        /// </summary>
        private void ucTimelineTable_SizeChanged(object sender, EventArgs e)
        {
            OnChangeZoomValue();
        }
        #endregion // end of private event functions

        #region private functions
        /// <summary>
        /// Sizes the children for the current zoom and keeps the scroll position proportional when
        /// the zoom changes.
        /// </summary>
        private void OnChangeZoomValue()
        {
            if(m_nZoomValue == 0)
            {
                ucTimelineHeader1.Width = this.Width;
                ucTimelineGrid1.Width = this.Width;
                ucTimelineGrid1.Height = this.Height - ucTimelineHeader1.Height;
                hScrollBar1.Value = 0;
                hScrollBar1.Visible = false;
                ucTimelineHeader1.Left = 0;
                ucTimelineGrid1.Left = 0;
                return;
            }

            ucTimelineHeader1.Width = this.Width + m_nZoomValue * constZoomUnit;
            ucTimelineGrid1.Width = this.Width + m_nZoomValue * constZoomUnit;
            ucTimelineGrid1.Height = this.Height - ucTimelineHeader1.Height;

            // Rescales the old scroll offset into the new range. With LargeChange 10, going from
            // zoom 2 (Maximum 409, reachable range 400, Value 200) to zoom 4 gives 200*800/400 =
            // 400, which is halfway in both ranges. It uses the old Maximum, so it must run before
            // Maximum is reassigned.
            int current = ((hScrollBar1.Value * m_nZoomValue * constZoomUnit)/(hScrollBar1.Maximum - (hScrollBar1.LargeChange - 1)));

            hScrollBar1.SuspendLayout();
            // A scrollbar's largest reachable Value is Maximum-(LargeChange-1), so this makes the
            // reachable range equal the extra width. Maximum is set before Value so that a larger
            // offset fits when zooming in.
            hScrollBar1.Maximum = (m_nZoomValue * constZoomUnit) + (hScrollBar1.LargeChange-1);
            hScrollBar1.Value = current;
            hScrollBar1.Visible = true;
            hScrollBar1.ResumeLayout();

            HScrollGrid();
        }

        /// <summary>
        /// Moves both children left by the scroll value so their visible parts stay aligned, and
        /// Update repaints them at once.
        /// </summary>
        private void HScrollGrid()
        {
            ucTimelineHeader1.Left = -hScrollBar1.Value;
            ucTimelineGrid1.Left = -hScrollBar1.Value;
            ucTimelineHeader1.Update();
            ucTimelineGrid1.Update();
        }

        private void ucTimelineGrid1_MouseMove(object sender, MouseEventArgs e)
        {
            // 위치가 변했는지 판단
            if(m_ptLastTooltipLocation.X != e.Location.X)
            {
                TimeSpan ts;
                if(ucTimelineGrid1.GetTimeByLocation(e.Location, out ts))
                {
                    SetTooltipString(ts, ucTimelineGrid1);
                }

                // Recorded even when no time is found, so the same X is not tested again.
                m_ptLastTooltipLocation = e.Location;
            }
        }

        private void ucTimelineHeader1_MouseMove(object sender, MouseEventArgs e)
        {
            // 위치가 변했는지 판단
            if (m_ptLastTooltipLocation.X != e.Location.X)
            {
                TimeSpan ts;
                if (ucTimelineHeader1.GetTimeByLocation(e.Location, out ts))
                {
                    SetTooltipString(ts, ucTimelineHeader1);
                }

                m_ptLastTooltipLocation = e.Location;
            }
        }

        /// <summary>
        /// Only the hours, minutes and seconds components are shown, so any whole days in the
        /// TimeSpan are dropped.
        /// </summary>
        private void SetTooltipString(TimeSpan ts, Control ctrl)
        {
            string strTime = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
            ToolTipCtrl.SetToolTip(ctrl, strTime);
        }

        private void ucTimelineHeader1_MouseClick(object sender, MouseEventArgs e)
        {
            if(EnableFreeSelection)
            {
                return;
            }

            // The time mark moves on both header and grid before any handler runs.
            TimeSpan ts;
            if (ucTimelineHeader1.GetTimeByLocation(e.Location, out ts))
            {
                ucTimelineHeader1.ShowTimeMark(ts);
                ucTimelineGrid1.ShowTimeMark(ts);

                if (IsSynchronouse
                    && OnHeaderClick != null)
                {
                    OnHeaderClick.Invoke(this, -1, ts);
                }
            }
        }
        #endregion // end of private functions

        #region public functions

        /// <summary>
        /// Converts a row's grid-relative Y into this control's coordinates by adding the header
        /// height above the grid.
        /// </summary>
        public int GetRowLocationTop(int visibleindex)
        {
            Point pt = ucTimelineGrid1.GetRowLocation(visibleindex);

            pt.Y += ucTimelineHeader1.Height;

            return pt.Y;
        }

        public int GetRowHeight()
        {
            return ucTimelineGrid1.GetRowHeight();
        }

        private void hScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            HScrollGrid();
        }

        #endregion // end of public functions

        /// <summary>
        /// Applied through the setter, so the header mark and grid always follow the current field
        /// value.
        /// </summary>
        private void OnChangeSynchronouse()
        {
            ucTimelineHeader1.TimemarkVisiable = m_bSychronouse;
            ucTimelineGrid1.IsSynchronouse = m_bSychronouse;
        }

        private void OnChangeEnableFreeSelection()
        {
            ucTimelineGrid1.EnableFreeSelection = m_bEnableFreeSelection;
            ucTimelineHeader1.Enabled = !m_bEnableFreeSelection;
        }

        public TimeSpan GetCurrentHeaderTime()
        {
            return ucTimelineHeader1.CurrentMarkTime;
        }

        /// <summary>
        /// Moves the mark on both children without raising OnHeaderClick, unlike a user click on
        /// the header.
        /// </summary>
        public void SetCurrentHeaderTime(TimeSpan ts)
        {
            ucTimelineHeader1.ShowTimeMark(ts);
            ucTimelineGrid1.ShowTimeMark(ts);
        }

        public void SetCurrentGridTime(int row, TimeSpan ts)
        {
            ucTimelineGrid1.SetCurrentMark(row, ts);
        }

        /// <summary>
        /// Re-raised with this control as sender, so subscribers never see the inner grid.
        /// </summary>
        private void ucTimelineGrid1_OnGridClick(object sender, int row, TimeSpan ts)
        {
            if(OnGridClick != null)
            {
                OnGridClick.Invoke(this, row, ts);
            }
        }

        /// <summary>
        /// 현재 설정된 TimelineGrid의 선택 구간을 반환 합니다.
        /// </summary>
        public TimeSelection GetTimeSelection()
        {
            return ucTimelineGrid1.GetTimeSelection();
        }

        /// <summary>
        /// Forwards the grid's selected row and time range unchanged, with this control as sender.
        /// </summary>
        private void ucTimelineGrid1_OnTimelineSelected(object sender
                                                        , int startrow
                                                        , int endrow
                                                        , TimeSpan starttime
                                                        , TimeSpan endtime)
        {
            if(OnTimelineSelected != null)
            {
                OnTimelineSelected.Invoke(this, startrow, endrow, starttime, endtime);
            }
        }

        /// <summary>
        /// Delegates to the grid.
        /// </summary>
        public void ClearTimeSelection()
        {
            ucTimelineGrid1.ClearTimeSelection();
        }
    }
}
