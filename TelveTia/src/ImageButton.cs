/*
 * A flat, borderless button drawn from images: the current image is scaled to the button's size
 * and shown as its background. Mouse down, up, hover and leave switch between the up, down and
 * hover images. Images are looked up by key in an ImageList through Common.GetImageByKey. The
 * InvokeSafe members let code on other threads change the enabled state, position, size and
 * visibility by running the change on the control's thread with Invoke.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TelveTia
{
    public class ImageButton : Button
    {
        /// <summary>
        /// Holds the unscaled source image. The background holds a resized copy, so a resize can
        /// rescale from the original rather than from an already scaled bitmap.
        /// </summary>
        private Image m_imgCurrentImage = null;
        private IContainer components;
        public override Color BackColor
        {
            get { return base.BackColor; }
        }
        public Image ImageUp { get; set; }
        public Image ImageDown { get; set; }
        public Image ImageHover { get; set; }
        public int Index { get; set; }

        /// <summary>
        /// Write-only. When called off the UI thread, the assignment goes through Invoke, which
        /// blocks the caller until the UI thread has run it.
        /// </summary>
        public bool InvokeSafeEnabled 
        { 
            set 
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() =>
                    {
                        this.Enabled = value;
                    }));
                }
                else
                {
                    this.Enabled = value;
                }
            }
        }

        public Image CurrentImage 
        {
            set
            {
                // A null value is ignored, so a button whose down or hover image was never set
                // keeps showing its previous image.
                if (value == null)
                    return;

                m_imgCurrentImage = value;

                // Each assignment creates a new Bitmap of exactly Width by Height, without keeping
                // the aspect ratio. For example, a 64x64 source on a 32x20 button is stretched to
                // 32x20.
                var imgResized = new Bitmap(m_imgCurrentImage, new Size(Width, Height));
                this.BackgroundImage = imgResized;
            }
            get { return m_imgCurrentImage; }
        }

        public ImageButton(): base()
        {
            InitializeComponent();
            InitializeStyle();
        }

        private void InitializeStyle()
        {
            BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.UseVisualStyleBackColor = false;
            this.Text = "";
        }

        /// <summary>
        /// Stores the up image and also shows it at once. The down and hover setters only store
        /// their images.
        /// </summary>
        public void SetImageUpByKey(ImageList listImage, string key)
        {
            ImageUp = Common.GetImageByKey(listImage, key);
            CurrentImage = ImageUp;
        }

        public void SetImageDownByKey(ImageList listImage, string key)
        {
            ImageDown = Common.GetImageByKey(listImage, key);
        }
        public void SetImageHoverByKey(ImageList listImage, string key)
        {
            ImageHover = Common.GetImageByKey(listImage, key);
        }
        /// <summary>
        /// Same marshalling pattern as InvokeSafeEnabled. Left and Top are set together inside one
        /// call.
        /// </summary>
        public void SetInvokeSafeLocation(int x, int y)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.Left = x;
                    this.Top = y;
                }));
            }
            else
            {
                this.Left = x;
                this.Top = y;
            }
        }
        public void SetInvokeSafeSize(int width, int height)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.Width = width;
                    this.Height = height;
                }));
            }
            else
            {
                this.Width = width;
                this.Height = height;
            }
        }
        public void SetInvokeSafeVisible(bool value)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    this.Visible = value;
                }));
            }
            else
            {
                this.Visible = value;
            }
        }

        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            System.Console.WriteLine("ImageButton : OnMouseDown");
            CurrentImage = ImageDown;
            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            System.Console.WriteLine("ImageButton : OnMouseUp");
            CurrentImage = ImageUp;
            base.OnMouseUp(mevent);
        }
        protected override void OnMouseHover(EventArgs e)
        {
            if (ImageHover != null)
            {
                CurrentImage = ImageHover;
            }
            base.OnMouseHover(e);

        }
        /// <summary>
        /// Restores the up image only when a hover image exists, matching OnMouseHover, which
        /// changes the picture only in that case.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            if (ImageHover != null)
            {
                CurrentImage = ImageUp;
            }
            base.OnMouseLeave(e);
        }


        /// <summary>
        /// Runs on every resize so the background is rescaled to the new size from the stored
        /// source image. With no image set there is nothing to scale.
        /// </summary>
        private void ImageButton_Resize(object sender, EventArgs e)
        {
            if (CurrentImage == null)
                return;

            var imgResized = new Bitmap(CurrentImage, new Size(Width, Height));
            this.BackgroundImage = imgResized;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Resize += new EventHandler(ImageButton_Resize);
            this.ResumeLayout(false);
        }
    }
}
