using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelveTia
{
    /// <summary>
    /// The table that hosts ZalvaTor's viewer panes.
    /// </summary>
    public class TableLayoutPanelEx : TableLayoutPanel
    {
    }

    public class SplitContainerEx : SplitContainer
    {
    }

    /// <summary>
    /// Tab control whose tab row can be hidden (TabVisible false lets the pages fill the control).
    /// </summary>
    public class TabControlExEx : TabControl
    {
        private bool m_bTabVisible = true;

        public TabControlExEx(IContainer container)
        {
            container.Add(this);
        }

        public Color BorderColor { get; set; }

        public bool TabVisible
        {
            get { return m_bTabVisible; }
            set { m_bTabVisible = value; PerformLayout(); }
        }

        public override Rectangle DisplayRectangle
        {
            get { return m_bTabVisible ? base.DisplayRectangle : ClientRectangle; }
        }
    }
}
