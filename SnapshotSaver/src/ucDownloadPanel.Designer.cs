namespace SnapshotSaver
{
    partial class ucDownloadPanel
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
            this.lblTitle = new System.Windows.Forms.Label();
            this.ttDetail = new System.Windows.Forms.ToolTip(this.components);
            this.picMark = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.picMark)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTitle
            // 
            this.lblTitle.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblTitle.Location = new System.Drawing.Point(42, 5);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(61, 43);
            this.lblTitle.TabIndex = 0;
            this.lblTitle.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lblTitle_MouseDoubleClick);
            // 
            // picMark
            // 
            this.picMark.Cursor = System.Windows.Forms.Cursors.Hand;
            this.picMark.Location = new System.Drawing.Point(0, 0);
            this.picMark.Name = "picMark";
            this.picMark.Size = new System.Drawing.Size(41, 50);
            this.picMark.TabIndex = 1;
            this.picMark.TabStop = false;
            this.picMark.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.picMark_MouseDoubleClick);
            // 
            // ucDownloadPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.picMark);
            this.Controls.Add(this.lblTitle);
            this.Name = "ucDownloadPanel";
            this.Size = new System.Drawing.Size(105, 50);
            ((System.ComponentModel.ISupportInitialize)(this.picMark)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.ToolTip ttDetail;
        private System.Windows.Forms.PictureBox picMark;
    }
}
