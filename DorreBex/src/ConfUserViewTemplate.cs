/*
 * Loads user view layout templates from an XML file in the configs folder under the base directory
 * and keeps them in a list for lookup. Initialize empties the list and then reads the file, so it
 * must run before any getter returns data, and calling it again reloads from scratch. Each view
 * element becomes one ST_USERVIEWTEMPLATE whose index is its position in the file. When extra is
 * above zero, the view's item children are also read into a per-split ST_EXTRAITEM array. Each
 * getter copies the first match in file order out through a ref parameter and reports success with
 * a bool.
 */
using System;

using System.Xml;
using System.Xml.Serialization;


using System.Collections.Generic;

using System.Linq;

namespace DorreBex
{
    public class ConfUserViewTemplate
    {
        
        /// <summary>
        /// Grid position and span of one screen in a layout; id is filled from the item's index
        /// attribute, not from an id attribute.
        /// </summary>
        public struct ST_EXTRAITEM
        {
            public int id;
            public int row;
            public int col;
            public int rowspan;
            public int colspan;
        }

        /// <summary>
        /// One layout template; items stays null unless extra is above zero, and then holds exactly
        /// splits entries.
        /// </summary>
        public struct ST_USERVIEWTEMPLATE
        {
            public int id;
            public int index;       // array index;
            public string text;
            public int splits;
            public int columns;
            public int rows;
            public int extra;       // 0-일반, 1-1st 화면 크게.
            public bool isdefault;
            public ST_EXTRAITEM[] items;
        };

                
        /// <summary>
        /// Filled only by Read and emptied only by Uninitialize.
        /// </summary>
        private List<ST_USERVIEWTEMPLATE> m_lstUserViewTemplate = new List<ST_USERVIEWTEMPLATE>();

        public const string DEF_USERVIEWTEMPLATEFILE = "userviewtemplate.xml";


        /// <summary>
        /// Clearing first makes repeated calls reload rather than append duplicates.
        /// </summary>
        public void Initialize()
        {
            Uninitialize();

            Read();
        }

        public void Uninitialize()
        {
            m_lstUserViewTemplate.Clear();
        }

        public int GetCount()
        {
            return m_lstUserViewTemplate.Count();
        }

        /// <summary>
        /// On an out-of-range index, usertemplate is left untouched and false is returned.
        /// </summary>
        public bool GetDataByIndex(int index, ref ST_USERVIEWTEMPLATE usertemplate)
        {
            if (index >= 0 && index < m_lstUserViewTemplate.Count())
            {
                usertemplate = m_lstUserViewTemplate[index];
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns an empty string for an out-of-range index, e.g. index 3 when three templates are
        /// loaded.
        /// </summary>
        public string GetTextByIndex(int index)
        {
            if (index >= 0 && index < m_lstUserViewTemplate.Count())
            {
                return m_lstUserViewTemplate[index].text;
            }

            return "";
        }
        /// <summary>
        /// Linear search; if two views share an id, the one earlier in the file wins.
        /// </summary>
        public bool GetDataByID(int id, ref ST_USERVIEWTEMPLATE usertemplate)
        {
            for (int index = 0; index < m_lstUserViewTemplate.Count(); index++)
            {
                if (m_lstUserViewTemplate[index].id == id)
                {
                    usertemplate = m_lstUserViewTemplate[index];
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns the first template whose splits equals the argument, e.g. 4 finds the first
        /// four-way layout in file order.
        /// </summary>
        public bool GetDataBySplits(int splits, ref ST_USERVIEWTEMPLATE usertemplate)
        {
            for (int index = 0; index < m_lstUserViewTemplate.Count(); index++)
            {
                if (splits == m_lstUserViewTemplate[index].splits)
                {
                    usertemplate = m_lstUserViewTemplate[index];
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns false if no view set isdefault, because that attribute is optional and the field
        /// defaults to false.
        /// </summary>
        public bool GetDefaultData(ref ST_USERVIEWTEMPLATE usertemplate)
        {
            for (int index = 0; index < m_lstUserViewTemplate.Count(); index++)
            {
                if ( m_lstUserViewTemplate[index].isdefault)
                {
                    usertemplate = m_lstUserViewTemplate[index];
                    return true;
                }
            }

            return false;
        }

        private void Read()
        {
            string filename = Utils.BaseDirectory + "\\configs\\" + DEF_USERVIEWTEMPLATEFILE;

            // Any exception, such as a missing file, a missing required attribute or a non-numeric
            // value, ends reading without a report; views added before it stay in the list.
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, external resources the document refers to are not fetched.
                xmldoc.XmlResolver = null;
                xmldoc.Load(filename);

                XmlNodeList xmlNodeList = xmldoc.SelectNodes("/Template/view");

                int index = 0;

                foreach (XmlNode xmlNode in xmlNodeList)
                {
                    ST_USERVIEWTEMPLATE st_template;

                    st_template = new ST_USERVIEWTEMPLATE();
                    st_template.index = index++;
                    // These attributes are required and go through Convert.ToInt16, so each must
                    // exist and fit -32768 to 32767.
                    st_template.id = Convert.ToInt16(xmlNode.Attributes["id"].InnerText);
                    st_template.text = xmlNode.Attributes["text"].InnerText;
                    st_template.splits = Convert.ToInt16(xmlNode.Attributes["splits"].InnerText);
                    st_template.columns = Convert.ToInt16(xmlNode.Attributes["columns"].InnerText);
                    st_template.rows = Convert.ToInt16(xmlNode.Attributes["rows"].InnerText);
                    st_template.extra = Convert.ToInt16(xmlNode.Attributes["extra"].InnerText);

                    if ( xmlNode.Attributes["isdefault"] != null)
                    {
                        st_template.isdefault = Convert.ToBoolean( xmlNode.Attributes["isdefault"].InnerText);
                    }

                    // ST_EXTRAITEM[]
                    if (st_template.extra > 0)
                    {
                        // One entry per split, e.g. splits 6 gives six entries filled from the
                        // first item child and the five sibling nodes after it.
                        st_template.items = new ST_EXTRAITEM[st_template.splits];

                        XmlNode xmlNodeItem = xmlNode["item"];

                        for (int itemindex = 0; itemindex < st_template.splits; itemindex++)
                        {
                            // The item's index attribute is stored as the item id.
                            st_template.items[itemindex].id = Convert.ToInt16(xmlNodeItem.Attributes["index"].InnerText);

                            st_template.items[itemindex].row = Convert.ToInt16(xmlNodeItem.Attributes["row"].InnerText);
                            st_template.items[itemindex].col = Convert.ToInt16(xmlNodeItem.Attributes["col"].InnerText);
                            st_template.items[itemindex].rowspan = Convert.ToInt16(xmlNodeItem.Attributes["rowspan"].InnerText);
                            st_template.items[itemindex].colspan = Convert.ToInt16(xmlNodeItem.Attributes["colspan"].InnerText);
                            xmlNodeItem = xmlNodeItem.NextSibling;
                        }

                    }

                    m_lstUserViewTemplate.Add(st_template);
                }

            }
            catch (Exception)
            {
            }
        }
    }
}
