/*
 * Holds the colors, border size and banner images that the UI reads for its current skin. The
 * constructor fills system-color defaults. LoadTheme maps a skin type to a subdirectory, reads the
 * first record of skindata.xml there into the color properties, puts system colors back over most
 * of them for the default skin, and then loads three banner images from the same directory. The
 * loaded type is stored for GetCurrentTheme.
 */
using System;
using System.Collections.Generic;
using LibXmlDatabase;
using System.Drawing;


namespace DorreBex
{
    public class SkinData
    {
        /// <summary>
        /// Changes only when LoadTheme gets past the XML file load. It stays DEFAULT after
        /// construction.
        /// </summary>
        private ENUM_SKINTYPE m_emCurrentTheme = ENUM_SKINTYPE.DEFAULT;
        /// <summary>
        /// File name looked up inside the chosen skin's image directory.
        /// </summary>
        private const string CONST_SKINDATAFILE = "skindata.xml";

        public Color MainBackColor
        { get; set; }
        public Image TopBannerBackground
        { get; set; }
        public Color TopBannerForeColor
        { get; set; }
        public Color BottomBannerBackColor
        { get; set; }
        public Color ViewContainerToolbarBackColor
        { get; set; }
        public Color ViewerToolbarBackColor
        { get; set; }
        public Color ViewerEmptyBackColor
        { get; set; }
        public Color DeviceTreeBackColor
        { get; set; }
        public Color ToolControlBackColor
        { get; set; }
        /// <summary>
        /// TopBannerBackground and the two separator images are not set in the constructor, so they
        /// stay null until LoadTheme loads them.
        /// </summary>
        public Image TopBannerSeperator
        { get; set; }
        public Image BottomBannerSeperator
        { get; set; }
        public Color EventBannerBackColor
        { get; set; }
        public Color TabControlBackColor
        { get; set; }
        public Color TabControlSelectedBackColor
        { get; set; }
        public Color TabControlForeColor
        { get; set; }
        public Color ListControlBackColor
        { get; set; }
        public Color SnapSaverBackColor
        { get; set; }
        public Color SnapSaverButtonBackColor
        { get; set; }
        public Color EventAlertBackColor
        { get; set; }
        public Color EventAlertForeColor
        { get; set; }

        public Color TabControlBorderColor
        { get; set; }

        /// <summary>
        /// Taken straight from the XML integer with no range check.
        /// </summary>
        public int TabControlBorderSize
        { get; set; }

        /// <summary>
        /// The DEFAULT branch in LoadTheme does not reset this property, so for the default skin
        /// the value from the XML file is kept.
        /// </summary>
        public Color TimetableHeaderColor
        { get; set; }

        /// <summary>
        /// Only DEFAULT and GRAYTHEME have directories, so LoadTheme returns false for any other
        /// skin type.
        /// </summary>
        Dictionary<ENUM_SKINTYPE, string> m_dicSkinDirectory = new Dictionary<ENUM_SKINTYPE, string>();
        public SkinData()
        {
            m_dicSkinDirectory.Add(ENUM_SKINTYPE.DEFAULT, "default");
            m_dicSkinDirectory.Add(ENUM_SKINTYPE.GRAYTHEME, "gray");

            MainBackColor = SystemColors.Control;
            BottomBannerBackColor = SystemColors.Control;
            TopBannerForeColor = SystemColors.ControlText;
            ViewContainerToolbarBackColor = SystemColors.Control;
            ViewerToolbarBackColor = SystemColors.Control;
            
            // These two colors, ViewerEmptyBackColor here and EventBannerBackColor below, start as
            // fixed black rather than as system colors.
            ViewerEmptyBackColor = Color.Black;
            DeviceTreeBackColor = Color.White;
            ToolControlBackColor = SystemColors.Control;
            TabControlBackColor = SystemColors.Control;
            TabControlSelectedBackColor = SystemColors.ControlDark;
            TabControlForeColor = SystemColors.ControlText;
            EventBannerBackColor = Color.Black;
            ListControlBackColor = SystemColors.Control;
            SnapSaverBackColor = SystemColors.Control;
            SnapSaverButtonBackColor = SystemColors.Control;
            EventAlertBackColor = SystemColors.Control;
            EventAlertForeColor = SystemColors.ControlText;
            // The constructor uses ActiveBorder, while LoadTheme's default branch sets Gray. The
            // border color can therefore change after loading even the default skin.
            TabControlBorderColor = SystemColors.ActiveBorder;
            TabControlBorderSize = 1;

            TimetableHeaderColor = Color.LightGray;
        }

