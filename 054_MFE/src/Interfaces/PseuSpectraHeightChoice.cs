namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// How the heights of the peaks of a pseudo spectrum are chosen.
	/// </summary>
	public enum PseuSpectraHeightChoice
	{
		Flat,
		QualityScore,
		AbundanceSum,
		AbundanceBalanced,
	}
}
