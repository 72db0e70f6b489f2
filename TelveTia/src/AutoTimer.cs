using System;
using System.Windows.Forms;

namespace TelveTia
{
    /// <summary>
    /// The status-bar clock: writes the current date and time into a status label every interval.
    /// </summary>
    public class AutoTimer
    {
        private Timer m_timer = new Timer();

        public void Start(int interval, StatusStrip statusstrip, ToolStripStatusLabel label)
        {
            m_timer.Interval = interval;
            m_timer.Tick += (s, e) => { label.Text = DateTime.Now.ToString(); };
            m_timer.Start();
        }

        public void End()
        {
            m_timer.Stop();
        }
    }
}
