/*
 * Keeps an in-memory list of server entries (id, name, address, three ports, default user, local
 * network) and saves it as serverregister.xml in the program data configs folder. Initialize
 * clears the list, and Read then adds a single entry whose ports come from an encrypted setup
 * file, falling back to 6000, 6100 and 6200. UpdateServer and DeleteServer edit the list by id.
 * Write replaces the whole ServerList element with one server element per entry. WriteDefaultID
 * separately stores a defaultid attribute on the same root.
 */
using LibXmlDatabase;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using DorreBex;

namespace PriviNor
{
    public class ConfServerRegister
    {
        /// <summary>
        /// Value type, so GetServerByIndex and GetServerByID hand out copies; edits reach the list
        /// only through UpdateServer.
        /// </summary>
        public struct ST_SERVERINFO
        {
            public int id;
            public string name;
            public string address;
            public int port1;
            public int port2;
            public int port3;
            public string defaultuser;
            public string localnetwork;
        };
        private const string DEF_SERVERREGISTERFILE = "serverregister.xml";
        private const string DEF_ROOT = "ServerList";
        private List<ST_SERVERINFO> m_lstServers = new List<ST_SERVERINFO>();
        private int m_nMaxID = 0;

        /// <summary>
        /// Held only in memory: neither Read nor Write touches it, and WriteDefaultID takes its
        /// value as an argument.
        /// </summary>
        private int m_nDefaultID = 0;
        #region public properties
        public int DefaultID
        {
            get { return m_nDefaultID; }
            set { m_nDefaultID = value; }
        }
        #endregion
        public void Initialize()
        {
            // Clearing first keeps repeated calls from stacking entries, because Read always
            // appends one.
            Uninitialize();
            Read();
        }

        public void Uninitialize()
        {
            m_lstServers.Clear();
        }

        public int GetServerCount()
        {
            return m_lstServers.Count();
        }

        public ST_SERVERINFO GetServerByIndex(int index)
        {
            // There is no bounds check: an index outside 0 to GetServerCount()-1 makes the list
            // indexer throw ArgumentOutOfRangeException.
            return m_lstServers[index];
        }

        public bool GetServerByID(int id, ref ST_SERVERINFO serverinfo)
        {
            // The reset means a miss leaves the caller with a zeroed entry rather than its old
            // contents; the first matching id wins.
            serverinfo = new ST_SERVERINFO();
            for (int i = 0; i < m_lstServers.Count; ++i)
            {
                if(m_lstServers[i].id == id)
                {
                    serverinfo = m_lstServers[i];
                    return true;
                }
            }
            return false;
        }

        public int GetServerIndexByID(int id)
        {
            for (int i = 0; i < m_lstServers.Count; ++i)
            {
                if (m_lstServers[i].id == id)
                {
                    return i;
                }
            }
            // -1 means no entry has that id; UpdateServer and DeleteServer treat it as nothing to
            // do.
            return -1;
        }

        /// <summary>
        /// A negative id means a new entry and gets m_nMaxID + 1; id 0 is the entry that Read
        /// loads. Read never updates m_nMaxID, so the first added server gets id 1 even if a loaded
        /// entry already has id 1. An unknown id is ignored, yet still returned.
        /// </summary>
        public int UpdateServer(ST_SERVERINFO serverinfo)
        {
            if (serverinfo.id < 0)
            {
                serverinfo.id = m_nMaxID + 1;
                m_lstServers.Add(serverinfo);
                m_nMaxID = serverinfo.id;
            }
            else
            {
                int index = GetServerIndexByID(serverinfo.id);
                if (index >= 0)
                {
                    m_lstServers[index] = serverinfo;
                }
            }

            return serverinfo.id;
        }

        public void DeleteServer(int id)
        {
            int index = GetServerIndexByID(id);
            if (index >= 0)
            {
                m_lstServers.RemoveAt(index);
            }
        }

