/*
 * Converts event records between three forms: the web-service contract classes, the native
 * structs, and the application's own data classes. It also turns numeric event type, category,
 * action and device type codes into display text. Type and category text comes from the localized
 * resource strings, while action and device type text is fixed English. GetEventData fills its
 * category text through GetEventCategoryString. The two SYSTEMTIME helpers convert times in both
 * directions, and only the SYSTEMTIME-to-DateTime direction guards against empty or invalid
 * values.
 */
using System;
using System.Collections.Generic;

namespace DorreBex.Data
{
    public static class Converter
    {
        /// <summary>
        /// Copies each service-contract field onto a new local EventData by matching names. The
        /// 64-bit EventID and the unsigned DeviceID are narrowed with plain casts, so values above
        /// int.MaxValue do not fit. The contract's DateTime property is not carried over.
        /// </summary>
        public static EventData GetEventDataFromServiceRef(DorreBex.EventServiceRef.EventData odata)
        {
            EventData ndata = new EventData()
            {
                EventID = (int)odata.EventID,
                EventTypeString = odata.EventTypeString,
                ItemName = odata.ItemName,
                EventActionString = odata.EventActionString,
                TimeString = odata.TimeString,
                SiteName = odata.SiteName,
                DeviceID = (int)odata.DeviceID,
                CameraNo = odata.CameraNo,
                IOIndex = odata.IOIndex,
                MasterUID = Convert.ToInt32(odata.MasterUID),
                ItemType = odata.ItemType,
                ParentID = odata.ParentID,
                ItemID = odata.ItemID,
                EventType = odata.EventType,
                EventAction = odata.EventAction,
                IsCritical = odata.IsCritical,
                Trigger = odata.Trigger,
                ManufactureCode = odata.ManufactureCode,
                EventCategory = odata.EventCategory,
                EventCategoryString = odata.EventCategoryString,
                Description = odata.Description,
                ExistSnapshot = (byte)odata.ExistSnapshot,
                ExistMemo = (byte)odata.ExistMemo,
                Status = odata.Status
            };
            return ndata;
        }

        /// <summary>
        /// Builds a service-contract EventData from a local one, the reverse of
        /// GetEventDataFromServiceRef. MasterUID goes back to decimal text, so a service value of
        /// "0012" comes back here as "12".
        /// </summary>
        public static DorreBex.EventServiceRef.EventData GetServiceRefEventDataFromEventData(EventData odata)
        {
            DorreBex.EventServiceRef.EventData ndata = new DorreBex.EventServiceRef.EventData()
            {
                EventID = odata.EventID,
                EventTypeString = odata.EventTypeString,
                ItemName = odata.ItemName,
                EventActionString = odata.EventActionString,
                TimeString = odata.TimeString,
                SiteName = odata.SiteName,
                DeviceID = (uint)odata.DeviceID,
                CameraNo = odata.CameraNo,
                IOIndex = odata.IOIndex,
                MasterUID = odata.MasterUID.ToString(),
                ItemType = odata.ItemType,
                ParentID = odata.ParentID,
                ItemID = odata.ItemID,
                EventType = odata.EventType,
                EventAction = odata.EventAction,
                IsCritical = odata.IsCritical,
                Trigger = odata.Trigger,
                ManufactureCode = odata.ManufactureCode,
                EventCategory = odata.EventCategory,
                EventCategoryString = odata.EventCategoryString,
                Description = odata.Description,
                ExistSnapshot = odata.ExistSnapshot,
                ExistMemo = odata.ExistMemo,
                Status = odata.Status
            };
            return ndata;
        }

        /// <summary>
        /// Casts the raw code to the enum without validation. Codes that match no named case fall
        /// through to the default branch of the overload below.
        /// </summary>
        public static string GetEventTypeString(int eventtype)
        {
            return GetEventTypeString((ENUM_EVENTTYPE)eventtype);
        }

