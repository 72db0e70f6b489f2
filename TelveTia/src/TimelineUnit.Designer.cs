namespace TelveTia
{
    partial class TimelineUnit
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
            this.components = new System.ComponentModel.Container();
            this.picTempTimeMark = new TelveTia.PictureBoxWithToolTip();
            this.picTimeMark = new TelveTia.PictureBoxWithToolTip();
            this.tpTime = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picTempTimeMark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTimeMark)).BeginInit();
            this.SuspendLayout();
            // 
            // picTempTimeMark
            // 
            this.picTempTimeMark.BackColor = System.Drawing.Color.Red;
            this.picTempTimeMark.Location = new System.Drawing.Point(159, 1);
            this.picTempTimeMark.Name = "picTempTimeMark";
            this.picTempTimeMark.Size = new System.Drawing.Size(2, 30);
            this.picTempTimeMark.TabIndex = 1;
            this.picTempTimeMark.TabStop = false;
            this.picTempTimeMark.ToolTipAutoPopDelay = 5000;
            this.picTempTimeMark.ToolTipBackColor = System.Drawing.Color.GreenYellow;
            this.picTempTimeMark.ToolTipEnabled = true;
            this.picTempTimeMark.ToolTipFixedPosition = new System.Drawing.Point(0, 0);
            this.picTempTimeMark.ToolTipInitialDelay = 500;
            this.picTempTimeMark.ToolTipReshowDelay = 1000;
            this.picTempTimeMark.ToolTipShowAlways = false;
            this.picTempTimeMark.ToolTipText = "";
            this.picTempTimeMark.ToolTipUseFixedPosition = false;
            this.picTempTimeMark.ToolTipWindow = null;
            this.picTempTimeMark.Visible = false;
            // 
            // picTimeMark
            // 
            this.picTimeMark.BackColor = System.Drawing.Color.DarkBlue;
            this.picTimeMark.Location = new System.Drawing.Point(29, 1);
            this.picTimeMark.Name = "picTimeMark";
            this.picTimeMark.Size = new System.Drawing.Size(2, 30);
            this.picTimeMark.TabIndex = 0;
            this.picTimeMark.TabStop = false;
            this.picTimeMark.ToolTipAutoPopDelay = 5000;
            this.picTimeMark.ToolTipBackColor = System.Drawing.Color.GreenYellow;
            this.picTimeMark.ToolTipEnabled = true;
            this.picTimeMark.ToolTipFixedPosition = new System.Drawing.Point(0, 0);
            this.picTimeMark.ToolTipInitialDelay = 500;
            this.picTimeMark.ToolTipReshowDelay = 1000;
            this.picTimeMark.ToolTipShowAlways = false;
            this.picTimeMark.ToolTipText = "";
            this.picTimeMark.ToolTipUseFixedPosition = true;
            this.picTimeMark.ToolTipWindow = null;
            this.picTimeMark.Visible = false;
            // 
            // TimelineUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picTempTimeMark);
            this.Controls.Add(this.picTimeMark);
            this.Name = "TimelineUnit";
            this.Size = new System.Drawing.Size(323, 32);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimelineUnit_Paint);
            this.MouseClick += new System.Windows.Forms.MouseEventHandler(this.TimelineUnit_MouseClick);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimelineUnit_MouseMove);
            this.Resize += new System.EventHandler(this.TimelineUnit_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picTempTimeMark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picTimeMark)).EndInit();
            this.ResumeLayout(false);
        }

        private PictureBoxWithToolTip picTimeMark;
        private PictureBoxWithToolTip picTempTimeMark;
        private System.Windows.Forms.ToolTip tpTime;
    }
}
