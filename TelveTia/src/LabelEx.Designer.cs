namespace TelveTia
{
    partial class LabelEx
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblLabel;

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
            this.lblLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // lblLabel
            this.lblLabel.BackColor = System.Drawing.SystemColors.Control;
            this.lblLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblLabel.Location = new System.Drawing.Point(1, 1);
            this.lblLabel.Margin = new System.Windows.Forms.Padding(3);
            this.lblLabel.Name = "lblLabel";
            this.lblLabel.Padding = new System.Windows.Forms.Padding(1);
            this.lblLabel.Size = new System.Drawing.Size(258, 123);
            this.lblLabel.TabIndex = 0;
            this.lblLabel.Text = "label1";
            this.lblLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblLabel_MouseDown);
            // LabelEx
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblLabel);
            this.Name = "LabelEx";
            this.Padding = new System.Windows.Forms.Padding(1);
            this.Size = new System.Drawing.Size(260, 125);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.LabelEx_Paint);
            this.ResumeLayout(false);
        }
    }
}
