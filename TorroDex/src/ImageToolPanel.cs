/*
 * Builds a small panel of minus/plus buttons in three rows (brightness, contrast, sharpness) plus
 * grayscale, undo and reset buttons. The designer code lays out the controls and wires each Click
 * to a handler here; the constructor then loads four PNG images from disk and gives them to the
 * six image buttons.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


using DorreBex;


namespace TorroDex
{
    public partial class ImageToolPanel : UserControl
    {
        public ImageToolPanel()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the buttons this method assigns
            // to; earlier, those fields are still null.
            InitializeDynamicComponent();
        }

        private void InitializeDynamicComponent()
        {
            Image _imgMinus, _imgMinus_d, _imgPlus, _imgPlus_d;

            // Backslashes are swapped for the platform's separator so the same path also resolves
            // where the separator is '/'.
            string imgPath = (Utils.BaseDirectory + @"\images\" + @"\search\").Replace('\\', System.IO.Path.DirectorySeparatorChar);

            // Image.FromFile throws if a file is missing or unreadable, so construction of the
            // whole control fails, and GDI+ keeps each file locked while its Image lives.
            _imgMinus = Image.FromFile(imgPath + @"minus.png");
            _imgMinus_d = Image.FromFile(imgPath + @"minus_d.png");
            _imgPlus = Image.FromFile(imgPath + @"plus.png");
            _imgPlus_d = Image.FromFile(imgPath + @"plus_d.png");

            // Hover reuses the up image, so only pressing changes the look; Image is set so the
            // button shows a picture before any mouse event, and Text is cleared so the designer's
            // letter is not drawn over it.
            btBMinus.ImageUp = _imgMinus;
            btBMinus.ImageDown = _imgMinus_d;
            btBMinus.ImageHover = _imgMinus;
            btBMinus.Image = _imgMinus;
            btBMinus.Text = "";

            btCMinus.ImageUp = _imgMinus;
            btCMinus.ImageDown = _imgMinus_d;
            btCMinus.ImageHover = _imgMinus;
            btCMinus.Image = _imgMinus;
            btCMinus.Text = "";

            btSMinus.ImageUp = _imgMinus;
            btSMinus.ImageDown = _imgMinus_d;
            btSMinus.ImageHover = _imgMinus;
            btSMinus.Image = _imgMinus;
            btSMinus.Text = "";

            // All three plus buttons share one pair of Image instances, as the minus buttons do.
            btBPlus.ImageUp = _imgPlus;
            btBPlus.ImageDown = _imgPlus_d;
            btBPlus.ImageHover = _imgPlus;
            btBPlus.Image = _imgPlus;
            btBPlus.Text = "";

            btCPlus.ImageUp = _imgPlus;
            btCPlus.ImageDown = _imgPlus_d;
            btCPlus.ImageHover = _imgPlus;
            btCPlus.Image = _imgPlus;
            btCPlus.Text = "";

            btSPlus.ImageUp = _imgPlus;
            btSPlus.ImageDown = _imgPlus_d;
            btSPlus.ImageHover = _imgPlus;
            btSPlus.Image = _imgPlus;
            btSPlus.Text = "";

        }

        private void btGrayScale_Click(object sender, EventArgs e)
        {
        }

        private void btUndo_Click(object sender, EventArgs e)
        {
        }

        private void btReset_Click(object sender, EventArgs e)
        {
        }

        private void btBMinus_Click(object sender, EventArgs e)
        {
        }

        private void btBPlus_Click(object sender, EventArgs e)
        {
        }

        private void btCMinus_Click(object sender, EventArgs e)
        {
        }

        private void btCPlus_Click(object sender, EventArgs e)
        {
        }

        private void btSMinus_Click(object sender, EventArgs e)
        {
        }

        private void btSPlus_Click(object sender, EventArgs e)
        {
        }
    }
}
