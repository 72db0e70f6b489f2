/*
 * A dialog that edits an ordered list of view positions, each row a ucPositionPanel inside flPanel
 * with site, channel and stream combos. On load it builds one row per entry of m_arViewDetail and
 * then pads the list with empty rows up to ten. Rows are wired to the form's handlers when added
 * and unwired when removed, and insert or delete renumbers every row from the affected index.
 * Choosing a site raises SiteSelected so the owner can fill that row's channel combo. Choosing the
 * select-all channel spreads the site's channels over the following rows on a background worker,
 * and Save turns the rows into a new m_arViewDetail.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelveTia;
using DorreBex;
using DorreBex.Resources;
using static DorreBex.UserViewObject;

namespace PriviNor
{
	public class AutoSwitchSetupForm : Form
	{
		/// <summary>
		/// Read only when a row is created, to fill its site combo; rows made while this is null
		/// hold just the select placeholder.
		/// </summary>
		public List<ST_DEVICELOGININFOEX> DeviceInfoList { get; set; }
		/// <summary>
		/// Input for the rows built on load, and replaced by btSave_Click with the saved rows;
		/// ViewDetailList reads and writes this same array.
		/// </summary>
		public ST_VIEWDETAIL[] m_arViewDetail;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel flPanel;
		private System.Windows.Forms.Label lblOrder;
		private System.Windows.Forms.Label lblSite;
		private System.Windows.Forms.Label lblChannel;
		private System.Windows.Forms.Button btClose;
		private System.Windows.Forms.Button btSave;
		private System.ComponentModel.BackgroundWorker bwSelectAllWorker;
		private System.Windows.Forms.Label lblStream;

		public ST_VIEWDETAIL[] ViewDetailList
		{
			get { return m_arViewDetail; }
			set { m_arViewDetail = value; }
		}

		/// <summary>
		/// Shown while a select-all runs, and hidden again in bwSelectAllWorker_RunWorkerCompleted.
		/// </summary>
		private WaitStatusForm m_WaitStatusMessage = new WaitStatusForm();

		public delegate void ComboSelectEventHandler(object sender, int id, ComboBox channelcombo);
		/// <summary>
		/// Raised with the site combo, the chosen site id and the row's channel combo; the form
		/// never fills channels itself, so a subscriber has to add them.
		/// </summary>
		public event ComboSelectEventHandler SiteSelected;

		public AutoSwitchSetupForm()
		{
			InitializeComponent();
			InitializeDynamicComponent();
		}

		private void InitializeDynamicComponent()
		{
			lblOrder.Text = DALBENOAppString.Order;
			lblSite.Text = DALBENOAppString.Site;
			lblChannel.Text = DALBENOAppString.Camera;
			lblStream.Text = DALBENOAppString.StreamType;
			btSave.Text = DALBENOAppString.OK;
			btClose.Text = DALBENOAppString.Cancel;
			m_WaitStatusMessage.Visible = false;
		}

		/// <summary>
		/// Only ucPositionPanel instances may be added to flPanel, because every added control is
		/// cast to that type here.
		/// </summary>
		private void flPanel_ControlAdded(object sender, ControlEventArgs e)
		{
			ucPositionPanel _panel = (ucPositionPanel)e.Control;
			_panel.DeleteButtonClick += PositionPanel_DeleteButtonClick;
			_panel.InsertButtonClick += PositionPanel_InsertButtonClick;
			_panel.SiteComboSelectedIndexChanged += PositionPanel_SiteComboSelectedIndexChanged;
			_panel.ChannelComboSelectedIndexChanged += PositionPanel_ChannelComboSelectedIndexChanged;
		}

		/// <summary>
		/// Mirrors flPanel_ControlAdded so that a removed row no longer calls back into this form.
		/// </summary>
		private void flPanel_ControlRemoved(object sender, ControlEventArgs e)
		{
			ucPositionPanel _panel = (ucPositionPanel)e.Control;
			_panel.DeleteButtonClick -= PositionPanel_DeleteButtonClick;
			_panel.InsertButtonClick -= PositionPanel_InsertButtonClick;
			_panel.SiteComboSelectedIndexChanged -= PositionPanel_SiteComboSelectedIndexChanged;
			_panel.ChannelComboSelectedIndexChanged -= PositionPanel_ChannelComboSelectedIndexChanged;
		}

		private void PositionPanel_DeleteButtonClick(object sender, EventArgs e)
		{
			ucPositionPanel _panel = (ucPositionPanel)sender;
			System.Console.WriteLine("PositionPanel_DeleteButtonClick {0}", _panel.Number);
			int _panelIndex = flPanel.Controls.GetChildIndex(_panel);

			//next panel backup
			ucPositionPanel _next_panel = GetNextPanel(_panel);

			flPanel.Controls.Remove(_panel);
			// Removing the third row (index 2) renumbers the rows after it, so former rows 4
			// onward become 3 onward.
			ResetOrderNumber(_panelIndex);
			AdjustScroll(_next_panel);
		}

		private void PositionPanel_InsertButtonClick(object sender, EventArgs e)
		{
			ucPositionPanel _panel = InsertPanel((ucPositionPanel)sender);
			AdjustScroll(_panel);
		}

		private void PositionPanel_SiteComboSelectedIndexChanged(object sender, EventArgs e)
		{
			ucPositionPanel _panel = (ucPositionPanel)sender;
			SimpleComboItem _item = _panel.SiteComboControlSelectedItem;

			// A site change always resets the channel combo to the single select placeholder, so
			// no channel from the previous site stays selectable.
			_panel.ChannelComboControl.Items.Clear();
			SimpleComboItem _item_ch = new SimpleComboItem(Constants.constSelect, "[" + DALBENOAppString.Select + "]", null);
			_panel.ChannelComboControl.Items.Add(_item_ch);
			_panel.ChannelComboControl.SelectedIndex = 0;
			if ((_item.id != Constants.constSelect) && (SiteSelected != null))
			{
				SiteSelected(_panel.SiteComboControl, _item.id, _panel.ChannelComboControl);
			}
			return;
		}

		/// <summary>
		/// Only the select-all item reacts; the form is disabled and the wait message shown until
		/// the worker completes.
		/// </summary>
		private void PositionPanel_ChannelComboSelectedIndexChanged(object sender, EventArgs e)
		{
			ucPositionPanel _panel = (ucPositionPanel)sender;

			//When it selects all, make the panel equla to number of cameras
			if (_panel.ChannelComboControlSelectedItem.id == Constants.constSelectAll)
			{
				m_WaitStatusMessage.Show(DALBENOAppString.MsgWaitSelectAll, 0);
				this.Enabled = false;
				bwSelectAllWorker.RunWorkerAsync(_panel);
			}
		}

		/// <summary>
		/// The worker thread calls this, so it re-invokes itself and the whole loop runs on the UI
		/// thread. It expects the real channels to follow the select-all item: with items
		/// placeholder, all, A, B, C (all at index 1), this row takes index 2 (A) and the next two
		/// rows take B and C. The next row is reused only while its site is still the placeholder;
		/// otherwise a new row is inserted after the current one, so rows already filled are pushed
		/// down.
		/// </summary>
		private void DoChannelSelectAll(ucPositionPanel panel)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new Action(() => DoChannelSelectAll(panel)));
				return;
			}
			int _startChannelIndex = panel.ChannelComboControlSelectedIndex;
			panel.ChannelComboControlSelectedIndex = _startChannelIndex + 1;

			int _selectedSite_id = panel.SiteComboControlSelectedID;
			ucPositionPanel _curpanel = panel;
			for (int i = _startChannelIndex + 2; i < panel.ChannelComboControl.Items.Count; i++)
			{
				//next panel has valid site: overwrites existing one
				ucPositionPanel _nextpanel = GetNextPanel(_curpanel);
				if (_nextpanel == null || _nextpanel.SiteComboControlSelectedID != Constants.constSelect)
				{
					_curpanel = InsertPanel(_curpanel);
				}
				else
				{
					_curpanel = _nextpanel;
				}
				_curpanel.SelectSiteComboControlItem(_selectedSite_id);
				_curpanel.ChannelComboControlSelectedIndex = i;
			}
			AdjustScroll(_curpanel);
		}

		/// <summary>
		/// Sets each row's Number to its 1-based child index, from startindex to the end of the
		/// list.
		/// </summary>
		private void ResetOrderNumber(int startindex)
		{
			for (int i = startindex; i < flPanel.Controls.Count; i++)
			{
				ucPositionPanel _ctrl = (ucPositionPanel)flPanel.Controls[i];
				_ctrl.Number = i + 1;
				System.Console.WriteLine("ControlIndexed [{0}] {1}", _ctrl.Number, flPanel.Controls.GetChildIndex(_ctrl));
			}
		}

		/// <summary>
		/// One placeholder item instance is added to both combos. A site shows its name, or its
		/// address when the name is empty. index -1 appends the row; any other index moves it to
		/// that position. Adding the row to flPanel also wires its events through
		/// flPanel_ControlAdded, and the add is marshalled to the UI thread when called from
		/// another thread.
		/// </summary>
		private ucPositionPanel CreatePanel(int number, int index = -1)
		{
			ucPositionPanel newpanel = new ucPositionPanel();
			newpanel.Number = number;
			newpanel.Visible = true;

			SimpleComboItem _selectitem = new SimpleComboItem(Constants.constSelect, "[" + DALBENOAppString.Select + "]", null);
			newpanel.SiteComboControl.Items.Add(_selectitem);
			newpanel.ChannelComboControl.Items.Add(_selectitem);

			if (DeviceInfoList != null)
			{
				for (int i = 0; i < DeviceInfoList.Count; i++)
				{
					ST_DEVICELOGININFOEX stDevInfo;
					stDevInfo = DeviceInfoList[i];

					SimpleComboItem _item;
					if (stDevInfo.deviceinfo.name.Length > 0)
					{
						_item = new SimpleComboItem((int)stDevInfo.deviceinfo.id, stDevInfo.deviceinfo.name, null);
					}
					else
					{
						_item = new SimpleComboItem((int)stDevInfo.deviceinfo.id, stDevInfo.deviceinfo.address, null);
					}
					newpanel.SiteComboControl.Items.Add(_item);
				}
			}
			newpanel.SiteComboControl.SelectedIndex = 0;
			newpanel.ChannelComboControl.SelectedIndex = 0;

			if (flPanel.InvokeRequired)
			{
				flPanel.Invoke(new Action(() =>
				{
					flPanel.Controls.Add(newpanel);
					if (index >= 0)
					{
						flPanel.Controls.SetChildIndex(newpanel, index);
					}
				}));
			}
			else
			{
				flPanel.Controls.Add(newpanel);
				if (index >= 0)
				{
					flPanel.Controls.SetChildIndex(newpanel, index);
				}
			}

			return newpanel;
		}

		/// <summary>
		/// Returns null when the given panel is the last row.
		/// </summary>
		private ucPositionPanel GetNextPanel(ucPositionPanel currentpanel)
		{
			int _currentIndex = flPanel.Controls.GetChildIndex(currentpanel);

			if (_currentIndex + 1 >= flPanel.Controls.Count)
			{
				return null;
			}
			else
			{
				return (ucPositionPanel)flPanel.Controls[_currentIndex + 1];
			}
		}

		private void AutoSwitchSetupForm_Load(object sender, EventArgs e)
		{
			int add_position = 0;
			if (m_arViewDetail != null)
			{
				for (int i = 0; i < m_arViewDetail.Length; i++)
				{
					ucPositionPanel _panel = CreatePanel(i + 1);
					_panel.SelectSiteComboControlItem(m_arViewDetail[i].deviceid);
					_panel.SelectChannelComboControlItem(m_arViewDetail[i].channel);
					_panel.SelectStreamComboControlItem(m_arViewDetail[i].subtype);
					add_position++;
				}
			}
			// Tops the list up to ten rows; with ten or more saved entries, no empty rows are
			// added.
			for (int i = add_position; i < 10; i++)
			{
				CreatePanel(i + 1);
			}
		}

		/// <summary>
		/// Inserting after row 4 (index 3) creates a row at index 4 numbered 5, and renumbering
		/// turns the former rows 5 onward into 6 onward.
		/// </summary>
		private ucPositionPanel InsertPanel(ucPositionPanel source)
		{
			System.Console.WriteLine("PositionPanel_InsertButtonClick {0}", source.Number);
			//insert new panel: new panel's add order need to be followed
			int _insertStartIndex = flPanel.Controls.GetChildIndex(source) + 1;
			ucPositionPanel _newpanel = CreatePanel(source.Number + 1, _insertStartIndex);

			ResetOrderNumber(_insertStartIndex);
			return _newpanel;
		}

		/// <summary>
		/// A null source scrolls to the bottom. Otherwise it scrolls so the source row's bottom
		/// edge is in view, clamped to the scroll maximum.
		/// </summary>
		private void AdjustScroll(ucPositionPanel source)
		{
			if (flPanel.Controls.Count == 0)
			{
				//nothing to do
				return;
			}
			if (source == null)
			{
				//last position, go to bottom
				flPanel.VerticalScroll.Value = flPanel.VerticalScroll.Maximum;
			}
			else
			{
				int _val = 0;
				// A negative Top on the first row means the panel is already scrolled. Subtracting
				// it turns the on-screen position into a content offset: first row at -120 and a
				// source row at 80 with height 30 give 80 + 30 + 120 = 230.
				if (flPanel.Controls[0].Top < 0)
				{
					_val = source.Top + source.Height - flPanel.Controls[0].Top;
				}
				else
				{
					_val = source.Top + source.Height;
				}
				if (flPanel.InvokeRequired)
				{
					flPanel.Invoke(new Action(() =>
					{
						flPanel.VerticalScroll.Value = Math.Min(_val, flPanel.VerticalScroll.Maximum);
					}));
				}
				else
				{
					flPanel.VerticalScroll.Value = Math.Min(_val, flPanel.VerticalScroll.Maximum);
				}
			}
		}

		/// <summary>
		/// Rows with both site and channel left at the placeholder are skipped. A row with a site
		/// but no channel shows a warning, opens its channel drop-down and returns, leaving
		/// m_arViewDetail and DialogResult unchanged.
		/// </summary>
		private void btSave_Click(object sender, EventArgs e)
		{
			List<ST_VIEWDETAIL> _list = new List<ST_VIEWDETAIL>();

			int save_postion = 0;
			for (int k = 0; k < flPanel.Controls.Count; k++)
			{
				ucPositionPanel _opt = (ucPositionPanel)flPanel.Controls[k];
				if ((_opt.SiteComboControlSelectedID != Constants.constSelect) || (_opt.ChannelComboControlSelectedID != Constants.constSelect))
				{
					if ((_opt.SiteComboControlSelectedID != Constants.constSelect) && (_opt.ChannelComboControlSelectedID == Constants.constSelect))
					{
						Common.DisplayMessageBox(this, (int)Common.ENUM_MSGBOX.WARNING, DALBENOAppString.MsgInvalidArgument, DALBENOAppString.Warning, "");

						_opt.ChannelComboControl.Focus();
						_opt.ChannelComboControl.DroppedDown = true;
						return;
					}
					ST_VIEWDETAIL _viewDetail = new ST_VIEWDETAIL();
					// Ids count only the saved rows from 0, so skipped rows leave no gaps.
					_viewDetail.id = save_postion++;
					_viewDetail.deviceid = _opt.SiteComboControlSelectedID;
					_viewDetail.channel = _opt.ChannelComboControlSelectedID;
					_viewDetail.subtype = _opt.StreamComboControlSelectedID;
					_list.Add(_viewDetail);
				}
			}
			m_arViewDetail = _list.ToArray();

			// Setting DialogResult closes the form when it is shown with ShowDialog.
			this.DialogResult = DialogResult.OK;
			return;
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Runs after DoChannelSelectAll has returned, so the form is enabled again only once the
		/// rows are filled.
		/// </summary>
		private void bwSelectAllWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			this.Enabled = true;
			if (!m_WaitStatusMessage.IsDisposed)
			{
				m_WaitStatusMessage.InvokeSafeHide();
			}
		}

		private void bwSelectAllWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			this.DoChannelSelectAll((ucPositionPanel)e.Argument);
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
			this.flPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.lblOrder = new System.Windows.Forms.Label();
			this.lblSite = new System.Windows.Forms.Label();
			this.lblChannel = new System.Windows.Forms.Label();
			this.btClose = new System.Windows.Forms.Button();
			this.btSave = new System.Windows.Forms.Button();
			this.bwSelectAllWorker = new System.ComponentModel.BackgroundWorker();
			this.lblStream = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// flPanel
			// 
			this.flPanel.AutoScroll = true;
			this.flPanel.Location = new System.Drawing.Point(12, 44);
			this.flPanel.Name = "flPanel";
			this.flPanel.Size = new System.Drawing.Size(527, 379);
			this.flPanel.TabIndex = 0;
			this.flPanel.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.flPanel_ControlAdded);
			this.flPanel.ControlRemoved += new System.Windows.Forms.ControlEventHandler(this.flPanel_ControlRemoved);
			// 
			// lblOrder
			// 
			this.lblOrder.Location = new System.Drawing.Point(12, 20);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(46, 23);
			this.lblOrder.TabIndex = 1;
			this.lblOrder.Text = "Order1";
			// 
			// lblSite
			// 
			this.lblSite.Location = new System.Drawing.Point(61, 20);
			this.lblSite.Name = "lblSite";
			this.lblSite.Size = new System.Drawing.Size(163, 23);
			this.lblSite.TabIndex = 2;
			this.lblSite.Text = "Site1";
			this.lblSite.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lblChannel
			// 
			this.lblChannel.Location = new System.Drawing.Point(230, 20);
			this.lblChannel.Name = "lblChannel";
			this.lblChannel.Size = new System.Drawing.Size(89, 23);
			this.lblChannel.TabIndex = 3;
			this.lblChannel.Text = "Channel1";
			this.lblChannel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btClose
			// 
			this.btClose.Location = new System.Drawing.Point(276, 430);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(75, 23);
			this.btClose.TabIndex = 4;
			this.btClose.Text = "Close";
			this.btClose.UseVisualStyleBackColor = true;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btSave
			// 
			this.btSave.Location = new System.Drawing.Point(200, 430);
			this.btSave.Name = "btSave";
			this.btSave.Size = new System.Drawing.Size(75, 23);
			this.btSave.TabIndex = 5;
			this.btSave.Text = "Save";
			this.btSave.UseVisualStyleBackColor = true;
			this.btSave.Click += new System.EventHandler(this.btSave_Click);
			// 
			// bwSelectAllWorker
			// 
			this.bwSelectAllWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bwSelectAllWorker_DoWork);
			this.bwSelectAllWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bwSelectAllWorker_RunWorkerCompleted);
			// 
			// lblStream
			// 
			this.lblStream.Location = new System.Drawing.Point(320, 20);
			this.lblStream.Name = "lblStream";
			this.lblStream.Size = new System.Drawing.Size(79, 23);
			this.lblStream.TabIndex = 6;
			this.lblStream.Text = "Stream1";
			this.lblStream.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// AutoSwitchSetupForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(551, 460);
			this.Controls.Add(this.lblStream);
			this.Controls.Add(this.btSave);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.lblChannel);
			this.Controls.Add(this.lblSite);
			this.Controls.Add(this.lblOrder);
			this.Controls.Add(this.flPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AutoSwitchSetupForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AutoSwitchForm";
			this.Load += new System.EventHandler(this.AutoSwitchSetupForm_Load);
			this.ResumeLayout(false);
		}
	}
}
