/*
 * Holds server configuration in three structs (database, network and device) and moves it to and
 * from one encrypted file. Writing builds one XML table per struct, joins the three fragments
 * under the section names database, network and device, and encrypts the combined text. Reading
 * decrypts that text and loads each section by name, so both sides must use the same section and
 * field names. GetEncData and ReceiveDataFromServer run the same file round-trip through a scratch
 * file so the encrypted content can travel as a byte array. File locations default to a configs
 * folder under the program data directory.
 */
using System;
using System.Linq;
using System.IO;
using LibXmlDatabase;

namespace DorreBex
{
    public class ConfServerSetup
    {
        /// <summary>
        /// Database connection and retention settings; the file stores deletionschedule as a
        /// six-digit HHmmss string, so only its hours, minutes and seconds survive a save and
        /// reload.
        /// </summary>
        public struct ST_DATABASE
        {
            public string name;
            public string server;
            public string user;
            public string password;
            public int datadurationdays;
            public TimeSpan deletionschedule;
            public bool usereference;
        }
        /// <summary>
        /// Port numbers and service endpoints; serviceaddress must be non-null before
        /// WriteToEncFile, which calls ToString on it.
        /// </summary>
        public struct ST_NETWORK
        {
            public int commandport;
            public int eventport;
            public int streamport;
            public int controlport;
            public string serviceaddress;

            public ST_SERVICESERVER frserver;
            public ST_SERVICESERVER posserver;
        }
        public struct ST_DEVICEETC
        {
            public int timesynchinterval;
        }
		
        /// <summary>
        /// A use value greater than zero makes WriteToEncFile also store address and port;
        /// otherwise only use is written.
        /// </summary>
        public struct ST_SERVICESERVER
        {
            public int use;
            public string address;
            public int port;
        }

        /// <summary>
        /// Names of the persistent setup file and of the scratch file used when converting to and
        /// from byte arrays; both go in the configs folder unless the caller passes a full path.
        /// </summary>
        const string DEF_SERVERSETUPFILE = "setup.cfg";
        const string DEF_SERVERSETUPTEMPFILE = "setup.tmp";

        /// <summary>
        /// Backing fields for the properties below; because these are structs, a getter returns a
        /// copy, so changing a field of the returned value changes nothing stored unless the value
        /// is assigned back.
        /// </summary>
        ST_DATABASE m_stDatabase;
        ST_NETWORK m_stNetwork;
        ST_DEVICEETC m_stDeviceETC;

