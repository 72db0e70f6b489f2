/*
 * Shows a borderless, topmost pop-up that describes one event. ShowEx stores the owner form and
 * the event record, then DisplayEventMessage fills the label and picks an icon from ImageList by
 * event type. Clicking the form, its panel, its label or its picture closes it. The FormClosed
 * handler then calls back into the owner on the owner's thread so the owner can drop this pop-up.
 */
namespace PriviNor
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DorreBex;
    using DorreBex.Data;
    using DorreBex.Resources;

    public partial class EventMessageForm : Form
    {
        /// <summary>
        /// Set by ShowEx and cast to MainForm when the form closes, so the owner passed to ShowEx
        /// has to be a MainForm.
        /// </summary>
        Form m_owner;
        ST_EVENTDATAEX m_eventdataex;

        public System.Windows.Forms.ImageList ImageList { get; set; }

        public EventMessageForm()
        {
            InitializeComponent();

            // base click event
            base.Click += this.EventMessageForm_Click;
            // The panel fills the form, so its clicks and the label's clicks go to the same close
            // handler. Without this, only clicks on bare form area would close the pop-up.
            pnEventMessageBack.Click += this.EventMessageForm_Click;
            lblEventMessage.Click += EventMessageForm_Click;

            this.Update();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        public void DisplayEventMessage()
        {
            // Chooses the number to show: channel when it is 0 or more, else ioindex, else -1. The
            // +1 below makes it one-based, so channel 0 shows as 1 and an event with neither shows
            // as 0.
            int ch = -1;
            if (m_eventdataex.eventdata.channel >= 0)
            {
                ch = m_eventdataex.eventdata.channel;
            }
            else if (m_eventdataex.eventdata.ioindex >= 0)
            {
                ch = m_eventdataex.eventdata.ioindex;
            }

            string eventmessage = string.Format(Constants.strEventMessageTemplate, m_eventdataex.eventtypestring, m_eventdataex.eventactionstring, m_eventdataex.sitename, ch + 1, m_eventdataex.eventtimestring);
            this.lblEventMessage.Text = eventmessage;

            // The icon comes from ImageList, which has to be set before ShowEx. Alarm-out,
            // other-alarm and unknown types leave the picture unchanged.
            switch (m_eventdataex.eventdata.eventtype)
            {
                case Constants.EVENTTYPE_ALARMIN:
                    pbVideo.Image = Constants.GetImageByKey(ImageList, "event_alarminput");
                    break;
                case Constants.EVENTTYPE_VIDEOLOCK:
                    pbVideo.Image = Constants.GetImageByKey(ImageList, "event_cameramask");
                    break;
                case Constants.EVENTTYPE_VIDEOLOSS:
                    pbVideo.Image = Constants.GetImageByKey(ImageList, "event_videoloss");
                    break;
                case Constants.EVENTTYPE_DISKERR:
                    pbVideo.Image = Constants.GetImageByKey(ImageList, "event_diskerror");
                    break;
                case (int)ENUM_EVENTTYPE.EVENTTYPE_ALARMOUT:
                case (int)ENUM_EVENTTYPE.EVENTTYPE_ALARMETC:
                    // Do nothing
                    break;
                case (int)ENUM_EVENTTYPE.EVENTTYPE_DISCONNECTED:
                    pbVideo.Image = Constants.GetImageByKey(ImageList, "event_disconnect");
                    break;
                default:
                    break;
            }
        }

        private void EventMessageForm_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void EventMessageForm_FormClosing(object sender, FormClosingEventArgs e)
        {

        }

        public void ShowEx(int nMonitorIndex, Form main, ST_EVENTDATAEX eventdataex)
        {
            // The form is shown before the data is stored, so the label keeps its designer text
            // until DisplayEventMessage runs below.
            base.Show();
            base.TopMost = true;

            m_owner = main;
            m_eventdataex = eventdataex;

            DisplayEventMessage();
        }

        private void pnEventMessageBack_Paint(object sender, PaintEventArgs e)
        {

        }

        public ST_EVENTDATAEX GetEventDataEx()
        {
            return m_eventdataex;
        }

        private void EventMessageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            MainForm main = (MainForm)m_owner;
            // Invoke runs the notification on the owner's thread and blocks until it returns.
            main.Invoke((Action)(() =>
            {
                main.OnEventMessageClosing(this);
            }));
        }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
