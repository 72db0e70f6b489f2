/*
 * Keeps three configuration tables (event triggers, a single email server setup and email
 * recipients) and moves them between typed data objects and encrypted files through the base
 * class's ReadFromEncFile and SaveToEncryptFile. Each Read method loads a file into its table, and
 * the Get methods then turn that table's records into data objects, so a Read must come before a
 * Get for loaded values to appear. Each SaveWith method clears its table, refills it through the
 * matching Add method and writes the file, so the table mirrors the last data saved. Event trigger
 * actions are stored as one packed integer.
 */
using System.Collections.Generic;
using DorreBex;
using LibXmlDatabase;
using IxdeDex.Properties;

namespace IxdeDex
{
    class ConfEventTriggerSetup : ConfBaseSetup
    {
        /// <summary>
        /// Default file names; each is paired with the table name string passed beside it in the
        /// Read and Save calls, and a non-null url goes to the base helper along with them.
        /// </summary>
        private const string DEF_EVENTTRIGGERFILE = "eventtrigger.cfg";
        private const string DEF_EMAILSETUPFILE = "emailsetup.cfg";
        private const string DEF_EMAILRECIPIENTFILE = "emailrecipient.cfg";

        /// <summary>
        /// These fields are passed by ref to the base helpers, so the field itself is what gets
        /// read into or written out.
        /// </summary>
        CXmlTable m_eventtriggerTable = new CXmlTable();
        CXmlTable m_emailsetupTable = new CXmlTable();
        CXmlTable m_emailrecipientTable = new CXmlTable();

        public ConfEventTriggerSetup(){}

        /// <summary>
        /// Returns the base helper's result; GetEventTriggerDataList sees loaded records only after
        /// this call.
        /// </summary>
        public bool ReadEventTriggerFromEncFile(string url = null)
        {
            return ReadFromEncFile(DEF_EVENTTRIGGERFILE, "eventtrigger", ref m_eventtriggerTable, url);
        }

        public bool ReadEmailSetupFromEncFile(string url = null)
        {
            return ReadFromEncFile(DEF_EMAILSETUPFILE, "emailsetup", ref m_emailsetupTable, url);
        }

        public bool ReadEmailRecipientFromEncFile(string url = null)
        {
            return ReadFromEncFile(DEF_EMAILRECIPIENTFILE, "emailrecipient", ref m_emailrecipientTable, url);
        }

