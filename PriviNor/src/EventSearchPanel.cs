/*
 * Provides the filter bar and result list for an event search. Clicking Search clears the list and
 * raises OnEventSearch, and GetEventSearchQuery reads the chosen time range, devices and events
 * back. StartSearchTimeout arms a one-shot timer, and InsertItem stops it on the first result row;
 * if no row arrives in time, OnEventSearchTimeout is raised once. In both check-box combos the
 * entry with value or id -1 acts as "All", and the check handlers keep it exclusive of the
 * specific entries. Double-clicks on results are forwarded through OnEventResultDblClick.
 */
namespace PriviNor
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
 
    using DorreBex;
    using DorreBex.Data;
    using DorreBex.Resources;
 
    using PresentationControls;    // CheckBoxComboBox.cs
 
    public partial class EventSearchPanel : UserControl
    {
        /// <summary>
        /// Replaced as a whole by the ListDevices setter; the constructor copies it into the combo
        /// while it is still empty.
        /// </summary>
        List<ComboItem> m_lstDevices = new List<ComboItem>();

        /// <summary>
        /// A Windows Forms timer, so Tick runs on the UI thread.
        /// </summary>
        Timer tmSearchTimeout = new Timer();

        public event EventHandler OnEventSearch;
        public event MouseEventHandler OnEventResultDblClick;
        public event EventHandler OnEventSearchTimeout;

        /// <summary>
        /// Write-only. Rebuilds the device combo from the new list, switching to the UI thread when
        /// called from another thread. The list needs a ComboItem with id -1 first, because the
        /// check handlers and GetEventSearchQuery treat check-box item 1 as "All". Errors are only
        /// written to the console.
        /// </summary>
        public List<ComboItem> ListDevices
        {
            set
            {
                m_lstDevices = value;
                try
                {
                    if(ccbDevices.InvokeRequired)
                    {
                        ccbDevices.Invoke((Action)(() =>
                        {
                            ccbDevices.Items.Clear();
                            for (int i = 0; i < m_lstDevices.Count; i++)
                            {
                                ccbDevices.Items.Add(m_lstDevices[i]);
                            }
                        }));
                    }
                    else
                    {
                        ccbDevices.Items.Clear();
                        for (int i = 0; i < m_lstDevices.Count; i++)
                        {
                            ccbDevices.Items.Add(m_lstDevices[i]);
                        }
                    }
                }
                catch(Exception e)
                {
                    Console.WriteLine("ListDevices : error {0}", e.Message);
                }
            }
        }

        public ListView ListEventResult
        {
            get { return listEventResult; }
        }

        public bool SearchEnabled
        {
            set { btEventSearch.Enabled = value; }
        }

        public EventSearchPanel()
        {
            InitializeComponent();
            InitializeDynamicComponent();
        }

        private void InitializeDynamicComponent()
        {
            List<BasicIntegerData> lstevents = ConstantLists.constEventTypeDataList;
            // The -1 entry goes first so it lands at check-box index 1, which the handlers and
            // GetEventSearchQuery treat as "All". Real event types start at index 2.
            ccbEvents.Items.Add(new BasicIntegerData { Value = -1, ValueString = DALBENOAppString.All });
            for (int i = 0; i < lstevents.Count; i++)
            {
                ccbEvents.Items.Add(lstevents[i]);
            }

            for (int i = 0; i < m_lstDevices.Count; i++)
            {
                ccbDevices.Items.Add(m_lstDevices[i]);
            }

            chID.Text = DALBENOAppString.Num;
            chTime.Text = DALBENOAppString.Time;
            chSite.Text = DALBENOAppString.Site;
            chEvent.Text = DALBENOAppString.Event;
            chDevice.Text = DALBENOAppString.Device;
            chStatus.Text = DALBENOAppString.Status;
            chCode.Text = DALBENOAppString.Manufacture + " "+DALBENOAppString.Code;
            chDetail.Text = DALBENOAppString.Detail;

            lblTime.Text = DALBENOAppString.Time + ":";
            lblDevice.Text = DALBENOAppString.Device + ":";
            lblEvent.Text = DALBENOAppString.Event + ":";
            btEventSearch.Text = DALBENOAppString.Search;

            this.tmSearchTimeout.Tick += new EventHandler(tmSearchTimeout_Tick);
        }

        private void btEventSearch_Click(object sender, EventArgs e)
        {
            // Old rows are cleared before subscribers run, so a new search never adds to a
            // previous result.
            listEventResult.Items.Clear();
            if (this.OnEventSearch != null)
            {
                this.OnEventSearch(this, e);
            }            
        }

        private void ccbDevices_Click(object sender, EventArgs e)
        {
        }

        private void ccbEvents_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            Console.WriteLine("ccbEvents_CheckBoxCheckedChanged....");
            // sender is the check-box item whose state changed, and its ComboBoxItem is the
            // underlying BasicIntegerData.
            CheckBoxComboBoxItem item = (CheckBoxComboBoxItem)sender;
            BasicIntegerData data = (BasicIntegerData)item.ComboBoxItem;

            // Checking "All" unchecks every specific type, and checking a specific type unchecks
            // "All". Unchecking does nothing. The Checked changes made here fire this handler
            // again only with Checked false, so they stop there.
            if (data.Value == -1 && item.Checked)
            {
                for (int i = 2; i < ccbEvents.CheckBoxItems.Count; i++)
                {
                    ccbEvents.CheckBoxItems[i].Checked = false;
                }
            }
            else if (data.Value != -1 && item.Checked)
            {
                ccbEvents.CheckBoxItems[1].Checked = false;
            }
        }

        private void ccbDevices_CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            Console.WriteLine("ccbDevices_CheckBoxCheckedChanged....");
            CheckBoxComboBoxItem item = (CheckBoxComboBoxItem)sender;
            ComboItem data = (ComboItem)item.ComboBoxItem;

            // Same exclusivity as the events combo, keyed on a ComboItem id of -1.
            if (data.id == -1 && item.Checked)
            {
                for (int i = 2; i < ccbDevices.CheckBoxItems.Count; i++)
                {
                    ccbDevices.CheckBoxItems[i].Checked = false;
                }
            }
            else if (data.id != -1 && item.Checked)
            {
                ccbDevices.CheckBoxItems[1].Checked = false;
            }
        }

        /// <summary>
        /// When "All" is checked, the device or event list in query is left untouched. Otherwise
        /// the ids of checked entries from index 2 on are added to the existing list, which is
        /// created if null. Example: with "All" unchecked and devices with ids 3 and 7 checked, 3
        /// then 7 are added.
        /// </summary>
        public void GetEventSearchQuery(ref ST_EVENTSEARCHQUERY query)
        {
            query.starttime = dtpStart.Value;
            query.endtime = dtpEnd.Value;

            if (!ccbDevices.CheckBoxItems[1].Checked)
            {
                if (query.devices == null)
                {
                    query.devices = new List<int>();
                }

                for (int i = 2; i < ccbDevices.CheckBoxItems.Count; i++)
                {
                    if (ccbDevices.CheckBoxItems[i].Checked)
                    {
                        ComboItem item = (ComboItem)ccbDevices.CheckBoxItems[i].ComboBoxItem;
                        Console.WriteLine("Devices id={0}, name={1}", item.id, item.name);
                        query.devices.Add(item.id);
                    }
                }
            }

            if (!ccbEvents.CheckBoxItems[1].Checked)
            {
                if (query.events == null)
                {
                    query.events = new List<int>();
                }

                for (int i = 2; i < ccbEvents.CheckBoxItems.Count; i++)
                {
                    if (ccbEvents.CheckBoxItems[i].Checked)
                    {
                        BasicIntegerData item = (BasicIntegerData)ccbEvents.CheckBoxItems[i].ComboBoxItem;
                        Console.WriteLine("Events id={0}, name={1}", item.Value, item.ValueString);
                        query.events.Add(item.Value);
                    }
                }
            }
        }

        public void InsertItem(ListViewItem item)
        {
            // The first result row cancels the pending timeout, so OnEventSearchTimeout fires only
            // when nothing arrives in time.
            StopSearchTimeout();

            // Always goes through Invoke, and item.Tag has to hold an ST_EVENTDATAEX for the cast
            // below. Snapshot plus memo gives "haveall", memo alone gives "havememo" and snapshot
            // alone gives "haveimage"; with neither, the key is not set.
            listEventResult.Invoke((Action)(() =>
            {
                listEventResult.Items.Add(item);

                ST_EVENTDATAEX eventdataex = (ST_EVENTDATAEX)item.Tag;
                if (eventdataex.eventdata.existsnapshot > 0 && eventdataex.eventdata.existmemo > 0)
                {
                    item.ImageKey = "haveall";
                }
                else if (eventdataex.eventdata.existmemo > 0)
                {
                    item.ImageKey = "havememo";
                }
                else if (eventdataex.eventdata.existsnapshot > 0)
                {
                    item.ImageKey = "haveimage";
                }                
            }));
        }

        public void ClearItems()
        {
            if (listEventResult.InvokeRequired)
            {
                listEventResult.Invoke((Action)(() =>
                {
                    listEventResult.Items.Clear();
                }));
            }
            else
            {
                listEventResult.Items.Clear();
            }
        }
        
        private void listEventResult_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (this.OnEventResultDblClick != null)
            {
                this.OnEventResultDblClick(sender, e);
            }
        }

        private void listEventResult_SizeChanged(object sender, EventArgs e)
        {
            // The fixed widths add up to 540, and with a 30 pixel margin the detail column takes
            // the rest. For example, a list 847 wide gives 847 - 570 = 277.
            chID.Width = 80;
            chTime.Width = 120;
            chSite.Width = 180;
            chEvent.Width = 60;
            chDevice.Width = 50;
            chCode.Width = 50;

            chDetail.Width = (listEventResult.Width - (chID.Width+chTime.Width+chSite.Width+chEvent.Width+chDevice.Width+chCode.Width+30));
        }

        private void tmSearchTimeout_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the timeout fire only once for each StartSearchTimeout call.
            tmSearchTimeout.Stop();
            
            if (this.OnEventSearchTimeout != null)
            {
                this.OnEventSearchTimeout(this, e);
            }
        }

        /// <summary>
        /// timeout is in milliseconds. Setting Enabled already starts the timer, and the Stop and
        /// Start that follow restart the countdown with the new interval, also on repeat calls.
        /// </summary>
        public void StartSearchTimeout(int timeout)
        {
            if (!tmSearchTimeout.Enabled)
            {
                tmSearchTimeout.Enabled = true;
            }

            tmSearchTimeout.Stop();
            tmSearchTimeout.Interval = timeout;
            tmSearchTimeout.Start();
        }

        public void StopSearchTimeout()
        {
            // Returns early when no timeout is pending, so calling it for every inserted row does
            // nothing after the first.
            if (tmSearchTimeout.Enabled == false)
            {
                return;
            }

            tmSearchTimeout.Stop();
            tmSearchTimeout.Enabled = false;
        }
    }

    // combobox content item
    public class ComboItem
    {
        public int id = 0;
        public string name = "";
        public bool state = false;

        public ComboItem(int id, string name, bool state = false)
        {
            this.id = id;
            this.name = name;
            this.state = state;
        }

        /// <summary>
        /// The combo shows each item by ToString, so name is the visible text.
        /// </summary>
        public override string ToString()
        {
            return this.name;
        }
        
    }
}
