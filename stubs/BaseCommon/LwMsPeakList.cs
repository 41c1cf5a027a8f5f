// Stands in for the data-system light-weight MS peak list: a list of peaks that sorts by attribute,
// finds the peak closest to an x value and clones deeply.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class LwMsPeakList : ILwMsPeakList
	{
		private List<ILwMsPeak> m_peaks = new List<ILwMsPeak>();

		public LwMsPeakList()
		{
		}

		public LwMsPeakList(IEnumerable<ILwMsPeak> peaks)
		{
			m_peaks.AddRange(peaks);
		}

		public List<ILwMsPeak> Peaks
		{
			get { return m_peaks; }
			set { m_peaks = value ?? new List<ILwMsPeak>(); }
		}

		public ILwMsPeak this[int index]
		{
			get { return m_peaks[index]; }
			set { m_peaks[index] = value; }
		}

		public int Count { get { return m_peaks.Count; } }
		public bool IsReadOnly { get { return false; } }
		public void Add(ILwMsPeak item) { m_peaks.Add(item); }
		public void Clear() { m_peaks.Clear(); }
		public bool Contains(ILwMsPeak item) { return m_peaks.Contains(item); }
		public void CopyTo(ILwMsPeak[] array, int arrayIndex) { m_peaks.CopyTo(array, arrayIndex); }
		public int IndexOf(ILwMsPeak item) { return m_peaks.IndexOf(item); }
		public void Insert(int index, ILwMsPeak item) { m_peaks.Insert(index, item); }
		public bool Remove(ILwMsPeak item) { return m_peaks.Remove(item); }
		public void RemoveAt(int index) { m_peaks.RemoveAt(index); }
		public IEnumerator<ILwMsPeak> GetEnumerator() { return m_peaks.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return m_peaks.GetEnumerator(); }

		public ILwMsPeakList Clone()
		{
			LwMsPeakList copy = new LwMsPeakList();
			foreach (ILwMsPeak peak in m_peaks)
			{
				copy.Add(peak.Clone());
			}
			return copy;
		}

		public void Sort(LwPeakAttribute attribute, SortDirection direction)
		{
			int sign = direction == SortDirection.Descending ? -1 : 1;
			m_peaks.Sort((a, b) => sign * Key(a, attribute).CompareTo(Key(b, attribute)));
		}

		public ILwMsPeak ClosestPeak(double x)
		{
			ILwMsPeak best = null;
			foreach (ILwMsPeak peak in m_peaks)
			{
				if (best == null || Math.Abs(peak.CenterX - x) < Math.Abs(best.CenterX - x))
				{
					best = peak;
				}
			}
			return best;
		}

		private static double Key(ILwMsPeak peak, LwPeakAttribute attribute)
		{
			switch (attribute)
			{
				case LwPeakAttribute.Height: return peak.Height;
				case LwPeakAttribute.PeakChargeState: return peak.Z;
				case LwPeakAttribute.ClusterID: return peak.ClusterId;
				default: return peak.CenterX;
			}
		}
	}
}
