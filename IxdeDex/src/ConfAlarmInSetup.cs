/*
 * Converts alarm-input link records to and from a LibXmlDatabase table held in m_alarminlinkTable,
 * and reads or writes that table as the file alarminlink.cfg through the base class. The save path
 * is SaveToEncryptFileWithRecordList, which rebuilds the table from a record list and then writes
 * it. The read path is ReadFromEncFile followed by GetAlarmInLinkDataList.
 */
namespace IxdeDex
{
    class ConfAlarmInSetup : ConfBaseSetup
    {
        #region Member Variables
        private const string DEF_ALARMINLINKFILE   = "alarminlink.cfg";

        private LibXmlDatabase.CXmlTable	m_alarminlinkTable 	= new LibXmlDatabase.CXmlTable();
        #endregion

        public ConfAlarmInSetup()
        {
        }

        #region Read / Save XML file method
          /// <summary>
          /// Passes the fixed file name, the table tag "alarminlink" and the table by reference to
          /// the base class overload; url is forwarded unchanged and is null by default.
          /// </summary>
          public bool ReadFromEncFile(string url = null)
        {
            return this.ReadFromEncFile(ConfAlarmInSetup.DEF_ALARMINLINKFILE, "alarminlink", ref m_alarminlinkTable, url);
        }

        public bool SaveToEncryptFile(string url = null)
        {
            return this.SaveToEncryptFile(ConfAlarmInSetup.DEF_ALARMINLINKFILE, "alarminlink", ref m_alarminlinkTable, url);
        }
        #endregion

        #region Get/Set method
        /// <summary>
        /// Adds one table record with seven number fields; the four link slots map to link1 through
        /// link4, so an unset slot is stored as -1.
        /// </summary>
        public void AddRecord(ConfAlarmInLinkData data)
        {
            LibXmlDatabase.CXmlRecord record = new LibXmlDatabase.CXmlRecord();
            record.AddField("deviceid",     data.deviceid.ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);
            record.AddField("alarmid",      data.alarmid.ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);
            record.AddField("parentcamera", data.parentcamera.ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);
            record.AddField("link1",        data.link[0].ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);
            record.AddField("link2",        data.link[1].ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);
            record.AddField("link3",        data.link[2].ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);
            record.AddField("link4",        data.link[3].ToString(), LibXmlDatabase.ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);

            m_alarminlinkTable.AddRecord(record);
        }

        /// <summary>
        /// Builds a new list with one object per table record, reading each field back as an int
        /// under the same names that AddRecord writes.
        /// </summary>
        public ConfAlarmInLinkDataList GetAlarmInLinkDataList()
        {
            LibXmlDatabase.CXmlRecordList records = m_alarminlinkTable.GetRecordList();
            ConfAlarmInLinkDataList dataList = new ConfAlarmInLinkDataList();
            for (int i = 0; i < records.Count; i++)
            {
                ConfAlarmInLinkData data = new ConfAlarmInLinkData();

                data.deviceid		= records[i].GetFieldValueInt("deviceid");
                data.alarmid		= records[i].GetFieldValueInt("alarmid");
                data.parentcamera	= records[i].GetFieldValueInt("parentcamera");
                data.link[0]		= records[i].GetFieldValueInt("link1");
                data.link[1]		= records[i].GetFieldValueInt("link2");
                data.link[2]		= records[i].GetFieldValueInt("link3");
                data.link[3]		= records[i].GetFieldValueInt("link4");

                dataList.Add(data);
            }
            return dataList;
        }
        #endregion

        public bool SaveToEncryptFileWithRecordList(ConfAlarmInLinkDataList recordlist, string url = null)
        {
            // The table is cleared first, so the saved file holds the records of recordlist in
            // their order and none left over from earlier.
            m_alarminlinkTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                this.AddRecord(recordlist[i]);
            }
            return this.SaveToEncryptFile(url);
        }
    }
}
