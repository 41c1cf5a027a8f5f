/*
 * Round-trips an audit trail through memory. SavedTrail records one entry and returns the saved
 * bytes. One test reads those bytes back and checks the hash. The other test alters one word of
 * the saved text and shows that both opening with migration and checking the hash reject the
 * change.
 */
using System.IO;
using System.Text;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.AuditTrailService;
using Xunit;

namespace QuantData.Tests
{
    public class AuditTrailTests
    {
        private static byte[] SavedTrail()
        {
            var stream = new MemoryStream();
            IAuditTrailFile at = AuditTrailService.New(stream);
            at.SetCommonInfo("analyst", "An Analyst", "host1", 0, null, "Quant", "1.0", "QTOF", "Instrument1");
            at.AddEntry("Batch1.batch.bin", "1", "1.0", "SaveBatch", "Saved the batch", "Routine save", null);
            at.SaveTo(stream);
            return stream.ToArray();
        }

        [Fact]
        public void RecordedEntryIsSavedHashedAndReadBack()
        {
            IAuditTrailFile at = AuditTrailService.Open(new MemoryStream(SavedTrail()));
            Assert.False(string.IsNullOrEmpty(at.CheckHashCode()));
            IAuditTrailEntry[] entries = at.GetView().GetEntries();
            Assert.Single(entries);
            Assert.Equal("SaveBatch", entries[0].CommandName);
            Assert.Equal("analyst", entries[0].UserName);
        }

        [Fact]
        public void ChangedEntryFailsTheHashCheck()
        {
            // The saved bytes are read as UTF-8 text. The Contains check confirms that the reason
            // string appears literally; otherwise the Replace below could change nothing and the
            // tamper test would prove nothing.
            string xml = Encoding.UTF8.GetString(SavedTrail());
            Assert.Contains("Routine save", xml);
            byte[] tampered = Encoding.UTF8.GetBytes(xml.Replace("Routine save", "Routine safe"));
            Assert.Throws<AuditTrailException>(() => AuditTrailService.OpenMigrate(new MemoryStream(tampered), true, null));
            IAuditTrailFile at = AuditTrailService.Open(new MemoryStream(tampered));
            Assert.Throws<AuditTrailException>(() => at.CheckHashCode());
        }
    }
}
