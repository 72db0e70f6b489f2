/*
 * Keeps the list of view profiles for one server and login name, and reads and writes them as XML
 * files under the program data configs folder. An index file, profileinfo.xml, holds one record
 * per profile with its name and default flag. Each profile's views sit in their own file, named
 * after the profile with an .xml extension. Initialize stores the server, login and view template,
 * and LoadProfiles fills the list from the index and from each profile file, then picks the
 * current profile. The Save, Write and Delete methods change the list and rewrite the index, and
 * static helpers do the same file work for callers that pass server and login names directly,
 * including raw file copies through unmanaged buffers.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;

namespace DorreBex
{
    public class ProfileManager
    {
        /// <summary>
        /// File name of the profile index; ReadProfileFileEx uses it. The other methods spell the
        /// same name out in their paths, so changing it here alone leaves them reading and writing
        /// the old name.
        /// </summary>
        private const string DEF_PROFILEINFOFILE = "profileinfo.xml";
        /// <summary>
        /// Root element name of a profile view file. Only the empty-document templates use it; the
        /// XPath queries write "/Userview" literally, so both must change together.
        /// </summary>
        private const string DEF_ROOT = "Userview";
        /// <summary>
        /// Profile name Write falls back to when it is given no new name and no profile is current.
        /// </summary>
        private const string DEF_DEFAULTPROFILE = "defaultprofile";

        /// <summary>
        /// Template catalogue passed to ReadProfile, which looks up each view's stored template id
        /// in it; it is set only by Initialize.
        /// </summary>
        private ConfUserViewTemplate m_ViewTemplate;
        /// <summary>
        /// Profile the instance is working on. It points at an entry of m_CurrentProfileList, or is
        /// null before loading, after Uninitialize, when no entry matched, or when the current
        /// profile was deleted.
        /// </summary>
        private ProfileInfoObject m_CurrentProfileObject;

        /// <summary>
        /// Resets any earlier state before storing the new identity, so one manager can be switched
        /// to another server or login. It does not read any files; LoadProfiles must be called
        /// afterwards to fill the list.
        /// </summary>
        public void Initialize(string servername, string loginname, ConfUserViewTemplate viewtemplate)
        {
            Uninitialize();
            m_strServerName = servername;
            m_strLoginName = loginname;
            m_ViewTemplate = viewtemplate;
        }

        /// <summary>
        /// Clears the current profile's contents and empties the list, but keeps the list object
        /// itself, so the list-based methods still see an empty list rather than null.
        /// </summary>
        public void Uninitialize()
        {
            if (m_CurrentProfileObject != null)
                m_CurrentProfileObject.Clear();
            if (m_CurrentProfileList != null)
                m_CurrentProfileList.Clear();
            m_CurrentProfileObject = null;
        }

        /// <summary>
        /// Returns 0 when no profile is current, so callers need no null check.
        /// </summary>
        public int GetCurrentUserViewCount()
        {
            if (m_CurrentProfileObject == null)
                return 0;
            return m_CurrentProfileObject.GetUserViewCount();
        }

        /// <summary>
        /// Returns the live list instance, not a copy; changes made through it skip the index file
        /// until WriteProfiles runs.
        /// </summary>
        public ProfileInfoObjectList GetCurrentProfileList()
        {
            return m_CurrentProfileList;
        }

        public ProfileInfoObject GetCurrentProfileObject()
        {
            return m_CurrentProfileObject;
        }

        /// <summary>
        /// Returns the first entry flagged as default. When several entries carry the flag, later
        /// ones are ignored; SetDefaultProfile is what keeps the flag on a single entry.
        /// </summary>
        public ProfileInfoObject GetDefaultProfileObject()
        {
            if (m_CurrentProfileList == null || m_CurrentProfileList.Count == 0)
                return null;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].isdefault)
                    return m_CurrentProfileList[index];
            }
            return null;
        }

        /// <summary>
        /// Name match is exact and case-sensitive; the first match wins, or null is returned when
        /// no entry matches.
        /// </summary>
        public ProfileInfoObject GetProfileObjectByName(string profile)
        {
            if (m_CurrentProfileList == null || m_CurrentProfileList.Count == 0)
                return null;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].name == profile)
                    return m_CurrentProfileList[index];
            }
            return null;
        }

        /// <summary>
        /// Leaves the current profile unchanged when no entry is flagged as default, instead of
        /// clearing it.
        /// </summary>
        public void SetCurrentProfileObjectByDefault()
        {
            if (m_CurrentProfileList == null || m_CurrentProfileList.Count == 0)
                return;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].isdefault)
                {
                    m_CurrentProfileObject = m_CurrentProfileList[index];
                    return;
                }
            }
        }

        /// <summary>
        /// Like SetCurrentProfileObjectByName's default-based twin, an unknown name leaves the
        /// current profile as it was.
        /// </summary>
        public void SetCurrentProfileObjectByName(string profile)
        {
            if (m_CurrentProfileList == null || m_CurrentProfileList.Count == 0)
                return;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].name == profile)
                {
                    m_CurrentProfileObject = m_CurrentProfileList[index];
                    return;
                }
            }
        }

        /// <summary>
        /// Removes only the first entry with the given name and returns the position it had, or -1.
        /// Write uses that position to put the replacement entry back in the same place in the
        /// list.
        /// </summary>
        private int DeleteProfileObjectByName(string profile)
        {
            if (m_CurrentProfileList == null || m_CurrentProfileList.Count == 0)
                return -1;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                ProfileInfoObject profileobject = m_CurrentProfileList[index];
                if (profileobject.name == profile)
                {
                    m_CurrentProfileList.Remove(profileobject);
                    return index;
                }
            }
            return -1;
        }

        /// <summary>
        /// Returns an empty string rather than null when no profile is current.
        /// </summary>
        public string GetCurrentProfileName()
        {
            if (m_CurrentProfileObject == null)
                return "";
            return m_CurrentProfileObject.name;
        }

        public int GetProfileCount()
        {
            if (m_CurrentProfileList == null)
                return 0;
            return m_CurrentProfileList.Count;
        }

        public UserViewObjectList GetCurrentUserViewList()
        {
            if (m_CurrentProfileObject == null)
                return null;
            return m_CurrentProfileObject.GetUserViewList();
        }

        /// <summary>
        /// Returns null for a negative index or one past the end instead of throwing. For example,
        /// with 3 views, index 3 gives null and index 2 gives the last view.
        /// </summary>
        public UserViewObject GetCurrentUserViewByIndex(int index)
        {
            UserViewObjectList userviews = GetCurrentUserViewList();
            if (userviews == null)
                return null;
            if (index < 0 || userviews.Count <= index)
                return null;
            return userviews[index];
        }

        /// <summary>
        /// Rebuilds the whole list from disk. The list is emptied and the current profile cleared
        /// first, so a missing or unreadable index leaves an empty list and no current profile.
        /// </summary>
        public void LoadProfiles(string profile = "")
        {
            if (m_CurrentProfileList != null)
                m_CurrentProfileList.Clear();
            else
                m_CurrentProfileList = new ProfileInfoObjectList();
            m_CurrentProfileObject = null;

            // Every profile file lives in ProgramData\configs\<server>\<login>\; the three folder
            // checks run from the outermost level inwards.
            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\profileinfo.xml";
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName, true);

            LibXmlDatabase.CXmlDatabase database = new LibXmlDatabase.CXmlDatabase();
            string xml = "";
            if (!database.LoadFromXmlFile(filename, ref xml))
                return;

            LibXmlDatabase.CXmlTable table = new LibXmlDatabase.CXmlTable();
            // When the XML has no "profile" table the method returns with the list still empty.
            if (table.LoadFromXml(xml, "profile"))
            {
                LibXmlDatabase.CXmlRecordList records = table.GetRecordList();
                if (records == null)
                    return;
                for (int index = 0; index < records.Count; index++)
                {
                    ProfileInfoObject profileobject = new ProfileInfoObject();
                    profileobject.name = records[index].GetFieldValue("name");
                    profileobject.isdefault = records[index].GetFieldValueInt("isdefault") > 0;
                    // The result of ReadProfile is ignored, so a profile whose view file is
                    // missing or broken is still listed, with only the views read before the
                    // failure.
                    ReadProfile(m_strServerName, m_strLoginName, profileobject.name, m_ViewTemplate, ref profileobject);
                    m_CurrentProfileList.Add(profileobject);
                    // With no name requested, the current profile becomes the last record flagged
                    // as default, because each later default overwrites the choice. With a name,
                    // it becomes the last record with that name. If nothing matches, the current
                    // profile stays null.
                    if (profile == "")
                    {
                        if (profileobject.isdefault)
                            m_CurrentProfileObject = profileobject;
                    }
                    else if (profileobject.name == profile)
                    {
                        m_CurrentProfileObject = profileobject;
                    }
                }
            }
        }

        /// <summary>
        /// Reads only the index and the first default profile's file, without touching an instance,
        /// so it can be used before any manager is initialized. It returns true with the first view
        /// of that profile. The out value is never null: it is a fresh empty view whenever false is
        /// returned.
        /// </summary>
        public static bool LoadDefaultProfileView(string servername, string loginname, ConfUserViewTemplate viewtemplate, out UserViewObject userview)
        {
            userview = new UserViewObject();
            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname + "\\profileinfo.xml";
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname, true);

            LibXmlDatabase.CXmlDatabase database = new LibXmlDatabase.CXmlDatabase();
            string xml = "";
            if (!database.LoadFromXmlFile(filename, ref xml))
                return false;

            LibXmlDatabase.CXmlTable table = new LibXmlDatabase.CXmlTable();
            if (table.LoadFromXml(xml, "profile"))
            {
                LibXmlDatabase.CXmlRecordList records = table.GetRecordList();
                if (records == null)
                    return false;
                for (int index = 0; index < records.Count; index++)
                {
                    ProfileInfoObject profileobject = new ProfileInfoObject();
                    profileobject.name = records[index].GetFieldValue("name");
                    profileobject.isdefault = records[index].GetFieldValueInt("isdefault") > 0;
                    // Only the first record flagged as default is tried. If its file fails to read
                    // or holds no views, the method returns false without looking at later
                    // records.
                    if (profileobject.isdefault)
                    {
                        if (!ReadProfile(servername, loginname, profileobject.name, viewtemplate, ref profileobject))
                            return false;
                        if (profileobject.GetUserViewCount() == 0)
                            return false;
                        userview = profileobject.GetUserViewList()[0];
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Needs no null check because m_CurrentProfileList is never set to null in this class.
        /// </summary>
        public bool IsExistProfile(string profile)
        {
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].name == profile)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Rewrites the whole index from the list in list order. isdefault is stored as "1" or "0",
        /// which LoadProfiles reads back with GetFieldValueInt(...) &gt; 0. It must run after every
        /// change to the list that should survive a reload.
        /// </summary>
        private void WriteProfiles()
        {
            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\profileinfo.xml";
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName, true);

            LibXmlDatabase.CXmlTable table = new LibXmlDatabase.CXmlTable();
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                LibXmlDatabase.CXmlRecord record = new LibXmlDatabase.CXmlRecord();
                record.AddField("name", m_CurrentProfileList[index].name, LibXmlDatabase.ENUM_FIELDTYPE.STRING);
                record.AddField("isdefault", m_CurrentProfileList[index].isdefault ? "1" : "0", LibXmlDatabase.ENUM_FIELDTYPE.INTEGER);
                table.AddRecord(record);
            }
            new LibXmlDatabase.CXmlDatabase().SaveToXmlFile(table.GetXml("profile"), filename);
        }

        /// <summary>
        /// With a name, returns the first entry with that name. With an empty name, returns the
        /// first default entry, or the first entry when none is flagged. When nothing matches, or
        /// the list is empty, it returns a new object with an empty name, which Read treats as not
        /// found.
        /// </summary>
        private ProfileInfoObject FindProfile(string name)
        {
            ProfileInfoObject profileobject = new ProfileInfoObject();
            profileobject.name = "";
            // usefirst records that the empty-name search has not yet found a default; it is
            // cleared only when a default entry is taken, so the fallback to entry 0 applies only
            // to the empty-name case.
            bool usefirst = false;
            if (name == "")
                usefirst = true;
            if (m_CurrentProfileList.Count == 0)
                return profileobject;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (name == "")
                {
                    if (!m_CurrentProfileList[index].isdefault)
                        continue;
                    profileobject = m_CurrentProfileList[index];
                    usefirst = false;
                    break;
                }
                if (m_CurrentProfileList[index].name == name)
                {
                    profileobject = m_CurrentProfileList[index];
                    break;
                }
            }
            if (usefirst)
                profileobject = m_CurrentProfileList[0];
            return profileobject;
        }

        private int FindProfileIndexByName(string name)
        {
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].name == name)
                    return index;
            }
            return -1;
        }

        /// <summary>
        /// Fills ProfileInfo with the views stored in &lt;strProfile&gt;.xml, after first emptying
        /// its view list. Any exception, such as a missing file, bad XML or a missing required
        /// attribute, makes it return false. Views parsed before the failure stay in ProfileInfo.
        /// </summary>
        public static bool ReadProfile(string servername, string loginname, string strProfile, ConfUserViewTemplate viewtemplate, ref ProfileInfoObject ProfileInfo)
        {
            if (ProfileInfo == null)
                return false;
            ProfileInfo.CleartUserViewList();

            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname + "\\" + strProfile + ".xml";
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname, true);

            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver set, the document loads without fetching external resources
                // such as DTDs.
                doc.XmlResolver = null;
                doc.Load(filename);
                XmlNodeList views = doc.SelectNodes("/Userview/view");
                bool founddefault = false;
                foreach (XmlNode view in views)
                {
                    UserViewObject userview = new UserViewObject();
                    // template and name are read without a null check, so a view lacking either
                    // attribute throws and ends the whole read with false.
                    int templateid = Convert.ToInt16(view.Attributes["template"].InnerText);
                    userview.name = view.Attributes["name"].InnerText;
                    userview.profile = strProfile;
                    userview.isdefault = false;
                    userview.terminalid = "0";

                    // Only the first view whose isdefault attribute parses as true keeps the flag;
                    // every later view is forced to false. For example, flags true, true, false
                    // give true, false, false.
                    if (!founddefault)
                    {
                        if (view.Attributes["isdefault"] != null)
                            userview.isdefault = Convert.ToBoolean(view.Attributes["isdefault"].InnerText);
                        if (userview.isdefault)
                            founddefault = true;
                    }
                    else
                    {
                        userview.isdefault = false;
                    }

                    // The default view is always a docked normal view. For other views a POPUP
                    // type forces floating, and otherwise the stored isfloated is used, defaulting
                    // to false.
                    if (userview.isdefault)
                    {
                        userview.isfloated = false;
                        userview.type = ENUM_VIEWTYPE.NORMAL;
                    }
                    else
                    {
                        if (view.Attributes["type"] != null)
                            userview.type = (ENUM_VIEWTYPE)Convert.ToInt32(view.Attributes["type"].InnerText);
                        else
                            userview.type = ENUM_VIEWTYPE.NORMAL;

                        if (userview.type == ENUM_VIEWTYPE.POPUP)
                            userview.isfloated = true;
                        else if (view.Attributes["isfloated"] != null)
                            userview.isfloated = Convert.ToBoolean(view.Attributes["isfloated"].InnerText);
                        else
                            userview.isfloated = false;
                    }

                    if (view.Attributes["terminalid"] != null && view.Attributes["terminalid"].InnerText != null)
                        userview.terminalid = view.Attributes["terminalid"].InnerText;

                    userview.windowstate = 0;
                    userview.monitor = 0;
                    // Window state and monitor are read only for floating or default views; docked
                    // views always get 0 for both, even when the file holds other values.
                    if (userview.isfloated || userview.isdefault)
                    {
                        if (view.Attributes["windowstate"] != null)
                            userview.windowstate = Convert.ToInt32(view.Attributes["windowstate"].InnerText);
                        if (view.Attributes["monitor"] != null)
                            userview.monitor = Convert.ToInt32(view.Attributes["monitor"].InnerText);
                    }

                    if (view.Attributes["fullscreenmode"] != null)
                        userview.fullscreenmode = Convert.ToInt32(view.Attributes["fullscreenmode"].InnerText);
                    if (view.Attributes["x"] != null)
                        userview.position.x = Convert.ToInt32(view.Attributes["x"].InnerText);
                    if (view.Attributes["y"] != null)
                        userview.position.y = Convert.ToInt32(view.Attributes["y"].InnerText);
                    // A missing width or height falls back to 800 by 600, while x and y keep
                    // whatever value the new UserViewObject starts with.
                    if (view.Attributes["width"] != null)
                        userview.position.width = Convert.ToInt32(view.Attributes["width"].InnerText);
                    else
                        userview.position.width = 800;
                    if (view.Attributes["height"] != null)
                        userview.position.height = Convert.ToInt32(view.Attributes["height"].InnerText);
                    else
                        userview.position.height = 600;

                    // eventheight is read only for the default view, matching WriteProfile and
                    // Write, which store it only when isdefault is set.
                    if (userview.isdefault)
                        userview.eventheight = view.Attributes["eventheight"] != null ? Convert.ToInt32(view.Attributes["eventheight"].InnerText) : 0;
                    // Boolean attributes are parsed with Convert.ToBoolean, which accepts the
                    // "True" and "False" text that bool.ToString() writes, so the values survive a
                    // write and read round trip.
                    userview.iskeepquality = view.Attributes["keepquality"] != null ? Convert.ToBoolean(view.Attributes["keepquality"].InnerText) : false;
                    userview.hidetitle = view.Attributes["hidetitle"] != null ? Convert.ToBoolean(view.Attributes["hidetitle"].InnerText) : false;

                    // The template is reset first, so when GetDataByID finds no match the view is
                    // left with a default template rather than one from an earlier view.
                    userview.template = default(ConfUserViewTemplate.ST_USERVIEWTEMPLATE);
                    viewtemplate.GetDataByID(templateid, ref userview.template);

                    // The item array is sized by every child node of the view, but filling starts
                    // at the first "item" element and walks siblings. Slots left over after the
                    // siblings run out get device 0, channel 0 and format 1.
                    userview.items = new UserViewObject.ST_VIEWDETAIL[view.ChildNodes.Count];
                    XmlNode item = view["item"];
                    for (int index = 0; index < userview.items.Length; index++)
                    {
                        if (item != null)
                        {
                            userview.items[index].id = Convert.ToInt16(item.Attributes["id"].InnerText);
                            userview.items[index].deviceid = Convert.ToInt16(item.Attributes["deviceid"].InnerText);
                            userview.items[index].channel = Convert.ToInt16(item.Attributes["channel"].InnerText);
                            // subtype and displayformat default to 1 when absent; id, deviceid and
                            // channel are required and throw when missing.
                            userview.items[index].subtype = item.Attributes["subtype"] != null ? Convert.ToInt16(item.Attributes["subtype"].InnerText) : 1;
                            userview.items[index].displayformat = item.Attributes["displayformat"] == null ? 1 : Convert.ToInt16(item.Attributes["displayformat"].InnerText);
                            item = item.NextSibling;
                        }
                        else
                        {
                            userview.items[index].deviceid = 0;
                            userview.items[index].channel = 0;
                            userview.items[index].subtype = 1;
                            userview.items[index].displayformat = 1;
                        }
                    }
                    ProfileInfo.AddUserView(userview);
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Replaces the index with a single default record, which drops every other profile from
        /// it, and then writes the view. An empty profile name is stored in the index as "default".
        /// </summary>
        public static bool WriteDefaultProfileView(string servername, string loginname, string profile, UserViewObject UserView)
        {
            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname + "\\profileinfo.xml";
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname, true);

            string profilename = profile;
            if (profilename == "")
                profilename = "default";

            LibXmlDatabase.CXmlTable table = new LibXmlDatabase.CXmlTable();
            LibXmlDatabase.CXmlRecord record = new LibXmlDatabase.CXmlRecord();
            record.AddField("name", profilename, LibXmlDatabase.ENUM_FIELDTYPE.STRING);
            record.AddField("isdefault", "1", LibXmlDatabase.ENUM_FIELDTYPE.INTEGER);
            table.AddRecord(record);
            new LibXmlDatabase.CXmlDatabase().SaveToXmlFile(table.GetXml("profile"), filename);
            // The result is only WriteProfile's: the index save above returns nothing that is
            // checked.
            return WriteProfile(servername, loginname, profile, UserView);
        }

        /// <summary>
        /// Writes exactly one view into &lt;profile&gt;.xml, replacing all existing content. A
        /// missing file starts from an empty Userview document; any other load error returns false
        /// before anything is written.
        /// </summary>
        public static bool WriteProfile(string servername, string loginname, string profile, UserViewObject UserView)
        {
            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname + "\\" + profile + ".xml";
            string emptyxml = string.Format("<?xml version='1.0' encoding='utf-8'?><{0}></{0}>", DEF_ROOT);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(filename);
            }
            catch (FileNotFoundException)
            {
                doc.Load(new StringReader(emptyxml));
            }
            catch (Exception)
            {
                return false;
            }

            try
            {
                // The root check covers a file that loaded but has another root element: a second
                // top-level element is appended, and the save throws because XML allows only one
                // root, which returns false.
                XmlNode root = doc.SelectSingleNode("/Userview");
                if (root == null)
                {
                    XmlElement newroot = doc.CreateElement(DEF_ROOT);
                    doc.AppendChild(newroot);
                    root = doc.SelectSingleNode("/Userview");
                }
                // RemoveAll drops the root's attributes and all its children, so any views stored
                // before are lost.
                root.RemoveAll();

                XmlElement view = doc.CreateElement("view");
                root.AppendChild(view);
                // Attributes mirror exactly what ReadProfile parses; a new field has to be added
                // in both places and in Write to survive a reload.
                view.SetAttribute("template", UserView.template.id.ToString());
                view.SetAttribute("name", UserView.name);
                view.SetAttribute("isdefault", UserView.isdefault.ToString());
                view.SetAttribute("isfloated", UserView.isfloated.ToString());
                view.SetAttribute("type", Convert.ToInt32(UserView.type).ToString());
                view.SetAttribute("terminalid", UserView.terminalid);
                view.SetAttribute("windowstate", UserView.windowstate.ToString());
                view.SetAttribute("monitor", UserView.monitor.ToString());
                view.SetAttribute("fullscreenmode", UserView.fullscreenmode.ToString());
                view.SetAttribute("x", UserView.position.x.ToString());
                view.SetAttribute("y", UserView.position.y.ToString());
                view.SetAttribute("width", UserView.position.width.ToString());
                view.SetAttribute("height", UserView.position.height.ToString());
                if (UserView.isdefault)
                    view.SetAttribute("eventheight", UserView.eventheight.ToString());
                view.SetAttribute("keepquality", UserView.iskeepquality.ToString());
                view.SetAttribute("hidetitle", UserView.hidetitle.ToString());

                // Items are written in array order, which ReadProfile reads back into the same
                // positions.
                for (int index = 0; index < UserView.items.Count(); index++)
                {
                    XmlElement item = doc.CreateElement("item");
                    view.AppendChild(item);
                    item.SetAttribute("id", UserView.items[index].id.ToString());
                    item.SetAttribute("deviceid", UserView.items[index].deviceid.ToString());
                    item.SetAttribute("channel", UserView.items[index].channel.ToString());
                    item.SetAttribute("subtype", UserView.items[index].subtype.ToString());
                    item.SetAttribute("displayformat", UserView.items[index].displayformat.ToString());
                }
                doc.Save(filename);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Picks a profile by name, or the default, or the first entry when the name is empty,
        /// makes it current, and loads its views. When no entry matches, the current profile is
        /// left as a blank unnamed object and false is returned.
        /// </summary>
        public bool Read(string strProfile = "")
        {
            m_CurrentProfileObject = FindProfile(strProfile);
            if (m_CurrentProfileObject.name == null || m_CurrentProfileObject.name == "")
                return false;
            if (ReadProfile(m_strServerName, m_strLoginName, m_CurrentProfileObject.name, m_ViewTemplate, ref m_CurrentProfileObject))
                return true;
            return false;
        }

        /// <summary>
        /// Returns true when the name may be used. An empty name is refused, and so is
        /// "profileinfo", because its file would be profileinfo.xml, the index itself. Entries
        /// still named oldprofile are skipped, so renaming "A" to "A" passes, while renaming "A" to
        /// "B" fails when another entry is already called "B".
        /// </summary>
        public bool CheckDuplicateProfileName(string profile, string oldprofile)
        {
            if (profile == "" || profile == "profileinfo")
                return false;
            // No list means no names can clash.
            if (m_CurrentProfileList == null)
                return true;
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                if (m_CurrentProfileList[index].name != oldprofile && m_CurrentProfileList[index].name == profile)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Keeps at most one default entry. With an index, that entry becomes the default and every
        /// other flag is cleared. With -1, the first flagged entry keeps its flag and all later
        /// ones are cleared. For example, flags false, true, true with -1 give false, true, false.
        /// </summary>
        public void SetDefaultProfile(int index = -1)
        {
            if (m_CurrentProfileList.Count == 0)
                return;
            bool founddefault = false;
            ProfileInfoObject profileobject = null;
            for (int n = 0; n < m_CurrentProfileList.Count; n++)
            {
                profileobject = m_CurrentProfileList[n];
                // An index past the end of the list matches no entry, so after the loop clears
                // every flag, entry 0 becomes the default instead.
                if (index >= 0)
                {
                    if (n == index)
                    {
                        profileobject.isdefault = true;
                        m_CurrentProfileList[n] = profileobject;
                        founddefault = true;
                    }
                    else if (profileobject.isdefault)
                    {
                        profileobject.isdefault = false;
                        m_CurrentProfileList[n] = profileobject;
                    }
                }
                else if (!founddefault)
                {
                    if (profileobject.isdefault)
                        founddefault = true;
                }
                else
                {
                    profileobject.isdefault = false;
                    m_CurrentProfileList[n] = profileobject;
                }
            }
            // Guarantees a default whenever the list is not empty. For example, flags false, false
            // become true, false.
            if (!founddefault)
            {
                profileobject = m_CurrentProfileList[0];
                profileobject.isdefault = true;
                m_CurrentProfileList[0] = profileobject;
            }
        }

        /// <summary>
        /// With an empty oldprofile, the only list change is tidying the default flags when
        /// setdefault is set. Otherwise the entry named oldprofile is renamed to profile and its
        /// flag is set to setdefault, and when setdefault is true every other flag is cleared.
        /// Either way the index is rewritten; false is returned only for a refused name, before
        /// anything changes.
        /// </summary>
        public bool SaveProfile(string profile, bool setdefault, string oldprofile, bool bChangeFile = false)
        {
            if (oldprofile == "")
            {
                if (setdefault)
                    SetDefaultProfile(-1);
            }
            else
            {
                if (!CheckDuplicateProfileName(profile, oldprofile))
                    return false;
                for (int index = 0; index < m_CurrentProfileList.Count; index++)
                {
                    ProfileInfoObject profileobject = m_CurrentProfileList[index];
                    if (profileobject.name == oldprofile)
                    {
                        profileobject.name = profile;
                        // The flag is overwritten with setdefault, so passing false removes an
                        // existing default from the renamed entry.
                        profileobject.isdefault = setdefault;
                        m_CurrentProfileList[index] = profileobject;
                    }
                    else if (setdefault)
                    {
                        profileobject.isdefault = false;
                        m_CurrentProfileList[index] = profileobject;
                    }
                }
                // The view file is renamed only on request; a failed move, for example when the
                // old file is missing or the new name already exists, is ignored, and the index
                // still gets the new name.
                if (bChangeFile)
                {
                    string oldfilename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\" + oldprofile + ".xml";
                    string newfilename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\" + profile + ".xml";
                    try
                    {
                        File.Move(oldfilename, newfilename);
                    }
                    catch
                    {
                    }
                }
            }
            WriteProfiles();
            return true;
        }

        /// <summary>
        /// Removes every entry with the name, clearing the current profile when it is the one
        /// removed. Then it picks a new default if needed and rewrites the index. The view file is
        /// deleted only when bChangeFile is true, and errors from that are ignored.
        /// </summary>
        public void DeleteProfile(string profile, bool bChangeFile = false)
        {
            for (int index = 0; index < m_CurrentProfileList.Count; index++)
            {
                ProfileInfoObject profileobject = m_CurrentProfileList[index];
                if (profileobject.name == profile)
                {
                    // Compares by reference, so only the exact list entry held as current causes
                    // the reset.
                    if (ReferenceEquals(profileobject, m_CurrentProfileObject))
                        m_CurrentProfileObject = null;
                    profileobject.Clear();
                    m_CurrentProfileList.Remove(profileobject);
                }
            }
            if (bChangeFile)
            {
                string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\" + profile + ".xml";
                try
                {
                    File.Delete(filename);
                }
                catch
                {
                }
            }
            // Runs after the removal so that, when the default profile was deleted and others
            // remain, the first remaining entry becomes the default before the index is saved.
            SetDefaultProfile(-1);
            WriteProfiles();
        }

        /// <summary>
        /// Always deletes the view file, ignoring errors, then removes the entry and rewrites the
        /// index; it returns true in every case.
        /// </summary>
        public bool Delete(string profile)
        {
            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\" + profile + ".xml";
            try
            {
                File.Delete(filename);
            }
            catch
            {
            }
            DeleteProfile(profile, false);
            return true;
        }

        /// <summary>
        /// Saves lstUserView as a profile and updates the list, the index and the current profile.
        /// An empty name, or one equal to oldprofile, rewrites the current profile in place, or
        /// uses "defaultprofile" when none is current. Any other name creates a new entry,
        /// replacing oldprofile's entry and file when oldprofile is given. It returns false on a
        /// refused name or when the view file cannot be saved.
        /// </summary>
        public bool Write(string profile, bool setdefault, string oldprofile, UserViewObjectList lstUserView)
        {
            bool iscurrent = false;
            string profilename = profile;
            ProfileInfoObject profileobject = null;
            if (profile == null || profile == "" || profile == oldprofile)
            {
                if (m_CurrentProfileObject == null)
                {
                    profilename = DEF_DEFAULTPROFILE;
                }
                else
                {
                    iscurrent = true;
                    profileobject = m_CurrentProfileObject;
                    if (profileobject != null)
                        profilename = profileobject.name;
                }
            }

            int insertindex = -1;
            // For a new or renamed profile, the name is checked first, and then the old file and
            // entry are removed. For example, renaming entry 2 from "A" to "B" deletes A.xml and
            // later inserts the new "B" entry back at index 2.
            if (!iscurrent)
            {
                if (!CheckDuplicateProfileName(profilename, oldprofile))
                    return false;
                if (oldprofile != "")
                {
                    string oldfilename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\" + oldprofile + ".xml";
                    try
                    {
                        File.Delete(oldfilename);
                    }
                    catch
                    {
                    }
                    insertindex = DeleteProfileObjectByName(oldprofile);
                }
                profileobject = new ProfileInfoObject();
                profileobject.name = profilename;
            }
            else
            {
                // When the current profile is rewritten, its views are cleared here and refilled
                // from lstUserView in the loop below.
                profileobject.CleartUserViewList();
            }

            // Only a true setdefault is copied onto the entry; false leaves the existing flag, and
            // SetDefaultProfile(-1) later tidies any clashes.
            if (setdefault)
                profileobject.isdefault = setdefault;

            string filename = Utils.ProgramDataDirectory(null) + "\\configs\\" + m_strServerName + "\\" + m_strLoginName + "\\" + profilename + ".xml";
            string emptyxml = string.Format("<?xml version='1.0' encoding='utf-8'?><{0}></{0}>", DEF_ROOT);
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                // A load failure is ignored; the root check below creates a Userview root when the
                // document has none.
                if (!File.Exists(filename))
                    doc.Load(new StringReader(emptyxml));
                else
                    doc.Load(filename);
            }
            catch (Exception)
            {
            }

            try
            {
                XmlNode root = doc.SelectSingleNode("/Userview");
                if (root == null)
                {
                    XmlElement newroot = doc.CreateElement(DEF_ROOT);
                    doc.AppendChild(newroot);
                    root = doc.SelectSingleNode("/Userview");
                }
                root.RemoveAll();

                for (int index = 0; index < lstUserView.Count; index++)
                {
                    UserViewObject userview = lstUserView[index];
                    XmlElement view = doc.CreateElement("view");
                    root.AppendChild(view);
                    view.SetAttribute("template", userview.template.id.ToString());
                    view.SetAttribute("name", userview.name);
                    view.SetAttribute("isdefault", userview.isdefault.ToString());
                    view.SetAttribute("isfloated", userview.isfloated.ToString());
                    view.SetAttribute("type", Convert.ToInt32(userview.type).ToString());
                    view.SetAttribute("terminalid", userview.terminalid);
                    view.SetAttribute("windowstate", userview.windowstate.ToString());
                    view.SetAttribute("monitor", userview.monitor.ToString());
                    view.SetAttribute("fullscreenmode", userview.fullscreenmode.ToString());
                    view.SetAttribute("x", userview.position.x.ToString());
                    view.SetAttribute("y", userview.position.y.ToString());
                    view.SetAttribute("width", userview.position.width.ToString());
                    view.SetAttribute("height", userview.position.height.ToString());
                    if (userview.isdefault)
                        view.SetAttribute("eventheight", userview.eventheight.ToString());
                    view.SetAttribute("keepquality", userview.iskeepquality.ToString());
                    view.SetAttribute("hidetitle", userview.hidetitle.ToString());

                    for (int n = 0; n < userview.items.Count(); n++)
                    {
                        XmlElement item = doc.CreateElement("item");
                        view.AppendChild(item);
                        item.SetAttribute("id", userview.items[n].id.ToString());
                        item.SetAttribute("deviceid", userview.items[n].deviceid.ToString());
                        item.SetAttribute("channel", userview.items[n].channel.ToString());
                        item.SetAttribute("subtype", userview.items[n].subtype.ToString());
                        item.SetAttribute("displayformat", userview.items[n].displayformat.ToString());
                    }
                    // Each view written to the file is also added to the in-memory profile, so the
                    // list matches disk without a reload.
                    profileobject.AddUserView(userview);
                }
                doc.Save(filename);
            }
            catch (Exception)
            {
                // On a save failure, the method returns before the list is touched. In the rename
                // case the old file and entry have already been removed by then.
                return false;
            }

            int profileindex = -1;
            if (!iscurrent)
            {
                if (insertindex < 0)
                {
                    m_CurrentProfileList.Add(profileobject);
                    profileindex = m_CurrentProfileList.Count - 1;
                }
                else
                {
                    m_CurrentProfileList.Insert(insertindex, profileobject);
                    profileindex = insertindex;
                }
            }
            else
            {
                profileindex = FindProfileIndexByName(profileobject.name);
            }
            // With setdefault, the new or rewritten entry's position makes it the only default.
            // Otherwise -1 keeps the first existing default, or makes entry 0 the default when
            // there is none.
            SetDefaultProfile(setdefault ? profileindex : -1);
            WriteProfiles();
            // Runs after WriteProfiles so the saved profile becomes current, looked up by the name
            // it was actually written under.
            SetCurrentProfileObjectByName(profilename);
            return true;
        }

        /// <summary>
        /// Writes length bytes from the unmanaged buffer into the named file in the user's configs
        /// folder. FileMode.Create truncates any existing file first. Exceptions are logged to the
        /// console and return false; the result of the WriteFile call is not checked.
        /// </summary>
        public static bool WriteProfileFile(string filename, string servername, string loginuser, IntPtr buffer, int length)
        {
            string path = Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginuser + "\\" + filename;
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginuser, true);
            try
            {
                FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write);
                int written;
                Win32API.WriteFile(stream.SafeFileHandle.DangerousGetHandle(), buffer, length, out written, IntPtr.Zero);
                stream.Close();
            }
            catch (Exception e)
            {
                Console.WriteLine("WriteProfileFile [ProfileManager] : {0}", e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Copies the raw bytes of the index file and of &lt;profilename&gt;.xml into unmanaged
        /// buffers allocated with Marshal.AllocHGlobal, which the caller owns and must release with
        /// Marshal.FreeHGlobal. It returns true only when both files open. When only the index
        /// opens, infofile still holds its buffer when false is returned.
        /// </summary>
        public static bool ReadProfileFileEx(string servername, string loginname, string profilename, out ST_FILEINFO infofile, out ST_FILEINFO profilefile)
        {
            string folder = Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname;
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\", true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername, true);
            Utils.CheckFolderExist(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginname, true);

            infofile = default(ST_FILEINFO);
            profilefile = default(ST_FILEINFO);
            infofile.name = DEF_PROFILEINFOFILE;
            int read;
            try
            {
                FileStream stream = new FileStream(folder + "\\" + infofile.name, FileMode.Open, FileAccess.Read);
                infofile.filedata = Marshal.AllocHGlobal((int)stream.Length);
                // length stays 0 unless ReadFile reports success, so callers should use length
                // rather than the file size to know how many bytes are valid.
                if (Win32API.ReadFile(stream.SafeFileHandle.DangerousGetHandle(), infofile.filedata, (int)stream.Length, out read, IntPtr.Zero))
                    infofile.length = read;
                stream.Close();
            }
            catch
            {
                return false;
            }

            profilefile.name = profilename + ".xml";
            try
            {
                FileStream stream = new FileStream(folder + "\\" + profilefile.name, FileMode.Open, FileAccess.Read);
                profilefile.filedata = Marshal.AllocHGlobal((int)stream.Length);
                if (Win32API.ReadFile(stream.SafeFileHandle.DangerousGetHandle(), profilefile.filedata, (int)stream.Length, out read, IntPtr.Zero))
                    profilefile.length = read;
                stream.Close();
                return true;
            }
            catch
            {
            }
            return false;
        }

        public bool ReadProfileFile(string profilename, out ST_FILEINFO infofile, out ST_FILEINFO profilefile)
        {
            return ReadProfileFileEx(m_strServerName, m_strLoginName, profilename, out infofile, out profilefile);
        }

        /// <summary>
        /// Empties the whole configs folder of one login on one server, covering the index and
        /// every profile file.
        /// </summary>
        public static void ClearProfileByUser(string servername, string loginuser)
        {
            Utils.EmptyFolder(Utils.ProgramDataDirectory(null) + "\\configs\\" + servername + "\\" + loginuser);
        }

        /// <summary>
        /// Lists the profiles named in the index of any folder, keeping only records whose
        /// &lt;name&gt;.xml exists beside it. It returns true, possibly with an empty list, when
        /// the index loads but has no "profile" table. Load failures and exceptions return false.
        /// </summary>
        public static bool CheckValidProfileFolder(string foldername, out ProfileInfoObjectList lstProfiles)
        {
            lstProfiles = new ProfileInfoObjectList();
            try
            {
                string filename = foldername + "\\profileinfo.xml";
                LibXmlDatabase.CXmlDatabase database = new LibXmlDatabase.CXmlDatabase();
                string xml = "";
                if (!database.LoadFromXmlFile(filename, ref xml))
                    return false;

                LibXmlDatabase.CXmlTable table = new LibXmlDatabase.CXmlTable();
                if (table.LoadFromXml(xml, "profile"))
                {
                    LibXmlDatabase.CXmlRecordList records = table.GetRecordList();
                    if (records == null)
                        return false;
                    for (int index = 0; index < records.Count; index++)
                    {
                        if (File.Exists(foldername + "\\" + records[index].GetFieldValue("name") + ".xml"))
                        {
                            ProfileInfoObject profileobject = new ProfileInfoObject();
                            profileobject.name = records[index].GetFieldValue("name");
                            profileobject.isdefault = records[index].GetFieldValueInt("isdefault") > 0;
                            lstProfiles.Add(profileobject);
                        }
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                Console.WriteLine("[Exception] ProfileManager (CheckValidProfileFolder) : {0}", e.Message);
            }
            return false;
        }

        private string m_strServerName = "";
        private string m_strLoginName = "";
        /// <summary>
        /// Created here and replaced only by a new list in LoadProfiles, so the list is never null
        /// and the null checks elsewhere never trigger.
        /// </summary>
        private ProfileInfoObjectList m_CurrentProfileList = new ProfileInfoObjectList();

        /// <summary>
        /// Raw file copy handed out by ReadProfileFileEx and accepted in the same form by
        /// WriteProfileFile: the file name relative to the user's configs folder, a pointer to
        /// unmanaged memory, and the number of valid bytes in it.
        /// </summary>
        public struct ST_FILEINFO
        {
            public string name;
            public IntPtr filedata;
            public int length;
        }
    }
}
