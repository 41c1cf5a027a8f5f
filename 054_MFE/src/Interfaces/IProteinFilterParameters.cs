/*
 * Exposes six filter settings, a subset of the compound getters with matching names, lacking
 * charge-state, ion-count, isotope, defect and modification filters.
 */
namespace CompoundFilters
{
	/// <summary>
	/// Filter settings of proteins.
	/// </summary>
	public interface IProteinFilterParameters
	{
		LocationRangeFilter.Parameter LocationRangeParameters { get; }
		SpecialMassFilter.Parameter SpecialMassParameters { get; }
		SpecialTimeFilter.Parameter SpecialTimeParameters { get; }
		QualityScoreFilter.Parameter QualityScoreParameters { get; }
		PeakRtWidthFilter.Parameter TimePeakWidthParameters { get; }
		AbundanceFilter.Parameter AbundanceParameters { get; }
	}
}
