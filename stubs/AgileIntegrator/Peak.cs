// Stands in for the Agile integrator's peak and its manual integration: the signal between the two baseline
// points, less the straight baseline through them, is summed by the trapezoid rule (area in signal * x units).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
	public class Peak
	{
		public double Area { get; set; }
		public double Height { get; set; }
		public int StartIndex { get; set; }
		public int EndIndex { get; set; }
		public double StartX { get; set; }
		public double CenterX { get; set; }
		public double EndX { get; set; }
		public double StartY { get; set; }
		public double MaxY { get; set; }
		public double EndY { get; set; }
		public double Symmetry { get; set; }
		public double FullWidthHalfMaximum { get; set; }
		public double StartBaselineY { get; set; }
		public double BaselineSlope { get; set; }
		public double Base1Start { get; set; }
		public double Base1End { get; set; }
		public double Base2Start { get; set; }
		public double Base2End { get; set; }
		public AgilePeakStatus AgilePeakStatus { get; set; }
		internal int ApexIndex { get; set; }

		/// <summary>A peak over the baseline from (base1X, base1Y) to (base2X, base2Y); its ID follows the peaks of peakList.</summary>
		public static IMsMsChromPeak DoManualIntegration(double[] x, float[] y, double base1X, double base2X,
			double base1Y, double base2Y, LocalIntegrator integrator, IPeakListProvider provider, IPeakList peakList)
		{
			if (base2X < base1X)
			{
				double t = base1X; base1X = base2X; base2X = t;
				t = base1Y; base1Y = base2Y; base2Y = t;
			}
			int start = Math.Max(0, LocalIntegrator.IndexAtX(x, base1X));
			int end = Math.Min(x.Length - 1, LocalIntegrator.IndexAtX(x, base2X));
			Peak peak = LocalIntegrator.Measure(x, y, start, end, base1X, base1Y, base2X, base2Y);
			IMsMsChromPeak chromPeak = provider.MakeChromPeak();
			LocalIntegrator.Fill(peak, chromPeak);
			int id = 0;
			if (peakList != null)
			{
				for (int i = 0; i < peakList.Count; i++)
					id = Math.Max(id, peakList[i].ID);
			}
			chromPeak.ID = id + 1;
			return chromPeak;
		}
	}
}
