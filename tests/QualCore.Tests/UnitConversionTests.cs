/*
 * Tests RangeCollection.ConvertUnits against mocked unit settings and a mocked converter, the
 * refusal of a range that has no unit, and the display texts that BaseUtilities.GetEnumString
 * returns for enum values. The mocked converter changes the start and end of whatever range it is
 * given, so the values only change if the collection passes its own ranges to Interpolate.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;
using Moq;
using Xunit;

namespace QualCore.Tests
{
    /// <summary>Unit conversion of a range collection to the units the settings choose, with the precision that follows.</summary>
    public class UnitConversionTests
    {
        [Fact]
        public void RangeCollection_ConvertsRangesToTheChosenUnit_AndTakesItsPrecision()
        {
            var ranges = new RangeCollection { DataValueType = DataValueType.Second, DataUnit = DataUnit.Minute };
            ranges.Add(new MinMaxRange(1.5, 2.5) { DataValueType = DataValueType.Second, DataUnit = DataUnit.Minute });
            var units = new Mock<IPSetUnits>();
            units.Setup(u => u.GetUnits(DataValueType.Second)).Returns(DataUnit.Second);
            var converter = new Mock<IUnitsConverter>();
            // The callback converts minutes to seconds in place: 1.5 × 60 = 90 and 2.5 × 60 = 150,
            // the values asserted below.
            converter.Setup(c => c.Interpolate(DataUnit.Minute, DataUnit.Second, It.IsAny<IRange>()))
                .Callback((DataUnit from, DataUnit to, IRange r) => { r.Start *= 60; r.End *= 60; });

            // Returns true because the collection's minute unit differs from the second unit that
            // the settings pick for DataValueType.Second.
            Assert.True(ranges.ConvertUnits(units.Object, converter.Object));

            Assert.Equal(90.0, ranges[0].Start);
            Assert.Equal(150.0, ranges[0].End);
            Assert.Equal(DataUnit.Second, ranges[0].DataUnit);
            Assert.Equal(DataUnit.Second, ranges.DataUnit);
            Assert.Equal(1, ranges[0].PrecisionDigits);
            // Already in the chosen unit: nothing changes.
            Assert.False(ranges.ConvertUnits(units.Object, converter.Object));
        }

        [Fact]
        public void RangeWithoutUnit_IsRefused()
        {
            var ranges = new RangeCollection();
            // Only the value type is set and DataUnit is left at its default. ConvertUnits rejects
            // this with an ArgumentException, and the test pins its message exactly.
            ranges.Add(new MinMaxRange(1.0, 2.0) { DataValueType = DataValueType.Second });

            var ex = Assert.Throws<ArgumentException>(() => ranges.ConvertUnits(new Mock<IPSetUnits>().Object, new Mock<IUnitsConverter>().Object));
            Assert.Equal("Data Unit Is Unspecified", ex.Message);
        }

        [Fact]
        public void EnumDisplayTexts_ComeFromTheQualResources()
        {
            Assert.Equal("Accepted Manual", BaseUtilities.GetEnumString(CpdStatus.AcceptedManual, true));
            Assert.Equal("Positive", BaseUtilities.GetEnumString(IonPolarity.Positive, true));
        }
    }
}
