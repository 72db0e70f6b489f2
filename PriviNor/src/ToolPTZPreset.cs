/*
 * Provides a preset keypad: ten digit buttons and one clear button edit a four-character preset
 * number in a text box. Go, Set and Del parse that number and send PTZ_GO, PTZ_SET or PTZ_DEL to
 * MainForm.OnPtzControl with the number minus one as the preset index. The constructor needs a
 * non-null MainForm, because the keypad images come from its image list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DorreBex;
using DorreBex.Resources;
using TelveTia;

namespace PriviNor
{
    public class ToolPTZPreset : UserControl
    {
		#region Variables

		private MainForm m_frmMain;
		private IContainer components;
		private TextBox txtPresetNum;
		private Button btGo;
		private Button btSet;
		private Button btDel;
		/// <summary>
		/// Tags 0-9 are the digits with the same value, and tag 10 is the clear key placed beside 0
		/// on the bottom row.
		/// </summary>
		private ImageButton[] m_btKeypad = new ImageButton[11];
		private Point[] m_ptKeypad = new Point[] { new Point(25, 209), new Point(25, 157), new Point(101, 157), new Point(176, 157), 
													 new Point(25, 105), new Point(101, 105), new Point(176, 105), 
													 new Point(25, 53), new Point(101, 53), new Point(176, 53), new Point(101, 209) };

		#endregion

		#region Constructor

		public ToolPTZPreset(MainForm frmMain = null)
		{
			m_frmMain = frmMain;

			InitializeComponent();
			InitializeDynamicComponent();
		}

		#endregion

		#region Initialize

		private void InitializeDynamicComponent()
		{
			ImageList il = m_frmMain.PTZPresetImageList;
			for (int i = 0; i < m_btKeypad.Length; i++)
			{
				m_btKeypad[i] = new ImageButton();
				m_btKeypad[i].Location = m_ptKeypad[i];
				m_btKeypad[i].Name = "bt" + i.ToString();
				m_btKeypad[i].Text = "";
				m_btKeypad[i].Tag = i;
				m_btKeypad[i].Size = new Size(36, 36);
				m_btKeypad[i].TabIndex = 0;
				m_btKeypad[i].Click += new EventHandler(btKeypad_Click);
				m_btKeypad[i].ImageUp = Constants.GetImageByKey(il, Constants.strPtzPresetKeys[i]);

				// The pressed and hover states use the same image key.
				m_btKeypad[i].ImageDown = Constants.GetImageByKey(il, Constants.strPtzPresetHoverKeys[i]);
				m_btKeypad[i].ImageHover = Constants.GetImageByKey(il, Constants.strPtzPresetHoverKeys[i]);
				m_btKeypad[i].CurrentImage = m_btKeypad[i].ImageUp;
				this.Controls.Add(m_btKeypad[i]);
			}

			btDel.Text = DALBENOAppString.Del;
			btSet.Text = DALBENOAppString.Set;
			btGo.Text = DALBENOAppString.Go;
		}

		#endregion

		private void btKeypad_Click(object sender, EventArgs e)
		{
			ImageButton img = sender as ImageButton;
			System.Console.WriteLine(img.Name);

			int num = (int)img.Tag;
			// The clear key resets the display to "0000".
			if (num > 9)
			{
				txtPresetNum.Text = "0000";
				return;
			}

			// A full display shifts left and appends the digit: "0000" then 7 gives "0007", and
			// then 3 gives "0073". Shorter text left by manual editing is trimmed and has the
			// digit appended.
			if (txtPresetNum.Text.Length == 4)
			{
				txtPresetNum.Text = txtPresetNum.Text.Substring(1) + img.Tag;
			}
			else
			{
				txtPresetNum.Text = txtPresetNum.Text.Trim() + img.Tag;
			}
		}

		private void txtPresetNum_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Rejects any typed character that is neither a digit nor a control key, so Backspace
			// still works.
			e.Handled = !Char.IsDigit(e.KeyChar) && !Char.IsControl(e.KeyChar);
		}

		private void btGo_Click(object sender, EventArgs e)
		{
			int presetIndex = 0;
			try
			{
				// Empty or unparsable text throws, and the command is skipped; "0073" parses to
				// 73.
				presetIndex = Convert.ToInt32(txtPresetNum.Text);
			}
			catch
			{
				return;
			}
			// The command is sent as a zero-based preset, so 73 is sent as 72.
			m_frmMain.OnPtzControl(ENUM_PTZCOMMAND.PTZ_GO, ENUM_PTZACTION.NONE, presetIndex - 1);
		}

		private void btSet_Click(object sender, EventArgs e)
		{
			int presetIndex = 0;
			try
			{
				presetIndex = Convert.ToInt32(txtPresetNum.Text);
			}
			catch
			{
				return;
			}
			m_frmMain.OnPtzControl(ENUM_PTZCOMMAND.PTZ_SET, ENUM_PTZACTION.NONE, presetIndex - 1);
		}

		private void btDel_Click(object sender, EventArgs e)
		{
			int presetIndex = 0;
			try
			{
				presetIndex = Convert.ToInt32(txtPresetNum.Text);
			}
			catch
			{
				return;
			}
			m_frmMain.OnPtzControl(ENUM_PTZCOMMAND.PTZ_DEL, ENUM_PTZACTION.NONE, presetIndex - 1);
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
			this.txtPresetNum = new TextBox();
			this.btGo = new Button();
			this.btSet = new Button();
			this.btDel = new Button();
			this.SuspendLayout();
			// 
			// txtPresetNum
			// 
			this.txtPresetNum.BackColor = Color.Black;
			this.txtPresetNum.Font = new Font("Felix Titling", 15.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.txtPresetNum.ForeColor = Color.White;
			this.txtPresetNum.Location = new Point(26, 14);
			this.txtPresetNum.MaxLength = 4;
			this.txtPresetNum.Name = "txtPresetNum";
			this.txtPresetNum.Size = new Size(63, 32);
			this.txtPresetNum.TabIndex = 10;
			this.txtPresetNum.Text = "0000";
			this.txtPresetNum.TextAlign = HorizontalAlignment.Right;
			this.txtPresetNum.KeyPress += new KeyPressEventHandler(this.txtPresetNum_KeyPress);
			// 
			// btGo
			// 
			this.btGo.Location = new Point(97, 15);
			this.btGo.Name = "btGo";
			this.btGo.Size = new Size(41, 29);
			this.btGo.TabIndex = 11;
			this.btGo.Text = "Go";
			this.btGo.UseVisualStyleBackColor = true;
			this.btGo.Click += new EventHandler(this.btGo_Click);
			// 
			// btSet
			// 
			this.btSet.Location = new Point(142, 16);
			this.btSet.Name = "btSet";
			this.btSet.Size = new Size(41, 29);
			this.btSet.TabIndex = 12;
			this.btSet.Text = "Set";
			this.btSet.UseVisualStyleBackColor = true;
			this.btSet.Click += new EventHandler(this.btSet_Click);
			// 
			// btDel
			// 
			this.btDel.Location = new Point(188, 16);
			this.btDel.Name = "btDel";
			this.btDel.Size = new Size(41, 29);
			this.btDel.TabIndex = 13;
			this.btDel.Text = "Del";
			this.btDel.UseVisualStyleBackColor = true;
			this.btDel.Click += new EventHandler(this.btDel_Click);
			// 
			// ToolPTZPreset
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.btDel);
			this.Controls.Add(this.btSet);
			this.Controls.Add(this.btGo);
			this.Controls.Add(this.txtPresetNum);
			this.Name = "ToolPTZPreset";
			this.Size = new Size(246, 263);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