        public ST_DATABASE DatabaseValue { get { return m_stDatabase; } set { m_stDatabase = value; } }
        public ST_NETWORK NetworkValue { get { return m_stNetwork; } set { m_stNetwork = value; } }
        public ST_DEVICEETC DeviceETCValue { get { return m_stDeviceETC; } set { m_stDeviceETC = value; } }

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfServerSetup()
        {
            // These defaults apply until a file is read: 30 days of retention, a midnight deletion
            // schedule, ports 6000, 6100, 6200 and 6300, and a sync interval of 0.
            m_stDatabase = new ST_DATABASE();
            m_stDatabase.name = "";
            m_stDatabase.server = "";
            m_stDatabase.password = "";
            m_stDatabase.user = "";
            m_stDatabase.datadurationdays = 30;
            m_stDatabase.deletionschedule = new TimeSpan(0, 0, 0);

            ST_NETWORK stNetwork = new ST_NETWORK();
            stNetwork.commandport = 6000;
            stNetwork.eventport = 6100;
            stNetwork.streamport = 6200;
            stNetwork.controlport = 6300;
            stNetwork.serviceaddress = "";

            // The network defaults are built in a local copy and then stored through the property,
            // which replaces the whole struct.
            this.NetworkValue = stNetwork;

            m_stDeviceETC.timesynchinterval = 0;
        }
        /// <summary>
        /// Writes the encrypted bytes unchanged to the scratch file and parses it with
        /// ReadFromEncFile, so the bytes must be in the format WriteToEncFile produces; the scratch
        /// file is then deleted and the parse result returned.
        /// </summary>
        public bool ReceiveDataFromServer(byte[] arrEncData, string filepath = null)
        {
            string spath = "";
            // A caller folder gets configs appended, e.g. C:\Data leads to
            // C:\Data\configs\setup.tmp.
            if (filepath == null)
            {
                spath = Utils.ProgramDataDirectory() + "\\configs\\";
            }
            else
            {
                spath = filepath + "\\configs\\";
            }
            Utils.CheckFolderExist(spath, true);
            spath += DEF_SERVERSETUPTEMPFILE;

            // FileMode.CreateNew fails if the file already exists, so a leftover scratch file has
            // to be deleted first.
            if (File.Exists(spath))
            {
                File.Delete(spath);
            }
            FileStream fs = new FileStream(spath, FileMode.CreateNew);
            BinaryWriter w = new BinaryWriter(fs);
            w.Write(arrEncData);
            w.Close();
            fs.Close();
            bool ret = ReadFromEncFile(spath);
            File.Delete(spath);
            return ret;
        }
        /// <summary>
        /// The path is joined without a separator, so it must already end in a backslash, e.g.
        /// C:\Data\configs\ gives C:\Data\configs\setup.cfg.
        /// </summary>
        public bool ReadFromEncFileEx(string path)
        {
            string spath = path + DEF_SERVERSETUPFILE;
            return ReadFromEncFile(spath);
        }
        /// <summary>
        /// Read set-up information
        /// </summary>
        /// <param name="url"> Setup file path </param>
        /// <returns></returns>
        public bool ReadFromEncFile(string url = null)
        {
            // A null url selects the default file in the program data configs folder; any other
            // value is used as the full file name.
            string strFilePath = "";

            if (url == null)
            {
                strFilePath = Utils.ProgramDataDirectory() + "\\configs\\" + DEF_SERVERSETUPFILE;
            }
            else
            {
                strFilePath = url;
            }

            // A missing file returns false and leaves every in-memory value as it was.
            if (!File.Exists(strFilePath))
            {
                Console.WriteLine("ReadFromEncFile [ConfServerSetup.cs] : File not found {0}", strFilePath);
                return false;
            }

            CXmlDatabase source = new CXmlDatabase();
            string strXmlString = "";
            // A decryption failure also returns false without changing any values.
            if (!source.LoadFromEncryptFile("<ENCRYPTION_KEY>", strFilePath, ref strXmlString))
            {
                return false;
            }
            // database
            CXmlTable xmlDatabase = new CXmlTable();
            // Each section is applied only if it loads, so a missing section keeps the values
            // already in memory while the other sections are still updated.
            if (xmlDatabase.LoadFromXml(strXmlString, "database"))
            {
                // UpdateDatabaseValue builds a fresh struct, so a non-positive duration leaves 0
                // in datadurationdays, an unparsable schedule leaves a zero TimeSpan, and
                // usereference becomes false.
                UpdateDatabaseValue(xmlDatabase.GetFieldValue("name"),
                                    xmlDatabase.GetFieldValue("server"),
                                    xmlDatabase.GetFieldValue("user"),
                                    xmlDatabase.GetFieldValue("password"),
                                    xmlDatabase.GetFieldValueInt("datadurationdays"),
                                    xmlDatabase.GetFieldValue("deletionschedule"));
            }
            // network
            CXmlTable xmlNetwork = new CXmlTable();
            if (xmlNetwork.LoadFromXml(strXmlString, "network"))
            {
                // The network section overwrites the four ports, serviceaddress and frserver;
                // posserver is not touched.
                m_stNetwork.commandport = xmlNetwork.GetFieldValueInt("commandport");
                m_stNetwork.eventport = xmlNetwork.GetFieldValueInt("eventport");
                m_stNetwork.streamport = xmlNetwork.GetFieldValueInt("streamport");
                m_stNetwork.controlport = xmlNetwork.GetFieldValueInt("controlport");
                m_stNetwork.serviceaddress = xmlNetwork.GetFieldValue("serviceaddress");

                // The frserver address and port are read even when use is zero, which is the case
                // where WriteToEncFile did not store them.
                m_stNetwork.frserver = new ST_SERVICESERVER() { use = xmlNetwork.GetFieldValueInt("frserveruse"), address = xmlNetwork.GetFieldValue("frserveraddress"), port = xmlNetwork.GetFieldValueInt("frserverport") };
            }

            // deviceetc
            CXmlTable xmlDeviceETC = new CXmlTable();
            if (xmlDeviceETC.LoadFromXml(strXmlString, "device"))
            {
                m_stDeviceETC.timesynchinterval = xmlDeviceETC.GetFieldValueInt("synchinterval");
            }
            // True means the file was found and decrypted, not that any section was present.
            return true;
        }

