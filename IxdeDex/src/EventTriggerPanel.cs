/*
 * Edits the actions each event type triggers and saves them to an encrypted settings file. The
 * constructor fills the list box with the event types from ConstantLists; on Load, ReadXmlDatabase
 * attaches each stored ConfEventTriggerData to its matching list item through Extra. The
 * checkboxes show only one event at a time, so their state is copied back into the previous item
 * by SaveSetting whenever the selection changes, and again for the current item before Save.
 * DeterminEnabledItemsByEvent decides which actions an event type offers, and ticking "Act as
 * critical" forces every offered action on and locks it.
 */
using System.Windows.Forms;
using TelveTia;
using DorreBex;
using DorreBex.Common;
using DorreBex.Data;
using DorreBex.Resources;

namespace IxdeDex
{
    public partial class EventTriggerPanel : System.Windows.Forms.UserControl
    {
        private bool m_bUseSound;
        public bool FRServerUse { get; set; }
        /// <summary>
        /// Index of the event whose settings the checkboxes currently show; it stays -1 until the
        /// first selection, and SaveSetting ignores -1 as out of range.
        /// </summary>
        int m_nOldSelectedIndex = -1;

        public EventTriggerPanel()
        {
            // Controls must exist before the next two calls set their text and fill the list; the
            // list is filled here so that the Load handler's ReadDatabase has items to attach
            // settings to.
            InitializeComponent();
            LoadResources();
            InitializeDynamicComponent();
        }

        /// <summary>
        /// Replaces the designer's fixed captions with the strings from DALBENOAppString.
        /// </summary>
        private void LoadResources()
        {
            lblName.Text = DALBENOAppString.Name;
            lblAckAsCritical.Text = DALBENOAppString.ActAsCritical;
            lblActions.Text = DALBENOAppString.Actions;
            ckAlertMessage.Text = DALBENOAppString.EventAlert;
            ckBeep.Text = DALBENOAppString.Sound;
            ckDisplayAlertMessage.Text = DALBENOAppString.DisplayAlertMessage;
            ckEmail.Text = DALBENOAppString.Email;
            ckPopup.Text = DALBENOAppString.Popup;
            ckSnapshot.Text = DALBENOAppString.Snapshot;
            btEmailSetup.Text = DALBENOAppString.EmailSetup;
            btUpdate.Text = DALBENOAppString.Save;
        }

        private void InitializeDynamicComponent()
        {
            m_bUseSound = Application.ProductVersion.CompareTo("5.2") >= 0;
            lblEvent.Tag = null;
            // Each item's Value is the event type id that ReadXmlDatabase, SaveSetting and
            // DeterminEnabledItemsByEvent match against; its Extra holds that event's settings.
            foreach( BasicIntegerData idata in ConstantLists.constEventTypeDataList )
            {
                lstEvent.Items.Add(idata);
            }
            cbSoundType.Visible = false;
        }

        private void btEmailSetup_Click(object sender, System.EventArgs e)
        {
            EmailRecipientExForm frm = new EmailRecipientExForm();
            frm.ShowDialog();
        }

        private void ckCritical_CheckedChanged(object sender, System.EventArgs e)
        {
            // Read before the Checked test, because the unchecked branch needs the event type to
            // restore the enabled state.
            BasicIntegerData data = (BasicIntegerData)(lstEvent.SelectedItem);

            if (ckCritical.Checked)
            {
                // Only boxes the event offers get ticked, so unavailable actions keep whatever
                // tick they had.
                if (ckBeep.Enabled) ckBeep.Checked = true;
                if (ckEmail.Enabled) ckEmail.Checked = true;
                if (ckPopup.Enabled) ckPopup.Checked = true;
                if (ckSnapshot.Enabled) ckSnapshot.Checked = true;
                if (ckAlertMessage.Enabled) ckAlertMessage.Checked = true;
                if (ckDisplayAlertMessage.Enabled) ckDisplayAlertMessage.Checked = true;

                // Locks the ticks while critical; disabling ckBeep also disables the sound picker
                // and play button through ckBeep_EnabledChanged.
                ckBeep.Enabled = ckEmail.Enabled = ckPopup.Enabled = ckSnapshot.Enabled = ckAlertMessage.Enabled = ckDisplayAlertMessage.Enabled = false;
                return;
            }

            // Unchecking restores the event's normal set of enabled boxes but leaves the forced
            // ticks in place.
            DeterminEnabledItemsByEvent(data.Value);
        }

