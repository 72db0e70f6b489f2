/*
 * Plain data records for tree items. GroupItemData holds one device-group entry with its type,
 * sub-type, index and parent links, and DeviceItemData holds one device entry with its own item id
 * and parent id. Both extend BasicItemData from TreeViewExtend.cs: each constructor calls the base
 * with empty values and then fills ID, Name, Type and DetailObject itself. The two list classes
 * are typed List wrappers that can be seeded from an array.
 */
using System;
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Collections.Generic;

namespace TelveTia
{
    public class GroupItemData : BasicItemData
    {
        // Item types as the server numbers them (DorreBex ENUM_DEVICEGROUPITEMTYPE).
        public const int ITEMTYPE_UNKNOWN = -1;
        public const int ITEMTYPE_SITE = 0;
        public const int ITEMTYPE_CAMERA = 1;
        public const int ITEMTYPE_INPUT = 2;
        public const int ITEMTYPE_OUTPUT = 3;
        public const int ITEMTYPE_GROUP = 99;

        public string TypeName { get; set; }
        public int SubType { get; set; }
        public string SubTypeName { get; set; }
        public int Index { get; set; }
        public int UID { get; set; }
        public int ParentID { get; set; }
        public int MasterID { get; set; }
        public int SubParentID { get; set; }
        public int PeriDeviceID { get; set; }
        public string ParentName { get; set; }
        public bool Disabled { get; set; }

        /// <summary>
        /// Stays null after construction, so null means no child list has been attached yet, which
        /// is different from an attached empty list.
        /// </summary>
        public GroupItemDataList ChildItems { get; set; }

        /// <summary>
        /// UID and Disabled are not parameters and keep 0 and false. The default type of 0 equals
        /// ITEMTYPE_SITE, not ITEMTYPE_UNKNOWN, so an item built without a type reads as a site.
        /// SubParentID defaults to -1 while ParentID defaults to 0.
        /// </summary>
        public GroupItemData(
                             int id = 0,
                             int index = 0,
                             string name = "",
                             object detailobject = null,
                             int type = 0,
                             string typename = "",
                             int subtype = 0,
                             string subtypename = "",
                             int parentid = 0,
                             string parentname = "",
                             int subparent = -1,
                             string subparentname = "",
                             int perideviceid = 0,
                             int masterid = 0)
            : base(0, "", null)
        {
            ID = id;
            Index = index;
            Name = name;
            DetailObject = detailobject;
            Type = type;
            TypeName = typename;
            SubType = subtype;
            SubTypeName = subtypename;
            ParentID = parentid;
            SubParentID = subparent;
            PeriDeviceID = perideviceid;
            ParentName = parentname;
            MasterID = masterid;
            ChildItems = null;
        }
    }
    public class GroupItemDataList : List<GroupItemData>
    {
        public GroupItemDataList() : base() { }
        /// <summary>
        /// Copies the elements in array order. An empty array gives an empty list, and a null array
        /// throws NullReferenceException on data.Length.
        /// </summary>
        public GroupItemDataList(GroupItemData[] data) : base()
        {
            for (int i = 0; i < data.Length; i++)
                this.Add(data[i]);
        }
    }

    public class DeviceItemData : BasicItemData
    {
        public int ParentID { get; set; }
        public int ItemID { get; set; }
        /// <summary>
        /// Fills the base fields after a blank base call, as GroupItemData does. id and itemid are
        /// kept as two separate numbers.
        /// </summary>
        public DeviceItemData(int id = 0, int itemid = 0, string name = "", object detailobject = null, int type = 0, int parentid = 0)
            : base(0, "", null)
        {
            ID = id;
            ItemID = itemid;
            Name = name;
            DetailObject = detailobject;
            Type = type;
            ParentID = parentid;
        }
    }
    public class DeviceItemDataList : List<DeviceItemData>
    {
        public DeviceItemDataList() : base() { }
        /// <summary>
        /// Same array-seeding rules as GroupItemDataList.
        /// </summary>
        public DeviceItemDataList(DeviceItemData[] data) : base()
        {
            for (int i = 0; i < data.Length; i++)
                this.Add(data[i]);
        }
    }
}
