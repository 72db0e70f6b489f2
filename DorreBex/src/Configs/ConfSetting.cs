/*
 * Keeps the application settings in memory and in an encrypted setting.cfg under the program data
 * configs folder. Construction fills ST_CONFIGSETTING with defaults and then overlays whatever the
 * file holds. Write saves a new record and replaces the cached copy. Callers read the cached
 * values through ConfigSettingValue rather than re-reading the file.
 */
using System;
using LibXmlDatabase;

namespace DorreBex.Configs
{
    public class ConfSetting
    {
        private const string DEF_SETTINGFILE = "setting.cfg";
        private const string DEF_SETTINGTABLE = "setting";

        ST_CONFIGSETTING m_stConfigSetting;
        public ST_CONFIGSETTING ConfigSettingValue { get { return m_stConfigSetting; } }
        private string m_strFilepath = "";

        public ConfSetting()
        {
            Initialize();
        }

        /// <summary>
        /// Can be called again to discard unsaved changes: it resets the defaults and re-reads the
        /// file. If the file is missing or fails to decrypt or parse, the defaults remain, for
        /// example 100 event lines and a switch interval of 10.
        /// </summary>
        public void Initialize()
        {
            Uninitialize();
            // 초기 값 
            m_stConfigSetting.maxeventline = 100;
            m_stConfigSetting.switchinterval = 10;
            m_stConfigSetting.maxalertmessage = 5;
            m_stConfigSetting.opacityalertmessage = 100;
            m_stConfigSetting.skintype = (int)ENUM_SKINTYPE.DEFAULT;
            m_stConfigSetting.languagetype = (int)ENUM_LANGUAGETYPE.ENGLISH;
            m_stConfigSetting.runwithalarmcenter = false;
            Read();
        }

        public void Uninitialize()
        {
        }

        private void Read()
        {
            // 설정을 읽어온다.
            string strFilepath = Utils.ProgramDataDirectory() + "\\" + "configs\\" + DEF_SETTINGFILE;
            // The path is stored before decryption, so GetFilepath returns it even when the read
            // fails.
            m_strFilepath = strFilepath;
            CXmlDatabase database = new CXmlDatabase();
            string strXmlData = "";
            // Decryption returns the XML text in strXmlData, which the table is then loaded from.
            if (!database.LoadFromEncryptFile("<CONFIG_PASSWORD>", strFilepath, ref strXmlData))
                return;

            CXmlTable table = new CXmlTable();            
            // When the table loads, every listed field is taken from the file, overriding the
            // defaults.
            if(table.LoadFromXml(strXmlData, DEF_SETTINGTABLE))
            {
                // Any non-zero stored value reads as true, matching the 1 or 0 that Write stores.
                m_stConfigSetting.autologin = (table.GetFieldValueInt("autologin") == 0) ? false : true;
                m_stConfigSetting.user = table.GetFieldValue("user");
                m_stConfigSetting.password = table.GetFieldValue("password");

                m_stConfigSetting.maxeventline = table.GetFieldValueInt("maxeventline");
                // The stored names differ from the struct fields: maxalertmessage is kept as
                // maxalertevent and opacityalertmessage as opacityalertevent, so both Read and
                // Write must change together.
                m_stConfigSetting.maxalertmessage = table.GetFieldValueInt("maxalertevent");
                m_stConfigSetting.opacityalertmessage = table.GetFieldValueInt("opacityalertevent");
                m_stConfigSetting.switchinterval = table.GetFieldValueInt("switchinterval");
                m_stConfigSetting.skintype = table.GetFieldValueInt("skintype");
                m_stConfigSetting.languagetype = table.GetFieldValueInt("languagetype");
                m_stConfigSetting.runwithalarmcenter = (table.GetFieldValueInt("runwithalarmcenter") == 0) ? false : true;
            }            
        }

        public bool Write(ST_CONFIGSETTING argConfSetting)
        {
            // 설정 테이블을 만든다.
            CXmlTable table = new CXmlTable();
            CXmlRecord rec = new CXmlRecord();
            rec.AddField("autologin", argConfSetting.autologin ? "1" : "0", ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            // User and password are saved only when autologin is on; otherwise the file holds no
            // credentials for Read to load.
            if (argConfSetting.autologin)
            {
                rec.AddField("user", argConfSetting.user, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
                rec.AddField("password", argConfSetting.password, ENUM_FIELDTYPE.ENUM_FIELDTYPE_STRING);
            }
            rec.AddField("maxeventline", argConfSetting.maxeventline.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            rec.AddField("maxalertevent", argConfSetting.maxalertmessage.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            rec.AddField("opacityalertevent", argConfSetting.opacityalertmessage.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            rec.AddField("switchinterval", argConfSetting.switchinterval.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            rec.AddField("skintype", argConfSetting.skintype.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            rec.AddField("languagetype", argConfSetting.languagetype.ToString(), ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            rec.AddField("runwithalarmcenter", argConfSetting.runwithalarmcenter ? "1" : "0", ENUM_FIELDTYPE.ENUM_FIELDTYPE_INT);
            table.AddRecord(rec);

            // 설정을 저장한다.
            String strDatabase = table.GetXml(DEF_SETTINGTABLE);
            CXmlDatabase database = new CXmlDatabase();
            string strFilepath = Utils.ProgramDataDirectory() + "\\" + "configs\\" + DEF_SETTINGFILE;
            bool bres = database.SaveToEncryptFile("<CONFIG_PASSWORD>", strDatabase, strFilepath);
            // The cached settings are replaced even when the save fails, so memory and file can
            // differ until the next successful Write.
            m_stConfigSetting = argConfSetting;
            return bres;
        }

        public string GetFilepath()
        {
            return m_strFilepath;
        }
    }
}
