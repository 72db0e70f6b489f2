#pragma warning disable 1591

namespace IxdeDex
{
    partial class AlarmInPanel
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblMessage = new System.Windows.Forms.Label();
            this.flAlarmInLink = new System.Windows.Forms.FlowLayoutPanel();
            this.lblDeviceValue = new System.Windows.Forms.Label();
            this.lblDevice = new System.Windows.Forms.Label();
            this.btUpdate = new System.Windows.Forms.Button();
            this.lstDevice = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblMessage);
            this.panel1.Controls.Add(this.flAlarmInLink);
            this.panel1.Controls.Add(this.lblDeviceValue);
            this.panel1.Controls.Add(this.lblDevice);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(173, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(553, 498);
            this.panel1.TabIndex = 2;
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(30, 58);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(396, 23);
            this.lblMessage.TabIndex = 3;
            this.lblMessage.Text = "Please wait for loading data ... ";
            this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblMessage.Visible = false;
            // 
            // flAlarmInLink
            // 
            this.flAlarmInLink.AutoScroll = true;
            this.flAlarmInLink.Location = new System.Drawing.Point(30, 98);
            this.flAlarmInLink.Name = "flAlarmInLink";
            this.flAlarmInLink.Size = new System.Drawing.Size(396, 283);
            this.flAlarmInLink.TabIndex = 2;
            // 
            // lblDeviceValue
            // 
            this.lblDeviceValue.Location = new System.Drawing.Point(115, 30);
            this.lblDeviceValue.Name = "lblDeviceValue";
            this.lblDeviceValue.Size = new System.Drawing.Size(143, 13);
            this.lblDeviceValue.TabIndex = 1;
            this.lblDeviceValue.Text = "[Empty]";
            // 
            // lblDevice
            // 
            this.lblDevice.AutoSize = true;
            this.lblDevice.Location = new System.Drawing.Point(27, 30);
            this.lblDevice.Name = "lblDevice";
            this.lblDevice.Size = new System.Drawing.Size(44, 13);
            this.lblDevice.TabIndex = 0;
            this.lblDevice.Text = "Device:";
            // 
            // btUpdate
            // 
            this.btUpdate.Location = new System.Drawing.Point(3, 5);
            this.btUpdate.Name = "btUpdate";
            this.btUpdate.Size = new System.Drawing.Size(75, 23);
            this.btUpdate.TabIndex = 20;
            this.btUpdate.Text = "Save";
            this.btUpdate.UseVisualStyleBackColor = true;
            this.btUpdate.Click += new System.EventHandler(this.btUpdate_Click);
            // 
            // lstDevice
            // 
            this.lstDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstDevice.FormattingEnabled = true;
            this.lstDevice.Location = new System.Drawing.Point(3, 3);
            this.lstDevice.Name = "lstDevice";
            this.tableLayoutPanel1.SetRowSpan(this.lstDevice, 2);
            this.lstDevice.Size = new System.Drawing.Size(164, 538);
            this.lstDevice.TabIndex = 21;
            this.lstDevice.SelectedIndexChanged += new System.EventHandler(this.lstDevice_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 170F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.lstDevice, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(729, 544);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btUpdate);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(641, 507);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(85, 34);
            this.panel2.TabIndex = 23;
            // 
            // AlarmInPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "AlarmInPanel";
            this.Size = new System.Drawing.Size(729, 544);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btUpdate;
        private System.Windows.Forms.Label lblDevice;
        private System.Windows.Forms.Label lblDeviceValue;
        private System.Windows.Forms.FlowLayoutPanel flAlarmInLink;
        private System.Windows.Forms.ListBox lstDevice;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel2;
    }
}
#pragma warning restore 1591
