namespace CompoundFilters
{
	/// <summary>
	/// A compound that compound filters can judge.
	/// </summary>
	public interface IFilterable
	{
		double RetentionTimePeakWidth { get; }
		float QualityScore { get; }
	}
}
