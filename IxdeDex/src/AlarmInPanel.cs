/*
 * A user control for editing, device by device, which channels each alarm input links to, kept in
 * one shared list that is written whole to an encrypted file on Save. OnShow reads the device list
 * filtered by enabled = 1 into the list box and every stored link into m_lstAlarmInputItemList,
 * then selects the first device. Each selection change cancels the previous load and starts a task
 * that posts to the UI thread. There, the previously shown device's controls are written back into
 * the shared list, and one ucAlarmInLink per input of the new device is built. Save first stores
 * the shown device's controls the same way, then writes the list.
 */
using System;
using System.Windows.Forms;
using DorreBex;

namespace IxdeDex
{
    public partial class AlarmInPanel : UserControl
    {
        const string constSiteKey = "site";
        const string constInputKey = "Input";
        
        /// <summary>
        /// Links for all devices, not just the shown one. A read replaces it, and a failed read
        /// leaves it empty.
        /// </summary>
        ConfAlarmInLinkDataList m_lstAlarmInputItemList = new ConfAlarmInLinkDataList();
        /// <summary>
        /// Id of the device whose controls are on screen. It is 0 before the first load, and
        /// SaveControlValues(0) returns at once, so the first selection removes nothing.
        /// </summary>
        int m_nOldDeviceID = 0;

        /// <summary>
        /// The task and token source of the latest selection change. Each change replaces both.
        /// </summary>
        System.Threading.Tasks.Task m_StreamTask;
        private System.Threading.CancellationTokenSource m_CancelTokenSource;

        /// <summary>
        /// Constructor for AlarmInPanel form
        /// </summary>
        public AlarmInPanel()
        {
            InitializeComponent();
            LoadResources();
        }

        /// <summary>
        /// Load Resoources 
        /// </summary>
        void LoadResources()
        {
            lblDevice.Text = DorreBex.Resources.DALBENOAppString.Device;
            btUpdate.Text = DorreBex.Resources.DALBENOAppString.Save;
        }

        /// <summary>
        /// Function to be called when form show
        /// </summary>
        public void OnShow()
        {
            // The loading task invokes on this panel's window; a page not shown yet has none, and
            // Mono then runs the call on the task's own thread.
            if (IsHandleCreated == false) CreateHandle();
            ReadDatabase();
        }

        private void btUpdate_Click(object sender, EventArgs e)
        {
            // Passing -1 makes SaveControlValues take the device id from lblDeviceValue.Tag, so
            // unsaved edits on screen reach the list before it is written.
            SaveControlValues(-1);

            if (UpdateXmlDatabase() == true)
            {
                TelveTia.Common.DisplayMessageBox(this, TelveTia.Common.dalbenoMessageBoxType.Information, DorreBex.Resources.DALBENOAppString.MsgUpdateSuccess, DorreBex.Resources.DALBENOAppString.Information, "");
            }
            else
            {
                TelveTia.Common.DisplayMessageBox(this, TelveTia.Common.dalbenoMessageBoxType.Error, string.Format(DorreBex.Resources.DALBENOAppString.MsgErrorHappenWithArgument, DorreBex.Resources.DALBENOAppString.MsgUpdatingData.ToLower()), DorreBex.Resources.DALBENOAppString.Error, "");
            }
        }
        
        private void ReadDatabase()
        {
            ReadXmlDatabase();
        }
        void ReadXmlDatabase()
        {
            lstDevice.Items.Clear();
            // Cleared first so a reload starts fresh. If the alarm file cannot be read, the list
            // stays empty, and a later Save writes only the entries rebuilt from the controls.
            m_lstAlarmInputItemList.Clear();

            ConfDeviceSetup conf = new ConfDeviceSetup();
            if (conf.ReadDeviceInfoFromEncFile(null) == true)
            {
                ConfDeviceInfoDataList lstDev = conf.GetDeviceInfoList("enabled", "1");
                for(int i = 0; i < lstDev.Count; i++)
                {
                    lstDevice.Items.Add(lstDev[i]);
                }
            }
            
            ConfAlarmInSetup confAlarmInSetup = new ConfAlarmInSetup();
            if (confAlarmInSetup.ReadFromEncFile(null) == true)
            {
                m_lstAlarmInputItemList = confAlarmInSetup.GetAlarmInLinkDataList();
            }
            // Setting the index raises SelectedIndexChanged, which starts loading the first
            // device's inputs.
            if (lstDevice.Items.Count > 0)
                lstDevice.SelectedIndex = 0;
         }

        bool UpdateXmlDatabase()
        {
            ConfAlarmInSetup conf = new ConfAlarmInSetup();
            return conf.SaveToEncryptFileWithRecordList(m_lstAlarmInputItemList, null);
        }
        /// <summary>
        /// Linear search for the first entry with this device id and input index. A null return
        /// makes the loader set all three link slots to -1.
        /// </summary>
        ConfAlarmInLinkData FindAlarmInputItem(int deviceid, int alarminputindex)
        {
            for(int i = 0; i < m_lstAlarmInputItemList.Count; i ++)
            {
                if(m_lstAlarmInputItemList[i].deviceid == deviceid && m_lstAlarmInputItemList[i].alarmid == alarminputindex)
                {
                    return m_lstAlarmInputItemList[i];
                }
            }
            return null;
        }

