namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum PeakFinderAlgorithmName
	{
	}
}
