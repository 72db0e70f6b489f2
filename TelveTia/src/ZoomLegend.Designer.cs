namespace TelveTia
{
    partial class ZoomLegend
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pnZoomArea = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // pnZoomArea
            // 
            this.pnZoomArea.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnZoomArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnZoomArea.Cursor = System.Windows.Forms.Cursors.SizeAll;
            this.pnZoomArea.Location = new System.Drawing.Point(17, 12);
            this.pnZoomArea.Name = "pnZoomArea";
            this.pnZoomArea.Size = new System.Drawing.Size(24, 18);
            this.pnZoomArea.TabIndex = 0;
            this.pnZoomArea.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnZoomArea_MouseDown);
            this.pnZoomArea.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnZoomArea_MouseMove);
            this.pnZoomArea.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pnZoomArea_MouseUp);
            // 
            // ZoomLegend
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnZoomArea);
            this.DoubleBuffered = true;
            this.Name = "ZoomLegend";
            this.Size = new System.Drawing.Size(111, 61);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.ZoomLegend_Paint);
            this.Resize += new System.EventHandler(this.ZoomLegend_Resize);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel pnZoomArea;
    }
}
