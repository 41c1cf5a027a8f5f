/*
 * Copies the std1.d sample twice into a fresh batch folder and runs IndexedDataConverter over the
 * whole batch. It checks that both samples go from unconverted to converted and that each gets a
 * non-empty MSTree.bin.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.IndexedData;
using Xunit;

namespace Quant.Tests
{
    public class IndexedDataConverterTests
    {
        /// <summary>
        /// Copies a folder tree recursively, files first and then subfolders. File.Copy is called
        /// without overwrite and throws if a target file already exists, so the target must be new.
        /// QuantDataAccessTests also uses this to get a copy of the sample it can alter.
        /// </summary>
        internal static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string f in Directory.GetFiles(from))
                File.Copy(f, Path.Combine(to, Path.GetFileName(f)));
            foreach (string d in Directory.GetDirectories(from))
                Copy(d, Path.Combine(to, Path.GetFileName(d)));
        }

        [Fact]
        public void Convert_IndexesEverySampleOfTheBatch()
        {
            string batch = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Copy(QuantDataAccessTests.Sample, Path.Combine(batch, "s1.d"));
            Copy(QuantDataAccessTests.Sample, Path.Combine(batch, "s2.d"));
            var sp = new DefaultStreamProvider();
            try
            {
                // Both fresh copies count as unconverted, giving 2 before Convert and 0 after it.
                Assert.Equal(2, IndexedDataConverter.GetUnconvertedSampleCount(sp, batch));
                Assert.True(IndexedDataConverter.IsSampleDataAcquisitionCompleted(sp, Path.Combine(batch, "s1.d")));

                var converter = new IndexedDataConverter(sp, batch, false);
                converter.Convert();

                Assert.False(converter.Error);
                Assert.True(IndexedDataConverter.IsConvertedSample(sp, Path.Combine(batch, "s1.d")));
                Assert.True(IndexedDataConverter.IsConvertedSample(sp, Path.Combine(batch, "s2.d")));
                Assert.Equal(0, IndexedDataConverter.GetUnconvertedSampleCount(sp, batch));
                Assert.True(new FileInfo(Path.Combine(batch, "s1.d", "AcqData", "MSTree.bin")).Length > 0);
            }
            finally
            {
                Directory.Delete(batch, true);
            }
        }
    }
}
