/*
 * Holds license state copied from an ST_LICENSEINFORMATION value. The constructor starts it as
 * LICENSETYPE_NONE. SetLicenseInformation copies type, level, days and error, builds both version
 * strings and sets ChangeLicenseInformation, which nothing here clears. IsTrial and IsNone are
 * recomputed from LicenseType on each read.
 */
namespace DorreBex
{
    public class LicenseChecker
    {
        public bool ChangeLicenseInformation { get; set; }
        public ENUM_LICENSETYPE LicenseType { get; set; }
        public int LicenseLevel { get; set; }
        public int RemainingDays { get; set; }
        public int TrialDays { get; set; }
        public int Error { get; set; }
        public string ServerVersion { get; set; }
        public string ShortServerVersion { get; set; }

        public bool IsTrial
        {
            get { return LicenseType == ENUM_LICENSETYPE.LICENSETYPE_TRIAL; }
        }

        public bool IsNone
        {
            get { return LicenseType == ENUM_LICENSETYPE.LICENSETYPE_NONE; }
        }

        public bool IsVersionMismatch { get; set; }

        public LicenseChecker()
        {
            ChangeLicenseInformation = false;
            LicenseType = ENUM_LICENSETYPE.LICENSETYPE_NONE;
            // ServerVersion stays null until SetLicenseInformation runs, while ShortServerVersion
            // starts empty.
            ShortServerVersion = "";
        }

        public void SetLicenseInformation(ST_LICENSEINFORMATION licenseinformation)
        {
            // The cast keeps a number with no matching ENUM_LICENSETYPE member without error, and
            // then IsTrial and IsNone are both false.
            LicenseType = (ENUM_LICENSETYPE)licenseinformation.licensetype;
            LicenseLevel = licenseinformation.licenselevel;
            RemainingDays = licenseinformation.remaingingdays;
            TrialDays = licenseinformation.trialdays;
            Error = licenseinformation.error;
            // Reads indices 0 to 3, so version needs at least four elements. Only trailing zeros
            // are dropped: {5,2,0,0} gives 5.2, {5,2,3,0} gives 5.2.3, and {5,2,0,4} gives
            // 5.2.0.4.
            if (licenseinformation.version[3] > 0)
            {
                ServerVersion = string.Format("{0}.{1}.{2}.{3}", licenseinformation.version[0], licenseinformation.version[1], licenseinformation.version[2], licenseinformation.version[3]);
            }
            else if (licenseinformation.version[2] > 0)
            {
                ServerVersion = string.Format("{0}.{1}.{2}", licenseinformation.version[0], licenseinformation.version[1], licenseinformation.version[2]);
            }
            else
            {
                ServerVersion = string.Format("{0}.{1}", licenseinformation.version[0], licenseinformation.version[1]);
            }
            // Always major.minor, so all three examples above give 5.2.
            ShortServerVersion = string.Format("{0}.{1}", licenseinformation.version[0], licenseinformation.version[1]);

            ChangeLicenseInformation = true;
        }
    }
}
