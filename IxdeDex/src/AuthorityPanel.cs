/*
 * Shows and edits one set of eleven permission flags as checkboxes, backed by an in-memory list of
 * authority records that ConfUserSetup reads from and saves to a file. A caller first runs
 * ReadXmlDatabase to fill the list, then SetControlsByID to show a group's record and a user's
 * record in the boxes. UpdateXmlDatabase, InsertXmlDatabase and DeleteXmlDatabase then change the
 * list from the box states and write the whole list back. CheckEqual compares the boxes with a
 * stored record. Each flag is stored as an int, where 1 means checked and 0 unchecked.
 */
using System;
using System.Windows.Forms;

namespace IxdeDex
{
    public partial class AuthorityPanel : UserControl
    {
        /// <summary>
        /// Group record id last passed to SetControlsByID, where 0 selects the all-rights case;
        /// GetCurrentGroupAuthorityID reads it back.
        /// </summary>
        int m_nCurrentGroupID;
        /// <summary>
        /// Record id last passed to SetControlsByID; it decides whether btEditEnabled is enabled,
        /// and GetCurrentAuthorityID reads it back.
        /// </summary>
        int m_nCurrentID;

        // true = uncheck
        // false = user can modify
        public bool UncheckDisable { get; set; }

        /// <summary>
        /// In-memory authority records, matched by their id field. ReadXmlDatabase replaces it from
        /// the file, and every save writes the whole list, so changes made here reach the file only
        /// through UpdateXmlDatabase, InsertXmlDatabase or DeleteXmlDatabase.
        /// </summary>
        ConfAuthorityDataList m_lstAuthority = new ConfAuthorityDataList();

        public AuthorityPanel()
        {
            // Must run first, because it creates the checkboxes that LoadResources and the Tag
            // assignments below use.
            InitializeComponent();

            LoadResources();

            ckLiveview.Tag = true;
            ckPtzcontrol.Tag = true;
            ckAlarmcontrol.Tag = true;
            ckEventaction.Tag = true;
            ckServerconfig.Tag = true;
            ckUseraccount.Tag = true;
            ckServershutdown.Tag = true;
            ckPlayback.Tag = true;
            ckQueryLog.Tag = true;
            ckChangeDeviceName.Tag = true;
            ckRefreshDevice.Tag = true;
        }

        /// <summary>
        /// Replaces the designer texts of the eleven checkboxes with strings from
        /// DorreBex.Resources.DALBENOAppString; btEdit, the label and btEditEnabled keep their
        /// designer texts.
        /// </summary>
        private void LoadResources()
        {
            ckLiveview.Text = DorreBex.Resources.DALBENOAppString.LiveView;
            ckPtzcontrol.Text = DorreBex.Resources.DALBENOAppString.PTZControl;
            ckAlarmcontrol.Text = DorreBex.Resources.DALBENOAppString.AlarmControl;
            ckEventaction.Text = DorreBex.Resources.DALBENOAppString.EventAction;
            ckServerconfig.Text = DorreBex.Resources.DALBENOAppString.ServerConfig;
            ckUseraccount.Text = DorreBex.Resources.DALBENOAppString.UserAccount;
            ckServershutdown.Text = DorreBex.Resources.DALBENOAppString.ServerShutdown;
            ckPlayback.Text = DorreBex.Resources.DALBENOAppString.PlaybackView;
            ckQueryLog.Text = DorreBex.Resources.DALBENOAppString.QueryLog;
            ckChangeDeviceName.Text = DorreBex.Resources.DALBENOAppString.ChangeDeviceName;
            ckRefreshDevice.Text = DorreBex.Resources.DALBENOAppString.RefreshDevice;
        }

        private void AuthorityPanel_Load(object sender, EventArgs e)
        {
            // The button starts hidden, and nothing in this class makes it visible again;
            // SetControlsByID still sets its Enabled state.
            btEditEnabled.Visible = false;
        }

