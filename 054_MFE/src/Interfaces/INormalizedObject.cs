namespace MFE.CorrelationNormalizationEngine
{
	/// <summary>
	/// An object of the correlation and normalisation engine: mass, (corrected) time and (normalised) abundance.
	/// </summary>
	public interface INormalizedObject
	{
		double Mass { get; }
		double GetTime(bool useCorrectedTime);
		double GetAbundance(bool useNormalized);
	}
}
