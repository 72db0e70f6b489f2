/*
 * A 108-pixel-wide tile that becomes either a snapshot view or a download view, depending on which
 * Load method the owner calls. It forwards its button clicks and its picture double-click as
 * events, with the panel as the sender. DeleteFile removes the backing file of whichever kind was
 * loaded: through the download panel when one exists, otherwise the snapshot file itself.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SnapshotSaver
{
    /// <summary>
    /// One entry of the list: a snapshot (camera name and picture) or a download (a hosted
    /// ucDownloadPanel), with Keep and Delete buttons.
    /// </summary>
    public class ucItemPanel : UserControl
    {
        public event EventHandler OnDeleteClick;
        public event EventHandler OnSaveClick;
        public event EventHandler OnImageDoublClick;

        private string m_strFilename = "";
        private ucDownloadPanel m_DownloadPanel = null;
        private Label lblTitle = new Label();
        private PictureBox picImage = new PictureBox();
        private ToolTip ttDetail = new ToolTip();

        public ucItemPanel()
        {
            Width = 108;
            // Width / 2 gives Keep 54 pixels, and Delete fills the rest.
            Button btKeep = new Button { Text = "Keep", Dock = DockStyle.Left, Width = Width / 2, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            Button btDelete = new Button { Text = "Delete", Dock = DockStyle.Fill, FlatStyle = FlatStyle.Flat, Cursor = Cursors.Hand };
            btKeep.Click += delegate { OnSaveClick?.Invoke(this, EventArgs.Empty); };
            btDelete.Click += delegate { OnDeleteClick?.Invoke(this, EventArgs.Empty); };
            Panel pnButtons = new Panel { Dock = DockStyle.Bottom, Height = 23 };
            pnButtons.Controls.Add(btDelete);
            // Docking is applied starting from the last-added control. Keep therefore takes its
            // left strip first, and then Delete, which was added earlier, fills what remains.
            pnButtons.Controls.Add(btKeep);
            Controls.Add(pnButtons);

            lblTitle.Dock = DockStyle.Top;
            lblTitle.Height = 16;
            picImage.Dock = DockStyle.Fill;
            picImage.SizeMode = PictureBoxSizeMode.Zoom;
            picImage.Cursor = Cursors.Hand;
            picImage.DoubleClick += delegate { OnImageDoublClick?.Invoke(this, EventArgs.Empty); };
        }

        public void LoadSnapshotPanel(int deviceid, int channel, string devicename, string filename)
        {
            m_strFilename = filename;
            lblTitle.Text = devicename;
            ttDetail.SetToolTip(picImage, filename);
            // The title and picture are added only here, so a download tile never shows them.
            Controls.Add(lblTitle);
            Controls.Add(picImage);
            // BringToFront puts the Fill-docked picture last in docking order, so it takes the
            // space left between the title and the button strip.
            picImage.BringToFront();
            try
            {
                // Read through a stream so the file stays free to be deleted.
                picImage.Image = Image.FromStream(new MemoryStream(File.ReadAllBytes(filename)));
            }
            catch (Exception ex)
            {
                // A missing or unreadable file leaves the tile with its title and an empty
                // picture; the error goes only to the console.
                Console.WriteLine(ex.Message);
            }
        }

        public void LoadDownloadPanel(Image mark, string filename)
        {
            m_DownloadPanel = new ucDownloadPanel();
            m_DownloadPanel.Dock = DockStyle.Fill;
            Controls.Add(m_DownloadPanel);
            m_DownloadPanel.BringToFront();
            m_DownloadPanel.LoadDownlolad(mark, filename);
        }

        public void DeleteFile()
        {
            if (m_DownloadPanel != null)
            {
                m_DownloadPanel.DeleteFile();
            }
            else if (File.Exists(m_strFilename))
            {
                File.Delete(m_strFilename);
            }
        }
    }
}
