/*
 * Checks, through a mocked chromatogram peak, that a report peak entity reads each value from the
 * peak only when the peak's HasValue is true for that attribute. It also checks that entities are
 * numbered in creation order and that a clone keeps the entity's number and values.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.RptBld;
using Moq;
using Xunit;

namespace QualCore.Tests
{
    /// <summary>The report value model: peak entities give a value only where the peak holds one.</summary>
    public class ReportEntityTests
    {
        [Fact]
        public void PeakEntity_ReportsValuesThePeakHolds_AndNullOrMinusOneOtherwise()
        {
            // Loose mock: HasValue is true for CenterX and ID and false for Height, so Height must
            // come back null even though the mock would give 0 for an unset getter.
            var peak = new Mock<IChromPeak>();
            peak.Setup(p => p.HasValue(ResultAttribute.CenterX)).Returns(true);
            peak.Setup(p => p.HasValue(ResultAttribute.Height)).Returns(false);
            peak.Setup(p => p.HasValue(ResultAttribute.ID)).Returns(true);
            peak.SetupGet(p => p.CenterX).Returns(4.25);
            peak.SetupGet(p => p.ID).Returns(7);
            IRptEntityChromPeak entity = new RptEntityChromPeak();
            // Created after entity, so its EntityID must be larger; with no peak assigned it gives
            // null for CenterX and -1 for PeakID.
            IRptEntityChromPeak empty = new RptEntityChromPeak();

            entity.Peak = peak.Object;

            Assert.Equal(4.25, entity.CenterX);
            Assert.Null(entity.Height);
            Assert.Equal(7, entity.PeakID);
            Assert.Null(empty.CenterX);
            Assert.Equal(-1, empty.PeakID);
            Assert.True(empty.EntityID > entity.EntityID);
            IRptEntity copy = entity.Clone();
            Assert.Equal(entity.EntityID, copy.EntityID);
            Assert.Equal(4.25, ((IRptEntityPeak)copy).CenterX);
        }
    }
}
