/*
 * Holds a server's database connection and network settings and moves them to and from an
 * encrypted XML config file. Reading decrypts the file, parses a "database" section and a
 * "network" section, and feeds each into the matching Update method. Writing builds one
 * single-record table per section, joins their XML and encrypts the result with the same fixed key
 * string. The Ex variants and GetEncData only choose the file path and then call these two
 * methods, so both directions use the same section and field names.
 */
using System;
using LibXmlDatabase;
using System.Data;
using System.Xml.Serialization;
using System.IO;


namespace DorreBex
{
    public class ConfFRServerSetup : ConfBaseSetup
    {
        /// <summary>
        /// File name the Ex methods append to a caller's directory; the default read and write
        /// paths use the same name under the configs folder.
        /// </summary>
        private const string DEF_SERVERSETUPFILE = "setup.cfg";
        private const string DEF_SERVERSETUPTEMPFILE = "setup.tmp";

        public struct ST_FRDATABASE
        {
            public string name;
            public string server;
            public string user;
            public string password;
        }

        public struct ST_FRNETWORK
        {
            public string frnetwork;
            public int frport;
        }

        public struct ST_SERVICESERVER
        {
            public int use;
            public string address;
            public int port;
        }
        
        /// <summary>
        /// The struct is a value type behind a property, so the getter returns a copy and a field
        /// can't be set through it. UpdateDatabaseValue and UpdateNetworkValue replace the whole
        /// struct instead.
        /// </summary>
        public ST_FRDATABASE DatabaseValue { get; set; }

        public ST_FRNETWORK NetworkValue { get; set; }

        /// <summary>
        /// Database strings start empty and the port starts at 6400. frnetwork stays null, which
        /// WriteToEncFile writes as an empty string.
        /// </summary>
        public ConfFRServerSetup() : base()
        {
            ST_FRDATABASE tempdatabase = new ST_FRDATABASE();
            tempdatabase.name = "";
            tempdatabase.server = "";
            tempdatabase.password = "";
            tempdatabase.user = "";
            this.DatabaseValue = tempdatabase;

            ST_FRNETWORK tempnetwork = new ST_FRNETWORK();
            tempnetwork.frport = 6400;
            this.NetworkValue = tempnetwork;
        }

        /// <summary>
        /// The file name is appended with no separator, so path must end in one: "C:\\data\\" gives
        /// "C:\\data\\setup.cfg".
        /// </summary>
        public bool ReadFromEncFileEx(string path)
        {
            string filepath;
            filepath = path + DEF_SERVERSETUPFILE;
            return ReadFromEncFile(filepath);
        }


        /// <summary>
        /// A null url reads the default file under the program data directory. Returns false only
        /// when the file is missing or can't be decrypted. A section that fails to parse leaves its
        /// current value unchanged, and the method still returns true.
        /// </summary>
        public bool ReadFromEncFile(string url = null)
        {
            string fullpath = "";
            if (url == null)
            {
                fullpath = (Utils.ProgramDataDirectory() + "\\configs\\setup.cfg");
            }
            else
            {
                fullpath = url;
            }

            if (File.Exists(fullpath) == false)
            {
                Console.WriteLine("ReadFromEncFile [ConfServerSetup.cs] : File not found {0}", fullpath);
                return false;
            }

            string data = "";
            CXmlDatabase db = new CXmlDatabase();
            // The key string must match the one WriteToEncFile uses, or the load fails and nothing
            // is changed.
            if (db.LoadFromEncryptFile("<config-encryption-key>", fullpath, ref data) == false)
            {
                return false;
            }

            CXmlTable tablerecord_d = new CXmlTable();
            if (tablerecord_d.LoadFromXml(data, "database"))
            {
                UpdateDatabaseValue(tablerecord_d.GetFieldValue("name"),
                                    tablerecord_d.GetFieldValue("server"),
                                    tablerecord_d.GetFieldValue("user"),
                                    tablerecord_d.GetFieldValue("password"));
            }

            CXmlTable tablerecord_n = new CXmlTable();
            if (tablerecord_n.LoadFromXml(data, "network"))
            {
                // The port was written as text, so it is read back through GetFieldValueInt.
                UpdateNetworkValue(tablerecord_n.GetFieldValue("frservernetwork"),
                                   tablerecord_n.GetFieldValueInt("frserverport"));
            }

            return true;
        }

