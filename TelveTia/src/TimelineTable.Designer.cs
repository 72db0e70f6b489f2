namespace TelveTia
{
    partial class TimelineTable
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
            this.hScrollBar1 = new System.Windows.Forms.HScrollBar();
            this.ToolTipCtrl = new System.Windows.Forms.ToolTip(this.components);
            this.ucTimelineGrid1 = new TelveTia.TimelineGrid();
            this.ucTimelineHeader1 = new TelveTia.TimelineHeader();
            this.SuspendLayout();
            // 
            // hScrollBar1
            // 
            this.hScrollBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hScrollBar1.Location = new System.Drawing.Point(0, 234);
            this.hScrollBar1.Name = "hScrollBar1";
            this.hScrollBar1.Size = new System.Drawing.Size(649, 17);
            this.hScrollBar1.TabIndex = 3;
            this.hScrollBar1.ValueChanged += new System.EventHandler(this.hScrollBar1_ValueChanged);
            // 
            // ucTimelineGrid1
            // 
            this.ucTimelineGrid1.BackColor = System.Drawing.Color.White;
            this.ucTimelineGrid1.EnableFreeSelection = false;
            this.ucTimelineGrid1.FirstVisibleRow = 0;
            this.ucTimelineGrid1.IsSynchronouse = true;
            this.ucTimelineGrid1.Location = new System.Drawing.Point(0, 32);
            this.ucTimelineGrid1.Name = "ucTimelineGrid1";
            this.ucTimelineGrid1.RowCount = 4;
            this.ucTimelineGrid1.Size = new System.Drawing.Size(617, 171);
            this.ucTimelineGrid1.TabIndex = 1;
            this.ucTimelineGrid1.VisibleRowCount = 4;
            this.ucTimelineGrid1.OnGridClick += new TelveTia.TimelineTable.TimelineEventHandler(this.ucTimelineGrid1_OnGridClick);
            this.ucTimelineGrid1.OnTimelineSelected += new TelveTia.TimelineTable.TimelineRangeEventHandler(this.ucTimelineGrid1_OnTimelineSelected);
            this.ucTimelineGrid1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTimelineGrid1_MouseMove);
            // 
            // ucTimelineHeader1
            // 
            this.ucTimelineHeader1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ucTimelineHeader1.Location = new System.Drawing.Point(0, 0);
            this.ucTimelineHeader1.Name = "ucTimelineHeader1";
            this.ucTimelineHeader1.Size = new System.Drawing.Size(617, 30);
            this.ucTimelineHeader1.TabIndex = 0;
            this.ucTimelineHeader1.TimemarkImage = TelveTia.Properties.Resources.P5_h;
            this.ucTimelineHeader1.TimemarkVisiable = true;
            this.ucTimelineHeader1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ucTimelineHeader1_MouseClick);
            this.ucTimelineHeader1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ucTimelineHeader1_MouseMove);
            // 
            // TimelineTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hScrollBar1);
            this.Controls.Add(this.ucTimelineGrid1);
            this.Controls.Add(this.ucTimelineHeader1);
            this.Name = "TimelineTable";
            this.Size = new System.Drawing.Size(649, 251);
            this.SizeChanged += new System.EventHandler(this.ucTimelineTable_SizeChanged);
            this.ResumeLayout(false);
        }

        private TimelineHeader ucTimelineHeader1;
        private TimelineGrid ucTimelineGrid1;
        private System.Windows.Forms.HScrollBar hScrollBar1;
        private System.Windows.Forms.ToolTip ToolTipCtrl;
    }
}
