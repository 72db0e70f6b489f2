using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;

namespace PriviNor
{
    /// <summary>
    /// Detail of one event: its fields, its snapshot and its memo history from the server, an
    /// acknowledge text or memo to save, and the quick playback of its clip. Closing it takes it off
    /// the main form's list of open detail forms.
    /// </summary>
    public class EventDetailForm : Form
    {
        private MainForm m_frmMain;
        private ST_EVENTDATAEX m_eventdataex;
        private Label lblEvent = new Label();
        private PictureBox pbSnapshot = new PictureBox();
        private GroupBox gbHistory = new GroupBox();
        private ListBox lstHistory = new ListBox();
        private GroupBox gbAcknowlage = new GroupBox();
        private ComboBox cbMemo = new ComboBox();
        private Button btSave = new Button();
        private FlowLayoutPanel flButtons = new FlowLayoutPanel();
        private Button btClose = new Button();
        private Button btPlayback = new Button();

        public EventDetailForm(MainForm main)
        {
            m_frmMain = main;
            Text = DALBENOAppString.Detail;
            Size = new Size(480, 600);
            lblEvent.Dock = DockStyle.Top;
            lblEvent.Height = 90;
            pbSnapshot.Dock = DockStyle.Fill;
            pbSnapshot.SizeMode = PictureBoxSizeMode.Zoom;
            gbHistory.Text = DALBENOAppString.History;
            gbHistory.Dock = DockStyle.Bottom;
            gbHistory.Height = 130;
            lstHistory.Dock = DockStyle.Fill;
            gbHistory.Controls.Add(lstHistory);
            // The acknowledge texts of ConfAcknowlage are offered; any other memo may be typed.
            gbAcknowlage.Text = DALBENOAppString.Acknowlage;
            gbAcknowlage.Dock = DockStyle.Bottom;
            gbAcknowlage.Height = 50;
            cbMemo.Dock = DockStyle.Fill;
            List<string> lstContents = new List<string>();
            DorreBex.Configs.ConfAcknowlage.Load(ref lstContents);
            cbMemo.Items.AddRange(lstContents.ToArray());
            btSave.Text = DALBENOAppString.Save;
            btSave.Dock = DockStyle.Right;
            btSave.Click += btSave_Click;
            gbAcknowlage.Controls.Add(cbMemo);
            gbAcknowlage.Controls.Add(btSave);
            flButtons.Dock = DockStyle.Bottom;
            flButtons.Height = 32;
            flButtons.FlowDirection = FlowDirection.RightToLeft;
            btClose.Text = DALBENOAppString.Close;
            btClose.Click += (s, e) => Close();
            btPlayback.Text = DALBENOAppString.Playback;
            btPlayback.Click += btPlayback_Click;
            flButtons.Controls.Add(btClose);
            flButtons.Controls.Add(btPlayback);
            Controls.Add(pbSnapshot);
            Controls.Add(lblEvent);
            Controls.Add(gbAcknowlage);
            Controls.Add(gbHistory);
            Controls.Add(flButtons);
            FormClosed += (s, e) => m_frmMain.OnClosingEventDetailForm(this);
        }

        public int EventID { get { return m_eventdataex.eventdata.id; } }

        // Set from the server's reply thread.
        public Image Snapshot
        {
            get { return pbSnapshot.Image; }
            set { pbSnapshot.BeginInvoke((Action)(() => pbSnapshot.Image = value)); }
        }

        public void ShowEx(MainForm owner, ST_EVENTDATAEX eventdataex)
        {
            m_eventdataex = eventdataex;
            ST_EVENTDATA data = eventdataex.eventdata;
            int index = data.channel >= 0 ? data.channel : data.ioindex;
            string item = index >= 0 ? string.Format("{0} ({1})", eventdataex.itemname, index + 1) : eventdataex.itemname;
            lblEvent.Text = string.Format(Constants.strEventMessageTemplate, eventdataex.eventtypestring, eventdataex.eventactionstring,
                eventdataex.sitename, item, eventdataex.eventtimestring) + "\n" + eventdataex.descriptionstring;
            // Only an event of a recorded camera has a clip to play.
            btPlayback.Enabled = data.recchannel >= 0;
            Show(owner);
            // The replies come back through MainForm: Snapshot and AddHistoryDescription.
            LibClientSDK.CSDK_CommandGetEventSnapshot(m_frmMain.ClientHandle, data.id, (int)ENUM_SNAPSHOTSIZE.SNAPSHOTSIZE_ORIGINAL);
            LibClientSDK.CSDK_CommandGetEventMemoHistory(m_frmMain.ClientHandle, data.id);
        }

        // A history request answers every memo of the event again: one already listed is kept once.
        public void AddHistoryDescription(int memoid, string loginname, string savetime, string memo)
        {
            lstHistory.BeginInvoke((Action)(() =>
            {
                if (!lstHistory.Items.Cast<HistoryListItem>().Any(i => i.id == memoid))
                    lstHistory.Items.Add(new HistoryListItem(memoid, loginname, savetime, memo));
            }));
        }

        private void btSave_Click(object sender, EventArgs e)
        {
            if (cbMemo.Text.Length == 0)
                return;
            // The server answers the save before the history asked for next, which then holds the new memo.
            if (LibClientSDK.CSDK_CommandSaveEventMemoW(m_frmMain.ClientHandle, 0, EventID, m_frmMain.LoginInformation.loginid, cbMemo.Text))
                LibClientSDK.CSDK_CommandGetEventMemoHistory(m_frmMain.ClientHandle, EventID);
            cbMemo.Text = "";
        }

        /// <summary>
        /// Starts QuickPlaybackPlayer on the clip of the event's recording camera from the event's
        /// time; spaces in values go as %20, empty snapshot and AVI folders leave its own.
        /// </summary>
        private void btPlayback_Click(object sender, EventArgs e)
        {
            ST_EVENTDATA data = m_eventdataex.eventdata;
            ST_DEVICELOGININFOEX infoex;
            m_frmMain.GetDeviceInfoByID(data.recdeviceid, out infoex);
            ST_DEVICELOGININFO device = infoex.deviceinfo;
            Func<string, string> arg = s => s.Replace(" ", "%20");
            SYSTEMTIME t = data.eventtime;
            string args = string.Format(Constants.strQuickPlaybackPlayerArgumentTemplate, arg(device.address), arg(device.name),
                device.port, device.portex[0], arg(device.username), arg(device.password), device.devicetype,
                data.recchannel, m_frmMain.Handle, data.id, t.wYear, t.wMonth, t.wDay, t.wHour, t.wMinute, t.wSecond, t.wMilliseconds,
                device.protocoltype, "", "");
            if (!Utils.StartProcess(Utils.BaseDirectory + "\\bin\\" + Constants.strQuickPlaybackPlayerExe, args))
            {
                TelveTia.Common.DisplayMessageBox(this, (int)TelveTia.ENUM_MESSAGEBOXTYPE.ERROR, string.Format(DALBENOAppString.MsgNotFoundFile, Constants.strQuickPlaybackPlayerExe), DALBENOAppString.Error, "");
            }
        }
    }
}
