namespace ZalvaTor {
    partial class PlaybackPanel {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent() {
            this.ucTimelineUnit = new TelveTia.TimelineUnit();
            this.btPlayAndPause = new TelveTia.ImageButton();
            this.SuspendLayout();
            // 
            // ucTimelineUnit
            // 
            this.ucTimelineUnit.BackColor = System.Drawing.SystemColors.Control;
            this.ucTimelineUnit.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ucTimelineUnit.Location = new System.Drawing.Point(29, 3);
            this.ucTimelineUnit.Name = "ucTimelineUnit";
            this.ucTimelineUnit.Size = new System.Drawing.Size(323, 14);
            this.ucTimelineUnit.TabIndex = 0;
            this.ucTimelineUnit.OnGridClick += new TelveTia.TimelineTable.TimelineEventHandler(this.ucTimelineUnit_OnGridClick);
            // 
            // btPlayAndPause
            // 
            this.btPlayAndPause.BackColor = System.Drawing.Color.Transparent;
            this.btPlayAndPause.CurrentImage = null;
            this.btPlayAndPause.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btPlayAndPause.FlatAppearance.BorderSize = 0;
            this.btPlayAndPause.FlatAppearance.CheckedBackColor = System.Drawing.Color.Transparent;
            this.btPlayAndPause.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Transparent;
            this.btPlayAndPause.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Transparent;
            this.btPlayAndPause.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btPlayAndPause.ImageDown = null;
            this.btPlayAndPause.ImageHover = null;
            this.btPlayAndPause.ImageUp = null;
            this.btPlayAndPause.Index = 0;
            this.btPlayAndPause.Location = new System.Drawing.Point(4, 0);
            this.btPlayAndPause.Name = "btPlayAndPause";
            this.btPlayAndPause.Size = new System.Drawing.Size(24, 17);
            this.btPlayAndPause.TabIndex = 1;
            this.btPlayAndPause.Text = "imageButton1";
            this.btPlayAndPause.UseVisualStyleBackColor = false;
            this.btPlayAndPause.Click += new System.EventHandler(this.btPlayAndPause_Click);
            // 
            // PlaybackPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btPlayAndPause);
            this.Controls.Add(this.ucTimelineUnit);
            this.Name = "PlaybackPanel";
            this.Size = new System.Drawing.Size(278, 19);
            this.Resize += new System.EventHandler(this.PlaybackPanel_Resize);
            this.ResumeLayout(false);

        }

        #endregion

        private TelveTia.TimelineUnit ucTimelineUnit;
        private TelveTia.ImageButton btPlayAndPause;
    }
}