        public static string GetEventTypeString(ENUM_EVENTTYPE eventtype)
        {
            string temp = "";
            // Each listed event type maps to its localized resource string, so the text follows
            // the UI culture.
            switch (eventtype)
            {
                case ENUM_EVENTTYPE.EVENTTYPE_MOTION: temp = DorreBex.Resources.DALBENOAppString.Motion; break;                
                case ENUM_EVENTTYPE.EVENTTYPE_CAMERAMASK: temp = DorreBex.Resources.DALBENOAppString.CameraMask; break;
                case ENUM_EVENTTYPE.EVENTTYPE_VIDEOLOSS: temp = DorreBex.Resources.DALBENOAppString.VideoLoss; break;                
                case ENUM_EVENTTYPE.EVENTTYPE_ALARMIN: temp = DorreBex.Resources.DALBENOAppString.AlarmIn; break;
                case ENUM_EVENTTYPE.EVENTTYPE_ALARMOUT: temp = DorreBex.Resources.DALBENOAppString.AlarmOut; break;
                case ENUM_EVENTTYPE.EVENTTYPE_ALARMETC: temp = DorreBex.Resources.DALBENOAppString.AlarmEtc; break;
                case ENUM_EVENTTYPE.EVENTTYPE_DISKERROR: temp = DorreBex.Resources.DALBENOAppString.DiskError; break;
                case ENUM_EVENTTYPE.EVENTTYPE_DISKFULL: temp = DorreBex.Resources.DALBENOAppString.DiskFull; break;
                case ENUM_EVENTTYPE.EVENTTYPE_NODISK: temp = DorreBex.Resources.DALBENOAppString.NoDisk; break;
                case ENUM_EVENTTYPE.EVENTTYPE_REBOOT: temp = DorreBex.Resources.DALBENOAppString.Reboot; break;
                case ENUM_EVENTTYPE.EVENTTYPE_DISCONNECTED: temp = DorreBex.Resources.DALBENOAppString.Disconnected; break;
                case ENUM_EVENTTYPE.EVENTTYPE_RECONNECTED: temp = DorreBex.Resources.DALBENOAppString.Reconnected; break;
                case ENUM_EVENTTYPE.EVENTTYPE_FACEDETECTION: temp = DorreBex.Resources.DALBENOAppString.FaceDetection; break;
                case ENUM_EVENTTYPE.EVENTTYPE_FACERECOGNITION: temp = DorreBex.Resources.DALBENOAppString.FaceRecognition; break;
                case ENUM_EVENTTYPE.EVENTTYPE_IPCOFFLINE: temp = DorreBex.Resources.DALBENOAppString.IPCOffline; break;                
                case ENUM_EVENTTYPE.EVENTTYPE_MISSINGOBJECT: temp = DorreBex.Resources.DALBENOAppString.MissingObject; break;
                case ENUM_EVENTTYPE.EVENTTYPE_ABANDONEDOBJECT: temp = DorreBex.Resources.DALBENOAppString.AbandonedObject; break;
                case ENUM_EVENTTYPE.EVENTTYPE_RECORDSTATUS: temp = DorreBex.Resources.DALBENOAppString.RecordStatus; break;
                case ENUM_EVENTTYPE.EVENTTYPE_SCENECHANGE: temp = DorreBex.Resources.DALBENOAppString.SceneChange; break;
                case ENUM_EVENTTYPE.EVENTTYPE_INTRUSION: temp = DorreBex.Resources.DALBENOAppString.Intrusion; break;
                case ENUM_EVENTTYPE.EVENTTYPE_TRIPWIRE: temp = DorreBex.Resources.DALBENOAppString.Tripwire; break;
                case ENUM_EVENTTYPE.EVENTTYPE_CROSSREGIONDETECTION: temp = DorreBex.Resources.DALBENOAppString.CrossregionDetection; break;
                case ENUM_EVENTTYPE.EVENTTYPE_CROSSLINEDETECTION: temp = DorreBex.Resources.DALBENOAppString.CrosslineDetection; break;
                // Any unlisted or unknown code is shown with the generic Etc text rather than left
                // blank.
                default: temp = DorreBex.Resources.DALBENOAppString.Etc; break;
            }
            return temp;
        }

        public static string GetEventCategoryString(int eventcategory)
        {
            return GetEventCategoryString((ENUM_EVENTCATEGORY)eventcategory);
        }

