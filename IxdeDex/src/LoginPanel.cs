using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;

namespace IxdeDex
{
    /// <summary>
    /// The first page: the user logs in to this server's setup. MainForm.OnLogin checks the user.
    /// </summary>
    public class LoginPanel : UserControl
    {
        private TextBox txtServer = new TextBox();
        private TextBox txtPort = new TextBox();
        private TextBox txtUser = new TextBox();
        private TextBox txtPassword = new TextBox();
        private Button btLogin = new Button();

        public string ServerAddress
        {
            get { return txtServer.Text; }
            set { txtServer.Text = value; }
        }

        /// <summary>
        /// 0 leaves the box empty.
        /// </summary>
        public int ServerPort
        {
            get { return txtPort.TextLength > 0 ? Convert.ToInt32(txtPort.Text) : 0; }
            set { txtPort.Text = value > 0 ? value.ToString() : ""; }
        }

        public string LoginUser
        {
            get { return txtUser.Text; }
            set { txtUser.Text = value; }
        }

        public string LoginPassword
        {
            get { return txtPassword.Text; }
            set { txtPassword.Text = value; }
        }

        public LoginPanel()
        {
            string[] strLabels = { DALBENOAppString.Server, DALBENOAppString.Port, DALBENOAppString.User, DALBENOAppString.Password };
            TextBox[] txtBoxes = { txtServer, txtPort, txtUser, txtPassword };
            for (int i = 0; i < txtBoxes.Length; i++)
            {
                Controls.Add(new Label { Text = strLabels[i], Location = new Point(200, 150 + i * 30), Size = new Size(100, 20) });
                txtBoxes[i].Location = new Point(300, 148 + i * 30);
                txtBoxes[i].Width = 200;
                Controls.Add(txtBoxes[i]);
            }
            // The server is the one this program sets up; its address and port are shown only.
            txtServer.ReadOnly = txtPort.ReadOnly = true;
            txtPassword.UseSystemPasswordChar = true;
            txtPassword.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) btLogin.PerformClick(); };
            btLogin.Text = DALBENOAppString.Login;
            btLogin.Location = new Point(400, 275);
            btLogin.Size = new Size(100, 25);
            btLogin.Click += (s, e) => ((MainForm)ParentForm).OnLogin();
            Controls.Add(btLogin);
        }

        /// <summary>
        /// Started from the client, the user it is logged in as logs in here.
        /// </summary>
        public void SetControlEnabled(ENUM_STARTMODE startmode)
        {
            txtUser.Enabled = startmode != ENUM_STARTMODE.LOADFORCLIENT || txtUser.TextLength == 0;
            txtPassword.Focus();
        }
    }
}
