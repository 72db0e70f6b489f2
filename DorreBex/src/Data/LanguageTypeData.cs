/*
 * Describes a language setting by its integer value, giving a localized name for display and a
 * two-letter code; it has no setter from text.
 */
using DorreBex.Resources;

namespace DorreBex.Data
{
    public class LanguageTypeData
    {
        public int Value { get; set; }
        public string ValueString
        {
            get
            {
                // Names come from the DALBENOAppString resources, so they follow the current UI
                // language; unknown values show the Unknown string.
                switch((ENUM_LANGUAGETYPE)Value)
                {
                    case ENUM_LANGUAGETYPE.ENGLISH:
                        return DALBENOAppString.English;
                    case ENUM_LANGUAGETYPE.FRENCH:
                        return DALBENOAppString.French;
                    case ENUM_LANGUAGETYPE.ARABIC:
                        return DALBENOAppString.Arabic;
                    case ENUM_LANGUAGETYPE.KOREAN:
                        return DALBENOAppString.Korean;
                    default:
                        return DALBENOAppString.Unknown;
                }
            }
        }
        public string ValueExtraString
        {
            get
            {
                // Unknown values fall back to en here, so the code stays usable while the display
                // name reads Unknown.
                switch ((ENUM_LANGUAGETYPE)Value)
                {
                    case ENUM_LANGUAGETYPE.ENGLISH:
                        return "en";
                    case ENUM_LANGUAGETYPE.FRENCH:
                        return "fr";
                    case ENUM_LANGUAGETYPE.ARABIC:
                        return "ar";
                    case ENUM_LANGUAGETYPE.KOREAN:
                        return "ko";
                    default:
                        return "en";
                }
            }
        }
        /// <summary>
        /// Returns the localized name, so that name appears wherever the object is converted to
        /// text.
        /// </summary>
        public override string ToString()
        {
            return ValueString;
        }
    }
}
