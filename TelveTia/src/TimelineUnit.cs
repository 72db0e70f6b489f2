/*
 * Draws one row of time durations as green bars scaled to fit the control width. Two factors,
 * seconds per pixel and pixels per second, map between the x position and the time, and they are
 * recomputed whenever the data or the size changes. Paint stores each bar's rectangle in
 * DurationArea, and hit testing on mouse move and click uses those rectangles, so hits reflect the
 * last paint. A blue mark shows the current time and a red mark shows a temporary time. Clicking a
 * bar moves the red mark and raises OnGridClick with row 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelveTia
{
    public partial class TimelineUnit : UserControl
    {
        #region events 
        [Description("Grid 클릭 이벤트")]
        public event TimelineTable.TimelineEventHandler OnGridClick;
        #endregion // end of events

        #region private variables
        TimeDurationList m_lstTimeDuration = new TimeDurationList();

        /// <summary>
        /// These two factors are inverses of each other: 3600 total seconds over 360 pixels gives
        /// 10 seconds per pixel and 0.1 pixel per second.
        /// </summary>
        float m_paramWidthToTime;
        float m_paramTimeToWidth;
        Point m_ptLastMouseLocation;
        #endregion // end of private variables

        #region constructors
        public TimelineUnit()
        {
            InitializeComponent();

            picTempTimeMark.ToolTipWindow = picTimeMark.ToolTipWindow = this;
            picTempTimeMark.ToolTipShowAlways = picTimeMark.ToolTipShowAlways = false;
            picTempTimeMark.ToolTipUseFixedPosition = picTimeMark.ToolTipUseFixedPosition = true;
            picTempTimeMark.ToolTipFixedPosition = picTimeMark.ToolTipFixedPosition = new Point(10, 10);

            tpTime.ShowAlways = true;
            tpTime.AutoPopDelay = 5000;
            tpTime.InitialDelay = 1000;
            tpTime.ReshowDelay = 500;
        }
        #endregion // end of constructors

        #region public functions
        public void SetData(TimeDurationList list)
        {
            m_lstTimeDuration = list;
            CalcTimeParams();
            this.Invalidate();
        }

        public void AddTimeDuration(TimeDuration item)
        {
            m_lstTimeDuration.Add(item);
            CalcTimeParams();
            this.Invalidate();
        }

        public void ClearTimeDuration()
        {
            m_lstTimeDuration.Clear();
            CalcTimeParams();
            this.Invalidate();
        }

        private void CalcTimeParams()
        {
            m_paramWidthToTime = ((float)m_lstTimeDuration.GetTotalSeconds() / this.Width);
            m_paramTimeToWidth = (this.Width / (float)m_lstTimeDuration.GetTotalSeconds());
        }

        /// <summary>
        /// Each bar starts at (item start - list start) × pixels per second and is duration ×
        /// pixels per second wide. With a list start of 100 s, an item start of 460 s, a 2 s
        /// duration and 0.1 px/s, the bar would be at x 36 with width 0.2. Because that is under 1
        /// pixel, it becomes x 35.5 with width 1, centered on the same point. Vertically the bar
        /// runs from Height/6 for two thirds of the height; a height of 32 gives a top of 5 and a
        /// height of 21.
        /// </summary>
        private void TimelineUnit_Paint(object sender, PaintEventArgs e)
        {
            for (int i = 0; i < m_lstTimeDuration.Count; i++)
            {
                float ptStart = ((float)(m_lstTimeDuration[i].GetStartSeconds() - m_lstTimeDuration.GetStartSeconds()) * m_paramTimeToWidth);
                float ptEnd = ((float)(m_lstTimeDuration[i].GetDuration()) * m_paramTimeToWidth);
                if (ptEnd < 1)
                {
                    ptStart -= 0.5f;
                    ptEnd = 1f;
                }
                // Stored on the item so HitTestForData can match the mouse against the drawn bar.
                m_lstTimeDuration[i].DurationArea = new RectangleF(ptStart, (this.Height/6), ptEnd, this.Height*2/3);
                e.Graphics.FillRectangle(new SolidBrush(Color.Green), m_lstTimeDuration[i].DurationArea);
            }
        }
        #endregion // end of public functions

        #region private event functions
        private void TimelineUnit_Resize(object sender, EventArgs e)
        {
            CalcTimeParams();
            // Keeps both marks as tall as the row.
            picTimeMark.Height = picTempTimeMark.Height = this.Height;
            this.Invalidate();
        }
        #endregion // end of private functions

        #region timemark
        /// <summary>
        /// Stores the time in the list, then positions and labels the blue mark, marshalling onto
        /// the UI thread through Invoke when the call comes from another thread.
        /// </summary>
        public void SetCurrentMark(TimeSpan time)
        {
            m_lstTimeDuration.CurrentMark = time;

            if(picTimeMark.InvokeRequired)
            {
                picTimeMark.Invoke( (Action)(() =>
                    {
                        picTimeMark.Location = new System.Drawing.Point(GetLocationXByTime(time), 0);
                        picTimeMark.Visible = true;
                        picTimeMark.ToolTipText = string.Format("{0:00}:{1:00}:{2:00}", m_lstTimeDuration.CurrentMark.Hours, m_lstTimeDuration.CurrentMark.Minutes, m_lstTimeDuration.CurrentMark.Seconds);
                    }));
            }
            else
            {
                picTimeMark.Location = new System.Drawing.Point(GetLocationXByTime(time), 0);
                picTimeMark.Visible = true;
                picTimeMark.ToolTipText = string.Format("{0:00}:{1:00}:{2:00}", m_lstTimeDuration.CurrentMark.Hours, m_lstTimeDuration.CurrentMark.Minutes, m_lstTimeDuration.CurrentMark.Seconds);

           }
            
        }

        public bool GetTimeByLocationX(int x, out TimeSpan ts)
        {
            // Rounds to whole seconds and then adds the list's start, with any fractional start
            // truncated. At 10 s/px, x 36 gives 360 s, plus a start of 100 gives 460 s. The method
            // always returns true.
            int sec = (int)Math.Round(x * m_paramWidthToTime);
            
            ts = new TimeSpan(0, 0, (sec + (int)m_lstTimeDuration.GetStartSeconds()));

            return true;
        }

        public int GetLocationXByTime(TimeSpan ts)
        {
            // Inverse of GetTimeByLocationX: 460 s with a start of 100 s at 0.1 px/s gives x 36.
            return (int)Math.Round((ts.TotalSeconds - (int)m_lstTimeDuration.GetStartSeconds()) * m_paramTimeToWidth);
        }

        /// <summary>
        /// Shows a tooltip only while the cursor is over a bar; elsewhere the cursor is reset to an
        /// arrow, and HitTestForData sets the hand cursor on a hit.
        /// </summary>
        private void TimelineUnit_MouseMove(object sender, MouseEventArgs e)
        {
            if(!m_ptLastMouseLocation.Equals(e.Location))
            {
                TimeDuration td;

                if (!HitTestForData(e.Location, out td))
                {
                    this.Cursor = Cursors.Arrow;
                }
                else
                {
                    TimeSpan ts;
                    if (GetTimeByLocationX(e.Location.X, out ts))
                    {
                        System.Console.WriteLine("TimelineUnit_MouseMove : {0}", ts);

                        string strTime = string.Format("{0:00}:{1:00}:{2:00}", ts.Hours, ts.Minutes, ts.Seconds);
                        tpTime.SetToolTip(this, strTime);
                    }
                }

                m_ptLastMouseLocation = e.Location;
            }
        }

        /// <summary>
        /// The first bar in list order whose rectangle contains the point wins; on a miss, an empty
        /// TimeDuration is returned with false.
        /// </summary>
        private bool HitTestForData(System.Drawing.Point pt, out TimeDuration td)
        {
            for(int i=0; i<m_lstTimeDuration.Count; i++)
            {
                if(m_lstTimeDuration[i].DurationArea.Contains(pt))
                {
                    td = m_lstTimeDuration[i];
                    this.Cursor = Cursors.Hand;
                    return true;
                }
            }

            td = new TimeDuration();
            return false;
        }

        private void TimelineUnit_MouseClick(object sender, MouseEventArgs e)
        {
            TimeDuration td;
            if (!HitTestForData(e.Location, out td))
            {
                return;
            }

            TimeSpan ts;
            GetTimeByLocationX(e.Location.X, out ts);
            // Rounding can put the time just outside the clicked bar, so such times snap to the
            // bar's start.
            if(ts < td.StartTime 
                || ts > td.EndTime)
            {
                ts = td.StartTime;
            }
            SetCurrentTempMark(ts, false, out _);

            if (OnGridClick != null)
            {
                OnGridClick.Invoke(this, 0, ts);
            }
        }
        #endregion // end of timemark

        #region tempmark
        /// <summary>
        /// Places the red mark at the time's x through ShowWithTimeout with 5, reports the same
        /// time back in tsRealSet, and returns true.
        /// </summary>
        public bool SetCurrentTempMark(TimeSpan time, bool adjust, out TimeSpan tsRealSet)
        {
            tsRealSet = time;

            picTempTimeMark.ShowWithTimeout(new Point(GetLocationXByTime(tsRealSet), 0), 5);

            return true;
        }
        #endregion // end of tempmark
    }
}
