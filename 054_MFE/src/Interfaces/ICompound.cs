namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	/// <summary>
	/// A feature (compound) found by the MFE: time, abundance, mass, quality and its isotope clusters.
	/// </summary>
	public interface ICompound
	{
		double RetentionTime { get; }
		double Abundance { get; }
		double LowestIsotopeMass { get; }
		double MaxHeight { get; }
		float QualityScore { get; }
		bool Saturated { get; }
		BasicTypes.IIsotopeCluster[] IsotopeClusters { get; }
	}
}
