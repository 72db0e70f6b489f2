/*
 * Builds a fixed-layout row of six child controls in code and re-raises the button clicks and the
 * site and channel selection changes as its own events. Selections are read and set by the ids of
 * the combo items rather than by their indexes. An unselected combo reads as the placeholder id.
 * The setters that may run off the UI thread marshal onto it first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;

namespace PriviNor
{
    /// <summary>
    /// One row of the auto-switch list: its number, the site, the camera and the stream of that
    /// position, and buttons that insert a row after it or delete it. Combo items are
    /// SimpleComboItem; the selected ids are their ids.
    /// </summary>
    public class ucPositionPanel : UserControl
    {
        private Label lblNumber = new Label();
        private ComboBox cbSite = new ComboBox();
        private ComboBox cbChannel = new ComboBox();
        private ComboBox cbStream = new ComboBox();
        private Button btInsert = new Button();
        private Button btDelete = new Button();
        private int m_nNumber;

        public event EventHandler DeleteButtonClick;
        public event EventHandler InsertButtonClick;
        public event EventHandler SiteComboSelectedIndexChanged;
        public event EventHandler ChannelComboSelectedIndexChanged;

        public ucPositionPanel()
        {
            // The columns run left to right with 2 to 4 px gaps: the delete button spans 442 to
            // 468, so it fits inside the 470 px width.
            Size = new Size(470, 28);
            lblNumber.SetBounds(0, 4, 30, 20);
            cbSite.SetBounds(32, 2, 150, 21);
            cbChannel.SetBounds(186, 2, 150, 21);
            cbStream.SetBounds(340, 2, 70, 21);
            btInsert.SetBounds(414, 2, 26, 23);
            btDelete.SetBounds(442, 2, 26, 23);
            btInsert.Text = "+";
            btDelete.Text = "-";
            // DropDownList blocks typed text, so SelectedItem is either one of the added items or
            // null.
            foreach (ComboBox cb in new ComboBox[] { cbSite, cbChannel, cbStream })
                cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cbStream.Items.Add(new SimpleComboItem((int)ENUM_STREAMTYPE.STREAMTYPE_MAIN, DALBENOAppString.MainStream, null));
            cbStream.Items.Add(new SimpleComboItem((int)ENUM_STREAMTYPE.STREAMTYPE_SUB, DALBENOAppString.SubStream, null));
            // The main stream is added first, at index 0, so index 1 makes the sub stream the
            // default for every new row.
            cbStream.SelectedIndex = 1;
            // The events are raised with this row as sender rather than the inner control, so a
            // handler can cast sender to the row.
            btInsert.Click += (s, e) => { if (InsertButtonClick != null) InsertButtonClick(this, e); };
            btDelete.Click += (s, e) => { if (DeleteButtonClick != null) DeleteButtonClick(this, e); };
            cbSite.SelectedIndexChanged += (s, e) => { if (SiteComboSelectedIndexChanged != null) SiteComboSelectedIndexChanged(this, e); };
            cbChannel.SelectedIndexChanged += (s, e) => { if (ChannelComboSelectedIndexChanged != null) ChannelComboSelectedIndexChanged(this, e); };
            Controls.AddRange(new Control[] { lblNumber, cbSite, cbChannel, cbStream, btInsert, btDelete });
        }

        /// <summary>
        /// Setting Number also refreshes the label, so 3 shows as "3".
        /// </summary>
        public int Number { get { return m_nNumber; } set { m_nNumber = value; lblNumber.Text = value.ToString(); } }

        public ComboBox SiteComboControl { get { return cbSite; } }
        public ComboBox ChannelComboControl { get { return cbChannel; } }

        public SimpleComboItem SiteComboControlSelectedItem { get { return (SimpleComboItem)cbSite.SelectedItem; } }
        public SimpleComboItem ChannelComboControlSelectedItem { get { return (SimpleComboItem)cbChannel.SelectedItem; } }
        public int SiteComboControlSelectedID { get { return SelectedID(cbSite); } }
        public int ChannelComboControlSelectedID { get { return SelectedID(cbChannel); } }
        public int StreamComboControlSelectedID { get { return SelectedID(cbStream); } }

        // Set from the select-all worker too.
        public int ChannelComboControlSelectedIndex
        {
            get { return cbChannel.SelectedIndex; }
            // Setting SelectedIndex raises ChannelComboSelectedIndexChanged. An index outside the
            // items throws ArgumentOutOfRangeException. Invoke blocks the worker until the UI
            // thread has applied the value.
            set { if (cbChannel.InvokeRequired) cbChannel.Invoke(new Action(() => cbChannel.SelectedIndex = value)); else cbChannel.SelectedIndex = value; }
        }

        public void SelectSiteComboControlItem(int id) { Select(cbSite, id); }
        public void SelectChannelComboControlItem(int channel) { Select(cbChannel, channel); }
        public void SelectStreamComboControlItem(int subtype) { Select(cbStream, subtype); }

        private static int SelectedID(ComboBox cb)
        {
            // A null selection, as with index -1 or an empty list, reads as the placeholder id, so
            // it counts as unset.
            return cb.SelectedItem == null ? Constants.constSelect : ((SimpleComboItem)cb.SelectedItem).id;
        }

        private static void Select(ComboBox cb, int id)
        {
            if (cb.InvokeRequired)
            {
                cb.Invoke(new Action(() => Select(cb, id)));
                return;
            }
            // The first item with a matching id wins. With no match the selection stays as it was,
            // so a saved channel missing from the list leaves the placeholder.
            for (int i = 0; i < cb.Items.Count; i++)
            {
                // The cast expects every item in these combos to be a SimpleComboItem.
                if (((SimpleComboItem)cb.Items[i]).id == id)
                {
                    cb.SelectedIndex = i;
                    return;
                }
            }
        }
    }
}
