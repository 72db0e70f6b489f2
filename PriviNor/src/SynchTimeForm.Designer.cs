namespace PriviNor
{
    partial class SynchTimeForm
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblDeviceTime = new System.Windows.Forms.Label();
            this.lblSystemTime = new System.Windows.Forms.Label();
            this.txtDeviceTime = new System.Windows.Forms.TextBox();
            this.txtSystemTime = new System.Windows.Forms.TextBox();
            this.btSynchTime = new System.Windows.Forms.Button();
            this.tmDeviceTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lblDeviceTime
            // 
            this.lblDeviceTime.AutoSize = true;
            this.lblDeviceTime.Location = new System.Drawing.Point(13, 13);
            this.lblDeviceTime.Name = "lblDeviceTime";
            this.lblDeviceTime.Size = new System.Drawing.Size(64, 13);
            this.lblDeviceTime.TabIndex = 0;
            this.lblDeviceTime.Text = "DeviceTime";
            // 
            // lblSystemTime
            // 
            this.lblSystemTime.AutoSize = true;
            this.lblSystemTime.Location = new System.Drawing.Point(13, 47);
            this.lblSystemTime.Name = "lblSystemTime";
            this.lblSystemTime.Size = new System.Drawing.Size(62, 13);
            this.lblSystemTime.TabIndex = 1;
            this.lblSystemTime.Text = "systemTime";
            // 
            // txtDeviceTime
            // 
            this.txtDeviceTime.Location = new System.Drawing.Point(102, 13);
            this.txtDeviceTime.Name = "txtDeviceTime";
            this.txtDeviceTime.ReadOnly = true;
            this.txtDeviceTime.Size = new System.Drawing.Size(139, 20);
            this.txtDeviceTime.TabIndex = 2;
            // 
            // txtSystemTime
            // 
            this.txtSystemTime.Location = new System.Drawing.Point(102, 44);
            this.txtSystemTime.Name = "txtSystemTime";
            this.txtSystemTime.ReadOnly = true;
            this.txtSystemTime.Size = new System.Drawing.Size(139, 20);
            this.txtSystemTime.TabIndex = 3;
            // 
            // btSynchTime
            // 
            this.btSynchTime.Location = new System.Drawing.Point(250, 11);
            this.btSynchTime.Name = "btSynchTime";
            this.btSynchTime.Size = new System.Drawing.Size(75, 23);
            this.btSynchTime.TabIndex = 4;
            this.btSynchTime.Text = "button1";
            this.btSynchTime.UseVisualStyleBackColor = true;
            this.btSynchTime.Click += new System.EventHandler(this.btSynchTime_Click);
            // 
            // tmDeviceTimer
            // 
            this.tmDeviceTimer.Interval = 500;
            this.tmDeviceTimer.Tick += new System.EventHandler(this.tmDeviceTimer_Tick);
            // 
            // SynchTimeForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 79);
            this.Controls.Add(this.btSynchTime);
            this.Controls.Add(this.txtSystemTime);
            this.Controls.Add(this.txtDeviceTime);
            this.Controls.Add(this.lblSystemTime);
            this.Controls.Add(this.lblDeviceTime);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SynchTimeForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SynchTimeForm";
            this.Load += new System.EventHandler(this.SynchTimeForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDeviceTime;
        private System.Windows.Forms.Label lblSystemTime;
        private System.Windows.Forms.TextBox txtDeviceTime;
        private System.Windows.Forms.TextBox txtSystemTime;
        private System.Windows.Forms.Button btSynchTime;
        private System.Windows.Forms.Timer tmDeviceTimer;
    }
}
