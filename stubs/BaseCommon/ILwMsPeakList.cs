// Stands in for the data-system light-weight MS peak list.
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface ILwMsPeakList : IList<ILwMsPeak>
	{
		/// <summary>The peaks themselves; setting it replaces the list's content.</summary>
		List<ILwMsPeak> Peaks { get; set; }
		ILwMsPeakList Clone();
		void Sort(LwPeakAttribute attribute, SortDirection direction);
		/// <summary>The peak whose CenterX is nearest to x; null for an empty list.</summary>
		ILwMsPeak ClosestPeak(double x);
	}
}
