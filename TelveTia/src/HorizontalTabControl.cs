/*
 * Stacks CollapseExpandPanel children in a flow layout and sizes them so that an expanded panel
 * without a fixed height fills the space the others leave. AddTabPanel adds a panel and subscribes
 * to its four collapse and expand events. Every after-event, every resize of this control and the
 * before-expand handler end in AdjustPanels. Expanding a flexible panel first collapses the other
 * expanded flexible panels. Both loops cast every child to CollapseExpandPanel, so Controls may
 * hold only such panels.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;



namespace TelveTia
{
    public class HorizontalTabControl : FlowLayoutPanel
    {
        /// <summary>
        /// Vertical allowance added for each non-filling panel when summing the height those panels
        /// take up.
        /// </summary>
        private const int constHeightGap = 9;
        private IContainer components;

        public HorizontalTabControl() { InitializeComponent(); }
        public HorizontalTabControl(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
            this.DoubleBuffered = true;
        }

        public void AddTabPanel(CollapseExpandPanel panel)
        {
            this.Controls.Add(panel);
            panel.OnBeforeCollapsed += new TelveTia.CollapseExpandPanel.CancelableEventHandler(Panel_OnBeforeCollapsed);
            panel.OnAfterCollapsed += new EventHandler(Panel_OnAfterCollapsed);
            panel.OnBeforeExpanded += new TelveTia.CollapseExpandPanel.CancelableEventHandler(Panel_OnBeforeExpanded);
            panel.OnAfterExpanded += new EventHandler(Panel_OnAfterExpanded);
        }

        void Panel_OnBeforeCollapsed(object sender, CancelableEventArgs e)
        {
        }

        void Panel_OnAfterCollapsed(object sender, EventArgs e)
        {
            AdjustPanels();
        }

        void Panel_OnBeforeExpanded(object sender, CancelableEventArgs e)
        {
            CollapseExpandPanel panel = sender as CollapseExpandPanel;
            // Only a panel with FixedHeight 0 is flexible. Opening one collapses every other
            // expanded flexible panel so the spare height goes to one panel, while panels with a
            // fixed height stay open.
            if (panel.FixedHeight == 0)
            {
                foreach (CollapseExpandPanel child in this.Controls)
                {
                    if (child.Equals(panel))
                        continue;

                    if (child.IsExpanded)
                    {
                        if (child.FixedHeight == 0)
                        {
                            child.Collapse(true);
                        }
                    }
                }
            }
            AdjustPanels();
        }

        void Panel_OnAfterExpanded(object sender, EventArgs e)
        {
            AdjustPanels();
        }

        private void HorizontalTabControl_SizeChanged(object sender, EventArgs e)
        {
            AdjustPanels();
        }
        /// <summary>
        /// Makes each panel five pixels narrower than the control. It adds Height plus
        /// constHeightGap for every panel that is not an expanded flexible one, and gives the
        /// expanded flexible panel the rest as MaxHeight. Example: a control 400 high with two
        /// other panels 30 high gives fixedHeight (30+9)*2 = 78, so MaxHeight is 322. If several
        /// expanded flexible panels exist, the last one in Controls order receives the value.
        /// </summary>
        private void AdjustPanels()
        {
            Console.WriteLine("HorizontalTabControl AdjustPanels");
            int fixedHeight = 0;
            CollapseExpandPanel panel = null;
            foreach (CollapseExpandPanel child in this.Controls)
            {
                child.Width = this.Width - 5;

                if (child.IsExpanded && child.FixedHeight == 0)
                {
                    panel = child;
                }
                else
                {
                    fixedHeight += child.Height + constHeightGap;
                }
            }

            if (panel != null)
            {
                panel.MaxHeight = this.Height - fixedHeight;
            }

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
            this.SuspendLayout();
            // HorizontalTabControl
            this.SizeChanged += new EventHandler(HorizontalTabControl_SizeChanged);
            this.ResumeLayout(false);

        }
    }
}
