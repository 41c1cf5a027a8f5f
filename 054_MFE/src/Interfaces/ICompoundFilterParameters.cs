/*
 * Gathers the settings of twelve compound filters, one getter each, returning that filter's nested
 * Parameter type.
 */
namespace CompoundFilters
{
	/// <summary>
	/// Filter settings of small-molecule compounds.
	/// </summary>
	public interface ICompoundFilterParameters
	{
		/// <summary>
		/// The five generic filter getters recur here by name, but this interface does not extend
		/// IGenericCompoundFilterParameters.
		/// </summary>
		ChargeStateFilter.Parameter ChargeStateParameters { get; }
		MinIonCountFilter.Parameter MinIonCountParamters { get; }
		UnknownMassFilter.Parameter UunknownMassParameters { get; }
		LocationRangeFilter.Parameter LocationRangeParameters { get; }
		IsotopePatternFilter.Parameter IsotopePatternParameters { get; }
		SpecialMassFilter.Parameter SpecialMassParameters { get; }
		SpecialTimeFilter.Parameter SpecialTimeParameters { get; }
		MassDefectFilter.Parameter MassDefectParameters { get; }
		NeutralModificationFilter.Parameter NeutralModificationParameters { get; }
		QualityScoreFilter.Parameter QualityScoreParameters { get; }
		PeakRtWidthFilter.Parameter TimePeakWidthParameters { get; }
		AbundanceFilter.Parameter AbundanceParameters { get; }
	}
}
