namespace PriviNor
{
    partial class SettingForm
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
            this.btUpdate = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.cbOpacityAlertMessage = new System.Windows.Forms.ComboBox();
            this.lblOpacityAlerMessage = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtMaxAlertMessage = new System.Windows.Forms.TextBox();
            this.lblMaxAlertMessage = new System.Windows.Forms.Label();
            this.btEditServer = new System.Windows.Forms.Button();
            this.cbInterval = new System.Windows.Forms.ComboBox();
            this.lblSec = new System.Windows.Forms.Label();
            this.lblSwitchInterval = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.linkChange = new System.Windows.Forms.LinkLabel();
            this.txtMaxLine = new System.Windows.Forms.TextBox();
            this.lblMaxlineDisplay = new System.Windows.Forms.Label();
            this.lblEvent = new System.Windows.Forms.Label();
            this.ckAutoLogin = new System.Windows.Forms.CheckBox();
            this.lblLogin = new System.Windows.Forms.Label();
            this.viewer1 = new ZalvaTor.Viewer();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpGeneral = new System.Windows.Forms.TabPage();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.lblLanguage = new System.Windows.Forms.Label();
            this.tpEvent = new System.Windows.Forms.TabPage();
            this.tpProfessional = new System.Windows.Forms.TabPage();
            this.cbSkins = new System.Windows.Forms.ComboBox();
            this.lblSkin = new System.Windows.Forms.Label();
            this.ckRunWithAlarmCenter = new System.Windows.Forms.CheckBox();
            this.tabControl1.SuspendLayout();
            this.tpGeneral.SuspendLayout();
            this.tpEvent.SuspendLayout();
            this.tpProfessional.SuspendLayout();
            this.SuspendLayout();
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(290, 171);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(75, 23);
            this.btUpdate.TabIndex = 8;
            this.btUpdate.Text = "button1";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // btCancel
            // 
            this.btCancel.Location = new System.Drawing.Point(366, 171);
            this.btCancel.Name = "btCancel";
            this.btCancel.Size = new System.Drawing.Size(75, 23);
            this.btCancel.TabIndex = 9;
            this.btCancel.Text = "button2";
            this.btCancel.UseVisualStyleBackColor = true;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // cbOpacityAlertMessage
            // 
            this.cbOpacityAlertMessage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpacityAlertMessage.FormattingEnabled = true;
            this.cbOpacityAlertMessage.Location = new System.Drawing.Point(290, 91);
            this.cbOpacityAlertMessage.Name = "cbOpacityAlertMessage";
            this.cbOpacityAlertMessage.Size = new System.Drawing.Size(61, 21);
            this.cbOpacityAlertMessage.TabIndex = 40;
            // 
            // lblOpacityAlerMessage
            // 
            this.lblOpacityAlerMessage.AutoSize = true;
            this.lblOpacityAlerMessage.Location = new System.Drawing.Point(30, 91);
            this.lblOpacityAlerMessage.Name = "lblOpacityAlerMessage";
            this.lblOpacityAlerMessage.Size = new System.Drawing.Size(113, 13);
            this.lblOpacityAlerMessage.TabIndex = 39;
            this.lblOpacityAlerMessage.Text = "Opacity Alert Message";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(354, 63);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 38;
            this.label3.Text = "(5 ~ 20)";
            // 
            // txtMaxAlertMessage
            // 
            this.txtMaxAlertMessage.Location = new System.Drawing.Point(290, 60);
            this.txtMaxAlertMessage.Name = "txtMaxAlertMessage";
            this.txtMaxAlertMessage.Size = new System.Drawing.Size(61, 20);
            this.txtMaxAlertMessage.TabIndex = 37;
            this.txtMaxAlertMessage.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxAlertMessage_KeyPress);
            // 
            // lblMaxAlertMessage
            // 
            this.lblMaxAlertMessage.AutoSize = true;
            this.lblMaxAlertMessage.Location = new System.Drawing.Point(30, 60);
            this.lblMaxAlertMessage.Name = "lblMaxAlertMessage";
            this.lblMaxAlertMessage.Size = new System.Drawing.Size(230, 13);
            this.lblMaxAlertMessage.TabIndex = 36;
            this.lblMaxAlertMessage.Text = "Maximum numbers of messages on 'Event Alert'";
            // 
            // btEditServer
            // 
            this.btEditServer.Location = new System.Drawing.Point(302, 24);
            this.btEditServer.Name = "btEditServer";
            this.btEditServer.Size = new System.Drawing.Size(75, 23);
            this.btEditServer.TabIndex = 35;
            this.btEditServer.Text = "button3";
            this.btEditServer.UseVisualStyleBackColor = true;
            this.btEditServer.Visible = false;
            this.btEditServer.Click += new System.EventHandler(this.btEditServer_Click);
            // 
            // cbInterval
            // 
            this.cbInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbInterval.FormattingEnabled = true;
            this.cbInterval.Location = new System.Drawing.Point(302, 59);
            this.cbInterval.Name = "cbInterval";
            this.cbInterval.Size = new System.Drawing.Size(75, 21);
            this.cbInterval.TabIndex = 34;
            this.cbInterval.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cbInterval_KeyPress);
            // 
            // lblSec
            // 
            this.lblSec.AutoSize = true;
            this.lblSec.Location = new System.Drawing.Point(364, 121);
            this.lblSec.Name = "lblSec";
            this.lblSec.Size = new System.Drawing.Size(27, 13);
            this.lblSec.TabIndex = 33;
            this.lblSec.Text = "sec.";
            this.lblSec.Visible = false;
            // 
            // lblSwitchInterval
            // 
            this.lblSwitchInterval.AutoSize = true;
            this.lblSwitchInterval.Location = new System.Drawing.Point(30, 62);
            this.lblSwitchInterval.Name = "lblSwitchInterval";
            this.lblSwitchInterval.Size = new System.Drawing.Size(42, 13);
            this.lblSwitchInterval.TabIndex = 32;
            this.lblSwitchInterval.Text = "Interval";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(354, 30);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "(20 ~ 500)";
            // 
            // linkChange
            // 
            this.linkChange.AutoSize = true;
            this.linkChange.Enabled = false;
            this.linkChange.Location = new System.Drawing.Point(232, 30);
            this.linkChange.Name = "linkChange";
            this.linkChange.Size = new System.Drawing.Size(55, 13);
            this.linkChange.TabIndex = 29;
            this.linkChange.TabStop = true;
            this.linkChange.Text = "linkLabel1";
            this.linkChange.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkChange_LinkClicked);
            // 
            // txtMaxLine
            // 
            this.txtMaxLine.Location = new System.Drawing.Point(290, 27);
            this.txtMaxLine.Name = "txtMaxLine";
            this.txtMaxLine.Size = new System.Drawing.Size(61, 20);
            this.txtMaxLine.TabIndex = 28;
            this.txtMaxLine.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtMaxLine_KeyPress);
            // 
            // lblMaxlineDisplay
            // 
            this.lblMaxlineDisplay.AutoSize = true;
            this.lblMaxlineDisplay.Location = new System.Drawing.Point(30, 30);
            this.lblMaxlineDisplay.Name = "lblMaxlineDisplay";
            this.lblMaxlineDisplay.Size = new System.Drawing.Size(122, 13);
            this.lblMaxlineDisplay.TabIndex = 27;
            this.lblMaxlineDisplay.Text = "Maximum lines of display";
            // 
            // lblEvent
            // 
            this.lblEvent.AutoSize = true;
            this.lblEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEvent.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblEvent.Location = new System.Drawing.Point(30, 229);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Size = new System.Drawing.Size(40, 13);
            this.lblEvent.TabIndex = 26;
            this.lblEvent.Text = "Event";
            this.lblEvent.Visible = false;
            // 
            // ckAutoLogin
            // 
            this.ckAutoLogin.AutoSize = true;
            this.ckAutoLogin.Location = new System.Drawing.Point(30, 30);
            this.ckAutoLogin.Name = "ckAutoLogin";
            this.ckAutoLogin.Size = new System.Drawing.Size(73, 17);
            this.ckAutoLogin.TabIndex = 25;
            this.ckAutoLogin.Text = "Auto login";
            this.ckAutoLogin.UseVisualStyleBackColor = true;
            this.ckAutoLogin.CheckedChanged += new System.EventHandler(this.ckAutoLogin_CheckedChanged);
            // 
            // lblLogin
            // 
            this.lblLogin.AutoSize = true;
            this.lblLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLogin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.lblLogin.Location = new System.Drawing.Point(65, 175);
            this.lblLogin.Name = "lblLogin";
            this.lblLogin.Size = new System.Drawing.Size(38, 13);
            this.lblLogin.TabIndex = 24;
            this.lblLogin.Text = "Login";
            this.lblLogin.Visible = false;
            // 
            // viewer1
            // 
            this.viewer1.AlertMessage = null;
            this.viewer1.AutoLiveMode = false;
            ((System.Windows.Forms.Control)this.viewer1).BackColor = System.Drawing.Color.LightGray;
            this.viewer1.BlinkingBorderColor = System.Drawing.Color.SeaGreen;
            this.viewer1.BlinkingTimer = null;
            this.viewer1.BorderColor = System.Drawing.Color.Black;
            this.viewer1.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Dashed;
            this.viewer1.CanvasBackColor = System.Drawing.Color.Gray;
            this.viewer1.EmptyBackColor = System.Drawing.SystemColors.ControlDark;
            this.viewer1.EnabledDrag = false;
            this.viewer1.EnabledPlayback = false;
            this.viewer1.EnabledToolbar = true;
            this.viewer1.EnhancedDisplayOnly = false;
            this.viewer1.FrameCountRefreshTime = 0L;
            this.viewer1.Index = 0;
            this.viewer1.InstantPlayObject = null;
            this.viewer1.ItemIndex = 0;
            this.viewer1.LastCaptureImageTime = 0;
            ((System.Windows.Forms.Control)this.viewer1).Location = new System.Drawing.Point(0, 0);
            this.viewer1.LowQualityOnly = false;
            ((System.Windows.Forms.Control)this.viewer1).Name = "viewer1";
            this.viewer1.OriginalRatio = false;
            ((System.Windows.Forms.Control)this.viewer1).Padding = new System.Windows.Forms.Padding(1);
            this.viewer1.PlayMode = ZalvaTor.ENUM_PLAYMODE.LIVE;
            this.viewer1.PreviewTime = 0;
            this.viewer1.RequestedChannel = 0;
            this.viewer1.RequestedDeviceID = 0;
            this.viewer1.RequestedSubType = 0;
            this.viewer1.Selected = false;
            this.viewer1.SelectedBorderColor = System.Drawing.Color.Red;
            this.viewer1.ShowAlwaysOverlayPlaybackButton = false;
            this.viewer1.ShowFocusRect = false;
            this.viewer1.ShowFrameCount = false;
            this.viewer1.ShowStatusMessage = false;
            this.viewer1.ShowTooltip = false;
            ((System.Windows.Forms.Control)this.viewer1).Size = new System.Drawing.Size(341, 261);
            this.viewer1.SubTitle = "";
            this.viewer1.SubType = 1;
            ((System.Windows.Forms.Control)this.viewer1).TabIndex = 0;
            this.viewer1.TextDictionary = null;
            this.viewer1.Title = "";
            this.viewer1.ToolbarBackColor = System.Drawing.Color.LightGray;
            this.viewer1.UseImageProcess = false;
            this.viewer1.VisibleOverlayNextButton = false;
            this.viewer1.VisibleOverlayPlaybackButton = false;
            this.viewer1.VisibleOverlayPrevButton = false;
            this.viewer1.VisibleToolbar = true;
            this.viewer1.ZoomCursor = null;
            this.viewer1.ZoomInAniCursor = null;
            this.viewer1.ZoomOutAniCursor = null;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpGeneral);
            this.tabControl1.Controls.Add(this.tpEvent);
            this.tabControl1.Controls.Add(this.tpProfessional);
            this.tabControl1.Location = new System.Drawing.Point(2, 1);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(448, 164);
            this.tabControl1.TabIndex = 25;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.cbLanguage);
            this.tpGeneral.Controls.Add(this.lblLanguage);
            this.tpGeneral.Controls.Add(this.cbInterval);
            this.tpGeneral.Controls.Add(this.lblSec);
            this.tpGeneral.Controls.Add(this.btEditServer);
            this.tpGeneral.Controls.Add(this.lblLogin);
            this.tpGeneral.Controls.Add(this.ckAutoLogin);
            this.tpGeneral.Controls.Add(this.lblSwitchInterval);
            this.tpGeneral.Controls.Add(this.linkChange);
            this.tpGeneral.Location = new System.Drawing.Point(4, 22);
            this.tpGeneral.Name = "tpGeneral";
            this.tpGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tpGeneral.Size = new System.Drawing.Size(440, 138);
            this.tpGeneral.TabIndex = 0;
            this.tpGeneral.Text = "tabPage1";
            this.tpGeneral.UseVisualStyleBackColor = true;
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.FormattingEnabled = true;
            this.cbLanguage.Location = new System.Drawing.Point(302, 96);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(130, 21);
            this.cbLanguage.TabIndex = 37;
            // 
            // lblLanguage
            // 
            this.lblLanguage.AutoSize = true;
            this.lblLanguage.Location = new System.Drawing.Point(30, 98);
            this.lblLanguage.Name = "lblLanguage";
            this.lblLanguage.Size = new System.Drawing.Size(42, 13);
            this.lblLanguage.TabIndex = 36;
            this.lblLanguage.Text = "Interval";
            // 
            // tpEvent
            // 
            this.tpEvent.Controls.Add(this.cbOpacityAlertMessage);
            this.tpEvent.Controls.Add(this.txtMaxLine);
            this.tpEvent.Controls.Add(this.lblOpacityAlerMessage);
            this.tpEvent.Controls.Add(this.lblEvent);
            this.tpEvent.Controls.Add(this.label3);
            this.tpEvent.Controls.Add(this.lblMaxlineDisplay);
            this.tpEvent.Controls.Add(this.txtMaxAlertMessage);
            this.tpEvent.Controls.Add(this.label1);
            this.tpEvent.Controls.Add(this.lblMaxAlertMessage);
            this.tpEvent.Location = new System.Drawing.Point(4, 22);
            this.tpEvent.Name = "tpEvent";
            this.tpEvent.Padding = new System.Windows.Forms.Padding(3);
            this.tpEvent.Size = new System.Drawing.Size(440, 138);
            this.tpEvent.TabIndex = 1;
            this.tpEvent.Text = "tabPage2";
            this.tpEvent.UseVisualStyleBackColor = true;
            // 
            // tpProfessional
            // 
            this.tpProfessional.Controls.Add(this.ckRunWithAlarmCenter);
            this.tpProfessional.Controls.Add(this.cbSkins);
            this.tpProfessional.Controls.Add(this.lblSkin);
            this.tpProfessional.Location = new System.Drawing.Point(4, 22);
            this.tpProfessional.Name = "tpProfessional";
            this.tpProfessional.Size = new System.Drawing.Size(440, 138);
            this.tpProfessional.TabIndex = 3;
            this.tpProfessional.Text = "Professional";
            this.tpProfessional.UseVisualStyleBackColor = true;
            // 
            // cbSkins
            // 
            this.cbSkins.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSkins.FormattingEnabled = true;
            this.cbSkins.Location = new System.Drawing.Point(264, 30);
            this.cbSkins.Name = "cbSkins";
            this.cbSkins.Size = new System.Drawing.Size(147, 21);
            this.cbSkins.TabIndex = 1;
            // 
            // lblSkin
            // 
            this.lblSkin.AutoSize = true;
            this.lblSkin.Location = new System.Drawing.Point(30, 30);
            this.lblSkin.Name = "lblSkin";
            this.lblSkin.Size = new System.Drawing.Size(59, 13);
            this.lblSkin.TabIndex = 0;
            this.lblSkin.Text = "Select skin";
            // 
            // ckRunWithAlarmCenter
            // 
            this.ckRunWithAlarmCenter.AutoSize = true;
            this.ckRunWithAlarmCenter.Location = new System.Drawing.Point(33, 73);
            this.ckRunWithAlarmCenter.Name = "ckRunWithAlarmCenter";
            this.ckRunWithAlarmCenter.Size = new System.Drawing.Size(80, 17);
            this.ckRunWithAlarmCenter.TabIndex = 2;
            this.ckRunWithAlarmCenter.Text = "checkBox1";
            this.ckRunWithAlarmCenter.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(450, 199);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.btUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SettingForm";
            this.Load += new System.EventHandler(this.SettingForm_Load);
            this.tabControl1.ResumeLayout(false);
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.tpEvent.ResumeLayout(false);
            this.tpEvent.PerformLayout();
            this.tpProfessional.ResumeLayout(false);
            this.tpProfessional.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtMaxAlertMessage;
        private System.Windows.Forms.Label lblMaxAlertMessage;
        private System.Windows.Forms.Button btEditServer;
        private System.Windows.Forms.ComboBox cbInterval;
        private System.Windows.Forms.Label lblSec;
        private System.Windows.Forms.Label lblSwitchInterval;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.LinkLabel linkChange;
        private System.Windows.Forms.TextBox txtMaxLine;
        private System.Windows.Forms.Label lblMaxlineDisplay;
        private System.Windows.Forms.Label lblEvent;
        private System.Windows.Forms.CheckBox ckAutoLogin;
        private System.Windows.Forms.Label lblLogin;
        private ZalvaTor.Viewer viewer1;
        private System.Windows.Forms.ComboBox cbOpacityAlertMessage;
        private System.Windows.Forms.Label lblOpacityAlerMessage;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpGeneral;
        private System.Windows.Forms.TabPage tpEvent;
        private System.Windows.Forms.TabPage tpProfessional;
        private System.Windows.Forms.ComboBox cbSkins;
        private System.Windows.Forms.Label lblSkin;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.Label lblLanguage;
        private System.Windows.Forms.CheckBox ckRunWithAlarmCenter;
    }
}
