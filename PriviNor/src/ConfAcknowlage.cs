/*
 * Loads a list of text lines from configs\acknowlage\preacknowlage.xml under the program's base
 * directory, taking the "text" attribute of each /acknowlage/items element in document order. Any
 * error, such as a missing file or an element without that attribute, is swallowed. Lines added
 * before the error are kept, and a file that cannot be read leaves the list empty.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using DorreBex;

namespace PriviNor
{
    class ConfAcknowlage
    {
        private const string DEF_ACKNOWLAGEFILENAME = "preacknowlage";

        public static void Load(ref List<string> lstContents)
        {
            lstContents.Clear();
            ENUM_LANGUAGETYPE language = (ENUM_LANGUAGETYPE)Properties.Settings.Default.Language;
            string strPath = "";
            strPath = Utils.BaseDirectory + "\\configs\\acknowlage\\" + DEF_ACKNOWLAGEFILENAME + ".xml";
            Constants.CheckFolderExist(Utils.BaseDirectory + "\\configs\\acknowlage\\", true);
            try
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver stops the parser from fetching external resources such as DTDs.
                doc.XmlResolver = null;
                doc.Load(strPath);
                XmlElement root = doc.DocumentElement;
                XmlNodeList sections = doc.SelectNodes("/acknowlage/items");
                foreach (XmlNode section in sections)
                {
                    lstContents.Add(section.Attributes["text"].InnerText);
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
