/*
 * Dialog that collects a user name and a password typed twice, and sets DialogResult to OK only
 * when all three boxes are filled and the confirmation matches. The caller's password is held in
 * the password box's Tag rather than its Text, so the box can show placeholder text while the
 * value is kept apart. Tag starts following the typed text only after the Load event.
 */
using System;
using System.Net.Sockets;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;
using TelveTia;

namespace PriviNor
{
    public partial class AutologinForm : Form
    {
        const string constDefaultPassword = "00000000000000";
        bool m_bLoaded = false;

        #region public properties
        public string User
        {
            set { txtUser.Text = value; }
            get { return txtUser.Text; }
        }
        public string Password
        {
            // Setting Password changes only Tag, so the box keeps showing whatever text it had.
            set { txtPassword.Tag = value; }
            get { return (string)txtPassword.Tag; }
        }
        #endregion

        public AutologinForm()
        {
            InitializeComponent();
            InitializeDynamicComponent();
        }

        void InitializeDynamicComponent()
        {
            lblUser.Text = DALBENOAppString.User;
            lblPassword.Text = DALBENOAppString.Password;
            lblConfirm.Text = DALBENOAppString.ConfirmPassword;
            btOK.Text = DALBENOAppString.OK;
            btCancel.Text = DALBENOAppString.Cancel;
            // This assignment raises TextChanged before Load, while m_bLoaded is still false, so
            // it leaves Tag untouched.
            txtPassword.Text = constDefaultPassword;
            txtPassword.SelectAll();
        }

        private void btOK_Click(object sender, EventArgs e)
        {
            if (txtPassword.Text == "" || txtConfirm.Text == "" || txtUser.Text == "")
            {
                Common.DisplayMessageBox(this, (int)Common.BUTTON_TYPE.OK_ONLY, DALBENOAppString.MsgFillArgument, DALBENOAppString.Warning, "");
                return;
            }
            // Compares the stored Tag, not the visible text, so a password set through Password
            // and left unedited must still be typed into the confirm box to pass.
            if ((string)txtPassword.Tag != txtConfirm.Text)
            {
                Common.DisplayMessageBox(this, (int)Common.BUTTON_TYPE.OK_ONLY, DALBENOAppString.MsgFailToConformPassword, DALBENOAppString.Warning, "");
                return;
            }
            DialogResult = DialogResult.OK;
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void txtPassword_TextChanged(object sender, EventArgs e)
        {
            if (m_bLoaded)
                txtPassword.Tag = txtPassword.Text;
        }

        private void AutologinForm_Load(object sender, EventArgs e)
        {
            m_bLoaded = true;
        }
    }
}
