/*
 * Keeps three encrypted tables in memory (users, groups and authority sets), with rights packed
 * into a bit mask, and adds per-user access restrictions and saving straight from list box
 * contents. CheckUserLogin walks user, then group, then authority set, and reports three rights
 * through two ref flags and its return value. A built-in default account applies while no users
 * exist. Tables are read and written through the ConfBaseSetup helpers. Edits go through
 * Get...DataList, then Save...WithRecordList, which clears a table, refills it and writes it.
 */
using System;
using System.Collections.Generic;
using DorreBex;
using LibXmlDatabase;
using System.Windows.Forms;
using IxdeDex.Properties;

namespace IxdeDex
{
    /// <summary>
    /// Host name and MAC address a user may be limited to. Which of them apply is chosen by the
    /// flag bits on ConfUserInfoData.
    /// </summary>
    public class ConfUserAccessRestriction
    {        
        public string hostname;
        public string macaddress;
    }

    public class ConfUserInfoData
    {
        public int id;
        public int groupid; 
        public int authorityid;
        public int refuserid = 0;
        public int isdefault;

        /// <summary>
        /// Bit 0x01 turns on the host name check and bit 0x02 the MAC address check. restriction
        /// holds the values to check against.
        /// </summary>
        private byte accessflag;
        public ConfUserAccessRestriction restriction;
                
        public override string ToString()
        {
            return name;
        }

        /// <summary>
        /// Setting false clears only bit 0x01, so a flag of 0x03 becomes 0x02.
        /// </summary>
        public bool UseHostName
        {
            get {return (accessflag & 0x01) == 0x01;}
            set { if (value) accessflag |= 0x01; else accessflag &= unchecked((Byte)(~0x01)); }
        }

        /// <summary>
        /// Same as UseHostName, on bit 0x02: setting false turns 0x03 into 0x01.
        /// </summary>
        public bool UseMacAddress
        {
            get {return (accessflag & 0x02) == 0x02;}
            set { if (value) accessflag |= 0x02; else accessflag &= unchecked((Byte)(~0x02)); }
        }

        /// <summary>
        /// True for any non-zero flag byte, including bits other than the two named ones.
        /// </summary>
        public bool UseRestriction
        {
            get { return accessflag > 0; }
        }

        /// <summary>
        /// Replaces every bit at once. Zero also drops restriction, whereas clearing bits one at a
        /// time through the properties keeps it.
        /// </summary>
        public void SetAccessFlag(byte value)
        {
            accessflag = value;
            if (value == 0)
            {
                restriction = null;
            }
        }
        public byte AccessFlag
        {
            get { return accessflag; }
        }

