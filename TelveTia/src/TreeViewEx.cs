/*
 * Keeps its own multi-node selection in place of the native single selection: every native select
 * is cancelled or cleared, and m_SelectedNodes plus the anchor m_SelectedNode are filled instead
 * by mouse clicks, rubber-band drags, keyboard navigation and Shift/Ctrl range rules in SelectNode
 * and ToggleNode. When DrawMode is switched to an owner-draw mode, OnDrawNode paints these nodes
 * as highlighted. A WinForms timer flips the colors of registered nodes on each tick, and restores
 * them from snapshots kept in TreeNodeItem; that list is guarded by m_objLock, and the
 * *WithInvokeSafe helpers marshal calls onto the UI thread. Label editing is started by code
 * through StartLabelEdit, and the ValidateLabelEdit event can reject a typed label, which restores
 * the text and reopens the editor.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;

namespace TelveTia
{
    /// <summary>
    /// The selection shown to the user lives in m_SelectedNodes; base.SelectedNode is forced back
    /// to null after mouse downs and selection events.
    /// </summary>
    public class TreeViewEx : TreeView
    {
        /// <summary>
        /// Used only in OnHandleCreated, to set an extended style on the native tree control.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);
        /// <summary>
        /// OnHandleCreated sends the set-style message with the double-buffer flag passed as both
        /// the mask and the value, so that only that one style bit changes.
        /// </summary>
        const int TVM_SETEXTENDEDSTYLE = 4396;
        const int TVM_GETEXTENDEDSTYLE = 4397;
        const int TVS_EX_DOUBLEBUFFER = 4;

        /// <summary>
        /// Anchor and current corner of a rubber-band drag, in client coordinates. OnMouseMove
        /// builds the selection rectangle from these two points.
        /// </summary>
        private Point m_ptStartSelectPoint = new Point(0, 0);
        private Point m_ptEndSelectPoint = new Point(0, 0);
        /// <summary>
        /// Set on a left press while the tree has at least one node, and cleared on mouse up or
        /// when an item drag starts. OnMouseMove only sweeps nodes while it is true.
        /// </summary>
        private bool m_bStartSelectFlag = false;
        /// <summary>
        /// Created in the constructor and added to components, so Dispose also disposes it. Its
        /// Tick event runs on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer tmBlinking;
        /// <summary>
        /// Nodes that blink, each with the colors it had when it was added. Every access to this
        /// list goes through m_objLock.
        /// </summary>
        private List<TreeNodeItem> m_lstBlinkingNode = new List<TreeNodeItem>();
        protected readonly object m_objLock = new object();

        /// <summary>
        /// The setter replaces the whole selection: it clears without repainting, then adds each
        /// node in order, so the last node becomes m_SelectedNode. The getter hands back the
        /// internal list itself, so a caller that changes it changes the selection.
        /// </summary>
        public List<TreeNode> SelectedNodes
        {
            set
            {
                ClearSelectedNodes(false);
                if (value != null)
                {
                    foreach (var node in value)
                    {
                        ToggleNode(node, true);
                    }
                }
            }
            get
            {
                return m_SelectedNodes;
            }
        }

        /// <summary>
        /// Replaces the native property with the anchor node. The setter clears first, so
        /// SelectNode takes its first branch and selects exactly this node whatever modifier keys
        /// are held, then raises AfterSelect and invalidates.
        /// </summary>
        public TreeNode SelectedNode
        {
            set
            {
                ClearSelectedNodes(false);
                if (value != null)
                {
                    SelectNode(value);
                }
            }
            get
            {
                return m_SelectedNode;
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because the timer is created inside the components
        /// container. EnableNotifyMessage makes OnNotifyMessage receive copies of window messages.
        /// DrawMode Normal means OnDrawNode is not called until a caller picks an owner-draw mode.
        /// </summary>
        public TreeViewEx()
        {
            InitializeComponent();
            EnabledMultiSelection = true;
            SetStyle(ControlStyles.EnableNotifyMessage, true);

            this.tmBlinking = new System.Windows.Forms.Timer(this.components);
            this.tmBlinking.Interval = 1000;
            this.tmBlinking.Tick += new System.EventHandler(this.tmBlinking_Tick);
            this.HideSelection = false;
            this.DrawMode = TreeViewDrawMode.Normal;
            this.CheckedForeColor = Color.LimeGreen;
            this.CheckedBackColor = Color.White;
            this.CheckedSelectedBackColor = Color.Yellow;
            
            // Created here and never set to null again; the selection methods assume it exists.
            m_SelectedNodes = new List<TreeNode>();
            base.SelectedNode = null;
        }

        /// <summary>
        /// Runs each time the handle is created, so the style is applied again if the handle is
        /// recreated. It is sent before base raises HandleCreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// A node is painted as selected when the native state says so or when it is in
        /// m_SelectedNodes. Checked nodes get CheckedForeColor over CheckedSelectedBackColor; other
        /// selected nodes get the highlight colors. Every other node is drawn by the system through
        /// DrawDefault.
        /// </summary>
        protected override void OnDrawNode(DrawTreeNodeEventArgs e)
        {
            if ((e.State & TreeNodeStates.Selected) == TreeNodeStates.Selected || m_SelectedNodes.Contains(e.Node))
            {
                var nodeFont = this.GetTreeNodeFont(e.Node);
                // Passing Selected makes this return HighlightText, unless HideSelection is on; in
                // that case it returns the node's own ForeColor, which may be Empty.
                var forecolor = this.GetTreeNodeForeColor(e.Node, TreeNodeStates.Selected);
                if (e.Node.Checked == true)
                {
                    forecolor = CheckedForeColor;
                    using (SolidBrush selectedBrush = new SolidBrush(this.CheckedSelectedBackColor))
                    {
                        e.Graphics.FillRectangle(selectedBrush, e.Bounds);
                    }
                }
                else
                {
                    using (SolidBrush unselectedBrush = new SolidBrush(this.GetTreeNodeBackColor(e.Node, TreeNodeStates.Selected)))
                    {
                        e.Graphics.FillRectangle(unselectedBrush, e.Bounds);
                    }
                }
                TextRenderer.DrawText(e.Graphics, e.Node.Text, nodeFont, e.Bounds, forecolor, TextFormatFlags.Default);
                using (Pen selectedLinePen = new Pen(forecolor))
                {
                    selectedLinePen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                    Rectangle rect = e.Bounds;
                    // DrawRectangle covers Width+1 by Height+1 pixels, so shrinking by one keeps
                    // the dotted border inside e.Bounds.
                    rect.Width -= 1;
                    rect.Height -= 1;
                    e.Graphics.DrawRectangle(selectedLinePen, rect);
                }
            }
            else
            {
                e.DrawDefault = true;
            }
            base.OnDrawNode(e);
        }

        /// <summary>
        /// A node without its own font is drawn in the control's font.
        /// </summary>
        private Font GetTreeNodeFont(TreeNode node)
        {
            Font nodeFont = node.NodeFont;
            if (nodeFont == null)
            {
                nodeFont = base.Font;
            }
            return nodeFont;
        }

        /// <summary>
        /// Three cases: with HideSelection on, it returns the node's raw ForeColor (possibly
        /// Empty); for a selected state it returns the system HighlightText; otherwise it returns
        /// the node's color, falling back to the control's ForeColor.
        /// </summary>
        private Color GetTreeNodeForeColor(TreeNode node, TreeNodeStates nodeState)
        {
            Color forecolor = Color.Empty;
            if (base.HideSelection)
            {
                forecolor = node.ForeColor;
            }
            else if ((nodeState & TreeNodeStates.Selected) == TreeNodeStates.Selected)
            {
                forecolor = Color.FromKnownColor(KnownColor.HighlightText);
            }
            else
            {
                forecolor = node.ForeColor;
                if (forecolor == Color.Empty)
                {
                    forecolor = ForeColor;
                }
            }
            return forecolor;
        }

        /// <summary>
        /// Works the same way as GetTreeNodeForeColor, but uses BackColor and the system Highlight
        /// color.
        /// </summary>
        private Color GetTreeNodeBackColor(TreeNode node, TreeNodeStates nodeState)
        {
            Color backcolor = Color.Empty;
            if (base.HideSelection)
            {
                backcolor = node.BackColor;
            }
            else if ((nodeState & TreeNodeStates.Selected) == TreeNodeStates.Selected)
            {
                backcolor = Color.FromKnownColor(KnownColor.Highlight);
            }
            else
            {
                backcolor = node.BackColor;
                if (backcolor == Color.Empty)
                {
                    backcolor = this.BackColor;
                }
            }
            return backcolor;
        }

        /// <summary>
        /// The interval is in milliseconds. WinForms Timer rejects values below 1 with
        /// ArgumentOutOfRangeException. Calling this while the timer is running only changes the
        /// interval.
        /// </summary>
        public void StartBlinking(int interval = 1000)
        {
            this.tmBlinking.Interval = interval;
            this.tmBlinking.Start();
        }

        /// <summary>
        /// Resets the phase, so the next StartBlinking begins by applying the blink colors. The
        /// saved colors are restored, but the list is kept, so a later start blinks the same nodes.
        /// </summary>
        public void StopBlinking()
        {
            this.tmBlinking.Stop();
            this.IsNodeBlinked = false;
            lock (m_objLock)
            {
                foreach (TreeNodeItem node in m_lstBlinkingNode)
                {
                    node.node.ForeColor = node.forecolor;
                    node.node.BackColor = node.backcolor;
                }
            }
        }

        /// <summary>
        /// Null nodes and nodes already in the list (same reference) are ignored. Colors are
        /// captured now, so any colors set on the node later are lost when blinking restores it.
        /// </summary>
        public void AddBlinkNode(TreeNode n)
        {
            if (n == null)
                return;
            lock (m_objLock)
            {
                for(int i = 0;i < m_lstBlinkingNode.Count ;i++)
                {
                    if (m_lstBlinkingNode[i].node == n)
                        return;
                }
                m_lstBlinkingNode.Add(new TreeNodeItem(n));
            }
        }

        /// <summary>
        /// Invoke blocks the calling thread until the UI thread has added the node.
        /// </summary>
        public void AddBlinkNodeWithInvokeSafe(TreeNode n)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new Action(() =>
                {
                    this.AddBlinkNode(n);
                }));
            }
            else
            {
                this.AddBlinkNode(n);
            }
        }

        /// <summary>
        /// Restores the colors captured when the node was added, removes the first matching entry
        /// and stops. An unknown node is a no-op.
        /// </summary>
        public void RemoveBlinkNode(TreeNode n)
        {
            if (n == null)
                return;
            lock (m_objLock)
            {
                for(int i = 0;i < m_lstBlinkingNode.Count ;i++)
                {
                    if (m_lstBlinkingNode[i].node == n)
                    {
                        Color forecolor = m_lstBlinkingNode[i].forecolor;
                        Color backcolor = m_lstBlinkingNode[i].backcolor;
                        m_lstBlinkingNode.Remove(m_lstBlinkingNode[i]);
                        n.ForeColor = forecolor;
                        n.BackColor = backcolor;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Invoke blocks until the removal and color restore have run on the UI thread.
        /// </summary>
        public void RemoveBlinkNodeWithInvokeSafe(TreeNode n)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new Action(() =>
                {
                    this.RemoveBlinkNode(n);
                }));
            }
            else
            {
                this.RemoveBlinkNode(n);
            }
        }

        /// <summary>
        /// Empties the list without restoring colors, so each node keeps whatever colors the last
        /// tick left on it.
        /// </summary>
        public void ClearBlinkNodes()
        {
            lock (m_objLock)
            {
                m_lstBlinkingNode.Clear();
            }
        }

        /// <summary>
        /// Marshals the update when called off the UI thread. A null tag leaves the existing Tag as
        /// it is, so this method cannot clear a Tag.
        /// </summary>
        public void UpdateNodeTextWithInvokeSafe(TreeNode n, string text,object tag = null)
        {
            if (this.InvokeRequired == true)
            {
                this.Invoke(new Action(() =>
                {
                    n.Text = text;
                    if (tag != null)
                    {
                        n.Tag = tag;
                    }
                }));
            }
            else
            {
                n.Text = text;
                if (tag != null)
                {
                    n.Tag = tag;
                }
            }
        }

        /// <summary>
        /// Defaults to Color.Empty until set. Each "on" tick applies it with a white back color.
        /// </summary>
        public Color BlinkForeColor { get; set; }
        /// <summary>
        /// Blink phase: when false, the next tick applies blink colors; when true, it restores the
        /// saved ones.
        /// </summary>
        public bool IsNodeBlinked { get; set; }
        /// <summary>
        /// The phase flips once per tick, after all nodes are handled, so every node blinks in
        /// step. With interval 1000, nodes turn blink-colored at 1 s, revert at 2 s, and so on. A
        /// node added mid-cycle joins whatever phase comes next.
        /// </summary>
        private void tmBlinking_Tick(object sender, EventArgs e)
        {
            lock (m_objLock)
            {
                foreach (TreeNodeItem node in m_lstBlinkingNode)
                {
                    if (this.IsNodeBlinked == false)
                    {
                        node.node.ForeColor = this.BlinkForeColor;
                        node.node.BackColor = Color.White;
                        if(node.node.IsSelected == true)
                        {
                            // SelectedNode here is this class's anchor node, not the native one.
                            this.SelectedNode.ForeColor = this.BlinkForeColor;
                            this.SelectedNode.BackColor = Color.White;
                        }
                    }
                    else
                    {
                        node.node.ForeColor = node.forecolor;
                        node.node.BackColor = node.backcolor;
                    }
                }
                this.IsNodeBlinked = !this.IsNodeBlinked;
            }
        }

        /// <summary>
        /// Raised instead of AfterLabelEdit when an edit ends with a null Label, as WinForms
        /// reports for a cancelled edit.
        /// </summary>
        public event NodeLabelEditEventHandler AfterLabelEditWithoutChange;
        /// <summary>
        /// When true, the next WM_TIMER seen in OnNotifyMessage starts an edit. A click clears it.
        /// </summary>
        private bool TriggerLabelEdit;
        /// <summary>
        /// Node text captured by StartLabelEdit before BeforeLabelEdit handlers run.
        /// OnBeforeLabelEdit writes it back to the node.
        /// </summary>
        private string viewedLabel;
        /// <summary>
        /// Node text after BeforeLabelEdit handlers ran. It is restored when ValidateLabelEdit
        /// rejects the typed label.
        /// </summary>
        private string editedLabel;
        /// <summary>
        /// Set in OnDoubleClick.
        /// </summary>
        private bool wasDoubleClick;
        /// <summary>
        /// When false, ToggleNode keeps at most one node selected and drag selection is skipped.
        /// The constructor sets it true.
        /// </summary>
        public bool EnabledMultiSelection { get; set; }
        /// <summary>
        /// OnDrawNode paints a checked, selected node with CheckedForeColor text over
        /// CheckedSelectedBackColor.
        /// </summary>
        public Color CheckedBackColor { get; set; }
        public Color CheckedForeColor { get; set; }
        public Color CheckedSelectedBackColor{ get; set; }

        /// <summary>
        /// Defaults to false, so StartLabelEdit does nothing and native edits are cancelled until a
        /// caller turns it on.
        /// </summary>
        public bool EnableLabelEdit {get;set;}

        /// <summary>
        /// Base is not called, so BeforeLabelEdit is not raised from here; StartLabelEdit raises it
        /// directly. The text reset needs a current SelectedNode.
        /// </summary>
        protected override void OnBeforeLabelEdit(NodeLabelEditEventArgs e)
        {
            if (EnableLabelEdit == false)
            {
                e.CancelEdit = true;
            }

            SelectedNode.Text = viewedLabel;
        }

        /// <summary>
        /// LabelEdit is switched off so the user cannot start another edit by clicking. CancelEdit
        /// is set before base runs, so the typed text reaches the node only if an AfterLabelEdit
        /// handler clears CancelEdit or sets the text itself.
        /// </summary>
        protected override void OnAfterLabelEdit(NodeLabelEditEventArgs e)
        {
            LabelEdit = false;
            e.CancelEdit = true;

            // A null label returns before base, so only AfterLabelEditWithoutChange is raised, not
            // AfterLabelEdit.
            if (e.Label == null)
            {
                if (AfterLabelEditWithoutChange != null)
                {
                    AfterLabelEditWithoutChange(this, e);
                }
                return;
            }

            ValidateLabelEditEventArgs evt = new ValidateLabelEditEventArgs(e.Label);
            OnValidateLabelEdit(evt);

            // On rejection the node gets back the text it had when editing began, and the editor
            // reopens on the same node. LabelEdit has to be turned on again first, because it was
            // switched off above.
            if (evt.Cancel)
            {
                e.Node.Text = editedLabel;
                LabelEdit = true;
                e.Node.BeginEdit();
            }
            else
            {
                base.OnAfterLabelEdit(e);
            }
        }

        /// <summary>
        /// Same as StartLabelEdit: it edits this class's SelectedNode, not a node chosen by the
        /// caller.
        /// </summary>
        public void BeginEdit()
        {
            StartLabelEdit();
        }

        public delegate void ValidateLabelEditEventHandler(object sender, ValidateLabelEditEventArgs e);

        /// <summary>
        /// Handlers set Cancel on the args to reject the typed label.
        /// </summary>
        public event ValidateLabelEditEventHandler ValidateLabelEdit;

        /// <summary>
        /// Receives message copies because EnableNotifyMessage is set. The flag is cleared before
        /// editing starts, so one armed trigger starts at most one edit.
        /// </summary>
        protected override void OnNotifyMessage(Message m)
        {
            if (TriggerLabelEdit && m.Msg == WM_TIMER)
            {
                TriggerLabelEdit = false;
                StartLabelEdit();
            }

            base.OnNotifyMessage(m);
        }

        /// <summary>
        /// Needs a non-null SelectedNode. Calling base.OnBeforeLabelEdit directly raises
        /// BeforeLabelEdit without going through this class's override, and handlers may cancel
        /// there. LabelEdit must be true before node.BeginEdit, which throws
        /// InvalidOperationException otherwise.
        /// </summary>
        public void StartLabelEdit()
        {
            if (EnableLabelEdit == false)
            {
                return;
            }
            TreeNode node = SelectedNode;

            viewedLabel = node.Text;
            NodeLabelEditEventArgs evt = new NodeLabelEditEventArgs(node);
            base.OnBeforeLabelEdit(evt);
            if (!evt.CancelEdit)
            {
                editedLabel = node.Text;
                LabelEdit = true;
                node.BeginEdit();
            }
        }

        /// <summary>
        /// Walks the tree depth-first, children before parents, starting from the roots when nc is
        /// null. Only checked nodes are written, and each write raises BeforeCheck and AfterCheck.
        /// </summary>
        public void ClearChecked(TreeNodeCollection nc = null)
        {
            TreeNodeCollection nds = nc;
            if (nds == null)
            {
                nds = this.Nodes;
            }
            for (int i = 0; i < nds.Count; i++)
            {
                TreeNode n = nds[i];
                if (n.Nodes.Count > 0)
                {
                    ClearChecked(n.Nodes);
                }
                if (n.Checked == true)
                {
                    n.Checked = false;
                }
            }
        }

        /// <summary>
        /// A single click cancels any pending timer-triggered edit.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            TriggerLabelEdit = false;
            base.OnClick(e);
        }

        /// <summary>
        /// Only records the double click before base raises the DoubleClick event.
        /// </summary>
        protected override void OnDoubleClick(EventArgs e)
        {
            wasDoubleClick = true;
            base.OnDoubleClick(e);
        }

        protected virtual void OnValidateLabelEdit(ValidateLabelEditEventArgs e)
        {
            if (ValidateLabelEdit != null)
            {
                this.ValidateLabelEdit(this, e);
            }
        }

        /// <summary>
        /// Focusing an empty selection selects the top visible node, so keyboard navigation has an
        /// anchor. Any exception is shown in a message box rather than propagated.
        /// </summary>
        protected override void OnGotFocus(EventArgs e)
        {
            try
            {
                if (m_SelectedNode == null && this.TopNode != null)
                {
                    ToggleNode(this.TopNode, true);
                }
                base.OnGotFocus(e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// The hit area runs from just right of the node's left edge to 10 px past its right edge.
        /// For example, Bounds X=40 and width 60 accept X from 41 to 109.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            try
            {
                //不允许选取单个节点
                base.SelectedNode = null;

                TreeNode tn = GetNodeAt(e.Location);
                if (tn != null)
                {
                    Point loc = e.Location;
                    int nodex = tn.Bounds.X;
                    int nodexright = tn.Bounds.Right + 10;
                    if (loc.X > nodex && loc.X < nodexright)
                    {
                        if (e.Button == MouseButtons.Left)
                        {
                            // A plain left click on an already selected node keeps the whole
                            // selection, so a group can be dragged. Held modifiers, or an
                            // unselected node, go through SelectNode's rules.
                            if (Control.ModifierKeys != Keys.None || !m_SelectedNodes.Contains(tn))
                            {
                                SelectNode(tn);
                            }
                        }
                        else if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None && !m_SelectedNodes.Contains(tn))
                        {
                            // A right click adds the node to the existing selection without
                            // clearing it, and raises AfterSelect.
                            this.BeginUpdate();
                            ToggleNode(tn, true, true);
                            this.EndUpdate();
                        }
                    }
                }
                // Drag selection is armed on any left press in a non-empty tree, even on a node.
                if (e.Button == MouseButtons.Left && this.Nodes.Count > 0)
                {
                    m_bStartSelectFlag = true;
                    m_ptStartSelectPoint = e.Location;
                    this.Cursor = Cursors.Hand;
                }
                base.OnMouseDown(e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }


        /// <summary>
        /// A sweep starts only once the rectangle exceeds 50 px wide and 20 px high. For example,
        /// start (10,10) and current (70,40) give the rectangle (10,10,60,30). Only roots and the
        /// direct children of expanded roots are tested, and nodes are only added, so nodes swept
        /// earlier stay selected.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            try
            {
                if (e.Button == MouseButtons.Left && EnabledMultiSelection && m_bStartSelectFlag)
                {
                    m_ptEndSelectPoint = e.Location;
                    int xwidth = Math.Abs(m_ptEndSelectPoint.X - m_ptStartSelectPoint.X);
                    int yheight = Math.Abs(m_ptEndSelectPoint.Y - m_ptStartSelectPoint.Y);
                    if (this.Nodes.Count > 0 && yheight > 20 && xwidth > 50)
                    {
                        Point selectpoint = new Point(Math.Min(m_ptStartSelectPoint.X, m_ptEndSelectPoint.X),
                            Math.Min(m_ptStartSelectPoint.Y, m_ptEndSelectPoint.Y));

                        Size selectsize = new Size(xwidth, yheight);

                        Rectangle selectarea = new Rectangle(selectpoint, selectsize);
                        this.BeginUpdate();
                        for (int i = 0; i < this.Nodes.Count; i++)
                        {
                            TreeNode node = this.Nodes[i];
                            if (CheckBoundAndAddSelectNode(node, selectarea) == false)
                            {
                                // CheckBoundAndAddSelectNode returns false once a node starts
                                // below the rectangle, so scanning stops there.
                                break;
                            }
                            if (node.IsExpanded == true)
                            {
                                for (int j = 0; j < node.Nodes.Count; j++)
                                {
                                    TreeNode child = node.Nodes[j];
                                    if (CheckBoundAndAddSelectNode(child, selectarea) == false)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        this.EndUpdate();
                    }
                }
                base.OnMouseMove(e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Ends drag mode and restores the cursor set on mouse down.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            try
            {
                if (m_bStartSelectFlag)
                {
                    m_bStartSelectFlag = false;
                    this.Cursor = Cursors.Default;
                }
                base.OnMouseUp(e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Nodes whose top is above the rectangle's top are skipped even if partly covered, so the
        /// rectangle must reach a node's top edge. Returning false tells the caller every later
        /// node lies lower. Nodes are added only with no modifier keys held.
        /// </summary>
        private bool CheckBoundAndAddSelectNode(TreeNode node, Rectangle selectarea)
        {
            if (node.Bounds.Top > selectarea.Bottom)
            {
                return false;
            }
            if (node.Bounds.Top >= selectarea.Top)
            {
                Console.WriteLine("Check Bounds : Node[{0}] : Bound = {1}", node.Index, node.Bounds);
                if (selectarea.IntersectsWith(node.Bounds) && Control.ModifierKeys == Keys.None && !m_SelectedNodes.Contains(node))
                {
                    ToggleNode(node, true);
                }
            }
            return true;
        }

        /// <summary>
        /// Drag selection is ended so a drag-and-drop does not also sweep nodes. Dragging an
        /// unselected node makes it the only selection.
        /// </summary>
        protected override void OnItemDrag(ItemDragEventArgs e)
        {
            if (m_bStartSelectFlag)
            {
                m_bStartSelectFlag = false;
                this.Cursor = Cursors.Default;
            }
            try
            {
                TreeNode tn = (e.Item as TreeNode);
                if (tn != null && !m_SelectedNodes.Contains(tn))
                {
                    SelectSingleNode(tn);
                    ToggleNode(tn, true);
                }
                base.OnItemDrag(e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Every native selection change is cancelled, so base.SelectedNode stays null. The
        /// BeforeSelect event still fires, with Cancel already true.
        /// </summary>
        protected override void OnBeforeSelect(TreeViewCancelEventArgs e)
        {
            try
            {
                //不允许选取单个节点
                base.SelectedNode = null;
                e.Cancel = true;
                base.OnBeforeSelect(e);
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Also called directly by SelectNode and ToggleNode with their own args. The native
        /// selection is cleared after handlers run.
        /// </summary>
        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            try
            {
                base.OnAfterSelect(e);
                //不允许选取单个节点
                base.SelectedNode = null;
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
        }

        /// <summary>
        /// Base runs first, so KeyDown handlers see the key before navigation. Shift alone is
        /// ignored. With nothing selected, the top visible node is selected before the key is
        /// handled.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.ShiftKey)
            {
                return;
            }
            bool shiftpress = ModifierKeys == Keys.Shift;
            try
            {
                if (m_SelectedNode == null && this.TopNode != null)
                {
                    ToggleNode(this.TopNode, true);
                }
                if (m_SelectedNode == null)
                {
                    return;
                }
                // Left collapses an expanded node that has children; otherwise it moves to the
                // parent.
                if (e.KeyCode == Keys.Left)
                {
                    if (m_SelectedNode.IsExpanded && m_SelectedNode.Nodes.Count > 0)
                    {
                        m_SelectedNode.Collapse();
                    }
                    else
                    {
                        if (m_SelectedNode.Parent != null)
                        {
                            SelectSingleNode(m_SelectedNode.Parent);
                        }
                    }
                }
                else if (e.KeyCode == Keys.Right)
                {
                    if (!m_SelectedNode.IsExpanded)
                    {
                        m_SelectedNode.Expand();
                    }
                    else
                    {
                        SelectSingleNode(m_SelectedNode.FirstNode);
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    if (m_SelectedNode.PrevVisibleNode != null)
                    {
                        SelectNode(m_SelectedNode.PrevVisibleNode);
                    }
                }
                else if (e.KeyCode == Keys.Down)
                {
                    if (m_SelectedNode.NextVisibleNode != null)
                    {
                        SelectNode(m_SelectedNode.NextVisibleNode);
                    }
                }
                else if (e.KeyCode == Keys.Home)
                {
                    // Shift+Home/End go to the first or last sibling through SelectNode's range
                    // rules. Plain Home selects the first root; plain End selects the deepest last
                    // visible node.
                    if (shiftpress)
                    {
                        if (m_SelectedNode.Parent == null)
                        {
                            if (this.Nodes.Count > 0)
                            {
                                SelectNode(this.Nodes[0]);
                            }
                        }
                        else
                        {
                            SelectNode(m_SelectedNode.Parent.FirstNode);
                        }
                    }
                    else
                    {
                        if (this.Nodes.Count > 0)
                        {
                            SelectSingleNode(this.Nodes[0]);
                        }
                    }
                }
                else if (e.KeyCode == Keys.End)
                {
                    if (shiftpress)
                    {
                        if (m_SelectedNode.Parent == null)
                        {
                            if (this.Nodes.Count > 0)
                            {
                                SelectNode(this.Nodes[this.Nodes.Count - 1]);
                            }
                        }
                        else
                        {
                            SelectNode(m_SelectedNode.Parent.LastNode);
                        }
                    }
                    else
                    {
                        if (this.Nodes.Count > 0)
                        {
                            TreeNode n = this.Nodes[this.Nodes.Count - 1];
                            while (n.IsExpanded && n.LastNode != null)
                            {
                                n = n.LastNode;
                            }
                            SelectSingleNode(n);
                        }
                    }
                }
                else if (e.KeyCode == Keys.PageUp)
                {
                    // Moves up to VisibleCount visible nodes and stops at the end. For example,
                    // with VisibleCount 10 and the anchor three nodes from the top, PageUp lands
                    // on the first visible node.
                    int visiblecount = this.VisibleCount;
                    TreeNode prevNode = m_SelectedNode;
                    while (visiblecount > 0 && prevNode.PrevVisibleNode != null)
                    {
                        prevNode = prevNode.PrevVisibleNode;
                        visiblecount--;
                    }
                    SelectSingleNode(prevNode);
                }
                else if (e.KeyCode == Keys.PageDown)
                {
                    int visiblecount = this.VisibleCount;
                    TreeNode nextnode = m_SelectedNode;
                    while (visiblecount > 0 && nextnode.NextVisibleNode != null)
                    {
                        nextnode = nextnode.NextVisibleNode;
                        visiblecount--;
                    }
                    SelectSingleNode(nextnode);
                }
                else
                {
                    // The key code is turned into a character. For example, Keys.A has value 65,
                    // giving "A", so only text starting with an uppercase A matches. The search
                    // starts after the anchor and does not wrap.
                    string key = ((char)e.KeyValue).ToString();
                    TreeNode nextnode = m_SelectedNode;
                    while (nextnode.NextVisibleNode != null)
                    {
                        nextnode = nextnode.NextVisibleNode;
                        if (nextnode.Text.StartsWith(key))
                        {
                            SelectSingleNode(nextnode);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex);
            }
            finally
            {
                EndUpdate();
            }
        }

        //=======================================
        //With Customized Methods ...
        //=======================================  
        public void SelectNode(TreeNode node)
        {
            // No anchor, or Ctrl alone: the node is toggled. Shift alone: every visible node from
            // the anchor to the target is added. Anything else, including Ctrl+Shift together,
            // selects only this node. AfterSelect is then raised with the anchor.
            try
            {
                this.BeginUpdate();

                if (m_SelectedNode == null || Control.ModifierKeys == Keys.Control)
                {
                    bool wasselect = m_SelectedNodes.Contains(node);
                    ToggleNode(node, !wasselect);
                }
                else if (Control.ModifierKeys == Keys.Shift)
                {
                    TreeNode start = m_SelectedNode;
                    TreeNode end = node;
                    // Siblings are ordered by Index. Equal indexes mean the same node, so nothing
                    // is walked.
                    if (start.Parent == end.Parent)
                    {
                        if (start.Index < end.Index)
                        {
                            while (start != end)
                            {
                                start = start.NextVisibleNode;
                                if (start == null)
                                    break;//start为null, 认为出错，直接结束操作
                                // ToggleNode moves the anchor with each step, so after the walk
                                // the anchor is the target node.
                                ToggleNode(start, true);
                            }
                        }
                        else if (start.Index > end.Index)
                        {
                            while (start != end)
                            {
                                start = start.PrevVisibleNode;
                                if (start == null)
                                    break;//start为null, 认为出错，直接结束操作
                                ToggleNode(start, true);
                            }
                        }
                    }
                    else
                    {//两个节点在不同层
                        // For nodes on different branches, both are lifted to a common level and
                        // then climbed until they are siblings. Their indexes give the walk
                        // direction. For example, an anchor at level 2 under root A (index 0) and
                        // a target root B (index 1) compare A with B and walk forward.
                        TreeNode tmpStart = start;
                        TreeNode tmpEnd = end;

                        int minLevel = Math.Min(tmpStart.Level, tmpEnd.Level);
                        //当前起始节点与结束节点的层次是不同的
                        //调整tmpStart,tmpEnd节点具有相同的层次
                        while (tmpStart.Level > minLevel)
                        {
                            tmpStart = tmpStart.Parent;
                        }
                        while (tmpEnd.Level > minLevel)
                        {
                            tmpEnd = tmpEnd.Parent;
                        }
                        //找到其共同的父节点
                        while (tmpStart.Parent != tmpEnd.Parent)
                        {
                            tmpStart = tmpStart.Parent;
                            tmpEnd = tmpEnd.Parent;
                        }
                        if (tmpStart.Index < tmpEnd.Index)
                        {
                            while (start != end)
                            {
                                start = start.NextVisibleNode;
                                if (start == null)
                                    break;//start为null, 认为出错，直接结束操作
                                ToggleNode(start, true);
                            }
                        }
                        else if (tmpStart.Index > tmpEnd.Index)
                        {
                            while (start != end)
                            {
                                start = start.PrevVisibleNode;
                                if (start == null)
                                    break;//start为null, 认为出错，直接结束操作
                                ToggleNode(start, true);
                            }
                        }
                        else
                        {//tmpStart.Index == tmpEnd.Index
                            // Equal indexes here mean one node is an ancestor of the other. The
                            // shallower node comes first in visible order, so the walk goes
                            // forward when the anchor is shallower.
                            if (start.Level < end.Level)
                            {
                                while (start != end)
                                {
                                    start = start.NextVisibleNode;
                                    if (start == null)
                                        break;//start为null, 认为出错，直接结束操作
                                    ToggleNode(start, true);
                                }
                            }
                            else if (start.Level > end.Level)
                            {
                                while (start != end)
                                {
                                    start = start.PrevVisibleNode;
                                    if (start == null)
                                        break;//start为null, 认为出错，直接结束操作
                                    ToggleNode(start, true);
                                }
                            }
                            else
                            {
                                while (start != end)
                                {
                                    start = start.PrevVisibleNode;
                                    if (start == null)
                                        break;//start为null, 认为出错，直接结束操作
                                    ToggleNode(start, true);
                                }
                            }
                        }
                    }
                }
                else
                {
                    SelectSingleNode(node);
                }
                this.OnAfterSelect(new TreeViewEventArgs(m_SelectedNode));
            }
            finally
            {
                this.EndUpdate();
                // Mono's EndUpdate doesn't repaint, so the owner-drawn selection is redrawn here.
                this.Invalidate();
            }
        }

        /// <summary>
        /// Both the list and the anchor are emptied. Refresh runs only when something was selected
        /// and bRedraw is true; callers that rebuild the selection right after pass false to avoid
        /// an extra repaint.
        /// </summary>
        public void ClearSelectedNodes(bool bRedraw = true)
        {
            try
            {
            }
            finally
            {
                bool wasSelectd = (m_SelectedNodes != null && m_SelectedNodes.Count > 0);
                m_SelectedNodes.Clear();
                m_SelectedNode = null;
                if (bRedraw && wasSelectd)
                {
                    this.Refresh();
                }
            }
        }
        /// <summary>
        /// A null node is ignored. Otherwise the selection is replaced by this node, and
        /// EnsureVisible expands its parents and scrolls to it.
        /// </summary>
        private void SelectSingleNode(TreeNode node)
        {
            if (node == null)
            {
                return;
            }
            this.ClearSelectedNodes(false);
            this.ToggleNode(node, true);
            node.EnsureVisible();
        }

        /// <summary>
        /// Selecting always moves the anchor, even if the node was already in the list. In
        /// single-selection mode the list is cleared first. Deselecting only removes the node from
        /// the list and leaves the anchor. Nothing is repainted here.
        /// </summary>
        public void ToggleNode(TreeNode node, bool bSelectNode, bool bCallAfterSelect = false)
        {
            if (bSelectNode)
            {
                m_SelectedNode = node;
                if (!m_SelectedNodes.Contains(node))
                {
                    if (!EnabledMultiSelection)
                        m_SelectedNodes.Clear();
                    m_SelectedNodes.Add(node);
                }
                if (bCallAfterSelect)
                {
                    this.OnAfterSelect(new TreeViewEventArgs(m_SelectedNode));
                }
            }
            else
            {
                m_SelectedNodes.Remove(node);
            }
        }
        /// <summary>
        /// Exceptions caught in the input handlers are shown to the user and then dropped.
        /// </summary>
        private void HandleException(Exception ex)
        {
            MessageBox.Show(ex.Message);
        }

        /// <summary>
        /// Drops a node from the selection, and clears the anchor when it is that node.
        /// </summary>
        public void RemoveFromSelectedNode(TreeNode node)
        {
            if (m_SelectedNodes != null && m_SelectedNodes.Contains(node))
            {
                m_SelectedNodes.Remove(node);
            }
            if (m_SelectedNode != null && m_SelectedNode.Equals(node))
            {
                m_SelectedNode = null;
            }
        }


        /// <summary>
        /// Timer message code compared against in OnNotifyMessage.
        /// </summary>
        private const int WM_TIMER = 275;
        /// <summary>
        /// The selection list, filled and emptied through ToggleNode and ClearSelectedNodes.
        /// </summary>
        private System.Collections.Generic.List<System.Windows.Forms.TreeNode> m_SelectedNodes;
        /// <summary>
        /// Anchor node: the last node selected, used as the start of Shift ranges and keyboard
        /// moves.
        /// </summary>
        private System.Windows.Forms.TreeNode m_SelectedNode;


        /// <summary>
        /// Owns the blink timer, so disposing it stops and releases the timer.
        /// </summary>
        private	System.ComponentModel.IContainer components;

        /// <summary>
        /// Disposing components disposes the blink timer before the base control is released.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Implementation
        /// <summary>
        /// Must run before the timer is created in the constructor, because the timer is added to
        /// this container.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
    }

    /// <summary>
    /// Snapshot of a node's colors at construction, used to undo blink colors. A null node leaves
    /// node null and both colors Empty.
    /// </summary>
    public class TreeNodeItem
    {
        public TreeNode node;
        public Color forecolor;
        public Color backcolor;

        public TreeNodeItem(TreeNode node)
        {
            if(node != null)
            {
                this.node = node;
                this.forecolor = node.ForeColor;
                this.backcolor = node.BackColor;
            }
        }
    }

    /// <summary>
    /// Carries the typed label to ValidateLabelEdit handlers. Setting Cancel makes OnAfterLabelEdit
    /// restore the earlier text and reopen the editor.
    /// </summary>
    public class ValidateLabelEditEventArgs : CancelEventArgs
    {
        public ValidateLabelEditEventArgs(string label)
        {
            this.label = label;
            this.Cancel = false;
		}

		public string Label
		{
			get { return label; }
            set { label = value; }
        }

        private string label;
	}
}
