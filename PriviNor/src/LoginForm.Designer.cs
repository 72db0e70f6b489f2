namespace PriviNor
{
    partial class LoginForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.btLogin = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.lblUsername = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.btEditServer = new System.Windows.Forms.Button();
            this.cbServer = new System.Windows.Forms.ComboBox();
            this.pnServerPanel = new System.Windows.Forms.Panel();
            this.pnLoginPanel = new System.Windows.Forms.Panel();
            this.ckAutoLogin = new System.Windows.Forms.CheckBox();
            this.flLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.pnServerPanel.SuspendLayout();
            this.pnLoginPanel.SuspendLayout();
            this.flLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // btLogin
            // 
            this.btLogin.Location = new System.Drawing.Point(92, 107);
            this.btLogin.Name = "btLogin";
            this.btLogin.Size = new System.Drawing.Size(75, 23);
            this.btLogin.TabIndex = 0;
            this.btLogin.Text = "Login";
            this.btLogin.UseVisualStyleBackColor = true;
            this.btLogin.Click += new System.EventHandler(this.btLogin_Click);
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Location = new System.Drawing.Point(173, 107);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // lblUsername
            // 
            this.lblUsername.AutoSize = true;
            this.lblUsername.Location = new System.Drawing.Point(6, 13);
            this.lblUsername.Name = "lblUsername";
            this.lblUsername.Size = new System.Drawing.Size(58, 13);
            this.lblUsername.TabIndex = 2;
            this.lblUsername.Text = "User name";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(6, 45);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "Password";
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(97, 13);
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(224, 20);
            this.txtUsername.TabIndex = 4;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(97, 45);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(224, 20);
            this.txtPassword.TabIndex = 5;
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = true;
            this.lblServer.Location = new System.Drawing.Point(7, 14);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(38, 13);
            this.lblServer.TabIndex = 6;
            this.lblServer.Text = "Server";
            // 
            // btEditServer
            // 
            this.btEditServer.Location = new System.Drawing.Point(258, 11);
            this.btEditServer.Name = "btEditServer";
            this.btEditServer.Size = new System.Drawing.Size(62, 23);
            this.btEditServer.TabIndex = 8;
            this.btEditServer.Text = "Edit";
            this.btEditServer.UseVisualStyleBackColor = true;
            this.btEditServer.Click += new System.EventHandler(this.btEditServer_Click);
            // 
            // cbServer
            // 
            this.cbServer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbServer.FormattingEnabled = true;
            this.cbServer.Location = new System.Drawing.Point(97, 12);
            this.cbServer.Name = "cbServer";
            this.cbServer.Size = new System.Drawing.Size(156, 21);
            this.cbServer.TabIndex = 9;
            this.cbServer.SelectedIndexChanged += new System.EventHandler(this.cbServer_SelectedIndexChanged);
            // 
            // pnServerPanel
            // 
            this.pnServerPanel.Controls.Add(this.btEditServer);
            this.pnServerPanel.Controls.Add(this.cbServer);
            this.pnServerPanel.Controls.Add(this.lblServer);
            this.pnServerPanel.Location = new System.Drawing.Point(3, 3);
            this.pnServerPanel.Name = "pnServerPanel";
            this.pnServerPanel.Size = new System.Drawing.Size(330, 34);
            this.pnServerPanel.TabIndex = 10;
            // 
            // pnLoginPanel
            // 
            this.pnLoginPanel.Controls.Add(this.ckAutoLogin);
            this.pnLoginPanel.Controls.Add(this.txtUsername);
            this.pnLoginPanel.Controls.Add(this.btLogin);
            this.pnLoginPanel.Controls.Add(this.txtPassword);
            this.pnLoginPanel.Controls.Add(this.btCancel);
            this.pnLoginPanel.Controls.Add(this.lblUsername);
            this.pnLoginPanel.Controls.Add(this.lblPassword);
            this.pnLoginPanel.Location = new System.Drawing.Point(3, 43);
            this.pnLoginPanel.Name = "pnLoginPanel";
            this.pnLoginPanel.Size = new System.Drawing.Size(330, 140);
            this.pnLoginPanel.TabIndex = 11;
            // 
            // ckAutoLogin
            // 
            this.ckAutoLogin.AutoSize = true;
            this.ckAutoLogin.Location = new System.Drawing.Point(97, 78);
            this.ckAutoLogin.Name = "ckAutoLogin";
            this.ckAutoLogin.Size = new System.Drawing.Size(80, 17);
            this.ckAutoLogin.TabIndex = 6;
            this.ckAutoLogin.Text = "checkBox1";
            this.ckAutoLogin.UseVisualStyleBackColor = true;
            // 
            // flLayout
            // 
            this.flLayout.AutoSize = true;
            this.flLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flLayout.Controls.Add(this.pnServerPanel);
            this.flLayout.Controls.Add(this.pnLoginPanel);
            this.flLayout.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flLayout.Location = new System.Drawing.Point(4, 4);
            this.flLayout.Name = "flLayout";
            this.flLayout.Size = new System.Drawing.Size(336, 186);
            this.flLayout.TabIndex = 12;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.btLogin;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btCancel;
            this.ClientSize = new System.Drawing.Size(341, 192);
            this.Controls.Add(this.flLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LoginForm";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.pnServerPanel.ResumeLayout(false);
            this.pnServerPanel.PerformLayout();
            this.pnLoginPanel.ResumeLayout(false);
            this.pnLoginPanel.PerformLayout();
            this.flLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btLogin;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label lblUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblServer;
        private System.Windows.Forms.Button btEditServer;
        private System.Windows.Forms.ComboBox cbServer;
        private System.Windows.Forms.Panel pnServerPanel;
        private System.Windows.Forms.Panel pnLoginPanel;
        private System.Windows.Forms.FlowLayoutPanel flLayout;
        private System.Windows.Forms.CheckBox ckAutoLogin;
    }
}
