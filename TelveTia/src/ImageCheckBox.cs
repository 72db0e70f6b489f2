/*
 * A check box shown as a flat button whose picture, set through the Image property, follows both
 * the checked state and the mouse. Six images cover up, down and hover for the unchecked and the
 * checked state. Images come from an ImageList by key through Common.GetImageByKey. Setting an
 * image does not change what is shown until the next mouse or checked-state event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TelveTia
{
    public class ImageCheckBox : System.Windows.Forms.CheckBox
    {
        private IContainer components;

        public override Color BackColor
        {
            get { return base.BackColor; }
        }
        public Image ImageUp { 
            set; 
            get; 
        }
        public Image ImageDown { 
            set; 
            get; 
        }
        public Image ImageHover { 
            set; 
            get;
        }
        public Image ImageCheckedUp {
            set;
            get;
        }
        public Image ImageCheckedDown {
            set;
            get;
        }
        public Image ImageCheckedHover {
            set;
            get;
        }
        public int Index { get; set; }


        public ImageCheckBox() : base()
        {
            InitializeComponent();
            InitializeStyle();
        }

        private void InitializeStyle()
        {
            // Button appearance with a zero-width flat border and transparent colours leaves only
            // the image visible. AutoSize is turned off so the size set by the caller is kept.
            this.Appearance = Appearance.Button;
            BackColor = Color.Transparent;
            this.Cursor = Cursors.Hand;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.AutoSize = false;
            this.FlatAppearance.CheckedBackColor = Color.Transparent;
            this.FlatAppearance.MouseDownBackColor = Color.Transparent;
            this.FlatAppearance.MouseOverBackColor = Color.Transparent;
            this.UseVisualStyleBackColor = false;
            this.Text = "";
        }

        public void SetImageUpByKey(ImageList listImage, string key)
        {
            ImageUp = Common.GetImageByKey(listImage, key);
        }

        public void SetImageDownByKey(ImageList listImage, string key)
        {
            ImageDown = Common.GetImageByKey(listImage, key);
        }
        public void SetImageHoverByKey(ImageList listImage, string key)
        {
            ImageHover = Common.GetImageByKey(listImage, key);
        }
        public void SetImageCheckedUpByKey(ImageList listImage, string key)
        {
            ImageCheckedUp = Common.GetImageByKey(listImage, key);
        }
        public void SetImageCheckedDownByKey(ImageList listImage, string key)
        {
            ImageCheckedDown = Common.GetImageByKey(listImage, key);
        }
        public void SetImageCheckedHoverByKey(ImageList listImage, string key)
        {
            ImageCheckedHover = Common.GetImageByKey(listImage , key);
        }

        /// <summary>
        /// Picks the pressed image for the state the box has before the click. The chosen image is
        /// assigned even when it is null, which leaves no picture.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            System.Console.WriteLine("OnMouseDown  : Checked {0}", Checked);
            this.Image = (Checked) ? ImageCheckedDown : ImageDown;

            base.OnMouseDown(mevent);
        }
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            System.Console.WriteLine("OnMouseUp  : Checked {0}", Checked);
            this.Image = (Checked) ? ImageCheckedUp : ImageUp;
            base.OnMouseUp(mevent);
        }
        /// <summary>
        /// Runs on any change of Checked, including one made from code, so the resting image always
        /// matches the new state.
        /// </summary>
        protected override void OnCheckedChanged( EventArgs e )
        {
            this.Image = (Checked) ? ImageCheckedUp : ImageUp;
            base.OnCheckedChanged( e );
        }

        protected override void OnMouseHover(EventArgs e)
        {
            // Hover images are used only when both are set, so a control with just one of them
            // never switches to a hover picture. OnMouseLeave applies the same test before it
            // restores the resting image.
            if (ImageCheckedHover != null && ImageHover != null)
            {
                this.Image = (Checked) ? ImageCheckedHover : ImageHover;
            }
            base.OnMouseHover(e);

        }
        protected override void OnMouseLeave(EventArgs e)
        {
            if (ImageCheckedHover != null && ImageHover != null)
            {
                this.Image = (Checked) ? ImageCheckedUp : ImageUp;
            }
            base.OnMouseLeave(e);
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
            components = new Container();
        }
    }
}
