/*
 * Presents a split-layout picker: LoadSplitButtons adds one button-style radio button per entry
 * that ConfUserViewTemplate returns, placed in a five-column grid. Each button loads a normal and
 * a pressed PNG from the images folder into a shared image list. Checking a button swaps it to the
 * pressed image and records SelectedIndex; unchecking restores the normal image.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DorreBex;

namespace PriviNor
{
    public class ucSelectSplit : UserControl
    {
		private IContainer components;
		private TableLayoutPanel tlSplitLayout;

		private ImageList m_ImageListSplit = new ImageList();

		/// <summary>
		/// At load this is set to the loop position of the default entry; on a user check it is set
		/// to the entry's index field.
		/// </summary>
		public int SelectedIndex { get; set; }

		public ucSelectSplit()
		{
			InitializeComponent();
		}

		public void LoadSplitButtons(ConfUserViewTemplate confUserViewTemplate)
		{
			m_ImageListSplit.ImageSize = new Size(32, 32);
			m_ImageListSplit.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;

			string strKey = "", strDownKey = "";
			ConfUserViewTemplate.ST_USERVIEWTEMPLATE pt = new ConfUserViewTemplate.ST_USERVIEWTEMPLATE();
			// Converts the backslashes to the platform separator so the path also resolves where
			// '/' is used.
			string path = (Utils.BaseDirectory + "\\images\\").Replace('\\', System.IO.Path.DirectorySeparatorChar);
			for (int nCount = 0; nCount < confUserViewTemplate.GetCount(); nCount++)
			{
				if (confUserViewTemplate.GetDataByIndex(nCount, ref pt))
				{
					RadioButton rbSplit = new RadioButton();
					rbSplit.Appearance = System.Windows.Forms.Appearance.Button;
					rbSplit.Dock = System.Windows.Forms.DockStyle.None;
					rbSplit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
					rbSplit.FlatAppearance.BorderSize = 0;
					rbSplit.Location = new System.Drawing.Point(3, 3);
					rbSplit.AutoSize = true;
					rbSplit.Name = "rbSplit";
					rbSplit.TextAlign = ContentAlignment.MiddleCenter;
					rbSplit.UseVisualStyleBackColor = false;
					rbSplit.CheckedChanged += new EventHandler(rbSplit_CheckedChanged);
					rbSplit.Tag = pt;
					try
					{
						strKey = string.Format(Constants.strSplitKeyFormat, pt.text);
						strDownKey = string.Format(Constants.strSplitDownKeyFormat, pt.text);
						m_ImageListSplit.Images.Add(strKey,
						Image.FromFile(path + strKey + ".png"));
						m_ImageListSplit.Images.Add(strDownKey,
						Image.FromFile(path + strDownKey + ".png"));
						rbSplit.Image = Constants.GetImageByKey(m_ImageListSplit, strKey);
					}
					catch (Exception ee)
					{
						Console.WriteLine(ee.Message);
					}
					
					// Fills rows of five, so entry 7 goes to column 2, row 1.
					tlSplitLayout.Controls.Add(rbSplit, nCount % 5, nCount / 5);
					if (pt.isdefault)
					{
						// The CheckedChanged handler is already attached, so this swaps in the
						// pressed image and sets SelectedIndex to pt.index before the next line
						// overwrites it with nCount.
						rbSplit.Checked = true;
						SelectedIndex = nCount;
					}
				}
			}
		}

		private void rbSplit_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton btn = (RadioButton)sender;
			ConfUserViewTemplate.ST_USERVIEWTEMPLATE pt = (ConfUserViewTemplate.ST_USERVIEWTEMPLATE)btn.Tag;
			string key = "";
			// Sibling radio buttons in the panel uncheck each other, so the previous choice gets
			// this call with Checked false.
			if (btn.Checked)
			{
				key = string.Format(Constants.strSplitDownKeyFormat, pt.text);

				btn.Image = Constants.GetImageByKey(m_ImageListSplit, key);
				SelectedIndex = pt.index;
			}
			else
			{
				key = string.Format(Constants.strSplitKeyFormat, pt.text);
				btn.Image = Constants.GetImageByKey(m_ImageListSplit, key);
			}
		}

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
			this.tlSplitLayout = new TableLayoutPanel();
			this.SuspendLayout();
			// 
			// tlSplitLayout
			// 
			this.tlSplitLayout.ColumnCount = 5;
			this.tlSplitLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this.tlSplitLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this.tlSplitLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this.tlSplitLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this.tlSplitLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 20F));
			this.tlSplitLayout.Dock = DockStyle.Fill;
			this.tlSplitLayout.Location = new Point(0, 0);
			this.tlSplitLayout.Name = "tlSplitLayout";
			this.tlSplitLayout.RowCount = 3;
			this.tlSplitLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
			this.tlSplitLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
			this.tlSplitLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
			this.tlSplitLayout.Size = new Size(363, 127);
			this.tlSplitLayout.TabIndex = 4;
			// 
			// ucSelectSplit
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.tlSplitLayout);
			this.Name = "ucSelectSplit";
			this.Size = new Size(363, 127);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
