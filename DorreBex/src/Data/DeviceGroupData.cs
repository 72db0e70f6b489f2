/*
 * Holds a named device group and its member items. Items stays null until assigned, because the
 * constructor sets only ID and Name.
 */
using System.Collections.Generic;

namespace DorreBex.Data
{
    public class DeviceGroupData
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public DeviceGroupItemDataList Items { get; set; }

        public DeviceGroupData( int id = 0, string name = "")
        {
            ID = id;
            Name = name;
        }
    }

    public class DevcieGroupDataList : List<DeviceGroupData>
    {
    }
}
