/*
 * Shared base for configuration classes. It loads and saves a CXmlTable as XML, either encrypted
 * under a fixed key name or as plain text. The file sits in the program-data configs folder unless
 * the caller passes an explicit path. It also keeps a running counter in an encrypted table named
 * "index": one method returns the counter and advances it, one reads it, one overwrites it, and
 * one resets it to one past the highest id found in a table.
 */
using System;
using System.Linq;
using System.IO;
using LibXmlDatabase;

namespace DorreBex
{
    public class ConfBaseSetup
    {
        public bool ReadFromEncFile(string filename, string tablename, ref CXmlTable table, string url = null)
        {
            string absolutepath = "";
            // A null url means the default location. For example, the file name alarminlink.cfg
            // resolves to ProgramDataDirectory() + "\configs\alarminlink.cfg".
            if (url == null)
                absolutepath = Utils.ProgramDataDirectory() + "\\configs\\" + filename;
            else
                absolutepath = url;

            CXmlDatabase db = new CXmlDatabase();
            string strContent = "";

            if (!db.LoadFromEncryptFile("CONFIG_ENCRYPTION_KEY", absolutepath, ref strContent))
            {
                return false;
            }

            // The table is cleared only after the file loads successfully. If the load fails, the
            // caller's table keeps its previous records.
            table.Clear();
            return table.LoadFromXml(strContent, tablename);
        }

        public bool SaveToEncryptFile(string filename, string tablename, ref CXmlTable table, string url = null)
        {
            string absolutepath = "";
            if (url == null)
            {
                // The configs folder is checked only for the default path. An explicit url is
                // written as given.
                Utils.CheckFolderExist(Utils.ProgramDataDirectory() + "\\configs\\");
                absolutepath = Utils.ProgramDataDirectory() + "\\configs\\" + filename;
            }
            else
                absolutepath = url;
            
            CXmlDatabase db = new CXmlDatabase();

            // The table name written here must match the name that the read methods pass to
            // LoadFromXml.
            string strContent = table.GetXml(tablename);

            return db.SaveToEncryptFile("CONFIG_ENCRYPTION_KEY", strContent, absolutepath);
        }

        //------------------------------------------- No encryption -------------------------------------------
        
        public bool ReadFromFile(string filename, string tablename, ref CXmlTable table, string url = null)
        {
            string absolutepath = "";
            if (url == null)
                absolutepath = Utils.ProgramDataDirectory() + "\\configs\\" + filename;
            else
                absolutepath = url;

            CXmlDatabase db = new CXmlDatabase();
            string strContent = "";

            // Same flow as ReadFromEncFile, except the file is read as plain XML with no key.
            if (!db.LoadFromXmlFile(absolutepath, ref strContent))
            {
                return false;
            }

            table.Clear();
            return table.LoadFromXml(strContent, tablename);
        }

        public bool SaveToFile(string filename, string tablename, ref CXmlTable table, string url = null)
        {
            string absolutepath = "";
            if (url == null)
            {
                Utils.CheckFolderExist(Utils.ProgramDataDirectory() + "\\configs\\");
                absolutepath = Utils.ProgramDataDirectory() + "\\configs\\" + filename;
            }
            else
                absolutepath = url;

            CXmlDatabase db = new CXmlDatabase();

            string strContent = table.GetXml(tablename);

            return db.SaveToXmlFile(strContent, absolutepath);
        }

        //------------------------------------------- Index File -------------------------------------------

        public int GetNextIndexWithIncrease(string filename)
        {
            CXmlTable indextable = new CXmlTable();
            // Starting value used when the index file cannot be read.
            int nindex = 1;

            if (ReadFromEncFile(filename, "index", ref indextable))
            {
                // The method returns the stored value and saves that value plus one. For example,
                // a stored 5 returns 5 and leaves 6 in the file.
                nindex = indextable.GetFieldValueInt("index");                
                indextable.SetFieldValue("index", (nindex + 1).ToString());
                SaveToEncryptFile(filename, "index", ref indextable);
            }
            else
            {                
                // When the file is missing or unreadable, the method returns 1 and creates the
                // file holding 2.
                CXmlRecord record = new CXmlRecord();
                record.AddField("index", (nindex + 1).ToString());
                indextable.AddRecord(record);

                SaveToEncryptFile(filename, "index", ref indextable);               
            }

            return nindex;
        }

        public int GetNextIndex(string filename)
        {
            CXmlTable indextable = new CXmlTable();

            if (ReadFromEncFile(filename, "index", ref indextable))
            {
                return indextable.GetFieldValueInt("index");
            }

            // An unreadable file gives 0, which differs from the 1 that GetNextIndexWithIncrease
            // starts from.
            return 0;
        }

        public void SetNextIndex(string filename, int index)
        {
            CXmlTable indextable = new CXmlTable();

            // A new single-record table is saved, which replaces whatever the index file held
            // before.
            CXmlRecord record = new CXmlRecord();
            record.AddField("index", index.ToString());
            indextable.AddRecord(record);

            SaveToEncryptFile(filename, "index", ref indextable);
        }

        public void ValidateNextIndex(string filename, CXmlTable table, string fieldname)
        { 
            // get all record fields
            CXmlRecordList recordlist = table.GetRecordList();

            // Starting from 0 means an empty table sets the next index to 1. Records with ids 3, 7
            // and 2 set it to 8.
            int highestindex = 0;
            for (int i = 0; i < recordlist.Count; i++)
            {
                highestindex = Math.Max(recordlist[i].GetFieldValueInt(fieldname), highestindex);
            }

            SetNextIndex(filename, highestindex + 1);
        }
    }
}
