// CheckBoxComboBox stand-in: a small replacement for the third-party PresentationControls
// CheckBoxComboBox (source absent, no registry serves it), written from PriviNor's EventSearchPanel,
// with only the members it calls. Compiled into PriviNor (PriviNor/PriviNor.csproj).
// CheckBoxItems holds one check box per entry of Items, after a leading entry that stands for no
// selection, so Items[i] is CheckBoxItems[i + 1]; the drop-down shows the check boxes of Items.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace PresentationControls
{
    public class CheckBoxProperties
    {
        public Color ForeColor { get; set; } = SystemColors.ControlText;
    }

    public class CheckBoxComboBoxItem : CheckBox
    {
        public CheckBoxComboBoxItem(object item)
        {
            ComboBoxItem = item;
            Text = item == null ? "" : item.ToString();
            AutoSize = true;
        }

        public object ComboBoxItem { get; private set; }
    }

    public class CheckBoxComboBoxItemList : List<CheckBoxComboBoxItem>
    {
    }

    public class CheckBoxComboBox : ComboBox
    {
        private CheckBoxComboBoxItemList m_items = new CheckBoxComboBoxItemList();
        private ToolStripDropDown m_dropdown = new ToolStripDropDown();

        public event EventHandler CheckBoxCheckedChanged;

        public CheckBoxProperties CheckBoxProperties { get; set; } = new CheckBoxProperties();

        public string DisplayMemberSingleItem { get; set; }

        public CheckBoxComboBoxItemList CheckBoxItems
        {
            get
            {
                Synchronise();
                return m_items;
            }
        }

        // Items changed since the last look get new check boxes; the others keep theirs.
        private void Synchronise()
        {
            bool same = m_items.Count == Items.Count + 1;
            for (int i = 0; same && i < Items.Count; i++)
                same = m_items[i + 1].ComboBoxItem == Items[i];
            if (same)
                return;
            List<CheckBoxComboBoxItem> old = new List<CheckBoxComboBoxItem>(m_items);
            m_items.Clear();
            m_items.Add(new CheckBoxComboBoxItem(null));
            foreach (object item in Items)
            {
                CheckBoxComboBoxItem box = old.Find(b => b.ComboBoxItem == item);
                if (box == null)
                {
                    box = new CheckBoxComboBoxItem(item);
                    box.CheckedChanged += (s, e) => { if (CheckBoxCheckedChanged != null) CheckBoxCheckedChanged(s, e); };
                }
                m_items.Add(box);
            }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            FlowLayoutPanel panel = new FlowLayoutPanel { FlowDirection = FlowDirection.TopDown, AutoSize = true, WrapContents = false };
            for (int i = 1; i < CheckBoxItems.Count; i++)
            {
                m_items[i].ForeColor = CheckBoxProperties.ForeColor;
                panel.Controls.Add(m_items[i]);
            }
            m_dropdown.Items.Clear();
            m_dropdown.Items.Add(new ToolStripControlHost(panel));
            BeginInvoke(new Action(() => { DroppedDown = false; m_dropdown.Show(this, 0, Height); }));
        }
    }
}
