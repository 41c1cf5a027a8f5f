// Stand-in for the native BaseTof TOF profile peak finder. A plain managed finder: local maxima of
// the profile within [minX, maxX] that reach the height thresholds, split at valleys at least
// RequiredValley deep; the x of a peak is the height-weighted centroid of its points above half
// height (or the apex x when no centroid is asked for).
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CsUtils.MsUtils.BaseTof
{
	public class TofPfWrap
	{
		private PeakLocateParamWrapper m_locate = new PeakLocateParamWrapper();
		private PeakFilterParamWrapper m_filter = new PeakFilterParamWrapper();

		public void SetParameters(SpectrumParamWrapper spectrum, BaselineParamWrapper baseline, PeakLocateParamWrapper locate, PeakFilterParamWrapper filter)
		{
			m_locate = locate;
			m_filter = filter;
		}

		public void SetAdvancedParameters(AdvancedParamWrapper advanced)
		{
		}

		public List<ILwMsPeak> FindPeaksLw(double[] x, float[] y, double baseline, double minX, double maxX, bool centroid, bool unused1, bool unused2, bool xIsMz)
		{
			List<ILwMsPeak> peaks = new List<ILwMsPeak>();
			int n = Math.Min(x.Length, y.Length);
			float top = 0;
			for (int i = 0; i < n; i++)
			{
				top = Math.Max(top, y[i]);
			}
			double threshold = Math.Max(m_filter.PkHtThresholdAbs, top * m_filter.PkHtThresholdPct / 100.0) + baseline;
			int start = 0;
			while (start < n)
			{
				// One peak runs from a valley over a rise to the next valley deep enough to split it.
				int apex = start;
				int end = start;
				while (end + 1 < n)
				{
					if (y[end + 1] > y[apex])
					{
						apex = end + 1;
					}
					else if (y[apex] - y[end + 1] >= Math.Max(m_locate.RequiredValley, 0) && end + 2 < n && y[end + 2] > y[end + 1])
					{
						end++;
						break;
					}
					end++;
				}
				if (y[apex] >= threshold && x[apex] >= minX && x[apex] <= maxX && apex > start && apex < end)
				{
					double half = (y[apex] - baseline) / 2 + baseline;
					double sum = 0, weight = 0;
					for (int i = apex; i >= start && y[i] >= half; i--)
					{
						sum += x[i] * (y[i] - baseline);
						weight += y[i] - baseline;
					}
					for (int i = apex + 1; i <= end && y[i] >= half; i++)
					{
						sum += x[i] * (y[i] - baseline);
						weight += y[i] - baseline;
					}
					LwMsPeak peak = new LwMsPeak();
					peak.CenterX = centroid && weight > 0 ? sum / weight : x[apex];
					peak.Height = y[apex] - baseline;
					peak.ApexY = peak.Height;
					peak.XIsMz = xIsMz;
					peaks.Add(peak);
				}
				start = end > start ? end : start + 1;
			}
			if (m_filter.MaxPeakCount > 0 && peaks.Count > m_filter.MaxPeakCount)
			{
				peaks.Sort((a, b) => b.Height.CompareTo(a.Height));
				peaks.RemoveRange(m_filter.MaxPeakCount, peaks.Count - m_filter.MaxPeakCount);
				peaks.Sort((a, b) => a.CenterX.CompareTo(b.CenterX));
			}
			return peaks;
		}
	}
}
