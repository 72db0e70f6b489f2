/*
 * Shows a fixed-size, non-resizable dialog with a logo, three text lines, a link and a close
 * button, all placed at hard-coded coordinates in a 360×170 client area. Callers fill in every
 * visible text and the image through the public properties, which pass straight through to the
 * controls. Clicking the link opens whatever WebSiteLink holds at that moment.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PriviNor
{
    /// <summary>
    /// The about box: logo, product name, version, copyright and the web site link.
    /// </summary>
    public class AboutForm : Form
    {
        private PictureBox pbLogo = new PictureBox();
        private Label lblProductName = new Label();
        private Label lblVersion = new Label();
        private Label lblCopyRight = new Label();
        private LinkLabel llWebSite = new LinkLabel();
        private Button btClose = new Button();

        public AboutForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);
            pbLogo.SetBounds(10, 10, 64, 64);
            pbLogo.SizeMode = PictureBoxSizeMode.Zoom;
            lblProductName.SetBounds(84, 10, 266, 20);
            lblVersion.SetBounds(84, 34, 266, 20);
            lblCopyRight.SetBounds(84, 58, 266, 20);
            llWebSite.SetBounds(84, 82, 266, 20);
            // The lambda reads WebSiteLink when the link is clicked rather than when it is built,
            // so setting the property after construction still takes effect.
            llWebSite.LinkClicked += (s, e) => DorreBex.Utils.StartUrl(WebSiteLink);
            btClose.SetBounds(275, 135, 75, 23);
            // Giving the button DialogResult.Cancel closes a modal ShowDialog call with that
            // result without a click handler.
            btClose.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { pbLogo, lblProductName, lblVersion, lblCopyRight, llWebSite, btClose });
            // Registering the button as CancelButton makes the Escape key close the dialog the
            // same way.
            CancelButton = btClose;
        }

        public Image LogoImage { get { return pbLogo.Image; } set { pbLogo.Image = value; } }
        public string CloseText { get { return btClose.Text; } set { btClose.Text = value; } }
        public string ProductNameText { get { return lblProductName.Text; } set { lblProductName.Text = value; } }
        public string VersionText { get { return lblVersion.Text; } set { lblVersion.Text = value; } }
        public string CopyRightText { get { return lblCopyRight.Text; } set { lblCopyRight.Text = value; } }
        public string WebSiteText { get { return llWebSite.Text; } set { llWebSite.Text = value; } }
        /// <summary>
        /// Kept apart from WebSiteText so the shown caption and the opened address can differ.
        /// </summary>
        public string WebSiteLink { get; set; }
    }
}