        /// <summary>
        /// Same path rule as ReadFromEncFileEx: the directory must end with a separator.
        /// </summary>
        public bool WriteToEncFileEx(string path)
        {
            string filepath;
            filepath = path + DEF_SERVERSETUPFILE;
            return WriteToEncFile(filepath);
        }

        public bool WriteToEncFile(string url = null)
        {
            string fullpath = "";
            if (url == null)
            {
                fullpath = Utils.ProgramDataDirectory() + "\\configs\\setup.cfg";
            }
            else
            {
                fullpath = url;
            }

            // Each section is its own table holding one record. These field names must stay equal
            // to the ones ReadFromEncFile looks up, or a later read will not restore them.
            CXmlTable tablerecord_d = new CXmlTable();
            CXmlRecord record = new CXmlRecord();

            record.AddField("name", DatabaseValue.name, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("server", DatabaseValue.server, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("user", DatabaseValue.user, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("password", DatabaseValue.password, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            tablerecord_d.AddRecord(record);

            CXmlTable tablerecord_n = new CXmlTable();
            record = new CXmlRecord();
            // frnetwork is null until it is set, so it is coalesced to empty here. The database
            // fields are passed through as they are.
            record.AddField("frservernetwork", NetworkValue.frnetwork ?? "", ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("frserverport", NetworkValue.frport.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            tablerecord_n.AddRecord(record);

            // Database XML comes first and network second. The reader locates each section by name
            // in the combined text.
            string xmltext_d = tablerecord_d.GetXml("database");
            string xmltext_n = tablerecord_n.GetXml("network");

            CXmlDatabase db = new CXmlDatabase();
            return db.SaveToEncryptFile("<config-encryption-key>", (xmltext_d + xmltext_n), fullpath);
        }

        public void UpdateNetworkValue(
            string frservernetwork,
            int frserverport)
        {
            ST_FRNETWORK networklink = new ST_FRNETWORK();
            networklink.frnetwork = frservernetwork;
            networklink.frport = frserverport;

            this.NetworkValue = networklink;
        }

        public void UpdateDatabaseValue(
            string name,
            string server,
            string user,
            string password)
        {
            ST_FRDATABASE datalink = new ST_FRDATABASE();
            datalink.name = name;
            datalink.server = server;
            datalink.user = user;
            datalink.password = password;

            this.DatabaseValue = datalink;
        }

        /// <summary>
        /// True only when all four database strings are non-null and non-empty. The constructor's
        /// empty defaults fail this check.
        /// </summary>
        public bool IsValidDatabseValue()
        {
            if (this.DatabaseValue.server == null
                || this.DatabaseValue.server.Length == 0)
                return false;

            if (this.DatabaseValue.name == null
                || this.DatabaseValue.name.Length == 0)
                return false;

            if (this.DatabaseValue.user == null
                || this.DatabaseValue.user.Length == 0)
                return false;

            if (this.DatabaseValue.password == null
                || this.DatabaseValue.password.Length == 0)
                return false;

            return true;
        }

        /// <summary>
        /// Produces the encrypted file's bytes by writing it to a temporary path, reading it back
        /// whole and deleting it. filepath is a base directory under which configs\setup.tmp is
        /// used, unlike the Ex methods, which take the file's own directory.
        /// </summary>
        public bool GetEncData(out byte[] arrEncData, string filepath = null)
        {
            string filename;
            if (filepath == null)
            {
                filename = Utils.ProgramDataDirectory() + "\\configs\\setup.tmp";
            }
            else
            {
                filename = filepath + "\\configs\\setup.tmp";
            }

            if (WriteToEncFile(filename))
            {
                // Any exception while reading or deleting is swallowed and ends in the empty
                // result below. If it happens after the write, the temporary file stays on disk.
                try
                {
                    FileStream fileHandle = new FileStream(filename, FileMode.Open);
                    BinaryReader binaryReader = new BinaryReader(fileHandle);

                    arrEncData = new byte[fileHandle.Length];
                    binaryReader.Read(arrEncData, 0, arrEncData.Length);
                    binaryReader.Close();
                    fileHandle.Close();
                    File.Delete(filename);
                    return true;
                }
                catch
                {
                }
            }


            // The out parameter must be set on every path. Callers get a zero-length array, never
            // null.
            arrEncData = new byte[0];
            return false;
        }

    }
}