        public void ReadXmlDatabase()
        {
            // Cleared before the read, so a failed read leaves the list empty instead of keeping
            // the earlier records.
            m_lstAuthority.Clear();

            ConfUserSetup xmlDb = new ConfUserSetup();

            if (xmlDb.ReadAuthorityFromEncFile())
            {
                // On success the list is replaced by the one read from the file, not merged with
                // it.
                m_lstAuthority = xmlDb.GetAuthorityDataList();

                // Record id 1, when present, gets its change-device-name and restart-device flags
                // set to 1 in memory only; the file changes only if a later save writes the list
                // back.
                ConfAuthorityData recordAuthority = FindByID(1);
                if (recordAuthority != null)
                {
                    recordAuthority.changedevicename = 1;
                    recordAuthority.restartdevice = 1;
                }
            }
        }

        /// <summary>
        /// Copies the checkbox states as 1/0 into the first record whose id matches, then saves the
        /// whole list and returns the save result. Note the field names: ckPtzcontrol goes to
        /// pantilt, ckAlarmcontrol to alarmout and ckRefreshDevice to restartdevice. If no record
        /// matches, the unchanged list is still saved.
        /// </summary>
        public bool UpdateXmlDatabase(int id)
        {
            for (int i = 0; i < m_lstAuthority.Count; i++)
            {
                if (m_lstAuthority[i].id == id)
                {
                    m_lstAuthority[i].liveview = ckLiveview.Checked ? 1 : 0;
                    m_lstAuthority[i].pantilt = ckPtzcontrol.Checked ? 1 : 0;
                    m_lstAuthority[i].alarmout = ckAlarmcontrol.Checked ? 1 : 0;
                    m_lstAuthority[i].eventaction = ckEventaction.Checked ? 1 : 0;
                    m_lstAuthority[i].serverconfig = ckServerconfig.Checked ? 1 : 0;
                    m_lstAuthority[i].useraccount = ckUseraccount.Checked ? 1 : 0;
                    m_lstAuthority[i].servershutdown = ckServershutdown.Checked ? 1 : 0;
                    m_lstAuthority[i].playback = ckPlayback.Checked ? 1 : 0;
                    m_lstAuthority[i].querylog = ckQueryLog.Checked ? 1 : 0;
                    m_lstAuthority[i].changedevicename = ckChangeDeviceName.Checked ? 1 : 0;
                    m_lstAuthority[i].restartdevice = ckRefreshDevice.Checked ? 1 : 0;
                    break;
                }
            }

            ConfUserSetup xmlDb = new ConfUserSetup();

            return xmlDb.SaveAuthorityToEncryptFileWithRecordList(m_lstAuthority);
        }

        /// <summary>
        /// Builds a new record from the checkbox states, takes its id from ConfUserSetup, appends
        /// it and saves the whole list. It returns the new id on success. On a failed save it
        /// removes the appended record again and returns 0, so callers can test for 0.
        /// </summary>
        public int InsertXmlDatabase()
        {
            ConfUserSetup xmlDb = new ConfUserSetup();

            ConfAuthorityData record = new ConfAuthorityData();

            record.id = xmlDb.GetNextAuthorityIndexWithIncrease();
            record.liveview = ckLiveview.Checked ? 1 : 0;
            record.pantilt = ckPtzcontrol.Checked ? 1 : 0;
            record.alarmout = ckAlarmcontrol.Checked ? 1 : 0;
            record.eventaction = ckEventaction.Checked ? 1 : 0;
            record.serverconfig = ckServerconfig.Checked ? 1 : 0;
            record.useraccount = ckUseraccount.Checked ? 1 : 0;
            record.servershutdown = ckServershutdown.Checked ? 1 : 0;
            record.playback = ckPlayback.Checked ? 1 : 0;
            record.querylog = ckQueryLog.Checked ? 1 : 0;
            record.changedevicename = ckChangeDeviceName.Checked ? 1 : 0;
            record.restartdevice = ckRefreshDevice.Checked ? 1 : 0;

            m_lstAuthority.Add(record);

            if (xmlDb.SaveAuthorityToEncryptFileWithRecordList(m_lstAuthority))
            {
                return record.id;
            }
            else
            {
                // The record was appended last, so removing the last entry undoes the Add above.
                m_lstAuthority.RemoveAt(m_lstAuthority.Count - 1);
                return 0;
            }
        }

        /// <summary>
        /// Removes only the first record with the given id, then saves the whole list and returns
        /// the save result; an unknown id still saves the unchanged list.
        /// </summary>
        public bool DeleteXmlDatabase(int id)
        {
            for (int i = 0; i < m_lstAuthority.Count; i++)
            {
                if (m_lstAuthority[i].id == id)
                {
                    m_lstAuthority.RemoveAt(i);
                    break;
                }
            }

            ConfUserSetup xmlDb = new ConfUserSetup();

            return xmlDb.SaveAuthorityToEncryptFileWithRecordList(m_lstAuthority);
        }