        /// <summary>
        /// This switch has no default branch. An unknown category therefore returns the empty
        /// string set in temp, unlike GetEventTypeString, which falls back to Etc.
        /// </summary>
        public static string GetEventCategoryString(ENUM_EVENTCATEGORY eventcategory)
        {
            string temp = "";
            switch (eventcategory)
            {
                case ENUM_EVENTCATEGORY.EVENTCATEGORY_CAMERA: temp = DorreBex.Resources.DALBENOAppString.Camera; break;
                case ENUM_EVENTCATEGORY.EVENTCATEGORY_IO: temp = DorreBex.Resources.DALBENOAppString.IO; break;
                case ENUM_EVENTCATEGORY.EVENTCATEGORY_SYSTEM: temp = DorreBex.Resources.DALBENOAppString.System; break;
                case ENUM_EVENTCATEGORY.EVENTCATEGORY_IVS: temp = DorreBex.Resources.DALBENOAppString.IVS; break;
                case ENUM_EVENTCATEGORY.EVENTCATEGORY_ETC: temp = DorreBex.Resources.DALBENOAppString.Etc; break;
            }
            return temp;
        }
        
        /// <summary>
        /// Compares the raw int against the enum values cast to int. The results are fixed English
        /// strings, not resources, and any code other than on or off returns "None".
        /// </summary>
        public static string GetEventActionString(int eventaction)
        {
            string temp = "None";
            switch (eventaction)
            {
                case (int)ENUM_EVENTACTION.EVENTACTION_ON: temp = "On"; break;
                case (int)ENUM_EVENTACTION.EVENTACTION_OFF: temp = "Off"; break;
            }
            return temp;
        }

