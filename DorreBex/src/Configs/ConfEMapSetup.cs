/*
 * Reads and writes the e-map settings as one record in an encrypted setting.cfg, using the file
 * helpers of ConfBaseSetup. The record holds the temporary, snapshot and cache folders plus the
 * maximum number of displayed events.
 */
using LibXmlDatabase;

namespace DorreBex.Configs
{
    public class ConfEMapSetup : ConfBaseSetup
    {
        private const string DEF_SETTINGFILE = "setting.cfg";
        private const string DEF_SETTINGTABLE = "setting";

        /// <summary>
        /// The out values are filled with defaults first, so a false return still gives the caller
        /// c:\Temp\Emap, c:\Temp\Snapshot, c:\Temp\Capture and 100.
        /// </summary>
        public bool Read(string basedirectory, out string strTemporaryDirectory, out string strSnapshotDirectory, out string strSnapshotCacheDirectory, out int nMaximumEventDisplay)
        {
            // 디폴트 설정파일 정의
            strTemporaryDirectory = "c:\\Temp\\Emap";
            strSnapshotDirectory = "c:\\Temp\\Snapshot";
            strSnapshotCacheDirectory = "c:\\Temp\\Capture";
            nMaximumEventDisplay = 100;

            // 설정을 읽어온다.
            CXmlTable table = new CXmlTable();
            if (!ReadFromEncFile(DEF_SETTINGFILE, DEF_SETTINGTABLE, ref table, basedirectory))
                return false;

            // Once the file loads, every value comes from the table, replacing all four defaults.
            strTemporaryDirectory = table.GetFieldValue("tempdirectory");
            strSnapshotDirectory = table.GetFieldValue("snapshotdirectory");
            strSnapshotCacheDirectory = table.GetFieldValue("cachedirectory");
            nMaximumEventDisplay = table.GetFieldValueInt("eventdisplay");
            return true;
        }

        /// <summary>
        /// Builds a fresh single-record table, so the file is fully replaced by these four fields;
        /// the event count is written as text typed INT.
        /// </summary>
        public bool Write(string basedirectory, string strTemporaryDirectory, string strSnapshotDirectory, string strSnapshotCacheDirectory, int nMaximumEventDisplay)
        {
            // 설정 테이블을 만든다.
            CXmlTable table = new CXmlTable();

            CXmlRecord rec = new CXmlRecord();
            rec.AddField("tempdirectory", strTemporaryDirectory, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            rec.AddField("snapshotdirectory", strSnapshotDirectory, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            rec.AddField("cachedirectory", strSnapshotCacheDirectory, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            rec.AddField("eventdisplay", nMaximumEventDisplay.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            table.AddRecord(rec);
            // 설정을 저장한다.
            return SaveToEncryptFile(DEF_SETTINGFILE, DEF_SETTINGTABLE, ref table, basedirectory);
        }
    }
}
