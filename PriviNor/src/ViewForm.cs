/*
 * A top-level window that hosts one ViewContainer and reports to MainForm when that view is
 * floated, closed or deleted. m_bCloseDeletingView picks the report sent on close:
 * NotifyDeleteView once DeleteView has run, NotifyCloseView otherwise. Popup and virtual-matrix
 * views ask for deletion when their window is closed.
 */
using DorreBex;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DorreBex.Resources;
using TelveTia;

namespace PriviNor
{
	class CurrentStatus
	{
		public bool ToolbarStatus { get; set; }
		public bool FloatStatus { get; set; }
		public ViewForm ParentForm { get; set; }
	}

	public class ViewForm : BaseParentForm
	{
		protected MainForm m_frmMain;
		protected ViewContainer m_vsView;
		protected bool m_bCloseDeletingView = false;
		private System.ComponentModel.IContainer components;

		public ViewForm(MainForm mainform)
		{
			this.m_frmMain = mainform;
			this.InitializeComponent();
		}

		public ViewForm()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// The form is shown before the saved bounds are applied, and those bounds are used only
		/// when both width and height are positive. windowstate is cast straight to
		/// FormWindowState. The final bounds are kept as LastLocation and LastSize, and m_frmMain
		/// is replaced by frmMain, so the parameterless constructor can be used too.
		/// </summary>
		public virtual void LoadUserView(ViewContainer vsView, MainForm frmMain, int windowstate,
				int x, int y, int width, int height)
		{
			vsView.BaseForm = this;
			this.m_frmMain = frmMain;
			this.Controls.Add(vsView);
			this.Text = vsView.Title;
			this.Show();
			if (width > 0 && height > 0)
			{
				this.Location = new System.Drawing.Point(x, y);
				this.Size = new System.Drawing.Size(width, height);
			}
			this.WindowState = (FormWindowState)windowstate;
			this.LastLocation = this.Location;
			this.LastSize = this.Size;
			this.m_vsView = vsView;
			this.m_frmMain.NotifyFloatedView(vsView);
		}

		/// <summary>
		/// After a delete, the window is hidden first and MainForm is told to delete the view; any
		/// other close is reported as a plain close, with the window title.
		/// </summary>
		private void ViewForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (!m_bCloseDeletingView)
			{
				this.m_frmMain.NotifyCloseView(this.Text, this.m_vsView);
				return;
			}
			this.Hide();
			this.m_frmMain.NotifyDeleteView(this.m_vsView);
		}

		/// <summary>
		/// deleteView 인 경우
		/// 물어보지 않고 진행하도록 Flag Setting을 명시적으로 한다.
		/// </summary>
		public void CloseDeletingView()
		{
			this.m_bCloseDeletingView = true;
		}

		private void ViewForm_ClientSizeChanged(object sender, EventArgs e)
		{
			if (this.m_vsView != null)
			{
				this.m_vsView.Refresh();
			}
		}

		/// <summary>
		/// When the flag is not yet set, the close becomes a prompted DeleteView, and answering No
		/// cancels it.
		/// </summary>
		public virtual void ViewForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// PopupView인 경우에는 Multi Screen을 사용할 수 없기 때문에 주 Form과 같이 적용한다.
			if (this.m_vsView.IsPopupView || this.m_vsView.IsVirtualMatrixView)
			{
				// 물어보지 않고 진행하도록 Flag Setting을 명시적으로 한다
				if (!m_bCloseDeletingView)
				{
					if (DeleteView(m_vsView, false) == true)
					{
						e.Cancel = false;
					}
					else
					{
						e.Cancel = true;
					}
				}
			}
		}

		/// <summary>
		/// KeyPreview is on, so Escape reaches this form even when a child control has focus.
		/// </summary>
		private void ViewForm_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				this.m_vsView.SetFullScreenMode(false);
			}
		}

		public void SetFullScreenMode(bool set)
		{
			if (set == true)
			{
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
				this.WindowState = FormWindowState.Maximized;
			}
			else
			{
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
				this.WindowState = FormWindowState.Normal;
			}
		}

		/// <summary>
		/// bForce skips the prompt. The flag is set before Close, so FormClosing does not prompt
		/// again and FormClosed sends NotifyDeleteView.
		/// </summary>
		public override bool DeleteView(ViewContainer vc, bool bForce)
		{
			if (bForce == false)
			{
				// 경고메세지 출력
				if (Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.YESNO, DALBENOAppString.MsgDeleteView,
						DALBENOAppString.TitleDeleteView, "") == DialogResult.No)
				{
					return false;
				}
			}

			vc.ClearAll();
			this.CloseDeletingView();
			this.Close();

			return true;
		}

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewForm));
			this.SuspendLayout();
			// 
			// ViewForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(451, 390);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.LastLocation = new System.Drawing.Point(15, 15);
			this.LastSize = new System.Drawing.Size(300, 300);
			this.Name = "ViewForm";
			this.Text = "ViewForm";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ViewForm_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ViewForm_FormClosed);
			this.ClientSizeChanged += new System.EventHandler(this.ViewForm_ClientSizeChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ViewForm_KeyDown);
			this.ResumeLayout(false);
		}
	} // End ViewForm
} // End PriviNor
