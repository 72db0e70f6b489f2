/*
 * Tracks a selection as a time range plus a start and end row, where -1 means unset. SetStartTime
 * or SetStartRow begins the selection, and the end setters then update it. The end setters return
 * false when the value is unchanged.
 */
using System;

namespace TelveTia
{
    public class TimeSelection
    {
        /// <summary>
        /// Returned by reference from GetSelectTime, so callers see every later change and Clear.
        /// </summary>
        TimeDuration m_tdSelectTime = new TimeDuration();
        int m_nStartRow = -1;
        int m_nEndRow = -1;

        public TimeSelection()
        { }

        public TimeDuration GetSelectTime()
        {
            return m_tdSelectTime;
        }

        public void SetStartTime(TimeSpan stime)
        {
            // Setting the start also moves the end to the same time, so a new selection begins
            // with zero length.
            m_tdSelectTime.EndTime = m_tdSelectTime.StartTime = stime;
        }

        public bool SetEndTime(TimeSpan etime)
        {
            if (m_tdSelectTime.EndTime == etime)
                return false;

            m_tdSelectTime.EndTime = etime;
            return true;
        }

        public void SetStartRow(int row)
        {
            m_nStartRow = row;
        }

        public bool SetEndRow(int row)
        {
            if (m_nEndRow == row)
                return false;

            m_nEndRow = row;
            return true;
        }

        public int GetStartRow()
        {
            return m_nStartRow;
        }

        public int GetEndRow()
        {
            return m_nEndRow;
        }

        /// <summary>
        /// Only the rows decide this; the times are not checked.
        /// </summary>
        public bool IsSelected()
        {
            if (m_nEndRow < 0 || m_nStartRow < 0)
                return false;

            return true;
        }

        public void Clear()
        {
            m_nEndRow = m_nStartRow = -1;
            m_tdSelectTime.StartTime = new TimeSpan();
            m_tdSelectTime.EndTime = new TimeSpan();
        }
    }
}
