/*
 * Adds an owner-drawn tooltip to a PictureBox, with three display modes. In ShowAlways mode, the
 * tip follows visibility and location changes, and the mouse handlers do nothing. In
 * fixed-position mode, the tip appears on mouse enter at the control's location plus an offset,
 * and hides on leave. Otherwise it is reshown on each mouse move. ToolTipWindow must be set before
 * anything shows, and ShowWithTimeout moves and shows the control, then a timer hides it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System;

namespace TelveTia
{
    public class PictureBoxWithToolTip : PictureBox
    {
        /// <summary>
        /// Created on the first ShowWithTimeout call and reused after that.
        /// </summary>
        private Timer m_tmShowTimeout;
        private IContainer components;
        private ToolTip ToolTip;

        /// <summary>
        /// Window the tooltip is shown in and hidden from. ShowToolTip casts it to Control, so
        /// other IWin32Window implementations throw InvalidCastException.
        /// </summary>
        public IWin32Window ToolTipWindow { get; set; }
        public bool ToolTipEnabled { get; set; }
        public bool ToolTipUseFixedPosition { get; set; }
        public Point ToolTipFixedPosition { get; set; }

        public bool ToolTipShowAlways
        {
            get { return this.ToolTip.ShowAlways; }
            set
            {
                this.ToolTip.ShowAlways = value;
                // Turning always-show on disables fading. Turning it off resets the delays to
                // 5000/500/1000 ms and re-enables fading, which overwrites the 100 ms values set
                // in InitializeComponent.
                if (this.ToolTip.ShowAlways)
                    this.ToolTip.UseFading = false;
                else
                {
                    this.ToolTip.AutoPopDelay = 5000;
                    this.ToolTip.InitialDelay = 500;
                    this.ToolTip.ReshowDelay = 1000;
                    this.ToolTip.UseFading = true;
                }
            }
        }

        public int ToolTipAutoPopDelay
        {
            get { return this.ToolTip.AutoPopDelay; }
            set { this.ToolTip.AutoPopDelay = value; }
        }
        public int ToolTipInitialDelay
        {
            get { return this.ToolTip.InitialDelay; }
            set { this.ToolTip.InitialDelay = value; }
        }
        public int ToolTipReshowDelay
        {
            get { return this.ToolTip.ReshowDelay; }
            set { this.ToolTip.ReshowDelay = value; }
        }
        public string ToolTipText
        {
            get { return this.ToolTip.GetToolTip(this); }
            set { this.ToolTip.SetToolTip(this, value); }
        }
        public Color ToolTipBackColor
        {
            get { return this.ToolTip.BackColor; }
            set { this.ToolTip.BackColor = value; }
        }

        public PictureBoxWithToolTip()
        {
            InitializeComponent();
            this.ToolTipEnabled = true;
            // Applies because InitializeComponent sets OwnerDraw and ToolTip_Draw calls
            // DrawBackground.
            this.ToolTip.BackColor = Color.GreenYellow;
        }

        public void ShowToolTip()
        {
            System.Console.WriteLine("ShowToolTip.... ");
            if(ToolTipWindow != null)
            {
                Point testPt = ((Control)ToolTipWindow).Location;

                if(ToolTipUseFixedPosition)
                {
                    // The position is this control's location in its parent plus
                    // ToolTipFixedPosition, given to Show as coordinates within ToolTipWindow.
                    this.ToolTip.Show(this.ToolTipText, ToolTipWindow, this.Location.X + this.ToolTipFixedPosition.X, this.Location.Y + this.ToolTipFixedPosition.Y);
                }
                else
                    this.ToolTip.Show(this.ToolTipText, ToolTipWindow);
            }
        }

        public void HideToolTip()
        {
            if (ToolTipWindow != null)
                this.ToolTip.Hide(ToolTipWindow);
        }

        private void ucPictureBoxWithToolTip_MouseEnter(object sender, EventArgs e)
        {
            if (!this.ToolTipEnabled)
                return;
            // In always-show mode, visibility and location changes drive the tip instead of the
            // mouse.
            if (this.ToolTipShowAlways) return;
            
            if(this.ToolTipUseFixedPosition) ShowToolTip();
        }

        private void ucPictureBoxWithToolTip_MouseLeave(object sender, EventArgs e)
        {
            if (!this.ToolTipEnabled)
                return;

            if (this.ToolTipShowAlways) return;

            if (this.ToolTipUseFixedPosition)
                HideToolTip();
        }

        private void ucPictureBoxWithToolTip_MouseMove(object sender, MouseEventArgs e)
        {
            if (!this.ToolTipEnabled)
                return;

            if (this.ToolTipShowAlways) return;

            // Without a fixed position, the tip is shown again on every mouse move so it follows
            // the pointer.
            if (this.ToolTipUseFixedPosition == false)
                ShowToolTip();
        }

        private void ToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            // Owner drawing keeps the standard layout but uses the tooltip's BackColor for the
            // background.
            e.DrawBackground();
            e.DrawBorder();
            e.DrawText();
        }

        private void ucPictureBoxWithToolTip_VisibleChanged(object sender, EventArgs e)
        {
            // In always-show mode, the tip tracks the control's own visibility.
            if(ToolTipShowAlways)
            {
                if (this.Visible)
                    ShowToolTip();
                else
                    HideToolTip();
            }
        }

        private void ucPictureBoxWithToolTip_LocationChanged(object sender, EventArgs e)
        {
            if (ToolTipShowAlways)
                ShowToolTip();
        }

        public void ShowWithTimeout(Point pt, int seconds)
        {
            // Re-enters on the UI thread, so the code below always runs on the control's thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() => ShowWithTimeout(pt, seconds)));
                return;
            }

            if(m_tmShowTimeout == null)
            {
                m_tmShowTimeout = new Timer();
                m_tmShowTimeout.Tick += new EventHandler(m_tmShowTimeout_Tick);
            }

            if (this.InvokeRequired)
                this.Invoke(new Action(() => { Location = pt; Visible = true; }));
            else
            {
                this.Location = pt;
                this.Visible = true;
            }

            m_tmShowTimeout.Enabled = true;
            // Seconds are converted to milliseconds, so 3 gives 3000. Zero or a negative value
            // makes Interval reject the value with ArgumentOutOfRangeException. A repeat call
            // before expiry moves the control and sets the new interval.
            m_tmShowTimeout.Interval = seconds * 1000;
        }

        private void m_tmShowTimeout_Tick(object sender, EventArgs e)
        {
            // A single shot: the control is hidden and the timer stops until the next
            // ShowWithTimeout.
            this.Visible = false;
            m_tmShowTimeout.Enabled = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.ToolTip = new ToolTip(this.components);
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ToolTip
            // 
            this.ToolTip.AutoPopDelay = 100;
            this.ToolTip.InitialDelay = 500;
            this.ToolTip.OwnerDraw = true;
            this.ToolTip.ReshowDelay = 100;
            this.ToolTip.Draw += new DrawToolTipEventHandler(this.ToolTip_Draw);
            // 
            // PictureBoxWithToolTip
            // 
            this.LocationChanged += new EventHandler(this.ucPictureBoxWithToolTip_LocationChanged);
            this.VisibleChanged += new EventHandler(this.ucPictureBoxWithToolTip_VisibleChanged);
            this.MouseEnter += new EventHandler(this.ucPictureBoxWithToolTip_MouseEnter);
            this.MouseLeave += new EventHandler(this.ucPictureBoxWithToolTip_MouseLeave);
            this.MouseMove += new MouseEventHandler(this.ucPictureBoxWithToolTip_MouseMove);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
