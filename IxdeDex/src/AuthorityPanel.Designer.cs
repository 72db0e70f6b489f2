namespace IxdeDex
{
    partial class AuthorityPanel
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
            this.ckLiveview = new System.Windows.Forms.CheckBox();
            this.ckPtzcontrol = new System.Windows.Forms.CheckBox();
            this.ckAlarmcontrol = new System.Windows.Forms.CheckBox();
            this.ckEventaction = new System.Windows.Forms.CheckBox();
            this.ckServerconfig = new System.Windows.Forms.CheckBox();
            this.ckUseraccount = new System.Windows.Forms.CheckBox();
            this.ckServershutdown = new System.Windows.Forms.CheckBox();
            this.btEdit = new System.Windows.Forms.Button();
            this.lblDisabledevices = new System.Windows.Forms.Label();
            this.lstDisabledevices = new System.Windows.Forms.ListBox();
            this.ckPlayback = new System.Windows.Forms.CheckBox();
            this.btEditEnabled = new System.Windows.Forms.Button();
            this.ckQueryLog = new System.Windows.Forms.CheckBox();
            this.ckChangeDeviceName = new System.Windows.Forms.CheckBox();
            this.ckRefreshDevice = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // ckLiveview
            // 
            this.ckLiveview.AutoSize = true;
            this.ckLiveview.Location = new System.Drawing.Point(24, 22);
            this.ckLiveview.Name = "ckLiveview";
            this.ckLiveview.Size = new System.Drawing.Size(71, 17);
            this.ckLiveview.TabIndex = 0;
            this.ckLiveview.Text = "Live view";
            this.ckLiveview.UseVisualStyleBackColor = true;
            // 
            // ckPtzcontrol
            // 
            this.ckPtzcontrol.AutoSize = true;
            this.ckPtzcontrol.Location = new System.Drawing.Point(24, 45);
            this.ckPtzcontrol.Name = "ckPtzcontrol";
            this.ckPtzcontrol.Size = new System.Drawing.Size(82, 17);
            this.ckPtzcontrol.TabIndex = 1;
            this.ckPtzcontrol.Text = "PTZ control";
            this.ckPtzcontrol.UseVisualStyleBackColor = true;
            // 
            // ckAlarmcontrol
            // 
            this.ckAlarmcontrol.AutoSize = true;
            this.ckAlarmcontrol.Location = new System.Drawing.Point(24, 70);
            this.ckAlarmcontrol.Name = "ckAlarmcontrol";
            this.ckAlarmcontrol.Size = new System.Drawing.Size(87, 17);
            this.ckAlarmcontrol.TabIndex = 2;
            this.ckAlarmcontrol.Text = "Alarm control";
            this.ckAlarmcontrol.UseVisualStyleBackColor = true;
            // 
            // ckEventaction
            // 
            this.ckEventaction.AutoSize = true;
            this.ckEventaction.Location = new System.Drawing.Point(24, 93);
            this.ckEventaction.Name = "ckEventaction";
            this.ckEventaction.Size = new System.Drawing.Size(86, 17);
            this.ckEventaction.TabIndex = 3;
            this.ckEventaction.Text = "Event action";
            this.ckEventaction.UseVisualStyleBackColor = true;
            // 
            // ckServerconfig
            // 
            this.ckServerconfig.AutoSize = true;
            this.ckServerconfig.Location = new System.Drawing.Point(166, 45);
            this.ckServerconfig.Name = "ckServerconfig";
            this.ckServerconfig.Size = new System.Drawing.Size(89, 17);
            this.ckServerconfig.TabIndex = 4;
            this.ckServerconfig.Text = "Server config";
            this.ckServerconfig.UseVisualStyleBackColor = true;
            // 
            // ckUseraccount
            // 
            this.ckUseraccount.AutoSize = true;
            this.ckUseraccount.Location = new System.Drawing.Point(166, 68);
            this.ckUseraccount.Name = "ckUseraccount";
            this.ckUseraccount.Size = new System.Drawing.Size(90, 17);
            this.ckUseraccount.TabIndex = 5;
            this.ckUseraccount.Text = "User account";
            this.ckUseraccount.UseVisualStyleBackColor = true;
            // 
            // ckServershutdown
            // 
            this.ckServershutdown.AutoSize = true;
            this.ckServershutdown.Location = new System.Drawing.Point(166, 93);
            this.ckServershutdown.Name = "ckServershutdown";
            this.ckServershutdown.Size = new System.Drawing.Size(106, 17);
            this.ckServershutdown.TabIndex = 6;
            this.ckServershutdown.Text = "Server shutdown";
            this.ckServershutdown.UseVisualStyleBackColor = true;
            // 
            // btEdit
            // 
            this.btEdit.Location = new System.Drawing.Point(214, 290);
            this.btEdit.Name = "btEdit";
            this.btEdit.Size = new System.Drawing.Size(75, 23);
            this.btEdit.TabIndex = 7;
            this.btEdit.Text = "Edit";
            this.btEdit.UseVisualStyleBackColor = true;
            // 
            // lblDisabledevices
            // 
            this.lblDisabledevices.AutoSize = true;
            this.lblDisabledevices.Location = new System.Drawing.Point(21, 198);
            this.lblDisabledevices.Name = "lblDisabledevices";
            this.lblDisabledevices.Size = new System.Drawing.Size(82, 13);
            this.lblDisabledevices.TabIndex = 8;
            this.lblDisabledevices.Text = "Disable devices";
            // 
            // lstDisabledevices
            // 
            this.lstDisabledevices.FormattingEnabled = true;
            this.lstDisabledevices.Location = new System.Drawing.Point(24, 215);
            this.lstDisabledevices.Name = "lstDisabledevices";
            this.lstDisabledevices.Size = new System.Drawing.Size(265, 69);
            this.lstDisabledevices.TabIndex = 9;
            // 
            // ckPlayback
            // 
            this.ckPlayback.AutoSize = true;
            this.ckPlayback.Location = new System.Drawing.Point(166, 22);
            this.ckPlayback.Name = "ckPlayback";
            this.ckPlayback.Size = new System.Drawing.Size(70, 17);
            this.ckPlayback.TabIndex = 10;
            this.ckPlayback.Text = "Playback";
            this.ckPlayback.UseVisualStyleBackColor = true;
            // 
            // btEditEnabled
            // 
            this.btEditEnabled.Location = new System.Drawing.Point(154, 149);
            this.btEditEnabled.Name = "btEditEnabled";
            this.btEditEnabled.Size = new System.Drawing.Size(135, 23);
            this.btEditEnabled.TabIndex = 11;
            this.btEditEnabled.Text = "Edit device enabled";
            this.btEditEnabled.UseVisualStyleBackColor = true;
            this.btEditEnabled.Click += new System.EventHandler(this.btEditEnabled_Click);
            // 
            // ckQueryLog
            // 
            this.ckQueryLog.AutoSize = true;
            this.ckQueryLog.Location = new System.Drawing.Point(24, 117);
            this.ckQueryLog.Name = "ckQueryLog";
            this.ckQueryLog.Size = new System.Drawing.Size(71, 17);
            this.ckQueryLog.TabIndex = 12;
            this.ckQueryLog.Text = "Query log";
            this.ckQueryLog.UseVisualStyleBackColor = true;
            // 
            // ckChangeDeviceName
            // 
            this.ckChangeDeviceName.AutoSize = true;
            this.ckChangeDeviceName.Location = new System.Drawing.Point(24, 140);
            this.ckChangeDeviceName.Name = "ckChangeDeviceName";
            this.ckChangeDeviceName.Size = new System.Drawing.Size(71, 17);
            this.ckChangeDeviceName.TabIndex = 13;
            this.ckChangeDeviceName.Text = "Change device name";
            this.ckChangeDeviceName.UseVisualStyleBackColor = true;
            // 
            // ckRefreshDevice
            // 
            this.ckRefreshDevice.AutoSize = true;
            this.ckRefreshDevice.Location = new System.Drawing.Point(166, 117);
            this.ckRefreshDevice.Name = "ckRefreshDevice";
            this.ckRefreshDevice.Size = new System.Drawing.Size(71, 17);
            this.ckRefreshDevice.TabIndex = 14;
            this.ckRefreshDevice.Text = "Refresh device";
            this.ckRefreshDevice.UseVisualStyleBackColor = true;
            // 
            // AuthorityPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ckRefreshDevice);
            this.Controls.Add(this.ckChangeDeviceName);
            this.Controls.Add(this.ckQueryLog);
            this.Controls.Add(this.btEditEnabled);
            this.Controls.Add(this.ckPlayback);
            this.Controls.Add(this.lstDisabledevices);
            this.Controls.Add(this.lblDisabledevices);
            this.Controls.Add(this.btEdit);
            this.Controls.Add(this.ckServershutdown);
            this.Controls.Add(this.ckUseraccount);
            this.Controls.Add(this.ckServerconfig);
            this.Controls.Add(this.ckEventaction);
            this.Controls.Add(this.ckAlarmcontrol);
            this.Controls.Add(this.ckPtzcontrol);
            this.Controls.Add(this.ckLiveview);
            this.Name = "AuthorityPanel";
            this.Size = new System.Drawing.Size(312, 322);
            this.Load += new System.EventHandler(this.AuthorityPanel_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox ckLiveview;
        private System.Windows.Forms.CheckBox ckPtzcontrol;
        private System.Windows.Forms.CheckBox ckAlarmcontrol;
        private System.Windows.Forms.CheckBox ckEventaction;
        private System.Windows.Forms.CheckBox ckServerconfig;
        private System.Windows.Forms.CheckBox ckUseraccount;
        private System.Windows.Forms.CheckBox ckServershutdown;
        private System.Windows.Forms.Button btEdit;
        private System.Windows.Forms.Label lblDisabledevices;
        private System.Windows.Forms.ListBox lstDisabledevices;
        private System.Windows.Forms.CheckBox ckPlayback;
        private System.Windows.Forms.Button btEditEnabled;
        private System.Windows.Forms.CheckBox ckQueryLog;
        private System.Windows.Forms.CheckBox ckChangeDeviceName;
        private System.Windows.Forms.CheckBox ckRefreshDevice;
    }
}