        /// <summary>
        /// These default to empty, so ToString and AddUserinfoRecord get "" rather than null on a
        /// new object.
        /// </summary>
        public string name = "";
        public string password = "";
        public string description = "";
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
            return name;
        }
    }

    public class ConfGroupDataList : List<ConfGroupData>
    {
    }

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

        public static bool CheckAutority(int privileges, ENUM_AUTHORITYINDEX enumAuthType)
        {
            return ((privileges & ((int)enumAuthType)) == ((int)enumAuthType));
        }

    }

    public class ConfAuthorityDataList : List<ConfAuthorityData>
    {
        /// <summary>
        /// Returns one more than the largest id, counting from 0. Ids {2, 7, 3} give 8; an empty
        /// list gives 1, and so does a list of only negative ids.
        /// </summary>
        public int GetNextAutoIncreaseID()
        {
            int largest_id = 0;
            for (int i = 0; i < this.Count; i++)
            {
                largest_id = Math.Max(this[i].id, largest_id);
            }
            return largest_id + 1;
        }
    }

    class ConfUserSetup : ConfBaseSetup
    {
        private const string DEF_USERINFOFILE = "userinfo.cfg";
        private const string DEF_AUTHORITYFILE = "authority.cfg";
        private const string DEF_GROUPFILE = "group.cfg";
        private const string DEF_USERINFOINDEXFILE = "userinfoindex.cfg";
        private const string DEF_AUTHORITYINDEXFILE = "authorityindex.cfg";
        private const string DEF_GROUPINDEXFILE = "groupindex.cfg";
        private CXmlTable m_userinfoTable = new CXmlTable();
        private CXmlTable m_authorityTable = new CXmlTable();
        private CXmlTable m_groupTable = new CXmlTable();

        public ConfUserSetup()
        {

        }

        /// <summary>
        /// Returns whether the resolved authority set has LIVEVIEWCONFIG, and sets userauth and
        /// eventauth from its USERAUTHORITY and EVENTSENDFILE bits. Every failure before the rights
        /// check returns false without touching the ref flags, so they keep whatever the caller
        /// passed in.
        /// </summary>
        public bool CheckUserLogin(string username, string userpassword, ref bool userauth, ref bool eventauth)
        {
            ReadFromEncFile();
            // Until the first user is saved, the default account logs in with every right.
            if (m_userinfoTable.GetRecordList().Count == 0 && username == Constants.strDefaultUsername)
            {
                // Both flags follow the password check, so a correct default login gets both
                // rights and a wrong password clears both.
                userauth = userpassword == Constants.strDefaultPassword;
                eventauth = userauth;
                return userauth;
            }
            var userinfo = m_userinfoTable.GetRecordByFieldValue("name", username);
            if (userinfo == null) return false;
            // The password must match the stored text exactly.
            if (userinfo.GetFieldValue("password") != userpassword) return false;

            int authorityid = userinfo.GetFieldValueInt("authorityid");
            // An authorityid of 0 inherits from the group. Example: groupid 3 finds group "3"; if
            // its authorityid is 5, authority record "5" is used. A missing group denies the
            // login.
            if (authorityid == 0)
            {
                int groupid = userinfo.GetFieldValueInt("groupid");
                var grouprecord = m_groupTable.GetRecordByFieldValue("id", groupid.ToString());
                if (grouprecord == null) return false;
                authorityid = grouprecord.GetFieldValueInt("authorityid");
            }

            var authority = m_authorityTable.GetRecordByFieldValue("id", authorityid.ToString());
            if (authority == null) return false;

            // One packed value answers all three checks; each needs every bit of its flag.
            int privileges = authority.GetFieldValueInt("privileges");
            userauth = ConfAuthorityData.CheckAutority(privileges, ENUM_AUTHORITYINDEX.USERAUTHORITY);
            eventauth = ConfAuthorityData.CheckAutority(privileges, ENUM_AUTHORITYINDEX.EVENTSENDFILE);
            return ConfAuthorityData.CheckAutority(privileges, ENUM_AUTHORITYINDEX.LIVEVIEWCONFIG);
        }

        public void AddUserinfoRecord(ConfUserInfoData userinfo)
        {
            var recordUpdate = new CXmlRecord();
            recordUpdate.AddField("id", userinfo.id.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("name", userinfo.name, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("password", userinfo.password, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("description", userinfo.description, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("groupid", userinfo.groupid.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("authorityid", userinfo.authorityid.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("default", userinfo.isdefault.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);

            this.m_userinfoTable.AddRecord(recordUpdate);
        }

        public void AddGroupRecord(ConfGroupData group)
        {
            var recordUpdate = new CXmlRecord();
            recordUpdate.AddField("id", group.id.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("name", group.name, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("description", group.description, ENUM_FIELDTYPE.STRING_FIELD);
            recordUpdate.AddField("authorityid", group.authorityid.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            recordUpdate.AddField("default", group.isdefault.ToString(), ENUM_FIELDTYPE.BOOLEAN_FIELD);

            this.m_groupTable.AddRecord(recordUpdate);
        }

        public void AddAuthorityRecord(ConfAuthorityData authority)
        {
            var recordUpdate = new CXmlRecord();
            recordUpdate.AddField("id", authority.id.ToString(), ENUM_FIELDTYPE.INTEGER_FIELD);
            // The rights are stored as one packed integer from GetAuthorityValue. The access flag
            // and restriction of a user are never written by AddUserinfoRecord.
            recordUpdate.AddField("privileges", authority.GetAuthorityValue().ToString(), ENUM_FIELDTYPE.BOOLEAN_FIELD);            
            recordUpdate.AddField("default", authority.isdefault.ToString(), ENUM_FIELDTYPE.BOOLEAN_FIELD);

            this.m_authorityTable.AddRecord(recordUpdate);
        }

        /// <summary>
        /// Loads authority sets, then groups, then users. The results are ignored, so this always
        /// returns true.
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
            // The index check runs only after a successful load, using the table's "id" field.
            if (ReadFromEncFile(DEF_USERINFOFILE, "userinfo", ref m_userinfoTable, url))
            {
                ValidateNextIndex(DEF_USERINFOINDEXFILE, m_userinfoTable, "id");
                return true;
            }
            return false;
        }

        public bool ReadGroupFromEncFile(string url = null)
        {
            if (ReadFromEncFile(DEF_GROUPFILE, "group", ref m_groupTable, url))
            {
                ValidateNextIndex(DEF_GROUPINDEXFILE, m_groupTable, "id");
                return true;
            }
            return false;            
        }

        public bool ReadAuthorityFromEncFile(string url = null)
        {
            if (ReadFromEncFile(DEF_AUTHORITYFILE, "authority", ref m_authorityTable, url))
            {
                ValidateNextIndex(DEF_AUTHORITYINDEXFILE, m_authorityTable, "id");
                return true;
            }
            return false;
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
        /// Clears the table first, so the list becomes the whole table. It stays changed in memory
        /// even if the write fails.
        /// </summary>
        public bool SaveAuthorityToEncryptFileWithRecordList(ConfAuthorityDataList recordlist, string url = null)
        {
            this.m_authorityTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddAuthorityRecord(recordlist[i]);
            }
            return SaveAuthorityToEncryptFile(url);
        }

        /// <summary>
        /// Each list box item is cast to ConfGroupData. Any other item throws InvalidCastException
        /// after the table was cleared, leaving it partly rebuilt and unsaved.
        /// </summary>
        public bool SaveGroupToEncryptFileWithRecordList(ListBox.ObjectCollection recordlist, string url = null)
        {
            this.m_groupTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddGroupRecord((ConfGroupData)recordlist[i]);
            }
            return SaveGroupToEncryptFile(url);
        }

        public bool SaveGroupToEncryptFileWithRecordList(ConfGroupDataList recordlist, string url = null)
        {
            this.m_groupTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddGroupRecord(recordlist[i]);
            }
            return SaveGroupToEncryptFile(url);
        }

        /// <summary>
        /// Each item is cast to ConfUserInfoData. A different item throws after the clear, leaving
        /// the user table partly rebuilt and unwritten.
        /// </summary>
        public bool SaveUserinfoToEncryptFileWithRecordList(ListBox.ObjectCollection recordlist, string url = null)
        {
            this.m_userinfoTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddUserinfoRecord((ConfUserInfoData)recordlist[i]);
            }
            return SaveUserinfoToEncryptFile(url);
        }

        public bool SaveUserinfoToEncryptFileWithRecordList(ConfUserInfoDataList recordlist, string url = null)
        {
            this.m_userinfoTable.Clear();
            for (int i = 0; i < recordlist.Count; i++)
            {
                AddUserinfoRecord(recordlist[i]);
            }
            return SaveUserinfoToEncryptFile(url);
        }

        /// <summary>
        /// Reads back only the fields AddUserinfoRecord writes. The access flag stays 0,
        /// restriction stays null and refuserid keeps its 0.
        /// </summary>
        public ConfUserInfoDataList GetUserinfoDataList()
        {
            var recordlist = m_userinfoTable.GetRecordList();
            var arr = new ConfUserInfoDataList();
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
                arr.Add(data);
            }
            return arr;
        }

        public ConfAuthorityDataList GetAuthorityDataList()
        {
            var records = m_authorityTable.GetRecordList();
            var arr = new ConfAuthorityDataList();
            for (int i = 0; i < records.Count; i++)
            {
                ConfAuthorityData data = new ConfAuthorityData();
                data.id = records[i].GetFieldValueInt("id");
                int privileges = records[i].GetFieldValueInt("privileges");
                // Rights are always unpacked from the packed field, so a stored 0 gives every
                // right 0.
                data.SetAuthorityValue(privileges);
                data.isdefault = records[i].GetFieldValueInt("default");
                arr.Add(data);
            }
            return arr;
        }

        public ConfGroupDataList GetGroupDataList()
        {
            var records = m_groupTable.GetRecordList();
            var arr = new ConfGroupDataList();
            for (int i = 0; i < records.Count; i++)
            {
                ConfGroupData data = new ConfGroupData();
                data.id = records[i].GetFieldValueInt("id");
                data.name = records[i].GetFieldValue("name");
                data.description = records[i].GetFieldValue("description");
                data.authorityid = records[i].GetFieldValueInt("authorityid");
                data.isdefault = records[i].GetFieldValueInt("default");
                arr.Add(data);
            }
            return arr;
        }

        /// <summary>
        /// The id comes from the user index file through the base helper, not from the ids already
        /// in the table.
        /// </summary>
        public int GetNextUserInfoIndexWithIncrease()
        {
            return GetNextIndexWithIncrease(DEF_USERINFOINDEXFILE);
        }

        public int GetNextGroupIndexWithIncrease()
        {
            return GetNextIndexWithIncrease(DEF_GROUPINDEXFILE);
        }

        public int GetNextAuthorityIndexWithIncrease()
        {
            return GetNextIndexWithIncrease(DEF_AUTHORITYINDEXFILE);
        }        
    }
}
