using System;
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;
using Mathematics;
using Xunit;

namespace MsUtils.Tests
{
	public class ScoringTests
	{
		private static SpectralPeak[] GlucoseMH()
		{
			return MSCalculator.CalculateIsotopePattern("C6H12O6", new IonSpeciesDetails(1, 1, -1, "", true), null).Peaks;
		}

		private static IMsXyData Calculated(SpectralPeak[] pattern)
		{
			return new MsXyData(pattern.Select(p => p.CentroidMZ).ToArray(), pattern.Select(p => p.Height * 10000f).ToArray(), false, XSamplingType.YValue, null);
		}

		[Fact]
		public void AccurateMassMatchOfAnObservedCluster()
		{
			SpectralPeak[] pattern = GlucoseMH();
			// the same cluster 2 ppm high with +-5 % abundance errors, and an unrelated peak
			double[] mz = pattern.Take(3).Select(p => p.CentroidMZ * (1 + 2e-6)).Concat(new[] { 190.1 }).ToArray();
			float[] ab = { 50000f, 50000f * pattern[1].Height * 1.05f, 50000f * pattern[2].Height * 0.95f, 20000f };
			IMsXyData observed = new MsXyData(mz, ab, false, XSamplingType.YValue, null);

			AmrtScoreCalculator calculator = new AmrtScoreCalculator();
			IAmrtMatch match = calculator.CalculateAmMatchScores(observed, Calculated(pattern), "C6H13O6", "H", "", 1,
				new IonGroupingParameters(), new ExpectedDeviationParameters(), new ScoreWeightingParameters());

			Assert.Equal(3, match.Count);
			Assert.Equal(2.0, match.MassDiffFromCalcPpm, 1);
			Assert.InRange(match.OverallScore, 95, 100);

			// an empty observed spectrum is refused; an empty observed cluster gives no match
			IMsXyData empty = new MsXyData(new double[0], new float[0], false, XSamplingType.YValue, null);
			Assert.Throws<ArgumentException>(() => calculator.CalculateAmMatchScores(empty, Calculated(pattern), "C6H13O6", "H", "", 1,
				new IonGroupingParameters(), new ExpectedDeviationParameters(), new ScoreWeightingParameters()));
			Assert.Null(calculator.CalculateAmMatchScores(new LwMsPeakList(), Calculated(pattern), "H", "", 1,
				new IonGroupingParameters(), new ExpectedDeviationParameters(), new ScoreWeightingParameters()));
		}

		[Fact]
		public void RetentionTimeScoreFallsOffWithDeviation()
		{
			AmrtScoreCalculator calculator = new AmrtScoreCalculator();
			Assert.Equal(100, calculator.CalculateRtMatchScore(5.0, 5.0, 0.1), 6);
			Assert.InRange(calculator.CalculateRtMatchScore(5.05, 5.0, 0.1), 70, 85);
			Assert.True(calculator.CalculateRtMatchScore(6.0, 5.0, 0.1) < 1e-6);
		}

		[Fact]
		public void BestClusterInAProfileSpectrum()
		{
			SpectralPeak[] pattern = GlucoseMH();
			List<double> x = new List<double>();
			List<float> y = new List<float>();
			for (double m = 180.5; m < 184.5; m += 0.002)
			{
				x.Add(m);
				y.Add((float)pattern.Sum(p => 1e5 * p.Height * Math.Exp(-Math.Pow((m - p.CentroidMZ) / 0.004, 2))));
			}
			IMsXyData profile = new MsXyData(x.ToArray(), y.ToArray(), true, XSamplingType.YValue, null);
			int keyPeak;
			ILwMsPeakList best = new AmrtScoreCalculator().BestClusterMatchingAPattern(profile, Calculated(pattern),
				new ExpectedDeviationParameters(), new ScoreWeightingParameters(), new MsPeakExtractParameters(), false, out keyPeak);

			Assert.Equal(0, keyPeak);
			Assert.True(best.Count >= 3);
			Assert.Equal(pattern[0].CentroidMZ, best[0].CenterX, 3);
			Assert.Equal(1, best[0].Z);
		}

