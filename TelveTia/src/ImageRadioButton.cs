/*
 * A radio button drawn as a flat, borderless button whose Image shows ImageDown while checked and
 * ImageUp while unchecked. Images come from an ImageList by key. Of the three setters, only the
 * one for the up image updates the picture directly, and only while the button is unchecked.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace TelveTia
{
    public class ImageRadioButton : System.Windows.Forms.RadioButton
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

        public int Index { get; set; }


        public ImageRadioButton() : base()
        {
            InitializeComponent();
            InitializeStyle();
        }

        private void InitializeStyle()
        {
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
            // While the button is checked the down image must stay, so the up image is only
            // stored. OnCheckedChanged shows it once the button becomes unchecked.
            if (!Checked) this.Image = ImageUp;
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
        /// Runs both for the button that becomes checked and for the one its group unchecks, so
        /// each of the two switches image.
        /// </summary>
        protected override void OnCheckedChanged( EventArgs e )
        {
            this.Image = (Checked) ? ImageDown : ImageUp;
            base.OnCheckedChanged( e );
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
