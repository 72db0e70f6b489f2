/*
 * Round-trips a one-record table through CXmlDatabase's encrypted file. It saves with one key,
 * reloads with the same key to check both values, then expects a different key to fail and leave
 * the output empty.
 */
using System.IO;
using LibXmlDatabase;
using Xunit;

namespace SuiteTests
{
    public class XmlDatabaseTests
    {
        [Fact]
        public void EncryptedDatabaseReadsBackOnlyWithItsKey()
        {
            string file = Path.GetTempFileName();
            CXmlTable table = new CXmlTable();
            CXmlRecord record = new CXmlRecord();
            record.AddField("port", "7001", ENUM_FIELDTYPE.INTEGER);
            record.AddField("name", "server", ENUM_FIELDTYPE.STRING);
            table.AddRecord(record);

            CXmlDatabase database = new CXmlDatabase();
            // The "setting" root name given here must match the one LoadFromXml reads back.
            Assert.True(database.SaveToEncryptFile("<CONFIG_PASSWORD>", table.GetXml("setting"), file));

            string xmldata = null;
            Assert.True(database.LoadFromEncryptFile("<CONFIG_PASSWORD>", file, ref xmldata));
            CXmlTable read = new CXmlTable();
            Assert.True(read.LoadFromXml(xmldata, "setting"));
            // The port is stored as the text "7001" with INTEGER type and read back as the number
            // 7001.
            Assert.Equal(7001, read.GetFieldValueInt("port"));
            Assert.Equal("server", read.GetFieldValue("name"));

            // A wrong key returns false and resets xmldata to an empty string, so the earlier
            // plaintext is not left in it.
            Assert.False(database.LoadFromEncryptFile("<ENCRYPTION_KEY>", file, ref xmldata));
            Assert.Equal("", xmldata);
            File.Delete(file);
        }
    }
}
