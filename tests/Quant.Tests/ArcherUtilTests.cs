/*
 * Runs the ArcherUtil probes over the std1.d sample shared with QuantDataAccessTests. It checks
 * the instrument type and name, LC chromatography, TOF data, centroid but no profile data, a
 * completed acquisition and one time segment.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.Tests
{
    public class ArcherUtilTests
    {
        [Fact]
        public void Probes_OfADataFileWrittenByTheWriter()
        {
            var sp = new DefaultStreamProvider();
            string d = QuantDataAccessTests.Sample;
            Assert.Equal("QTOF", ArcherUtil.ReadInstrumentType(sp, d));
            Assert.Equal("QTOF1", ArcherUtil.ReadInstrumentName(sp, d));
            Assert.Equal(ChromatographyType.LC, ArcherUtil.GetChromatographyType(sp, d));
            Assert.True(ArcherUtil.IsTofData(sp, d));
            Assert.True(ArcherUtil.IsCentroidDataPresent(sp, d));
            Assert.False(ArcherUtil.IsProfileDataPresent(sp, d));
            Assert.True(ArcherUtil.IsSampleDataAcquisitionCompleted(sp, d));
            Assert.Equal(1, ArcherUtil.ReadTimeSegments(sp, d).Count);
        }
    }
}
