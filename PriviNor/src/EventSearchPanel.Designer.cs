namespace PriviNor
{
    partial class EventSearchPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            PresentationControls.CheckBoxProperties checkBoxProperties1 = new PresentationControls.CheckBoxProperties();
            PresentationControls.CheckBoxProperties checkBoxProperties2 = new PresentationControls.CheckBoxProperties();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.listEventResult = new TelveTia.ListViewEx();
            this.chID = new System.Windows.Forms.ColumnHeader();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chSite = new System.Windows.Forms.ColumnHeader();
            this.chDevice = new System.Windows.Forms.ColumnHeader();
            this.chEvent = new System.Windows.Forms.ColumnHeader();
            this.chStatus = new System.Windows.Forms.ColumnHeader();
            this.chCode = new System.Windows.Forms.ColumnHeader();
            this.chDetail = new System.Windows.Forms.ColumnHeader();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ccbEvents = new PresentationControls.CheckBoxComboBox();
            this.ccbDevices = new PresentationControls.CheckBoxComboBox();
            this.btEventSearch = new System.Windows.Forms.Button();
            this.lblEvent = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.dtpEnd = new System.Windows.Forms.DateTimePicker();
            this.dtpStart = new System.Windows.Forms.DateTimePicker();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.listEventResult, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 35F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(853, 577);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // listEventResult
            // 
            this.listEventResult.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chID,
            this.chTime,
            this.chSite,
            this.chDevice,
            this.chEvent,
            this.chStatus,
            this.chCode,
            this.chDetail});
            this.listEventResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listEventResult.FullRowSelect = true;
            this.listEventResult.GridLines = true;
            this.listEventResult.Location = new System.Drawing.Point(3, 38);
            this.listEventResult.Name = "listEventResult";
            this.listEventResult.Size = new System.Drawing.Size(847, 536);
            this.listEventResult.TabIndex = 2;
            this.listEventResult.UseCompatibleStateImageBehavior = false;
            this.listEventResult.View = System.Windows.Forms.View.Details;
            this.listEventResult.SizeChanged += new System.EventHandler(this.listEventResult_SizeChanged);
            this.listEventResult.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listEventResult_MouseDoubleClick);
            // 
            // chID
            // 
            this.chID.Text = "No.";
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            // 
            // chSite
            // 
            this.chSite.Text = "Site";
            // 
            // chDevice
            // 
            this.chDevice.Text = "Device";
            // 
            // chEvent
            // 
            this.chEvent.Text = "Event";
            // 
            // chStatus
            // 
            this.chStatus.Text = "Status";
            // 
            // chCode
            // 
            this.chCode.Text = "Value";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Silver;
            this.panel1.Controls.Add(this.ccbEvents);
            this.panel1.Controls.Add(this.ccbDevices);
            this.panel1.Controls.Add(this.btEventSearch);
            this.panel1.Controls.Add(this.lblEvent);
            this.panel1.Controls.Add(this.lblDevice);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.lblTime);
            this.panel1.Controls.Add(this.dtpEnd);
            this.panel1.Controls.Add(this.dtpStart);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(847, 29);
            this.panel1.TabIndex = 0;
            // 
            // ccbEvents
            // 
            checkBoxProperties1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ccbEvents.CheckBoxProperties = checkBoxProperties1;
            this.ccbEvents.DisplayMemberSingleItem = "";
            this.ccbEvents.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbEvents.FormattingEnabled = true;
            this.ccbEvents.Location = new System.Drawing.Point(632, 4);
            this.ccbEvents.Name = "ccbEvents";
            this.ccbEvents.Size = new System.Drawing.Size(166, 21);
            this.ccbEvents.TabIndex = 8;
            this.ccbEvents.CheckBoxCheckedChanged += new System.EventHandler(this.ccbEvents_CheckBoxCheckedChanged);
            // 
            // ccbDevices
            // 
            checkBoxProperties2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ccbDevices.CheckBoxProperties = checkBoxProperties2;
            this.ccbDevices.DisplayMemberSingleItem = "";
            this.ccbDevices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ccbDevices.FormattingEnabled = true;
            this.ccbDevices.Location = new System.Drawing.Point(393, 4);
            this.ccbDevices.Name = "ccbDevices";
            this.ccbDevices.Size = new System.Drawing.Size(179, 21);
            this.ccbDevices.TabIndex = 7;
            this.ccbDevices.CheckBoxCheckedChanged += new System.EventHandler(this.ccbDevices_CheckBoxCheckedChanged);
            this.ccbDevices.Click += new System.EventHandler(this.ccbDevices_Click);
            // 
            // btEventSearch
            // 
            this.btEventSearch.ForeColor = System.Drawing.Color.Black;
            this.btEventSearch.Location = new System.Drawing.Point(810, 3);
            this.btEventSearch.Name = "btEventSearch";
            this.btEventSearch.Size = new System.Drawing.Size(70, 23);
            this.btEventSearch.TabIndex = 6;
            this.btEventSearch.Text = "Search";
            this.btEventSearch.UseVisualStyleBackColor = true;
            this.btEventSearch.Click += new System.EventHandler(this.btEventSearch_Click);
            // 
            // lblEvent
            // 
            this.lblEvent.AutoSize = true;
            this.lblEvent.ForeColor = System.Drawing.Color.Black;
            this.lblEvent.Location = new System.Drawing.Point(588, 7);
            this.lblEvent.Name = "lblEvent";
            this.lblEvent.Size = new System.Drawing.Size(41, 13);
            this.lblEvent.TabIndex = 5;
            this.lblEvent.Text = "Event :";
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.ForeColor = System.Drawing.Color.Black;
            this.lblDevice.Location = new System.Drawing.Point(343, 7);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(47, 13);
            this.lblDevice.TabIndex = 4;
            this.lblDevice.Text = "Device :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(180, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(14, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "~";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.ForeColor = System.Drawing.Color.Black;
            this.lblTime.Location = new System.Drawing.Point(1, 7);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(36, 13);
            this.lblTime.TabIndex = 2;
            this.lblTime.Text = "Time :";
            // 
            // dtpEnd
            // 
            this.dtpEnd.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.dtpEnd.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEnd.Location = new System.Drawing.Point(202, 4);
            this.dtpEnd.Name = "dtpEnd";
            this.dtpEnd.ShowUpDown = true;
            this.dtpEnd.Size = new System.Drawing.Size(129, 20);
            this.dtpEnd.TabIndex = 1;
            // 
            // dtpStart
            // 
            this.dtpStart.CustomFormat = "MM/dd/yyyy HH:mm:ss";
            this.dtpStart.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpStart.Location = new System.Drawing.Point(43, 4);
            this.dtpStart.Name = "dtpStart";
            this.dtpStart.ShowUpDown = true;
            this.dtpStart.Size = new System.Drawing.Size(129, 20);
            this.dtpStart.TabIndex = 0;
            // 
            // EventSearchPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "EventSearchPanel";
            this.Size = new System.Drawing.Size(853, 577);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private TelveTia.ListViewEx listEventResult;
        private System.Windows.Forms.ColumnHeader chID;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chSite;
        private System.Windows.Forms.ColumnHeader chDevice;
        private System.Windows.Forms.ColumnHeader chEvent;
        private System.Windows.Forms.ColumnHeader chCode;
        private System.Windows.Forms.ColumnHeader chDetail;
        private System.Windows.Forms.DateTimePicker dtpEnd;
        private System.Windows.Forms.DateTimePicker dtpStart;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Button btEventSearch;
        private System.Windows.Forms.Label lblEvent;
        private PresentationControls.CheckBoxComboBox ccbEvents;
        private PresentationControls.CheckBoxComboBox ccbDevices;
        private System.Windows.Forms.ColumnHeader chStatus;
    }
}
