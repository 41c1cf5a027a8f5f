/*
 * Abstract base for per-scan spectrum data: subclasses supply the point count, m/z values, indexed
 * y values, a summed y value for a chromatogram filter, and accumulation into an m/z-to-abundance
 * dictionary.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	public abstract class SpectrumData
	{
        internal abstract double   GetSummedYValue(ChromatogramFilter filter);
        internal abstract void     AccumulateSpectrum(Dictionary<double, double> spectrum, SpectrumFilter specFilter);

	    #region Public Interface
		public virtual   bool     IsStepped              { get { return false; } }
		public abstract  int      Count                  { get; }
		public abstract  double[] MZValues               { get; }
		public abstract  double   GetMZValueAt(int index);

		public abstract double    this[int index]        { get; }
   
		public static void RoundToNearest10MilliDaltons(double[] mz)
		{
			for (int i = 0; i < mz.Length; i++)
			{
				// Rounds in place to two decimals, e.g. 123.456 becomes 12345.6, then 12346, then
				// about 123.46; Math.Round rounds exact midpoints to the even neighbour by
				// default.
				mz[i] = Math.Round(mz[i] * 100) * 0.01;
			}
		}
		#endregion
	}
} // Agilent.MassSpectrometry.DataAnalysis.Quantitative