        public bool LoadTheme(ENUM_SKINTYPE type)
        {
            string strDir = "";
            // An unknown type returns false before any property or the current theme changes.
            if (m_dicSkinDirectory.TryGetValue(type, out strDir) == false) return false;

            // The path is built with backslashes, which are then swapped for the platform
            // separator. For GRAYTHEME on Windows this gives BaseDirectory +
            // "\images\\skin\gray\".
            string strImageDir = (Utils.BaseDirectory + @"\images\" + @"\skin\" + strDir + @"\").Replace('\\', System.IO.Path.DirectorySeparatorChar);

            CXmlDatabase xmlDB = new CXmlDatabase();
            string xmlStrings = "";
            // A missing or unreadable skindata.xml returns false and leaves every property and the
            // current theme unchanged.
            if (!xmlDB.LoadFromXmlFile(strImageDir + CONST_SKINDATAFILE, ref xmlStrings))
                return false;

            CXmlTable xmlTable = new CXmlTable();
            // If the XML does not parse as a table, the color block is skipped, but the method
            // still goes on to the default overrides and image loading and returns true.
            if (xmlTable.LoadFromXml(xmlStrings, null))
            {
                var list = xmlTable.GetRecordList();
                // An empty record list returns false before anything is assigned.
                if (list == null || list.Count == 0) return false;

                // Only the first record is read, and any further records are ignored.
                CXmlRecord record = list[0];
                // Color.FromArgb(int) reads the value as 0xAARRGGBB, and the outer call forces
                // alpha to 255. So the file only needs RGB in the low 24 bits: 0x336699 becomes
                // opaque (51, 102, 153).
                this.MainBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("MainBackColor")));
                this.BottomBannerBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("BottomBannerBackColor")));
                this.TopBannerForeColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("TopBannerForeColor")));
                this.ViewContainerToolbarBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("ViewContainerToolbarBackColor")));
                this.ViewerToolbarBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("ViewerToolbarBackColor")));
                this.ViewerEmptyBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("ViewerEmptyBackColor")));
                this.DeviceTreeBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("DeviceTreeBackColor")));
                this.ToolControlBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("ToolControlBackColor")));
                this.TabControlBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("TabControlBackColor")));
                this.TabControlForeColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("TabControlForeColor")));
                this.TabControlSelectedBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("TabControlSelectedBackColor")));
                this.EventBannerBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("EventBannerBackColor")));
                this.ListControlBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("ListControlBackColor")));
                this.SnapSaverBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("SnapSaverBackColor")));
                this.SnapSaverButtonBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("SnapSaverButtonBackColor")));
                this.EventAlertBackColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("EventAlertBackColor")));
                this.EventAlertForeColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("EventAlertForeColor")));
                this.TabControlBorderColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("TabControlBorderColor")));
                this.TabControlBorderSize = record.GetFieldValueInt("TabControlBorderSize");
                this.TimetableHeaderColor = Color.FromArgb(255, Color.FromArgb(record.GetFieldValueInt("TimetableHeaderColor")));  
            }

            //default theme uses system colors
            if (type == ENUM_SKINTYPE.DEFAULT)
            {
                // For the default skin, system colors replace most of the XML values just read.
                // ViewerEmptyBackColor, EventBannerBackColor and TimetableHeaderColor are not in
                // this list and keep their XML values.
                this.MainBackColor = SystemColors.Control;
                this.BottomBannerBackColor = SystemColors.Control;
                this.TopBannerForeColor = SystemColors.ControlText;
                this.ViewContainerToolbarBackColor = SystemColors.Control;
                this.ViewerToolbarBackColor = SystemColors.Control;
                this.DeviceTreeBackColor = SystemColors.Control;
                this.ToolControlBackColor = SystemColors.Control;
                this.TabControlBackColor = SystemColors.Control;
                this.TabControlForeColor = SystemColors.ControlText;
                this.TabControlSelectedBackColor = SystemColors.ControlDark;
                this.ListControlBackColor = SystemColors.Control;

                // Clearing happens before the image loading below. If bg_topbanner.png exists in
                // the default directory, it is assigned again.
                this.TopBannerBackground = null;

                this.SnapSaverBackColor = SystemColors.Control;
                this.SnapSaverButtonBackColor = SystemColors.Control;
                this.EventAlertBackColor = SystemColors.Control;
                this.EventAlertForeColor = SystemColors.ControlText;

                this.TabControlBorderColor = Color.Gray;
                this.TabControlBorderSize = 1;
            }


            // Images are loaded in order, and the first failure stops the rest. Images loaded
            // before the failure stay assigned, and ones not reached keep their earlier values.
            try
            {
                // Image.FromFile keeps the file locked until the Image is disposed, so the skin
                // files cannot be replaced while these images are in use.
                this.TopBannerBackground = Image.FromFile(strImageDir + "bg_topbanner.png");
                this.TopBannerSeperator = Image.FromFile(strImageDir + "sp_topbanner.png");
                this.BottomBannerSeperator = Image.FromFile(strImageDir + "sp_bottombanner.png");
            }
            catch (Exception ex)
            {
                // A missing image is only logged, and the method still reports success.
                Console.WriteLine("[Exception] SkinData SkinData(): {0}", ex.Message);
            }

            // The theme is recorded even when image loading failed or the XML table did not parse.
            this.m_emCurrentTheme = type;
            return true;
        }

        /// <summary>
        /// Returns DEFAULT until a LoadTheme call reaches its end.
        /// </summary>
        public ENUM_SKINTYPE GetCurrentTheme()
        {
            return this.m_emCurrentTheme;
        }
    }
}
