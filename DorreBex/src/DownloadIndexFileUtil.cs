/*
 * Keeps one download record in memory and moves it to and from a single XML file through
 * LibXmlDatabase. The file holds three tables: an info table with one record (title, folder, start
 * and end time, player type and path), a channel table with one record per channel, and a file
 * table with one record per file name. ReadFromFile refills the instance's three containers, which
 * the properties expose. WriteToFile is static and builds the same three tables from the objects
 * passed to it, then saves their joined XML. The other static helpers work on the folder formed
 * from a base folder and a title: they pick a free default title, check a title, and delete that
 * folder.
 */
using System.IO;
using System.Linq;
using LibXmlDatabase;

namespace DorreBex
{
    public class DownloadIndexFileUtil
    {

        /// <summary>
        /// Numeric player kinds. The record stores the player as a plain int, and
        /// DownloadInfo.Clear resets it to NONE (0).
        /// </summary>
        public enum ENUM_PLAYERTYPE
        {
            NONE = 0,
            MELNOLIO = 1,
            DAHUA = 2,
            NUUO = 3,
            AVIPLAYER = 4
                
        };

        /// <summary>
        /// Composite format that takes a prefix and seven numbers, each padded to its width; for
        /// example ("X", 12, 3, 4, 5, 6, 7, 8) gives "XD-00120304-050607-008.xml".
        /// </summary>
        public const string CONST_FILEFORMAT = "{0}D-{1:0000}{2:00}{3:00}-{4:00}{5:00}{6:00}-{7:000}.xml";
        /// <summary>
        /// GetDefaultTitle fills {0} with a counter, which gives backup_1, backup_2 and so on.
        /// </summary>
        public const string CONST_DEFAULTTITLE = "backup_{0}";
        /// <summary>
        /// Table names shared by ReadFromFile and WriteToFile. The channel table name is also used
        /// as the field name that holds the channel number in each channel record.
        /// </summary>
        const string m_constInfoTable = "info";
        const string m_constChannelTable = "channel";
        const string m_constFileTable = "file";

        /// <summary>
        /// The three containers are created once and refilled in place. The properties return these
        /// same instances, so a caller holding one sees later reads and Clear calls.
        /// </summary>
        DownloadInfo m_DownloadInfo = new DownloadInfo();
        DownloadChannelList m_lstDownloadChannel = new DownloadChannelList();
        DownloadFileList m_lstDownloadFile = new DownloadFileList();

        public DownloadInfo DownloadInfo
        {
            get { return m_DownloadInfo; }
        }

        public DownloadChannelList DownloadChannelList
        {
            get { return m_lstDownloadChannel; }
        }

        public DownloadFileList DownloadFileList
        {
            get { return m_lstDownloadFile; }
        }


        /// <summary>
        /// 從檔案載入下載資訊
        /// </summary>
        /// <param name="filepath">檔案路徑</param>
        /// <returns>bool=成功與否</returns>
        public bool ReadFromFile(string filepath)
        {
            // Returns false only when the file itself cannot be loaded. A table that is missing or
            // fails to load leaves its matching container unchanged, and the method still returns
            // true.
            CXmlDatabase xmldatabase = new CXmlDatabase();
            string xmlText = "";
            if (!xmldatabase.LoadFromXmlFile(filepath, ref xmlText))
            {
                return false;
            }

            CXmlTable infotable = new CXmlTable();
            if (infotable.LoadFromXml(xmlText, m_constInfoTable))
            {
                // Info fields overwrite the current values. The time setters ignore any string
                // that is not exactly 14 characters, so a bad time keeps the previous StartTime or
                // EndTime.
                m_DownloadInfo.Title = infotable.GetFieldValue("title");
                m_DownloadInfo.FolderName = infotable.GetFieldValue("foldername");
                m_DownloadInfo.StartTimeString = infotable.GetFieldValue("starttime");
                m_DownloadInfo.EndTimeString = infotable.GetFieldValue("endtime");
                m_DownloadInfo.PlayerType = infotable.GetFieldValueInt("playertype");
                m_DownloadInfo.PlayerPath = infotable.GetFieldValue("playerpath");
            }

            CXmlTable channeltable = new CXmlTable();
            if (channeltable.LoadFromXml(xmlText, m_constChannelTable))
            {
                // The list is cleared only after the table has loaded, so a file with no channel
                // table keeps the channels from an earlier read.
                m_lstDownloadChannel.Clear();
                CXmlRecordList recordlist = channeltable.GetRecordList();
                for (int i = 0; i < recordlist.Count(); i++)
                {
                    DownloadChannel data = new DownloadChannel();
                    data.DeviceID = recordlist[i].GetFieldValueInt("deviceid");
                    data.DeviceName = recordlist[i].GetFieldValue("devicename");
                    // The channel number is read from the field named "channel", the same name
                    // WriteToFile uses.
                    data.Channel = recordlist[i].GetFieldValueInt(m_constChannelTable);
                    m_lstDownloadChannel.Add(data);
                }
            }

            CXmlTable filetable = new CXmlTable();
            if (filetable.LoadFromXml(xmlText, m_constFileTable))
            {
                // Same rule as the channel list: the file list is emptied only when the file table
                // loaded.
                m_lstDownloadFile.Clear();
                CXmlRecordList recordlist = filetable.GetRecordList();
                for (int i = 0; i < recordlist.Count(); i++)
                {
                    DownloadFile data = new DownloadFile();
                    data.filename = recordlist[i].GetFieldValue("filename");
                    m_lstDownloadFile.Add(data);
                }
            }


            return true;
        }

