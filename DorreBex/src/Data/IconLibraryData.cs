/*
 * Describes icon entries and the built-in library that holds them. Each entry derives its four
 * status image file names from its library path, UID and category. The library fills itself from a
 * fixed table when constructed and answers lookups by UID or category.
 */
using System;
using System.Collections.Generic;

namespace DorreBex.Data
{
    public class IconLibraryData
    {
        /// <summary>
        /// Filled with the path, UID, category and a one-letter status code. Example: path
        /// "icons/", UID 5, category 2 and "o" give "icons/5_2_o.gif".
        /// </summary>
        private const string constFileNameTemplate = "{0}{1}_{2}_{3}.gif";
        public int UID { get; set; }
        public int Category { get; set; }
        public bool IsCategoryDefault { get; set; }

        /// <summary>
        /// Taken when the entry is built, so changing the library's LibraryPath later does not
        /// alter existing entries.
        /// </summary>
        private string m_strLibraryPath = "";

        public IconLibraryData( int id=0, int category=0, bool categorydefault=false, string librarypath="")
        {
            UID = id;
            Category = category;
            IsCategoryDefault = categorydefault;
            m_strLibraryPath = librarypath;
        }

      public string NormalImageFile
      {
          get { return String.Format(constFileNameTemplate, m_strLibraryPath, UID, Category, "n"); }
      }

      public string OnlineImageFile
      {
          get { return String.Format(constFileNameTemplate, m_strLibraryPath, UID, Category, "o"); }
      }

      public string OfflineImageFile
      {
          get { return String.Format(constFileNameTemplate, m_strLibraryPath, UID, Category, "f"); }
      }

      public string DisabledlImageFile
      {
          get { return String.Format(constFileNameTemplate, m_strLibraryPath, UID, Category, "d"); }
      }        
    }

    public class IconLibraryDataList : Dictionary<int, IconLibraryData>
    {
        public string LibraryPath { get; set; }
        public IconLibraryDataList(string path)
        {
            // Must be set before loading, because each entry takes the path when it is created.
            LibraryPath = path;
            LoadIconLibrary();
        }

        private void LoadIconLibrary()
        {
            // Clearing first lets a reload run without duplicate-key errors from AddItem.
            Clear();
            AddItem(1, 1, true);
            AddItem(2, 1, false);
            AddItem(3, 1, false);
            AddItem(4, 0, true);
            AddItem(7, 0, false);
            AddItem(5, 2, true);
            AddItem(6, 3, true);
            AddItem(8, 10, true);
            AddItem(9, 10, false);
            AddItem(10, 10, false);
        }

        /// <summary>
        /// Uses Add, so a key that is already present throws; otherwise it returns true. The key
        /// also becomes the entry's UID.
        /// </summary>
        public bool AddItem(int key, int category, bool categorydefault = false)
        {
            Add(key, new IconLibraryData(key, category, categorydefault, LibraryPath));
            return true;
        }

        public void LoadItems( string strLibraryPath )
        {
        }

        /// <summary>
        /// Returns null for an unknown UID.
        /// </summary>
        public IconLibraryData GetItem( int UID)
        {
            IconLibraryData icon;
            if (TryGetValue(UID, out icon))
            {
                return icon;
            }
            return null;
        }

        /// <summary>
        /// Returns the category's entry marked as default as soon as it is met. Otherwise it
        /// returns the first entry of that category seen while enumerating, or null if there is
        /// none. Example: category 1 yields entry 1, which is marked as default.
        /// </summary>
        public IconLibraryData GetCategoryDefault( int categoryid)
        {
            IconLibraryData icon = null;
            foreach( KeyValuePair<int, IconLibraryData> item in this )
            {
                if ( item.Value.Category == categoryid)
                {
                    if (icon == null) icon = item.Value;
                    if (item.Value.IsCategoryDefault) return item.Value;
                }
            }
            return icon;
        }
        /// <summary>
        /// Example: category 10 gives entries 8, 9 and 10, in enumeration order.
        /// </summary>
        public List<IconLibraryData> GetListByCategory(int categoryid)
        {
            List<IconLibraryData> list = new List<IconLibraryData>();
            foreach (KeyValuePair<int, IconLibraryData> item in this)
            {
                if (item.Value.Category == categoryid)
                {
                    list.Add(item.Value);
                }
            }
            return list;
        }
    }




}
