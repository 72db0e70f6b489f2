/*
 * Wraps a TimelineTable with a left column of pooled title labels, a vertical scroll bar and a
 * zoom track bar. Row titles and row data are kept in dictionaries keyed by absolute row number,
 * and data is also pushed into the table's grid. Setting RowCount, VisibleRowCount or
 * FirstVisibleRow writes the grid first and then re-syncs the scroll bar and the labels, which
 * read their counts back from the grid. Scrolling runs from the scroll bar's ValueChanged to
 * FirstVisibleRow, then to ResetRowTitleControl, then raises OnChangeVisibleRows. SelectMode and
 * EnableFreeSelection are copied into the table whenever they are set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelveTia
{
    /// <summary>
    /// Titled rows beside a timeline table, with vertical scrolling and a zoom track bar.
    /// </summary>
    public class TimelineList : UserControl
    {
        public enum ENUM_SELECTMODE
        {
            SYNCHRONOUS,			// 加载历史视频资料，同步
            ASYNCHRONOUS			// DVR回放时，异步
        }

        /// <summary>
        /// Table events are re-raised with this control as sender.
        /// </summary>
        public event TimelineTable.TimelineEventHandler OnTableHeaderClick;
        public event TimelineTable.TimelineEventHandler OnTableGridClick;
        public event TimelineTable.TimelineRangeEventHandler OnTableTimelineSelected;
        /// <summary>
        /// Raised when VisibleRowCount is set and when the scroll bar value changes, but not when
        /// RowCount or FirstVisibleRow is set directly.
        /// </summary>
        public event EventHandler OnChangeVisibleRows;

        /// <summary>
        /// Keyed by absolute row number, so titles and data survive scrolling.
        /// </summary>
        Dictionary<int, TimelineTitle> m_dicRowTitles = new Dictionary<int, TimelineTitle>();
        /// <summary>
        /// GetRowData answers from this dictionary, not from the grid, so it returns the same list
        /// instance that was passed to SetRowData.
        /// </summary>
        Dictionary<int, TimeDurationList> m_dicRowData = new Dictionary<int, TimeDurationList>();

        // 如果设置为同步模式(合并透明表格)，则一个时间轴上所有的数据显示在一个表格中，
        //				  此种模式下，不可以自定义每个时间刻度的颜色，且必须为异步模式
        //				  采用此种模式后，通过颜色判定所属的时间刻度
        // 如果设置此种模式为异步(每个行号表示一个摄像头)，则一条时间轴上的数据，按照摄像头的序号
        //				  表示在不同的表格上
        ENUM_SELECTMODE m_nSelectMode;
        /// <summary>
        /// Only the EnableFreeSelection setter copies this value into the table.
        /// </summary>
        bool m_bEnableFreeSelection;
        private IContainer components;

        public Color HeaderBackColor
        {
            get { return this.TimelineTable.TimelineHeader.HeaderColor; }
            set { this.TimelineTable.TimelineHeader.HeaderColor = value; }
        }

        public bool VisibleZoomControl
        {
            get { return pnZoom.Visible; }
            set { pnZoom.Visible = value; }
        }

        public ENUM_SELECTMODE SelectMode
        {
            get { return m_nSelectMode; }
            set { m_nSelectMode = value; OnChangeSelectMode(); }
        }

        public bool EnableFreeSelection
        {
            get { return m_bEnableFreeSelection; }
            set { m_bEnableFreeSelection = value; OnChangeEnableFreeSelection(); }
        }

        /// <summary>
        /// The getter reads back from the grid rather than from a field, so it shows whatever the
        /// grid keeps after the setter ran.
        /// </summary>
        public int RowCount
        {
            get { return this.TimelineTable.TimelineGrid.RowCount; }
            set { OnChangeRowCount(value); }
        }

        public int VisibleRowCount
        {
            get { return this.TimelineTable.TimelineGrid.VisibleRowCount; }
            set { OnChangeVisibleRowCount(value); }
        }

        public int FirstVisibleRow
        {
            get { return this.TimelineTable.TimelineGrid.FirstVisibleRow; }
            // Setting this directly refreshes the labels but does not move the scroll bar; only
            // CheckScrollVisiblity sets the bar's Value.
            set { OnChangeFirstVisibleRow(value); }
        }

        public TimelineTable TimelineTable
        {
            get { return ucTimelineTable1; }
        }

        public TimelineList()
        {
            // Must run first, because the property setters below use the grid, the scroll bar and
            // the label panel that it creates.
            InitializeComponent();

            // The bar starts hidden, so CheckScrollVisiblity shows it only when the grid reports
            // that scrolling is needed.
            vScrollBar1.Visible = false;
            // Each setter also syncs the scroll bar and the title labels.
            RowCount = 4;
            VisibleRowCount = 4;
            EnableFreeSelection = false;
        }

        void OnChangeRowCount(int value)
        {
            // The grid is written before the other two calls because both read RowCount,
            // VisibleRowCount and FirstVisibleRow back from it.
            ucTimelineTable1.TimelineGrid.RowCount = value;
            CheckScrollVisiblity();
            ResetRowTitleControl();
        }

        void OnChangeVisibleRowCount(int value)
        {
            ucTimelineTable1.TimelineGrid.VisibleRowCount = value;
            CheckScrollVisiblity();
            ResetRowTitleControl();

            if (OnChangeVisibleRows != null)
                OnChangeVisibleRows(this, new EventArgs());
        }

        void OnChangeFirstVisibleRow(int value)
        {
            ucTimelineTable1.TimelineGrid.FirstVisibleRow = value;
            ResetRowTitleControl();
        }

        void CheckScrollVisiblity()
        {
            // Whether scrolling is needed is decided entirely by the grid.
            if (ucTimelineTable1.TimelineGrid.IsNeedScroll())
            {
                if (!vScrollBar1.Visible)
                    vScrollBar1.Visible = true;

                // Maximum is the highest first visible row; with LargeChange 1, 10 rows and 4
                // visible give 0 to 6.
                vScrollBar1.Maximum = ucTimelineTable1.TimelineGrid.RowCount - ucTimelineTable1.TimelineGrid.VisibleRowCount;
                // Setting Value can raise ValueChanged, which sets FirstVisibleRow again.
                vScrollBar1.Value = ucTimelineTable1.TimelineGrid.FirstVisibleRow;
            }
            else
            {
                if (vScrollBar1.Visible)
                    vScrollBar1.Visible = false;
            }
        }

        void ResetRowTitleControl()
        {
            // Title labels are pooled: one per visible slot, created on demand and hidden when not
            // needed, never removed.
            int nNeedRow = ucTimelineTable1.TimelineGrid.GetCurrentVisibleRowCount();
            // Captured before the loop, so labels added in this pass count as new. Each new label
            // is appended when i equals the current control count, which keeps control index equal
            // to slot index.
            int nLabelCount = pnFixedColumn.Controls.Count;
            for (int i = 0; i < nNeedRow; i++)
            {
                Label label;
                if (i >= nLabelCount)
                {
                    label = new Label();
                    label.AutoSize = false;
                    label.BackColor = Color.LightSteelBlue;
                    // Position is fixed at creation from the slot index, since labels are reused
                    // per slot.
                    label.Location = new Point(2, ucTimelineTable1.GetRowLocationTop(i) + 2);
                    label.Size = new Size(pnFixedColumn.Width - 4, ucTimelineTable1.GetRowHeight() - 4);
                    label.ForeColor = Color.Black;
                    label.TextAlign = ContentAlignment.MiddleLeft;
                    pnFixedColumn.Controls.Add(label);
                }
                else
                {
                    label = (Label)pnFixedColumn.Controls[i];
                    label.Visible = true;
                }

                // Tag keeps the absolute row shown in this slot.
                label.Tag = FirstVisibleRow + i;
                // The lookup uses the absolute row; for example, with FirstVisibleRow 3, slot 1
                // shows row 4's title.
                TimelineTitle title = GetRowTitle(FirstVisibleRow + i);
                // A row with no title shows an empty label.
                if (title != null)
                {
                    label.Text = title.Text;
                    TitleToolTip.SetToolTip(label, title.ToolTipText);
                }
                else
                {
                    label.Text = "";
                    TitleToolTip.SetToolTip(label, "");
                }
            }

            // Surplus labels from an earlier, larger visible count are hidden but keep their text
            // until they are reused.
            for (int i = nNeedRow; i < nLabelCount; i++)
            {
                pnFixedColumn.Controls[i].Visible = false;
            }
        }

        /// <summary>
        /// 设置某一行的标题
        /// 更新显示时，依据此参数设置标题
        /// </summary>
        /// <param name="row"></param>
        /// <param name="text"></param>
        public TimelineTitle SetRowTitle(int row, string text, object tag, string tooltiptext)
        {
            // Replaces any earlier title for the row.
            if (m_dicRowTitles.ContainsKey(row))
                m_dicRowTitles.Remove(row);

            // The tag is stored only on the TimelineTitle object and never on the label.
            TimelineTitle title = new TimelineTitle(text, tag, tooltiptext);
            m_dicRowTitles.Add(row, title);

            Console.WriteLine("row = {0}, title = {1}", row, title);
            // Converts the absolute row to a slot index; only a row currently on screen updates
            // its label at once.
            int index = row - FirstVisibleRow;
            // For example, with FirstVisibleRow 3, row 5 maps to slot 2. The bound is the pooled
            // label count, not the visible count, so a hidden label may get the text;
            // ResetRowTitleControl rewrites it before showing it again.
            if (pnFixedColumn.Controls.Count > index && index >= 0)
            {
                pnFixedColumn.Controls[index].Text = title.Text;
                TitleToolTip.SetToolTip(pnFixedColumn.Controls[index], tooltiptext);
            }

            return title;
        }

        public TimelineTitle GetRowTitle(int row)
        {
            TimelineTitle title;
            if (m_dicRowTitles.TryGetValue(row, out title))
            {
                return title;
            }

            return null;
        }

        public TimelineTitle GetVisibleRowTitle(int index)
        {
            // Index is a slot position and is converted back to an absolute row.
            int Row = FirstVisibleRow + index;
            return GetRowTitle(Row);
        }

        /// <summary>
        /// A null list removes the row's data from both this list and the grid.
        /// </summary>
        public void SetRowData(int row, TimeDurationList data)
        {
            // Removing first lets Add replace an existing entry without throwing on a duplicate
            // key.
            if (m_dicRowData.ContainsKey(row))
                m_dicRowData.Remove(row);

            if (data != null)
            {
                m_dicRowData.Add(row, data);
                // The grid gets the same list reference, so later changes to the list are seen by
                // both this control and the grid.
                ucTimelineTable1.TimelineGrid.SetRowDataWithInvokeSafe(row, data);
            }
            else
                ucTimelineTable1.TimelineGrid.SetRowDataWithInvokeSafe(row, null);
        }

        public void ClearRowData(int row = -1)
        {
            // A negative row clears every row, resets the header time to zero and hides the grid
            // marker.
            if (row < 0)
            {
                // Nothing is reset when no data was stored.
                if (m_dicRowData.Count == 0)
                    return;

                m_dicRowData.Clear();
                ucTimelineTable1.TimelineGrid.ClearRowData();
                // 设置时间为00:00:00;
                ucTimelineTable1.SetCurrentHeaderTime(new TimeSpan(0, 0, 0));
                ucTimelineTable1.TimelineGrid.HideTimeMark();
                return;
            }

            // Clearing a single row goes through SetRowData with null, which leaves the header
            // time and the grid marker as they are.
            SetRowData(row, null);
        }

        public void ClearRowTitle()
        {
            // Labels stay in place and are only blanked.
            m_dicRowTitles.Clear();
            // The loop covers every pooled label, hidden or not. Since the dictionary is empty,
            // the next ResetRowTitleControl also shows blanks.
            for (int i = 0; i < pnFixedColumn.Controls.Count; i++)
            {
                pnFixedColumn.Controls[i].Text = "";
                TitleToolTip.SetToolTip(pnFixedColumn.Controls[i], "");
            }
        }

        public TimeDurationList GetRowData(int row)
        {
            TimeDurationList data;
            if (m_dicRowData.TryGetValue(row, out data))
            {
                return data;
            }

            return null;
        }

        void vScrollBar1_ValueChanged(object sender, EventArgs e)
        {
            Console.WriteLine(vScrollBar1.Value.ToString());
            // OnChangeFirstVisibleRow does not touch the scroll bar, so this assignment does not
            // raise ValueChanged again and cannot loop.
            FirstVisibleRow = vScrollBar1.Value;

            if (OnChangeVisibleRows != null)
                OnChangeVisibleRows(this, e);
        }

        /// <summary>
        /// Scrolls through the scroll bar so its ValueChanged keeps the titles in step.
        /// </summary>
        public void SetRowVisible(int row)
        {
            if (vScrollBar1.Visible)
                vScrollBar1.Value = this.ucTimelineTable1.TimelineGrid.TrySetRowVisible(row);
        }

        void OnChangeSelectMode()
        {
            // SYNCHRONOUS maps to IsSynchronouse true; every other value to false.
            ucTimelineTable1.IsSynchronouse = (m_nSelectMode == ENUM_SELECTMODE.SYNCHRONOUS);
        }

        void OnChangeEnableFreeSelection()
        {
            ucTimelineTable1.EnableFreeSelection = m_bEnableFreeSelection;
        }

        private void scMain_Panel1_ClientSizeChanged(object sender, EventArgs e)
        {
            // Covers hidden pooled labels too, so any label reused later already matches the
            // current panel width.
            for (int i = 0; i < pnFixedColumn.Controls.Count; i++)
            {
                // Only the size follows the panel width; label positions are left as they are.
                pnFixedColumn.Controls[i].Size = new Size(pnFixedColumn.Width - 4, ucTimelineTable1.GetRowHeight() - 4);
            }
        }

        private void trbZoom_Scroll(object sender, EventArgs e)
        {
            // The designer limits the track bar to 0 to 20, and that value is passed to the table
            // unchanged.
            this.TimelineTable.ZoomValue = trbZoom.Value;
        }

        public int GetCurrentVisibleRowCount()
        {
            return this.TimelineTable.TimelineGrid.GetCurrentVisibleRowCount();
        }

        void ucTimelineTable1_OnHeaderClick(object sender, int row, TimeSpan ts)
        {
            // A null check before each raise means a click with no subscriber is dropped quietly.
            if (OnTableHeaderClick != null)
                OnTableHeaderClick(this, row, ts);
        }

        void ucTimelineTable1_OnGridClick(object sender, int row, TimeSpan ts)
        {
            if (OnTableGridClick != null)
                OnTableGridClick(this, row, ts);
        }

        public TimeSelection GetTimeSelection()
        {
            // The selection comes from the table, while ClearTimeSelection below goes straight to
            // the grid.
            return ucTimelineTable1.GetTimeSelection();
        }

        void ucTimelineTable1_OnTimelineSelected(object sender, int startrow, int endrow, TimeSpan starttime, TimeSpan endtime)
        {
            // Rows and times are forwarded exactly as the table reported them.
            if (OnTableTimelineSelected != null)
                OnTableTimelineSelected(this, startrow, endrow, starttime, endtime);
        }

        public void ClearTimeSelection()
        {
            ucTimelineTable1.TimelineGrid.ClearTimeSelection();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns TitleToolTip. The child controls are disposed through the base class
            // because they sit in the Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
            this.scMain = new System.Windows.Forms.SplitContainer();
            this.pnFixedColumn = new System.Windows.Forms.Panel();
            this.pnZoom = new System.Windows.Forms.Panel();
            this.trbZoom = new System.Windows.Forms.TrackBar();
            this.ucTimelineTable1 = new TelveTia.TimelineTable();
            this.TitleToolTip = new System.Windows.Forms.ToolTip(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).BeginInit();
            this.scMain.Panel1.SuspendLayout();
            this.scMain.Panel2.SuspendLayout();
            this.scMain.SuspendLayout();
            this.pnZoom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbZoom)).BeginInit();
            this.SuspendLayout();
            // 
            // vScrollBar1
            // 
            this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Right;
            this.vScrollBar1.LargeChange = 1;
            this.vScrollBar1.Location = new System.Drawing.Point(837, 0);
            this.vScrollBar1.Name = "vScrollBar1";
            this.vScrollBar1.Size = new System.Drawing.Size(16, 297);
            this.vScrollBar1.TabIndex = 1;
            this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
            // 
            // scMain
            // 
            this.scMain.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.scMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.scMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.scMain.Location = new System.Drawing.Point(0, 0);
            this.scMain.Name = "scMain";
            // 
            // scMain.Panel1
            // 
            this.scMain.Panel1.Controls.Add(this.pnFixedColumn);
            this.scMain.Panel1.Controls.Add(this.pnZoom);
            this.scMain.Panel1.ClientSizeChanged += new System.EventHandler(this.scMain_Panel1_ClientSizeChanged);
            this.scMain.Panel1MinSize = 100;
            // 
            // scMain.Panel2
            // 
            this.scMain.Panel2.Controls.Add(this.ucTimelineTable1);
            this.scMain.Panel2.Controls.Add(this.vScrollBar1);
            this.scMain.Size = new System.Drawing.Size(955, 297);
            this.scMain.SplitterDistance = 100;
            this.scMain.SplitterWidth = 2;
            this.scMain.TabIndex = 3;
            // 
            // pnFixedColumn
            // 
            this.pnFixedColumn.BackColor = System.Drawing.SystemColors.Control;
            this.pnFixedColumn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnFixedColumn.Location = new System.Drawing.Point(0, 0);
            this.pnFixedColumn.Name = "pnFixedColumn";
            this.pnFixedColumn.Size = new System.Drawing.Size(100, 257);
            this.pnFixedColumn.TabIndex = 4;
            // 
            // pnZoom
            // 
            this.pnZoom.Controls.Add(this.trbZoom);
            this.pnZoom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnZoom.Location = new System.Drawing.Point(0, 257);
            this.pnZoom.Name = "pnZoom";
            this.pnZoom.Size = new System.Drawing.Size(100, 40);
            this.pnZoom.TabIndex = 3;
            // 
            // trbZoom
            // 
            this.trbZoom.BackColor = System.Drawing.SystemColors.Control;
            this.trbZoom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.trbZoom.Location = new System.Drawing.Point(0, 0);
            this.trbZoom.Maximum = 20;
            this.trbZoom.Name = "trbZoom";
            this.trbZoom.Size = new System.Drawing.Size(100, 40);
            this.trbZoom.TabIndex = 0;
            this.trbZoom.TickFrequency = 2;
            this.trbZoom.Scroll += new System.EventHandler(this.trbZoom_Scroll);
            // 
            // ucTimelineTable1
            // 
            this.ucTimelineTable1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucTimelineTable1.EnableFreeSelection = false;
            this.ucTimelineTable1.IsSynchronouse = true;
            this.ucTimelineTable1.Location = new System.Drawing.Point(0, 0);
            this.ucTimelineTable1.Name = "ucTimelineTable1";
            this.ucTimelineTable1.Size = new System.Drawing.Size(837, 297);
            this.ucTimelineTable1.TabIndex = 0;
            this.ucTimelineTable1.ZoomValue = 0;
            this.ucTimelineTable1.OnHeaderClick += new TelveTia.TimelineTable.TimelineEventHandler(this.ucTimelineTable1_OnHeaderClick);
            this.ucTimelineTable1.OnGridClick += new TelveTia.TimelineTable.TimelineEventHandler(this.ucTimelineTable1_OnGridClick);
            this.ucTimelineTable1.OnTimelineSelected += new TelveTia.TimelineTable.TimelineRangeEventHandler(this.ucTimelineTable1_OnTimelineSelected);
            // 
            // TimelineList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.scMain);
            this.Name = "TimelineList";
            this.Size = new System.Drawing.Size(955, 297);
            this.scMain.Panel1.ResumeLayout(false);
            this.scMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.scMain)).EndInit();
            this.scMain.ResumeLayout(false);
            this.pnZoom.ResumeLayout(false);
            this.pnZoom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trbZoom)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// All grid, header and selection calls in this class go through this single table
        /// instance.
        /// </summary>
        private TimelineTable ucTimelineTable1;
        private System.Windows.Forms.VScrollBar vScrollBar1;
        private System.Windows.Forms.SplitContainer scMain;
        private System.Windows.Forms.Panel pnFixedColumn;
        private System.Windows.Forms.Panel pnZoom;
        private System.Windows.Forms.TrackBar trbZoom;
        private System.Windows.Forms.ToolTip TitleToolTip;
    }
}
