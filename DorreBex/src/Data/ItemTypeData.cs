/*
 * Converts a master device type between its integer value and a display label, in both directions.
 */
using System.Resources;
using DorreBex.Resources;

namespace DorreBex.Data
{
    public class ItemTypeData
    {
        public int Value { get; set; }
        public string ValueString
        {
            get
            {
                // Any value outside the five known types shows as None.
                switch ((ENUM_MASTERDEVICETYPE)Value)
                {
                    // The DVR type covers both recorder kinds and shows as NVR/DVR.
                    case ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_DVR:
                        return "NVR/DVR";
                    case ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_CAMERA:
                        return "Camera";
                    case ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOINPUT:
                        return "Input";
                    case ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOOUTPUT:
                        return "Output";
                    case ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_EMAP:
                        return "E-Map";
                    default:
                        return "None";
                }
            }
            set
            {
                // Matching is exact and case-sensitive. None or any unknown label leaves Value
                // unchanged, so setting the text None does not clear a type. For example, Camera
                // sets the CAMERA value, and reading ValueString back gives Camera again.
                if (value == "NVR/DVR")
                {
                    Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_DVR;
                    return;
                }
                if (value == "Camera")
                {
                    Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_CAMERA;
                    return;
                }
                if (value == "Input")
                {
                    Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOINPUT;
                    return;
                }
                if (value == "Output")
                {
                    Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_IOOUTPUT;
                    return;
                }
                if (value == "E-Map")
                {
                    Value = (int)ENUM_MASTERDEVICETYPE.MASTERDEVICETYPE_EMAP;
                    return;
                }
            }
        }
    }
}