        private void lstEvent_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Console.WriteLine("lstEvent_SelectedIndexChanged old = {0}, new = {1}",
                m_nOldSelectedIndex, lstEvent.SelectedIndex);

            // Must run before the new item is read, since the checkboxes still show the previous
            // event; on the first selection the index is -1 and nothing is saved.
            SaveSetting(m_nOldSelectedIndex);

            BasicIntegerData data = (BasicIntegerData)(lstEvent.SelectedItem);
            lblEvent.Text = data.ValueString;
            lblEvent.Tag = data;

            // Enabled flags are reset before the ticks are restored, because
            // ckCritical_CheckedChanged decides what to tick from those flags.
            DeterminEnabledItemsByEvent(data.Value);

            if (data.Extra != null)
            {
                ConfEventTriggerData eventtriggerdata = (ConfEventTriggerData)(data.Extra);
                for (int i = 0; i < cbSoundType.Items.Count; i++)
                {
                    // When no entry's id matches the stored sound type, the combo keeps its
                    // previous selection.
                    if (((SimpleComboItem)(cbSoundType.Items[i])).id == eventtriggerdata.soundtype)
                    {
                        cbSoundType.SelectedIndex = i;
                        break;
                    }
                }

                // The critical flag is stored as an int; any value above zero counts as critical.
                if (eventtriggerdata.iscritical > 0)
                {
                    // The boxes are cleared first, so a box this event doesn't offer keeps no
                    // tick from the event shown before.
                    ckPopup.Checked = ckSnapshot.Checked = ckBeep.Checked = ckAlertMessage.Checked = ckEmail.Checked = ckDisplayAlertMessage.Checked = false;
                    ckCritical.Checked = true;
                    // Called directly because setting Checked to true on a box that is already
                    // checked raises no event; for example, moving from one critical event to
                    // another would otherwise leave the new event's boxes unlocked and unticked.
                    ckCritical_CheckedChanged(ckCritical, null);
                }
                else
                {
                    // If the box was checked, clearing it fires ckCritical_CheckedChanged, which
                    // re-runs DeterminEnabledItemsByEvent for the same event and leaves the same
                    // result.
                    ckCritical.Checked = false;
                    ckPopup.Checked = eventtriggerdata.popup;
                    ckSnapshot.Checked = eventtriggerdata.snapshot;
                    ckBeep.Checked = eventtriggerdata.beep;
                    ckAlertMessage.Checked = eventtriggerdata.alertmessage;
                    ckEmail.Checked = eventtriggerdata.email;
                    ckDisplayAlertMessage.Checked = eventtriggerdata.displayalertmessage;
                }
            }
            else
            {
                // An event with no stored settings starts with every action off.
                ckCritical.Checked = false;
                ckPopup.Checked = false;
                ckSnapshot.Checked = false;
                ckBeep.Checked = false;
                ckAlertMessage.Checked = false;
                ckEmail.Checked = false;
                ckDisplayAlertMessage.Checked = false;
            }
            this.m_nOldSelectedIndex = this.lstEvent.SelectedIndex;
        }

