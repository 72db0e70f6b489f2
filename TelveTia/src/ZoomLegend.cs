/*
 * Shows a semi-transparent overview box with a smaller rectangle, pnZoomArea, that marks which
 * part of a larger view is shown. ZoomRate sizes the rectangle as a fraction of the box. Dragging
 * it with the left button moves it within the box and raises OnZoomObjectMove, and the owner reads
 * ZoomObjectRectangle or ZoomObjectFlipRectangle to move its view. In the other direction,
 * SetZoomObjectLocation and SetZoomObjectLocationEx scale a position or area from the owner's
 * coordinates into the box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelveTia
{
    public partial class ZoomLegend : UserControl
    {
        public ZoomLegend()
        {
            InitializeComponent();

            // White at alpha 80 out of 255; the same color is assigned again on each Paint.
            BackColor = Color.FromArgb(80, 255, 255, 255);
            Cursor = Cursors.Arrow;
            m_fZoomRate = 1.0f;
        }

        private void ZoomLegend_Paint(object sender, PaintEventArgs e)
        {
            BackColor = Color.FromArgb(80, 255, 255, 255);
        }

        public event EventHandler OnZoomObjectMove;
        public float ZoomRate
        {
            get { return m_fZoomRate; }
            set
            {
                m_fZoomRate = value;
                OnChangeZoomRate();
            }
        }

        /// <summary>
        /// Uses the panel's client width but its full height, in this control's client coordinates
        /// with y growing downward.
        /// </summary>
        public Rectangle ZoomObjectRectangle
        {
            get
            {
                Rectangle r = new Rectangle(pnZoomArea.Left, pnZoomArea.Top, pnZoomArea.ClientSize.Width,
                    pnZoomArea.Height);
                return r;
            }
        }

        /// <summary>
        /// Same rectangle with y measured up from the bottom edge: with client height 59 and a
        /// panel bottom at 28, y is 59 − 28 = 31.
        /// </summary>
        public Rectangle ZoomObjectFlipRectangle
        {
            get
            {
                Rectangle r = new System.Drawing.Rectangle(pnZoomArea.Left, this.ClientSize.Height - pnZoomArea.Bottom,
                    pnZoomArea.ClientSize.Width, pnZoomArea.Height);
                return r;
            }
        }

        /// <summary>
        /// The press point inside the panel is kept as the grab offset; the flag and start location
        /// are recorded too, while the drag itself checks only the button state in the move event.
        /// </summary>
        private void pnZoomArea_MouseDown(object sender, MouseEventArgs e)
        {
            m_bMouseDownFlag = true;
            m_ptMouseDownStartLocation = new Point(pnZoomArea.Left, pnZoomArea.Top);
            m_ptMouseDownStartOffset = e.Location;
            Console.WriteLine("pnZoomArea_MouseDown {0}, {1}", m_ptMouseDownStartOffset.X, m_ptMouseDownStartOffset.Y);
        }

        private void pnZoomArea_MouseUp(object sender, MouseEventArgs e)
        {
            m_bMouseDownFlag = false;
        }

        private void pnZoomArea_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // e.Location is relative to the panel, which moves with the pointer, so adding the
                // change from the grab offset keeps the same spot under the cursor. Example: grab
                // at (5, 4) and a move at (8, 4) take a panel at (20, 10) to (23, 10).
                int newLeft = pnZoomArea.Location.X + (e.Location.X - m_ptMouseDownStartOffset.X);
                int newTop = pnZoomArea.Location.Y + (e.Location.Y - m_ptMouseDownStartOffset.Y);


                // Clamps left to 0 through client width − panel width − 2; with client 109 and
                // panel 24 the largest left is 83. Top is clamped the same way.
                if (newLeft < 0)
                {
                    newLeft = 0;
                }
                else if (newLeft > (this.ClientRectangle.Width - pnZoomArea.ClientRectangle.Width - 2))
                {
                    newLeft = this.ClientRectangle.Width - pnZoomArea.ClientRectangle.Width - 2;
                }

                if (newTop < 0)
                {
                    newTop = 0;
                }
                else if (newTop > (this.ClientRectangle.Height - pnZoomArea.ClientRectangle.Height - 2))
                {
                    newTop = this.ClientRectangle.Height - pnZoomArea.ClientRectangle.Height - 2;
                }


                // Moves and raises OnZoomObjectMove only when the clamped position differs, so
                // pushing against an edge raises nothing.
                if ((newLeft != pnZoomArea.Location.X) || (newTop != pnZoomArea.Location.Y))
                {
                    pnZoomArea.Location = new Point(newLeft, newTop);

                    if (OnZoomObjectMove != null)
                    {
                        OnZoomObjectMove(this, new EventArgs());
                    }
                }

                // 이동 처리부분
                Console.WriteLine("pnZoomArea_MouseMove {0}, {1}", newLeft, newTop);
            }
        }

        private void OnChangeZoomRate()
        {
            // Scales the panel to the rate of the client size, truncating: rate 0.5 on a 109×59
            // client gives 54×29. Only at exactly 1.0 does it return to the origin; other rates
            // keep its position.
            pnZoomArea.Width = (int) (ClientSize.Width*m_fZoomRate);
            pnZoomArea.Height = (int) (ClientSize.Height*m_fZoomRate);

            if (m_fZoomRate == 1.0f)
            {
                pnZoomArea.Left = 0;
                pnZoomArea.Top = 0;
            }
        }

        private void ZoomLegend_Resize(object sender, EventArgs e)
        {
            pnZoomArea.Width = (int) (ClientSize.Width*m_fZoomRate);
            pnZoomArea.Height = (int) (ClientSize.Height*m_fZoomRate);

            // Both branches move the rectangle to the origin, so a resize always drops the current
            // position after rescaling.
            if (m_fZoomRate == 1.0f)
            {
                pnZoomArea.Left = 0;
                pnZoomArea.Top = 0;
            }
            else
            {
                pnZoomArea.Left = 0;
                pnZoomArea.Top = 0;
            }
        }

        /// <summary>
        /// Maps a position from an iwidth×iheight source into the box: a 1000-wide source and
        /// 100-wide client give ratex 0.1, so xpos 450 becomes left 45. The size is left as it is.
        /// </summary>
        public void SetZoomObjectLocation(int iwidth, int iheight, int xpos, int ypos)
        {
            float ratex = (float) ClientSize.Width/(float) iwidth;
            float ratey = (float) ClientSize.Height/(float) iheight;

            pnZoomArea.Left = (int) (xpos*ratex);
            pnZoomArea.Top = (int) (ypos*ratey);
        }

        /// <summary>
        /// Fills the whole client whatever ZoomRate is, but returns to the origin only when
        /// ZoomRate is 1.0.
        /// </summary>
        public void Reset()
        {
            pnZoomArea.Width = ClientSize.Width;
            pnZoomArea.Height = ClientSize.Height;

            if (m_fZoomRate == 1.0f)
            {
                pnZoomArea.Left = 0;
                pnZoomArea.Top = 0;
            }
        }

        /// <summary>
        /// Scales both position and size of rcZoomArea by the same ratios, so the rectangle may no
        /// longer match ZoomRate afterward.
        /// </summary>
        public void SetZoomObjectLocationEx(Rectangle rcZoomArea, int iwidth, int iheight)
        {
            float ratex = (float) ClientSize.Width/(float) iwidth;
            float ratey = (float) ClientSize.Height/(float) iheight;

            pnZoomArea.Left = (int) (rcZoomArea.Left*ratex);
            pnZoomArea.Top = (int) (rcZoomArea.Top*ratey);

            pnZoomArea.Width = (int) (rcZoomArea.Width*ratex);
            pnZoomArea.Height = (int) (rcZoomArea.Height*ratey);
        }

        private bool m_bMouseDownFlag = false;
        private Point m_ptMouseDownStartLocation = new Point(0, 0);
        private Point m_ptMouseDownStartOffset = new Point(0, 0);
        /// <summary>
        /// Fraction of the client size the rectangle takes; 1.0 means the whole box.
        /// </summary>
        private float m_fZoomRate = 1.0f;
    }
}