		[Fact]
		public void ChargeStatesAreAssignedAndClustersDeisotoped()
		{
			LwMsPeakList peaks = new LwMsPeakList();
			foreach (double mz in new[] { 702.0067, 500.0, 500.50168, 501.00335, 700.0, 701.00335, 650.0 })
			{
				peaks.Add(new LwMsPeak { CenterX = mz, Height = 100, XIsMz = true });
			}
			LwIsotopeGrouper grouper = new LwIsotopeGrouper();
			ILwMsPeakList result = grouper.AssignChargeStates(peaks, 1, 3, true);

			Assert.Equal(new[] { 500.0, 650.0, 700.0 }, result.Select(p => p.CenterX).ToArray());
			Assert.Equal(2, result[0].Z);
			Assert.Equal(300, result[0].Height);
			Assert.False(result[1].HasValue(LwPeakAttribute.PeakChargeState));
			Assert.Equal(1, result[2].Z);
			Assert.Equal(7, peaks.Count);

			Assert.Empty(grouper.AssignChargeStates(new LwMsPeakList(), 1, 3, true));
		}

		[Fact]
		public void IonSpeciesThatNeedMissingAtomsAreIncompatible()
		{
			// [M-3H]3- cannot be formed from H2O
			Assert.False(MSCalculator.IonSpeciesIsCompatible("H2O", new IonSpeciesDetails(1, -3, 3, "", true)));
			Assert.True(MSCalculator.IonSpeciesIsCompatible("C6H12O6", new IonSpeciesDetails(1, -1, 1, "", true)));
			// [M+2H]2+ of glucose: (180.0633881 + 2 * 1.0072765) / 2 = 91.0389705
			Assert.Equal(91.0389705, MSCalculator.CalculateMonoisotopicMZ("C6H12O6", new IonSpeciesDetails(1, 2, -2, "", true)), 5);
		}

		[Fact]
		public void TimeOfFlightOfMassZeroIsFound()
		{
			// m/z = 1.15e-7 * (t - 34)^2 - 0.0258: m/z 0 lies near t = 507 ns
			BasicTypes.TOFCalib calib = new BasicTypes.TOFCalib(new[] { 1.15187875840435E-07 * 34.0846135672576 * 34.0846135672576 - 0.0258176391831681,
				-2 * 1.15187875840435E-07 * 34.0846135672576, 1.15187875840435E-07, -2.78327022110264E-17 }, 10000, 120000);
			var time = System.Threading.Tasks.Task.Run(() => calib.GetTime(0.0));
			Assert.True(time.Wait(10000), "GetTime(0) does not end");
			Assert.InRange(time.Result, 507.0, 508.0);
		}

		[Fact]
		public void PolynomialFitWithoutConstantTerm()
		{
			// y = 2x + 0.5x^3 fitted with degrees 1 to 3
			RegressionPolynomial fit = new RegressionPolynomial(1, 3);
			for (int x = 1; x <= 6; x++)
			{
				fit.AddObservation(x, 2 * x + 0.5 * x * x * x);
			}
			fit.Fit(0.0);
			Assert.Equal(8.0, fit.Y(2.0), 6);
		}

		[Fact]
		public void BandPassWithAShortestPeriodBelowTwoSamples()
		{
			FFTSpectrum spectrum = new FFTSpectrum(Enumerable.Range(0, 64).Select(i => Math.Sin(i * 0.3)).ToArray());
			spectrum.BandPass(1.5, 2, 10, 20);
			Assert.DoesNotContain(spectrum.GetTimeSeries(), double.IsNaN);
		}

		[Fact]
		public void SavitzkyGolaySmoothingCoefficients()
		{
			// quadratic smoothing over 5 points: (-3, 12, 17, 12, -3) / 35
			float[] sg = SavitzkyGolayCoeffients.GetCoefficients(2, 2, 2);
			Assert.Equal(17f / 35f, sg[2], 4);
			Assert.Equal(-3f / 35f, sg[0], 4);
		}
	}
}