        /// <summary>
        /// Same trailing-separator rule as ReadFromEncFileEx: the path must end in a backslash.
        /// </summary>
        public bool WriteToEncFileEx(string path)
        {
            string spath = path + DEF_SERVERSETUPFILE;
            return WriteToEncFile(spath);
        }
        /// <summary>
        /// Write setup information
        /// </summary>
        /// <param name="url"> Setup file path</param>
        /// <returns></returns>
        public bool WriteToEncFile(string url = null)
        {
            string strFilePath = "";
            if (url == null)
            {
                strFilePath = Utils.ProgramDataDirectory() + "\\configs\\" + DEF_SERVERSETUPFILE;
            }
            else
            {
                strFilePath = url;
            }

            // database
            CXmlTable xmlDatabase = new CXmlTable();
            CXmlRecord cRecord = new CXmlRecord();
            cRecord.AddField("name", DatabaseValue.name, ENUM_FIELDTYPE.FT_STRING);
            cRecord.AddField("server", DatabaseValue.server, ENUM_FIELDTYPE.FT_STRING);
            cRecord.AddField("user", DatabaseValue.user, ENUM_FIELDTYPE.FT_STRING);
            cRecord.AddField("password", DatabaseValue.password, ENUM_FIELDTYPE.FT_STRING);
            cRecord.AddField("datadurationdays", DatabaseValue.datadurationdays.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            // Two digits each for hours, minutes and seconds, e.g. 2 h 5 min 0 s becomes 020500,
            // which UpdateDatabaseValue parses back; the days part of the TimeSpan is dropped.
            cRecord.AddField("deletionschedule", String.Format("{0:00}{1:00}{2:00}", DatabaseValue.deletionschedule.Hours, DatabaseValue.deletionschedule.Minutes, DatabaseValue.deletionschedule.Seconds), ENUM_FIELDTYPE.FT_STRING);
            xmlDatabase.AddRecord(cRecord);

            // network
            CXmlTable xmlnetwork = new CXmlTable();
            cRecord = new CXmlRecord();
            cRecord.AddField("commandport", NetworkValue.commandport.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            cRecord.AddField("eventport", NetworkValue.eventport.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            cRecord.AddField("streamport", NetworkValue.streamport.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            cRecord.AddField("controlport", NetworkValue.controlport.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            cRecord.AddField("serviceaddress", NetworkValue.serviceaddress.ToString(), ENUM_FIELDTYPE.FT_STRING);

            cRecord.AddField("frserveruse", NetworkValue.frserver.use.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            // Address and port are written only for an enabled server, and a null address is
            // stored as an empty field.
            if (NetworkValue.frserver.use > 0)
            {
                cRecord.AddField("frserveraddress", NetworkValue.frserver.address != null ? NetworkValue.frserver.address.ToString() : "", ENUM_FIELDTYPE.FT_STRING);
                cRecord.AddField("frserverport", NetworkValue.frserver.port.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            }
            xmlnetwork.AddRecord(cRecord);

            // deviceetc
            CXmlTable xmlDeviceETC = new CXmlTable();
            cRecord = new CXmlRecord();
            cRecord.AddField("synchinterval", DeviceETCValue.timesynchinterval.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            xmlDeviceETC.AddRecord(cRecord);

            // Save to Encrypt file
            string xmlDatabaseText = xmlDatabase.GetXml("database");
            string xmlNetworkText = xmlnetwork.GetXml("network");
            string xmlDeviceEtcText = xmlDeviceETC.GetXml("device");

            CXmlDatabase dest = new CXmlDatabase();
            return dest.SaveToEncryptFile("<ENCRYPTION_KEY>", xmlDatabaseText + xmlNetworkText + xmlDeviceEtcText, strFilePath);
        }
        /// <summary>
        /// Only the in-memory value changes; call WriteToEncFile to persist it.
        /// </summary>
        public void UpdateDeviceETCValue(int timesynchinterval)
        {
            m_stDeviceETC.timesynchinterval = timesynchinterval;
        }
        /// <summary>
        /// Sets the four ports and replaces frserver as a whole; serviceaddress and posserver keep
        /// their current values. With the default arguments, frserver becomes disabled with an
        /// empty address and port 0.
        /// </summary>
        public void UpdateNetworkValue(int commandport,
                                        int eventport,
                                        int streamport,
                                        int controlport,
                                        int frserveruse = 0,
                                        string frserveraddress = "",
                                        int frserverport = 0)
        {
            m_stNetwork.commandport = commandport;
            m_stNetwork.eventport = eventport;
            m_stNetwork.streamport = streamport;
            m_stNetwork.controlport = controlport;

            m_stNetwork.frserver = new ST_SERVICESERVER() { use = frserveruse, address = frserveraddress, port = frserverport };
        }
        /// <summary>
        /// Replaces the whole database struct instead of editing it, so fields that the arguments
        /// don't set fall back to the defaults of the struct type.
        /// </summary>
        public void UpdateDatabaseValue(string name, string server, string user, string password, int datadurationdays = 0, string deletionschedule = "")
        {
            ST_DATABASE database = new ST_DATABASE();
            database.name = name;
            database.server = server;
            database.user = user;
            database.password = password;
            // Only positive durations are taken; 0 or less leaves 0, not the constructor's 30.
            if (datadurationdays > 0)
            {
                database.datadurationdays = datadurationdays;
            }
            if (deletionschedule != null)
            {
                // Only six-character HHmmss text is parsed, e.g. 233000 gives 23:30:00;
                // non-numeric text makes Convert.ToInt32 throw, which is swallowed and leaves a
                // zero schedule.
                if (deletionschedule.Length == 6)
                {
                    try
                    {
                        int hour = Convert.ToInt32(deletionschedule.Substring(0, 2));
                        int min = Convert.ToInt32(deletionschedule.Substring(2, 2));
                        int sec = Convert.ToInt32(deletionschedule.Substring(4, 2));
                        database.deletionschedule = new TimeSpan(hour, min, sec);
                    }
                    catch { }
                }
            }
            DatabaseValue = database;
        }
        /// <summary>
        /// Requires server, name, user and password all to be non-null and non-empty; the duration
        /// and the schedule are not checked.
        /// </summary>
        public bool IsValidDatabseValue()
        {
            if (DatabaseValue.server == null || DatabaseValue.server.Length == 0)
            {
                return false;
            }
            if (DatabaseValue.name == null || DatabaseValue.name.Length == 0)
            {
                return false;
            }
            if (DatabaseValue.user == null || DatabaseValue.user.Length == 0)
            {
                return false;
            }
            if (DatabaseValue.password == null || DatabaseValue.password.Length == 0)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The reverse of ReceiveDataFromServer: saves the current values into the scratch file
        /// with WriteToEncFile, reads the whole file into arrEncData and deletes the file.
        /// </summary>
        public bool GetEncData(out byte[] arrEncData, string filepath = null)
        {
            string spath = "";
            if (filepath == null)
            {
                spath = Utils.ProgramDataDirectory() + "\\configs\\" + DEF_SERVERSETUPTEMPFILE;
                Utils.CheckFolderExist(Utils.ProgramDataDirectory() + "\\configs\\", true);
            }
            else
            {
                spath = filepath + "\\configs\\" + DEF_SERVERSETUPTEMPFILE;
                Utils.CheckFolderExist(filepath + "\\configs\\", true);
            }
            if (WriteToEncFile(spath))
            {
                try
                {
                    FileStream fs = new FileStream(spath, FileMode.Open);
                    BinaryReader reader = new BinaryReader(fs);
                    arrEncData = new byte[fs.Length];
                    reader.Read(arrEncData, 0, arrEncData.Length);
                    reader.Close();
                    fs.Close();
                    File.Delete(spath);
                    return true;
                }
                catch
                {
                }
            }
            // On any failure the out parameter is an empty array, never null.
            arrEncData = new byte[0];
            return false;
        }
        /// <summary>
        /// Get Full path filename by product name
        /// </summary>
        /// <param name="product"> Product name </param>
        /// <returns></returns>
        public static string GetSetupFilenameByProduct(string product)
        {
            string sPath = "";

            // Only a product path containing this text gets a Server subfolder, e.g. P gives
            // P\Server\configs\setup.cfg; for any other product the empty segment leaves two
            // backslashes in a row before configs.
            if (product.Contains("VMS Professional"))
            {
                sPath = "Server";
            }

            return product + "\\" + sPath + "\\configs\\" + DEF_SERVERSETUPFILE;
        }
        /// <summary>
        /// Check valid setup file/location
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public static bool CheckValidSetupLocation(string product)
        {
            // Checks only that the built file name exists; the content is not decrypted.
            string path = GetSetupFilenameByProduct(product);
            if (File.Exists(path))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Read set-up information using product name
        /// </summary>
        /// <param name="product"></param>
        /// <returns></returns>
        public bool ReadFromEncFileByProduct(string product)
        {
            // Returns false if the product's setup file is missing or cannot be decrypted.
            string path = GetSetupFilenameByProduct(product);
            return ReadFromEncFile(path);
        }
        /// <summary>
        /// Get database connection strings by current database values.
        /// </summary>
        /// <returns></returns>
        public string GetDatabaseConnectionString()
        {
            // The shared format string receives server, name, user and password as placeholders 0
            // to 3, in that order.
            return String.Format(Constants.strDatabaseConnectionString, DatabaseValue.server, DatabaseValue.name, DatabaseValue.user, DatabaseValue.password);
        }
    }
}
