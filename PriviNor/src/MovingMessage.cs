using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriviNor
{
    /// <summary>
    /// The one-line ticker shown in place of the hidden event pane: Message scrolls from right to
    /// left, one pixel every Interval milliseconds between Start and Stop.
    /// </summary>
    public class MovingMessage : Control
    {
        private Timer m_timer = new Timer();
        private int m_nOffset = 0;

        public MovingMessage()
        {
            DoubleBuffered = true;
            m_timer.Tick += (s, e) => { m_nOffset++; Invalidate(); };
        }

        public int Interval { get { return m_timer.Interval; } set { m_timer.Interval = value; } }

        // Set from the event threads too: the next tick draws it.
        public string Message { get; set; }

        public void Start()
        {
            m_nOffset = 0;
            m_timer.Start();
        }

        public void Stop()
        {
            m_timer.Stop();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            string message = Message ?? "";
            int width = (int)e.Graphics.MeasureString(message, Font).Width;
            // The text enters at the right edge and starts again once it has left at the left.
            int x = Width - m_nOffset % (Width + width + 1);
            TextRenderer.DrawText(e.Graphics, message, Font, new Point(x, (Height - Font.Height) / 2), ForeColor);
            base.OnPaint(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
