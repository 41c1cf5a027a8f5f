// Stands in for the data-system light-weight chromatogram peak list.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface ILwChromPeakList
	{
		int Count { get; }
		void Add(ILwChromPeak peak);
		void Sort(LwPeakAttribute attribute, SortDirection direction);
		/// <summary>Keeps the first count peaks.</summary>
		void Truncate(int count);
		/// <summary>Removes the peaks whose start-end span overlaps the peak's.</summary>
		void RemoveOverlappingPeak(ILwChromPeak peak);
	}
}
