using System;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.CommandModel;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;
using Xunit;

namespace QuantApp.Tests
{
    public class BatchJobTests : IDisposable
    {
        private readonly string m_dir = Path.Combine(Path.GetTempPath(), "quantapp-" + Guid.NewGuid().ToString("N"));
        private readonly LocalFilesCompliance m_compliance = new LocalFilesCompliance();

        public BatchJobTests()
        {
            Directory.CreateDirectory(m_dir);
        }

        public void Dispose()
        {
            try { Directory.Delete(m_dir, true); } catch (IOException) { }
        }

        private AppCommandContext NewContext()
        {
            return new AppCommandContext(m_compliance.Compliance);
        }

        private static short AddSample(AppCommandContext ctx, short batchId, string name)
        {
            return (short)ctx.Invoke(new CmdAddSample(ctx, batchId, new[] {
                new NameValue("SampleName", name), new NameValue("DataFileName", name + ".d"), new NameValue("SampleType", "Sample") }));
        }

        private short NewBatchWithTwoSamples(AppCommandContext ctx, string file)
        {
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, file, "1.0", false);
            AddSample(ctx, batchId, "std1");
            AddSample(ctx, batchId, "std2");
            ctx.BatchDataSet.SaveBatchTable(batchId, null, "1.0");
            ctx.BatchDataSet.CloseBatchTable(batchId);
            return batchId;
        }

        [Fact]
        public void NewBatchSavedClosedAndOpenedKeepsItsSamples()
        {
            var ctx = NewContext();
            NewBatchWithTwoSamples(ctx, "b.batch.bin");
            Assert.True(File.Exists(Path.Combine(m_dir, "b.batch.bin")));

            short batchId = ctx.BatchDataSet.OpenBatchTable(m_dir, "b.batch.bin", false, null, "1.0");
            var names = ctx.BatchDataSet.Batch.Where(r => r.BatchID == batchId).Select(r => r.SampleName).OrderBy(n => n).ToArray();
            Assert.Equal(new[] { "std1", "std2" }, names);
        }

        [Fact]
        public void ChangedBatchFileIsRefusedByTheHashCheck()
        {
            var ctx = NewContext();
            NewBatchWithTwoSamples(ctx, "b.batch.bin");
            string path = Path.Combine(m_dir, "b.batch.bin");
            byte[] bytes = File.ReadAllBytes(path);
            bytes[bytes.Length - 3] ^= 0x5a;
            File.WriteAllBytes(path, bytes);

            var ex = Assert.ThrowsAny<Exception>(() => ctx.BatchDataSet.OpenBatchTable(m_dir, "b.batch.bin", false, null, "1.0", true));
            Assert.Contains("hash code does not match", ex.ToString());
        }

        [Fact]
        public void AddSampleIsUndoneAndRedoneAndUndoPastTheStartFails()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "u.batch.bin", "1.0", false);
            short sampleId = AddSample(ctx, batchId, "std1");
            Assert.NotNull(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId));

            ctx.Undo();
            Assert.Null(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId));
            ctx.Redo();
            Assert.NotNull(ctx.BatchDataSet.Batch.FindByBatchIDSampleID(batchId, sampleId));

            ctx.Undo();
            Assert.False(ctx.CanUndo);
            Assert.Throws<InvalidOperationException>(() => ctx.Undo());
        }

        [Fact]
        public void RefusedCommandChangesNothing()
        {
            var ctx = NewContext();
            short batchId = ctx.BatchDataSet.NewBatchTable(m_dir, "r.batch.bin", "1.0", false);
            m_compliance.Refused.Add("CmdAddSample");

            Assert.Throws<CommandPermissionException>(() => AddSample(ctx, batchId, "std1"));
            Assert.Empty(ctx.BatchDataSet.Batch.Where(r => r.BatchID == batchId));
            Assert.False(ctx.CanUndo);
        }
    }
}