        /// <summary>
        /// Linear search by id that returns the record object held in the list, or null if none
        /// matches. Changes made to the result therefore change the list, which ReadXmlDatabase
        /// relies on.
        /// </summary>
        public ConfAuthorityData FindByID(int id)
        {
            for (int i = 0; i < m_lstAuthority.Count; i++)
            {
                if (m_lstAuthority[i].id == id)
                {
                    return m_lstAuthority[i];
                }
            }

            return null;
        }

        /// <summary>
        /// Groupauth 0 checks every box, and with UncheckDisable it also disables every box.
        /// Otherwise the group record with id groupauth is copied into the boxes first. Under
        /// UncheckDisable each box is then enabled only if the group grants that right. Next, the
        /// record with id id overwrites the Checked states but not the Enabled states. Example: the
        /// group has liveview 1 and pantilt 0, and the user record has liveview 0 and pantilt 0.
        /// ckLiveview ends enabled and unchecked, and ckPtzcontrol ends disabled and unchecked.
        /// </summary>
        public void SetControlsByID(int groupauth, int id)
        {
            m_nCurrentGroupID = groupauth;
            m_nCurrentID = id;

            if (groupauth == 0)
            {
                if (UncheckDisable)
                {
                    ckLiveview.Enabled = false;
                    ckPtzcontrol.Enabled = false;
                    ckAlarmcontrol.Enabled = false;
                    ckEventaction.Enabled = false;
                    ckServerconfig.Enabled = false;
                    ckUseraccount.Enabled = false;
                    ckServershutdown.Enabled = false;
                    ckPlayback.Enabled = false;
                    ckQueryLog.Enabled = false;
                    ckChangeDeviceName.Enabled = false;
                    ckRefreshDevice.Enabled = false;
                }

                ckLiveview.Checked = true;
                ckPtzcontrol.Checked = true;
                ckAlarmcontrol.Checked = true;
                ckEventaction.Checked = true;
                ckServerconfig.Checked = true;
                ckUseraccount.Checked = true;
                ckServershutdown.Checked = true;
                ckPlayback.Checked = true;
                ckQueryLog.Checked = true;
                ckChangeDeviceName.Checked = true;
                ckRefreshDevice.Checked = true;

            }
            else
            {
                for (int i = 0; i < m_lstAuthority.Count; i++)
                {
                    if (m_lstAuthority[i].id == groupauth)
                    {
                        ckLiveview.Checked = m_lstAuthority[i].liveview > 0 ? true : false;
                        ckPtzcontrol.Checked = m_lstAuthority[i].pantilt > 0 ? true : false;
                        ckAlarmcontrol.Checked = m_lstAuthority[i].alarmout > 0 ? true : false;
                        ckEventaction.Checked = m_lstAuthority[i].eventaction > 0 ? true : false;
                        ckServerconfig.Checked = m_lstAuthority[i].serverconfig > 0 ? true : false;
                        ckUseraccount.Checked = m_lstAuthority[i].useraccount > 0 ? true : false;
                        ckServershutdown.Checked = m_lstAuthority[i].servershutdown > 0 ? true : false;
                        ckPlayback.Checked = m_lstAuthority[i].playback > 0 ? true : false;
                        ckQueryLog.Checked = m_lstAuthority[i].querylog > 0 ? true : false;
                        ckChangeDeviceName.Checked = m_lstAuthority[i].changedevicename > 0 ? true : false;
                        ckRefreshDevice.Checked = m_lstAuthority[i].restartdevice > 0 ? true : false;

                        // Enabled is only written when UncheckDisable is set; otherwise each box
                        // keeps whatever Enabled state earlier calls left.
                        if (UncheckDisable)
                        {
                            ckLiveview.Enabled = ckLiveview.Checked;
                            ckPtzcontrol.Enabled = ckPtzcontrol.Checked;
                            ckAlarmcontrol.Enabled = ckAlarmcontrol.Checked;
                            ckEventaction.Enabled = ckEventaction.Checked;
                            ckServerconfig.Enabled = ckServerconfig.Checked;
                            ckUseraccount.Enabled = ckUseraccount.Checked;
                            ckServershutdown.Enabled = ckServershutdown.Checked;
                            ckPlayback.Enabled = ckPlayback.Checked;
                            ckQueryLog.Enabled = ckQueryLog.Checked;
                            ckChangeDeviceName.Enabled = ckChangeDeviceName.Checked;
                            ckRefreshDevice.Enabled = ckRefreshDevice.Checked;
                        }
                        break;
                    }
                }

                // If no record has this id, the group's values stay shown; any stored value above
                // 0 counts as checked.
                for (int i = 0; i < m_lstAuthority.Count; i++)
                {
                    if (m_lstAuthority[i].id == id)
                    {
                        ckLiveview.Checked = m_lstAuthority[i].liveview > 0 ? true : false;
                        ckPtzcontrol.Checked = m_lstAuthority[i].pantilt > 0 ? true : false;
                        ckAlarmcontrol.Checked = m_lstAuthority[i].alarmout > 0 ? true : false;
                        ckEventaction.Checked = m_lstAuthority[i].eventaction > 0 ? true : false;
                        ckServerconfig.Checked = m_lstAuthority[i].serverconfig > 0 ? true : false;
                        ckUseraccount.Checked = m_lstAuthority[i].useraccount > 0 ? true : false;
                        ckServershutdown.Checked = m_lstAuthority[i].servershutdown > 0 ? true : false;
                        ckPlayback.Checked = m_lstAuthority[i].playback > 0 ? true : false;
                        ckQueryLog.Checked = m_lstAuthority[i].querylog > 0 ? true : false;
                        ckChangeDeviceName.Checked = m_lstAuthority[i].changedevicename > 0 ? true : false;
                        ckRefreshDevice.Checked = m_lstAuthority[i].restartdevice > 0 ? true : false;
                        break;
                    }
                }
            }

            // In both branches the button is enabled only for a nonzero id.
            btEditEnabled.Enabled = m_nCurrentID != 0;
        }

