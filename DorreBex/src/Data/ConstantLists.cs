/*
 * Holds the fixed choices for interface selectors as static lists. Each item's Value is an integer
 * code cast from an enum, or a plain number for opacity and grid size. Only the e-map and
 * event-type items get a ValueString, and it is set during type initialization. ItemTypeData,
 * LanguageTypeData, BooleanData and DoubleData items set only Value here. Event labels come from
 * Converter.GetEventTypeString, so an event type added to this list needs its own case in that
 * switch, or its item shows the Etc label.
 */
using System;
using System.Collections.Generic;
using DorreBex;

namespace DorreBex.Data
{
    /// <summary>
    /// Fixed option lists for interface selectors. They are static, so every caller shares the same
    /// instances, and a change to an item shows everywhere.
    /// </summary>
    public class ConstantLists
    {
        /// <summary>
        /// Has no state to set up, because every list is static and read through the type itself.
        /// Creating an instance adds nothing, and it does not rebuild or relabel the shared lists.
        /// </summary>
        public ConstantLists()
        {
        }

        /// <summary>
        /// The values match the codes GetMasterDeviceTypeString names: 0 to 3 and 10. Codes 4 to 9
        /// have no entry.
        /// </summary>
        public static List<ItemTypeData> constItemTypeDataList = new List<ItemTypeData>()
        {
            new ItemTypeData{ Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_DVR },
            new ItemTypeData{ Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_CAMERA },
            new ItemTypeData{ Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOINPUT },
            new ItemTypeData{ Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOOUTPUT },
            new ItemTypeData{ Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_EMAP }
        };

        /// <summary>
        /// ValueString is read from the resources once, at type initialization. A later culture
        /// change does not relabel these items.
        /// </summary>
        public static List<BasicIntegerData> constEmapTypeDataList = new List<BasicIntegerData>()
        {
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPTYPE.NORMAL, ValueString = DorreBex.Resources.DALBENOAppString.Normal },
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPTYPE.SUMMARY, ValueString = DorreBex.Resources.DALBENOAppString.Summary }
        };

        /// <summary>
        /// Value 1 is skipped. Value is what gets stored, so existing numbers must not be shifted
        /// when items are added.
        /// </summary>
        public static List<BasicIntegerData> constEmapCategoryTypeDataList = new List<BasicIntegerData>()
        {
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPCATEGORYTYPE.AREA, ValueString = DorreBex.Resources.DALBENOAppString.Area },
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPCATEGORYTYPE.BUILDING, ValueString = DorreBex.Resources.DALBENOAppString.Building },
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPCATEGORYTYPE.FLOOR, ValueString = DorreBex.Resources.DALBENOAppString.Floor },
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPCATEGORYTYPE.UNIT, ValueString = DorreBex.Resources.DALBENOAppString.Unit },
            new BasicIntegerData { Value = (int)EMapData.ENUM_EMAPCATEGORYTYPE.ROOM, ValueString = DorreBex.Resources.DALBENOAppString.Room }
        };

        /// <summary>
        /// true is listed first, so it is the first choice in a bound list.
        /// </summary>
        public static List<BooleanData> constBooleanDataList = new List<BooleanData>()
        {
            new BooleanData { Value = true },
            new BooleanData { Value = false }
        };

        /// <summary>
        /// Ten steps from 0.1 to 1.0. Fully transparent (0) is not offered.
        /// </summary>
        public static List<DoubleData> constOpacityDataList = new List<DoubleData>()
        {
            new DoubleData { Value = 0.1 },
            new DoubleData { Value = 0.2 },
            new DoubleData { Value = 0.3 },
            new DoubleData { Value = 0.4 },
            new DoubleData { Value = 0.5 },
            new DoubleData { Value = 0.6 },
            new DoubleData { Value = 0.7 },
            new DoubleData { Value = 0.8 },
            new DoubleData { Value = 0.9 },
            new DoubleData { Value = 1.0 }
        };

        /// <summary>
        /// Labels come from GetEventTypeString at type initialization, in the culture current then.
        /// ALARMOUT, RECONNECTED and FACERECOGNITION have labels in Converter but no entry here.
        /// </summary>
        public static List<BasicIntegerData> constEventTypeDataList = new List<BasicIntegerData>()
        {
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_MOTION, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_MOTION) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_CAMERAMASK, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_CAMERAMASK) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_VIDEOLOSS, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_VIDEOLOSS) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_FACEDETECTION, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_FACEDETECTION) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_ALARMIN, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_ALARMIN) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_ALARMETC, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_ALARMETC) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_RECORDSTATUS, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_RECORDSTATUS) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_DISKERROR, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_DISKERROR) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_DISKFULL, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_DISKFULL) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_NODISK, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_NODISK) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_REBOOT, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_REBOOT) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_DISCONNECTED, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_DISCONNECTED) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_IPCOFFLINE, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_IPCOFFLINE) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_SCENECHANGE, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_SCENECHANGE) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_INTRUSION, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_INTRUSION) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_TRIPWIRE, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_TRIPWIRE) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_MISSINGOBJECT, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_MISSINGOBJECT) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_ABANDONEDOBJECT, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_ABANDONEDOBJECT) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_CROSSLINEDETECTION, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_CROSSLINEDETECTION) },
            new BasicIntegerData { Value = (int)ENUM_EVENTTYPE.EVENTTYPE_CROSSREGIONDETECTION, ValueString = Converter.GetEventTypeString((int)ENUM_EVENTTYPE.EVENTTYPE_CROSSREGIONDETECTION) }
        };

        /// <summary>
        /// Two language codes, 0 and 1.
        /// </summary>
        public static List<LanguageTypeData> constLanguageTypeList = new List<LanguageTypeData>()
        {
            new LanguageTypeData { Value = (int)ENUM_LANGUAGETYPE.ENGLISH },
            new LanguageTypeData { Value = (int)ENUM_LANGUAGETYPE.FRENCH }

        };

        /// <summary>
        /// Values 1 through 8.
        /// </summary>
        public static List<BasicIntegerData> constUniformGridList = new List<BasicIntegerData>()
        {
            new BasicIntegerData { Value = 1 },
            new BasicIntegerData { Value = 2 },
            new BasicIntegerData { Value = 3 },
            new BasicIntegerData { Value = 4 },
            new BasicIntegerData { Value = 5 },
            new BasicIntegerData { Value = 6 },
            new BasicIntegerData { Value = 7 },
            new BasicIntegerData { Value = 8 }

        };
    }
}
