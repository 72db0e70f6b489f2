/*
 * Shows incoming events as a stack of alert rows in a top-most tool window and keeps the matching
 * event records in a list beside the rows. DisplayEventMessage builds a PanelEventAlert per event,
 * tags it with the event id, adds it to the bottom-up flow panel and records the event. A
 * double-click on a row reports the record through OnRemoveItem, and DeleteAlertMessage removes
 * both row and record and hides the form once nothing is left. The flow panel grows by one row
 * height per alert until MaximumDisplay rows, then keeps that height and scrolls; the public
 * methods return the window height so the caller can place the window.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;

namespace PriviNor
{
    public partial class EventAlertForm : Form
    {
        public delegate void OnRemoveItemHandler(ST_EVENTDATAEX eventdataex);

        public event OnRemoveItemHandler OnRemoveItem;

        /// <summary>
        /// Event records in the order they were shown, looked up by the event id held in each
        /// panel's Tag.
        /// </summary>
        private List<ST_EVENTDATAEX> m_lstAlertEvent = new List<ST_EVENTDATAEX>();

        /// <summary>
        /// Height of the title bar and borders, measured in Load; every returned total adds it to
        /// the flow panel height.
        /// </summary>
        private int m_nExtraHeight;

        /// <summary>
        /// Number of rows the window grows to before further alerts scroll instead.
        /// </summary>
        public int MaximumDisplay { get; set; }

        /// <summary>
        /// Colours applied to each new panel; they stay system defaults until ApplySkin runs.
        /// </summary>
        private Color m_clrForeColor = SystemColors.ControlText;

        private Color m_clrBackColor = SystemColors.Control;

        public ImageList EventImageList { get; set; }

        public EventAlertForm()
        {
            InitializeComponent();

            this.Text = DALBENOAppString.EventAlert;
            // Mono's scrolling panel keeps the scroll area of its tallest content, and the bottom-up
            // flow then puts the rows below a list that shrank: each new height lays them out afresh.
            fwLayout.SizeChanged += (s, e) => { fwLayout.AutoScroll = false; fwLayout.AutoScroll = true; };
        }

        private void EventAlertForm_Load(object sender, EventArgs e)
        {
            // For example, a 70 pixel tall window with a 46 pixel client area gives an extra
            // height of 24.
            m_nExtraHeight = this.Height - this.ClientRectangle.Height;

            fwLayout.Location = new Point(0, 0);

            fwLayout.Size = new Size(this.ClientRectangle.Width, Constants.constMessageFormDefHeight);

            this.Height = m_nExtraHeight + fwLayout.Height;
        }

        public void ApplySkin(SkinData sk)
        {
            m_clrBackColor = sk.EventAlertBackColor;
            m_clrForeColor = sk.EventAlertForeColor;

            // Recolours the panels already shown; later panels pick up the stored colours in
            // DisplayEventMessage.
            this.BackColor = this.fwLayout.BackColor = this.m_clrBackColor;

            for (int i = 0; i < this.fwLayout.Controls.Count; i++)
            {
                Control cc = this.fwLayout.Controls[i];

                cc.BackColor = this.m_clrBackColor;
                cc.ForeColor = this.m_clrForeColor;
            }
        }

        public int DisplayEventMessage(int nMonitorIndex, ST_EVENTDATAEX eventdataex)
        {
            PanelEventAlert panel = new PanelEventAlert();

            // Uses the channel, else the I/O index, else -1; the message shows it plus one, so
            // channel 0 reads as 1 and an event with neither reads as 0.
            int channel = -1;
            if (eventdataex.eventdata.channel >= 0)
            {
                channel = eventdataex.eventdata.channel;
            }
            else if (eventdataex.eventdata.ioindex >= 0)
            {
                channel = eventdataex.eventdata.ioindex;
            }

            string strMessage = string.Format(Constants.strEventMessageTemplate,
                eventdataex.eventtypestring,
                eventdataex.eventactionstring,
                eventdataex.sitename,
                (channel + 1),
                eventdataex.eventtimestring);

            panel.AlertMessage = strMessage;

            // Event types not listed here leave the panel without an image.
            switch (eventdataex.eventdata.eventtype)
            {
                case Constants.EVENTTYPE_ALARMIN: // Alarm input
                    panel.AlertImage = Constants.GetImageByKey(EventImageList, "event_alarminput");
                    break;
                case Constants.EVENTTYPE_VIDEOLOCK: // Camera masked
                    panel.AlertImage = Constants.GetImageByKey(EventImageList, "event_cameramask");
                    break;
                case Constants.EVENTTYPE_VIDEOLOSS: //VideoLoss
                case (int)ENUM_EVENTTYPE.EVENTTYPE_IPCOFFLINE:
                    panel.AlertImage = Constants.GetImageByKey(EventImageList, "event_videoloss");
                    break;
                case Constants.EVENTTYPE_DISKERR: // DiskError
                case (int)ENUM_EVENTTYPE.EVENTTYPE_DISKFULL:
                case (int)ENUM_EVENTTYPE.EVENTTYPE_NODISK:
                    panel.AlertImage = Constants.GetImageByKey(EventImageList, "event_diskerror");
                    break;
                case (int)ENUM_EVENTTYPE.EVENTTYPE_DISCONNECTED: // Camera disconnected
                    panel.AlertImage = Constants.GetImageByKey(EventImageList, "event_disconnect");
                    break;
            }

            // The id in Tag is what the delete, find and snapshot methods match on, and they cast
            // it back to int.
            panel.Tag = eventdataex.eventdata.id;

            panel.BackColor = m_clrBackColor;
            panel.ForeColor = m_clrForeColor;

            // Showing the form and adding the panel go through Invoke so they run on the form's
            // thread even when events arrive from elsewhere.
            this.Invoke(new Action(() =>
            {
                TopMost = true;

                base.Show();
            }));

            fwLayout.Invoke(new Action(() =>
            {
                fwLayout.Controls.Add(panel);

                // With MaximumDisplay 4, the first four alerts set the height to 1 to 4 rows; a
                // fifth keeps it at 4 rows and scrolls.
                if (fwLayout.Controls.Count <= MaximumDisplay)
                {
                    fwLayout.Height = fwLayout.Controls.Count * Constants.constMessageFormDefHeight;
                }
            }));

            m_lstAlertEvent.Add(eventdataex);

            return fwLayout.Height + m_nExtraHeight;
        }

        /// <summary>
        /// Recomputes the flow panel height from the row count, capped at MaximumDisplay rows, and
        /// returns it with the frame height.
        /// </summary>
        public int GetTotalHeight()
        {
            if (fwLayout.Controls.Count <= MaximumDisplay)
            {
                fwLayout.Height = fwLayout.Controls.Count * Constants.constMessageFormDefHeight;
            }
            else
            {
                fwLayout.Height = this.MaximumDisplay * Constants.constMessageFormDefHeight;
            }

            return fwLayout.Height + m_nExtraHeight;
        }
        /// <summary>
        /// Only reports the record for the clicked row; it does not remove the panel or the record,
        /// and raises nothing when the id is not in the list.
        /// </summary>
        public void OnDblClickPanel(object sender)
        {
            PanelEventAlert panel = (PanelEventAlert)sender;
            int tag = (int)panel.Tag;
            ST_EVENTDATAEX eventdataex = new ST_EVENTDATAEX();

            if (FindEventDataByID(tag, out eventdataex) == true && OnRemoveItem != null)
            {
                OnRemoveItem(eventdataex);
            }
        }

        public int DeleteAlertMessage(ST_EVENTDATAEX eventdataex)
        {
            bool bFound = false;

            // Removes only the first panel whose Tag matches; the record is removed only when such
            // a panel is found, otherwise -1 is returned with nothing changed.
            for (int i = 0; i < this.fwLayout.Controls.Count; i++)
            {
                var panel = (PanelEventAlert)fwLayout.Controls[i];
                if ((int)panel.Tag == eventdataex.eventdata.id)
                {
                    fwLayout.SuspendLayout();
                    fwLayout.Controls.Remove((Control)panel);
                    fwLayout.ResumeLayout();

                    m_lstAlertEvent.Remove(eventdataex);
                    bFound = true;
                    break;
                }
            }

            if (bFound == false)
                return -1;

            // Above MaximumDisplay rows the height stays at the cap, so removing one of many rows
            // does not shrink the window.
            if (fwLayout.Controls.Count <= MaximumDisplay)
            {
                fwLayout.Height = fwLayout.Controls.Count * Constants.constMessageFormDefHeight;
            }

            // Hiding the empty form lets the next DisplayEventMessage show it again.
            if (fwLayout.Controls.Count == 0)
            {
                this.Hide();
            }

            return fwLayout.Height + m_nExtraHeight;
        }

        /// <summary>
        /// Hooking on add and unhooking on remove gives each panel in the layout one double-click
        /// handler; the casts assume the layout holds only PanelEventAlert controls.
        /// </summary>
        private void fwLayout_ControlAdded(object sender, ControlEventArgs e)
        {
            PanelEventAlert panel = (PanelEventAlert)e.Control;
            panel.OnDblClickPanel += OnDblClickPanel;
        }

        private void fwLayout_ControlRemoved(object sender, ControlEventArgs e)
        {
            PanelEventAlert panel = (PanelEventAlert)e.Control;
            panel.OnDblClickPanel -= OnDblClickPanel;
        }

        /// <summary>
        /// Returns the first record with the id, and removes it from the list when delete is true;
        /// when none matches, the out value is a new default record.
        /// </summary>
        public bool FindEventDataByID(int eventid, out ST_EVENTDATAEX eventdataex, bool delete = false)
        {
            for (int i = 0; i < m_lstAlertEvent.Count(); i++)
            {
                if (m_lstAlertEvent[i].eventdata.id == eventid)
                {
                    eventdataex = m_lstAlertEvent[i];
                    if (delete)
                    {
                        m_lstAlertEvent.Remove(eventdataex);
                    }
                    return true;
                }
            }

            eventdataex = new ST_EVENTDATAEX();
            return false;
        }

        public bool ExistAlertMessageByDevice(int deviceid)
        {
            for (int i = 0; i < m_lstAlertEvent.Count(); i++)
            {
                if (m_lstAlertEvent[i].eventdata.deviceid == deviceid)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Appends matches to the given list without clearing it, so the returned count includes
        /// entries the caller already had.
        /// </summary>
        public int GetAlertMessageByDevice(int deviceid, ref List<ST_EVENTDATAEX> list)
        {
            for (int i = 0; i < m_lstAlertEvent.Count(); i++)
            {
                if (m_lstAlertEvent[i].eventdata.deviceid == deviceid)
                {
                    list.Add(m_lstAlertEvent[i]);
                }
            }

            return list.Count();
        }

        public int GetAlertMessageByChannel(int deviceid, int channel, ref List<ST_EVENTDATAEX> list)
        {
            for (int i = 0; i < m_lstAlertEvent.Count(); i++)
            {
                if (m_lstAlertEvent[i].eventdata.deviceid == deviceid)
                {
                    list.Add(m_lstAlertEvent[i]);
                }
            }

            return list.Count();
        }

        /// <summary>
        /// Replaces the icon of the first row with this event id by the snapshot; nothing changes
        /// when no row matches.
        /// </summary>
        public void SetImageByEventID(int eventid, Image snapshot)
        {
            for (int i = 0; i < fwLayout.Controls.Count; i++)
            {
                var panel = (PanelEventAlert)fwLayout.Controls[i];
                if ((int)panel.Tag == eventid)
                {
                    panel.AlertImage = snapshot;
                    break;
                }
            }
        }
    }
}
