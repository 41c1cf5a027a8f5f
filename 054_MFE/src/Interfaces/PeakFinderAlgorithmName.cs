namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// The spectral peak finder to use.
	/// </summary>
	public enum PeakFinderAlgorithmName
	{
		PeakExtractor,
		TofPF,
		ReadFromFile,
	}
}
