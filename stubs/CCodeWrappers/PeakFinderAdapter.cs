// Stands in for the native profile peak finder. A plain managed finder: every local maximum of the
// intensity array is a peak; its centre (in data-index units) is the height-weighted centroid of
// the points above half height, its width the full width at half height; peaks at or above the
// saturation level are flagged saturated. At most maxPeakCount of the highest peaks are kept.
using System;
using System.Collections.Generic;

public class PeakFinderAdapter
{
	private double m_maxPeakCount = double.MaxValue;
	private float m_saturationLevel = float.MaxValue;

	public void SetParameters(double maxPeakCount, float saturationLevel)
	{
		m_maxPeakCount = maxPeakCount;
		m_saturationLevel = saturationLevel;
	}

	public PeakAdapter[] FindPeaks(float[] intensities)
	{
		List<PeakAdapter> peaks = new List<PeakAdapter>();
		if (intensities == null)
		{
			return peaks.ToArray();
		}
		int n = intensities.Length;
		for (int i = 1; i < n - 1; i++)
		{
			float y = intensities[i];
			if (y <= 0 || y < intensities[i - 1] || y <= intensities[i + 1])
			{
				continue;
			}
			float half = y / 2;
			int left = i, right = i;
			while (left > 0 && intensities[left - 1] >= half && intensities[left - 1] <= intensities[left])
			{
				left--;
			}
			while (right < n - 1 && intensities[right + 1] >= half && intensities[right + 1] <= intensities[right])
			{
				right++;
			}
			double sum = 0, weight = 0, area = 0;
			for (int k = left; k <= right; k++)
			{
				sum += k * (double)intensities[k];
				weight += intensities[k];
			}
			for (int k = Math.Max(0, left - 1); k <= Math.Min(n - 1, right + 1); k++)
			{
				area += intensities[k];
			}
			double width = Math.Max(1.0, right - left + 1);
			short suspect = y >= m_saturationLevel ? CCodeWrappers.Peak.SaturatedPeak : CCodeWrappers.Peak.OrdinaryPeak;
			peaks.Add(new PeakAdapter(-1, -1, -1, left, right, area, y, sum / weight, width, 0, suspect));
		}
		if (peaks.Count > m_maxPeakCount)
		{
			peaks.Sort((a, b) => b.Height.CompareTo(a.Height));
			peaks.RemoveRange((int)m_maxPeakCount, peaks.Count - (int)m_maxPeakCount);
			peaks.Sort((a, b) => a.CenterX.CompareTo(b.CenterX));
		}
		return peaks.ToArray();
	}
}
