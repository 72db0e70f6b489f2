/*
 * Shows a device clock next to the local clock and lets the user ask for synchronization. Setting
 * DeviceTime stores one reading together with the tick count at that moment. A 500 ms timer,
 * enabled on Load, then advances that reading by the ticks elapsed since, so the device clock
 * keeps running without new queries. The button sets a pending status and raises
 * SynchronizeTimeButtonClick, and SetStatus colours the device-time box to show the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DorreBex;
using Resources = DorreBex.Resources;

namespace PriviNor
{
    public partial class SynchTimeForm : Form
    {
        public int DeviceID { get; set; }
        public string DeviceName { get; set; }
        public DateTime DeviceTime
        {
            set{
                m_dtDeviceTime = value;
                m_nStartTickCount = Environment.TickCount;
                m_bDeviceTimeSet = true;
                // A new reading resets the status to -1, which shows as green.
                this.SetStatus(-1);
            }
        }
        DateTime m_dtDeviceTime;
        int m_nStartTickCount;
        bool m_bDeviceTimeSet;

        public SynchTimeForm()
        {
            InitializeComponent();

            lblDeviceTime.Text = Resources.DALBENOAppString.DeviceTime;
            lblSystemTime.Text = Resources.DALBENOAppString.SystemTime;
            btSynchTime.Text = Resources.DALBENOAppString.Synchronize;
        }


        /// <summary>
        /// Status 0 (pink) is set before the event fires, so a handler can then report its outcome
        /// through SetStatus.
        /// </summary>
        private void btSynchTime_Click(object sender, EventArgs e)
        {
            this.SetStatus(0);
            if (this.SynchronizeTimeButtonClick != null)
            {
                this.SynchronizeTimeButtonClick(this, e);
            }
        }

        private void tmDeviceTimer_Tick(object sender, EventArgs e)
        {
            // Stays false until DeviceTime is set, so only system time is shown.
            if (m_bDeviceTimeSet)
            {
                //고유 시간 변화치 계산
                int unit;
                DateTime dt;
                // For example, a reading set at tick 10000 and a tick at 12500 add 2500 ms to the
                // stored time.
                unit = Environment.TickCount - m_nStartTickCount;
                dt = m_dtDeviceTime.AddMilliseconds(unit);
                this.txtDeviceTime.Text = dt.ToString();
            }

            this.txtSystemTime.Text = DateTime.Now.ToString();
        }
        private void SynchTimeForm_Load(object sender, EventArgs e)
        {
            this.Text = DeviceName;
            this.tmDeviceTimer.Enabled = true;
        }


        public event EventHandler SynchronizeTimeButtonClick;

        /// <summary>
        /// A value above 0 gives red, 0 gives pink and a negative value gives green. Invoke runs
        /// the change on the box's UI thread.
        /// </summary>
        public void SetStatus(int error)
        {
            this.txtDeviceTime.Invoke(new Action(()=>{
                this.txtDeviceTime.BackColor = (error > 0) ? Color.Red : (error == 0) ? Color.Pink : Color.Green;
            }));
        }


    }
}
