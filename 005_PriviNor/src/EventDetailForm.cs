using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;

namespace PriviNor
{
    /// <summary>
    /// Detail of one event: its text, its snapshot and its memo history. Closing it takes it off
    /// the main form's list of open detail forms.
    /// </summary>
    public class EventDetailForm : Form
    {
        private MainForm m_frmMain;
        private ST_EVENTDATAEX m_eventdataex;
        private Label lblEvent = new Label();
        private PictureBox pbSnapshot = new PictureBox();
        private ListBox lstHistory = new ListBox();

        public EventDetailForm(MainForm main)
        {
            m_frmMain = main;
            Text = DorreBex.Resources.DALBENOAppString.Detail;
            Size = new Size(480, 480);
            lblEvent.Dock = DockStyle.Top;
            lblEvent.Height = 80;
            pbSnapshot.Dock = DockStyle.Fill;
            pbSnapshot.SizeMode = PictureBoxSizeMode.Zoom;
            lstHistory.Dock = DockStyle.Bottom;
            Controls.Add(pbSnapshot);
            Controls.Add(lstHistory);
            Controls.Add(lblEvent);
            FormClosed += (s, e) => m_frmMain.OnClosingEventDetailForm(this);
        }

        public int EventID { get { return m_eventdataex.eventdata.id; } }

        public Image Snapshot { get { return pbSnapshot.Image; } set { pbSnapshot.Image = value; } }

        public void ShowEx(MainForm owner, ST_EVENTDATAEX eventdataex)
        {
            m_eventdataex = eventdataex;
            lblEvent.Text = string.Format(Constants.strEventMessageTemplate, eventdataex.eventtypestring, eventdataex.eventactionstring,
                eventdataex.sitename, eventdataex.eventdata.channel + 1, eventdataex.eventtimestring) + "\n" + eventdataex.eventdata.description;
            Show(owner);
        }

        public void AddHistoryDescription(int memoid, string loginname, string savetime, string memo)
        {
            lstHistory.Items.Add(string.Format("{0} {1} : {2}", savetime, loginname, memo));
        }
    }
}
