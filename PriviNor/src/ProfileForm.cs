/*
 * A fixed-size modal dialog for a profile name and a default flag. The caller sets ProfileName,
 * Default and DefaultEnabled before ShowDialog and reads them back afterwards, because each
 * property reads and writes its control directly. OK and Cancel close the dialog through their
 * DialogResult values, and Enter and Esc are mapped to them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;

namespace PriviNor
{
    /// <summary>
    /// Asks for a profile's name and whether it is the default one.
    /// </summary>
    public class ProfileForm : Form
    {
        private TextBox txtName = new TextBox();
        private CheckBox ckDefault = new CheckBox();
        private Button btOK = new Button();
        private Button btCancel = new Button();

        public ProfileForm()
        {
            Text = DALBENOAppString.Profile;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(280, 100);
            txtName.SetBounds(10, 10, 260, 20);
            ckDefault.SetBounds(10, 38, 260, 20);
            ckDefault.Text = DALBENOAppString.SetDefault;
            btOK.SetBounds(110, 68, 75, 23);
            btOK.Text = DALBENOAppString.OK;
            // Setting DialogResult on the button closes the modal dialog without needing a Click
            // handler.
            btOK.DialogResult = DialogResult.OK;
            btCancel.SetBounds(195, 68, 75, 23);
            btCancel.Text = DALBENOAppString.Cancel;
            btCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtName, ckDefault, btOK, btCancel });
            AcceptButton = btOK;
            CancelButton = btCancel;
        }

        public string ProfileName { get { return txtName.Text; } set { txtName.Text = value; } }

        public bool Default { get { return ckDefault.Checked; } set { ckDefault.Checked = value; } }

        /// <summary>
        /// Lets the caller grey out the check box, so Default can be shown but not changed.
        /// </summary>
        public bool DefaultEnabled { get { return ckDefault.Enabled; } set { ckDefault.Enabled = value; } }
    }
}