        /// <summary>
        /// Maps master device type codes to fixed English labels. The DVR type reads "DVR/NVR", and
        /// codes that match no case give "None".
        /// </summary>
        public static string GetMasterDeviceTypeString(int devicetype)
        {
            string temp = "None";
            switch (devicetype)
            {
                case (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_DVR: temp = "DVR/NVR"; break;
                case (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_CAMERA: temp = "Camera"; break;
                case (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOINPUT: temp = "Input"; break;
                case (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOOUTPUT: temp = "Output"; break;
                case (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_EMAP: temp = "EMap"; break;
            }

            return temp;
        }

        /// <summary>
        /// Copies a native memo struct into EventMemoData. There is no zero-year or range check
        /// here, unlike ConvertSystemTimeToDateTime, so savetime must hold a valid date. Otherwise
        /// the DateTime constructor throws to the caller.
        /// </summary>
        public static EventMemoData GetEventMemoData(ST_EVENTMEMO eventmemo)
        {
            EventMemoData memodata = new EventMemoData();
            memodata.MemoID = eventmemo.id;
            memodata.EventID = eventmemo.eventid;
            memodata.LoginName = eventmemo.loginname;
            // Milliseconds in savetime are dropped; the time is built to whole seconds.
            memodata.UpdateTime = new DateTime(eventmemo.savetime.wYear, eventmemo.savetime.wMonth, eventmemo.savetime.wDay, eventmemo.savetime.wHour, eventmemo.savetime.wMinute, eventmemo.savetime.wSecond);
            memodata.Memo = eventmemo.memo;

            return memodata;
        }

        /// <summary>
        /// Copies the event id and the two existence flags as they are, without mapping them to a
        /// Status value.
        /// </summary>
        public static EventStatusData GetEventStatusData(ST_EVENTSTATUS eventstatus)
        {
            EventStatusData statusdata = new EventStatusData();
            statusdata.EventID = eventstatus.eventid;
            statusdata.ExistSnapshot = eventstatus.existsnapshot;
            statusdata.ExistMemo = eventstatus.existmemo;

            return statusdata;
        }
        
        /// <summary>
        /// Builds a local EventData from the native extended struct. The type, action, time, item
        /// and site strings arrive already formatted in the struct. Only the category text is
        /// produced here from the numeric category. MasterUID, ItemType, ParentID and ItemID are
        /// left at their defaults.
        /// </summary>
        public static EventData GetEventData(ST_EVENTDATAEX eventdataex)
        {
            EventData eventdata = new EventData();
            eventdata.EventID = eventdataex.eventdata.id;
            eventdata.EventTypeString = eventdataex.eventtypestring;
            eventdata.ItemName = eventdataex.itemname;
            eventdata.EventActionString = eventdataex.eventactionstring;
            eventdata.TimeString = eventdataex.eventtimestring;
            eventdata.SiteName = eventdataex.sitename;
            eventdata.DeviceID = eventdataex.eventdata.deviceid;
            eventdata.CameraNo = eventdataex.eventdata.channel;
            eventdata.IOIndex = eventdataex.eventdata.ioindex;
            eventdata.EventType = eventdataex.eventdata.eventtype;
            eventdata.EventAction = eventdataex.eventdata.eventaction;
            eventdata.EventCategory = eventdataex.eventdata.eventcategory;
            eventdata.EventCategoryString = GetEventCategoryString(eventdataex.eventdata.eventcategory);
            // Any positive iscritical value counts as critical, not just 1.
            eventdata.IsCritical = eventdataex.eventdata.iscritical > 0 ? true : false;
            eventdata.Trigger = eventdataex.eventdata.trigger;
            eventdata.ManufactureCode = eventdataex.eventdata.manufacturecode;
            eventdata.Description = eventdataex.eventdata.description;
            eventdata.ExistMemo = eventdataex.eventdata.existmemo;
            eventdata.ExistSnapshot = eventdataex.eventdata.existsnapshot;
            // Status packs the two flags as bits: 1 for a snapshot and 2 for a memo. For example,
            // existsnapshot 1 and existmemo 5 give 1 + 2 = 3, and neither flag gives 0.
            eventdata.Status = (eventdataex.eventdata.existsnapshot > 0 ? 1 : 0) + (eventdataex.eventdata.existmemo > 0 ? 2 : 0);

            return eventdata;
        }

        /// <summary>
        /// Wraps each service BasicIntegerData into the local type, keeping the array order. An
        /// empty array yields an empty list, while a null array throws when foreach reads it.
        /// </summary>
        public static List<BasicIntegerData> GetBasicIntegerDataList(DorreBex.EventServiceRef.BasicIntegerData[] org)
        {
            List<BasicIntegerData> datalist = new List<BasicIntegerData>();
            foreach (var element in org)
            {
                datalist.Add(new BasicIntegerData { Value = element.Value, ValueString = element.ValueString, Extra = element.Extra });
            }
            return datalist;
        }        

        /// <summary>
        /// Copies each DateTime component into a SYSTEMTIME, down to milliseconds. Every component
        /// fits in ushort, since DateTime years stop at 9999. Day of week is left unset.
        /// </summary>
        public static DorreBex.SYSTEMTIME ConvertDateTimeToSystemTime(DateTime time)
        {
            DorreBex.SYSTEMTIME systemtime = new SYSTEMTIME();
            systemtime.wYear = (ushort)time.Year;
            systemtime.wMonth = (ushort)time.Month;
            systemtime.wDay = (ushort)time.Day;
            systemtime.wHour = (ushort)time.Hour;
            systemtime.wMinute = (ushort)time.Minute;
            systemtime.wSecond = (ushort)time.Second;
            systemtime.wMilliseconds = (ushort)time.Millisecond;
            return systemtime;
        }

        /// <summary>
        /// Returns null instead of throwing, so callers can treat a missing or malformed time as
        /// absent. Milliseconds are not carried into the result.
        /// </summary>
        public static DateTime? ConvertSystemTimeToDateTime(DorreBex.SYSTEMTIME systime)
        {
            // A zero year marks an unset SYSTEMTIME, which would also be invalid for DateTime.
            if (systime.wYear == 0)
                return null;

            DateTime? temp = null;
            try
            {
                // Out-of-range parts such as month 13 or 31 February make this constructor throw,
                // and the catch turns that into null.
                temp = new DateTime(systime.wYear, systime.wMonth, systime.wDay, systime.wHour, systime.wMinute, systime.wSecond);
            }
            catch
            {
                return null;
            }

            return temp;
        }
    }
}
