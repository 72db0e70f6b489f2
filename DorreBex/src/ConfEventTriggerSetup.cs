/*
 * Keeps three in-memory XML tables (event triggers, email server setup and email recipients) and
 * moves them between config files and plain data objects. Each table has Read and Save methods
 * that pass it by ref, with its default file name and a tag, to ReadFromEncFile or
 * SaveToEncryptFile from ConfBaseSetup. Add methods turn one data object into a record and append
 * it. The WithRecord and WithRecordList savers clear the table, add, then save, so the file holds
 * exactly what was passed. Get methods build fresh data objects from whatever the table holds at
 * that moment.
 */
using System.Collections.Generic;
using LibXmlDatabase;
using System.Data;


namespace DorreBex
{
    public class ConfEventTriggerSetup : ConfBaseSetup
    {
        /// <summary>
        /// Default file names passed to the base read and save helpers. The ByLocation readers
        /// repeat the same names as literals, so a rename must change both places.
        /// </summary>
        private const string DEF_EVENTTRIGGERFILE = "eventtrigger.cfg";
        private const string DEF_EMAILSETUPFILE = "emailsetup.cfg";
        private const string DEF_EMAILRECIPIENTFILE = "emailrecipient.cfg";

        /// <summary>
        /// One table per file. These are the state that every Read, Add, Save and Get method
        /// shares, and each is passed by ref so the base helper can work on it or assign another
        /// table.
        /// </summary>
        private CXmlTable m_eventtriggerTable = new CXmlTable();
        private CXmlTable m_emailsetupTable = new CXmlTable();
        private CXmlTable m_emailrecipientTable = new CXmlTable();

        public ConfEventTriggerSetup()
        {

        }

        /// <summary>
        /// url is forwarded unchanged and is null by default; ReadFromEncFile decides how a null
        /// url relates to the default file name.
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

        /// <summary>
        /// Builds the url by appending a backslash and the file name, so path "C:\conf" gives
        /// "C:\conf\eventtrigger.cfg". A path that already ends in a backslash yields a doubled
        /// separator.
        /// </summary>
        public bool ReadEventTriggerFromEncFileByLocation(string path)
        {
            return ReadFromEncFile(DEF_EVENTTRIGGERFILE, "eventtrigger", ref m_eventtriggerTable, (path + "\\eventtrigger.cfg"));
        }

        public bool ReadEmailSetupFromEncFileByLocation(string path)
        {
            return ReadFromEncFile(DEF_EMAILSETUPFILE, "emailsetup", ref m_emailsetupTable, (path + "\\emailsetup.cfg"));
        }

        public bool ReadEmailRecipientFromEncFileByLocation(string path)
        {
            return ReadFromEncFile(DEF_EMAILRECIPIENTFILE, "emailrecipient", ref m_emailrecipientTable, (path + "\\emailrecipient.cfg"));
        }


