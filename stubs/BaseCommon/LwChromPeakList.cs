// Stands in for the data-system light-weight chromatogram peak list: a list of peaks that sorts by attribute
// and is cut down to a count.
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class LwChromPeakList : ILwChromPeakList, IEnumerable<ILwChromPeak>
	{
		private readonly List<ILwChromPeak> m_peaks = new List<ILwChromPeak>();

		public ILwChromPeak this[int index]
		{
			get { return m_peaks[index]; }
		}

		public int Count { get { return m_peaks.Count; } }
		public void Add(ILwChromPeak peak) { m_peaks.Add(peak); }
		public IEnumerator<ILwChromPeak> GetEnumerator() { return m_peaks.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_peaks.GetEnumerator(); }

		public void Sort(LwPeakAttribute attribute, SortDirection direction)
		{
			bool descending = direction == SortDirection.Descending || direction == SortDirection.DESCENDING || direction == SortDirection.Descend;
			int sign = descending ? -1 : 1;
			m_peaks.Sort((a, b) => sign * Key(a, attribute).CompareTo(Key(b, attribute)));
		}

		public void Truncate(int count)
		{
			if (count < m_peaks.Count)
				m_peaks.RemoveRange(count, m_peaks.Count - count);
		}

		public void RemoveOverlappingPeak(ILwChromPeak peak)
		{
			m_peaks.RemoveAll(p => p != peak && p.StartX < peak.EndX && peak.StartX < p.EndX);
		}

		private static double Key(ILwChromPeak peak, LwPeakAttribute attribute)
		{
			switch (attribute)
			{
				case LwPeakAttribute.Height: return peak.ApexY;
				case LwPeakAttribute.Area: return peak.Area;
				case LwPeakAttribute.Start: return peak.StartX;
				case LwPeakAttribute.End: return peak.EndX;
				default: return peak.CenterX;
			}
		}
	}
}
