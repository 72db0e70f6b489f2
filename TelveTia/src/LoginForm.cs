/*
 * Shows a login dialog with inputs for server address, server port, login name and password, an
 * auto-login checkbox, and OK and Cancel buttons. Callers can hide or disable any of these through
 * the public methods, and read or fill the inputs through the panel properties. Pressing OK runs
 * the optional empty-field check. If the check passes, it sets the dialog result to OK and raises
 * OnOK. Hidden panels take no space, and the form is sized to the stacked panels when it loads.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace TelveTia
{
    public class LoginForm : Form
    {
        private IContainer components;
        private FlowLayoutPanel flMainLayer;
        private BasicInputPanel biServerAddress;
        private BasicInputPanel biServerPort;
        private BasicInputPanel biLoginName;
        private BasicInputPanel biLoginPassword;
        private Panel pnButtons;
        private Button btCancel;
        private Button btOK;
        private PictureBox pictureBox1;
        private Panel pnAutoLogin;
        private CheckBox ckAutoLogin;

        /// <summary>
        /// When true, OK first checks that every visible input is filled. When false, OK is
        /// accepted at once.
        /// </summary>
        public bool AutoValidation { get; set; }
        /// <summary>
        /// Shown in an exclamation message box when the OK check fails. The dialog stays open.
        /// </summary>
        public string ValidationErrorMessage { get; set; }

        /// <summary>
        /// These accessors hand out the live controls, so callers read and set values on them
        /// directly.
        /// </summary>
        public BasicInputPanel ServerAddressPanel { get { return this.biServerAddress; } }
        public BasicInputPanel ServerPortPanel { get { return this.biServerPort; } }
        public BasicInputPanel LoginNamePanel { get { return this.biLoginName; } }
        public BasicInputPanel LoginPasswordPanel { get { return this.biLoginPassword; } }
        public CheckBox AutoLoginBox { get { return this.ckAutoLogin; } }
        public Button OKButton { get { return this.btOK; } }
        public Button CancelButton { get { return this.btCancel; } }

        /// <summary>
        /// Raised only after the check passes, or when AutoValidation is off, and only after
        /// DialogResult is already OK.
        /// </summary>
        public event EventHandler OnOK;

        public LoginForm()
        {
            InitializeComponent();
        }

        private void LoginForm_Load(object sender, EventArgs e)
        {
            // The window is fitted to the auto-sizing flow panel, so collapsed panels shrink the
            // dialog. This happens only on Load, so Hide calls must come before the form is first
            // shown.
            this.Size = this.SizeFromClientSize(flMainLayer.Size);
        }

        /* Normal functions for controlling */
        #region Input Panel
        public void HideServerAddress() { this.biServerAddress.Height = 0; this.biServerAddress.Visible = false; }
        /// <summary>
        /// Each Hide method sets height zero and visibility off. The top-down flow panel then
        /// closes the gap, and Validate skips that field.
        /// </summary>
        public void HideServerPort() { this.biServerPort.Height = 0; this.biServerPort.Visible = false; }
        public void HideLoginName() { this.biLoginName.Height = 0; this.biLoginName.Visible = false; }
        public void HideLoginPassword() { this.biLoginPassword.Height = 0; this.biLoginPassword.Visible = false; }
        public void HideAutoLogin() { this.pnAutoLogin.Height = 0; this.pnAutoLogin.Visible = false; }

        /// <summary>
        /// Disabling keeps the panel on screen and still checked by Validate, unlike hiding.
        /// </summary>
        public void EnabledServerAddress(bool enabled) { this.biServerAddress.Enabled = enabled; }
        public void EnabledServerPort(bool enabled) { this.biServerPort.Enabled = enabled; }
        public void EnabledLoginName(bool enabled) { this.biLoginName.Enabled = enabled; }
        public void EnabledLoginPassword(bool enabled) { this.biLoginPassword.Enabled = enabled; }
        public void EnabledAutoLogin(bool enabled) { this.pnAutoLogin.Enabled = enabled; }
        #endregion


        private void btOK_Click(object sender, EventArgs e)
        {
            if(this.AutoValidation == true)
            {
                if(Validate() == false)
                {
                    // Returning here leaves DialogResult unchanged, so the dialog stays open for
                    // correction.
                    MessageBox.Show(ValidationErrorMessage, "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
            }
            this.DialogResult = DialogResult.OK;

            if (OnOK != null)
                OnOK(this, e);
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Only visible panels are checked, and null or zero-length Text fails. For example, after
        /// HideServerPort an empty port does not block OK. Text of a single space passes.
        /// </summary>
        private bool Validate()
        {
            if(this.biServerAddress.Visible)
            {
                if (this.biServerAddress.Text == null || this.biServerAddress.Text.Length == 0)
                    return false;
            }

            if(this.biServerPort.Visible)
            {
                if (this.biServerPort.Text == null || this.biServerPort.Text.Length == 0)
                    return false;
            }

            if(this.biLoginName.Visible)
            {
                if (this.biLoginName.Text == null || this.biLoginName.Text.Length == 0)
                    return false;
            }

            if(this.biLoginPassword.Visible)
            {
                if (this.biLoginPassword.Text == null || this.biLoginPassword.Text.Length == 0)
                    return false;
            }

            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The order of the Controls.Add calls on flMainLayer sets the top-to-bottom order of the
        /// rows. AcceptButton makes Enter run the same OK handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.flMainLayer = new FlowLayoutPanel();
            this.pnAutoLogin = new Panel();
            this.ckAutoLogin = new CheckBox();
            this.pictureBox1 = new PictureBox();
            this.pnButtons = new Panel();
            this.btCancel = new Button();
            this.btOK = new Button();
            this.biServerAddress = new BasicInputPanel();
            this.biServerPort = new BasicInputPanel();
            this.biLoginName = new BasicInputPanel();
            this.biLoginPassword = new BasicInputPanel();
            this.flMainLayer.SuspendLayout();
            this.pnAutoLogin.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.pnButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // flMainLayer
            // 
            this.flMainLayer.AutoSize = true;
            this.flMainLayer.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.flMainLayer.Controls.Add(this.biServerAddress);
            this.flMainLayer.Controls.Add(this.biServerPort);
            this.flMainLayer.Controls.Add(this.biLoginName);
            this.flMainLayer.Controls.Add(this.biLoginPassword);
            this.flMainLayer.Controls.Add(this.pnAutoLogin);
            this.flMainLayer.Controls.Add(this.pictureBox1);
            this.flMainLayer.Controls.Add(this.pnButtons);
            this.flMainLayer.FlowDirection = FlowDirection.TopDown;
            this.flMainLayer.Location = new Point(0, 0);
            this.flMainLayer.Name = "flMainLayer";
            this.flMainLayer.Size = new Size(253, 227);
            this.flMainLayer.TabIndex = 0;
            // 
            // pnAutoLogin
            // 
            this.pnAutoLogin.Controls.Add(this.ckAutoLogin);
            this.pnAutoLogin.Location = new Point(3, 143);
            this.pnAutoLogin.Name = "pnAutoLogin";
            this.pnAutoLogin.Size = new Size(247, 38);
            this.pnAutoLogin.TabIndex = 5;
            // 
            // ckAutoLogin
            // 
            this.ckAutoLogin.Location = new Point(102, 4);
            this.ckAutoLogin.Name = "ckAutoLogin";
            this.ckAutoLogin.Size = new Size(142, 31);
            this.ckAutoLogin.TabIndex = 0;
            this.ckAutoLogin.Text = "checkBox1";
            this.ckAutoLogin.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = Color.LightGray;
            this.pictureBox1.Location = new Point(3, 194);
            this.pictureBox1.Margin = new Padding(3, 10, 3, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(247, 1);
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // pnButtons
            // 
            this.pnButtons.Controls.Add(this.btCancel);
            this.pnButtons.Controls.Add(this.btOK);
            this.pnButtons.Location = new Point(3, 198);
            this.pnButtons.Name = "pnButtons";
            this.pnButtons.Size = new Size(247, 26);
            this.pnButtons.TabIndex = 4;
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Location = new Point(132, 2);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // btOK
            // 
            this.btOK.Location = new Point(51, 2);
            this.btOK.Name = "btOK";
            this.btOK.Size = new Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "OK";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new EventHandler(this.btOK_Click);
            // 
            // biServerAddress
            // 
            this.biServerAddress.InputType = BasicInputPanel.ENUM_INPUTTYPE.NORMAL;
            this.biServerAddress.Label = "Server Address";
            this.biServerAddress.Location = new Point(3, 3);
            this.biServerAddress.Name = "biServerAddress";
            this.biServerAddress.Size = new Size(247, 29);
            this.biServerAddress.TabIndex = 0;
            // 
            // biServerPort
            // 
            this.biServerPort.InputType = BasicInputPanel.ENUM_INPUTTYPE.NUMERIC;
            this.biServerPort.Label = "Server Port";
            this.biServerPort.Location = new Point(3, 38);
            this.biServerPort.Name = "biServerPort";
            this.biServerPort.Size = new Size(247, 29);
            this.biServerPort.TabIndex = 1;
            // 
            // biLoginName
            // 
            this.biLoginName.InputType = BasicInputPanel.ENUM_INPUTTYPE.NORMAL;
            this.biLoginName.Label = "Login Name";
            this.biLoginName.Location = new Point(3, 73);
            this.biLoginName.Name = "biLoginName";
            this.biLoginName.Size = new Size(247, 29);
            this.biLoginName.TabIndex = 2;
            // 
            // biLoginPassword
            // 
            this.biLoginPassword.InputType = BasicInputPanel.ENUM_INPUTTYPE.PASSWORD;
            this.biLoginPassword.Label = "Password";
            this.biLoginPassword.Location = new Point(3, 108);
            this.biLoginPassword.Name = "biLoginPassword";
            this.biLoginPassword.Size = new Size(247, 29);
            this.biLoginPassword.TabIndex = 3;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btOK;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(310, 366);
            this.Controls.Add(this.flMainLayer);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "LoginForm";
            this.Load += new EventHandler(this.LoginForm_Load);
            this.flMainLayer.ResumeLayout(false);
            this.pnAutoLogin.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.pnButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