        /// <summary>
        /// Writes the table as it currently stands, so callers must Add records or Read first; an
        /// untouched table is saved empty.
        /// </summary>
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
        /// Appends without clearing, so calling it twice leaves two setup records, and
        /// GetEmailSetupData only ever returns the first. Port and security type are stored as
        /// their integer text.
        /// </summary>
        public void AddEmailSetupRecord(ConfEmailSetupData data)
        {
            CXmlRecord record = new CXmlRecord();

            record.AddField("address", data.address, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("port", data.port.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("securitytype", data.securitytype.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("logonname", data.logonname, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("password", data.password, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("senderemail", data.senderemail, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("sendername", data.sendername, ENUM_FIELDTYPE.FIELDTYPE_STRING);

            m_emailsetupTable.AddRecord(record);
        }

        /// <summary>
        /// Clears first so the saved table holds this single setup record. The table stays cleared
        /// and refilled even if the save then returns false.
        /// </summary>
        public bool SaveEmailSetupToEncryptFileWithRecord(ConfEmailSetupData record, string url = null)
        {
            m_emailsetupTable.Clear();

            AddEmailSetupRecord(record);

            return SaveEmailSetupToEncryptFile(url);
        }

        /// <summary>
        /// The six bool flags are packed into one integer trigger field by GetTriggerValue;
        /// GetEventTriggerDataList unpacks it again with SetTriggerItems.
        /// </summary>
        public void AddEventTriggerRecord(ConfEventTriggerData data)
        {
            CXmlRecord record = new CXmlRecord();

            record.AddField("eventtype", data.eventtype.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("iscritical", data.iscritical.ToString(), ENUM_FIELDTYPE.FIELDTYPE_BOOLEAN);
            record.AddField("trigger", data.GetTriggerValue().ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);

            m_eventtriggerTable.AddRecord(record);
        }

        /// <summary>
        /// Replaces the table with the list's records in list order, then saves. An empty list
        /// saves an empty table, and a null list throws on Count after the table has already been
        /// cleared.
        /// </summary>
        public bool SaveEventTriggerToEncryptFileWithRecordList(ConfEventTriggerDataList recordlist, string url = null)
        {
            m_eventtriggerTable.Clear();

            for (int i = 0; i < recordlist.Count; i++)
            {
                AddEventTriggerRecord(recordlist[i]);
            }

            return SaveEventTriggerToEncryptFile(url);
        }

        public void AddEmailRecipientRecord(ConfEmailRecipientData data)
        {
            CXmlRecord record = new CXmlRecord();

            record.AddField("name", data.name, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("email", data.email, ENUM_FIELDTYPE.FIELDTYPE_STRING);

            m_emailrecipientTable.AddRecord(record);
        }

        /// <summary>
        /// Same clear, add in order, then save sequence as the event trigger list saver.
        /// </summary>
        public bool SaveEmailRecipientToEncryptFileWithRecordList(ConfEmailRecipientDataList recordlist, string url = null)
        {
            m_emailrecipientTable.Clear();

            for (int i = 0; i < recordlist.Count; i++)
            {
                AddEmailRecipientRecord(recordlist[i]);
            }

            return SaveEmailRecipientToEncryptFile(url);
        }

        /// <summary>
        /// Builds new objects on each call, so editing the returned items does not touch the table
        /// until they are saved through a WithRecordList method.
        /// </summary>
        public ConfEventTriggerDataList GetEventTriggerDataList()
        {
            CXmlRecordList recordlist = m_eventtriggerTable.GetRecordList();
            ConfEventTriggerDataList list = new ConfEventTriggerDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfEventTriggerData data = new ConfEventTriggerData();

                data.eventtype = recordlist[i].GetFieldValueInt("eventtype");
                data.iscritical = recordlist[i].GetFieldValueInt("iscritical");
                data.SetTriggerItems(recordlist[i].GetFieldValueInt("trigger"));

                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// Returns null when the table holds no record. Only the first record is mapped, matching
        /// the single record that SaveEmailSetupToEncryptFileWithRecord writes.
        /// </summary>
        public ConfEmailSetupData GetEmailSetupData()
        {
            CXmlRecord record = m_emailsetupTable.GetFirstRecord();
            if (record != null)
            {
                ConfEmailSetupData data = new ConfEmailSetupData();

                data.address = record.GetFieldValue("address");
                data.port = record.GetFieldValueInt("port");
                data.securitytype = record.GetFieldValueInt("securitytype");
                data.logonname = record.GetFieldValue("logonname");
                data.password = record.GetFieldValue("password");
                data.senderemail = record.GetFieldValue("senderemail");
                data.sendername = record.GetFieldValue("sendername");

                return data;
            }

            return null;
        }

        /// <summary>
        /// Maps each record's name and email into a new list in table order; an empty table gives
        /// an empty list, not null.
        /// </summary>
        public ConfEmailRecipientDataList GetEmailRecipientDataList()
        {
            CXmlRecordList recordlist = m_emailrecipientTable.GetRecordList();
            ConfEmailRecipientDataList list = new ConfEmailRecipientDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfEmailRecipientData data = new ConfEmailRecipientData();

                data.name = recordlist[i].GetFieldValue("name");
                data.email = recordlist[i].GetFieldValue("email");

                list.Add(data);
            }
            return list;
        }

    }

    /// <summary>
    /// Settings for one event type: its type number, a criticality value, and six flags that are
    /// stored together as a single trigger integer.
    /// </summary>
    public class ConfEventTriggerData
    {
        public int eventtype;
        public int iscritical;

        public bool popup;
        public bool snapshot;
        public bool beep;
        public bool alertmessage;
        public bool email;
        public bool displayalertmessage;

        /// <summary>
        /// Starts from 0 and adds the ENUM_EVENTTRIGGER value of each set flag, so with no flags
        /// set the result is 0. SetTriggerItems reverses this, so both methods must cover the same
        /// enum members.
        /// </summary>
        public int GetTriggerValue()
        {
            int trigger = 0;

            if (popup == true)
                trigger += (int)ENUM_EVENTTRIGGER.POPUP;

            if (snapshot == true)
                trigger += (int)ENUM_EVENTTRIGGER.SNAPSHOT;

            if (beep == true)
                trigger += (int)ENUM_EVENTTRIGGER.BEEP;

            if (alertmessage == true)
                trigger += (int)ENUM_EVENTTRIGGER.ALERTMESSAGE;

            if (email == true)
                trigger += (int)ENUM_EVENTTRIGGER.EMAIL;

            if (displayalertmessage == true)
                trigger += (int)ENUM_EVENTTRIGGER.DISPLAYALERTMESSAGE;

            return (trigger);
        }

        /// <summary>
        /// Assigns all six flags from trigger through Utils.IsBitwiseValue, overwriting earlier
        /// values rather than merging. Any enum member added to GetTriggerValue needs a matching
        /// line here.
        /// </summary>
        public void SetTriggerItems(int trigger)
        {

            popup = Utils.IsBitwiseValue(trigger, (int)ENUM_EVENTTRIGGER.POPUP);
            snapshot = Utils.IsBitwiseValue(trigger, (int)ENUM_EVENTTRIGGER.SNAPSHOT);
            beep = Utils.IsBitwiseValue(trigger, (int)ENUM_EVENTTRIGGER.BEEP);
            alertmessage = Utils.IsBitwiseValue(trigger, (int)ENUM_EVENTTRIGGER.ALERTMESSAGE);
            email = Utils.IsBitwiseValue(trigger, (int)ENUM_EVENTTRIGGER.EMAIL);
            displayalertmessage = Utils.IsBitwiseValue(trigger, (int)ENUM_EVENTTRIGGER.DISPLAYALERTMESSAGE);
        }

    }


    /// <summary>
    /// Named list type taken by SaveEventTriggerToEncryptFileWithRecordList and returned by
    /// GetEventTriggerDataList.
    /// </summary>
    public class ConfEventTriggerDataList : List<ConfEventTriggerData>
    {
    }

    /// <summary>
    /// Each field maps one to one onto the emailsetup record field of the same name.
    /// </summary>
    public class ConfEmailSetupData
    {
        public string address;
        public int port;
        public int securitytype;
        public string logonname;
        public string password;
        public string senderemail;
        public string sendername;
    }

    public class ConfEmailRecipientData
    {
        public string name;
        public string email;
    }

    public class ConfEmailRecipientDataList : List<ConfEmailRecipientData>
    {
    }

}