        /// <summary>
        /// Reads the encrypted setup file named by the resource strings, not serverregister.xml, so
        /// entries saved by Write are not loaded back here. The one entry added keeps id 0, with
        /// null name, address, default user and local network.
        /// </summary>
        private void Read()
        {
            string fileName = Utils.ProgramDataDirectory() + "\\configs\\" + DorreBex.Resources.DALBENOAppString.ConfSetupFile +".cfg";
            CXmlDatabase db = new CXmlDatabase();
            String strContent = "";
            ST_SERVERINFO serverinfo;
            serverinfo = new ST_SERVERINFO();
            if (db.LoadFromEncryptFile(DorreBex.Resources.DALBENOAppString.ConfSetupPassword, fileName, ref strContent) == false)
            {
                serverinfo.port1 = 6000;
                serverinfo.port2 = 6100;
                serverinfo.port3 = 6200;
                m_lstServers.Add(serverinfo);
                return;
            }

            CXmlTable table = new CXmlTable();
            // A file that decrypts but does not parse as the setup table still gets the default
            // ports.
            if (table.LoadFromXml(strContent, DorreBex.Resources.DALBENOAppString.ConfSetup) == true)
            {
                serverinfo.port1 = table.GetFieldValueInt("commandport");
                serverinfo.port2 = table.GetFieldValueInt("eventport");
                serverinfo.port3 = table.GetFieldValueInt("streamport");
            }
            else
            {
                serverinfo.port1 = 6000;
                serverinfo.port2 = 6100;
                serverinfo.port3 = 6200;
            }
            m_lstServers.Add(serverinfo);
        }

        /// <summary>
        /// Loads the existing file and sets or adds defaultid on its ServerList root. A missing
        /// file or a different root element ends in the catch and returns false, and nothing is
        /// created.
        /// </summary>
        public static bool WriteDefaultID(int nDefaultID)
        {
            string fileName = Utils.ProgramDataDirectory() + "\\configs\\" + DEF_SERVERREGISTERFILE;
            Constants.CheckFolderExist(Utils.ProgramDataDirectory() + "\\configs\\", true);
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlNode servers = doc.SelectSingleNode("/ServerList");
                if (servers.Attributes["defaultid"] == null)
                {
                    XmlAttribute attr = doc.CreateAttribute("defaultid");
                    attr.Value = nDefaultID.ToString();
                    servers.Attributes.SetNamedItem(attr);
                }
                else
                {
                    servers.Attributes["defaultid"].InnerText = nDefaultID.ToString();
                }
                doc.Save(fileName);
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool Write()
        {
            return (Write(m_lstServers));
        }

        public static bool Write(List<ST_SERVERINFO> lstServers)
        {
            string fileName = Utils.ProgramDataDirectory() + "\\configs\\" + DEF_SERVERREGISTERFILE;
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            try
            {
                doc.Load(fileName);
            }
            catch (FileNotFoundException e)
            {
                // A missing file starts a fresh document with an empty ServerList root. Any other
                // load error, such as malformed XML, returns false before anything is written.
                string xml = string.Format(@"<?xml version='1.0' encoding='utf-8'?><{0}></{0}>", DEF_ROOT);
                doc.Load(new StringReader(xml));
                Console.WriteLine(e.Message);
            }
            catch (Exception)
            {
                return false;
            }
            try
            {
                XmlNode servers = doc.SelectSingleNode("/ServerList");
                // Reached when the file loads but has no ServerList root; if it has some other
                // root element, AppendChild throws and Write returns false.
                if (servers == null)
                {
                    XmlElement r = doc.CreateElement(DEF_ROOT);
                    doc.AppendChild(r);
                    servers = doc.SelectSingleNode("/ServerList");
                } 
                // RemoveAll drops all child nodes and attributes, so the defaultid attribute set
                // by WriteDefaultID is lost; call WriteDefaultID after Write to keep it.
                servers.RemoveAll();
                for (int i=0; i < lstServers.Count; ++i)
                {
                    ST_SERVERINFO serverinfo = lstServers[i];
                    XmlElement section = doc.CreateElement("server");
                    servers.AppendChild(section);
                    section.SetAttribute("id", serverinfo.id.ToString());
                    section.SetAttribute("name", serverinfo.name);
                    section.SetAttribute("address", serverinfo.address);
                    section.SetAttribute("defaultuser", serverinfo.defaultuser);
                    section.SetAttribute("port1", serverinfo.port1.ToString());
                    section.SetAttribute("port2", serverinfo.port2.ToString());
                    section.SetAttribute("port3", serverinfo.port3.ToString());
                    section.SetAttribute("localnetwork", serverinfo.localnetwork);
                    
                    // Each server also gets a configs subfolder named after it, created if absent;
                    // folders of servers no longer in the list are left in place.
                    DirectoryInfo di = new DirectoryInfo(Utils.ProgramDataDirectory() + "\\configs\\" + serverinfo.name);
                    if (!di.Exists)
                        di.Create();
                }
                doc.Save(fileName);
            }
            catch(Exception)
            {
                return false;
            }
            return true;
        }
    }
}
