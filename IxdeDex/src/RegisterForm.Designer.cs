namespace IxdeDex
{
    partial class RegisterForm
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
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.tlBase = new System.Windows.Forms.TableLayoutPanel();
            this.gbEnableEvents = new System.Windows.Forms.GroupBox();
            this.btDeselectAllMotions = new System.Windows.Forms.Button();
            this.flLayoutMotion = new System.Windows.Forms.FlowLayoutPanel();
            this.btSelectAllMotions = new System.Windows.Forms.Button();
            this.pnDeviceInfo = new System.Windows.Forms.Panel();
            this.lblPort2 = new System.Windows.Forms.Label();
            this.lblPort1 = new System.Windows.Forms.Label();
            this.txtSetupURL = new System.Windows.Forms.TextBox();
            this.lblSetupURL = new System.Windows.Forms.Label();
            this.txtName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.txtIPAddress = new System.Windows.Forms.TextBox();
            this.txtPort2 = new System.Windows.Forms.TextBox();
            this.btTest = new System.Windows.Forms.Button();
            this.cbDevicetype = new System.Windows.Forms.ComboBox();
            this.lblDevceType = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.txtUsername = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtPort1 = new System.Windows.Forms.TextBox();
            this.lblPort = new System.Windows.Forms.Label();
            this.btScan = new System.Windows.Forms.Button();
            this.lblIPAddress = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btEditCameraNames = new System.Windows.Forms.Button();
            this.gbEnableCameras = new System.Windows.Forms.GroupBox();
            this.btDeselectAllCameras = new System.Windows.Forms.Button();
            this.flLayoutCamera = new System.Windows.Forms.FlowLayoutPanel();
            this.btSelectAllCameras = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.ckUseCameraNameFromDevice = new System.Windows.Forms.CheckBox();
            this.tlBase.SuspendLayout();
            this.gbEnableEvents.SuspendLayout();
            this.pnDeviceInfo.SuspendLayout();
            this.panel1.SuspendLayout();
            this.gbEnableCameras.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btOK
            // 
            this.btOK.Location = new System.Drawing.Point(323, 6);
            this.btOK.Name = "btOK";
            this.btOK.Size = new System.Drawing.Size(75, 23);
            this.btOK.TabIndex = 0;
            this.btOK.Text = "Done";
            this.btOK.UseVisualStyleBackColor = true;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(403, 6);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 1;
            this.btCancel.Text = "Cancel";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // tlBase
            // 
            this.tlBase.ColumnCount = 1;
            this.tlBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlBase.Controls.Add(this.gbEnableEvents, 0, 2);
            this.tlBase.Controls.Add(this.pnDeviceInfo, 0, 0);
            this.tlBase.Controls.Add(this.panel1, 0, 4);
            this.tlBase.Controls.Add(this.gbEnableCameras, 0, 1);
            this.tlBase.Controls.Add(this.panel2, 0, 3);
            this.tlBase.Location = new System.Drawing.Point(0, 0);
            this.tlBase.Name = "tlBase";
            this.tlBase.RowCount = 5;
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 285F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 115F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tlBase.Size = new System.Drawing.Size(489, 592);
            this.tlBase.TabIndex = 16;
            // 
            // gbEnableEvents
            // 
            this.gbEnableEvents.Controls.Add(this.btDeselectAllMotions);
            this.gbEnableEvents.Controls.Add(this.flLayoutMotion);
            this.gbEnableEvents.Controls.Add(this.btSelectAllMotions);
            this.gbEnableEvents.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEnableEvents.Location = new System.Drawing.Point(3, 403);
            this.gbEnableEvents.Name = "gbEnableEvents";
            this.gbEnableEvents.Size = new System.Drawing.Size(483, 109);
            this.gbEnableEvents.TabIndex = 19;
            this.gbEnableEvents.TabStop = false;
            this.gbEnableEvents.Text = "Monitor Motion Detection";
            // 
            // btDeselectAllMotions
            // 
            this.btDeselectAllMotions.Location = new System.Drawing.Point(404, 80);
            this.btDeselectAllMotions.Name = "btDeselectAllMotions";
            this.btDeselectAllMotions.Size = new System.Drawing.Size(74, 23);
            this.btDeselectAllMotions.TabIndex = 17;
            this.btDeselectAllMotions.Text = "Deselect All";
            this.btDeselectAllMotions.UseVisualStyleBackColor = true;
            this.btDeselectAllMotions.Visible = false;
            this.btDeselectAllMotions.Click += new System.EventHandler(this.btDeselectAllMotions_Click);
            // 
            // flLayoutMotion
            // 
            this.flLayoutMotion.AutoScroll = true;
            this.flLayoutMotion.Location = new System.Drawing.Point(7, 19);
            this.flLayoutMotion.Name = "flLayoutMotion";
            this.flLayoutMotion.Size = new System.Drawing.Size(469, 55);
            this.flLayoutMotion.TabIndex = 1;
            // 
            // btSelectAllMotions
            // 
            this.btSelectAllMotions.Location = new System.Drawing.Point(323, 80);
            this.btSelectAllMotions.Name = "btSelectAllMotions";
            this.btSelectAllMotions.Size = new System.Drawing.Size(76, 23);
            this.btSelectAllMotions.TabIndex = 16;
            this.btSelectAllMotions.Text = "Select All";
            this.btSelectAllMotions.UseVisualStyleBackColor = true;
            this.btSelectAllMotions.Visible = false;
            this.btSelectAllMotions.Click += new System.EventHandler(this.btSelectAllMotions_Click);
            // 
            // pnDeviceInfo
            // 
            this.pnDeviceInfo.Controls.Add(this.lblPort2);
            this.pnDeviceInfo.Controls.Add(this.lblPort1);
            this.pnDeviceInfo.Controls.Add(this.txtSetupURL);
            this.pnDeviceInfo.Controls.Add(this.lblSetupURL);
            this.pnDeviceInfo.Controls.Add(this.txtName);
            this.pnDeviceInfo.Controls.Add(this.lblName);
            this.pnDeviceInfo.Controls.Add(this.txtIPAddress);
            this.pnDeviceInfo.Controls.Add(this.txtPort2);
            this.pnDeviceInfo.Controls.Add(this.btTest);
            this.pnDeviceInfo.Controls.Add(this.cbDevicetype);
            this.pnDeviceInfo.Controls.Add(this.lblDevceType);
            this.pnDeviceInfo.Controls.Add(this.txtPassword);
            this.pnDeviceInfo.Controls.Add(this.txtUsername);
            this.pnDeviceInfo.Controls.Add(this.lblPassword);
            this.pnDeviceInfo.Controls.Add(this.lblUser);
            this.pnDeviceInfo.Controls.Add(this.txtPort1);
            this.pnDeviceInfo.Controls.Add(this.lblPort);
            this.pnDeviceInfo.Controls.Add(this.btScan);
            this.pnDeviceInfo.Controls.Add(this.lblIPAddress);
            this.pnDeviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnDeviceInfo.Location = new System.Drawing.Point(3, 3);
            this.pnDeviceInfo.Name = "pnDeviceInfo";
            this.pnDeviceInfo.Size = new System.Drawing.Size(483, 279);
            this.pnDeviceInfo.TabIndex = 17;
            // 
            // lblPort2
            // 
            this.lblPort2.AutoSize = true;
            this.lblPort2.Location = new System.Drawing.Point(149, 105);
            this.lblPort2.Name = "lblPort2";
            this.lblPort2.Size = new System.Drawing.Size(51, 13);
            this.lblPort2.TabIndex = 33;
            this.lblPort2.Text = "Playback";
            this.lblPort2.Visible = false;
            // 
            // lblPort1
            // 
            this.lblPort1.AutoSize = true;
            this.lblPort1.Location = new System.Drawing.Point(89, 105);
            this.lblPort1.Name = "lblPort1";
            this.lblPort1.Size = new System.Drawing.Size(27, 13);
            this.lblPort1.TabIndex = 32;
            this.lblPort1.Text = "Live";
            this.lblPort1.Visible = false;
            // 
            // txtSetupURL
            // 
            this.txtSetupURL.Location = new System.Drawing.Point(89, 217);
            this.txtSetupURL.MaxLength = 100;
            this.txtSetupURL.Name = "txtSetupURL";
            this.txtSetupURL.Size = new System.Drawing.Size(385, 20);
            this.txtSetupURL.TabIndex = 6;
            // 
            // lblSetupURL
            // 
            this.lblSetupURL.AutoSize = true;
            this.lblSetupURL.Location = new System.Drawing.Point(7, 217);
            this.lblSetupURL.Name = "lblSetupURL";
            this.lblSetupURL.Size = new System.Drawing.Size(60, 13);
            this.lblSetupURL.TabIndex = 31;
            this.lblSetupURL.Text = "Setup URL";
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(89, 16);
            this.txtName.MaxLength = 50;
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(175, 20);
            this.txtName.TabIndex = 0;
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(7, 16);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 29;
            this.lblName.Text = "Name";
            // 
            // txtIPAddress
            // 
            this.txtIPAddress.Location = new System.Drawing.Point(89, 83);
            this.txtIPAddress.MaxLength = 100;
            this.txtIPAddress.Name = "txtIPAddress";
            this.txtIPAddress.Size = new System.Drawing.Size(385, 20);
            this.txtIPAddress.TabIndex = 1;
            // 
            // txtPort2
            // 
            this.txtPort2.Location = new System.Drawing.Point(149, 120);
            this.txtPort2.MaxLength = 6;
            this.txtPort2.Name = "txtPort2";
            this.txtPort2.Size = new System.Drawing.Size(53, 20);
            this.txtPort2.TabIndex = 3;
            this.txtPort2.Visible = false;
            this.txtPort2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort2_KeyPress);
            // 
            // btTest
            // 
            this.btTest.Location = new System.Drawing.Point(323, 245);
            this.btTest.Name = "btTest";
            this.btTest.Size = new System.Drawing.Size(153, 23);
            this.btTest.TabIndex = 8;
            this.btTest.Text = "Get camera information";
            this.btTest.UseVisualStyleBackColor = true;
            this.btTest.Click += new System.EventHandler(this.btTest_Click);
            // 
            // cbDevicetype
            // 
            this.cbDevicetype.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDevicetype.FormattingEnabled = true;
            this.cbDevicetype.Location = new System.Drawing.Point(89, 49);
            this.cbDevicetype.Name = "cbDevicetype";
            this.cbDevicetype.Size = new System.Drawing.Size(175, 21);
            this.cbDevicetype.TabIndex = 7;
            this.cbDevicetype.SelectedIndexChanged += new System.EventHandler(this.cbDevicetype_SelectedIndexChanged);
            // 
            // lblDevceType
            // 
            this.lblDevceType.AutoSize = true;
            this.lblDevceType.Location = new System.Drawing.Point(7, 52);
            this.lblDevceType.Name = "lblDevceType";
            this.lblDevceType.Size = new System.Drawing.Size(68, 13);
            this.lblDevceType.TabIndex = 24;
            this.lblDevceType.Text = "Device Type";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(89, 184);
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(175, 20);
            this.txtPassword.TabIndex = 5;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // txtUsername
            // 
            this.txtUsername.Location = new System.Drawing.Point(89, 153);
            this.txtUsername.MaxLength = 50;
            this.txtUsername.Name = "txtUsername";
            this.txtUsername.Size = new System.Drawing.Size(175, 20);
            this.txtUsername.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(7, 184);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 13);
            this.lblPassword.TabIndex = 21;
            this.lblPassword.Text = "Password";
            // 
            // lblUser
            // 
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(7, 153);
            this.lblUser.Name = "lblUser";
            this.lblUser.Size = new System.Drawing.Size(55, 13);
            this.lblUser.TabIndex = 20;
            this.lblUser.Text = "Username";
            // 
            // txtPort1
            // 
            this.txtPort1.Location = new System.Drawing.Point(89, 120);
            this.txtPort1.MaxLength = 6;
            this.txtPort1.Name = "txtPort1";
            this.txtPort1.Size = new System.Drawing.Size(53, 20);
            this.txtPort1.TabIndex = 2;
            this.txtPort1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort1_KeyPress);
            // 
            // lblPort
            // 
            this.lblPort.AutoSize = true;
            this.lblPort.Location = new System.Drawing.Point(7, 123);
            this.lblPort.Name = "lblPort";
            this.lblPort.Size = new System.Drawing.Size(26, 13);
            this.lblPort.TabIndex = 18;
            this.lblPort.Text = "Port";
            // 
            // btScan
            // 
            this.btScan.Location = new System.Drawing.Point(270, 49);
            this.btScan.Name = "btScan";
            this.btScan.Size = new System.Drawing.Size(75, 23);
            this.btScan.TabIndex = 17;
            this.btScan.Text = "Scan ...";
            this.btScan.UseVisualStyleBackColor = true;
            this.btScan.Visible = false;
            this.btScan.Click += new System.EventHandler(this.btScan_Click);
            // 
            // lblIPAddress
            // 
            this.lblIPAddress.AutoSize = true;
            this.lblIPAddress.Location = new System.Drawing.Point(7, 86);
            this.lblIPAddress.Name = "lblIPAddress";
            this.lblIPAddress.Size = new System.Drawing.Size(58, 13);
            this.lblIPAddress.TabIndex = 16;
            this.lblIPAddress.Text = "IP Address";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btEditCameraNames);
            this.panel1.Controls.Add(this.btOK);
            this.panel1.Controls.Add(this.btCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 553);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(483, 36);
            this.panel1.TabIndex = 0;
            // 
            // btEditCameraNames
            // 
            this.btEditCameraNames.Location = new System.Drawing.Point(5, 6);
            this.btEditCameraNames.Name = "btEditCameraNames";
            this.btEditCameraNames.Size = new System.Drawing.Size(139, 23);
            this.btEditCameraNames.TabIndex = 17;
            this.btEditCameraNames.Text = "Edit Camera Names ...";
            this.btEditCameraNames.UseVisualStyleBackColor = true;
            this.btEditCameraNames.Visible = false;
            this.btEditCameraNames.Click += new System.EventHandler(this.btEditCameraNames_Click);
            // 
            // gbEnableCameras
            // 
            this.gbEnableCameras.Controls.Add(this.btDeselectAllCameras);
            this.gbEnableCameras.Controls.Add(this.flLayoutCamera);
            this.gbEnableCameras.Controls.Add(this.btSelectAllCameras);
            this.gbEnableCameras.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbEnableCameras.Location = new System.Drawing.Point(3, 288);
            this.gbEnableCameras.Name = "gbEnableCameras";
            this.gbEnableCameras.Size = new System.Drawing.Size(483, 109);
            this.gbEnableCameras.TabIndex = 18;
            this.gbEnableCameras.TabStop = false;
            this.gbEnableCameras.Text = "Enable Cameras";
            // 
            // btDeselectAllCameras
            // 
            this.btDeselectAllCameras.Location = new System.Drawing.Point(401, 80);
            this.btDeselectAllCameras.Name = "btDeselectAllCameras";
            this.btDeselectAllCameras.Size = new System.Drawing.Size(76, 23);
            this.btDeselectAllCameras.TabIndex = 16;
            this.btDeselectAllCameras.Text = "Deselect All ";
            this.btDeselectAllCameras.UseVisualStyleBackColor = true;
            this.btDeselectAllCameras.Visible = false;
            this.btDeselectAllCameras.Click += new System.EventHandler(this.btDeselectAllCameras_Click);
            // 
            // flLayoutCamera
            // 
            this.flLayoutCamera.AutoScroll = true;
            this.flLayoutCamera.Location = new System.Drawing.Point(8, 19);
            this.flLayoutCamera.Name = "flLayoutCamera";
            this.flLayoutCamera.Size = new System.Drawing.Size(468, 55);
            this.flLayoutCamera.TabIndex = 0;
            // 
            // btSelectAllCameras
            // 
            this.btSelectAllCameras.Location = new System.Drawing.Point(321, 80);
            this.btSelectAllCameras.Name = "btSelectAllCameras";
            this.btSelectAllCameras.Size = new System.Drawing.Size(76, 23);
            this.btSelectAllCameras.TabIndex = 15;
            this.btSelectAllCameras.Text = "Select All ";
            this.btSelectAllCameras.UseVisualStyleBackColor = true;
            this.btSelectAllCameras.Visible = false;
            this.btSelectAllCameras.Click += new System.EventHandler(this.btSelectAllCameras_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ckUseCameraNameFromDevice);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 518);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(483, 29);
            this.panel2.TabIndex = 20;
            // 
            // ckUseCameraNameFromDevice
            // 
            this.ckUseCameraNameFromDevice.AutoSize = true;
            this.ckUseCameraNameFromDevice.Location = new System.Drawing.Point(10, 7);
            this.ckUseCameraNameFromDevice.Name = "ckUseCameraNameFromDevice";
            this.ckUseCameraNameFromDevice.Size = new System.Drawing.Size(198, 17);
            this.ckUseCameraNameFromDevice.TabIndex = 0;
            this.ckUseCameraNameFromDevice.Text = "Read camera name from the device.";
            this.ckUseCameraNameFromDevice.UseVisualStyleBackColor = true;
            this.ckUseCameraNameFromDevice.CheckedChanged += new System.EventHandler(this.ckUseCameraNameFromDevice_CheckedChanged);
            // 
            // RegisterForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(489, 591);
            this.Controls.Add(this.tlBase);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device Register";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RegisterForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RegisterForm_FormClosed);
            this.Load += new System.EventHandler(this.RegisterForm_Load);
            this.tlBase.ResumeLayout(false);
            this.gbEnableEvents.ResumeLayout(false);
            this.pnDeviceInfo.ResumeLayout(false);
            this.pnDeviceInfo.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.gbEnableCameras.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.TableLayoutPanel tlBase;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel pnDeviceInfo;
        private System.Windows.Forms.TextBox txtIPAddress;
        private System.Windows.Forms.TextBox txtPort2;
        private System.Windows.Forms.Button btTest;
        private System.Windows.Forms.ComboBox cbDevicetype;
        private System.Windows.Forms.Label lblDevceType;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUsername;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtPort1;
        private System.Windows.Forms.Label lblPort;
        private System.Windows.Forms.Button btScan;
        private System.Windows.Forms.Label lblIPAddress;
        private System.Windows.Forms.GroupBox gbEnableEvents;
        private System.Windows.Forms.GroupBox gbEnableCameras;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Button btSelectAllCameras;
        private System.Windows.Forms.TextBox txtSetupURL;
        private System.Windows.Forms.Label lblSetupURL;
        private System.Windows.Forms.FlowLayoutPanel flLayoutCamera;
        private System.Windows.Forms.FlowLayoutPanel flLayoutMotion;
        private System.Windows.Forms.Button btSelectAllMotions;
        private System.Windows.Forms.Button btEditCameraNames;
        private System.Windows.Forms.Button btDeselectAllCameras;
        private System.Windows.Forms.Button btDeselectAllMotions;
        private System.Windows.Forms.Label lblPort2;
        private System.Windows.Forms.Label lblPort1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox ckUseCameraNameFromDevice;
    }
}
