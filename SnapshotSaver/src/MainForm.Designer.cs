namespace SnapshotSaver
{
    partial class MainForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.tmFading = new System.Windows.Forms.Timer(this.components);
            this.btUp = new System.Windows.Forms.Button();
            this.btDown = new System.Windows.Forms.Button();
            this.pnMainPanel = new System.Windows.Forms.Panel();
            this.flMainLayer = new System.Windows.Forms.FlowLayoutPanel();
            this.tmIdle = new System.Windows.Forms.Timer(this.components);
            this.pnMainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmFading
            // 
            this.tmFading.Tick += new System.EventHandler(this.tmFading_Tick);
            // 
            // btUp
            // 
            this.btUp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btUp.Dock = System.Windows.Forms.DockStyle.Top;
            this.btUp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btUp.Location = new System.Drawing.Point(0, 0);
            this.btUp.Name = "btUp";
            this.btUp.Size = new System.Drawing.Size(114, 23);
            this.btUp.TabIndex = 1;
            this.btUp.UseVisualStyleBackColor = true;
            this.btUp.Click += new System.EventHandler(this.btUp_Click);
            // 
            // btDown
            // 
            this.btDown.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btDown.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.btDown.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btDown.Location = new System.Drawing.Point(0, 624);
            this.btDown.Name = "btDown";
            this.btDown.Size = new System.Drawing.Size(114, 23);
            this.btDown.TabIndex = 2;
            this.btDown.UseVisualStyleBackColor = true;
            this.btDown.Click += new System.EventHandler(this.btDown_Click);
            // 
            // pnMainPanel
            // 
            this.pnMainPanel.Controls.Add(this.flMainLayer);
            this.pnMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnMainPanel.Location = new System.Drawing.Point(0, 23);
            this.pnMainPanel.Margin = new System.Windows.Forms.Padding(0);
            this.pnMainPanel.Name = "pnMainPanel";
            this.pnMainPanel.Size = new System.Drawing.Size(114, 601);
            this.pnMainPanel.TabIndex = 3;
            this.pnMainPanel.MouseEnter += new System.EventHandler(this.flMainLayer_MouseEnter);
            this.pnMainPanel.MouseLeave += new System.EventHandler(this.flMainLayer_MouseLeave);
            // 
            // flMainLayer
            // 
            this.flMainLayer.AutoSize = true;
            this.flMainLayer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flMainLayer.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flMainLayer.Location = new System.Drawing.Point(3, 3);
            this.flMainLayer.Margin = new System.Windows.Forms.Padding(0);
            this.flMainLayer.Name = "flMainLayer";
            this.flMainLayer.Size = new System.Drawing.Size(0, 0);
            this.flMainLayer.TabIndex = 0;
            this.flMainLayer.WrapContents = false;
            this.flMainLayer.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.flMainLayer_ControlAdded);
            this.flMainLayer.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flMainLayer_ControlRemoved);
            // 
            // tmIdle
            // 
            this.tmIdle.Enabled = true;
            this.tmIdle.Interval = 3000;
            this.tmIdle.Tick += new System.EventHandler(this.tmIdle_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(114, 647);
            this.Controls.Add(this.pnMainPanel);
            this.Controls.Add(this.btDown);
            this.Controls.Add(this.btUp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.MainForm_Activated);
            this.Deactivate += new System.EventHandler(this.MainForm_Deactivate);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.MainForm_MouseLeave);
            this.pnMainPanel.ResumeLayout(false);
            this.pnMainPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Timer tmFading;
        private System.Windows.Forms.Button btUp;
        private System.Windows.Forms.Button btDown;
        private System.Windows.Forms.Panel pnMainPanel;
        private System.Windows.Forms.FlowLayoutPanel flMainLayer;
        private System.Windows.Forms.Timer tmIdle;
    }
}
