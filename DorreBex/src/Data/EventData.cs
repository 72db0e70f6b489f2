/*
 * Plain data holders for events. EventData is one event row carrying raw codes next to their
 * display strings, and EventDataList is a list of such rows. EventStatusData holds the snapshot
 * and memo flags for one event, and EventMemoData is a memo with its author and time. Only the
 * memo has behaviour: it formats itself as a single log line.
 */
using System;
using System.Collections.Generic;

namespace DorreBex.Data
{
    public class EventData
    {
        public int EventID { get; set; }
        public string EventTypeString { get; set; }
        public string ItemName { get; set; }
        public string EventActionString { get; set; }
        public string TimeString { get; set; }
        public string SiteName { get; set; }
        public int DeviceID { get; set; }
        public int CameraNo { get; set; }
        public int IOIndex { get; set; }
        public int MasterUID { get; set; }
        public int ItemType { get; set; }
        public int ParentID { get; set; }
        public int ItemID { get; set; }
        public int EventType { get; set; }
        public int EventAction { get; set; }
        public bool IsCritical { get; set; }
        public int Trigger { get; set; }
        public int ManufactureCode { get; set; }
        public int EventCategory { get; set; }
        public string EventCategoryString { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// These flags are bytes, not bools, here and in EventStatusData.
        /// </summary>
        public byte ExistSnapshot { get; set; }
        public byte ExistMemo { get; set; }
        public int Status { get; set; }
    }

    public class EventDataList : List<EventData> 
    { 
    }

    public class EventStatusData
    {
        public int EventID { get; set; }
        public byte ExistSnapshot { get; set; }
        public byte ExistMemo { get; set; }
    }


    public class EventMemoData
    {
        public int MemoID { get; set; }
        public int EventID { get; set; }
        public string LoginName { get; set; }
        public DateTime UpdateTime { get; set; }
        public string Memo { get; set; }

        /// <summary>
        /// Formats as "[year-month-day hour:minute:second login] memo", padding each part to at
        /// least two digits. A four-digit year stays four digits, and a time of 9:05:03 prints as
        /// 09:05:03.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[{0:00}-{1:00}-{2:00} {3:00}:{4:00}:{5:00} {6}] {7}", this.UpdateTime.Year, this.UpdateTime.Month, this.UpdateTime.Day,
                this.UpdateTime.Hour, this.UpdateTime.Minute, this.UpdateTime.Second, this.LoginName, this.Memo
                );
        }
    }
}
