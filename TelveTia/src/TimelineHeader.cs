/*
 * Draws a fixed 30-pixel-high ruler for one day and a marker picture whose tooltip shows a time.
 * The control width maps linearly onto 86400 seconds through two factors that are recomputed on
 * every size change. GetTimeByLocation converts a pixel to a time, and ShowTimeMark(TimeSpan)
 * converts a time to a pixel. ShowTimeMark(int) stores the time under a pixel. The other overloads
 * and resizing place the marker from that stored time, so it keeps its time when the width
 * changes. TimemarkVisiable gates every show call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelveTia
{
    public class TimelineHeader : UserControl
    {
        const int constHeaderheight = 30;
        const int constBigmarking = 7;
        const int constSmallmarking = 5;
        const int constDataThickness = 8;
        private IContainer components;

        Pen blackPen = new Pen(Color.Black);
        Pen grayPen = new Pen(Color.LightGray);
        Pen grayDotPen = new Pen(Color.LightGray);
        Pen redPen = new Pen(Color.Red, 5);
        SolidBrush grayBrush = new SolidBrush(Color.LightGray);
        SolidBrush blackBrush = new SolidBrush(Color.Black);
        SolidBrush redBrush = new SolidBrush(Color.Red);

        /// <summary>
        /// Seconds per pixel; for example, a width of 960 gives 90.
        /// </summary>
        float m_paramWidthToTime;
        /// <summary>
        /// Pixels per second, the reciprocal of m_paramWidthToTime.
        /// </summary>
        float m_paramTimeToWidth;
        bool m_bTimemarkVisiable = true;
        int m_nOldWidth;
        TimeSpan m_tsCurrentMark;
        Color m_clrHeaderColor = Color.LightGray;
        /// <summary>
        /// Created lazily in DrawHeader or on a colour change; the old brush is disposed when it is
        /// replaced.
        /// </summary>
        Brush m_brsHeaderBrush;

        PictureBoxWithToolTip picPosition = new PictureBoxWithToolTip();

        public Color HeaderColor
        {
            get { return m_clrHeaderColor; }
            set
            {
                // An unchanged colour returns early and keeps the existing brush.
                if (m_clrHeaderColor == value)
                    return;

                m_clrHeaderColor = value;
                if (m_brsHeaderBrush != null)
                    m_brsHeaderBrush.Dispose();

                m_brsHeaderBrush = new SolidBrush(m_clrHeaderColor);
            }
        }

        public bool TimemarkVisiable
        {
            get { return m_bTimemarkVisiable; }
            set
            {
                m_bTimemarkVisiable = value;
                OnChangeTimemarkVisible();
            }
        }

        public Image TimemarkImage
        {
            get { return picPosition.Image; }
            set { picPosition.Image = value; }
        }

        public TimeSpan CurrentMarkTime
        {
            get { return m_tsCurrentMark; }
        }

        public TimelineHeader()
        {
            InitializeComponent();

            picPosition.BackColor = Color.Transparent;
            picPosition.Name = "picPosition";
            picPosition.Size = new Size(20, 15);
            picPosition.SizeMode = PictureBoxSizeMode.StretchImage;
            picPosition.Visible = false;
            picPosition.ToolTipWindow = this;
            picPosition.ToolTipShowAlways = false;
            picPosition.ToolTipUseFixedPosition = true;
            picPosition.ToolTipFixedPosition = new Point(20, 0);
            picPosition.ToolTipBackColor = Color.Gold;

            Controls.Add(picPosition);

            // The Resize handler enforces the same height, so the control stays this tall.
            this.Height = constHeaderheight;
            m_nOldWidth = this.Width;
        }

        private void ucTimelineHeader_Paint(object sender, PaintEventArgs e)
        {
            DrawHeader(e.Graphics);
        }

        void DrawHeader(Graphics g)
        {
            if (m_brsHeaderBrush == null)
                m_brsHeaderBrush = new SolidBrush(m_clrHeaderColor);

            g.FillRectangle(m_brsHeaderBrush, this.ClientRectangle);

            // Pixels per quarter hour, since 96 steps cover 24 hours; for example, a width of 960
            // gives 10 px, so the 4-hour tick sits at x = 160.
            float mmunit = this.Width / 96f;
            Font drawFont = new Font("Arial", 6);
            string drawString = "";
            // Every fourth step is an hour boundary. The 0 boundary at the left edge gets no tick
            // or label, and the loop stops at step 95, so the labels run from 1 to 23.
            for (int i = 0, nNumber = 0; i < 24 * 4; i++)
            {
                if (i % 4 == 0)
                {
                    if (nNumber > 0)
                    {
                        // Hour ticks run from y 23 and quarter ticks from y 25, both down to the
                        // bottom edge at 30.
                        g.DrawLine(blackPen, mmunit * i, 23, mmunit * i, constHeaderheight);
                        drawString = nNumber.ToString();
                        SizeF stringSize = g.MeasureString(drawString, drawFont);
                        // Centres the label on its tick by subtracting half the measured text
                        // width.
                        g.DrawString(nNumber.ToString(), drawFont, blackBrush, mmunit * i - stringSize.Width / 2, 3);
                    }
                    nNumber++;
                }
                else
                {
                    g.DrawLine(blackPen, mmunit * i, 25, mmunit * i, constHeaderheight);
                }
            }
        }

        private void ucTimelineHeader_Resize(object sender, EventArgs e)
        {
            this.Height = constHeaderheight;
        }

        private void ucTimelineHeader_SizeChanged(object sender, EventArgs e)
        {
            // Both factors must follow the width, or the ruler, the marker and the clicked times
            // would disagree.
            m_paramWidthToTime = 86400f / this.Width;
            m_paramTimeToWidth = this.Width / 86400f;
            // Repositions the marker only when it is already showing, using its stored time.
            if (TimemarkVisiable && picPosition.Visible)
                ShowTimeMark();

            this.Refresh();
            m_nOldWidth = this.Width;
        }

        public bool GetTimeByLocation(Point pt, out TimeSpan ts)
        {
            // Truncates to whole seconds; for example, x = 100 at width 960 gives 9000 s, which is
            // 02:30:00. There is no bounds check and the result is always true, so x beyond the
            // width exceeds a day.
            int seconds = (int)(pt.X * m_paramWidthToTime);
            ts = new TimeSpan(0, 0, seconds);
            return true;
        }

        public void ShowTimeMark(int position)
        {
            if (!m_bTimemarkVisiable) return;

            picPosition.Show();
            // A negative position shows the marker where it was, without updating the time.
            if (position >= 0)
            {
                // Centres the marker on the position, with its bottom edge on the header bottom (y
                // = 30 − 15 = 15).
                picPosition.Location = new Point(position - picPosition.Width / 2, constHeaderheight - picPosition.Height);
                GetTimeByLocation(new Point(position, 0), out m_tsCurrentMark);
                // Hours excludes whole days, so a full 86400 s shows as 00:00:00.
                picPosition.ToolTipText = String.Format("{0:00}:{1:00}:{2:00}",
                                   m_tsCurrentMark.Hours, m_tsCurrentMark.Minutes, m_tsCurrentMark.Seconds);
            }
        }

        public void ShowTimeMark(TimeSpan ts)
        {
            if (!m_bTimemarkVisiable) return;

            picPosition.Show();
            // The inverse of GetTimeByLocation; for example, 9000 s at width 960 gives x = 100.
            int nPosition = (int)(ts.TotalSeconds * m_paramTimeToWidth);
            picPosition.Location = new Point(nPosition - picPosition.Width / 2, constHeaderheight - picPosition.Height);
            m_tsCurrentMark = ts;
            picPosition.ToolTipText = String.Format("{0:00}:{1:00}:{2:00}",
                               m_tsCurrentMark.Hours, m_tsCurrentMark.Minutes, m_tsCurrentMark.Seconds);
        }

        public void ShowTimeMark()
        {
            ShowTimeMark(m_tsCurrentMark);
        }

        public void HideTimeMark()
        {
            picPosition.Hide();
        }

        void OnChangeTimemarkVisible()
        {
            if (!m_bTimemarkVisiable)
            {
                HideTimeMark();
                return;
            }

            // Showing again uses the last stored time, not a new position.
            ShowTimeMark();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TimelineHeader
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Name = "TimelineHeader";
            this.Size = new System.Drawing.Size(388, 87);
            this.SizeChanged += new System.EventHandler(this.ucTimelineHeader_SizeChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ucTimelineHeader_Paint);
            this.Resize += new System.EventHandler(this.ucTimelineHeader_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
