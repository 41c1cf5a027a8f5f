namespace CompoundFilters
{
	/// <summary>
	/// A compound that compound filters can judge.
	/// </summary>
	public interface IFilterable
	{
		double Mass { get; }
		double RetentionTime { get; }
		double RetentionTimePeakWidth { get; }
		double Height { get; }
		double Abundance { get; }
		float QualityScore { get; }
	}
}
