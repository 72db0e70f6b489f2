/*
 * A user control that shows one image stretched over its whole area, or black when no image is
 * set. Setting Image only stores it, while Draw does the painting on each Paint and each resize.
 * Draw runs its work on the control's thread through Invoke, so a worker thread can call it.
 */
namespace QuickPlaybackPlayer
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PlayView : UserControl
    {
        private IContainer components;

		private System.Drawing.Image m_image;

		public Image Image {
			set {
				m_image = value;
			}
			get {
				return m_image;
			}
		}
       

		public PlayView()
        {
            this.InitializeComponent();
        }

        private void PlayView_Paint(object sender, PaintEventArgs e)
        {
            if (!this.Draw(null))
            {
                e.Graphics.FillRectangle(Brushes.Black, new Rectangle(0, 0, base.Width, base.Height));
            }
        }

        /// <summary>
        /// Returns false only when no image is set; otherwise true, even if the control is disposed
        /// or drawing throws, since every exception here is swallowed.
        /// </summary>
        public bool Draw(Graphics g = null)
        {
            if (this.Image == null)
            {
                return false;
            }
            try
            {
                if (!base.IsDisposed)
                {
                    base.Invoke(new Action(() =>
                    {
                        Graphics dc = g;
                        if (dc == null)
                        {
                            // Paint passes null, so the paint event's Graphics goes unused and one
                            // is created here; only a Graphics made here is disposed below.
                            dc = base.CreateGraphics();
                        }

                        // Source and destination sizes differ, so the image is scaled without
                        // keeping its aspect ratio: a 320x240 frame fills the default 608x424
                        // control.
                        var dstRect = new Rectangle(0, 0, this.Width, this.Height);
                        var srcRect = new Rectangle(0, 0, this.Image.Width, this.Image.Height);

                        dc.DrawImage(this.Image, dstRect, srcRect, GraphicsUnit.Pixel);

                        if (g == null)
                        {
                            dc.Dispose();
                        }
                    }));
                }
            }
            catch
            {
            }
            return true;
        }

        private void PlayView_SizeChanged(object sender, EventArgs e)
        {
            this.Draw(null);
        }

        #region フォームが Dispose をオーバーライドしてコンポーネント一覧を消去します。

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // PlayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "PlayView";
            this.Size = new System.Drawing.Size(608, 424);
            this.SizeChanged += PlayView_SizeChanged;
            this.Paint += PlayView_Paint;
            this.ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
