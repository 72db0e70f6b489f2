/*
 * Builds a pan-tilt-zoom panel with eight direction buttons in a ring and three rows of paired
 * buttons for zoom, focus and speed. The buttons are created at run time from the main form's
 * image lists, so the constructor needs a non-null MainForm even though the parameter defaults to
 * null. Each arrow or zoom/focus button sends a PRESS on mouse down and a RELEASE on mouse up to
 * MainForm.OnPtzControl, along with the current speed. The speed buttons send nothing and only
 * step the local speed between 1 and 10, which is shown in lblSpeed.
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
    public class ToolPTZ : UserControl
    {
		#region Variables

		private MainForm m_frmMain;
		private IContainer components;
		private Label lblZoom;
		private Label lblFocus;
		private Button btDetail;
		private Label lblSpeed;
		private Label lblSpeedValue;

		/// <summary>
		/// Index i of each arrow button selects its position in m_ptArrows, its command in
		/// m_nArrowCommands and the i-th image keys, and it is stored in Tag for the handlers.
		/// </summary>
		private ImageButton[] m_btArrows = new ImageButton[8];
		/// <summary>
		/// The positions run clockwise from the top, matching the UP, UPRIGHT, RIGHT and following
		/// order of m_nArrowCommands.
		/// </summary>
		private Point[] m_ptArrows = new Point[] { new Point(110, 15), new Point(161, 41), 
												   new Point(183, 88), new Point(161, 135),
												   new Point(115, 158), new Point(65, 135), 
												   new Point(41, 88), new Point(64, 40) };

		/// <summary>
		/// Buttons are paired by row: 0-1 zoom, 2-3 focus, 4-5 speed; even indexes sit on the left
		/// at x=25 and odd indexes on the right at x=167.
		/// </summary>
		private ImageButton[] m_btPlusMinus = new ImageButton[6];
		private Point[] m_ptPlusMinus = new Point[] { new Point(25, 217), new Point(167, 217),
													  new Point(25, 248), new Point(167, 248), 
													  new Point(25, 278), new Point(167, 278) };

		private int[] m_nArrowCommands = new int[] { (int)ENUM_PTZCOMMAND.UP, (int)ENUM_PTZCOMMAND.UPRIGHT, 
													 (int)ENUM_PTZCOMMAND.RIGHT, (int)ENUM_PTZCOMMAND.DOWNRIGHT,
													 (int)ENUM_PTZCOMMAND.DOWN, (int)ENUM_PTZCOMMAND.DOWNLEFT,
													 (int)ENUM_PTZCOMMAND.LEFT, (int)ENUM_PTZCOMMAND.UPLEFT };

		/// <summary>
		/// Entries 4 and 5 belong to the speed buttons, which the mouse handlers catch before this
		/// array is read, so the -1 values are never sent.
		/// </summary>
		private int[] m_nOtherCommands = new int[] { (int)ENUM_PTZCOMMAND.ZOOM_IN, (int)ENUM_PTZCOMMAND.ZOOM_OUT,
													 (int)ENUM_PTZCOMMAND.FOCUS_IN, (int)ENUM_PTZCOMMAND.FOCUS_OUT,
													 -1, -1};


		/// <summary>
		/// Current speed passed with every command; the speed buttons keep it within 1..10 and Load
		/// resets it to 4.
		/// </summary>
		private int m_nSpeedValue = 4;
		/// <summary>
		/// Filled in InitializeDynamicComponent as the localized speed word plus " ({0})", so speed
		/// 4 renders as that word followed by "(4)".
		/// </summary>
		private string m_strSpeedFormat = "";

		#endregion

		#region Constructor

		public ToolPTZ(MainForm frmMain = null)
		{
			// Must be stored before InitializeDynamicComponent runs, because that method reads the
			// image lists from the main form.
			m_frmMain = frmMain;

			InitializeComponent();
			InitializeDynamicComponent();
		}

		#endregion

		#region Initialize

		private void InitializeDynamicComponent()
		{
			ImageList il = m_frmMain.PTZImageList;
			ImageList ilPlusMinus = m_frmMain.PTZImageListEx;
			for(int i = 0; i < m_btArrows.Length; i++)
			{
				m_btArrows[i] = new ImageButton();
				m_btArrows[i].Location = m_ptArrows[i];
				m_btArrows[i].Name = "btArrow" + i.ToString();
				m_btArrows[i].Tag = i;
				m_btArrows[i].Size = new Size(27, 26);
				m_btArrows[i].TabIndex = 0;
				m_btArrows[i].MouseDown += new MouseEventHandler(btArrow_MouseDown);
				m_btArrows[i].MouseUp += new MouseEventHandler(btArrow_MouseUp);
				m_btArrows[i].ImageUp = Constants.GetImageByKey(il, Constants.strPtzArrowKeys[i]);
				m_btArrows[i].ImageDown = Constants.GetImageByKey(il, Constants.strPtzArrowDownKeys[i]);
				m_btArrows[i].ImageHover = Constants.GetImageByKey(il, Constants.strPtzArrowHoverKeys[i]);
				m_btArrows[i].CurrentImage = m_btArrows[i].ImageUp;
				this.Controls.Add(m_btArrows[i]);
			}
			for (int i = 0; i < m_btPlusMinus.Length; i++)
			{
				m_btPlusMinus[i] = new ImageButton();
				m_btPlusMinus[i].Location = m_ptPlusMinus[i];
				m_btPlusMinus[i].Name = "btPlusMinus" + i.ToString();
				m_btPlusMinus[i].Tag = i;
				m_btPlusMinus[i].Size = new Size(60, 24);
				m_btPlusMinus[i].TabIndex = 0;
				m_btPlusMinus[i].MouseDown += new MouseEventHandler(btPlusMinus_MouseDown);
				m_btPlusMinus[i].MouseUp += new MouseEventHandler(btPlusMinus_MouseUp);
				// i % 2 makes every row share one pair of images: the even key for the left button
				// and the odd key for the right button.
				m_btPlusMinus[i].ImageUp = Constants.GetImageByKey(ilPlusMinus, Constants.strPtzPlusMinusKeys[i % 2]);
				m_btPlusMinus[i].ImageDown = Constants.GetImageByKey(ilPlusMinus, Constants.strPtzPlusMinusDownKeys[i % 2]);
				m_btPlusMinus[i].ImageHover = Constants.GetImageByKey(ilPlusMinus, Constants.strPtzPlusMinusHoverKeys[i % 2]);
				m_btPlusMinus[i].CurrentImage = m_btPlusMinus[i].ImageUp;
				this.Controls.Add(m_btPlusMinus[i]);
			}

			// Each label fills the gap between its row's two buttons. For row 0, the left button
			// spans x 25..85 and the right button starts at 167, so the label is 82 wide and 24
			// high.
			lblZoom.Location = new Point(m_btPlusMinus[0].Right, m_btPlusMinus[0].Top);
			lblZoom.Size = new Size(m_btPlusMinus[1].Left - m_btPlusMinus[0].Right, m_btPlusMinus[1].Bottom - m_btPlusMinus[0].Top);

			lblFocus.Location = new Point(m_btPlusMinus[2].Right, m_btPlusMinus[2].Top);
			lblFocus.Size = new Size(m_btPlusMinus[3].Left - m_btPlusMinus[2].Right, m_btPlusMinus[3].Bottom - m_btPlusMinus[2].Top);

			lblSpeed.Location = new Point(m_btPlusMinus[4].Right, m_btPlusMinus[4].Top);
			lblSpeed.Size = new Size(m_btPlusMinus[5].Left - m_btPlusMinus[4].Right, m_btPlusMinus[5].Bottom - m_btPlusMinus[4].Top);

			// The separate value label stays hidden; the speed is shown inside lblSpeed's text
			// instead.
			lblSpeedValue.Visible = false;
			m_strSpeedFormat = DALBENOAppString.Speed + " ({0})";
		}

		#endregion

		#region Events

		private void ToolPTZ_Load(object sender, EventArgs e)
		{
			// Runs when the control first loads, after the constructor, and resets speed to 4
			// before writing the localized label texts.
			m_nSpeedValue = 4;
			lblZoom.Text = DALBENOAppString.Zoom;
			lblFocus.Text = DALBENOAppString.Focus;
			lblSpeed.Text = string.Format(m_strSpeedFormat, m_nSpeedValue);
		}

		private void btArrow_MouseDown(object sender, MouseEventArgs e)
		{
			int index = (int)((Button)sender).Tag;
			// The release handler sends the same command, so the main form receives a
			// press/release pair for each click.
			m_frmMain.OnPtzControl((ENUM_PTZCOMMAND)m_nArrowCommands[index], ENUM_PTZACTION.PRESS, m_nSpeedValue);
		}

		private void btArrow_MouseUp(object sender, MouseEventArgs e)
		{
			int index = (int)((Button)sender).Tag;
			m_frmMain.OnPtzControl((ENUM_PTZCOMMAND)m_nArrowCommands[index], ENUM_PTZACTION.RELEASE, m_nSpeedValue);
		}

		private void btPlusMinus_MouseDown(object sender, MouseEventArgs e)
		{
			int index = (int)((Button)sender).Tag;
			// Speed changes stay local. At speed 1, a further decrement gives 0, which is clamped
			// back to 1; at 10, an increment gives 11, which is clamped to 10.
			if (index == 4)
			{
				m_nSpeedValue--;
				if (m_nSpeedValue <= 1)
				{
					m_nSpeedValue = 1;
				}
				lblSpeed.Text = string.Format(m_strSpeedFormat, m_nSpeedValue);
			}
			else if (index == 5)
			{
				m_nSpeedValue++;
				if (m_nSpeedValue > 10)
				{
					m_nSpeedValue = 10;
				}
				lblSpeed.Text = string.Format(m_strSpeedFormat, m_nSpeedValue);
			}
			else
			{
				// Indexes 0-3 map to ZOOM_IN, ZOOM_OUT, FOCUS_IN and FOCUS_OUT.
				m_frmMain.OnPtzControl((ENUM_PTZCOMMAND)m_nOtherCommands[index], ENUM_PTZACTION.PRESS, m_nSpeedValue);
			}
		}

		private void btPlusMinus_MouseUp(object sender, MouseEventArgs e)
		{
			int index = (int)((Button)sender).Tag;
			// Speed buttons sent no press, so they send no release.
			if(index < 4)
			{
				m_frmMain.OnPtzControl((ENUM_PTZCOMMAND)m_nOtherCommands[index], ENUM_PTZACTION.RELEASE, m_nSpeedValue);
			}
		}

		#endregion

		private void lblZoom_Click(object sender, EventArgs e)
		{

		}

		private void lblFocus_Click(object sender, EventArgs e)
		{

		}

		private void lblSpeed_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Read-only view of the current speed in the range 1..10.
		/// </summary>
		public int SpeedValue
		{
			get
			{
				return m_nSpeedValue;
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
			this.lblZoom = new Label();
			this.lblFocus = new Label();
			this.btDetail = new Button();
			this.lblSpeed = new Label();
			this.lblSpeedValue = new Label();
			this.SuspendLayout();
			// 
			// lblZoom
			// 
			this.lblZoom.Location = new Point(31, 222);
			this.lblZoom.Name = "lblZoom";
			this.lblZoom.Size = new Size(34, 13);
			this.lblZoom.TabIndex = 5;
			this.lblZoom.Text = "Zoom";
			this.lblZoom.TextAlign = ContentAlignment.MiddleCenter;
			this.lblZoom.Click += new EventHandler(this.lblZoom_Click);
			// 
			// lblFocus
			// 
			this.lblFocus.Location = new Point(31, 253);
			this.lblFocus.Name = "lblFocus";
			this.lblFocus.Size = new Size(36, 13);
			this.lblFocus.TabIndex = 8;
			this.lblFocus.Text = "Focus";
			this.lblFocus.TextAlign = ContentAlignment.MiddleCenter;
			this.lblFocus.Click += new EventHandler(this.lblFocus_Click);
			// 
			// btDetail
			// 
			this.btDetail.Location = new Point(47, 311);
			this.btDetail.Name = "btDetail";
			this.btDetail.Size = new Size(156, 23);
			this.btDetail.TabIndex = 10;
			this.btDetail.Text = "Etc...";
			this.btDetail.UseVisualStyleBackColor = true;
			this.btDetail.Visible = false;
			// 
			// lblSpeed
			// 
			this.lblSpeed.Location = new Point(31, 279);
			this.lblSpeed.Name = "lblSpeed";
			this.lblSpeed.Size = new Size(38, 13);
			this.lblSpeed.TabIndex = 16;
			this.lblSpeed.Text = "Speed";
			this.lblSpeed.TextAlign = ContentAlignment.MiddleCenter;
			this.lblSpeed.Click += new EventHandler(this.lblSpeed_Click);
			// 
			// lblSpeedValue
			// 
			this.lblSpeedValue.Location = new Point(89, 279);
			this.lblSpeedValue.Name = "lblSpeedValue";
			this.lblSpeedValue.Size = new Size(100, 23);
			this.lblSpeedValue.TabIndex = 17;
			this.lblSpeedValue.Text = "4";
			this.lblSpeedValue.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// ToolPTZ
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackgroundImageLayout = ImageLayout.None;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.lblSpeedValue);
			this.Controls.Add(this.lblSpeed);
			this.Controls.Add(this.btDetail);
			this.Controls.Add(this.lblFocus);
			this.Controls.Add(this.lblZoom);
			this.Name = "ToolPTZ";
			this.Size = new Size(248, 355);
			this.Load += new EventHandler(this.ToolPTZ_Load);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