        public int GetCurrentAuthorityID()
        {
            return m_nCurrentID;
        }
        public int GetCurrentGroupAuthorityID()
        {
            return m_nCurrentGroupID;
        }

        /// <summary>
        /// Returns true only when a record with this id exists and all eleven stored flags equal
        /// the box states as 1/0; an unknown id gives false. SetControlsByID treats any value above
        /// 0 as checked, but here a stored 2 never equals the 1 of a checked box, so such a record
        /// reports a difference.
        /// </summary>
        public bool CheckEqual(int id)
        {
            for (int i = 0; i < m_lstAuthority.Count; i++)
            {
                if (m_lstAuthority[i].id == id)
                {
                    if (m_lstAuthority[i].liveview == (ckLiveview.Checked ? 1 : 0))
                    {
                        if (m_lstAuthority[i].pantilt == (ckPtzcontrol.Checked ? 1 : 0))
                        {
                            if (m_lstAuthority[i].alarmout == (ckAlarmcontrol.Checked ? 1 : 0))
                            {
                                if (m_lstAuthority[i].eventaction == (ckEventaction.Checked ? 1 : 0))
                                {
                                    if (m_lstAuthority[i].serverconfig == (ckServerconfig.Checked ? 1 : 0))
                                    {
                                        if (m_lstAuthority[i].useraccount == (ckUseraccount.Checked ? 1 : 0))
                                        {
                                            if (m_lstAuthority[i].servershutdown == (ckServershutdown.Checked ? 1 : 0))
                                            {
                                                if (m_lstAuthority[i].playback == (ckPlayback.Checked ? 1 : 0))
                                                {
                                                    if (m_lstAuthority[i].querylog == (ckQueryLog.Checked ? 1 : 0))
                                                    {
                                                        if (m_lstAuthority[i].changedevicename == (ckChangeDeviceName.Checked ? 1 : 0))
                                                        {
                                                            if (m_lstAuthority[i].restartdevice == (ckRefreshDevice.Checked ? 1 : 0))
                                                            {
                                                                return true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The first record with a matching id decides the result; later records with
                    // the same id are not compared.
                    return false;
                }
            }
            return false;
        }

        #region Event for UserControl
        private void btEditEnabled_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
