/*
 * Draws a day-long timeline as a grid of fixed-height rows and lets the user point at times on it.
 * Each row's TimeDurationList is kept in a dictionary keyed by row and painted as thin bars,
 * placed by two pixel/second factors that are recomputed whenever the width changes. In
 * synchronous mode one vertical bar marks a single time across all rows. Otherwise each row has
 * its own mark and a short-lived temporary mark, and clicks on bars raise OnGridClick. With free
 * selection on, mouse down, move and up drag out a time range, optionally over several rows, and
 * report it through OnTimelineSelected.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace TelveTia
{
    /// <summary>
    /// Rows are addressed two ways: absolute row numbers key the data and mark dictionaries and are
    /// passed to events, while visible indices (absolute row minus FirstVisibleRow) set pixel
    /// positions as index * constRowheight. Mixing the two up puts marks and bars on the wrong line
    /// once the grid is scrolled.
    /// </summary>
    public class TimelineGrid : UserControl
    {        
        private const int constRowheight = 30;
        private const int constDataThickness = 8;
        /// <summary>
        /// Seconds per pixel, 86400 / Width; the reverse factor below is pixels per second. At a
        /// width of 864, one pixel is 100 seconds and 12:00:00 falls at x = 432.
        /// </summary>
        private float m_paramWidthToTime;
        private float m_paramTimeToWidth;
        private int m_nOldWidth;
        private int m_nFirstVisibleRow;
        /// <summary>
        /// The time of the synchronous position bar, kept so ShowTimeMark() can place the bar again
        /// after a resize.
        /// </summary>
        private TimeSpan m_tsCurrentMark;
        Pen blackPen = new Pen(Color.Black);
        Pen grayPen = new Pen(Color.LightGray);
        Pen grayDotPen = new Pen(Color.LightGray);
        /// <summary>
        /// The 8-pixel bar is drawn inside a 30-pixel row, centred on the row's middle line at y =
        /// 30 * index + 15.
        /// </summary>
        Pen redPen = new Pen(Color.Red, 5);
        SolidBrush grayBrush = new SolidBrush(Color.LightGray);
        SolidBrush blackBrush = new SolidBrush(Color.Black);
        SolidBrush blueBrush = new SolidBrush(Color.CornflowerBlue);
        Color clrTimeMark = Color.Navy;
        private int m_nRows = 4;
        private int m_nVisibleRows = 4;
        /// <summary>
        /// Last pointer position seen in non-synchronous mode, so the hit test runs only when the
        /// pointer has really moved.
        /// </summary>
        private Point m_ptLastMouseLocation;
        private bool m_bEnableFreeSelection;
        /// <summary>
        /// True only between a MouseDown inside the valid area and the next MouseUp while free
        /// selection is on.
        /// </summary>
        private bool m_bDragging;
        /// <summary>
        /// Row data keyed by absolute row; a row without an entry is drawn empty and is skipped by
        /// hit tests and mark updates.
        /// </summary>
        Dictionary <int, TimeDurationList> m_dicRowData = new Dictionary<int, TimeDurationList> ();
        /// <summary>
        /// Per-row current marks and temporary marks; only rows 0 to 15 get entries (see the
        /// constructor), so lookups for higher rows return null and those rows show no mark.
        /// </summary>
        Dictionary<int, PictureBoxWithToolTip> m_dicRowMark = new Dictionary<int, PictureBoxWithToolTip>();
        Dictionary<int, PictureBoxWithToolTip> m_dicRowTempMark = new Dictionary<int, PictureBoxWithToolTip>();
        /// <summary>
        /// Bar colour per TimeDuration.DataType, indexed directly by the type value; types outside
        /// 0 to 9 fall back to green in GetDataTypeBrush.
        /// </summary>
        Color[] m_clrDataTypeColor = new Color[10];
        private bool m_bSychronouse = true;
        /// <summary>
        /// Holds the raw drag state, whose rows are visible indices and whose start and end may be
        /// in either order; GetTimeSelection returns a normalised copy.
        /// </summary>
        TimeSelection m_tsTimeSelection = new TimeSelection();
        private System.ComponentModel.IContainer components = null;
        private PictureBox picPosition;
        /// <summary>
        /// When false, dragging only moves the end time, so the selection stays on the row where
        /// the drag began.
        /// </summary>
        public bool EnabledSelectMutipleRows { get; set; }

        /// <summary>
        /// Raised with the absolute row and the time chosen, both on a click on a bar and when
        /// ShowTimeMark(TimeSpan) moves the per-row marks.
        /// </summary>
        public event TimelineTable.TimelineEventHandler OnGridClick;

        public event TimelineTable.TimelineRangeEventHandler OnTimelineSelected;
        public TimelineGrid()
        {
            // InitializeComponent must run first because it creates picPosition, and it also sets
            // the initial size of 354 x 198 that the factors below are computed from.
            InitializeComponent();
            grayDotPen.DashStyle = DashStyle.Dash;
            picPosition.Width = 2;
            m_nOldWidth = Width;
            // With the initial width of 354, one pixel is about 244 seconds; SizeChanged
            // recomputes both factors for the real width.
            m_paramWidthToTime = (24 * 60 * 60) / (float)this.Width;
            m_paramTimeToWidth = (float)this.Width / (24 * 60 * 60);
            picPosition.BackColor = clrTimeMark;
            picPosition.Height = m_nRows * constRowheight;
            // Every type starts as light green, and then types 1 and 2 are given red and blue.
            for (int i = 0; i < m_clrDataTypeColor.Length; i++)
            {
                m_clrDataTypeColor[i] = new Color();
                m_clrDataTypeColor[i] = Color.LightGreen;
            }            
            SetDataTypeColor(1, Color.Red);
            SetDataTypeColor(2, Color.Blue);

            // Creates 16 permanent and 16 temporary marks up front; rows beyond 15 never receive
            // one.
            CreateTimeMarks(16);
            // Double buffering makes the Refresh calls on scrolling, resizing and dragging paint
            // without flicker.
            this.DoubleBuffered = true;
        }

        public int RowCount
        {
            get
            {
                return m_nRows;
            }
            // No range check here; OnChangeRowCount pulls FirstVisibleRow back so the last rows
            // fill the window, then repaints.
            set
            {
                m_nRows = value;
                OnChangeRowCount();
            }
        }

        public int VisibleRowCount
        {
            get
            {
                return m_nVisibleRows;
            }
            // OnChangeVisibleRowCount resets scrolling to row 0 when every row now fits, and
            // resizes the position bar.
            set
            {
                m_nVisibleRows = value;
                OnChangeVisibleRowCount();
            }
        }

        public int FirstVisibleRow
        {
            get
            {
                return m_nFirstVisibleRow;
            }
            // Clamps the value into 0 to RowCount-1, so with 10 rows a value of 15 becomes 9 and
            // -3 becomes 0. With no rows the value is ignored, and the repaint runs only when the
            // row actually changes.
            set
            {
                int newRow = 0;
                if (m_nRows > 0)
                {
                    if (value < 0)
                    {
                        newRow = 0;
                    }
                    else if (value >= m_nRows)
                    {
                        newRow = m_nRows - 1;
                    }
                    else
                    {
                        newRow = value;
                    }

                    if (newRow != m_nFirstVisibleRow)
                    {
                        m_nFirstVisibleRow = newRow;
                        OnChangeFirstVisibleRow();
                    }
                }
            }
        }

        /// <summary>
        /// Each mark is a 2-pixel column (the temporary one 1 pixel) one row high, hidden until a
        /// time is set. Both kinds are added as child controls so they sit above the painted grid,
        /// and are stored under the loop index as the row key.
        /// </summary>
        private void CreateTimeMarks(int count)
        {
            for (int i = 0; i < count; i++)
            {
                PictureBoxWithToolTip picMark = new PictureBoxWithToolTip();
                picMark.Width = 2;
                picMark.Height = constRowheight;
                picMark.BackColor = clrTimeMark;
                picMark.Visible = false;
                picMark.Name = $"mark{i}";
                picMark.ToolTipShowAlways = false;
                picMark.ToolTipUseFixedPosition = true;
                // Tooltips are shown at a fixed offset inside this control rather than following
                // the pointer.
                picMark.ToolTipFixedPosition = new Point(10, 10);
                picMark.ToolTipWindow = this;
                picMark.Location = new Point(0, i * constRowheight);
                this.Controls.Add(picMark);
                m_dicRowMark.Add(i, picMark);

                PictureBoxWithToolTip picTempMark = new PictureBoxWithToolTip();
                picTempMark.Width = 1;
                picTempMark.Height = constRowheight;
                picTempMark.BackColor = Color.IndianRed;
                picTempMark.Visible = false;
                picTempMark.Name = $"tempmark{i}";
                picTempMark.ToolTipShowAlways = false;
                picTempMark.ToolTipUseFixedPosition = true;
                picTempMark.ToolTipFixedPosition = new Point(10, 10);
                picTempMark.ToolTipWindow = this;
                picTempMark.Location = new Point(0, i * constRowheight);
                this.Controls.Add(picTempMark);
                m_dicRowTempMark.Add(i, picTempMark);
            }
            Console.WriteLine("Timemark Count = {0}", m_dicRowMark.Count);
        }

        /// <summary>
        /// Returns null for rows that have no mark, which every caller checks before using the
        /// result.
        /// </summary>
        private PictureBoxWithToolTip GetTimeMark(int row)
        {
            PictureBoxWithToolTip mark;
            if (m_dicRowMark.TryGetValue(row, out mark))
            {
                return mark;
            }
            return null;
        }

        private PictureBoxWithToolTip GetTempTimeMark(int row)
        {
            PictureBoxWithToolTip mark;
            if (m_dicRowTempMark.TryGetValue(row, out mark))
            {
                return mark;
            }
            return null;
        }

        private void ucTimelineGrid_Paint(object sender, PaintEventArgs e)
        {
            DrawGrid(e.Graphics);
        }

        /// <summary>
        /// Paints in layers: first the drag selection, then the grid lines over it, then each
        /// visible row's data bars. Each bar's rectangle is saved in DurationArea so HitTestForData
        /// can later find what was clicked.
        /// </summary>
        private void DrawGrid(Graphics g)
        {
            // 96 columns across the width, so each column is 900 seconds (15 minutes) and every
            // fourth line falls on an hour; at width 864 a column is 9 pixels.
            float columnWidth = Width / (96.0F);

            int visibleRows = Math.Min(m_nVisibleRows, m_nRows);

            if (EnableFreeSelection)
            {
                if (m_tsTimeSelection.IsSelected())
                {
                    TimeDuration selectTime = m_tsTimeSelection.GetSelectTime();

                    int startLocationX = GetLocationXByTime(selectTime.StartTime);
                    int endLocationX = GetLocationXByTime(selectTime.EndTime);
                    int startRow = m_tsTimeSelection.GetStartRow();
                    int endRow = m_tsTimeSelection.GetEndRow();

                    // Selection rows are visible indices, so y is the upper row * 30 and the
                    // height covers both end rows. Dragging from row 2 up to row 1 gives y = 30
                    // and height = 60.
                    Rectangle rect = new Rectangle(Math.Min(startLocationX, endLocationX), Math.Min(startRow, endRow) * constRowheight, Math.Abs(endLocationX - startLocationX), (Math.Abs(endRow - startRow) + 1) * constRowheight);
                    g.FillRectangle(blueBrush, rect);
                }
            }

            for (int i = 0; i < 96; i++)
            {
                // Hour lines are solid and quarter-hour lines dashed; the hour line at x = 0 is
                // skipped because it lies on the left edge.
                if (i % 4 == 0)
                {
                    if (i > 0)
                        g.DrawLine(grayPen, columnWidth * i, 0.0F, columnWidth * i, visibleRows * constRowheight);
                }
                else
                {
                    g.DrawLine(grayDotPen, columnWidth * i, 0.0F, columnWidth * i, visibleRows * constRowheight);
                }

            }
            // Rows are walked by visible index j while the data is fetched for j +
            // FirstVisibleRow, so the bars scroll with the window.
            for (int j = 0; j < GetCurrentVisibleRowCount(); j++)
            {
                g.DrawLine(grayPen, 0, (constRowheight * (j + 1)), this.Width, (constRowheight * (j + 1)));
                TimeDurationList data = GetRowData(j + FirstVisibleRow);
                if (data != null)
                {
                    float startlocation;
                    float width;
                    for (int i = 0; i < data.Count; i++)
                    {
                        startlocation = (float)(data[i].GetStartSeconds() * m_paramTimeToWidth);
                        // refine
                        width = (float)(data[i].GetDuration() * m_paramTimeToWidth);
                        // Very short segments would vanish under 1 pixel, so they are widened to 1
                        // pixel centred on their start. At width 864, a 50-second clip at 01:00:00
                        // gives x = 36 and width 0.5, which becomes x = 35.5 and width 1.
                        if (width < 1.0F)
                        {
                            startlocation -= 0.5F;
                            width = 1.0F;
                        }

                        // The top is 30 * j + 15 - 4 = 30 * j + 11, so the 8-pixel bar is centred
                        // vertically in its row.
                        data[i].DurationArea = new RectangleF(startlocation, constRowheight * j + 15 - constDataThickness / 2, width, constDataThickness);
                        g.FillRectangle(GetDataTypeBrush(data[i].DataType), data[i].DurationArea);
                    }
                }
            }
        }

        private void ucTimelineGrid_SizeChanged(object sender, EventArgs e)
        {
            // These two factors convert between pixels and seconds across the 86,400 seconds of a
            // day; at a width of 864 one pixel is 100 seconds. The mouse and mark methods rely on
            // them being up to date, and they are set here and in the constructor.
            m_paramWidthToTime = (24 * 60 * 60) / (float)this.Width;
            m_paramTimeToWidth = (float)this.Width / (24 * 60 * 60);


            // In synchronous mode the shared bar is placed again from the stored time; otherwise
            // every visible row's mark is moved to its row's current time.
            if (IsSynchronouse)
            {
                if (picPosition.Visible)
                {
                    ShowTimeMark();
                }
            }
            else
            {
                ArrangeCurrentMarks();
            }

            Refresh();

            m_nOldWidth = Width;
        }

        /// <summary>
        /// Fails and returns zero time outside the rectangle covering all rows, including rows
        /// scrolled out of view. Inside it, x is scaled to whole seconds, so x = 432 at width 864
        /// gives 43200 s, which is 12:00:00.
        /// </summary>
        public bool GetTimeByLocation(Point pt, out TimeSpan ts)
        {
            if (!CheckValidArea(pt))
            {
                ts = new TimeSpan(0, 0, 0);
                return false;
            }
            int nSecond = (int)Math.Round(pt.X * m_paramWidthToTime);
            ts = new TimeSpan(0, 0, nSecond);
            return true;
        }

        /// <summary>
        /// Has no bounds check and always returns true; a negative x gives a negative span.
        /// </summary>
        public bool GetTimeByLocationX(int x, out TimeSpan ts)
        {
            int nSecond = (int)Math.Round(x * m_paramWidthToTime);
            ts = new TimeSpan(0, 0, nSecond);
            return true;
        }

        public Point GetLocationByTime(int row, TimeSpan ts)
        {
            // The y value is the row times the row height, so row should be a visible index for
            // the point to land on screen.
            return new Point((int)Math.Round(ts.TotalSeconds * m_paramTimeToWidth), row * constRowheight);
        }
        public int GetLocationXByTime(TimeSpan ts)
        {
            return (int)Math.Round(ts.TotalSeconds * m_paramTimeToWidth);
        }

        private bool CheckValidArea(Point pt)
        {
            Rectangle recValid = new Rectangle(0, 0, this.Width, m_nRows * constRowheight);

            if (recValid.Contains(pt))
                return true;

            return false;
        }

        /// <summary>
        /// Ignored in non-synchronous mode. A negative position shows the bar but leaves both its
        /// location and the stored time as they were.
        /// </summary>
        public void ShowTimeMark(int position)
        {
            if (!m_bSychronouse)
                return;

            picPosition.Show();
            if (position >= 0)
            {
                picPosition.Location = new Point(position, 0);
                GetTimeByLocationX(position, out m_tsCurrentMark);
            }
        }
        /// <summary>
        /// In synchronous mode this moves the shared bar. Otherwise every row that has data gets
        /// its temporary mark moved to the nearest time covered by that row's segments, and
        /// OnGridClick reports that adjusted time for each such row.
        /// </summary>
        public void ShowTimeMark(TimeSpan ts)
        {
            if (m_bSychronouse)
            {
                picPosition.Show();
                int position = (int)Math.Round(ts.TotalSeconds * m_paramTimeToWidth);
                picPosition.Location = new Point(position, 0);

                m_tsCurrentMark = ts;
            }
            else
            {
                for (int i = 0; i < RowCount; i++)
                {
                    TimeSpan tsRealSet;
                    if (GetRowData(i) == null)
                        continue;

                    // In this branch SetCurrentTempMark returns true for every row, so an event is
                    // raised for each row with data.
                    if (SetCurrentTempMark(i, ts, true, out tsRealSet))
                    {
                        if (OnGridClick != null)
                        {
                            OnGridClick(this, i, tsRealSet);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Places the bar again at the stored time, which the resize handler needs once the pixel
        /// factors have changed.
        /// </summary>
        public void ShowTimeMark()
        {
            ShowTimeMark(m_tsCurrentMark);
        }

        public void HideTimeMark()
        {
            picPosition.Hide();
        }

        /// <summary>
        /// Adjust FirstVisibleRow to satisfy VisibleRow count.
        /// </summary>
        private void OnChangeRowCount()
        {
            // When too few rows remain below the first visible one, the window is pulled back so
            // it ends on the last row. For example, 10 rows, 4 visible and first 8 gives 2 < 4, so
            // first becomes 6. With 3 rows and 4 visible it would be -1 and is clamped to 0 below.
            if (m_nRows - m_nFirstVisibleRow < m_nVisibleRows)
            {
                m_nFirstVisibleRow = m_nRows - m_nVisibleRows;
            }

            if (m_nFirstVisibleRow < 0)
                m_nFirstVisibleRow = 0;

            picPosition.Height = Math.Min(m_nRows, m_nVisibleRows) * constRowheight;

            // The row count may be set from another thread, so the repaint is sent to the UI
            // thread when needed.
            if(InvokeRequired)
            {
                Invoke(new Action(() => {
                    Refresh();
                }));
            }
            else
            {
                Refresh();
            }
        }
        private void OnChangeVisibleRowCount()
        {
            if (m_nVisibleRows >= m_nRows)
                m_nFirstVisibleRow = 0;
            picPosition.Height = Math.Min(m_nRows, m_nVisibleRows) * constRowheight;
            Refresh();
        }
        /// <summary>
        /// Temporary marks are hidden after scrolling; the loop passes visible indices 0 to count-1
        /// as the keys to GetTempTimeMark.
        /// </summary>
        private void OnChangeFirstVisibleRow()
        {
            Refresh();

            // Hide Temp Mark.
            for (int i = 0; i < GetCurrentVisibleRowCount(); i++)
            {
                PictureBoxWithToolTip picTempMark = GetTempTimeMark(i);
                if (picTempMark != null)
                {
                    picTempMark.Hide();
                }
            }
        }

        public bool IsNeedScroll()
        {
            if (m_nRows > m_nVisibleRows)
                return true;

            return false;
        }

        public int GetRowHeight()
        {
            return constRowheight;
        }

        public Point GetRowLocation(int visibleindex)
        {
            return new Point(0, visibleindex * constRowheight);
        }

        /// <summary>
        /// With 10 rows, 4 visible and first row 8, this gives 2, because only rows 8 and 9 remain.
        /// </summary>
        public int GetCurrentVisibleRowCount()
        {
            return Math.Min(m_nVisibleRows, m_nRows - m_nFirstVisibleRow);
        }

        /// <summary>
        /// Get Row Index in Visible
        /// </summary>
        /// <param name="row"></param>
        /// <returns></returns>
        public int GetVisibleRowIndex(int row)
        {
            // The window here is m_nVisibleRows wide from the first row, and -1 means the row is
            // off screen; callers treat a negative index as "don't place a mark".
            if (row < m_nFirstVisibleRow || row >= m_nFirstVisibleRow + m_nVisibleRows)
                return -1;

            return row - m_nFirstVisibleRow;
        }

        /// <summary>
        /// Hides the permanent marks of every row and drops all data; temporary marks are left as
        /// they are.
        /// </summary>
        public void ClearRowData()
        {
            for (int row = 0; row < m_nRows; row++)
            {
                PictureBoxWithToolTip picMark;
                if (m_dicRowMark.TryGetValue(row, out picMark))
                {
                    picMark.Visible = false;
                }
            }

            m_dicRowData.Clear();

            Refresh();
        }

        
        /// <summary>
        /// Marshals the call onto the UI thread, because SetRowData touches child controls and
        /// repaints.
        /// </summary>
        public void SetRowDataWithInvokeSafe(int row, TimeDurationList data)
        {
            if(this.InvokeRequired)
            {
                Invoke(new Action(() =>
                {
                    SetRowData(row, data);
                }));
            }
            else
            {
                SetRowData(row, data);
            }
        }
        /// <summary>
        /// Any existing entry is removed with its mark hidden, then the new data is stored and its
        /// mark is shown at data.CurrentMark. In synchronous mode SetCurrentMark returns at once,
        /// so the mark stays hidden; passing null just clears the row.
        /// </summary>
        public void SetRowData(int row, TimeDurationList data)
        {
            PictureBox picMark = GetTimeMark(row);
            if (m_dicRowData.ContainsKey(row))
            {
                GetRowData(row);
                if (picMark != null)
                {
                    picMark.Visible = false;
                }
                m_dicRowData.Remove(row);
            }

            if (data != null)
            {
                m_dicRowData.Add(row, data);
                SetCurrentMark(row, data.CurrentMark);
            }
            else
            {
                if (picMark != null)
                {
                    picMark.Visible = false;
                }
            }
            Refresh();
        }
        
        public TimeDurationList GetRowData(int row)
        {
            TimeDurationList data;
            if (m_dicRowData.TryGetValue(row, out data))
            {
                return data;
            }

            return null;
        }
        

        private void ucTimelineGrid_MouseMove(object sender, MouseEventArgs e)
        {
            if(EnableFreeSelection)
            {
                if(m_bDragging)
                {
                    TimeSpan ts;
                    GetTimeByLocationX(e.Location.X, out ts);
                    // Because || short-circuits, SetEndRow is reached only when SetEndTime returns
                    // false. Either call returning true triggers a repaint.
                    if(EnabledSelectMutipleRows)
                    {
                        if (m_tsTimeSelection.SetEndTime(ts) || m_tsTimeSelection.SetEndRow(HitTestForRow(e.Location)))
                        {
                            Invalidate();
                        }
                    }
                    else
                    {
                        if(m_tsTimeSelection.SetEndTime(ts))
                        {
                            Invalidate();
                        }
                    }
                }
                else
                {
                    // Outside a drag, the cursor shows whether a press here would start a
                    // selection.
                    if(IsVaidArea(e.Location))
                        this.Cursor = Cursors.Cross;
                    else
                        this.Cursor = Cursors.Default;
                }
                return;
            }
            else if (!IsSynchronouse && !m_ptLastMouseLocation.Equals(e.Location))
            {
                TimeDuration td;
                // HitTestForData switches the cursor to a hand on a hit, so only a miss needs to
                // reset it.
                if (HitTestForData(e.Location, out td) < 0)
                {
                    this.Cursor = Cursors.Arrow;
                }
                m_ptLastMouseLocation = e.Location;
            }
        }

        /// <summary>
        /// Switches between the shared bar and the per-row marks. A visible row's mark is shown
        /// only in non-synchronous mode and only when the row has data; marks of rows scrolled out
        /// of view are left as they are.
        /// </summary>
        private void OnChangeSynchronouse()
        {
            picPosition.Visible = m_bSychronouse;

            for (int i = 0; i < GetCurrentVisibleRowCount(); i++)
            {
                TimeDurationList data = GetRowData(i + FirstVisibleRow);
                PictureBoxWithToolTip picMark;
                if (m_dicRowMark.TryGetValue(i + FirstVisibleRow, out picMark))
                {
                    if (data != null)
                    {
                        picMark.Visible = !m_bSychronouse;
                    }
                    else
                    {
                        picMark.Visible = false;
                    }
                }
            }
        }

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

        /// <summary>
        /// Turning free selection off also clears any selection, so a stale rectangle is no longer
        /// painted.
        /// </summary>
        private void OnChangeEnableFreeSelection()
        {
            if (m_bEnableFreeSelection)
            {
                Cursor = Cursors.Cross;
            }
            else
            {
                Cursor = Cursors.Arrow;
                ClearTimeSelection();
            }
        }

        private void ucTimelineGrid_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        private void ucTimelineGrid_ControlRemoved(object sender, ControlEventArgs e)
        {
            Console.WriteLine(e.Control.Name);
        }

        /// <summary>
        /// Clicks do nothing in free-selection or synchronous mode. A click on a bar moves that
        /// row's temporary mark and reports the clicked time, snapped to the segment start when
        /// rounding lands outside the segment.
        /// </summary>
        private void ucTimelineGrid_MouseClick(object sender, MouseEventArgs e)
        {
            if (EnableFreeSelection)
                return;

            if (!IsSynchronouse)
            {
                TimeDuration td;
                int row = HitTestForData(e.Location, out td);
                if (row < 0)
                    return;

                TimeSpan ts;
                GetTimeByLocation(e.Location, out ts);

                if (ts < td.StartTime || ts > td.EndTime)
                    ts = td.StartTime;

                // HitTestForData returns a visible index, so FirstVisibleRow is added to get the
                // absolute row used as the mark key and in the event.
                SetCurrentTempMark(row + FirstVisibleRow, ts, false, out _);
                if(OnGridClick != null)
                {
                    OnGridClick(this, row + FirstVisibleRow, ts);
                }
            }
        }

        /// <summary>
        /// Checks the bar rectangles saved by the last paint, row by row and then segment by
        /// segment, and returns the first hit as a visible index, or -1 with an empty TimeDuration.
        /// On a hit it also sets the hand cursor.
        /// </summary>
        private int HitTestForData(Point pt, out TimeDuration td)
        {
            for (int i = 0; i < GetCurrentVisibleRowCount(); i++)
            {
                TimeDurationList data = GetRowData(i + FirstVisibleRow);
                if (data == null)
                    continue;

                for (int j = 0; j < data.Count; j++)
                {
                    if (data[j].DurationArea.Contains(pt))
                    {
                        td = data[j];
                        Cursor = Cursors.Hand;
                        return i;
                    }
                }
            }
            td = new TimeDuration();
            return -1;
        }

        /// <summary>
        /// Points above the grid clamp to row 0 and points below it clamp to the last visible
        /// index. With no visible rows the result is -1, which GetTimeSelection treats as "no
        /// selection".
        /// </summary>
        private int HitTestForRow(Point pt)
        {
            if (pt.Y < 0)
                return 0;

            if (pt.Y >= GetCurrentVisibleRowCount() * constRowheight)
                return GetCurrentVisibleRowCount() - 1;
            
            for (int i = 0; i < GetCurrentVisibleRowCount(); ++i)
            {
                if(pt.Y >= i * constRowheight && pt.Y < (i+1)* constRowheight)
                {
                    return i;
                }
            }


            return -1;
        }

        /// <summary>
        /// Moves the mark to the row's stored time without changing its visibility. For a row
        /// outside the window the visible index is -1, which puts the mark at y = -30, above the
        /// control.
        /// </summary>
        private void SetCurrentMark(int row)
        {
            if (IsSynchronouse)
                return;

            TimeDurationList data = GetRowData(row);
            if(data != null)
            {
                PictureBoxWithToolTip picMark = GetTimeMark(row);
                int nVisibleIndex = GetVisibleRowIndex(row);
                if (row >= 0 && picMark != null)
                {
                    picMark.Location = GetLocationByTime(nVisibleIndex, data.CurrentMark);
                    picMark.ToolTipText = $"{data.CurrentMark.Hours:00}:{data.CurrentMark.Minutes:00}:{data.CurrentMark.Seconds:00}";
                }
            }
        }

        /// <summary>
        /// Stores the time as the row's current mark and shows the mark there. The control updates
        /// are marshalled onto the mark's UI thread when needed, and the tooltip reads as HH:MM:SS,
        /// so 1 h 2 min 3 s shows "01:02:03".
        /// </summary>
        public void SetCurrentMark(int row, TimeSpan time)
        {
            if (IsSynchronouse)
                return;

            TimeDurationList data = GetRowData(row);
            if (data != null)
            {
                data.CurrentMark = time;
                PictureBoxWithToolTip mark = GetTimeMark(row);
                int vrow = GetVisibleRowIndex(row);
                if (row >= 0 && mark != null)
                {
                    if(mark.InvokeRequired)
                    {
                        mark.Invoke(new Action(() =>
                        {
                            mark.Location = GetLocationByTime(vrow, time);
                            mark.Visible = true;
                            mark.ToolTipText = $"{data.CurrentMark.Hours:00}:{data.CurrentMark.Minutes:00}:{data.CurrentMark.Seconds:00}";
                        }));
                    }
                    else
                    {
                        mark.Location = GetLocationByTime(vrow, time);
                        mark.Visible = true;
                        mark.ToolTipText = $"{data.CurrentMark.Hours:00}:{data.CurrentMark.Minutes:00}:{data.CurrentMark.Seconds:00}";
                    }
                }
            }

        }

        /// <summary>
        /// Set Mark for Non-Synchronouse Mode.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="time"></param>
        /// <param name="adjust"> Move the given time to a time that has surveillance video.</param>
        /// <param name="tsRealSet"></param>
        public bool SetCurrentTempMark(int row, TimeSpan time, bool adjust, out TimeSpan tsRealSet)
        {
            // The requested time is the result unless adjustment finds a better one. In
            // non-synchronous mode the method returns true even when the row has no data.
            tsRealSet = time;

            if (IsSynchronouse)
                return false;

            TimeDurationList data = GetRowData(row);
            if (data != null)
            {
                // Adjust Seek Time.
                if (adjust)
                {
                    TimeSpan tsAdjusted;
                    // When adjustment fails (no segments in the row), the requested time is kept
                    // as it is.
                    if(GetAvaiableSeekTimeByTimeSpan(row, time.Hours, time.Minutes, time.Seconds, out tsAdjusted))
                    {
                        tsRealSet = tsAdjusted;
                    }
                }

                data.CurrentMark = tsRealSet;

                PictureBoxWithToolTip picTempMark = GetTempTimeMark(row);

                int vrow = GetVisibleRowIndex(row);
                if (vrow >= 0 && picTempMark != null)
                {
                    // The temporary mark is shown only when the row is inside the visible window.
                    picTempMark.ShowWithTimeout(GetLocationByTime(vrow, tsRealSet), 5);
                }
            }

            return true;
        }

        /// <summary>
        /// Returns false in synchronous mode or when the row has no data, with ts left at zero.
        /// </summary>
        public bool GetCurrentMark(int row, out TimeSpan ts)
        {
            ts = default(TimeSpan);

            if (IsSynchronouse)
                return false;

            TimeDurationList data = GetRowData(row);
            if (data != null)
            {
                ts = data.CurrentMark;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only rows currently on screen are handled, and only points inside the grid area become a
        /// time. The mark keeps the exact x of the point rather than the rounded time converted
        /// back.
        /// </summary>
        private void SetCurrentMark(int row, Point pt)
        {
            if (IsSynchronouse)
                return;

            if (!CheckVisibleRow(row))
                return;

            TimeDurationList data = GetRowData(row);
            TimeSpan ts;
            if (data != null && GetTimeByLocation(pt, out ts))
            {
                data.CurrentMark = ts;
                PictureBoxWithToolTip picMark = GetTimeMark(row);
                int nVisibleIndex = GetVisibleRowIndex(row);
                if (nVisibleIndex >= 0 && picMark != null)
                {
                    picMark.Location = new Point(pt.X, nVisibleIndex * constRowheight);
                    picMark.Visible = true;
                    picMark.ToolTipText = $"{data.CurrentMark.Hours:00}:{data.CurrentMark.Minutes:00}:{data.CurrentMark.Seconds:00}";
                }
            }
        }

        /// <summary>
        /// The window here is capped by the remaining rows, so with 10 rows, 4 visible and first 8,
        /// only rows 8 and 9 pass.
        /// </summary>
        public bool CheckVisibleRow(int row)
        {
            int nFirstVisible = FirstVisibleRow;
            int nLastVisible = FirstVisibleRow + GetCurrentVisibleRowCount();
            if (row >= nFirstVisible && row < nLastVisible)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Moves each visible row's mark to its stored time, which is needed after the pixel
        /// factors change on a resize.
        /// </summary>
        private void ArrangeCurrentMarks()
        {
            int cnt = GetCurrentVisibleRowCount();
            for (int i = 0; i < cnt; i++)
            {
                SetCurrentMark(i + FirstVisibleRow);
            }
        }

        private void ucTimelineGrid_LocationChanged(object sender, EventArgs e)
        {
            ArrangeCurrentMarks();
        }

        public void SetDataTypeColor(int datatype, Color color)
        {
            if (datatype < 0 || datatype >= m_clrDataTypeColor.Length)
                return;

            m_clrDataTypeColor[datatype] = color;
        }
        /// <summary>
        /// Each call creates a new brush from the colour table; types outside the table get green.
        /// </summary>
        public Brush GetDataTypeBrush(int datatype)
        {
            if (datatype < 0 || datatype >= m_clrDataTypeColor.Length)
            {
                return new SolidBrush(Color.Green);
            }
            return new SolidBrush(m_clrDataTypeColor[datatype]);
        }

        /// <summary>
        /// Get Avaliable Seek Time by seconds. This method considering day boundary issue.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="seconds"></param>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        /// <param name="dtAvaiable"></param>
        /// <returns></returns>
        public bool GetAvaiableSeekTimeBySkip(int row, int seconds, int year, int month, int day, out DateTime dtAvaiable)
        {
            dtAvaiable = default(DateTime);
            // row is checked against RowCount.
            if (row < 0 || row >= RowCount)
                return false;

            TimeSpan ts;
            if (!GetCurrentMark(row, out ts))
                return false;

            // The DateTime constructor throws on an invalid date, so year, month and day must form
            // a real day.
            DateTime dt = new DateTime(year, month, day, ts.Hours, ts.Minutes, ts.Seconds);

            // Apply Time Skip
            dt = dt.AddSeconds(seconds);

            // Check Day changed
            if (day != dt.Day)
            {
                if (seconds < 0)
                {
                    dt = new DateTime(year, month, day, 0, 0, 0);
                }
                else
                {
                    dt = new DateTime(year, month, day, 23, 59, 59);
                }
            }

            // recheck avaliable time for day boundary 
            return GetAvaiableSeekTimeByDateTime(row, dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, out dtAvaiable);
        }

        /// <summary>
        /// GetAvaiableSeekTimeByDateTime - discard all day, month and year.
        /// </summary>
        /// <param name="row"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        /// <param name="second"></param>
        /// <param name="dtAvaiable"></param>
        /// <returns></returns>
        public bool GetAvaiableSeekTimeByDateTime(int row, int year, int month, int day, int hour, int minute, int second, out DateTime dtAvaiable)
        {
            dtAvaiable = default(DateTime);
            TimeDurationList tdlist = GetRowData(row);
            if (tdlist == null || tdlist.Count == 0)
                return false;

            dtAvaiable = new DateTime(year, month, day, hour, minute, second);
            DateTime dtStart = default(DateTime);
            DateTime dtEnd = default(DateTime);
            DateTime dtPrevEnd = default(DateTime);
            int i = 0;
            for (; i < tdlist.Count; i++)
            {
                TimeDuration td = tdlist[i];

                dtStart = new DateTime(year, month, day).Add(td.StartTime);
                dtEnd = new DateTime(year, month, day).Add(td.EndTime);

                // A target inside a segment, ends included, is returned unchanged.
                if (DateTime.Compare(dtStart, dtAvaiable) <= 0 && DateTime.Compare(dtEnd, dtAvaiable) >= 0)
                {
                    // Record!
                    return true;
                }

                if (DateTime.Compare(dtStart, dtAvaiable) > 0)
                {
                    break;
                }

                // dtPrevEnd takes the end of the segment, so a target in a gap snaps back to the
                // end of the preceding segment.
                dtPrevEnd = dtEnd;
            }

            // A target before the first segment moves forward to that segment's start. Otherwise
            // it moves back to the end of the last segment that began before it. With segments
            // 01:00-02:00 and 03:00-04:00, a target of 00:30 gives 01:00, 02:30 gives 02:00 and
            // 05:00 gives 04:00.
            if (i == 0)
            {
                dtAvaiable = dtStart;
            }
            else
            {
                dtAvaiable = dtPrevEnd;
            }
            return true;
        }
        /// <summary>
        /// Snaps a time of day to the row's segments, returning false and the unchanged time when
        /// the row has none. A time inside a segment is kept as it is.
        /// </summary>
        public bool GetAvaiableSeekTimeByTimeSpan(int row, int hour, int minute, int second, out TimeSpan ts)
        {
            ts = new TimeSpan(hour, minute, second);

            TimeDurationList tdlist = GetRowData(row);
            if(tdlist == null || tdlist.Count == 0)
                return false;

            TimeSpan tsStart = new TimeSpan(0, 0, 0);
            TimeDuration tdPrevious = null;
            for (int i = 0; i < tdlist.Count; i++)
            {
                TimeDuration td = tdlist[i];
                // tdPrevious is assigned before the break test, so after the loop it is either the
                // first segment starting after the target or the last segment in the list.
                tdPrevious = td;

                if (td.StartTime.TotalSeconds <= ts.TotalSeconds)
                {
                    if (td.EndTime.TotalSeconds >= ts.TotalSeconds)
                    {
                        // Record!
                        return true;
                    }
                }

                if (td.StartTime.TotalSeconds > ts.TotalSeconds)
                {
                    break;
                }

                tsStart = td.StartTime;
            }

            if(tdPrevious != null)
            {
                // With segments 01:00-02:00 and 03:00-04:00, a target of 05:00 lies after every
                // segment and becomes 10 seconds before the last end, 03:59:50. A target of 02:30
                // moves forward to the next start, 03:00, and 00:30 moves to 01:00.
                if(ts.TotalSeconds > tdPrevious.EndTime.TotalSeconds)
                {
                    ts = tdPrevious.EndTime.Subtract(new TimeSpan(0, 0, 10));
                }
                else
                {
                    ts = tdPrevious.StartTime;
                }
            }
            else
            {
                ts = tsStart;
            }

            return true;
        }

        /// <summary>
        /// A drag starts only in free-selection mode and within the rows' height. Start and end
        /// rows both take the pressed row, so a drag that never leaves that row selects one row.
        /// </summary>
        private void TimelineGrid_MouseDown(object sender, MouseEventArgs e)
        {
            if (!EnableFreeSelection)
                return;

            if (!IsVaidArea(e.Location))
                return;

            m_bDragging = true;
            TimeSpan ts;
            GetTimeByLocationX(e.Location.X, out ts);
            m_tsTimeSelection.SetStartTime(ts);
            m_tsTimeSelection.SetStartRow(HitTestForRow(e.Location));

            m_tsTimeSelection.SetEndRow(HitTestForRow(e.Location));
        }

        private void TimelineGrid_MouseUp(object sender, MouseEventArgs e)
        {
            if (!EnableFreeSelection)
                return;

            if (m_bDragging)
            {
                if (EnabledSelectMutipleRows)
                {
                    m_tsTimeSelection.SetEndRow(HitTestForRow(e.Location));
                }
                m_bDragging = false;

                // The raw drag state may run backwards or have zero length, so it is normalised
                // first. Its visible-index rows are then shifted by FirstVisibleRow into absolute
                // rows for the event.
                if (OnTimelineSelected != null)
                {
                    TimeSelection tsSel = GetTimeSelection();
                    if (tsSel != null)
                        OnTimelineSelected(this, tsSel.GetStartRow() + FirstVisibleRow, tsSel.GetEndRow() + FirstVisibleRow, tsSel.GetSelectTime().StartTime, tsSel.GetSelectTime().EndTime);
                }
            }
        }

        /// <summary>
        /// Returns a copy with the rows in ascending order and the times in ascending order, so a
        /// right-to-left drag from 10:00 to 08:00 reports 08:00 to 10:00. It returns null when a
        /// row is -1 or both times are equal.
        /// </summary>
        public TimeSelection GetTimeSelection()
        {
            TimeSelection sel = new TimeSelection();
            sel.SetStartRow(Math.Min(m_tsTimeSelection.GetStartRow(), m_tsTimeSelection.GetEndRow()));
            sel.SetEndRow(Math.Max(m_tsTimeSelection.GetStartRow(), m_tsTimeSelection.GetEndRow()));

            TimeDuration selTime = m_tsTimeSelection.GetSelectTime();
            if (sel.GetStartRow() < 0 || sel.GetEndRow() < 0)
                return null;

            if (selTime.GetStartSeconds() == selTime.GetEndSeconds())
                return null;

            if (selTime.GetStartSeconds() > selTime.GetEndSeconds())
            {
                sel.SetStartTime(selTime.EndTime);
                sel.SetEndTime(selTime.StartTime);
            }
            else
            {
                sel.SetStartTime(selTime.StartTime);
                sel.SetEndTime(selTime.EndTime);
            }

            return sel;
        }

        public void ClearTimeSelection()
        {
            m_tsTimeSelection.Clear();
            Invalidate();
        }

        /// <summary>
        /// Only the lower bound is checked, and a y exactly on the bottom edge still counts as
        /// inside; HitTestForRow then clamps the row.
        /// </summary>
        private bool IsVaidArea(Point pt)
        {
            if (pt.Y > GetCurrentVisibleRowCount() * constRowheight)
                return false;

            return true;
        }

        /// <summary>
        /// Computes, without applying, a first visible row that keeps the given row in view while
        /// the window stays full. With 10 rows and 4 visible, row 3 gives 3 and row 8 gives 6. It
        /// can be negative when fewer rows exist than fit, which the FirstVisibleRow setter clamps.
        /// </summary>
        public int TrySetRowVisible(int row)
        {
            int newRow = 0;
            if (RowCount - row > VisibleRowCount)
            {
                newRow = row;
            }
            else
            {
                newRow = RowCount - VisibleRowCount;
            }

            return newRow;
        }

        /// <summary>
        /// Disposes the designer container if one exists, then lets the base class dispose the
        /// child controls, including the mark picture boxes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the position bar and wires every mouse, paint, size and location handler of this
        /// control. None of those handlers run unless this method is called, as the constructor
        /// does before anything else.
        /// </summary>
        private void InitializeComponent()
        {
            this.picPosition = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picPosition)).BeginInit();
            this.SuspendLayout();
            // 
            // picPosition
            // 
            this.picPosition.BackColor = System.Drawing.Color.Navy;
            this.picPosition.Location = new System.Drawing.Point(181, 29);
            this.picPosition.Name = "picPosition";
            this.picPosition.Size = new System.Drawing.Size(10, 142);
            this.picPosition.TabIndex = 0;
            this.picPosition.TabStop = false;
            this.picPosition.Visible = false;
            // 
            // TimelineGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.picPosition);
            this.Name = "TimelineGrid";
            this.Size = new System.Drawing.Size(354, 198);
            this.LocationChanged += new System.EventHandler(this.ucTimelineGrid_LocationChanged);
            this.SizeChanged += new System.EventHandler(this.ucTimelineGrid_SizeChanged);
            this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.ucTimelineGrid_ControlAdded);
            this.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.ucTimelineGrid_ControlRemoved);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucTimelineGrid_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucTimelineGrid_MouseClick);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimelineGrid_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTimelineGrid_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimelineGrid_MouseUp);
            ((System.ComponentModel.ISupportInitialize)(this.picPosition)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