        private void lstDevice_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(m_CancelTokenSource != null && m_StreamTask != null) //this is not first loop
            {
                m_CancelTokenSource.Cancel();

                // The task only posts its work to this thread, so waiting here for it to end,
                // scheduled or not yet, cannot block it; the posted work of a cancelled task does nothing.
                while (!m_StreamTask.IsCompleted)
                {
                    System.Threading.Thread.Sleep(10);
                }

                // Disposed only once the task has completed, so the posted work never reads a
                // disposed source.
                m_CancelTokenSource.Dispose();
                m_StreamTask.Dispose();
            }
            m_CancelTokenSource = new System.Threading.CancellationTokenSource();
            System.Threading.CancellationToken ct = m_CancelTokenSource.Token;

            // The token is passed both as the task's state object and as its cancellation token. A
            // task cancelled before it starts therefore never runs.
            m_StreamTask = new System.Threading.Tasks.Task(OnAsyncDeviceListSelectedIndexChanged, ct);
            m_StreamTask.Start();
        }

        private void OnAsyncDeviceListSelectedIndexChanged(object param)
        {
            System.Threading.CancellationToken ct = (System.Threading.CancellationToken)param;
            // All control work is posted back to the UI thread, without waiting for it there. The
            // task itself only carries the cancellation token, which is checked before the work and between inputs.
            this.BeginInvoke((Action)(() =>
            {
                // This uses m_nOldDeviceID rather than the Tag, so the first load (id 0) removes
                // nothing.
                SaveControlValues(m_nOldDeviceID);
                ConfDeviceInfoData destDev = (ConfDeviceInfoData)lstDevice.SelectedItem;
                // A newer selection, or none while the list is refilled, leaves the controls as they are.
                if (ct.IsCancellationRequested || destDev == null) return;
                // The Tag keeps the id for SaveControlValues(-1) on Save.
                lblDeviceValue.Tag = destDev.id;
                lblDeviceValue.Text = destDev.ToString();
                lblDeviceValue.Refresh();
                flAlarmInLink.Controls.Clear();
                flAlarmInLink.Refresh();

                // A device without inputs gets no link controls, so the next save of this device
                // drops all its entries.
                if (destDev.inputs == 0)
                {
                    lblMessage.Text = DorreBex.Resources.DALBENOAppString.MsgAlertNoInput;
                    lblMessage.Visible = true;
                }
                else
                {
                    // The whole loop runs on the UI thread without returning to the message loop.
                    // Refresh and Update force repaints, and the list is disabled while the
                    // controls are built.
                    lstDevice.Enabled = false;
                    lblMessage.Text = DorreBex.Resources.DALBENOAppString.MsgWaitLoadData;
                    lblMessage.Visible = true;
                    lblMessage.Refresh();
                    
                    for (int i = 0; i < destDev.inputs; i++)
                    {
                        if(ct.IsCancellationRequested == true)
                        {
                            break;
                        }
                        ucAlarmInLink ucAlarmInLink = new ucAlarmInLink();
                        ucAlarmInLink.EnabledChannels = destDev.GetEnabledChannelArray();
                        ucAlarmInLink.Index = i;
                        ucAlarmInLink.Visible = true;
                        flAlarmInLink.Controls.Add(ucAlarmInLink);

                        ConfAlarmInLinkData data = FindAlarmInputItem(destDev.id, i);
                        // Each input has three link slots. Stored values are shown as-is, and -1
                        // marks an empty slot.
                        for(int j = 0; j < 3; j++)
                        {
                            if (data == null)
                            {
                                ucAlarmInLink.SetChannels(j, -1);
                            }
                            else
                            {
                                ucAlarmInLink.SetChannels(j, data.link[j]);
                            }
                        }
                        flAlarmInLink.Update();
                    }

                    lblMessage.Visible = false;
                    lblMessage.Refresh();

                    lstDevice.Enabled = true;
                }
                // Remembered so that the next selection change saves this device's controls.
                m_nOldDeviceID = destDev.id;
            }));
        }
        /// <summary>
        /// Rebuilds the entries of one device from the controls: all of its entries are removed
        /// first, then one is added per input that has a link. An id of 0 means nothing is shown
        /// yet. A negative id reads the Tag, falling back to 0 when the Tag is null.
        /// </summary>
        void SaveControlValues(int deviceid = -1)
        {
            if (deviceid == 0) return;
            int devid = deviceid;
            if (devid < 0) devid = (int)(lblDeviceValue.Tag ?? 0);
            // The index advances only when nothing is removed, so the entry shifted into position
            // i is also checked.
            for (int i=0; i < m_lstAlarmInputItemList.Count; )
            {
                if(m_lstAlarmInputItemList[i].deviceid == devid)
                {
                    m_lstAlarmInputItemList.RemoveAt(i);
                }
                else i++;
            }

            for (int i = 0; i <flAlarmInLink.Controls.Count; i++)
            {
                ConfAlarmInLinkData data = new ConfAlarmInLinkData();
                ucAlarmInLink ucAlarmInLink = (ucAlarmInLink)flAlarmInLink.Controls[i];
                int ch = 0;
                // Non-negative channels are packed to the front. For example, slots (-1, 4, 7)
                // give link[0]=4 and link[1]=7, and link[2] keeps the value a new
                // ConfAlarmInLinkData has.
                for (int j = 0; j < 3; j++)
                {
                    if (ucAlarmInLink.GetChannels(j) >= 0)
                        data.link[ch++] = ucAlarmInLink.GetChannels(j);
                }
                // Save alarm inputs with at least one linked channel only
                if (data.link[0] >= 0)
                {
                    data.deviceid = devid;
                    data.alarmid = ucAlarmInLink.Index;
                    m_lstAlarmInputItemList.Add(data);
                }
            }
        }

    }
}
