namespace PriviNor
{
    partial class EventAlertForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.fwLayout = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // fwLayout
            // 
            this.fwLayout.AutoScroll = true;
            this.fwLayout.BackColor = System.Drawing.Color.White;
            this.fwLayout.FlowDirection = System.Windows.Forms.FlowDirection.BottomUp;
            this.fwLayout.Location = new System.Drawing.Point(9, 6);
            this.fwLayout.Margin = new System.Windows.Forms.Padding(0);
            this.fwLayout.Name = "fwLayout";
            this.fwLayout.Size = new System.Drawing.Size(230, 100);
            this.fwLayout.TabIndex = 0;
            this.fwLayout.WrapContents = false;
            this.fwLayout.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.fwLayout_ControlAdded);
            this.fwLayout.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.fwLayout_ControlRemoved);
            // 
            // EventAlertForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 46);
            this.ControlBox = false;
            this.Controls.Add(this.fwLayout);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EventAlertForm";
            this.Text = "EventAlertForm";
            this.Load += new System.EventHandler(this.EventAlertForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel fwLayout;
    }
}
