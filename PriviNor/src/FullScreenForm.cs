/*
 * Shows a tab control alone in a borderless, maximized, black window and hands it back afterwards.
 * ShowFullScreen saves the control's tab appearance, item size and size mode and shrinks the tab
 * strip to a fixed one-pixel row before moving the control here. HideFullScreen takes the first
 * child back out and restores those settings.
 */
using System.Drawing;
using System.Windows.Forms;

namespace PriviNor
{
    public partial class FullScreenForm : Form
    {
        /// <summary>
        /// Only one set of settings is saved, so a second ShowFullScreen before HideFullScreen
        /// saves the already shrunk settings.
        /// </summary>
        SaveTabControlStatus m_TabControlStatus = new SaveTabControlStatus();
        public FullScreenForm()
        {
            InitializeComponent();           
        }

        public void ShowFullScreen(TabControl tc)
        {
            m_TabControlStatus.Apperance = tc.Appearance;
            m_TabControlStatus.ItemSize = tc.ItemSize;
            m_TabControlStatus.SizeMode = tc.SizeMode;
            tc.Appearance = TabAppearance.FlatButtons;
            tc.ItemSize = new Size(0, 1);
            tc.SizeMode = TabSizeMode.Fixed;
            Controls.Add(tc);
            Show();
        }
        
        public void HideFullScreen()
        {
            if (this.Controls.Count > 0)
            {
                TabControl tc = (TabControl)Controls[0];
                // After removal the tab control has no parent; the caller has to add it back to
                // its own container for it to show again.
                Controls.RemoveAt(0);
                tc.Appearance = m_TabControlStatus.Apperance;
                tc.ItemSize = m_TabControlStatus.ItemSize;
                tc.SizeMode = m_TabControlStatus.SizeMode;
            }
            Hide();
        }
    }

    class SaveTabControlStatus
    {
        #region public properties
        public TabAppearance Apperance { get; set; }
        public Size ItemSize { get; set; }
        public TabSizeMode SizeMode { get; set; }
        #endregion
    }
}