        /// <summary>
        /// 清除所有資料
        /// </summary>
        public void Clear()
        {
            // Resets the info fields and empties both lists, keeping the same instances that the
            // properties hand out.
            m_DownloadInfo.Clear();
            m_lstDownloadChannel.Clear();
            m_lstDownloadFile.Clear();
        }

        /// <summary>
        /// 將資料寫入檔案
        /// </summary>
        /// <param name="downloadInfo">下載資訊</param>
        /// <param name="downloadChannellist">頻道集合</param>
        /// <param name="downloadfilelist">檔案集合</param>
        /// <param name="filepath">檔案路徑</param>
        /// <returns>bool=成功與否</returns>
        public static bool WriteToFile(DownloadInfo downloadInfo, DownloadChannelList downloadChannellist, DownloadFileList downloadfilelist, string filepath)
        {
            // A null or empty channel list fails before anything touches the disk. The file list
            // may be empty but is dereferenced, as is downloadInfo.
            if(downloadChannellist == null || downloadChannellist.Count == 0)
            {
                return false;
            }

            // Fails when Utils.CheckFolderExist reports a problem with the directory part of the
            // target path.
            if (!Utils.CheckFolderExist(Path.GetDirectoryName(filepath), false))
            {
                return false;
            }

            CXmlTable infotable = new CXmlTable();
            CXmlRecord record = new CXmlRecord();
            record.AddField("title", downloadInfo.Title, ENUM_FIELDTYPE.FT_STRING);
            record.AddField("foldername", downloadInfo.FolderName, ENUM_FIELDTYPE.FT_STRING);
            record.AddField("starttime", downloadInfo.StartTimeString, ENUM_FIELDTYPE.FT_STRING);
            record.AddField("endtime", downloadInfo.EndTimeString, ENUM_FIELDTYPE.FT_STRING);
            // PlayerType is written as decimal text tagged as an integer, which ReadFromFile reads
            // back with GetFieldValueInt.
            record.AddField("playertype", downloadInfo.PlayerType.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
            record.AddField("playerpath", downloadInfo.PlayerPath, ENUM_FIELDTYPE.FT_STRING);
            
            // The info table always holds exactly one record.
            infotable.AddRecord(record);

            CXmlTable channeltable = new CXmlTable();
            for (int i = 0; i < downloadChannellist.Count; i++)
            {
                record = new CXmlRecord();
                record.AddField("deviceid", downloadChannellist[i].DeviceID.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                record.AddField("devicename", downloadChannellist[i].DeviceName, ENUM_FIELDTYPE.FT_STRING);
                record.AddField(m_constChannelTable, downloadChannellist[i].Channel.ToString(), ENUM_FIELDTYPE.FT_INTEGER);
                channeltable.AddRecord(record);
            }

            CXmlTable filetable = new CXmlTable();
            for (int i = 0; i < downloadfilelist.Count; i++)
            {
                record = new CXmlRecord();
                record.AddField("filename", downloadfilelist[i].filename, ENUM_FIELDTYPE.FT_STRING);
                filetable.AddRecord(record);
            }

            // Each table is serialized under its own name, and the fragments are joined in info,
            // channel, file order into one document. ReadFromFile splits that document by the same
            // names.
            string infotableXml = infotable.GetXml(m_constInfoTable);
            string channeltableXml = channeltable.GetXml(m_constChannelTable);
            string filetableXml = filetable.GetXml(m_constFileTable);
            CXmlDatabase xmldb = new CXmlDatabase();

            return xmldb.SaveToXmlFile(infotableXml + channeltableXml + filetableXml, filepath);
        }

        /// <summary>
        /// 刪除下載記錄及檔案
        /// </summary>
        /// <param name="title">下載標題</param>
        /// <param name="basefolder">回放下載資料夾基底路徑</param>
        public static bool Delete(string title, string basefolder)
        {
            // Joins the two parts with a backslash; for example "D:\bk" and "backup_3" give
            // "D:\bk\backup_3". The result is simply whatever DeleteDownloadFolder returns.
            string downloadfolder = string.Format("{0}\\{1}", basefolder, title);

            if (!DeleteDownloadFolder(downloadfolder))
            {
                return false;
            }
            return true;
        }

        public static bool DeleteDownloadFolder(string downloadfolder)
        {
            try
            {
                // A folder that does not exist counts as success. An existing one is removed with
                // all its contents. Any exception is printed to the console and reported as false.
                if (Directory.Exists(downloadfolder))
                {
                    Directory.Delete(downloadfolder, true);
                }
                return true;
            }
            catch (System.Exception ex)
            {
                System.Console.WriteLine(ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 取得預設下載標題
        /// </summary>
        /// <param name="basefolder">回放下載資料夾基底路徑</param>
        /// <returns>string=預設下載標題</returns>
        public static string GetDefaultTitle(string basefolder)
        {
            // Tries backup_1, backup_2 and so on, and returns the first name with no folder under
            // basefolder. If backup_1 and backup_2 exist, the result is backup_3. The loop has no
            // upper bound.
            int index = 1;
            while (true)
            {
                string title = string.Format(CONST_DEFAULTTITLE, index++);
                if (!Directory.Exists(basefolder + "\\" + title))
                {
                    return title;
                }
                // Yields the rest of the time slice between probes.
                System.Threading.Thread.Sleep(0);
            }
        }

        /// <summary>
        /// 檢查下載標題是否正確
        /// </summary>
        /// <param name="title">下載標題</param>
        /// <param name="basefolder">回放下載資料夾基底路徑</param>
        /// <returns>bool=檢查結果</returns>
        public static bool CheckValidation(string title, string basefolder)
        {
            // Returns true only when neither string contains a character from
            // Path.GetInvalidPathChars and the folder basefolder\title does not exist yet. A null
            // title or base folder throws.
            if (title.IndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                return false;
            }
            if (basefolder.IndexOfAny(Path.GetInvalidPathChars()) != -1)
            {
                return false;
            }
            if (Directory.Exists(basefolder + "\\" + title))
            {
                return false;
            }

            return true;
        }
    }

    /// <summary>
    /// Info fields of a download record. The times are kept as DateTime values, and the string
    /// properties give their 14-digit form.
    /// </summary>
    public class DownloadInfo
    {
        public string Title { get; set; }
        public string FolderName { get; set; }

        public string StartTimeString
        {
            get
            {
                // Produces yyyyMMddHHmmss. A default DateTime gives "00010101000000".
                return string.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}", 
                    StartTime.Year, StartTime.Month, StartTime.Day, StartTime.Hour, StartTime.Minute, StartTime.Second);
            }
            set 
            {
                string st = value;
                // Only a 14-character value is parsed, split at offsets 0, 4, 6, 8, 10 and 12.
                // Non-digit text or an out-of-range part throws inside the try and is swallowed,
                // which leaves StartTime unchanged. A null value throws at Length.
                if (st.Length != 14)
                    return;

                try
                {
                    StartTime = new System.DateTime(
                        System.Convert.ToInt32(st.Substring(0, 4)),
                        System.Convert.ToInt32(st.Substring(4, 2)),
                        System.Convert.ToInt32(st.Substring(6, 2)),
                        System.Convert.ToInt32(st.Substring(8, 2)),
                        System.Convert.ToInt32(st.Substring(10, 2)),
                        System.Convert.ToInt32(st.Substring(12, 2)));
                }
                catch { }
            }
        }

        public string EndTimeString
        {
            get
            {
                return string.Format("{0:0000}{1:00}{2:00}{3:00}{4:00}{5:00}",
                    EndTime.Year, EndTime.Month, EndTime.Day, EndTime.Hour, EndTime.Minute, EndTime.Second);
            }
            set
            {
                string st = value;
                // Same parsing and failure rules as StartTimeString, applied to EndTime.
                if (st.Length != 14)
                    return;

                try
                {
                    EndTime = new System.DateTime(
                        System.Convert.ToInt32(st.Substring(0, 4)),
                        System.Convert.ToInt32(st.Substring(4, 2)),
                        System.Convert.ToInt32(st.Substring(6, 2)),
                        System.Convert.ToInt32(st.Substring(8, 2)),
                        System.Convert.ToInt32(st.Substring(10, 2)),
                        System.Convert.ToInt32(st.Substring(12, 2)));
                }
                catch { }
            }
        }

        public System.DateTime StartTime { get; set; }
        public System.DateTime EndTime { get; set; }
        public int PlayerType { get; set; }
        public string PlayerPath { get; set; }

        public void Clear()
        {
            this.Title = "";
            this.FolderName = "";
            // The time setters ignore empty strings, so the two DateTime assignments that follow
            // are what actually reset the times. PlayerPath keeps its value.
            this.StartTimeString = "";
            this.EndTimeString = "";
            this.StartTime = new System.DateTime();
            this.EndTime = new System.DateTime();
            this.PlayerType = (int)DownloadIndexFileUtil.ENUM_PLAYERTYPE.NONE;

        }
    }

    /// <summary>
    /// One channel record: device id, device name and channel number, each saved as its own field.
    /// </summary>
    public class DownloadChannel
    {
        public int DeviceID { get; set; }
        public string DeviceName { get; set; }
        public int Channel { get; set; }
    }

    /// <summary>
    /// Named list types used as the record's containers. They add no members to List.
    /// </summary>
    public class DownloadChannelList : System.Collections.Generic.List<DownloadChannel>
    {

    }


    public class DownloadFile
    {
        public string filename { get; set; }
    }

    public class DownloadFileList : System.Collections.Generic.List<DownloadFile>
    {

    }
}
