namespace PriviNor
{
    partial class EventMessageForm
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
            this.pnEventMessageBack = new System.Windows.Forms.Panel();
            this.pbVideo = new System.Windows.Forms.PictureBox();
            this.lblEventMessage = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.pnEventMessageBack.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnEventMessageBack
            // 
            this.pnEventMessageBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnEventMessageBack.Controls.Add(this.pbVideo);
            this.pnEventMessageBack.Controls.Add(this.lblEventMessage);
            this.pnEventMessageBack.Controls.Add(this.btClose);
            this.pnEventMessageBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnEventMessageBack.Location = new System.Drawing.Point(0, 0);
            this.pnEventMessageBack.Name = "pnEventMessageBack";
            this.pnEventMessageBack.Size = new System.Drawing.Size(255, 80);
            this.pnEventMessageBack.TabIndex = 0;
            this.pnEventMessageBack.Paint += new System.Windows.Forms.PaintEventHandler(this.pnEventMessageBack_Paint);
            // 
            // pbVideo
            // 
            this.pbVideo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pbVideo.Location = new System.Drawing.Point(10, 10);
            this.pbVideo.Name = "pbVideo";
            this.pbVideo.Size = new System.Drawing.Size(60, 60);
            this.pbVideo.TabIndex = 2;
            this.pbVideo.TabStop = false;
            this.pbVideo.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // lblEventMessage
            // 
            this.lblEventMessage.AutoSize = true;
            this.lblEventMessage.Location = new System.Drawing.Point(81, 11);
            this.lblEventMessage.Name = "lblEventMessage";
            this.lblEventMessage.Size = new System.Drawing.Size(35, 13);
            this.lblEventMessage.TabIndex = 1;
            this.lblEventMessage.Text = "label1";
            // 
            // btClose
            // 
            this.btClose.Location = new System.Drawing.Point(254, 7);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(22, 21);
            this.btClose.TabIndex = 0;
            this.btClose.Text = "X";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Visible = false;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // EventMessageForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 80);
            this.Controls.Add(this.pnEventMessageBack);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventMessageForm";
            this.Text = "EventMessageForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EventMessageForm_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.EventMessageForm_FormClosed);
            this.pnEventMessageBack.ResumeLayout(false);
            this.pnEventMessageBack.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbVideo)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel pnEventMessageBack;
        private System.Windows.Forms.Label lblEventMessage;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.PictureBox pbVideo;
    }
}
