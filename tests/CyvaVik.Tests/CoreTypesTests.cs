/*
 * Checks numeric helpers on signal data: point-wise addition, spline resampling, range extraction,
 * overlap equalization, correlation, tolerant comparison, time shifting of extraction ranges, and
 * cloning and comparing object-model types.
 */
using System.Collections.Generic;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities;
using Xunit;

namespace CyvaVik.Tests
{
	public class CoreTypesTests
	{
		[Fact]
		public void DataOperations_AddAndSplineSignals()
		{
			// Both inputs start at 0 with step 1, so values add point by point: 1+10, 2+20, 3+30.
			var sum = DataOperations.Add(new EquidistantData(new[] { 1.0, 2.0, 3.0 }, 0, 1), new EquidistantData(new[] { 10.0, 20.0, 30.0 }, 0, 1));
			Assert.Equal(new[] { 11.0, 22.0, 33.0 }, sum.YValues);

			var line = new Data(new[] { 0.0, 1.0, 2.0, 3.0 }, new[] { 0.0, 2.0, 4.0, 6.0 });
			// The line y = 2x over x from 0 to 3, resampled to seven points, keeps its end values
			// 0 and 6 to six decimals.
			var splined = DataOperations.Spline(line, 7);
			Assert.Equal(7, splined.YValues.Length);
			Assert.Equal(0.0, splined.YValues[0], 6);
			Assert.Equal(6.0, splined.YValues[6], 6);
		}

		[Fact]
		public void DataOperations_ExtractFromFirstPoint_EqualizeWithoutOverlap()
		{
			var data = new Data(new[] { 0.0, 1.0, 2.5, 4.0 }, new[] { 5.0, 6.0, 7.0, 8.0 });
			// Both ends are included: x values 0, 1 and 2.5 give 5, 6 and 7.
			Assert.Equal(new[] { 5.0, 6.0, 7.0 }, DataOperations.Extract(data, 0.0, 2.5).YValues);
			var later = new Data(new[] { 10.0, 11.0, 12.0 }, new[] { 1.0, 1.0, 1.0 });
			// x from 0 to 4 and x from 10 to 12 share no range, so overlap equalization returns
			// null.
			Assert.Null(DataOperations.Equalize(data, later, EqualizeMode.Overlap));
		}

		[Fact]
		public void FloatingPointOperations_RegressionAndCorrelationOfALine()
		{
			var x = new[] { 1.0, 2.0, 3.0, 4.0 };
			var y = new[] { 3.0, 5.0, 7.0, 9.0 };
			Assert.Equal(1.0, FloatingPointOperations.PearsonCorrelation(x, y), 9);
			// 0.1 + 0.2 is not exactly 0.3 in binary floating point, but within 1e-9 absolute the
			// two compare equal.
			Assert.True(FloatingPointOperations.AreNumbersEqual(0.1 + 0.2, 0.3, NumericComparison.AbsolutePrecision, 1e-9));
		}

		[Fact]
		public void SpectrumExtractionParameters_SecondShiftAndRestore_GivesTheOriginalRanges()
		{
			var parameters = new SpectrumExtractionParameters(TimeUnit.Minutes, 2.0) { ForegroundTimeRanges = new List<TimeRange> { new TimeRange(1.0, 3.0) } };

			// A zero delta is expected to restore the values, so after shift, restore, shift,
			// restore the range starts at 1.0 and MinExtractionTime is 2.0 again.
			foreach (var delta in new[] { 0.5, 0, 0.5, 0 })
				parameters.ShiftTimeValues(delta);

			Assert.Equal(1.0, parameters.ForegroundTimeRanges[0].BeginTime);
			Assert.Equal(2.0, parameters.MinExtractionTime);
		}

		[Fact]
		public void ObjectRoot_CloneComparesEqual_ChangeIsReported()
		{
			var original = new MethodConfigurationType { Id = "a", Ver = 1 };
			var copy = (MethodConfigurationType)original.Clone();
			Assert.True(original.Compare(copy, false));

			copy.Ver = 2;
			string differences;
			// The out overload of Compare names the differing member.
			Assert.False(original.Compare(copy, false, out differences));
			Assert.Contains("Ver", differences);
			// 1.5 minutes converts to 90 seconds.
			Assert.Equal(90, TimeConverter.ConvertValue(1.5, TimeUnit.Minutes, TimeUnit.Seconds), 9);
		}
	}
}
