/*
 * Plain data types that describe saved user views and the profiles grouping them. A UserViewObject
 * holds one view's window placement, display flags and an array of per-cell device details. A
 * ProfileInfoObject holds a name, a default flag and a lazily created list of such views. The two
 * list classes give List<T> of these objects their own type names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibXmlDatabase;
using System.Xml.Serialization;

namespace DorreBex
{
    /// <summary>
    /// Public fields with no checks, so any combination of values can be stored.
    /// </summary>
    public class UserViewObject : ICloneable
    {
        public ENUM_VIEWTYPE type;
        public string profile;
        public string name;
        public bool isdefault;
        public string terminalid;
        public string terminalname;
        public int monitor;
        public int fullscreenmode;
        public bool isfloated;
        public int windowstate;
        public int eventheight;
        public bool hidetitle;
        public bool iskeepquality;
        /// <summary>
        /// A struct, so it is copied whole on assignment and on Clone.
        /// </summary>
        public ST_POSITION position;
        /// <summary>
        /// An array is a reference, so a clone shares the same ST_VIEWDETAIL elements with the
        /// original.
        /// </summary>
        public ST_VIEWDETAIL[] items;
        public ConfUserViewTemplate.ST_USERVIEWTEMPLATE template;
        public ProfileManager subprofile;

        public struct ST_POSITION
        {
            public int x;
            public int y;
            public int width;
            public int height;
        }

        public struct ST_VIEWDETAIL
        {
            public int id;
            public int deviceid;
            public int channel;
            public int subtype;
            public int displayformat;
        }

        /// <summary>
        /// A shallow copy: value fields and position are duplicated, while items, template and
        /// subprofile are copied as field values, so reference-type ones stay shared.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }


    public class ProfileInfoObject
    {
        /// <summary>
        /// Stays null until Clear or AddUserView creates it.
        /// </summary>
        private UserViewObjectList m_UserViewList = null;

        public string name;
        public bool isdefault;

        public override string ToString()
        {
            // Returns null when name was never set.
            return name;
        }

        /// <summary>
        /// Always leaves a non-null, empty view list, reusing the existing list instance when there
        /// is one.
        /// </summary>
        public void Clear()
        {
            this.name = "";
            this.isdefault = false;
            if (this.m_UserViewList != null)
                this.m_UserViewList.Clear();
            else
                this.m_UserViewList = new UserViewObjectList();
        }

        /// <summary>
        /// Returns 0 rather than throwing while the list has not been created.
        /// </summary>
        public int GetUserViewCount()
        {
            if (this.m_UserViewList == null)
            {
                return 0;
            }
            return this.m_UserViewList.Count();
        }

        public UserViewObjectList GetUserViewList()
        {
            // Can return null if neither Clear nor AddUserView has run yet.
            return this.m_UserViewList;
        }

        public void AddUserView(UserViewObject userview)
        {
            // Creates the list on first use, so adding never needs Clear first. A null userview is
            // added as is.
            if (this.m_UserViewList == null)
            {
                this.m_UserViewList = new UserViewObjectList();
            }

            this.m_UserViewList.Add(userview);
        }

        /// <summary>
        /// Unlike Clear, this keeps name and isdefault and does not create a list when none exists.
        /// </summary>
        public void CleartUserViewList()
        {
            if (this.m_UserViewList != null)
            {
                this.m_UserViewList.Clear();
            }
        }
    }

    /// <summary>
    /// Adds no members to List&lt;UserViewObject&gt;; it only gives that list its own type name.
    /// </summary>
    public class UserViewObjectList : List<UserViewObject>
    {
        public UserViewObjectList()
        {

        }
    }

    /// <summary>
    /// Adds no members to List&lt;ProfileInfoObject&gt;; it only gives that list its own type name.
    /// </summary>
    public class ProfileInfoObjectList : List<ProfileInfoObject>
    {
        public ProfileInfoObjectList()
        {

        }
    }

}