        /// <summary>
        /// Starts from a base set (critical, sound and email enabled, the rest disabled) and then
        /// enables the extra actions each event type allows; only service start also changes ticks.
        /// For example, a rejected web client connection ends with critical, sound, email, event
        /// alert and display alert enabled, while an event type with no case keeps the base set.
        /// </summary>
        private void DeterminEnabledItemsByEvent(int eventtypeid)
        {
            ckCritical.Enabled = true;
            ckPopup.Enabled = false;
            ckSnapshot.Enabled = false;
            ckAlertMessage.Enabled = false;
            ckBeep.Enabled = true;
            ckEmail.Enabled = true;
            ckDisplayAlertMessage.Enabled = false;

            switch (eventtypeid)
            {
                case (int)ENUM_EVENTTYPE.EVENT_SERVICE_START: // Service Start
                    // Clearing ckCritical here can fire ckCritical_CheckedChanged, which calls
                    // this method again for the same selected event; the nested call applies this
                    // same case, so the end state does not change.
                    ckBeep.Checked = ckBeep.Enabled = ckEmail.Checked = ckEmail.Enabled = ckCritical.Checked = ckCritical.Enabled = false;
                    ckPopup.Enabled = ckSnapshot.Enabled = ckDisplayAlertMessage.Enabled = true;
                    break;
                case (int)ENUM_EVENTTYPE.EVENT_SERVICE_STOP: case (int)ENUM_EVENTTYPE.EVENT_SERVERLICENSE_VIOLATION:	// Service Stop, Server License Violation
                    ckPopup.Enabled = ckSnapshot.Enabled = ckAlertMessage.Enabled = ckDisplayAlertMessage.Enabled = true;
                    break;
                case (int)ENUM_EVENTTYPE.EVENT_MEDIA_MISSING: case (int)ENUM_EVENTTYPE.EVENT_STORAGE_ISSUE: case (int)ENUM_EVENTTYPE.EVENT_FOLDER_ISSUE: 
                case (int)ENUM_EVENTTYPE.EVENT_SYSTEM_ERROR: case (int)ENUM_EVENTTYPE.EVENT_DBCONN_ISSUE: case (int)ENUM_EVENTTYPE.EVENT_FR_ERROR: case (int)ENUM_EVENTTYPE.EVENT_HW_ISSUE:
                    ckPopup.Enabled = ckSnapshot.Enabled = ckAlertMessage.Enabled = ckDisplayAlertMessage.Enabled = true;
                    break;
                case (int)ENUM_EVENTTYPE.EVENT_WEBCLIENTCONN_REJECT:
                    ckAlertMessage.Enabled = ckDisplayAlertMessage.Enabled = true;
                    break;
                case (int)ENUM_EVENTTYPE.EVENT_CHANNELCONN_FULL:
                    ckAlertMessage.Enabled = ckDisplayAlertMessage.Enabled = true;
                    break;
                case (int)ENUM_EVENTTYPE.EVENT_LRPASSWORDCHANGE_OK: case (int)ENUM_EVENTTYPE.EVENT_LRPASSWORDCHANGE_FAILED: case (int)ENUM_EVENTTYPE.EVENT_PASSWORD_EXPIRED:
                    ckAlertMessage.Enabled = true;
                    break;
                case (int)ENUM_EVENTTYPE.EVENT_MOTIONDETECTON:
                    ckAlertMessage.Enabled = true;
                    break;
                default:
                    break;
            }
        }

        private void ReadDatabase()
        {
            // The result is discarded, so a failed read shows no message and leaves every item's
            // Extra as it was.
            ReadXmlDatabase();
        }

