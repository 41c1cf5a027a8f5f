/*
 * Round-trips the hash component. It writes checksum.xml into a data folder, verifies it, then
 * changes one byte of a hashed file and expects verification to fail. For a single XML file the
 * checksum is embedded in the file, and a folder type is refused for it.
 */
using System.IO;
using Agilent.MSAcquisition.HashSignature;
using Xunit;

namespace AcqWriters.Tests
{
    public class HashSignatureTests
    {
        [Theory]
        [InlineData("run.D", "AcqData")]
        [InlineData("meth.M", "")]
        public void GenerateThenVerify_FolderPasses_TamperedFileFails(string name, string hashedFolder)
        {
            using (var t = new TempDir())
            {
                string d = t.DataFile(name);
                File.WriteAllText(Path.Combine(d, hashedFolder, "b.bin"), "bbb");
                File.WriteAllText(Path.Combine(d, "AcqData", "a.xml"), "<a/>");
                IHashComponent h = new CHashComponent();
                h.GenerateHash(d, null);
                Assert.True(File.Exists(Path.Combine(d, "checksum.xml")));
                Assert.True(h.VerifyHash(d, null));
                // bbb becomes bbc: the length stays the same and one byte differs, so only the
                // content hash can catch it.
                File.WriteAllText(Path.Combine(d, hashedFolder, "b.bin"), "bbc");
                Assert.False(h.VerifyHash(d, null));
            }
        }

        [Fact]
        public void XmlFile_ChecksumEmbedded_ChangeFails_FolderTypeRefused()
        {
            using (var t = new TempDir())
            {
                string f = Path.Combine(t.Path, "x.xml");
                File.WriteAllText(f, "<Root><V>1</V></Root>");
                IHashComponent h = new CHashComponent();
                h.GenerateHashForFile(ENUM_HASH_DATA_TYPE.XML_FILE, f);
                Assert.True(h.VerifyHashForFile(ENUM_HASH_DATA_TYPE.XML_FILE, f));
                File.WriteAllText(f, File.ReadAllText(f).Replace("<V>1</V>", "<V>2</V>"));
                Assert.False(h.VerifyHashForFile(ENUM_HASH_DATA_TYPE.XML_FILE, f));
                Assert.ThrowsAny<System.ArgumentException>(() => h.GenerateHashForFile(ENUM_HASH_DATA_TYPE.ACQ_DATA, f));
            }
        }
    }
}
