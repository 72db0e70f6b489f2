/*
 * Keeps device configuration in three in-memory XML tables: devices, per-channel camera names, and
 * per-device camera items. It converts rows between those tables and typed objects. Devices go in
 * through AddDeviceInfoRecord or AddDeviceInfoRecordEx, which also write each device's camera
 * names or camera items into the matching companion table, stamped with the device id.
 * GetDeviceInfoList or GetDeviceInfoListEx read devices back and rejoin the companion rows by that
 * id. The plain and Ex methods pair the device table with different companion tables, so saving,
 * exporting and importing should use the same variant that filled the tables.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibXmlDatabase;

namespace IxdeDex
{
    #region ConfDeviceInfoData
    /// <summary>
    /// Typed form of one device row. The scalar fields match the fields AddDeviceInfoRecord writes,
    /// except changed and listindex, which are set only by the constructor here and never stored.
    /// cameranameslist is filled by GetDeviceInfoList, and the three item arrays are filled by
    /// GetDeviceInfoListEx.
    /// </summary>
    public class ConfDeviceInfoData
    {
        public int id;
        public string name;
        public string description;
        public string address;
        public int port;
        public int portex1;
        public int portex2;
        public int portex3;
        public string username;
        public string password;
        public int devicetype;
        public int protocoltype;
        public string setupurl;
        /// <summary>
        /// Channel count. Zero makes both enabled-array getters return null. With "*" it sets the
        /// length of the generated index array.
        /// </summary>
        public int channels;        
        /// <summary>
        /// Either "*" for every channel or a string handed to
        /// DorreBex.Utils.ConvertStringToIntArray. It is stored under the field name
        /// "enablechannels".
        /// </summary>
        public string enabledchannels;
        /// <summary>
        /// Same format as enabledchannels, stored under the field name "enablemotions".
        /// </summary>
        public string enabledmotions;
        public int readnamefromcamera;
        public int inputs;
        public int outputs;
        public int enabled;
        public int masterid;
        /// <summary>
        /// Not written to or read from any table in this class.
        /// </summary>
        public bool changed; 
        public int listindex;     

        public ConfCameraNamesDataList cameranameslist;
        public ConfDeviceItemInfoData[] cameraarray;
        public ConfDeviceItemInfoData[] inputarray;
        public ConfDeviceItemInfoData[] outputarray;
        /// <summary>
        /// With both enable strings left null, the getters do not take the "*" path and pass null
        /// to the converter.
        /// </summary>
        public ConfDeviceInfoData()
        {
            changed = false;
            listindex = -1;
            this.enabledchannels = null;
            this.enabledmotions = null;
        }
        /// <summary>
        /// String formatting of a device yields its address rather than its name.
        /// </summary>
        public override string ToString()
        {
            return this.address;
        }

        /// <summary>
        /// Zero channels gives null, not an empty array. "*" expands to zero-based indices: for
        /// example, channels 4 gives {0,1,2,3}. Any other value, including null, goes to the
        /// converter unchanged.
        /// </summary>
        public int[] GetEnabledChannelArray()
        {
            if (this.channels == 0)
            {
                return null;
            }
            if (this.enabledchannels == "*")
            {
                int[] intarray = new int[this.channels];
                for (int i = 0; i < this.channels; i++)
                {
                    intarray[i] = i;
                }
                return intarray;
            }
            else
            {
                return DorreBex.Utils.ConvertStringToIntArray(this.enabledchannels);
            }
        }
        /// <summary>
        /// Same rules as GetEnabledChannelArray applied to enabledmotions, so both arrays share the
        /// channel count and zero-based indexing.
        /// </summary>
        public int[] GetEnabledMotionChannelArray()
        {
            if (this.channels == 0)
            {
                return null;
            }
            if (this.enabledmotions == "*")
            {
                int[] intarray = new int[this.channels];
                for (int i = 0; i < this.channels; i++)
                {
                    intarray[i] = i;
                }
                return intarray;
            }
            else
            {
                return DorreBex.Utils.ConvertStringToIntArray(this.enabledmotions);
            }
        }

    }

    public class ConfDeviceInfoDataList : List<ConfDeviceInfoData>
    {
        public ConfDeviceInfoDataList() : base() { }
    }
    #endregion

    #region ConfDeviceItemInfoData
    /// <summary>
    /// One camera item row as stored in the camera item table. AddDeviceInfoRecordEx overwrites
    /// deviceid before writing the row. masterid and parentid are neither written nor read by this
    /// class.
    /// </summary>
    public class ConfDeviceItemInfoData
    {
        public int masterid;
        public int id;
        public int parentid;
        public string name;
        public string nameex;
        public int type;
        public string description;
        public bool enabled;
        public bool motionenabled;

        public int deviceid;
        
        public ConfDeviceItemInfoData()
        {
        }
    }

    public class ConfDeviceItemInfoDataList : List<ConfDeviceItemInfoData>
    {
        public ConfDeviceItemInfoDataList() : base() { }
    }
    #endregion

    #region ConfCameraNamesData
    /// <summary>
    /// One camera name row. SetCameraName treats the pair deviceid and channel as its lookup key.
    /// </summary>
    public class ConfCameraNamesData
    {
        public int deviceid;
        public int channel;
        public string name;
        public ConfCameraNamesData()
        {
        }
    }

    public class ConfCameraNamesDataList : List<ConfCameraNamesData>
    {
        public ConfCameraNamesDataList() : base() { }
    }
    #endregion

    /// <summary>
    /// Owns the three tables and fills them only through the methods below. File reading, saving
    /// and index handling come from the ConfBaseSetup base class.
    /// </summary>
    class ConfDeviceSetup : ConfBaseSetup
    {
        /// <summary>
        /// The table name constants below are also the section names used to pull each table back
        /// out of a combined export file.
        /// </summary>
        const string DEF_DEVICESETUPFILE = "deviceinfo.cfg";
        const string DEF_DEVICESETUPINDEXFILE = "deviceinfoindex.cfg";
        const string DEF_TABLENAME = "deviceinfo";
        
        const string DEF_CAMERANAMESTABLENAME = "cameranames";
        const string DEF_CAMERANAMESFILE = "cameranames.cfg";

        const string DEF_CAMERAINFOTABLENAME = "camera";
        
        /// <summary>
        /// m_deviceTable and m_cameranamesTable are passed by ref to the base helpers, so those
        /// helpers can replace the instance held here.
        /// </summary>
        CXmlTable m_deviceTable = new CXmlTable();
        CXmlTable m_cameranamesTable = new CXmlTable();
        CXmlTable m_camerainfoTable = new CXmlTable();


        public ConfDeviceSetup()
        {
        }

        /// <summary>
        /// Only the device table is cleared. Camera names and camera items stay, so re-adding
        /// devices afterwards appends their companion rows beside any rows already held for the
        /// same device.
        /// </summary>
        public void ClearDeviceInfoTable()
        {
            m_deviceTable.Clear();
        }

        /// <summary>
        /// Builds one device record from the object and writes each camera name to the names table.
        /// The camera item table and the item arrays are not touched. The name rows are added
        /// before the device record itself.
        /// </summary>
        public void AddDeviceInfoRecord(ConfDeviceInfoData deviceinfo)
        {
            CXmlRecord xmlrecord = new CXmlRecord();
            xmlrecord.AddField("id", deviceinfo.id.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("name", deviceinfo.name, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("address", deviceinfo.address, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("port", deviceinfo.port.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("portex1", deviceinfo.portex1.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("portex2", deviceinfo.portex2.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("portex3", deviceinfo.portex3.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("username", deviceinfo.username, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("password", deviceinfo.password, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("devicetype", deviceinfo.devicetype.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("protocoltype", deviceinfo.protocoltype.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("setupurl", deviceinfo.setupurl, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("channels", deviceinfo.channels.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("inputs", deviceinfo.inputs.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("outputs", deviceinfo.outputs.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("readnamefromcamera", deviceinfo.readnamefromcamera.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("enablechannels", deviceinfo.enabledchannels, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("enablemotions", deviceinfo.enabledmotions, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            // The integer is written as its decimal text and read back with GetFieldValueInt.
            xmlrecord.AddField("enabled", deviceinfo.enabled.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_TIMESTRING);

            if (deviceinfo.cameranameslist != null)
            {
                for (int i = 0; i < deviceinfo.cameranameslist.Count; i++)
                {
                    // Stamping the id onto the caller's objects here lets names created before the
                    // device had its id join back correctly in GetDeviceInfoList.
                    deviceinfo.cameranameslist[i].deviceid = deviceinfo.id;
                    AddCameraNamesRecord(deviceinfo.cameranameslist[i]);
                }
            }
            
            m_deviceTable.AddRecord(xmlrecord);
        }

        /// <summary>
        /// Writes the same device fields as AddDeviceInfoRecord, but the companion rows come from
        /// cameraarray and go to the camera item table. cameranameslist, inputarray and outputarray
        /// are ignored.
        /// </summary>
        public void AddDeviceInfoRecordEx(ConfDeviceInfoData deviceinfo)
        {
            CXmlRecord xmlrecord = new CXmlRecord();
            xmlrecord.AddField("id", deviceinfo.id.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("name", deviceinfo.name, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("address", deviceinfo.address, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("port", deviceinfo.port.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("portex1", deviceinfo.portex1.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("portex2", deviceinfo.portex2.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("portex3", deviceinfo.portex3.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("username", deviceinfo.username, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("password", deviceinfo.password, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("devicetype", deviceinfo.devicetype.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("protocoltype", deviceinfo.protocoltype.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("setupurl", deviceinfo.setupurl, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("channels", deviceinfo.channels.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("inputs", deviceinfo.inputs.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("outputs", deviceinfo.outputs.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("readnamefromcamera", deviceinfo.readnamefromcamera.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("enablechannels", deviceinfo.enabledchannels, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("enablemotions", deviceinfo.enabledmotions, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("enabled", deviceinfo.enabled.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_TIMESTRING);

            if (deviceinfo.cameraarray != null)
            {
                for (int i = 0; i < deviceinfo.cameraarray.Length; i++)
                {
                    // Slots left null by GetDeviceInfoListEx when no camera rows exist are skipped.
                    if (deviceinfo.cameraarray[i] == null)
                    {
                        continue;
                    }
                    // As in AddDeviceInfoRecord, the caller's item objects get the device id so
                    // GetDeviceInfoListEx can select them back by deviceid.
                    deviceinfo.cameraarray[i].deviceid = deviceinfo.id;
                    AddDeviceItemRecord(m_camerainfoTable, deviceinfo.cameraarray[i]);
                }
            }
            
            m_deviceTable.AddRecord(xmlrecord);
        }

        /// <summary>
        /// Appends without checking for an existing deviceid and channel pair. SetCameraName is the
        /// method that updates or removes a row in place.
        /// </summary>
        public void AddCameraNamesRecord(ConfCameraNamesData cameranames)
        {
            CXmlRecord xmlrecord = new CXmlRecord();
            xmlrecord.AddField("deviceid", cameranames.deviceid.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("channel", cameranames.channel.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("name", cameranames.name, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            m_cameranamesTable.AddRecord(xmlrecord);
        }
        /// <summary>
        /// Writes to whichever table is passed in. The bools are stored as "1" or "0", and
        /// GetDeviceItemInfoDataList reads any value above zero as true. parentid and masterid are
        /// not stored.
        /// </summary>
        public void AddDeviceItemRecord(CXmlTable table, ConfDeviceItemInfoData deviceitem)
        {
            CXmlRecord xmlrecord = new CXmlRecord();
            xmlrecord.AddField("deviceid", deviceitem.deviceid.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("id", deviceitem.id.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("name", deviceitem.name, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("nameex", deviceitem.nameex, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("type", deviceitem.type.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
            xmlrecord.AddField("description", deviceitem.description, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            xmlrecord.AddField("enabled", ((deviceitem.enabled) ? "1" : "0"), ENUM_FIELDTYPE.ENUM_FIELDTYPE_TIMESTRING);
            xmlrecord.AddField("motionenabled", ((deviceitem.motionenabled) ? "1" : "0"), ENUM_FIELDTYPE.ENUM_FIELDTYPE_TIMESTRING);
            
            table.AddRecord(xmlrecord);
        }

        /// <summary>
        /// On success the id field is checked against the device index file. Camera names are read
        /// only for the default location (url null). With an explicit url the names table keeps its
        /// current rows. The camera item table is never read here.
        /// </summary>
        public bool ReadDeviceInfoFromEncFile(string url = null)
        {
            if (ReadFromEncFile(DEF_DEVICESETUPFILE, DEF_TABLENAME, ref m_deviceTable, url))
            {
                ValidateNextIndex(DEF_DEVICESETUPINDEXFILE, m_deviceTable, "id");
                if (url == null)
                {
                    ReadCameraNamesFromEncFile(url);
                }
                return true;
            }
            return false;
        }
        /// <summary>
        /// The camera names are saved only for the default location. The return value reflects only
        /// the device table save.
        /// </summary>
        public bool SaveDeviceInfoToEncryptFile(string url = null)
        {
            if (SaveToEncryptFile(DEF_DEVICESETUPFILE, DEF_TABLENAME, ref m_deviceTable, url))
            {
                if (url == null)
                {
                    SaveCameraNamesToEncryptFile(url);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Exports the current in-memory tables, not the files on disk. The device XML comes first
        /// and the camera names XML follows. ReadDeviceInfoFromEncryptImportFile separates them
        /// again by table name.
        /// </summary>
        public bool SaveDeviceInfoToEncryptExportFile(String url)
        {
            CXmlDatabase xmldatabase = new CXmlDatabase();
            String deviceinfodata = m_deviceTable.GetXml(DEF_TABLENAME); 
            String cameranamesdata = m_cameranamesTable.GetXml(DEF_CAMERANAMESTABLENAME);

            return xmldatabase.SaveToEncryptFile("ENCRYPTION_KEY_PLACEHOLDER", deviceinfodata + cameranamesdata, url);
        }
        /// <summary>
        /// Pairs the device table with the camera item table, so the matching reader is
        /// ReadDeviceInfoFromEncryptImportFileEx.
        /// </summary>
        public bool SaveDeviceInfoToEncryptExportFileEx(String url)
        {
            CXmlDatabase xmldatabase = new CXmlDatabase();
            String deviceinfodata = m_deviceTable.GetXml(DEF_TABLENAME); 
            String cameraarraydata = m_camerainfoTable.GetXml(DEF_CAMERAINFOTABLENAME);

            return xmldatabase.SaveToEncryptFile("ENCRYPTION_KEY_PLACEHOLDER", deviceinfodata + cameraarraydata, url);
        }
        /// <summary>
        /// If loading the encrypted file fails, false is returned with both tables untouched. After
        /// a successful load both tables are cleared before parsing, so a device section that fails
        /// to parse leaves both empty and returns false. The result of the camera names load is
        /// ignored.
        /// </summary>
        public bool ReadDeviceInfoFromEncryptImportFile(String url)
        {
            CXmlDatabase xmldatabase = new CXmlDatabase();
            String xmlstring = "";
            if (xmldatabase.LoadFromEncryptFile("ENCRYPTION_KEY_PLACEHOLDER", url, ref xmlstring) == false)
            {
                return false;
            }
            
            m_deviceTable.Clear();
            m_cameranamesTable.Clear();
            if (m_deviceTable.LoadFromXml(xmlstring, DEF_TABLENAME) == true)
            {
                m_cameranamesTable.LoadFromXml(xmlstring, DEF_CAMERANAMESTABLENAME);
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same flow as ReadDeviceInfoFromEncryptImportFile but using the camera item table. The
        /// item load result does not affect the return value.
        /// </summary>
        public bool ReadDeviceInfoFromEncryptImportFileEx(String url)
        {
            CXmlDatabase xmldatabase = new CXmlDatabase();
            String xmlstring = "";
            if (xmldatabase.LoadFromEncryptFile("ENCRYPTION_KEY_PLACEHOLDER", url, ref xmlstring) == false)
            {
                return false;
            }
            
            // The device and camera item tables are cleared here, so the imported rows replace
            // the ones already held. The camera names table is left as it is.
            m_deviceTable.Clear();
            m_camerainfoTable.Clear();
            if (m_deviceTable.LoadFromXml(xmlstring, DEF_TABLENAME) == true)
            {
                m_camerainfoTable.LoadFromXml(xmlstring, DEF_CAMERAINFOTABLENAME);
                return true;
            }
            return false;
        }
        
        /// <summary>
        /// With no fieldname every device row is used. Otherwise only the rows SelectRecords
        /// returns for that field and value are used. Every device triggers a full scan of the
        /// names table, so the work grows with devices times name rows.
        /// </summary>
        public ConfDeviceInfoDataList GetDeviceInfoList(string fieldname = null, string fieldvalue = null)
        {
            CXmlRecordList recordlist = null;
            if (fieldname == null)
            {
                recordlist = m_deviceTable.GetRecordList();
            }
            else
            {
                recordlist = new CXmlRecordList();
                m_deviceTable.SelectRecords(fieldname, fieldvalue, ref recordlist);
            }

            ConfDeviceInfoDataList deviceinfolist = new ConfDeviceInfoDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfDeviceInfoData deviceinfo = new ConfDeviceInfoData();
                deviceinfo.id = recordlist[i].GetFieldValueInt("id");
                deviceinfo.name = recordlist[i].GetFieldValue("name");
                deviceinfo.address = recordlist[i].GetFieldValue("address");
                deviceinfo.port = recordlist[i].GetFieldValueInt("port");
                deviceinfo.portex1 = recordlist[i].GetFieldValueInt("portex1");
                deviceinfo.portex2 = recordlist[i].GetFieldValueInt("portex2");
                deviceinfo.portex3 = recordlist[i].GetFieldValueInt("portex3");
                deviceinfo.username = recordlist[i].GetFieldValue("username");
                deviceinfo.password = recordlist[i].GetFieldValue("password");
                deviceinfo.devicetype = recordlist[i].GetFieldValueInt("devicetype");
                deviceinfo.protocoltype = recordlist[i].GetFieldValueInt("protocoltype");
                deviceinfo.setupurl = recordlist[i].GetFieldValue("setupurl");
                deviceinfo.channels = recordlist[i].GetFieldValueInt("channels");
                deviceinfo.inputs = recordlist[i].GetFieldValueInt("inputs");
                deviceinfo.outputs = recordlist[i].GetFieldValueInt("outputs");
                deviceinfo.readnamefromcamera = recordlist[i].GetFieldValueInt("readnamefromcamera");
                deviceinfo.enabledchannels = recordlist[i].GetFieldValue("enablechannels");
                deviceinfo.enabledmotions = recordlist[i].GetFieldValue("enablemotions");
                deviceinfo.enabled = recordlist[i].GetFieldValueInt("enabled");

                // Matches on the text of the id: device 7 gets the rows whose deviceid field reads
                // "7".
                deviceinfo.cameranameslist = GetCameraNameDataList("deviceid", deviceinfo.id.ToString());
                deviceinfolist.Add(deviceinfo);
            }
            
            return deviceinfolist;
        }
        
        /// <summary>
        /// Like GetDeviceInfoList, but it attaches camera items instead of names. When a device has
        /// item rows, cameraarray has one entry per row in table order, so its length can differ
        /// from channels. When it has none, cameraarray is channels slots, all null: for example,
        /// channels 4 gives four nulls, which AddDeviceInfoRecordEx later skips.
        /// </summary>
        public ConfDeviceInfoDataList GetDeviceInfoListEx(string fieldname = null, string fieldvalue = null)
        {
            CXmlRecordList recordlist = null;
            if (fieldname == null)
            {
                recordlist = m_deviceTable.GetRecordList();
            }
            else
            {
                recordlist = new CXmlRecordList();
                m_deviceTable.SelectRecords(fieldname, fieldvalue, ref recordlist);
            }

            ConfDeviceInfoDataList deviceinfolist = new ConfDeviceInfoDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfDeviceInfoData deviceinfo = new ConfDeviceInfoData();
                deviceinfo.id = recordlist[i].GetFieldValueInt("id");
                deviceinfo.name = recordlist[i].GetFieldValue("name");
                deviceinfo.address = recordlist[i].GetFieldValue("address");
                deviceinfo.port = recordlist[i].GetFieldValueInt("port");
                deviceinfo.portex1 = recordlist[i].GetFieldValueInt("portex1");
                deviceinfo.portex2 = recordlist[i].GetFieldValueInt("portex2");
                deviceinfo.portex3 = recordlist[i].GetFieldValueInt("portex3");
                deviceinfo.username = recordlist[i].GetFieldValue("username");
                deviceinfo.password = recordlist[i].GetFieldValue("password");
                deviceinfo.devicetype = recordlist[i].GetFieldValueInt("devicetype");
                deviceinfo.protocoltype = recordlist[i].GetFieldValueInt("protocoltype");
                deviceinfo.setupurl = recordlist[i].GetFieldValue("setupurl");
                deviceinfo.channels = recordlist[i].GetFieldValueInt("channels");
                deviceinfo.inputs = recordlist[i].GetFieldValueInt("inputs");
                deviceinfo.outputs = recordlist[i].GetFieldValueInt("outputs");
                deviceinfo.readnamefromcamera = recordlist[i].GetFieldValueInt("readnamefromcamera");
                deviceinfo.enabledchannels = recordlist[i].GetFieldValue("enablechannels");
                deviceinfo.enabledmotions = recordlist[i].GetFieldValue("enablemotions");
                deviceinfo.enabled = recordlist[i].GetFieldValueInt("enabled");
                CXmlRecordList recordlist2 = new CXmlRecordList();
                // SelectRecords returns the number of rows it put into recordlist2, and only a
                // positive count takes the row path.
                if (m_camerainfoTable.SelectRecords("deviceid", deviceinfo.id.ToString(), ref recordlist2) > 0)
                {
                    deviceinfo.cameraarray = GetDeviceItemInfoDataList(recordlist2);
                }
                else
                {
                    deviceinfo.cameraarray = new ConfDeviceItemInfoData[deviceinfo.channels];
                }
                // Inputs and outputs have no stored table here, so these are always fresh arrays
                // of null slots sized by the counts.
                deviceinfo.inputarray = new ConfDeviceItemInfoData[deviceinfo.inputs];
                deviceinfo.outputarray = new ConfDeviceItemInfoData[deviceinfo.outputs];
                deviceinfolist.Add(deviceinfo);
            }
            
            return deviceinfolist;
        }

        /// <summary>
        /// Passes the device index file name to the base class helper of the same name and returns
        /// its result.
        /// </summary>
        public int GetNextIndexWithIncrease()
        {
            return GetNextIndexWithIncrease(DEF_DEVICESETUPINDEXFILE);
        }

        public bool ReadCameraNamesFromEncFile(string url = null)
        {
            return ReadFromEncFile(DEF_CAMERANAMESFILE, DEF_CAMERANAMESTABLENAME, ref m_cameranamesTable, url);
        }

        /// <summary>
        /// The location is joined to the file name with a backslash: path "C:\cfg" becomes
        /// "C:\cfg\cameranames.cfg", which is passed as the url.
        /// </summary>
        public bool ReadCameraNamesFromEncFileByLocation(string path)
        {
            return ReadFromEncFile(DEF_CAMERANAMESFILE, DEF_CAMERANAMESTABLENAME, ref m_cameranamesTable, path + "\\" + DEF_CAMERANAMESFILE);
        }

        public bool SaveCameraNamesToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_CAMERANAMESFILE, DEF_CAMERANAMESTABLENAME, ref m_cameranamesTable, url);
        }

        /// <summary>
        /// A null or empty name deletes the matching row, or does nothing if there is none. A
        /// missing row is created, and an existing row has only its name replaced. The change stays
        /// in memory until the names table is saved.
        /// </summary>
        public void SetCameraName(int deviceid, int channel, string name)
        {
            CXmlRecord record = m_cameranamesTable.GetRecordByFieldValues("deviceid", deviceid.ToString(), "channel", channel.ToString());
            if (name == null || name == "")
            {
                if (record != null)
                {
                    m_cameranamesTable.DeleteRecord(record);
                }
                return;
            }

            if (record == null)
            {
                record = new CXmlRecord();
                record.AddField("deviceid", deviceid.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
                record.AddField("channel", channel.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INTEGER);
                record.AddField("name", name, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
                m_cameranamesTable.AddRecord(record);
                return;
            }
            record.SetFieldValue("name", name);
        }

        /// <summary>
        /// Always reads every row and filters in the loop by comparing the named field's text with
        /// fieldvalue using string equality, which is ordinal and case-sensitive. A null fieldname
        /// returns all rows.
        /// </summary>
        public ConfCameraNamesDataList GetCameraNameDataList(string fieldname = null, string fieldvalue = null)
        {
            CXmlRecordList recordlist = m_cameranamesTable.GetRecordList();            
            ConfCameraNamesDataList cameranameslist = new ConfCameraNamesDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfCameraNamesData cameranames = new ConfCameraNamesData();
                cameranames.deviceid = recordlist[i].GetFieldValueInt("deviceid");
                cameranames.channel = recordlist[i].GetFieldValueInt("channel");
                cameranames.name = recordlist[i].GetFieldValue("name");

                if (fieldname != null)
                {
                    if (recordlist[i].GetFieldValue(fieldname) == fieldvalue)
                    {
                        cameranameslist.Add(cameranames);
                    }
                }
                else
                {
                    cameranameslist.Add(cameranames);
                }
            }
            return cameranameslist;
        }
       /// <summary>
       /// Converts rows in the given order, so the array follows table order rather than id or
       /// channel. Zero rows give an empty array, not null.
       /// </summary>
       public ConfDeviceItemInfoData[] GetDeviceItemInfoDataList(CXmlRecordList recordlist)
        {
            ConfDeviceItemInfoDataList dataList = new ConfDeviceItemInfoDataList ();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfDeviceItemInfoData iteminfoData = new ConfDeviceItemInfoData();
                iteminfoData.deviceid = recordlist[i].GetFieldValueInt("deviceid");
                iteminfoData.id = recordlist[i].GetFieldValueInt("id");
                iteminfoData.name = recordlist[i].GetFieldValue("name");
                iteminfoData.nameex = recordlist[i].GetFieldValue("nameex");
                iteminfoData.type = recordlist[i].GetFieldValueInt("type");
                iteminfoData.description = recordlist[i].GetFieldValue("description");
                iteminfoData.enabled = (recordlist[i].GetFieldValueInt("enabled") > 0) ? true : false;
                iteminfoData.motionenabled = (recordlist[i].GetFieldValueInt("motionenabled") > 0) ? true : false;
                dataList.Add(iteminfoData);
            }
           return dataList.ToArray();
        }
    }


}
