/*
 * Provides a borderless, elliptical window that never takes focus and tracks a pointer position in
 * the coordinates of OwnerControl. Mouse moves over the window are converted into owner
 * coordinates and passed to MoveMagnifier. MoveMagnifier stores the last point and raises OnMove.
 * GetZoomArea and GetReverseZoomArea derive a source rectangle around that stored point, sized as
 * the client area divided by a zoom factor. Without OwnerControl, the moves do nothing and
 * GetZoomArea returns an empty rectangle.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace TelveTia
{
    public class MagnifierForm : Form
    {
        private Point m_ptLastPoint = new Point();
        private IContainer components;

        public Control OwnerControl { get; set; }

        public event MouseEventHandler OnMove;
        public event MouseEventHandler OnMouseClick;

        public int IgnoreHeaderHeight { get; set; }
        public int IgnoreBottomHeight { get; set; }
        
        public MagnifierForm()
        {
            InitializeComponent();
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams param = base.CreateParams;
                // These are Win32 extended window styles: a non-activating window plus a tool
                // window. Together with ShowWithoutActivation, showing the magnifier leaves focus
                // on the owner.
                param.ExStyle = param.ExStyle | WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW;
                return param;
            }
        }
        protected override bool ShowWithoutActivation { get { return true; } }

        private const int WS_EX_NOACTIVATE = 0x08000000;
        private const int WS_EX_TOOLWINDOW = 0x00000080;

        public Point CurrentLocation { get { return m_ptLastPoint; } }

        private int m_nCurrentValue = 3;

        private void pictureBox1_MouseMove(object sender, MouseEventArgs e)
        {
           
        }

        public void MoveMagnifier(Point pt)
        {
            if (OwnerControl == null)
                return;

            // A repeated point is ignored unless the stored point is empty (0,0). So a pointer
            // sitting at the owner's origin raises OnMove each time.
            if (m_ptLastPoint.IsEmpty == false && m_ptLastPoint.Equals(pt))
                return;
            Console.WriteLine("MoveMagnifier {0}, {1}", pt.X, pt.Y);

            MouseEventArgs mouseArgs = new MouseEventArgs(MouseButtons.Left, 0, pt.X, pt.Y, 0);
            if (OnMove != null)
                OnMove(this, mouseArgs);

            // The point is stored only after OnMove returns. Handlers that call CurrentLocation or
            // GetZoomArea therefore still see the previous point.
            m_ptLastPoint = pt;
        }

        private void MagnifierForm_MouseMove(object sender, MouseEventArgs e)
        {
            if (OwnerControl == null)
                return;

            Console.WriteLine("MagnifierForm_MouseMove {0}, {1}", e.Location.X, e.Location.Y);

            // The mouse position goes from form-local to screen to owner-client coordinates, so
            // OnMove receives points on the owner.
            Point pt = this.PointToScreen(e.Location);
            pt = OwnerControl.PointToClient(pt);

            MoveMagnifier(pt);
        }

        private void MagnifierForm_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.Black, ButtonBorderStyle.Solid);

            GraphicsPath path = new GraphicsPath();
            Rectangle rcGraphics = this.ClientRectangle;
            // The ellipse is drawn 10 pixels inside the client area. The clip region is 9 pixels
            // inside, so the 1-pixel outline stays within the visible shape.
            rcGraphics.Inflate(-10, -10);
            e.Graphics.DrawEllipse(Pens.Black, rcGraphics);
            rcGraphics.Inflate(1, 1);
            path.AddEllipse(rcGraphics);
            this.Region = new Region(path);
        }

        private void MagnifierForm_MouseLeave(object sender, EventArgs e)
        {
            this.Visible = false;
        }

        public Rectangle GetDisplayArea()
        {
            // Insets the client area by one pixel per side. For example, 271x206 gives
            // (1,1,269,204).
            return new Rectangle(1, 1, this.ClientSize.Width - 2, this.ClientSize.Height - 2);
        }
        
        public Rectangle GetZoomArea(int value = 3)
        {
            if (OwnerControl == null)
                return new Rectangle(0, 0, 0, 0);

            int x = m_ptLastPoint.X;
            int y = m_ptLastPoint.Y;

            // This is integer division before conversion to float, so fractions are dropped. A
            // value of zero throws DivideByZeroException. For example, a width of 271 with value 3
            // gives 90, and a height of 206 with no ignored margins gives 68. The result is then
            // centred as (x-45, y-34, 90, 68).
            float fWidth = this.ClientSize.Width / value;
            float fHeight = (this.ClientSize.Height - (IgnoreHeaderHeight + IgnoreBottomHeight)) / value;

            float fWHalf = fWidth / 2;
            float fHHalf = fHeight / 2;

            return new Rectangle(x - (int)Math.Round(fWHalf), y - (int)Math.Round(fHHalf), (int)Math.Round(fWidth), (int)Math.Round(fHeight));
        }

        public Rectangle GetReverseZoomArea(Rectangle sourcearea, int value = 3)
        {
            Console.WriteLine("GetReverseZoomArea {0}, {1}", m_ptLastPoint.X, m_ptLastPoint.Y);

            // The point is made relative to the source area's left edge and the header. Its Y is
            // then mirrored against the source height.
            int x = m_ptLastPoint.X - sourcearea.Left;
            int y = m_ptLastPoint.Y - this.IgnoreHeaderHeight;

            float fWidth = this.ClientSize.Width / value;
            float fHeight = (this.ClientSize.Height - (IgnoreHeaderHeight + IgnoreBottomHeight)) / value;

            float fWHalf = fWidth / 2;
            float fHHalf = fHeight / 2;

            Point ptRevert = new Point(x, sourcearea.Height - y);
            // For example, take last point (100,50), source Left 20 and Height 200, header 10, and
            // client 271x206. That gives x=80 and y=40, mirrored to 160. The size is 90 by 65, and
            // Math.Round(32.5) is 32. The result is (35,128,90,65).
            return new Rectangle(ptRevert.X - (int)Math.Round(fWHalf), ptRevert.Y - (int)Math.Round(fHHalf), (int)Math.Round(fWidth), (int)Math.Round(fHeight));
        }

        private void MagnifierForm_MouseClick(object sender, MouseEventArgs e)
        {
            if (OnMouseClick != null)
                OnMouseClick(this, e);
        }

        private void MagnifierForm_MouseDown(object sender, MouseEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // MagnifierForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Black;
            this.ClientSize = new Size(271, 206);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "MagnifierForm";
            this.Text = "Form1";
            this.Paint += new PaintEventHandler(this.MagnifierForm_Paint);
            this.MouseClick += new MouseEventHandler(this.MagnifierForm_MouseClick);
            this.MouseDown += new MouseEventHandler(this.MagnifierForm_MouseDown);
            this.MouseLeave += new EventHandler(this.MagnifierForm_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.MagnifierForm_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
