/*
 * A panel that takes focus when clicked and keeps the arrow keys for itself. When FocusRect is
 * set, it draws a focus rectangle while focused, and Enter and Leave repaint it so the rectangle
 * appears and disappears with focus.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DorreBex;
using TelveTia;
using DorreBex.Resources;

namespace PriviNor
{
	public class ViewPanel : Panel
	{
		private System.ComponentModel.IContainer components;

		public ViewPanel()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Registers with the container so the panel is disposed along with it.
		/// </summary>
		public ViewPanel(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			this.InitializeComponent();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.Focus();
			base.OnMouseDown(e);
		}

		/// <summary>
		/// Returning true makes the arrow keys reach this panel's key events instead of moving
		/// focus to another control.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			if (keyData == Keys.Up || keyData == Keys.Down)
			{
				return true;
			}
			if (keyData == Keys.Left || keyData == Keys.Right)
			{
				return true;
			}
			return base.IsInputKey(keyData);
		}

		protected override void OnEnter(EventArgs e)
		{
			this.Invalidate();
			base.OnEnter(e);
		}

		protected override void OnLeave(EventArgs e)
		{
			this.Invalidate();
			base.OnLeave(e);
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);

			if (this.FocusRect == true)
			{
				if (this.Focused)
				{
					Rectangle r = this.ClientRectangle;
					// Insets the rectangle by 2 pixels on each side, so it sits inside the panel's
					// edge.
					r.Inflate(-2, -2);
					ControlPaint.DrawFocusRectangle(pe.Graphics, r);
				}
			}
		}
		public bool FocusRect { get; set; }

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
			components = new System.ComponentModel.Container();
		}
	}
}