        private bool ReadXmlDatabase()
        {
            ConfEventTriggerSetup setup = new ConfEventTriggerSetup();
            // Only when the read succeeds are the stored settings copied onto the list items.
            if( setup.ReadEventTriggerFromEncFile(null) )
            {
                ConfEventTriggerDataList list = setup.GetEventTriggerDataList();
                //set datalist to literal list
                for (int i = 0; i < this.lstEvent.Items.Count; i++)
                {
                    BasicIntegerData data = (BasicIntegerData)lstEvent.Items[i];
                    // The first stored entry with a matching event type wins; stored entries for
                    // types not in the list are ignored.
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (data.Value == list[j].eventtype)
                        {
                            data.Extra = list[j];
                            break;
                        }
                    }
                }
                return true;
            }
            return false;
        }


        /// <summary>
        /// Rebuilds the whole list in list-box order from every item that carries settings, so an
        /// event never shown and absent from the file is not written.
        /// </summary>
        private bool UpdateXmlDatabase()
        {
            ConfEventTriggerSetup setup = new ConfEventTriggerSetup();
            ConfEventTriggerDataList list = new ConfEventTriggerDataList();

            for (int i = 0; i < lstEvent.Items.Count; i++)
            {
                BasicIntegerData data = (BasicIntegerData)lstEvent.Items[i];
                if (data.Extra != null)
                {
                    list.Add((ConfEventTriggerData)(data.Extra));
                }
            }

            setup.SaveEventTriggerToEncryptFileWithRecordList(list, null);
            return true;
        }

        private void EventTriggerPanel_Load(object sender, System.EventArgs e)
        {
            ReadDatabase();
            // ReadDatabase must come first so that the selection handler finds the loaded settings
            // for the first event; setting index 0 needs at least one event type in the list.
            lstEvent.SelectedIndex = 0;
        }

        private void btUpdate_Click(object sender, System.EventArgs e)
        {
            // The on-screen state is otherwise copied into an item only when the selection
            // changes, so the current event is saved here before writing.
            SaveSetting(lstEvent.SelectedIndex);

            if (UpdateXmlDatabase())
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.INFO, DALBENOAppString.MsgUpdateSuccess,
                    DALBENOAppString.Information, "");
            }
            else
            {
                Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR,
                    string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgUpdatingData.ToLower()),
                    DALBENOAppString.Error, "");
            }
        }

        /// <summary>
        /// Copies the checkbox state into the item at the given index, creating its settings object
        /// on first save; when critical is ticked, the stored action flags are the forced ticks.
        /// </summary>
        private void SaveSetting(int index)
        {
            if (index < 0 || index >= lstEvent.Items.Count) return;

            BasicIntegerData data = (BasicIntegerData)lstEvent.Items[index];
            ConfEventTriggerData eventtriggerdata = null;
            if (data.Extra == null)
            {
                eventtriggerdata = new ConfEventTriggerData();
                eventtriggerdata.eventtype = data.Value;
            }
            else
            {
                eventtriggerdata = (ConfEventTriggerData)(data.Extra);
            }
            eventtriggerdata.iscritical = ckCritical.Checked ? 1 : 0;
            eventtriggerdata.popup = ckPopup.Checked;
            eventtriggerdata.snapshot = ckSnapshot.Checked;
            eventtriggerdata.beep = ckBeep.Checked;
            eventtriggerdata.alertmessage = ckAlertMessage.Checked;
            eventtriggerdata.email = ckEmail.Checked;
            eventtriggerdata.displayalertmessage = ckDisplayAlertMessage.Checked;
            //selected sound type
            SimpleComboItem item = (SimpleComboItem)cbSoundType.SelectedItem;
            if (item != null)
            {
                eventtriggerdata.soundtype = item.id;
            }
            else
            {
                // With no sound chosen in the combo, the stored sound type falls back to 0.
                eventtriggerdata.soundtype = 0; //default alarm

            }

            data.Extra = eventtriggerdata;
        }

        /// <summary>
        /// Together with ckBeep_CheckedChanged this keeps the sound picker and play button in step
        /// with ckBeep: this handler turns them off when ckBeep is disabled and otherwise makes
        /// them follow its tick.
        /// </summary>
        private void ckBeep_EnabledChanged(object sender, System.EventArgs e)
        {
            if (ckBeep.Enabled == false)
            {
                cbSoundType.Enabled = btPlay.Enabled = false;
            }
            else
            {
                cbSoundType.Enabled = btPlay.Enabled = ckBeep.Checked;
            }
        }

        /// <summary>
        /// Handles tick changes; the enabled state of the picker and button simply follows the
        /// tick.
        /// </summary>
        private void ckBeep_CheckedChanged(object sender, System.EventArgs e)
        {
            if (ckBeep.Checked == false)
            {
                cbSoundType.Enabled = btPlay.Enabled = false;
            }
            else
            {
                cbSoundType.Enabled = btPlay.Enabled = ckBeep.Checked;
            }
        }

        private void btPlay_Click(object sender, System.EventArgs e)
        {
            // Sound files are looked up in the sounds folder under the application's base
            // directory.
            string path = Utils.BaseDirectory + "\\sounds\\";
            SimpleComboItem item = (SimpleComboItem)cbSoundType.SelectedItem;
            //play sampling tts
            if (item.id == (int)ENUM_EVENTSOUND.BUILTIN_SOUND_TTS)
            {
                // The text-to-speech option speaks a sample for the selected event type instead of
                // playing a file.
                EventSound.PlaySampleText((ENUM_EVENTTYPE)(((BasicIntegerData)lstEvent.SelectedItem).Value));
            }
            else
            {
                if (EventSound.Play((ENUM_EVENTSOUND)item.id, path) == false)
                {
                    Common.DisplayMessageBox(this, (int)ENUM_MESSAGEBOXTYPE.ERROR,
                        string.Format(DALBENOAppString.MsgErrorHappenWithArgument, DALBENOAppString.MsgPlayingSound.ToLower()),
                                         DALBENOAppString.Error, "");
                }
            }
        }
    }
}
