/*
 * A tool-window dialog with one text box. Because StartPosition is Manual, the caller sets
 * ViewName and Location, then reads ViewName after ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;

namespace PriviNor
{
    /// <summary>
    /// Asks for a view's new name; it opens where the caller puts it.
    /// </summary>
    public class RenameViewForm : Form
    {
        private TextBox txtName = new TextBox();
        private Button btOK = new Button();
        private Button btCancel = new Button();

        public RenameViewForm()
        {
            Text = DALBENOAppString.Rename;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            // With manual placement the form appears at its Location value instead of being
            // centred.
            StartPosition = FormStartPosition.Manual;
            ClientSize = new Size(280, 70);
            txtName.SetBounds(10, 10, 260, 20);
            btOK.SetBounds(110, 38, 75, 23);
            btOK.Text = DALBENOAppString.OK;
            btOK.DialogResult = DialogResult.OK;
            btCancel.SetBounds(195, 38, 75, 23);
            btCancel.Text = DALBENOAppString.Cancel;
            btCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtName, btOK, btCancel });
            // Enter confirms and Esc cancels, through the buttons' DialogResult values.
            AcceptButton = btOK;
            CancelButton = btCancel;
        }

        public string ViewName { get { return txtName.Text; } set { txtName.Text = value; } }
    }
}
