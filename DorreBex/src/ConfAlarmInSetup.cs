/*
 * Keeps alarm-input link settings in an XML table that is stored in the encrypted file
 * alarminlink.cfg. It reads and writes that file through the ConfBaseSetup helpers. Each record
 * holds a device id, an alarm id, a parent camera and four link values. GetAlarmInLinkDataList
 * turns the records into typed objects, and AddRecord does the reverse.
 * SaveToEncryptFileWithRecordList replaces every record with the given list and then writes the
 * file. The list reflects file contents only after a successful read.
 */
using System.Collections.Generic;
using System.Linq;
using LibXmlDatabase;

namespace DorreBex
{
    public class ConfAlarmInSetup : ConfBaseSetup
    {
        private const string DEF_ALARMINLINKFILE = "alarminlink.cfg";

        CXmlTable m_alarminlinkTable = new CXmlTable();

        public ConfAlarmInSetup()
        { 
        }

        #region Read/Write from file

        public bool ReadFromEncFile(string url = null)
        {
            return ReadFromEncFile(DEF_ALARMINLINKFILE, "alarminlink", ref m_alarminlinkTable, url);
        }

        public bool ReadFromEncFileByLocation(string path)
        {
            // The given folder is joined to the fixed file name with a backslash. Because the url
            // is not null, the base class uses this path as given, and the default file name is
            // not used to build the path.
            return ReadFromEncFile(DEF_ALARMINLINKFILE, "alarminlink", ref m_alarminlinkTable, path + "\\alarminlink.cfg");
        }

        public bool SaveToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_ALARMINLINKFILE, "alarminlink", ref m_alarminlinkTable, url);
        }
        #endregion

        public void AddRecord(ConfAlarmInLinkData data)
        {
            CXmlRecord recorddata = new CXmlRecord();

            // These field names must match the ones read back in GetAlarmInLinkDataList. The array
            // entries link[0] to link[3] map to link1 to link4.
            recorddata.AddField("deviceid", data.deviceid.ToString());
            recorddata.AddField("alarmid", data.alarmid.ToString());
            recorddata.AddField("parentcamera", data.parentcamera.ToString());
            recorddata.AddField("link1", data.link[0].ToString());
            recorddata.AddField("link2", data.link[1].ToString());
            recorddata.AddField("link3", data.link[2].ToString());
            recorddata.AddField("link4", data.link[3].ToString());
            
            // add to list
            m_alarminlinkTable.AddRecord(recorddata);
        }

        public ConfAlarmInLinkDataList GetAlarmInLinkDataList()
        {
            // get records
            CXmlRecordList records = m_alarminlinkTable.GetRecordList();

            ConfAlarmInLinkDataList datalist = new ConfAlarmInLinkDataList();
            
            for (int i = 0; i < records.Count; i++)
            {
                ConfAlarmInLinkData data = new ConfAlarmInLinkData();

                // Each field is parsed back into an int. The field names and the order of the link
                // entries mirror AddRecord.
                data.deviceid = records[i].GetFieldValueInt("deviceid");
                data.alarmid = records[i].GetFieldValueInt("alarmid");
                data.parentcamera = records[i].GetFieldValueInt("parentcamera");
                data.link[0] = records[i].GetFieldValueInt("link1");
                data.link[1] = records[i].GetFieldValueInt("link2");
                data.link[2] = records[i].GetFieldValueInt("link3");
                data.link[3] = records[i].GetFieldValueInt("link4");

                datalist.Add(data);             
            }

            return datalist;
        }

        public bool SaveToEncryptFileWithRecordList(ConfAlarmInLinkDataList recordlist, string url = null)
        {
            // The table is cleared first so the saved file holds exactly the records in
            // recordlist. An empty list saves a table with no records.
            m_alarminlinkTable.Clear();

            for (int i = 0; i < recordlist.Count; i++)
            {
                AddRecord(recordlist[i]);
            }

            return SaveToEncryptFile(url);
        }
    }

    public class ConfAlarmInLinkData
    {
        public int deviceid;
        public int alarmid;
        public int parentcamera;
        /// <summary>
        /// There are always four link slots, and this class's constructor sets each one to -1.
        /// </summary>
        public int[] link = new int[4];

        public ConfAlarmInLinkData()
        {
            for (int i = 0; i < 4; i++)
            {
                link[i] = -1;
            }
        }
    }

    /// <summary>
    /// A named list type for the records returned by GetAlarmInLinkDataList and accepted by
    /// SaveToEncryptFileWithRecordList.
    /// </summary>
    public class ConfAlarmInLinkDataList : List<ConfAlarmInLinkData>
    { 
    }
}
