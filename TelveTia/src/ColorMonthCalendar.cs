/*
 * Draws a month as a grid of clickable day cells, lets the user select a day or move between
 * months, and lets callers highlight chosen days of the shown month. Setting CurrentDateTime
 * rebuilds the title and the 42 cells, raises MonthChanged, then selects the day, which raises
 * DateChanged. Each cell carries a month tag in ExtraValue1 (-1 previous, 0 shown, 1 next) and a
 * highlight flag in ExtraValue2. Selection, navigation and highlighting all check these tags, so
 * SetDays must run before any of them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing;
using System.Globalization;

namespace TelveTia
{
    public partial class ColorMonthCalendar : UserControl
    {
        #region Variables
        /// <summary>
        /// One header label per weekday, indexed by the DayOfWeek value, so index 0 is Sunday and
        /// column 0 of row 0.
        /// </summary>
        private Label[] lblWeeks = new Label[7];

        /// <summary>
        /// Six weeks of seven cells; cell i sits in column i % 7 and row i / 7 + 1, below the
        /// header row.
        /// </summary>
        private LabelEx[] lblDays = new LabelEx[42];
        /// <summary>
        /// The cell whose selection border is shown, or null; only a cell of the shown month is
        /// ever stored here.
        /// </summary>
        private LabelEx m_SelectedDay;

        private DateTime m_CurrentDateTime;
        /// <summary>
        /// Used as a set of highlighted day numbers for the shown month; the stored value is always
        /// 1 and only the keys are read.
        /// </summary>
        private Dictionary<Int32, Int32> m_SpecialDaysInMonth = new Dictionary<Int32, Int32>();

        private Color m_SpecialDayBackColor = Color.LightSteelBlue;
        private Color m_SpecialDayForeColor = Color.White;
        private Color m_SelectionColor = Color.Red;
        private ButtonBorderStyle m_SelectionBorderStyle = ButtonBorderStyle.Dotted;
        private Int32 m_SelectionBorderThickness = 1;
        private Font m_DayFont;
        private Font m_WeekFont;
        #endregion

        #region Events
        public delegate void CalendarEventHandler(object sender, CalendarEventArgs e);

        /// <summary>
        /// Raised when a cell of the shown month is selected, by click or through SelectedDay.
        /// </summary>
        public event CalendarEventHandler DateChanged;
        /// <summary>
        /// Raised on every CurrentDateTime assignment, even when the month stays the same, and
        /// before DateChanged.
        /// </summary>
        public event CalendarEventHandler MonthChanged;
        #endregion

        #region Properties
        public Int32 SelectedDay
        {
            get
            {
                // A cell of the shown month must be selected; otherwise 0 is returned.
                if (m_SelectedDay != null && m_SelectedDay.ExtraValue1 == 0)
                {
                    return m_SelectedDay.Value;
                }
                return 0;
            }
            set
            {
                // Only cells of the shown month are searched, so a day the month lacks, such as 31
                // in April, matches nothing and leaves the selection as it was.
                for (int i = 0; i < lblDays.Length; i++)
                {
                    if(lblDays[i].ExtraValue1 == 0 && lblDays[i].Value == value)
                    {
                        // Passes a null MouseEventArgs; lblDays_MouseDown never reads it.
                        lblDays_MouseDown(lblDays[i], null);
                        break;
                    }
                }
            }
        }

        public Color SelectionColor
        {
            get { return m_SelectionColor; }
            set
            {
                if (m_SelectionColor != value)
                {
                    m_SelectionColor = value;
                    OnChangeSelectionColor();
                }
            }
        }

        public ButtonBorderStyle SelectionBorderStyle
        {
            get { return m_SelectionBorderStyle; }
            set
            {
                if (m_SelectionBorderStyle != value)
                {
                    m_SelectionBorderStyle = value;
                    OnChangeSelectionBorderStyle();
                }
            }
        }

        public Int32 SelectionBorderThickness
        {
            get { return m_SelectionBorderThickness; }
            set
            {
                if (m_SelectionBorderThickness != value)
                {
                    m_SelectionBorderThickness = value;
                    OnChangeSelectionBorderThickness();
                }
            }
        }

        public Color SpecialDayBackColor
        {
            get { return m_SpecialDayBackColor; }
            set
            {
                if (m_SpecialDayBackColor != value)
                {
                    m_SpecialDayBackColor = value;
                    OnChangeSpecialDayBackColor();
                }
            }
        }

        public Color SpecialDayForeColor
        {
            get { return m_SpecialDayForeColor; }
            set
            {
                if (m_SpecialDayForeColor != value)
                {
                    m_SpecialDayForeColor = value;
                    OnChangeSpecialDayForeColor();
                }
            }
        }

        public Font DayFont
        {
            get { return m_DayFont; }
            set
            {
                m_DayFont = value;
                OnChangeDayFont();
            }
        }

        public Font WeekFont
        {
            get { return m_WeekFont; }
            set
            {
                m_WeekFont = value;
                OnChangeWeekFont();
            }
        }

        public Font TitleFont
        {
            get { return lblTitle.Font; }
            set { lblTitle.Font = value; }
        }

        public DateTime CurrentDateTime
        {
            get { return m_CurrentDateTime; }
            set
            {
                // Highlights belong to one month, so they are dropped only when the year or month
                // changes.
                if (value.Year != m_CurrentDateTime.Year || value.Month != m_CurrentDateTime.Month)
                {
                    ClearSpecialDaysInMonth();
                }
                m_CurrentDateTime = value;
                OnChangeCurrentDateTime();
            }
        }

        public Int32 TitleHeight
        {
            get { return tblTitle.Height; }
            set { tblTitle.Height = value; }
        }

        public Color TitleBackColor
        {
            get { return tblTitle.BackColor; }
            set { tblTitle.BackColor = value; }
        }

        #endregion

        #region Constructor
        public ColorMonthCalendar()
        {
            InitializeComponent();
            InitializeWeeks();
            InitializeDays();
            // Runs after InitializeDays and InitializeWeeks because the font setters loop over the
            // cell and header arrays.
            DayFont = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            WeekFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            TitleFont = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            // Assigned last: the field still holds the default DateTime, so this always counts as
            // a month change and triggers the first full render.
            CurrentDateTime = System.DateTime.Now;
        }
        #endregion

        #region Initialize
        private void InitializeWeeks()
        {
            for (int i = 0; i < lblWeeks.Length; i++)
            {
                lblWeeks[i] = new Label();
                // Header names follow the current culture's shortest day names, ordered Sunday
                // first to match the DayOfWeek cast.
                lblWeeks[i].Text = DateTimeFormatInfo.CurrentInfo.GetShortestDayName((DayOfWeek)i);
                lblWeeks[i].TextAlign = ContentAlignment.MiddleCenter;
                lblWeeks[i].Dock = DockStyle.Fill;
                lblWeeks[i].BackColor = this.BackColor;
                tblMain.Controls.Add(lblWeeks[i]);
                tblMain.SetCellPosition(lblWeeks[i], new TableLayoutPanelCellPosition(i, 0));
            }
        }

        private void InitializeDays()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                lblDays[i] = new LabelEx();
                lblDays[i].Margin = new Padding(3);
                lblDays[i].Label.Text = "";
                lblDays[i].Label.TextAlign = ContentAlignment.MiddleCenter;
                lblDays[i].Label.BackColor = this.BackColor;
                lblDays[i].Dock = DockStyle.Fill;
                lblDays[i].BackColor = this.BackColor;
                lblDays[i].BorderColor = m_SelectionColor;
                lblDays[i].BorderStyle = m_SelectionBorderStyle;
                lblDays[i].BorderThickness = m_SelectionBorderThickness;
                // Clicks on the inner label are routed here so the whole cell acts as one
                // selectable day.
                lblDays[i].LabelMouseDown += new MouseEventHandler(lblDays_MouseDown);
                tblMain.Controls.Add(lblDays[i]);
                tblMain.SetCellPosition(lblDays[i], new TableLayoutPanelCellPosition(i % 7, (i / 7) + 1));
            }
        }
        #endregion

        #region Method

        private void SetMonth()
        {
            // Yields the culture's month name, a comma and the year, for example "March,2024"
            // under an English culture.
            lblTitle.Text = string.Format("{0},{1}", DateTimeFormatInfo.CurrentInfo.GetMonthName(m_CurrentDateTime.Month), m_CurrentDateTime.Year);
        }

        private void SetDays()
        {
            DateTime currentMonth = new DateTime(m_CurrentDateTime.Year, m_CurrentDateTime.Month, 1);
            DateTime prevMonth = currentMonth.AddMonths(-1);
            DateTime nextMonth = currentMonth.AddMonths(1);

            int days_in_prevMonth = DateTime.DaysInMonth(prevMonth.Year, prevMonth.Month);
            int days_in_currentMonth = DateTime.DaysInMonth(currentMonth.Year, currentMonth.Month);
            int days_in_nextMonth = DateTime.DaysInMonth(nextMonth.Year, nextMonth.Month);

            int pos = 0;
            // Fills the leading cells with the last days of the previous month; for a month
            // starting on Wednesday (DayOfWeek 3) after a 31-day month, cells 0 to 2 get 29, 30,
            // 31.
            for (int i = (int)currentMonth.DayOfWeek - 1; i >= 0; i--)
            {
                lblDays[pos].Value = days_in_prevMonth - i;
                lblDays[pos].Label.Text = lblDays[pos].Value.ToString();
                lblDays[pos].Label.ForeColor = Color.Gray;
                lblDays[pos].ExtraValue1 = -1;
                lblDays[pos].ExtraValue2 = 0;
                lblDays[pos].ExtraValue3 = 0;
                pos++;
            }

            // day counts the shown month's days, and the remaining cells are numbered from 1 as
            // the next month. For a 30-day month starting on Wednesday, cells 3 to 32 get 1 to 30
            // and cells 33 to 41 get 1 to 9. nextday is set to 1 by the first in-month cell, which
            // always comes before any overflow cell.
            for (int j = (int)currentMonth.DayOfWeek, day = 0, nextday = -1; j < lblDays.Length; j++, day++)
            {
                if (day < days_in_currentMonth)
                {
                    lblDays[j].Value = day + 1;
                    lblDays[j].Label.Text = lblDays[j].Value.ToString();
                    lblDays[j].Label.ForeColor = Color.Black;
                    lblDays[j].ExtraValue1 = 0;
                    lblDays[j].ExtraValue2 = 0;
                    lblDays[j].ExtraValue3 = 0;
                    nextday = 1;
                }
                else
                {
                    lblDays[j].Value = nextday;
                    lblDays[j].Label.Text = lblDays[j].Value.ToString();
                    lblDays[j].Label.ForeColor = Color.Gray;
                    lblDays[j].ExtraValue1 = 1;
                    lblDays[j].ExtraValue2 = 0;
                    lblDays[j].ExtraValue3 = 0;
                    nextday++;
                }
            }
        }
        #endregion

        #region Event Method
        private void OnChangeCurrentDateTime()
        {
            SetMonth();
            SetDays();

            // The special flag is read after any month change has already cleared highlights, so
            // it is false for a new month.
            CalendarEventArgs e = new CalendarEventArgs(m_CurrentDateTime, IsSpecialDay(m_CurrentDateTime.Day));

            if (MonthChanged != null)
            {
                MonthChanged(this, e);
            }
         
            // Goes through the SelectedDay setter, which selects the matching cell and raises
            // DateChanged.
            SelectedDay = m_CurrentDateTime.Day;
        }

        private void OnChangeDayFont()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                lblDays[i].Font = m_DayFont;
            }
        }

        private void OnChangeWeekFont()
        {
            for (int i = 0; i < lblWeeks.Length; i++)
            {
                lblWeeks[i].Font = m_WeekFont;
            }
        }

        private void lblDays_MouseDown(object sender, MouseEventArgs e)
        {
            // Hides the old border first, so at most one cell shows a selection border.
            if (m_SelectedDay != null)
            {
                m_SelectedDay.VisibleBorder = false;
                m_SelectedDay = null;
            }
            LabelEx selectedLBL = (LabelEx)sender;
            if (selectedLBL.ExtraValue1 == 0)
            {
                m_SelectedDay = selectedLBL;
                m_SelectedDay.VisibleBorder = true;
                // Writes the field rather than the property, so choosing a day keeps the month and
                // does not redraw the grid or raise MonthChanged.
                m_CurrentDateTime = new DateTime(m_CurrentDateTime.Year, m_CurrentDateTime.Month, m_SelectedDay.Value);

                OnSelectionChanaged();
            }
            else if (selectedLBL.ExtraValue1 < 0)
            {
                // A leading gray cell moves back one month; the day of CurrentDateTime is kept, or
                // clamped by AddMonths, for example 31 March becomes 29 February in a leap year.
                picPrev_Click(picPrev, null);

            }
            else
            {
                // A trailing gray cell moves forward one month in the same way.
                picNext_Click(picNext, null);
            }
        }

        /// <summary>
        /// Day numbers are those of the shown month; a repeated day returns at once, and a number
        /// with no matching cell is still stored, so IsSpecialDay reports it.
        /// </summary>
        public void AddSpecialDaysInMonth(int day)
        {
            if (m_SpecialDaysInMonth.ContainsKey(day))
            {
                return;
            }

            m_SpecialDaysInMonth.Add(day, 1);
            for (int i = 0; i < lblDays.Length; i++)
            {
                if (lblDays[i].InvokeRequired)
                {
                    // Invoke runs the delegate on the control's thread and waits for it, so the
                    // captured loop index still holds this iteration's value.
                    lblDays[i].Invoke((Action)(() =>
                    {
                        if (lblDays[i].ExtraValue1 == 0 && lblDays[i].Value == day)
                        {
                            lblDays[i].ExtraValue2 = 1;
                            lblDays[i].Label.BackColor = m_SpecialDayBackColor;
                            lblDays[i].Label.ForeColor = m_SpecialDayForeColor;
                            lblDays[i].Cursor = Cursors.Hand;
                        }
                    }));
                }
                else
                {
                    if (lblDays[i].ExtraValue1 == 0 && lblDays[i].Value == day)
                    {
                        lblDays[i].ExtraValue2 = 1;
                        lblDays[i].Label.BackColor = m_SpecialDayBackColor;
                        lblDays[i].Label.ForeColor = m_SpecialDayForeColor;
                        lblDays[i].Cursor = Cursors.Hand;
                    }
                }
            }
        }

        /// <summary>
        /// Each day goes through AddSpecialDaysInMonth, so duplicates in the array are ignored.
        /// </summary>
        public void AddRangeSpecialDaysInMonth(int[] days)
        {
            for (int i = 0; i < days.Length; i++)
            {
                AddSpecialDaysInMonth(days[i]);
            }
        }

        /// <summary>
        /// Resets only cells of the shown month; gray cells of the neighboring months were never
        /// highlighted.
        /// </summary>
        public void ClearSpecialDaysInMonth()
        {
            m_SpecialDaysInMonth.Clear();
            for (int i = 0; i < lblDays.Length; i++)
            {
                if (lblDays[i].ExtraValue1 == 0)
                {
                    lblDays[i].ExtraValue2 = 0;
                    lblDays[i].Label.BackColor = this.BackColor;
                    lblDays[i].Label.ForeColor = Color.Black;
                    lblDays[i].Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// Looks only at the stored day numbers, not at which month they were added for.
        /// </summary>
        public bool IsSpecialDay(int day)
        {
            return m_SpecialDaysInMonth.ContainsKey(day);
        }

        /// <summary>
        /// Repaints highlighted cells with the new color and restores the control's back color on
        /// the other cells of the shown month.
        /// </summary>
        private void OnChangeSpecialDayBackColor()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                if (lblDays[i].ExtraValue1 == 0)
                {
                    if (lblDays[i].ExtraValue2 == 1)
                    {
                        lblDays[i].Label.BackColor = m_SpecialDayBackColor;
                    }
                    else
                    {
                        lblDays[i].Label.BackColor = this.BackColor;
                    }
                }

            }
        }

        /// <summary>
        /// Same pass for the text color; cells that are not highlighted go back to black.
        /// </summary>
        private void OnChangeSpecialDayForeColor()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                if (lblDays[i].ExtraValue1 == 0)
                {
                    if (lblDays[i].ExtraValue2 == 1)
                    {
                        lblDays[i].Label.ForeColor = m_SpecialDayForeColor;
                    }
                    else
                    {
                        lblDays[i].Label.ForeColor = Color.Black;
                    }
                }
            }
        }

        /// <summary>
        /// Every cell gets the new border color, since the border is only made visible on the
        /// selected cell.
        /// </summary>
        private void OnChangeSelectionColor()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                lblDays[i].BorderColor = m_SelectionColor;
            }
        }

        private void OnChangeSelectionBorderStyle()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                lblDays[i].BorderStyle = m_SelectionBorderStyle;
            }
        }

        private void OnChangeSelectionBorderThickness()
        {
            for (int i = 0; i < lblDays.Length; i++)
            {
                lblDays[i].BorderThickness = m_SelectionBorderThickness;
            }
        }

        /// <summary>
        /// Highlights are dropped before the move, so a MonthChanged handler can add the new
        /// month's days on an empty set.
        /// </summary>
        private void picPrev_Click(object sender, EventArgs e)
        {
            ClearSpecialDaysInMonth();
            CurrentDateTime = m_CurrentDateTime.AddMonths(-1);
        }

        private void picNext_Click(object sender, EventArgs e)
        {
            ClearSpecialDaysInMonth();
            CurrentDateTime = m_CurrentDateTime.AddMonths(1);
        }

        private void OnSelectionChanaged()
        {
            // Carries the selected date and whether its day number is highlighted.
            CalendarEventArgs e = new CalendarEventArgs(m_CurrentDateTime, IsSpecialDay(m_CurrentDateTime.Day));
            if (DateChanged != null)
            {
                DateChanged(this, e);
            }
        }

        /// <summary>
        /// Copies the new back color to the grid, to every cell and its inner label, and to the
        /// headers, which also replaces any highlight back color.
        /// </summary>
        private void ColorMonthCalendar_BackColorChanged(object sender, EventArgs e)
        {
            tblMain.BackColor = this.BackColor;
            for (int i = 0; i < lblDays.Length; i++)
            {
                lblDays[i].BackColor = this.BackColor;
                lblDays[i].Label.BackColor = this.BackColor;
            }

            for (int i = 0; i < lblWeeks.Length; i++)
            {
                lblWeeks[i].BackColor = this.BackColor;
            }
        }
        #endregion
    }

    /// <summary>
    /// Event data for DateChanged and MonthChanged: the calendar's current date and whether its day
    /// is highlighted.
    /// </summary>
    public class CalendarEventArgs
    {
        public CalendarEventArgs() { }
        public CalendarEventArgs(DateTime dt, bool specialday)
        {
            EventDateTime = dt;
            IsSpecialDay = specialday;
        }
        public DateTime EventDateTime { get; set; }
        public bool IsSpecialDay { get; set; }
    }
}