        public bool SaveEventTriggerToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_EVENTTRIGGERFILE, "eventtrigger", ref m_eventtriggerTable, url);
        }

        public bool SaveEmailSetupToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_EMAILSETUPFILE, "emailsetup", ref m_emailsetupTable, url);
        }

        public bool SaveEmailRecipientToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_EMAILRECIPIENTFILE, "emailrecipient", ref m_emailrecipientTable, url);
        }

        /// <summary>
        /// Appends rather than replaces. Numbers are stored as their ToString text under an integer
        /// field type so GetEmailSetupData can read them back with GetFieldValueInt, and the field
        /// names here must match the ones read there.
        /// </summary>
        public void AddEmailSetupRecord(ConfEmailSetupData data)
        {
            var recordUpdate = new CXmlRecord();
            recordUpdate.AddField("address", data.address, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("port", data.port.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("securitytype", data.securitytype.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("logonname", data.logonname, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("password", data.password, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("senderemail", data.senderemail, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("sendername", data.sendername, ENUM_FIELDTYPE.STRING_FIELD);
            this.m_emailsetupTable.AddRecord(recordUpdate);
        }

        public bool SaveEmailSetupToEncryptFileWithRecord(ConfEmailSetupData record, string url = null)
        {
            // Clearing first makes the saved file hold exactly this one record. Without it, each
            // save would add another record, and GetEmailSetupData would keep returning the first,
            // older one.
            m_emailsetupTable.Clear();
            AddEmailSetupRecord(record);
            return SaveEmailSetupToEncryptFile(url);
        }

        public void AddEventTriggerRecord(ConfEventTriggerData data)
        {
            var recordUpdate = new CXmlRecord();
            recordUpdate.AddField("eventtype", data.eventtype.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("iscritical", data.iscritical.ToString(), ENUM_FIELDTYPE.BOOLEAN_FIELD);
            // The six flags are packed into one integer, e.g. popup and email give 0x01 + 0x10 =
            // 17; soundtype is not stored.
            recordUpdate.AddField("trigger", data.GetTriggerValue().ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            this.m_eventtriggerTable.AddRecord(recordUpdate);
        }

        public bool SaveEventTriggerToEncryptFileWithRecordList(ConfEventTriggerDataList recordlist, string url = null)
        {
            // Clearing first makes the file match the list exactly; an empty list saves a file
            // with no trigger records.
            m_eventtriggerTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddEventTriggerRecord(recordlist[i]);
            }
            return SaveEventTriggerToEncryptFile(url);            
        }

        public void AddEmailRecipientRecord(ConfEmailRecipientData data)
        {
            var recordUpdate = new CXmlRecord();
            recordUpdate.AddField("name", data.name, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("email", data.email, ENUM_FIELDTYPE.STRING_FIELD);
            this.m_emailrecipientTable.AddRecord(recordUpdate);
        }

        public bool SaveEmailRecipientToEncryptFileWithRecordList(ConfEmailRecipientDataList recordlist, string url = null)
        {
            // Same clear-then-refill pattern as the trigger list, keeping the list's order in the
            // table.
            m_emailrecipientTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddEmailRecipientRecord(recordlist[i]);
            }
            return SaveEmailRecipientToEncryptFile(url);
        }

        public ConfEventTriggerDataList GetEventTriggerDataList()
        {
            var recordlist = m_eventtriggerTable.GetRecordList();
            var arr = new ConfEventTriggerDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                var data = new ConfEventTriggerData();
                data.eventtype = recordlist[i].GetFieldValueInt("eventtype");
                // iscritical is read back as an integer, matching the int field on
                // ConfEventTriggerData.
                data.iscritical = recordlist[i].GetFieldValueInt("iscritical");
                // Unpacks the stored integer into the six flags; soundtype is not restored and
                // stays 0.
                data.SetTriggerItems(recordlist[i].GetFieldValueInt("trigger"));
                arr.Add(data);                
            }
            return arr;
        }

        public ConfEmailSetupData GetEmailSetupData()
        {
            // Only the first record is used, matching the single record
            // SaveEmailSetupToEncryptFileWithRecord writes. Null is returned when there is no
            // first record, so callers must check for it.
            var record = m_emailsetupTable.GetFirstRecord();
            if (record != null)
            {
                return new ConfEmailSetupData
                {
                    address = record.GetFieldValue("address"),
                    port = record.GetFieldValueInt("port"),
                    securitytype = record.GetFieldValueInt("securitytype"),
                    logonname = record.GetFieldValue("logonname"),
                    password = record.GetFieldValue("password"),
                    senderemail = record.GetFieldValue("senderemail"),
                    sendername = record.GetFieldValue("sendername")
                };
            }
            return null;
        }

        public ConfEmailRecipientDataList GetEmailRecipientDataList()
        {
            var recordlist = m_emailrecipientTable.GetRecordList();
            var arr = new ConfEmailRecipientDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                var data = new ConfEmailRecipientData();
                data.name = recordlist[i].GetFieldValue("name");
                data.email = recordlist[i].GetFieldValue("email");
                arr.Add(data);
            }
            return arr;
        }
    }

    /// <summary>
    /// Holds an event type, a criticality value and the actions to take. Only the six bool flags
    /// are packed by GetTriggerValue, each into its own bit from 0x01 to 0x20.
    /// </summary>
    class ConfEventTriggerData
    {
        public int eventtype;
        public int iscritical;

        public bool popup = false;
        public bool snapshot = false;
        public bool beep = false;
        public bool alertmessage = false;
        public bool email = false;
        public bool displayalertmessage = false;        
        public int soundtype = 0;

        public int GetTriggerValue()
        {
            // Each flag adds a distinct power of two, so sums never overlap and the result ranges
            // from 0 to 63 (0x3F).
            int trigger = 0;
            if (popup) trigger += 0x01;
            if (snapshot) trigger += 0x02;
            if (beep) trigger += 0x04;
            if (alertmessage) trigger += 0x08;
            if (email) trigger += 0x10;
            if (displayalertmessage) trigger += 0x20;
            return trigger;
        }

        public void SetTriggerItems(int trigger)
        {
            // Mirrors the masks in GetTriggerValue, so SetTriggerItems(17) sets popup and email
            // and clears the rest. Every flag is assigned, so no earlier value survives, and bits
            // above 0x20 are ignored.
            popup = Utils.IsBitwiseValue(trigger, 0x01);
            snapshot = Utils.IsBitwiseValue(trigger, 0x02);
            beep = Utils.IsBitwiseValue(trigger, 0x04);
            alertmessage = Utils.IsBitwiseValue(trigger, 0x08);
            email = Utils.IsBitwiseValue(trigger, 0x10);
            displayalertmessage = Utils.IsBitwiseValue(trigger, 0x20);
        }
    }

    class ConfEventTriggerDataList : List<ConfEventTriggerData>
    {
    }

    /// <summary>
    /// Stored as a single record, with port and securitytype written as integer text.
    /// </summary>
    class ConfEmailSetupData
    {
        public string address;
        public int port;
        public int securitytype;
        public string logonname;
        public string password;
        public string senderemail;
        public string sendername;        
    }

    /// <summary>
    /// One recipient per record; name and email are stored as strings.
    /// </summary>
    class ConfEmailRecipientData
    {
        public string name;
        public string email;
    }

    class ConfEmailRecipientDataList : List<ConfEmailRecipientData>
    {
    }
}
