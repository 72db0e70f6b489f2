/*
 * A dialog that edits the names of a device's cameras, one grid row per channel. On load it builds
 * ChannelCount rows numbered from 1 and fills the name column from CameraNamesList. On OK it
 * replaces CameraNamesList with a new list holding only the channels whose name is not empty.
 * Callers set both properties before showing the dialog and read CameraNamesList back after
 * DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;

namespace IxdeDex
{
    /// <summary>
    /// Names of a device's cameras, one row per channel; an empty name keeps the camera's own.
    /// </summary>
    public class EditCameraNamesForm : Form
    {
        private DataGridView gvNames = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = false, AllowUserToDeleteRows = false, RowHeadersVisible = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };

        public int ChannelCount { get; set; }

        public ConfCameraNamesDataList CameraNamesList { get; set; }

        public EditCameraNamesForm()
        {
            Text = DALBENOAppString.EditCameraNames;
            ClientSize = new Size(360, 400);
            StartPosition = FormStartPosition.CenterParent;
            gvNames.Columns.Add("channel", DALBENOAppString.Cam);
            gvNames.Columns.Add("name", DALBENOAppString.Name);
            gvNames.Columns[0].ReadOnly = true;
            FlowLayoutPanel flButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35, FlowDirection = FlowDirection.RightToLeft };
            Button btCancel = new Button { Text = DALBENOAppString.Cancel, DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own, so the form closes only after btOK_Click has
            // built the list and set DialogResult.
            Button btOK = new Button { Text = DALBENOAppString.OK };
            btOK.Click += btOK_Click;
            // The panel flows right to left, so Cancel, added first, sits at the right edge with
            // OK to its left.
            flButtons.Controls.Add(btCancel);
            flButtons.Controls.Add(btOK);
            Controls.Add(gvNames);
            Controls.Add(flButtons);
            CancelButton = btCancel;
            Load += EditCameraNamesForm_Load;
        }

        private void EditCameraNamesForm_Load(object sender, EventArgs e)
        {
            // Rows must exist before the list is read, because names are written into existing
            // rows by channel position.
            for (int i = 0; i < ChannelCount; i++)
            {
                gvNames.Rows.Add(i + 1, "");
            }
            if (CameraNamesList == null) return;
            foreach (ConfCameraNamesData data in CameraNamesList)
            {
                // Channels are zero-based, so an entry for channel 2 lands in the row labelled 3.
                // Entries at or above ChannelCount get no row and are absent from the list rebuilt
                // on OK.
                if (data.channel < ChannelCount) gvNames.Rows[data.channel].Cells[1].Value = data.name;
            }
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            // EndEdit commits the cell still being typed in; without it, that text would not be in
            // Value yet.
            gvNames.EndEdit();
            CameraNamesList = new ConfCameraNamesDataList();
            for (int i = 0; i < ChannelCount; i++)
            {
                // Convert.ToString turns a null cell into an empty string, so a blank row is
                // simply left out.
                string name = Convert.ToString(gvNames.Rows[i].Cells[1].Value);
                if (name.Length > 0) CameraNamesList.Add(new ConfCameraNamesData { channel = i, name = name });
            }
            DialogResult = DialogResult.OK;
        }
    }
}
