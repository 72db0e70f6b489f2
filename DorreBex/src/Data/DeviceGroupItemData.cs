/*
 * Holds one group member, identified only by its ID, and a plain list type for a group's members.
 */
using System.Collections.Generic;

namespace DorreBex.Data
{
    public class DeviceGroupItemData
    {
        public int ID { get; set; }
        public DeviceGroupItemData( int id = 0 )
        {
            ID = id;
        }
    }

    public class DeviceGroupItemDataList : List<DeviceGroupItemData>
    {
    }
}
