namespace IxdeDex
{
    partial class DatabasePanel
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblServerAddress = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.lblDatabaseName = new System.Windows.Forms.Label();
            this.txtDatabase = new System.Windows.Forms.TextBox();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.btCreate = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.btUpdate = new System.Windows.Forms.Button();
            this.btTestExisting = new System.Windows.Forms.Button();
            this.ckUseReferenceUser = new System.Windows.Forms.CheckBox();
            this.btSelect = new System.Windows.Forms.Button();
            this.lblWaitingMessage = new System.Windows.Forms.Label();
            this.lblDataStoreDuration = new System.Windows.Forms.Label();
            this.cbDataDuration = new System.Windows.Forms.ComboBox();
            this.lblDays = new System.Windows.Forms.Label();
            this.lblDataDeletionSchedule = new System.Windows.Forms.Label();
            this.dtDeletionSchedule = new System.Windows.Forms.DateTimePicker();
            this.btBackup = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblServerAddress
            // 
            this.lblServerAddress.AutoSize = true;
            this.lblServerAddress.Location = new System.Drawing.Point(35, 33);
            this.lblServerAddress.Name = "lblServerAddress";
            this.lblServerAddress.Size = new System.Drawing.Size(79, 13);
            this.lblServerAddress.TabIndex = 1;
            this.lblServerAddress.Text = "Server Address";
            // 
            // txtServer
            // 
            this.txtServer.Location = new System.Drawing.Point(173, 30);
            this.txtServer.Name = "txtServer";
            this.txtServer.Size = new System.Drawing.Size(152, 20);
            this.txtServer.TabIndex = 2;
            // 
            // lblDatabaseName
            // 
            this.lblDatabaseName.AutoSize = true;
            this.lblDatabaseName.Location = new System.Drawing.Point(35, 73);
            this.lblDatabaseName.Name = "lblDatabaseName";
            this.lblDatabaseName.Size = new System.Drawing.Size(84, 13);
            this.lblDatabaseName.TabIndex = 3;
            this.lblDatabaseName.Text = "Database Name";
            // 
            // txtDatabase
            // 
            this.txtDatabase.Location = new System.Drawing.Point(173, 73);
            this.txtDatabase.Name = "txtDatabase";
            this.txtDatabase.Size = new System.Drawing.Size(152, 20);
            this.txtDatabase.TabIndex = 4;
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(173, 114);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(152, 20);
            this.txtLogin.TabIndex = 6;
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Location = new System.Drawing.Point(35, 114);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(33, 13);
            this.lblLogin.TabIndex = 5;
            this.lblLogin.Text = "Login";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(173, 157);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(152, 20);
            this.txtPassword.TabIndex = 8;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(35, 157);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 7;
            this.lblPassword.Text = "Password";
            // 
            // btCreate
            // 
            this.btCreate.Location = new System.Drawing.Point(157, 194);
            this.btCreate.Name = "btCreate";
            this.btCreate.Size = new System.Drawing.Size(130, 23);
            this.btCreate.TabIndex = 9;
            this.btCreate.Text = "Open database wizard";
            this.btCreate.UseVisualStyleBackColor = true;
            this.btCreate.Click += new System.EventHandler(this.btCreate_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(33, 440);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(120, 13);
            this.label6.TabIndex = 10;
            this.label6.Text = "Set reference user table";
            this.label6.Visible = false;
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(205, 342);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(75, 23);
            this.btUpdate.TabIndex = 13;
            this.btUpdate.Text = "Save";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // btTestExisting
            // 
            this.btTestExisting.Location = new System.Drawing.Point(33, 194);
            this.btTestExisting.Name = "btTestExisting";
            this.btTestExisting.Size = new System.Drawing.Size(120, 23);
            this.btTestExisting.TabIndex = 14;
            this.btTestExisting.Text = "Test connection ...";
            this.btTestExisting.UseVisualStyleBackColor = true;
            this.btTestExisting.Click += new System.EventHandler(this.btTestExisting_Click);
            // 
            // ckUseReferenceUser
            // 
            this.ckUseReferenceUser.AutoSize = true;
            this.ckUseReferenceUser.Location = new System.Drawing.Point(36, 469);
            this.ckUseReferenceUser.Name = "ckUseReferenceUser";
            this.ckUseReferenceUser.Size = new System.Drawing.Size(212, 17);
            this.ckUseReferenceUser.TabIndex = 15;
            this.ckUseReferenceUser.Text = "Use reference user from a defined table";
            this.ckUseReferenceUser.UseVisualStyleBackColor = true;
            this.ckUseReferenceUser.Visible = false;
            this.ckUseReferenceUser.CheckedChanged += new System.EventHandler(this.ckUseReferenceUser_CheckedChanged);
            // 
            // btSelect
            // 
            this.btSelect.Enabled = false;
            this.btSelect.Location = new System.Drawing.Point(211, 492);
            this.btSelect.Name = "btSelect";
            this.btSelect.Size = new System.Drawing.Size(75, 23);
            this.btSelect.TabIndex = 16;
            this.btSelect.Text = "Select ...";
            this.btSelect.UseVisualStyleBackColor = true;
            this.btSelect.Visible = false;
            this.btSelect.Click += new System.EventHandler(this.btSelect_Click);
            // 
            // lblWaitingMessage
            // 
            this.lblWaitingMessage.AutoSize = true;
            this.lblWaitingMessage.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.lblWaitingMessage.Location = new System.Drawing.Point(37, 225);
            this.lblWaitingMessage.Name = "lblWaitingMessage";
            this.lblWaitingMessage.Size = new System.Drawing.Size(251, 13);
            this.lblWaitingMessage.TabIndex = 17;
            this.lblWaitingMessage.Text = "Please wait for several seconds to open database...";
            this.lblWaitingMessage.Visible = false;
            // 
            // lblDataStoreDuration
            // 
            this.lblDataStoreDuration.AutoSize = true;
            this.lblDataStoreDuration.Location = new System.Drawing.Point(35, 249);
            this.lblDataStoreDuration.Name = "lblDataStoreDuration";
            this.lblDataStoreDuration.Size = new System.Drawing.Size(97, 13);
            this.lblDataStoreDuration.TabIndex = 18;
            this.lblDataStoreDuration.Text = "Data store duration";
            // 
            // cbDataDuration
            // 
            this.cbDataDuration.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDataDuration.FormattingEnabled = true;
            this.cbDataDuration.Location = new System.Drawing.Point(173, 246);
            this.cbDataDuration.Name = "cbDataDuration";
            this.cbDataDuration.Size = new System.Drawing.Size(73, 21);
            this.cbDataDuration.TabIndex = 19;
            // 
            // lblDays
            // 
            this.lblDays.AutoSize = true;
            this.lblDays.Location = new System.Drawing.Point(252, 249);
            this.lblDays.Name = "lblDays";
            this.lblDays.Size = new System.Drawing.Size(29, 13);
            this.lblDays.TabIndex = 20;
            this.lblDays.Text = "days";
            // 
            // lblDataDeletionSchedule
            // 
            this.lblDataDeletionSchedule.AutoSize = true;
            this.lblDataDeletionSchedule.Location = new System.Drawing.Point(35, 293);
            this.lblDataDeletionSchedule.Name = "lblDataDeletionSchedule";
            this.lblDataDeletionSchedule.Size = new System.Drawing.Size(116, 13);
            this.lblDataDeletionSchedule.TabIndex = 21;
            this.lblDataDeletionSchedule.Text = "Data deletion schedule";
            // 
            // dtDeletionSchedule
            // 
            this.dtDeletionSchedule.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtDeletionSchedule.Location = new System.Drawing.Point(173, 289);
            this.dtDeletionSchedule.Name = "dtDeletionSchedule";
            this.dtDeletionSchedule.ShowUpDown = true;
            this.dtDeletionSchedule.Size = new System.Drawing.Size(108, 20);
            this.dtDeletionSchedule.TabIndex = 22;
            // 
            // btBackup
            // 
            this.btBackup.Location = new System.Drawing.Point(290, 194);
            this.btBackup.Name = "btBackup";
            this.btBackup.Size = new System.Drawing.Size(130, 23);
            this.btBackup.TabIndex = 23;
            this.btBackup.Text = "Open database wizard";
            this.btBackup.UseVisualStyleBackColor = true;
            this.btBackup.Click += new System.EventHandler(this.btBackup_Click);
            // 
            // DatabasePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btBackup);
            this.Controls.Add(this.dtDeletionSchedule);
            this.Controls.Add(this.lblDataDeletionSchedule);
            this.Controls.Add(this.lblDays);
            this.Controls.Add(this.cbDataDuration);
            this.Controls.Add(this.lblDataStoreDuration);
            this.Controls.Add(this.lblWaitingMessage);
            this.Controls.Add(this.btSelect);
            this.Controls.Add(this.ckUseReferenceUser);
            this.Controls.Add(this.btTestExisting);
            this.Controls.Add(this.btUpdate);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.btCreate);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.lblLogin);
            this.Controls.Add(this.txtDatabase);
            this.Controls.Add(this.lblDatabaseName);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.lblServerAddress);
            this.Name = "DatabasePanel";
            this.Size = new System.Drawing.Size(588, 654);
            this.Load += new System.EventHandler(this.DatabasePanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblServerAddress;
        private System.Windows.Forms.TextBox txtServer;
        private System.Windows.Forms.Label lblDatabaseName;
        private System.Windows.Forms.TextBox txtDatabase;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label lblLogin;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Button btCreate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.Button btTestExisting;
        private System.Windows.Forms.CheckBox ckUseReferenceUser;
        private System.Windows.Forms.Button btSelect;
        private System.Windows.Forms.Label lblWaitingMessage;
        private System.Windows.Forms.ComboBox cbDataDuration;
        private System.Windows.Forms.Label lblDays;
        private System.Windows.Forms.Label lblDataDeletionSchedule;
        private System.Windows.Forms.DateTimePicker dtDeletionSchedule;
        private System.Windows.Forms.Label lblDataStoreDuration;
        private System.Windows.Forms.Button btBackup;
    }
}
