/*
 * Holds one named table of records in memory and converts it to and from XML of the form
 * XMLDatabase/recordset[@name]/record/field[@name,@value,@type], where each record is a list of
 * name, value and type fields. Load reads a document into the record list and remembers the table
 * name. MakeXml writes the list back as a single recordset element into m_strXmlData, which GetXml
 * returns and SaveToXmlFile wraps in the XMLDatabase root. Lookups scan records and fields
 * linearly and return the first match, so duplicates are allowed but only the first is seen. The
 * record and field lists are handed out by reference, so changes made through them change the
 * table.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Runtime.InteropServices;

namespace LibXmlDatabase
{
    // -------------------------
    // field data types
    // -------------------------
    public enum ENUM_FIELDTYPE : int
    {
        /// <summary>
        /// These numbers are what MakeXml writes into the type attribute and what Load parses back,
        /// so they must stay fixed.
        /// </summary>
        INTEGER = 0,
        STRING = 1,
        BOOLEAN = 2,
        INTEGERARRAY = 3,
        STRINGARRAY = 4,
        DATETIME = 5,
        DOUBLE = 6,
        /// <summary>
        /// Serves as the exclusive upper bound when a stored type text is parsed, and as the
        /// GetFieldType result for a missing field.
        /// </summary>
        UNKNOWN = 99,

        // Spellings the callers use for the members above.
        FIELDTYPE_INTEGER = INTEGER,
        /// <summary>
        /// Each alias shares the number of its base member, so a field created with an alias is
        /// written with that number and is indistinguishable from the base member after a reload.
        /// </summary>
        FT_INTEGER = INTEGER,
        INTEGER_FIELD = INTEGER,
        ENUM_FIELDTYPE_INT = INTEGER,
        ENUM_FIELDTYPE_INTEGER = INTEGER,
        ENUM_FIELDTYPE_NUMBER = INTEGER,
        ENUM_FIELDTYPE_TIMESTRING = INTEGER,
        FIELDTYPE_STRING = STRING,
        FT_STRING = STRING,
        STRING_FIELD = STRING,
        ENUM_FIELDTYPE_STRING = STRING,
        TEXT = STRING,
        FIELDTYPE_BOOLEAN = BOOLEAN,
        FT_BOOLEAN = BOOLEAN,
        BOOLEAN_FIELD = BOOLEAN,
        FT_DOUBLE = DOUBLE,
    }

    // -------------------------
    // define an interface (do not use directly)
    // -------------------------
    [Guid("32C992C6-B30B-4A92-89B0-D16606402BB7")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ComXmlTableInterface
    {
        /// <summary>
        /// Dispatch IDs let late-bound COM callers reach each member; they must stay unique within
        /// this interface.
        /// </summary>
        [DispId(1)]
        bool LoadFromXml(string xmlData, string tablename = null);

        [DispId(2)]
        CXmlRecord SelectSingleRecord(string fieldname, string fieldvalue);

        [DispId(3)]
        CXmlRecordList GetRecordList();

        [DispId(4)]
        void AddRecord(CXmlRecord record);

        [DispId(5)]
        int DeleteRecords(string fieldname, string fieldvalue);

        [DispId(6)]
        string GetXml(string tablename = null);

        [DispId(7)]
        bool SaveToXmlFile(string filename);

        [DispId(8)]
        bool LoadFromXmlFile(string filename, string tablename = null);

        [DispId(9)]
        string GetName();

        [DispId(10)]
        CXmlRecord GetFirstRecord();

        [DispId(11)]
        string GetFieldValue(string fieldname);

        [DispId(12)]
        int GetFieldValueInt(string fieldname);

        [DispId(13)]
        void Clear();

        [DispId(14)]
        CXmlRecord GetRecordByFieldValue(string fieldname, string fieldvalue);

        [DispId(15)]
        CXmlRecord GetRecordByFieldValues(string fieldname, string fieldvalue, string fieldname2, string fieldvalue2);

        [DispId(16)]
        bool SetFieldValue(string fieldname, string fieldvalue);

        [DispId(17)]
        bool DeleteRecord(CXmlRecord redord);

        [DispId(18)]
        double GetFieldValueDouble(string fieldname);
    }

    // -------------------------
    // class implementation
    // -------------------------
    [Guid("B755EE36-C99F-4BC4-B510-0FDC0A6D1BED")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CXmlField")]
    public class CXmlField
    {
        #region constructor
        /// <summary>
        /// Nothing is checked; any name, value or type is stored as given.
        /// </summary>
        public CXmlField(string name, string value, ENUM_FIELDTYPE datatype)
        {
            Name = name;
            Value = value;
            DataType = datatype;
        }
        #endregion

        #region public property
        public ENUM_FIELDTYPE DataType { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
        #endregion
    }

    // -------------------------
    // class implementation
    // -------------------------
    [Guid("AD501076-0334-4700-ADFE-9B1FF3E2C4AC")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CXmlFieldList")]
    public class CXmlFieldList : List<CXmlField>
    {
    }

    // -------------------------
    // define an interface (do not use directly)
    // -------------------------
    [Guid("99AE1E75-1175-4220-885A-9150A92A8F57")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ComXmlRecordInterface
    {
        [DispId(1)]
        string GetFieldValue(string fieldname);

        [DispId(2)]
        ENUM_FIELDTYPE GetFieldType(string fieldname);

        [DispId(3)]
        bool SetFieldValue(string fieldname, string fieldvalue);

        [DispId(4)]
        int GetFieldValueInt(string fieldname);

        [DispId(5)]
        void Clear();

        [DispId(6)]
        void AddField(string name, string value, ENUM_FIELDTYPE datatype);

        [DispId(7)]
        double GetFieldValueDouble(string fieldname);
    }

    // -------------------------
    // class implementation
    // -------------------------
    [Guid("05A5D90C-A075-4131-AA73-A3874CBA67AA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CXmlRecord")]
    public class CXmlRecord : ComXmlRecordInterface
    {
        #region public methods 
        /// <summary>
        /// Fields are appended without checking for an existing name; every lookup below stops at
        /// the first match, so a later duplicate is never read.
        /// </summary>
        public void AddField(CXmlField field)
        {
            m_FieldList.Add(field);
        }
        public void AddField(string name, string value, ENUM_FIELDTYPE datatype = ENUM_FIELDTYPE.INTEGER)
        {
            CXmlField field = new CXmlField(name, value, datatype);
            m_FieldList.Add(field);
        }
        /// <summary>
        /// Used by Load with the type attribute text. A null type gives INTEGER, and a numeric text
        /// from 0 to 98 is cast directly, so "5" gives DATETIME while "99" or "-1" fall back to
        /// INTEGER. Non-numeric or empty text makes Convert.ToInt32 throw FormatException, which is
        /// not caught here.
        /// </summary>
        public void AddField(string name, string value, string datatype)
        {
            ENUM_FIELDTYPE dt = ENUM_FIELDTYPE.INTEGER;
            if (datatype != null)
            {
                int id = Convert.ToInt32(datatype);
                if (id >= 0 && id < (int)ENUM_FIELDTYPE.UNKNOWN) dt = (ENUM_FIELDTYPE)id;
            }
            CXmlField field = new CXmlField(name, value, dt);
            m_FieldList.Add(field);
        }
        /// <summary>
        /// Returns null when absent, which lets callers tell a missing field from one with an empty
        /// value.
        /// </summary>
        public CXmlField GetFieldByName(string name)
        {
            foreach (CXmlField field in m_FieldList)
            {
                if (field.Name == name) return field;
            }
            return null;
        }

        /// <summary>
        /// A missing field yields an empty string, not null, so here it cannot be told apart from a
        /// field whose value is empty.
        /// </summary>
        public string GetFieldValue(string fieldname)
        {
            foreach (CXmlField field in m_FieldList)
            {
                if (field.Name == fieldname)
                {
                    return field.Value;
                }
            }
            return "";
        }

        /// <summary>
        /// Parsing uses Convert.ToInt32 with the current culture: "12" gives 12, while "3.5", "abc"
        /// or a value outside the Int32 range throw and become 0. A null value or a missing field
        /// also gives 0.
        /// </summary>
        public int GetFieldValueInt(string fieldname)
        {
            foreach (CXmlField field in m_FieldList)
            {
                if (field.Name == fieldname)
                {
                    if (field.Value == null) return 0;
                    try
                    {
                        return Convert.ToInt32(field.Value);
                    }
                    catch
                    {
                    }
                    return 0;
                }
            }
            return 0;
        }

        public double GetFieldValueDouble(string fieldname)
        {
            foreach (CXmlField field in m_FieldList)
            {
                if (field.Name == fieldname)
                {
                    if (field.Value == null) return 0.0;
                    try
                    {
                        return Convert.ToDouble(field.Value);
                    }
                    catch
                    {
                    }
                    return 0.0;
                }
            }
            return 0.0;
        }

        public ENUM_FIELDTYPE GetFieldType(string fieldname)
        {
            foreach (CXmlField field in m_FieldList)
            {
                if (field.Name == fieldname)
                {
                    return field.DataType;
                }
            }
            return ENUM_FIELDTYPE.UNKNOWN;
        }

        /// <summary>
        /// Returns the record's own list rather than a copy; MakeXml iterates it to write the
        /// fields.
        /// </summary>
        public CXmlFieldList GetFieldList() { return m_FieldList; }

        /// <summary>
        /// Only the first field with this name changes; a missing field is not added, and false is
        /// returned.
        /// </summary>
        public bool SetFieldValue(string fieldname, string fieldvalue)
        {
            foreach (CXmlField field in m_FieldList)
            {
                if (field.Name == fieldname)
                {
                    field.Value = fieldvalue;
                    return true;
                }
            }
            return false;
        }

        public void Clear()
        {
            m_FieldList.Clear();
        }
        #endregion

        #region private member variable
        private CXmlFieldList m_FieldList = new CXmlFieldList();
        #endregion
    }

    // -------------------------
    // define an interface (do not use directly)
    // -------------------------
    [Guid("E76BA03D-2B66-4487-A9F5-C4494AB435FA")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ComXmlRecordListInterface
    {
        [DispId(1)]
        int GetRecordCount();

        [DispId(2)]
        CXmlRecord GetRecordByIndex(int index);

    }

    // -------------------------
    // class implementation
    // -------------------------
    [Guid("768FADB2-CD38-46AE-A40C-56846B9335F9")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CXmlRecordList")]
    public class CXmlRecordList : List<CXmlRecord>, ComXmlRecordListInterface
    {
        #region public methods 
        public int GetRecordCount()
        {
            return this.Count;
        }

        /// <summary>
        /// Out-of-range indexes return null instead of letting the List indexer throw.
        /// </summary>
        public CXmlRecord GetRecordByIndex(int index)
        {
            if (index < 0 || index >= this.Count) return null;
            return this[index];
        }

        #endregion
    }

    // -------------------------
    // class implementation
    // -------------------------
    [Guid("BB03C58E-3D1D-4E91-B149-34DDF23951D0")]
    [ClassInterface(ClassInterfaceType.None)]
    [ProgId("CXmlTable")]
    public class CXmlTable : ComXmlTableInterface
    {
        #region define values
        /// <summary>
        /// DEF_ROOT and DEF_TABLE form the path /XMLDatabase/recordset that Load searches, so
        /// DEF_ROOT must match the root element in DEF_XMLTEMPLATE.
        /// </summary>
        public const string DEF_ROOT = "XMLDatabase";
        public const string DEF_TABLE = "recordset";
        public const string DEF_RECORD = "record";
        public const string DEF_FIELD = "field";
        /// <summary>
        /// An empty document whose root InnerXml is replaced with recordset markup before saving,
        /// both here and in CXmlDatabase.
        /// </summary>
        public const string DEF_XMLTEMPLATE = "<?xml version='1.0' encoding='utf-8'?>\n<XMLDatabase>\n</XMLDatabase>\n";
        #endregion

        #region member variables
        /// <summary>
        /// Set to the input text by LoadFromXml and overwritten with generated markup by each
        /// successful MakeXml.
        /// </summary>
        private string m_strXmlData = "";
        private CXmlRecordList m_RecordList = new CXmlRecordList();
        #endregion

        #region private member values
        /// <summary>
        /// Set by Load from the chosen recordset's name attribute and by MakeXml when a name is
        /// given; it stays empty until then.
        /// </summary>
        private string m_strTablename = "";
        #endregion

        #region public functions
        /// <summary>
        /// The record is stored by reference, so later changes to it show in the table and in its
        /// XML.
        /// </summary>
        public void AddRecord(CXmlRecord record)
        {
            m_RecordList.Add(record);
        }

        /// <summary>
        /// Returns the internal list, so adding or removing records through it changes the table
        /// directly.
        /// </summary>
        public CXmlRecordList GetRecordList()
        {
            return m_RecordList;
        }

        /// <summary>
        /// If the file cannot be read, the current records stay as they were, because Load, which
        /// clears them, runs only after parsing succeeds.
        /// </summary>
        public bool LoadFromXmlFile(string filename, string tablename = null)
        {
            XmlDocument xml = null;

            try
            {
                xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(filename);
            }
            catch (System.IO.FileNotFoundException fe)
            {
                Console.WriteLine(fe.Message);
                return false;
            }
            catch (Exception)
            {
                return false;
            }
            return Load(xml, tablename);
        }

        /// <summary>
        /// m_strXmlData is assigned before parsing, so it holds the input text even when parsing
        /// fails.
        /// </summary>
        public bool LoadFromXml(string xmlData, string tablename = null)
        {
            m_strXmlData = xmlData;
            XmlDocument xml = null;

            try
            {
                xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.LoadXml(xmlData);
            }
            catch (Exception)
            {
                return false;
            }

            return Load(xml, tablename);
        }

        /// <summary>
        /// Matches are appended to the caller's list, which must not be null, and the count covers
        /// only this call. A record that lacks the field never matches, even when fieldvalue is
        /// empty.
        /// </summary>
        public int SelectRecords(string fieldname, string fieldvalue, ref CXmlRecordList recordlist)
        {
            int nSelected = 0;

            foreach (var record in m_RecordList)
            {
                var field = record.GetFieldByName(fieldname);
                if (field != null && field.Value == fieldvalue)
                {
                    recordlist.Add(record);
                    ++nSelected;
                }
            }
            return nSelected;
        }

        /// <summary>
        /// Unlike GetRecordByFieldValue, a record without the field is skipped rather than treated
        /// as having an empty value.
        /// </summary>
        public CXmlRecord SelectSingleRecord(string fieldname, string fieldvalue)
        {
            foreach (var record in m_RecordList)
            {
                var field = record.GetFieldByName(fieldname);
                if (field != null && field.Value == fieldvalue)
                {
                    return record;
                }
            }
            return null;
        }

        public int DeleteRecords(string fieldname, string fieldvalue)
        {
            int nDeleted = 0;

            // Walking backwards keeps RemoveAt from shifting unvisited records. With matches at 0
            // and 1, a forward loop would remove index 0, move the second match down to 0, and
            // then step past it.
            for (var i = m_RecordList.Count - 1; i >= 0; --i )
            {
                var record = m_RecordList[i];
                var field = record.GetFieldByName(fieldname);
                if (field != null && field.Value == fieldvalue)
                {
                    m_RecordList.RemoveAt(i);
                    ++nDeleted;
                }
            }
            return nDeleted;
        }

        /// <summary>
        /// Builds a fresh document with a recordset element carrying the table name and one record
        /// element per record, each field becoming a field element with name, value and numeric
        /// type attributes. A non-null tablename also renames the table for later calls. The stored
        /// markup has no XML declaration and no XMLDatabase root.
        /// </summary>
        private bool MakeXml(string tablename = null)
        {
            XmlDocument xml = new XmlDocument();

            try
            {
                var rootNode = xml.CreateElement(DEF_TABLE);
                if (tablename != null) m_strTablename = tablename;
                XmlAttribute attribute = xml.CreateAttribute("name");
                attribute.Value = m_strTablename;
                rootNode.Attributes.Append(attribute);
                xml.AppendChild(rootNode);

                foreach (var record in m_RecordList)
                {
                    var recordNode = xml.CreateElement(DEF_RECORD);
                    rootNode.AppendChild(recordNode);

                    foreach (var field in record.GetFieldList())
                    {
                        Console.WriteLine("field name={0} value={1} type={2}", field.Name, field.Value, field.DataType);
                        var fieldNode = xml.CreateElement(DEF_FIELD);

                        attribute = xml.CreateAttribute("name");
                        attribute.Value = field.Name;
                        fieldNode.Attributes.Append(attribute);

                        attribute = xml.CreateAttribute("value");
                        attribute.Value = field.Value;
                        fieldNode.Attributes.Append(attribute);

                        attribute = xml.CreateAttribute("type");
                        // Stored as a number, so a field typed FT_DOUBLE is written as 6.
                        attribute.Value = Convert.ToInt32(field.DataType).ToString();
                        fieldNode.Attributes.Append(attribute);

                        recordNode.AppendChild(fieldNode);
                    }
                    Console.WriteLine("");
                }
                // m_strXmlData changes only when the whole build succeeds.
                m_strXmlData = xml.InnerXml;
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null if building fails; otherwise returns the recordset markup, which can be
        /// joined with other tables' output and passed to CXmlDatabase.SaveToXmlFile.
        /// </summary>
        public string GetXml(string tablename = null)
        {
            if (MakeXml(tablename))
            {
                return m_strXmlData;
            }
            return null;
        }

        /// <summary>
        /// Uses the stored table name and wraps the recordset in the XMLDatabase root, giving the
        /// layout Load expects, so LoadFromXmlFile can read the file back; an existing file is
        /// overwritten.
        /// </summary>
        public bool SaveToXmlFile(string filename)
        {
            if (!MakeXml()) return false;

            XmlDocument xmldoc = new XmlDocument();
            try
            {
                xmldoc.LoadXml(DEF_XMLTEMPLATE);
                xmldoc.DocumentElement.InnerXml = m_strXmlData;
                xmldoc.Save(filename);
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        public string GetName() { return m_strTablename; }

        /// <summary>
        /// The table-level GetFieldValue, GetFieldValueInt, GetFieldValueDouble and SetFieldValue
        /// act only on this record at index 0.
        /// </summary>
        public CXmlRecord GetFirstRecord()
        {
            if (m_RecordList.Count <= 0) return null;
            return m_RecordList[0];
        }

        /// <summary>
        /// Returns null for an empty table but an empty string for a missing field, so the two
        /// cases can be told apart.
        /// </summary>
        public string GetFieldValue(string fieldname)
        {
            CXmlRecord record = GetFirstRecord();
            if (record == null) return null;
            return record.GetFieldValue(fieldname);
        }

        public int GetFieldValueInt(string fieldname)
        {
            CXmlRecord record = GetFirstRecord();
            if (record == null) return 0;
            return record.GetFieldValueInt(fieldname);
        }

        public double GetFieldValueDouble(string fieldname)
        {
            CXmlRecord record = GetFirstRecord();
            if (record == null) return 0.0;
            return record.GetFieldValueDouble(fieldname);
        }

        /// <summary>
        /// Each record's fields are cleared before the list itself, so records obtained earlier
        /// through GetRecordList or a lookup become empty as well.
        /// </summary>
        public void Clear()
        {
            for (int i = 0; i < m_RecordList.Count; ++i )
            {
                m_RecordList[i].Clear();
            }
            m_RecordList.Clear();
        }

        /// <summary>
        /// Compares through CXmlRecord.GetFieldValue, which returns an empty string for a missing
        /// field, so searching for "" also matches a record that lacks the field.
        /// </summary>
        public CXmlRecord GetRecordByFieldValue(string fieldname, string fieldvalue)
        {
            for (int i = 0; i < m_RecordList.Count; ++i)
            {
                if (m_RecordList[i].GetFieldValue(fieldname) == fieldvalue)
                {
                    return m_RecordList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The same empty-string rule applies to both compared fields.
        /// </summary>
        public CXmlRecord GetRecordByFieldValues(string fieldname, string fieldvalue, string fieldname2 = null, string fieldvalue2 = null)
        {
            for (int i = 0; i < m_RecordList.Count; ++i)
            {
                // When fieldname2 is omitted it is null, and only the first field is compared.
                if (m_RecordList[i].GetFieldValue(fieldname) == fieldvalue && 
                    (fieldname2 == null || m_RecordList[i].GetFieldValue(fieldname2) == fieldvalue2))
                {
                    return m_RecordList[i];
                }
            }
            return null;
        }

        /// <summary>
        /// Changes only an existing field of the first record; returns false for an empty table or
        /// a missing field.
        /// </summary>
        public bool SetFieldValue(string fieldname, string fieldvalue)
        {
            CXmlRecord record = GetFirstRecord();
            if (record == null) return false;
            return record.SetFieldValue(fieldname, fieldvalue);
        }

        /// <summary>
        /// Matches by reference, not by field values, so only that very object is removed, and only
        /// its first occurrence.
        /// </summary>
        public bool DeleteRecord(CXmlRecord record)
        {
            for (int i = 0; i < m_RecordList.Count; ++i)
            {
                if (m_RecordList[i] == record)
                {
                    m_RecordList.RemoveAt(i);
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region private functions
        /// <summary>
        /// Clears the current records, then picks the first /XMLDatabase/recordset when tablename
        /// is null, or the first one whose name attribute equals tablename. A missing table is not
        /// an error: the result is true, with an empty list and the previous table name. Each child
        /// of the table becomes a record and each grandchild a field built from its name, value and
        /// type attributes; a missing attribute or an unparsable type throws, and false is
        /// returned.
        /// </summary>
        private bool Load(XmlDocument xml, string tablename)
        {
            m_RecordList.Clear();
            try
            {
                XmlNode tableNode = null;

                if (tablename == null)
                {
                    tableNode = xml.SelectSingleNode("/" + DEF_ROOT + "/" + DEF_TABLE);
                }
                else
                {
                    XmlNodeList nodes = xml.SelectNodes("/" + DEF_ROOT + "/" + DEF_TABLE);
                    if (nodes != null)
                    {
                        for (int i = 0; i < nodes.Count; ++i)
                        {
                            // A recordset without a name attribute leaves the indexer null and
                            // throws, which ends the load with false.
                            if (nodes[i].Attributes["name"].InnerText == tablename)
                            {
                                tableNode = nodes[i];
                                break;
                            }
                        }
                    }

                }
                if (tableNode == null) return true; // no name-table

                m_strTablename = tableNode.Attributes["name"].InnerText;

                // Children are read by position without checking element names, so any child
                // element becomes a record.
                foreach (XmlNode recordNode in tableNode.ChildNodes)
                {
                    CXmlRecord record = new CXmlRecord();

                    foreach (XmlNode fieldNode in recordNode.ChildNodes)
                    {
                        record.AddField(fieldNode.Attributes["name"].InnerText, fieldNode.Attributes["value"].InnerText,
                            fieldNode.Attributes["type"].InnerText);
                    }

                    this.AddRecord(record);
                }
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
