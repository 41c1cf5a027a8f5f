namespace CompoundFilters
{
	/// <summary>
	/// Filter settings every kind of compound has.
	/// </summary>
	public interface IGenericCompoundFilterParameters
	{
		LocationRangeFilter.Parameter LocationRangeParameters { get; }
		SpecialMassFilter.Parameter SpecialMassParameters { get; }
		SpecialTimeFilter.Parameter SpecialTimeParameters { get; }
		AbundanceFilter.Parameter AbundanceParameters { get; }
		MassDefectFilter.Parameter MassDefectParameters { get; }
	}
}
