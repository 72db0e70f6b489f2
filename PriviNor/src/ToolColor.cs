/*
 * Shows a fixed panel of four labelled track bars for brightness, contrast, saturation and hue,
 * and keeps a reference to the main form; no value-change handlers are attached in this class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PriviNor
{
    public class ToolColor : UserControl
    {
		#region Variables

		private MainForm m_frmMain;
		private IContainer components;
		private Label lblBright;
		private TrackBar tbBright;
		private TrackBar tbContrast;
		private Label lblContast;
		private TrackBar tbSaturation;
		private Label lblSaturation;
		private TrackBar tbHue;
		private Label lblHue;

		#endregion

		#region Constructor

		public ToolColor(MainForm frmMain)
		{
			// Builds and positions the designer controls before the main form reference is stored.
			InitializeComponent();
			this.m_frmMain = frmMain;
		}
		#endregion

		#region Designer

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
			this.lblBright = new Label();
			this.tbBright = new TrackBar();
			this.tbContrast = new TrackBar();
			this.lblContast = new Label();
			this.tbSaturation = new TrackBar();
			this.lblSaturation = new Label();
			this.tbHue = new TrackBar();
			this.lblHue = new Label();
			((ISupportInitialize)(this.tbBright)).BeginInit();
			((ISupportInitialize)(this.tbContrast)).BeginInit();
			((ISupportInitialize)(this.tbSaturation)).BeginInit();
			((ISupportInitialize)(this.tbHue)).BeginInit();
			this.SuspendLayout();
			// 
			// lblBright
			// 
			this.lblBright.AutoSize = true;
			this.lblBright.Location = new Point(99, 19);
			this.lblBright.Name = "lblBright";
			this.lblBright.Size = new Size(34, 13);
			this.lblBright.TabIndex = 0;
			this.lblBright.Text = "Bright";
			// 
			// tbBright
			// 
			this.tbBright.Location = new Point(27, 35);
			this.tbBright.Name = "tbBright";
			this.tbBright.Size = new Size(191, 45);
			this.tbBright.TabIndex = 1;
			// 
			// tbContrast
			// 
			this.tbContrast.Location = new Point(27, 91);
			this.tbContrast.Name = "tbContrast";
			this.tbContrast.Size = new Size(191, 45);
			this.tbContrast.TabIndex = 3;
			// 
			// lblContast
			// 
			this.lblContast.AutoSize = true;
			this.lblContast.Location = new Point(99, 75);
			this.lblContast.Name = "lblContast";
			this.lblContast.Size = new Size(46, 13);
			this.lblContast.TabIndex = 2;
			this.lblContast.Text = "Contrast";
			// 
			// tbSaturation
			// 
			this.tbSaturation.Location = new Point(27, 146);
			this.tbSaturation.Name = "tbSaturation";
			this.tbSaturation.Size = new Size(191, 45);
			this.tbSaturation.TabIndex = 5;
			// 
			// lblSaturation
			// 
			this.lblSaturation.AutoSize = true;
			this.lblSaturation.Location = new Point(96, 130);
			this.lblSaturation.Name = "lblSaturation";
			this.lblSaturation.Size = new Size(55, 13);
			this.lblSaturation.TabIndex = 4;
			this.lblSaturation.Text = "Saturation";
			// 
			// tbHue
			// 
			this.tbHue.Location = new Point(27, 203);
			this.tbHue.Name = "tbHue";
			this.tbHue.Size = new Size(191, 45);
			this.tbHue.TabIndex = 7;
			// 
			// lblHue
			// 
			this.lblHue.AutoSize = true;
			this.lblHue.Location = new Point(104, 187);
			this.lblHue.Name = "lblHue";
			this.lblHue.Size = new Size(27, 13);
			this.lblHue.TabIndex = 6;
			this.lblHue.Text = "Hue";
			// 
			// ToolColor
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tbHue);
			this.Controls.Add(this.lblHue);
			this.Controls.Add(this.tbSaturation);
			this.Controls.Add(this.lblSaturation);
			this.Controls.Add(this.tbContrast);
			this.Controls.Add(this.lblContast);
			this.Controls.Add(this.tbBright);
			this.Controls.Add(this.lblBright);
			this.Name = "ToolColor";
			this.Size = new Size(250, 300);
			((ISupportInitialize)(this.tbBright)).EndInit();
			((ISupportInitialize)(this.tbContrast)).EndInit();
			((ISupportInitialize)(this.tbSaturation)).EndInit();
			((ISupportInitialize)(this.tbHue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
