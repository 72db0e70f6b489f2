/*
 * Stores XML tables in encrypted files and keeps a running integer counter in such a file.
 * ReadFromEncFile and SaveToEncryptFile build the path the same way and pass the same password to
 * CXmlDatabase, so a file written by one can be read by the other. The index methods keep one
 * record with an "index" field in a table named "index". GetNextIndexWithIncrease hands out the
 * stored value and writes back that value plus one, GetNextIndex only reads it, SetNextIndex
 * overwrites it, and ValidateNextIndex sets it to one past the largest value of a field in a given
 * table.
 */
using System;
using LibXmlDatabase;

namespace IxdeDex
{
    class ConfBaseSetup
    {
        /// <summary>
        /// Without a url the file is read from the configs folder in program data. With a url, that
        /// path is used as the full file path.
        /// </summary>
        public bool ReadFromEncFile(string filename, string tablename, ref CXmlTable table, string url = null)
        {
            string strPathFile = "";
            if (url == null)
            {
                strPathFile = DorreBex.Utils.ProgramDataDirectory() + "\\configs\\" + filename;
            }
            else
            {
                strPathFile = url;
            }

            CXmlDatabase encfile = new CXmlDatabase();

            string sXml = "";

            // On a failed load the method returns before clearing, so the caller's table keeps its
            // previous contents.
            if (!encfile.LoadFromEncryptFile("ENCRYPTION_PASSWORD_PLACEHOLDER", strPathFile, ref sXml))
            {
                return false;
            }

            // flush
            table.Clear();

            // Clearing first means the loaded records replace the old ones rather than merging
            // with them.
            return table.LoadFromXml(sXml, tablename);
        }

        public bool SaveToEncryptFile(string filename, string tablename, ref CXmlTable table, string url = null)
        {
            string strPathFile = "";
            if (url == null)
            {
                strPathFile = DorreBex.Utils.ProgramDataDirectory() + "\\configs\\" + filename;
            }
            else
            {
                strPathFile = url;
            }

            CXmlDatabase encfile = new CXmlDatabase();
            string strXml = table.GetXml(tablename);
            return encfile.SaveToEncryptFile("ENCRYPTION_PASSWORD_PLACEHOLDER", strXml, strPathFile);
        }

        // add/update last index on file
        public int GetNextIndexWithIncrease(string filename)
        {
            CXmlTable table = new CXmlTable();
            // If the file can't be read, as on first use, the counter starts here: 1 is returned
            // and 2 is saved, so the next call returns 2.
            int nIndex = 1;

            if (ReadFromEncFile(filename, "index", ref table))
            {
                nIndex = table.GetFieldValueInt("index");
                table.SetFieldValue("index", (nIndex + 1).ToString());

                // The save result is ignored. If the write fails, the next call can hand out the
                // same index again.
                SaveToEncryptFile(filename, "index", ref table);
            }
            else
            {
                CXmlRecord record = new CXmlRecord();
                record.AddField("index", (nIndex + 1).ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);

                table.AddRecord(record);

                SaveToEncryptFile(filename, "index", ref table);
            }

            return nIndex;
        }

        // get last index
        public int GetNextIndex(string filename)
        {
            CXmlTable table = new CXmlTable();

            if (ReadFromEncFile(filename, "index", ref table))
            {
                return table.GetFieldValueInt("index");
            }
            // A missing or unreadable file gives 0 here, while GetNextIndexWithIncrease starts at
            // 1 in the same case.
            return 0;
        }

        // set last index
        public void SetNextIndex(string filename, int index)
        {
            CXmlTable table = new CXmlTable();
            CXmlRecord record = new CXmlRecord();

            // The table is built fresh, so saving it replaces the whole file with this single
            // record.
            record.AddField("index", index.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_NUMBER);

            table.AddRecord(record);

            SaveToEncryptFile(filename, "index", ref table);
        }

        // set index from last record in table
        public void ValidateNextIndex(string filename, CXmlTable table, string fieldname)
        {
            CXmlRecordList records = table.GetRecordList();
            int nLastIndex = 0;
            for (int i = 0; i < records.Count; i++)
            {
                // For field values 3, 7 and 5 this ends at 7 and 8 is saved, while an empty table
                // saves 1.
                nLastIndex = Math.Max(records[i].GetFieldValueInt(fieldname), nLastIndex);
            }

            this.SetNextIndex(filename, nLastIndex + 1);
        }
    }
}
