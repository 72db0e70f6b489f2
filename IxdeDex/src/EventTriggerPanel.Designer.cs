namespace IxdeDex
{
    partial class EventTriggerPanel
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
            this.btUpdate = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.lblName = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btPlay = new System.Windows.Forms.Button();
            this.cbSoundType = new System.Windows.Forms.ComboBox();
            this.ckDisplayAlertMessage = new System.Windows.Forms.CheckBox();
            this.ckAlertMessage = new System.Windows.Forms.CheckBox();
            this.ckEmail = new System.Windows.Forms.CheckBox();
            this.ckSnapshot = new System.Windows.Forms.CheckBox();
            this.ckBeep = new System.Windows.Forms.CheckBox();
            this.ckPopup = new System.Windows.Forms.CheckBox();
            this.ckCritical = new System.Windows.Forms.CheckBox();
            this.lblEvent = new System.Windows.Forms.Label();
            this.lblActions = new System.Windows.Forms.Label();
            this.lblAckAsCritical = new System.Windows.Forms.Label();
            this.btEmailSetup = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(122, 4);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(75, 23);
            this.btUpdate.TabIndex = 25;
            this.btUpdate.Text = "Save";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // lstEvent
            // 
            this.lstEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstEvent.FormattingEnabled = true;
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.tableLayoutPanel1.SetRowSpan(this.lstEvent, 2);
            this.lstEvent.Size = new System.Drawing.Size(164, 538);
            this.lstEvent.TabIndex = 21;
            this.lstEvent.SelectedIndexChanged += new System.EventHandler(this.lstEvent_SelectedIndexChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(27, 30);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(35, 13);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "Name";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btPlay);
            this.panel1.Controls.Add(this.cbSoundType);
            this.panel1.Controls.Add(this.ckDisplayAlertMessage);
            this.panel1.Controls.Add(this.ckAlertMessage);
            this.panel1.Controls.Add(this.ckEmail);
            this.panel1.Controls.Add(this.ckSnapshot);
            this.panel1.Controls.Add(this.ckBeep);
            this.panel1.Controls.Add(this.ckPopup);
            this.panel1.Controls.Add(this.ckCritical);
            this.panel1.Controls.Add(this.lblEvent);
            this.panel1.Controls.Add(this.lblActions);
            this.panel1.Controls.Add(this.lblAckAsCritical);
            this.panel1.Controls.Add(this.lblName);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(173, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(553, 498);
            this.panel1.TabIndex = 22;
            // 
            // btPlay
            // 
            this.btPlay.Enabled = false;
            this.btPlay.Location = new System.Drawing.Point(381, 206);
            this.btPlay.Name = "btPlay";
            this.btPlay.Size = new System.Drawing.Size(23, 23);
            this.btPlay.TabIndex = 18;
            this.btPlay.Text = "▶";
            this.btPlay.UseVisualStyleBackColor = true;
            this.btPlay.Visible = false;
            this.btPlay.Click += new System.EventHandler(this.btPlay_Click);
            // 
            // cbSoundType
            // 
            this.cbSoundType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSoundType.Enabled = false;
            this.cbSoundType.FormattingEnabled = true;
            this.cbSoundType.Location = new System.Drawing.Point(232, 207);
            this.cbSoundType.Name = "cbSoundType";
            this.cbSoundType.Size = new System.Drawing.Size(146, 21);
            this.cbSoundType.TabIndex = 17;
            this.cbSoundType.Visible = false;
            // 
            // ckDisplayAlertMessage
            // 
            this.ckDisplayAlertMessage.AutoSize = true;
            this.ckDisplayAlertMessage.Enabled = false;
            this.ckDisplayAlertMessage.Location = new System.Drawing.Point(139, 278);
            this.ckDisplayAlertMessage.Name = "ckDisplayAlertMessage";
            this.ckDisplayAlertMessage.Size = new System.Drawing.Size(130, 17);
            this.ckDisplayAlertMessage.TabIndex = 16;
            this.ckDisplayAlertMessage.Text = "Display Alert Message";
            this.ckDisplayAlertMessage.UseVisualStyleBackColor = true;
            // 
            // ckAlertMessage
            // 
            this.ckAlertMessage.AutoSize = true;
            this.ckAlertMessage.Enabled = false;
            this.ckAlertMessage.Location = new System.Drawing.Point(139, 176);
            this.ckAlertMessage.Name = "ckAlertMessage";
            this.ckAlertMessage.Size = new System.Drawing.Size(78, 17);
            this.ckAlertMessage.TabIndex = 15;
            this.ckAlertMessage.Text = "Event Alert";
            this.ckAlertMessage.UseVisualStyleBackColor = true;
            // 
            // ckEmail
            // 
            this.ckEmail.AutoSize = true;
            this.ckEmail.Enabled = false;
            this.ckEmail.Location = new System.Drawing.Point(139, 245);
            this.ckEmail.Name = "ckEmail";
            this.ckEmail.Size = new System.Drawing.Size(51, 17);
            this.ckEmail.TabIndex = 13;
            this.ckEmail.Text = "Email";
            this.ckEmail.UseVisualStyleBackColor = true;
            // 
            // ckSnapshot
            // 
            this.ckSnapshot.AutoSize = true;
            this.ckSnapshot.Enabled = false;
            this.ckSnapshot.Location = new System.Drawing.Point(139, 142);
            this.ckSnapshot.Name = "ckSnapshot";
            this.ckSnapshot.Size = new System.Drawing.Size(71, 17);
            this.ckSnapshot.TabIndex = 12;
            this.ckSnapshot.Text = "Snapshot";
            this.ckSnapshot.UseVisualStyleBackColor = true;
            // 
            // ckBeep
            // 
            this.ckBeep.AutoSize = true;
            this.ckBeep.Enabled = false;
            this.ckBeep.Location = new System.Drawing.Point(139, 209);
            this.ckBeep.Name = "ckBeep";
            this.ckBeep.Size = new System.Drawing.Size(57, 17);
            this.ckBeep.TabIndex = 11;
            this.ckBeep.Text = "Sound";
            this.ckBeep.UseVisualStyleBackColor = true;
            this.ckBeep.CheckedChanged += new System.EventHandler(this.ckBeep_CheckedChanged);
            this.ckBeep.EnabledChanged += new System.EventHandler(this.ckBeep_EnabledChanged);
            // 
            // ckPopup
            // 
            this.ckPopup.AutoSize = true;
            this.ckPopup.Enabled = false;
            this.ckPopup.Location = new System.Drawing.Point(139, 107);
            this.ckPopup.Name = "ckPopup";
            this.ckPopup.Size = new System.Drawing.Size(57, 17);
            this.ckPopup.TabIndex = 10;
            this.ckPopup.Text = "Popup";
            this.ckPopup.UseVisualStyleBackColor = true;
            // 
            // ckCritical
            // 
            this.ckCritical.AutoSize = true;
            this.ckCritical.Enabled = false;
            this.ckCritical.Location = new System.Drawing.Point(139, 70);
            this.ckCritical.Name = "ckCritical";
            this.ckCritical.Size = new System.Drawing.Size(15, 14);
            this.ckCritical.TabIndex = 9;
            this.ckCritical.UseVisualStyleBackColor = true; 
            this.ckCritical.CheckedChanged += new System.EventHandler(this.ckCritical_CheckedChanged);
            // 
            // lblEvent
            // 
            this.lblEvent.AutoSize = true;
            this.lblEvent.Location = new System.Drawing.Point(136, 30);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Size = new System.Drawing.Size(35, 13);
            this.lblEvent.TabIndex = 8;
            this.lblEvent.Text = "Name";
            // 
            // lblActions
            // 
            this.lblActions.AutoSize = true;
            this.lblActions.Location = new System.Drawing.Point(27, 111);
            this.lblActions.Name = "lblActions";
            this.lblActions.Size = new System.Drawing.Size(42, 13);
            this.lblActions.TabIndex = 2;
            this.lblActions.Text = "Actions";
            // 
            // lblAckAsCritical
            // 
            this.lblAckAsCritical.AutoSize = true;
            this.lblAckAsCritical.Location = new System.Drawing.Point(27, 70);
            this.lblAckAsCritical.Name = "lblAckAsCritical";
            this.lblAckAsCritical.Size = new System.Drawing.Size(70, 13);
            this.lblAckAsCritical.TabIndex = 1;
            this.lblAckAsCritical.Text = "Act as critical";
            // 
            // btEmailSetup
            // 
            this.btEmailSetup.Location = new System.Drawing.Point(11, 4);
            this.btEmailSetup.Name = "btEmailSetup";
            this.btEmailSetup.Size = new System.Drawing.Size(107, 23);
            this.btEmailSetup.TabIndex = 14;
            this.btEmailSetup.Text = "Email Setup...";
            this.btEmailSetup.UseVisualStyleBackColor = true;
            this.btEmailSetup.Click += new System.EventHandler(this.btEmailSetup_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lstEvent, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(729, 544);
            this.tableLayoutPanel1.TabIndex = 26;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btUpdate);
            this.panel2.Controls.Add(this.btEmailSetup);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(525, 507);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(201, 34);
            this.panel2.TabIndex = 27;
            // 
            // EventTriggerPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EventTriggerPanel";
            this.Size = new System.Drawing.Size(729, 544);
            this.Load += new System.EventHandler(this.EventTriggerPanel_Load);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblActions;
        private System.Windows.Forms.Label lblAckAsCritical;
        private System.Windows.Forms.CheckBox ckAlertMessage;
        private System.Windows.Forms.Button btEmailSetup;
        private System.Windows.Forms.CheckBox ckEmail;
        private System.Windows.Forms.CheckBox ckSnapshot;
        private System.Windows.Forms.CheckBox ckBeep;
        private System.Windows.Forms.CheckBox ckPopup;
        private System.Windows.Forms.CheckBox ckCritical;
        private System.Windows.Forms.Label lblEvent;
        private System.Windows.Forms.CheckBox ckDisplayAlertMessage;
        private System.Windows.Forms.ComboBox cbSoundType;
        private System.Windows.Forms.Button btPlay;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
    }
}
