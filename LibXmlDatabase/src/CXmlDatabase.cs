/*
 * Saves and loads whole XML database documents for COM callers, either as plain XML files or
 * through the crypto component. The save methods wrap a caller's markup fragment inside the empty
 * XMLDatabase root from CXmlTable.DEF_XMLTEMPLATE, so output of CXmlTable.GetXml can be stored
 * directly. LoadFromXmlFile returns the whole document text, root included, which is the form
 * CXmlTable.LoadFromXml expects. Failures come back as false rather than as exceptions.
 */
using System;
using System.IO;
using System.Xml;
using Microsoft.Win32;
using System.Runtime.InteropServices;

namespace LibXmlDatabase
{
    // -------------------------
    // define an interface (do not use directly)
    // -------------------------
    [Guid("C9073C1E-BEE7-4847-A4F5-0F223DDD57E6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ComXmlDatabaseInterface
    {
        [DispId(1)]
        bool SaveToXmlFile(string xmldata, string filename);

        [DispId(2)]
        bool SaveToEncryptFile(string key, string xmldata, string filename);

        [DispId(3)]
        bool LoadFromEncryptFile(string key, string filename, ref string xmldata);

        [DispId(4)]
        bool LoadFromXmlFile(string filename, ref string xmldata);
    };

    // -------------------------
    // class implementation
    // -------------------------
    [Guid("04F839A7-99FB-402F-89EB-70A7D2CDA1E0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CXmlDatabase")]
    public class CXmlDatabase : ComXmlDatabaseInterface
    {
        #region public methods

        public bool SaveToXmlFile(string xmldata, string filename)
        {
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.LoadXml(CXmlTable.DEF_XMLTEMPLATE);
                // The fragment may hold several sibling elements, such as one recordset per table;
                // malformed markup throws here and false is returned before the file is written.
                xmldoc.DocumentElement.InnerXml = xmldata;
                xmldoc.Save(filename);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public bool SaveToEncryptFile(string key, string xmldata, string filename)
        {
            string tempXmlData = "";
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.LoadXml(CXmlTable.DEF_XMLTEMPLATE);
                xmldoc.DocumentElement.InnerXml = xmldata;
                // A document's InnerXml includes the XML declaration and the root, so the
                // encrypted text is a complete document.
                tempXmlData = xmldoc.InnerXml;
            }
            catch (Exception)
            {
                return false;
            }

            LibCrypto.ComCryptoClass crypto = new LibCrypto.ComCryptoClass();
            return crypto.EncryptDataToFile(key, tempXmlData, filename);
        }

        public bool LoadFromEncryptFile(string key, string filename, ref string xmldata)
        {
            LibCrypto.ComCryptoClass crypto = new LibCrypto.ComCryptoClass();
            // The decrypted text replaces the caller's string and is returned as is; unlike
            // LoadFromXmlFile, it is not parsed here.
            return crypto.DecryptFileToData(key, filename, out xmldata);
        }

        public bool LoadFromXmlFile(string filename, ref string xmldata)
        {
            //-----------------
            // load from file
            //-----------------
            XmlDocument xml = new XmlDocument();
            // A null resolver keeps the parser from fetching external resources, such as DTDs
            // referenced by the file.
            xml.XmlResolver = null;
            // Set first so that every false return, including a missing file, leaves an empty
            // string.
            xmldata = "";
            try
            {
                if (!File.Exists(filename)) return false;
                xml.Load(filename);
                xmldata = xml.InnerXml;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        #endregion
    }
}
