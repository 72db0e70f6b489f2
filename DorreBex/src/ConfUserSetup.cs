/*
 * Keeps three encrypted XML tables in memory (users, groups and authority sets) and loads, edits
 * and saves them through helpers on ConfBaseSetup. A user points to an authority set directly, or
 * through its group when its own authorityid is 0. An authority set stores its rights as one bit
 * mask in "privileges", which ConfAuthorityData packs and unpacks. CheckUserLogin reloads all
 * three tables and walks user, group and authority in turn. Editing goes through Get...DataList to
 * turn records into data objects, then Save...WithRecordList to clear a table, refill it and write
 * it back.
 */
using System.Collections.Generic;
using LibXmlDatabase;
using System.Data;


namespace DorreBex
{
    public class ConfUserSetup : ConfBaseSetup
    {

        private const string DEF_USERINFOFILE = "userinfo.cfg";
        private const string DEF_AUTHORITYFILE = "authority.cfg";
        private const string DEF_GROUPFILE = "group.cfg";

        /// <summary>
        /// Index files paired with each table: ValidateNextIndex checks them after a load, and
        /// GetNextIndexWithIncrease uses them to hand out ids.
        /// </summary>
        private const string DEF_USERINFOINDEXFILE = "userinfoindex.cfg";
        private const string DEF_AUTHORITYINDEXFILE = "authorityindex.cfg";
        private const string DEF_GROUPINDEXFILE = "groupindex.cfg";

        /// <summary>
        /// Shared by every method. They are passed by ref to the base read and save helpers, and
        /// emptied and refilled by the WithRecordList saves.
        /// </summary>
        private CXmlTable m_userinfoTable = new CXmlTable();
        private CXmlTable m_authorityTable = new CXmlTable();
        private CXmlTable m_groupTable = new CXmlTable();

        public ConfUserSetup()
        {

        }

        /// <summary>
        /// Grants login only when the name is found, the password text matches exactly, and the
        /// resolved authority set has the serverconfig right. All three files are read before each
        /// check.
        /// </summary>
        public bool CheckUserLogin(string username, string userpassword)
        {
            ReadFromEncFile();

            CXmlRecord user = m_userinfoTable.GetRecordByFieldValue("name", username);
            if (user == null)
                return false;

            if (user.GetFieldValue("password") != userpassword)
                return false;

            int authorityid = user.GetFieldValueInt("authorityid");
            // An authorityid of 0 means the user inherits from its group. Example: a user with
            // authorityid 0 and groupid 3 uses group record "3"; if that group's authorityid is 5,
            // authority record "5" supplies the privileges. A missing group or authority record
            // denies the login.
            if (authorityid == 0)
            {
                int groupid = user.GetFieldValueInt("groupid");
                // Ids are stored as text, so the integer is turned back into a string to match the
                // field.
                CXmlRecord group = m_groupTable.GetRecordByFieldValue("id", groupid.ToString());
                if (group == null)
                    return false;

                authorityid = group.GetFieldValueInt("authorityid");
            }

            CXmlRecord authority = m_authorityTable.GetRecordByFieldValue("id", authorityid.ToString());
            if (authority == null)
                return false;

            // Only the serverconfig bit decides here; any other rights in the mask are ignored.
            if (ConfAuthorityData.CheckAutority(authority.GetFieldValueInt("privileges"),
                                               ENUM_AUTHORITYINDEX.serverconfig) == true)
                return true;

            return false;

        }

