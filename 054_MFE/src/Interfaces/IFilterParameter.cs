namespace CompoundFilters
{
	/// <summary>
	/// The setting of one compound filter.
	/// </summary>
	public interface IFilterParameter
	{
		Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus { get; }
	}
}
