/*
 * Identifies an item by master UID, type and item id, and derives from these its device address.
 * That address (device id, camera and I/O index) is what the device-based status updates match
 * against.
 */
using System;

namespace DorreBex.Data
{
    public class MasterDeviceData
    {
        public int UID { get; set; }
        public int ParentUID { get; set; }
        public string Name { get; set; }
        public int ItemType { get; set; }
        public int ItemID { get; set; }
        public int DeviceID { get; set; }
        public int Camera { get; set; }
        public int IOIndex { get; set; }
        public int ParentItemID { get; set; }
        public string ParentItemName { get; set; }

        public string ItemTypeString
        {
            get { return Converter.GetMasterDeviceTypeString(ItemType); }
        }

        /// <summary>
        /// The argument order differs from the field order: the fifth argument is the parent item
        /// id and the last is the parent master UID.
        /// </summary>
        public MasterDeviceData( int id =0, string name="", int itemtype=0, int itemid=0, int pareintitemid=0, string parentitemname="", int parentmasterid=0)
        {
            UID = id;
            Name = name;
            ItemType = itemtype;
            ItemID = itemid;
            ParentUID = parentmasterid;
            ParentItemID = pareintitemid;
            ParentItemName = parentitemname;
            // The address is worked out only here, so later changes to ItemType or ItemID do not
            // update it. For any other type, DeviceID, Camera and IOIndex stay at 0.
            if (ItemType == (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_DVR ) //IT IS A RECORDER OR ENCODER
            {
                DeviceID = ItemID;
                Camera = -1;
                IOIndex = -1;
            }
            else if (ItemType == (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_CAMERA) //IT IS A CAMERA
            {
                // A camera takes its device from its parent: item id 3 with parent item id 12
                // gives device 12, camera 3 and I/O index -1.
                DeviceID = ParentItemID;
                Camera = ItemID;
                IOIndex = -1;
            }
            else if (ItemType == (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOINPUT || ItemType == (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOOUTPUT)
            {
                DeviceID = ParentItemID;
                Camera = -1;
                IOIndex = ItemID;
            }
        }
    }
}