        /// <summary>
        /// Appends without checking for an existing id or name. Code that rebuilds a table clears
        /// it first, as the WithRecordList saves do.
        /// </summary>
        public void AddUserinfoRecord(ConfUserInfoData userinfo)
        {
            CXmlRecord record = new CXmlRecord();

            record.AddField("id", userinfo.id.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("name", userinfo.name, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("password", userinfo.password, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("description", userinfo.description, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("groupid", userinfo.groupid.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("authorityid", userinfo.authorityid.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("default", userinfo.isdefault.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);

            m_userinfoTable.AddRecord(record);
        }

        public void AddGroupRecord(ConfGroupData group)
        {
            CXmlRecord record = new CXmlRecord();

            record.AddField("id", group.id.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("name", group.name, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("description", group.description, ENUM_FIELDTYPE.FIELDTYPE_STRING);
            record.AddField("authorityid", group.authorityid.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            record.AddField("default", group.isdefault.ToString(), ENUM_FIELDTYPE.FIELDTYPE_BOOLEAN);

            m_groupTable.AddRecord(record);
        }

        public void AddAuthorityRecord(ConfAuthorityData authority)
        {
            CXmlRecord record = new CXmlRecord();

            record.AddField("id", authority.id.ToString(), ENUM_FIELDTYPE.FIELDTYPE_INTEGER);
            // Rights are stored packed as the single integer from GetAuthorityValue, not as
            // separate fields. GetAuthorityDataList unpacks them again.
            record.AddField("privileges", authority.GetAuthorityValue().ToString(), ENUM_FIELDTYPE.FIELDTYPE_BOOLEAN);
            record.AddField("default", authority.isdefault.ToString(), ENUM_FIELDTYPE.FIELDTYPE_BOOLEAN);

            m_authorityTable.AddRecord(record);
        }

        /// <summary>
        /// Loads authority sets, then groups, then users. The individual results are ignored, so
        /// this always returns true.
        /// </summary>
        public bool ReadFromEncFile()
        {
            ReadAuthorityFromEncFile();
            ReadGroupFromEncFile();
            ReadUserinfoFromEncFile();

            return true;
        }

        public bool ReadUserinfoFromEncFile(string url = null)
        {
            // ValidateNextIndex runs only after a successful load, with the user index file and
            // the table's "id" field.
            if (ReadFromEncFile(DEF_USERINFOFILE, "userinfo", ref m_userinfoTable, url) == true)
            {
                ValidateNextIndex(DEF_USERINFOINDEXFILE, m_userinfoTable, "id");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads userinfo.cfg from the given directory without the index check the default read
        /// performs. A backslash is added before the file name, so path is given without a trailing
        /// one.
        /// </summary>
        public bool ReadUserinfoFromEncFileByLocation(string path)
        {
            return ReadFromEncFile(DEF_USERINFOFILE, "userinfo", ref m_userinfoTable, (path + "\\userinfo.cfg"));
        }

        public bool ReadGroupFromEncFile(string url = null)
        {
            if (ReadFromEncFile(DEF_GROUPFILE, "group", ref m_groupTable, url) == true)
            {
                ValidateNextIndex(DEF_GROUPINDEXFILE, m_groupTable, "id");
                return true;
            }
            return false;
        }

        public bool ReadGroupFromEncFileByLocation(string path)
        {
            // Same as the user location read, for group.cfg; no index check.
            return ReadFromEncFile(DEF_GROUPFILE, "group", ref m_groupTable, (path + "\\group.cfg"));
        }

        public bool ReadAuthorityFromEncFile(string url = null)
        {
            if (ReadFromEncFile(DEF_AUTHORITYFILE, "authority", ref m_authorityTable, url) == true)
            {
                ValidateNextIndex(DEF_AUTHORITYINDEXFILE, m_authorityTable, "id");
                return true;
            }
            return false;
        }

        public bool ReadAuthorityFromEncFileByLocation(string path)
        {
            // Same as the user location read, for authority.cfg; no index check.
            return ReadFromEncFile(DEF_AUTHORITYFILE, "authority", ref m_authorityTable, (path + "\\authority.cfg"));
        }

        /// <summary>
        /// Writes users, then authority sets, then groups. The results are ignored and true is
        /// always returned.
        /// </summary>
        public bool SaveToEncryptFile()
        {
            SaveUserinfoToEncryptFile();
            SaveAuthorityToEncryptFile();
            SaveGroupToEncryptFile();

            return true;
        }

        public bool SaveUserinfoToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_USERINFOFILE, "userinfo", ref m_userinfoTable, url);
        }

        public bool SaveGroupToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_GROUPFILE, "group", ref m_groupTable, url);
        }

        public bool SaveAuthorityToEncryptFile(string url = null)
        {
            return SaveToEncryptFile(DEF_AUTHORITYFILE, "authority", ref m_authorityTable, url);
        }

        /// <summary>
        /// Clears the table before adding, so the list becomes the whole table. The in-memory table
        /// stays changed even if the write then fails.
        /// </summary>
        public bool SaveAuthorityToEncryptFileWithRecordList(ConfAuthorityDataList recordlist, string url = null)
        {
            m_authorityTable.Clear();

            for (int i = 0; i < recordlist.Count; i++)
            {
                AddAuthorityRecord(recordlist[i]);
            }

            return SaveAuthorityToEncryptFile(url);
        }

        /// <summary>
        /// Same clear-then-rebuild rule for groups.
        /// </summary>
        public bool SaveGroupToEncryptFileWithRecordList(ConfGroupDataList recordlist, string url = null)
        {
            m_groupTable.Clear();

            for (int i = 0; i < recordlist.Count; i++)
            {
                AddGroupRecord(recordlist[i]);
            }

            return SaveGroupToEncryptFile(url);
        }

        /// <summary>
        /// Same clear-then-rebuild rule for users.
        /// </summary>
        public bool SaveUserinfoToEncryptFileWithRecordList(ConfUserInfoDataList recordlist, string url = null)
        {
            m_userinfoTable.Clear();

            for (int i = 0; i < recordlist.Count; i++)
            {
                AddUserinfoRecord(recordlist[i]);
            }

            return SaveUserinfoToEncryptFile(url);
        }

        /// <summary>
        /// Builds one ConfUserInfoData per record from the fields AddUserinfoRecord writes.
        /// refuserid is not read and stays 0.
        /// </summary>
        public ConfUserInfoDataList GetUserinfoDataList()
        {
            CXmlRecordList recordlist = m_userinfoTable.GetRecordList();
            ConfUserInfoDataList list = new ConfUserInfoDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfUserInfoData data = new ConfUserInfoData();
                data.id = recordlist[i].GetFieldValueInt("id");
                data.name = recordlist[i].GetFieldValue("name");
                data.password = recordlist[i].GetFieldValue("password");
                data.description = recordlist[i].GetFieldValue("description");
                data.groupid = recordlist[i].GetFieldValueInt("groupid");
                data.authorityid = recordlist[i].GetFieldValueInt("authorityid");
                data.isdefault = recordlist[i].GetFieldValueInt("default");

                list.Add(data);
            }
            return list;
        }

        public ConfAuthorityDataList GetAuthorityDataList()
        {
            CXmlRecordList recordlist = m_authorityTable.GetRecordList();
            ConfAuthorityDataList list = new ConfAuthorityDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfAuthorityData data = new ConfAuthorityData();
                data.id = recordlist[i].GetFieldValueInt("id");

                int authority = recordlist[i].GetFieldValueInt("privileges");
                // A packed value of 0 falls back to per-right fields read by name. That set has no
                // changedevicename, restartdevice or groupmanagement, so those stay 0 on this
                // path. Any non-zero value is unpacked through SetAuthorityValue instead.
                if (authority == 0)
                {
                    data.liveview = recordlist[i].GetFieldValueInt("liveview");
                    data.playback = recordlist[i].GetFieldValueInt("playback");
                    data.sound = recordlist[i].GetFieldValueInt("sound");
                    data.pantilt = recordlist[i].GetFieldValueInt("pantilt");
                    data.alarmout = recordlist[i].GetFieldValueInt("alarmout");
                    data.eventaction = recordlist[i].GetFieldValueInt("eventaction");
                    data.backup = recordlist[i].GetFieldValueInt("backup");
                    data.manualrecord = recordlist[i].GetFieldValueInt("manualrecord");
                    data.clientconfig = recordlist[i].GetFieldValueInt("clientconfig");
                    data.serverconfig = recordlist[i].GetFieldValueInt("serverconfig");
                    data.useraccount = recordlist[i].GetFieldValueInt("useraccount");
                    data.querylog = recordlist[i].GetFieldValueInt("querylog");
                    data.servershutdown = recordlist[i].GetFieldValueInt("servershutdown");
                    data.map = recordlist[i].GetFieldValueInt("map");
                }
                else
                {
                    data.SetAuthorityValue(authority);
                }
                // isdefault is read on both paths, after the rights.
                data.isdefault = recordlist[i].GetFieldValueInt("default");

                list.Add(data);
            }
            return list;
        }

        public ConfGroupDataList GetGroupDataList()
        {
            CXmlRecordList recordlist = m_groupTable.GetRecordList();
            ConfGroupDataList list = new ConfGroupDataList();
            for (int i = 0; i < recordlist.Count; i++)
            {
                ConfGroupData data = new ConfGroupData();
                data.id = recordlist[i].GetFieldValueInt("id");
                data.name = recordlist[i].GetFieldValue("name");
                data.description = recordlist[i].GetFieldValue("description");
                data.authorityid = recordlist[i].GetFieldValueInt("authorityid");
                data.isdefault = recordlist[i].GetFieldValueInt("default");

                list.Add(data);
            }
            return list;
        }

        /// <summary>
        /// The id comes from the user index file through the base helper, not from the ids already
        /// in the table.
        /// </summary>
        public int GetNextUserInfoIndexWithIncrease()
        {
            return (GetNextIndexWithIncrease(DEF_USERINFOINDEXFILE));
        }

        public int GetNextGroupIndexWithIncrease()
        {
            return (GetNextIndexWithIncrease(DEF_GROUPINDEXFILE));
        }

        public int GetNextAuthorityIndexWithIncrease()
        {
            return (GetNextIndexWithIncrease(DEF_AUTHORITYINDEXFILE));
        }




    }

    /// <summary>
    /// One authority set. Each right is an int field where 1 means granted, and the whole set
    /// converts to and from a bit mask built from ENUM_AUTHORITYINDEX values.
    /// </summary>
    public class ConfAuthorityData
    {
        public int id;
        public int liveview;
        public int playback;
        public int sound;
        public int pantilt;
        public int alarmout;
        public int eventaction;
        public int backup;
        public int manualrecord;

        public int serverconfig;
        public int clientconfig;
        public int useraccount;
        public int querylog;
        public int servershutdown;

        public int map;
        public int changedevicename;
        public int restartdevice;

        public int groupmanagement;
        public int isdefault;

        /// <summary>
        /// A right becomes 1 only when every bit of its enum value is present in value, otherwise
        /// 0. All right fields are overwritten; id and isdefault are left unchanged.
        /// </summary>
        public void SetAuthorityValue(int value)
        {
            liveview = ((value & (int)ENUM_AUTHORITYINDEX.liveview) == (int)ENUM_AUTHORITYINDEX.liveview) ? 1 : 0;
            playback = ((value & (int)ENUM_AUTHORITYINDEX.playback) == (int)ENUM_AUTHORITYINDEX.playback) ? 1 : 0;
            sound = ((value & (int)ENUM_AUTHORITYINDEX.sound) == (int)ENUM_AUTHORITYINDEX.sound) ? 1 : 0;
            pantilt = ((value & (int)ENUM_AUTHORITYINDEX.pantilt) == (int)ENUM_AUTHORITYINDEX.pantilt) ? 1 : 0;
            alarmout = ((value & (int)ENUM_AUTHORITYINDEX.alarmout) == (int)ENUM_AUTHORITYINDEX.alarmout) ? 1 : 0;
            eventaction = ((value & (int)ENUM_AUTHORITYINDEX.eventaction) == (int)ENUM_AUTHORITYINDEX.eventaction) ? 1 : 0;
            backup = ((value & (int)ENUM_AUTHORITYINDEX.backup) == (int)ENUM_AUTHORITYINDEX.backup) ? 1 : 0;
            manualrecord = ((value & (int)ENUM_AUTHORITYINDEX.manualrecord) == (int)ENUM_AUTHORITYINDEX.manualrecord) ? 1 : 0;

            serverconfig = ((value & (int)ENUM_AUTHORITYINDEX.serverconfig) == (int)ENUM_AUTHORITYINDEX.serverconfig) ? 1 : 0;
            clientconfig = ((value & (int)ENUM_AUTHORITYINDEX.clientconfig) == (int)ENUM_AUTHORITYINDEX.clientconfig) ? 1 : 0;
            useraccount = ((value & (int)ENUM_AUTHORITYINDEX.useraccount) == (int)ENUM_AUTHORITYINDEX.useraccount) ? 1 : 0;
            querylog = ((value & (int)ENUM_AUTHORITYINDEX.querylog) == (int)ENUM_AUTHORITYINDEX.querylog) ? 1 : 0;
            servershutdown = ((value & (int)ENUM_AUTHORITYINDEX.servershutdown) == (int)ENUM_AUTHORITYINDEX.servershutdown) ? 1 : 0;

            map = ((value & (int)ENUM_AUTHORITYINDEX.map) == (int)ENUM_AUTHORITYINDEX.map) ? 1 : 0;
            changedevicename = ((value & (int)ENUM_AUTHORITYINDEX.changedevicename) == (int)ENUM_AUTHORITYINDEX.changedevicename) ? 1 : 0;
            restartdevice = ((value & (int)ENUM_AUTHORITYINDEX.restartdevice) == (int)ENUM_AUTHORITYINDEX.restartdevice) ? 1 : 0;
            groupmanagement = ((value & (int)ENUM_AUTHORITYINDEX.groupmanagement) == (int)ENUM_AUTHORITYINDEX.groupmanagement) ? 1 : 0;
        }

        /// <summary>
        /// Inverse of SetAuthorityValue, but only a field equal to exactly 1 sets its bit. Example:
        /// liveview 1 and playback 2 give a mask with only the liveview bit.
        /// </summary>
        public int GetAuthorityValue()
        {
            int value = 0;
            if (liveview == 1) value |= (int)ENUM_AUTHORITYINDEX.liveview;
            if (playback == 1) value |= (int)ENUM_AUTHORITYINDEX.playback;
            if (sound == 1) value |= (int)ENUM_AUTHORITYINDEX.sound;
            if (pantilt == 1) value |= (int)ENUM_AUTHORITYINDEX.pantilt;
            if (alarmout == 1) value |= (int)ENUM_AUTHORITYINDEX.alarmout;
            if (eventaction == 1) value |= (int)ENUM_AUTHORITYINDEX.eventaction;
            if (backup == 1) value |= (int)ENUM_AUTHORITYINDEX.backup;
            if (manualrecord == 1) value |= (int)ENUM_AUTHORITYINDEX.manualrecord;

            if (serverconfig == 1) value |= (int)ENUM_AUTHORITYINDEX.serverconfig;
            if (clientconfig == 1) value |= (int)ENUM_AUTHORITYINDEX.clientconfig;
            if (useraccount == 1) value |= (int)ENUM_AUTHORITYINDEX.useraccount;
            if (querylog == 1) value |= (int)ENUM_AUTHORITYINDEX.querylog;
            if (servershutdown == 1) value |= (int)ENUM_AUTHORITYINDEX.servershutdown;

            if (map == 1) value |= (int)ENUM_AUTHORITYINDEX.map;
            if (changedevicename == 1) value |= (int)ENUM_AUTHORITYINDEX.changedevicename;
            if (restartdevice == 1) value |= (int)ENUM_AUTHORITYINDEX.restartdevice;

            if (groupmanagement == 1) value |= (int)ENUM_AUTHORITYINDEX.groupmanagement;
            
            return value;
        }

        /// <summary>
        /// True when all bits of the flag appear in privileges; extra bits don't matter. A flag
        /// whose value is 0 always passes.
        /// </summary>
        public static bool CheckAutority(int privileges, ENUM_AUTHORITYINDEX enumAuthType)
        {
            return ((privileges & ((int)enumAuthType)) == ((int)enumAuthType));
        }

    }

    public class ConfAuthorityDataList : List<ConfAuthorityData>
    {
    }

    public class ConfUserInfoData
    {
        public int id;
        public string name;
        public string password;
        public string description;
        public int groupid;
        public int authorityid;
        public int refuserid;
        public int isdefault;

        /// <summary>
        /// Returns the name, so the object shows as the user's name wherever it is turned into
        /// text; this is null when the name was never set.
        /// </summary>
        public override string ToString()
        {
            return name;
        }
    }

    public class ConfUserInfoDataList : List<ConfUserInfoData>
    {
    }

    public class ConfGroupData
    {
        public int id;
        public string name;
        public string description;
        public int authorityid;
        public int isdefault;

        public override string ToString()
        {
            // Returns the group name for display; this is null when it was never set.
            return name;
        }

    }

    public class ConfGroupDataList : List<ConfGroupData>
    {
    }

}
