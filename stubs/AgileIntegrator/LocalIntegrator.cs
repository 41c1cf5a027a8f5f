// Stands in for the Agile chromatogram integrator. The peaks are detected by 043 (BrilaTro.Integrator, the
// Genie-core port; its threshold from the noise of the signal); each one is then measured on the raw points
// the Agile way: area by the trapezoid rule over the straight baseline (signal * x units), apex, half-height
// width and symmetry. The time segments and the smoothing width have no counterpart there.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
	public class LocalIntegrator
	{
		public LocalIntegrator()
			: this(new AgileConfig(new double[0], 0))
		{
		}

		public LocalIntegrator(AgileConfig config)
		{
		}

		/// <summary>Version 1: the time segments and smoothing width are given directly.</summary>
		public IPeakList FindPeaks(double[] x, float[] y, double[] timeSegments, int smoothFunctionWidth, IPeakListProvider provider)
		{
			return FindPeaks(x, y, new AgileConfig(timeSegments, smoothFunctionWidth), provider);
		}

		public IPeakList FindPeaks(double[] x, float[] y, AgileConfig config, IPeakListProvider provider)
		{
			IPeakList list = provider.MakeChromPeakList();
			if (x == null || y == null || x.Length < 5)
				return list;
			double[] ys = y.Select(v => (double)v).ToArray();
			List<BrilaTro.PeakValues> found = new BrilaTro.Integrator.Integrator().Integrate(
				new BrilaTro.ChromatogramPoints(x, ys), 1, 0.02, 0.0, double.MinValue, double.MaxValue,
				false, false, 0, 0, 0, 0, 0, 0);
			var outside = Enumerable.Range(0, x.Length).Where(i => !found.Any(p => x[i] >= p.BeginX && x[i] <= p.EndX)).Select(i => ys[i]).ToArray();
			double offset = outside.Length > 0 ? outside.Average() : ys.Min();
			double stdDev = outside.Length > 1 ? Math.Sqrt(outside.Sum(v => (v - offset) * (v - offset)) / (outside.Length - 1)) : 0.0;
			provider.SetBaselineOffset(list, offset);
			provider.SetBaselineStdDev(list, stdDev);
			foreach (BrilaTro.PeakValues p in found.OrderBy(p => p.Rt))
			{
				int start = IndexAtX(x, p.BeginX), end = IndexAtX(x, p.EndX);
				Peak peak = Measure(x, y, start, end, x[start], p.BeginBl, x[end], p.EndBl);
				IMsMsChromPeak chromPeak = provider.MakeChromPeak();
				Fill(peak, chromPeak);
				chromPeak.ID = list.Count + 1;
				provider.SetSaturationFlag(chromPeak, false);
				list.Add(chromPeak);
			}
			return list;
		}

		/// <summary>Version 2: the peaks themselves (found and measured as above).</summary>
		public List<Peak> FindPeaks(double[] x, float[] y, AgileConfig config)
		{
			var peaks = new List<Peak>();
			if (x == null || y == null || x.Length < 5)
				return peaks;
			double[] ys = y.Select(v => (double)v).ToArray();
			foreach (BrilaTro.PeakValues p in new BrilaTro.Integrator.Integrator().Integrate(
				new BrilaTro.ChromatogramPoints(x, ys), 1, 0.02, 0.0, double.MinValue, double.MaxValue,
				false, false, 0, 0, 0, 0, 0, 0).OrderBy(p => p.Rt))
			{
				int start = IndexAtX(x, p.BeginX), end = IndexAtX(x, p.EndX);
				peaks.Add(Measure(x, y, start, end, x[start], p.BeginBl, x[end], p.EndBl));
			}
			return peaks;
		}

		internal static int IndexAtX(double[] x, double value)
		{
			int i = Array.BinarySearch(x, value);
			if (i >= 0)
				return i;
			i = ~i;
			if (i >= x.Length)
				return x.Length - 1;
			if (i > 0 && value - x[i - 1] < x[i] - value)
				return i - 1;
			return i;
		}

		internal static Peak Measure(double[] x, float[] y, int start, int end, double base1X, double base1Y, double base2X, double base2Y)
		{
			double slope = base2X != base1X ? (base2Y - base1Y) / (base2X - base1X) : 0.0;
			Func<int, double> above = i => y[i] - (base1Y + slope * (x[i] - base1X));
			double area = 0.0;
			int apex = start;
			for (int i = start; i <= end; i++)
			{
				if (i > start)
					area += 0.5 * (above(i) + above(i - 1)) * (x[i] - x[i - 1]);
				if (above(i) > above(apex))
					apex = i;
			}
			double height = above(apex);
			double half = height / 2;
			int left = apex, right = apex;
			while (left > start && above(left) > half) left--;
			while (right < end && above(right) > half) right++;
			double front = x[apex] - x[left], back = x[right] - x[apex];
			Peak peak = new Peak
			{
				Area = area, Height = height, StartIndex = start, EndIndex = end, ApexIndex = apex,
				StartX = x[start], CenterX = x[apex], EndX = x[end],
				StartY = y[start], MaxY = y[apex], EndY = y[end],
				FullWidthHalfMaximum = x[right] - x[left], Symmetry = back > 0 ? front / back : 0.0,
				StartBaselineY = base1Y + slope * (x[start] - base1X), BaselineSlope = slope,
				Base1Start = base1X, Base1End = base1X, Base2Start = base2X, Base2End = base2X,
				AgilePeakStatus = end <= start ? AgilePeakStatus.StartEqualsEnd : AgilePeakStatus.Ok
			};
			return peak;
		}

		internal static void Fill(Peak peak, IMsMsChromPeak chromPeak)
		{
			chromPeak.Area = peak.Area;
			chromPeak.Height = peak.Height;
			chromPeak.StartIndex = peak.StartIndex;
			chromPeak.EndIndex = peak.EndIndex;
			chromPeak.StartX = peak.StartX;
			chromPeak.CenterX = peak.CenterX;
			chromPeak.EndX = peak.EndX;
			chromPeak.StartY = peak.StartY;
			chromPeak.EndY = peak.EndY;
			chromPeak.Symmetry = peak.Symmetry;
			chromPeak.FullWidthAtHalfMaximum = peak.FullWidthHalfMaximum;
			chromPeak.Width = peak.EndX - peak.StartX;
			chromPeak.BaselineCoefficients = new double[] { peak.StartBaselineY, peak.BaselineSlope };
			ChromPeak concrete = chromPeak as ChromPeak;
			if (concrete != null)
			{
				concrete.StartBaselineY = peak.StartBaselineY;
				concrete.EndBaselineY = peak.StartBaselineY + peak.BaselineSlope * (peak.EndX - peak.StartX);
				concrete.BaselineIsLinear = true;
				concrete.MaxY = peak.MaxY;
			}
			chromPeak.Base1Start = peak.Base1Start;
			chromPeak.Base1End = peak.Base1End;
			chromPeak.Base2Start = peak.Base2Start;
			chromPeak.Base2End = peak.Base2End;
			chromPeak.MfApexIndex = peak.ApexIndex;
			chromPeak.PeakStatus = PeakStatus.Accepted;
		}
	}
}
