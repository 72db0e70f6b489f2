/*
 * Lists the server's devices from the encrypted device file and keeps edits only in memory until
 * they are saved. Each list row carries its ConfDeviceInfoData in Tag, and MakeSetup rebuilds a
 * setup from those rows for saving or exporting. New and Edit open RegisterForm modally, and
 * RegisterForm reports back through OnClosingRegisterForm, while OnReceiveShareData passes LAN
 * scan results into the open dialog. m_bChanged records unsaved edits, and CanLeasveThisPage
 * consults it before another page is shown.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DorreBex;
using DorreBex.Resources;
using TelveTia;

namespace IxdeDex
{
    /// <summary>
    /// The device page: the server's devices, registered with RegisterForm, kept in memory until
    /// saved; a check mark enables a device. The list can be exported to a file and imported.
    /// </summary>
    public class DevicePanel : UserControl
    {
        /// <summary>
        /// The types RegisterForm offers (index is the device type, 1 being an IP camera). "Get
        /// camera information" picks the first with one channel or with more by what the device reports.
        /// </summary>
        private List<DeviceTypeListItem> m_lstDeviceType = new List<DeviceTypeListItem>
        {
            new DeviceTypeListItem { index = 1, channels = 1, name = DALBENOAppString.MPIX },
            new DeviceTypeListItem { index = 2, channels = 16, name = DALBENOAppString.ENSeries },
            new DeviceTypeListItem { index = 3, channels = 16, name = DALBENOAppString.ESeries },
            new DeviceTypeListItem { index = 4, channels = 16, name = DALBENOAppString.EHSeries },
        };
        private ListView lvDevice = new ListView { Dock = DockStyle.Fill, View = View.Details, CheckBoxes = true, FullRowSelect = true, MultiSelect = false, HideSelection = false };
        private FlowLayoutPanel flButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 35 };
        private RegisterForm m_RegisterForm;
        private bool m_bChanged;

        public int TimeSynchInterval { get; set; }

        public DevicePanel()
        {
            foreach (string title in new string[] { DALBENOAppString.Name, DALBENOAppString.IPAddress, DALBENOAppString.Port, DALBENOAppString.Camera })
            {
                lvDevice.Columns.Add(title, 150);
            }
            // Every check or uncheck counts as an unsaved edit.
            lvDevice.ItemChecked += (s, e) => m_bChanged = true;
            lvDevice.DoubleClick += btEdit_Click;
            Controls.Add(lvDevice);
            Controls.Add(flButtons);
            // A new device starts checked with the first listed type. Its id is left at 0, which
            // OnClosingRegisterForm treats as "not yet in the list".
            AddButton(DALBENOAppString.New, (s, e) => OpenRegisterForm(new ConfDeviceInfoData { enabled = 1, devicetype = m_lstDeviceType[0].index }));
            AddButton(DALBENOAppString.Edit, btEdit_Click);
            AddButton(DALBENOAppString.Delete, btDelete_Click);
            // The user sees whether the save succeeded.
            AddButton(DALBENOAppString.Save, (s, e) => Constants.ShowUpdateResult(this, SaveDatabase()));
            AddButton(DALBENOAppString.Export, btExport_Click);
            AddButton(DALBENOAppString.Import, btImport_Click);
        }

        private void AddButton(string text, EventHandler click)
        {
            Button bt = new Button { Text = text, Width = 90 };
            bt.Click += click;
            flButtons.Controls.Add(bt);
        }

        public void ReadDatabase()
        {
            lvDevice.Items.Clear();
            ConfDeviceSetup conf = new ConfDeviceSetup();
            if (conf.ReadDeviceInfoFromEncFile())
            {
                foreach (ConfDeviceInfoData data in conf.GetDeviceInfoList())
                {
                    lvDevice.Items.Add(MakeItem(data));
                }
            }
            // The flag is cleared after the list is filled, so a fresh load counts as unchanged
            // even if adding checked items raised ItemChecked.
            m_bChanged = false;
        }

        private ListViewItem MakeItem(ConfDeviceInfoData data)
        {
            // The cells follow the column order set in the constructor. Checked is true for any
            // enabled value above 0, so enabled 0 shows unchecked and 2 shows checked.
            return new ListViewItem(new string[] { data.name, data.address, data.port.ToString(), data.channels.ToString() }) { Tag = data, Checked = data.enabled > 0 };
        }

        /// <summary>
        /// The devices as listed, with their camera names, in a setup ready to save or export.
        /// </summary>
        private ConfDeviceSetup MakeSetup()
        {
            ConfDeviceSetup conf = new ConfDeviceSetup();
            foreach (ListViewItem item in lvDevice.Items)
            {
                ConfDeviceInfoData data = (ConfDeviceInfoData)item.Tag;
                // The check mark is written back into the row's data, because ItemChecked only
                // sets the flag.
                data.enabled = item.Checked ? 1 : 0;
                conf.AddDeviceInfoRecord(data);
            }
            return conf;
        }

        internal bool SaveDatabase()
        {
            // When the write fails the flag stays true, so leaving the page later asks again.
            m_bChanged = !MakeSetup().SaveDeviceInfoToEncryptFile();
            return !m_bChanged;
        }

        /// <summary>
        /// Changes not saved yet are saved or dropped as the user answers.
        /// </summary>
        public bool CanLeasveThisPage()
        {
            if (m_bChanged == false) return true;
            if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, string.Format(DALBENOAppString.MsgAskSureWithArgument, DALBENOAppString.ApplyChanges.ToLower()), DALBENOAppString.ApplyChanges, "") == DialogResult.Yes)
                return SaveDatabase();
            ReadDatabase();
            return true;
        }

        private void OpenRegisterForm(ConfDeviceInfoData data)
        {
            // The form is kept in m_RegisterForm while it is open, so scan results can reach it.
            // ShowDialog blocks until it closes.
            m_RegisterForm = new RegisterForm { SelectedDeviceItem = data, ListDeviceType = m_lstDeviceType };
            m_RegisterForm.ShowDialog(ParentForm);
        }

        /// <summary>
        /// Called by RegisterForm when it closes: Done puts the new or edited device in the list.
        /// </summary>
        public void OnClosingRegisterForm(RegisterForm form)
        {
            m_RegisterForm = null;
            if (form.DialogResult != DialogResult.OK) return;

            ConfDeviceInfoData data = form.SelectedDeviceItem;
            // An id of 0 marks a device made with New. It gets the next index and a new row.
            if (data.id == 0)
            {
                data.id = new ConfDeviceSetup().GetNextIndexWithIncrease();
                lvDevice.Items.Add(MakeItem(data));
            }
            else
            {
                for (int i = 0; i < lvDevice.Items.Count; i++)
                {
                    // Tag and data are compared as object references. An edited device replaces
                    // its row only when SelectedDeviceItem is the same object that the row holds
                    // in Tag.
                    if (lvDevice.Items[i].Tag == data) lvDevice.Items[i] = MakeItem(data);
                }
            }
            m_bChanged = true;
        }

        /// <summary>
        /// A device found by the LAN scan goes into the open registration dialog.
        /// </summary>
        public void OnReceiveShareData(ST_SCANDEVICESHAREDATA data)
        {
            // A scan result that arrives while no dialog is open is dropped.
            if (m_RegisterForm == null) return;
            m_RegisterForm.IPAddress = data.szAddress;
            m_RegisterForm.Port = data.nPort;
        }

        private void btEdit_Click(object sender, EventArgs e)
        {
            if (lvDevice.SelectedItems.Count > 0)
                OpenRegisterForm((ConfDeviceInfoData)lvDevice.SelectedItems[0].Tag);
        }

        private void btDelete_Click(object sender, EventArgs e)
        {
            if (lvDevice.SelectedItems.Count == 0) return;
            if (Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.QUESTION, string.Format(DALBENOAppString.MsgAskSureWithArgument, DALBENOAppString.Delete.ToLower()), DALBENOAppString.Delete, "") != DialogResult.Yes) return;
            // The row is only removed from the list. The file changes on Save.
            lvDevice.Items.Remove(lvDevice.SelectedItems[0]);
            m_bChanged = true;
        }

        private void btExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // The export includes unsaved edits and leaves m_bChanged as it was.
            if (dialog.ShowDialog() == DialogResult.OK)
                Constants.ShowUpdateResult(this, MakeSetup().SaveDeviceInfoToEncryptExportFile(dialog.FileName));
        }

        /// <summary>
        /// The imported list replaces the saved one.
        /// </summary>
        private void btImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            if (dialog.ShowDialog() != DialogResult.OK) return;
            ConfDeviceSetup conf = new ConfDeviceSetup();
            // Because of &&, the import is saved only if it was read. ReadDatabase then reloads
            // the saved file whether or not the import worked, and unsaved edits are lost either
            // way.
            Constants.ShowUpdateResult(this, conf.ReadDeviceInfoFromEncryptImportFile(dialog.FileName) && conf.SaveDeviceInfoToEncryptFile());
            ReadDatabase();
        }
    }
}
