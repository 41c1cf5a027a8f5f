namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum SpectralPeakThresholdType
	{
	}
}
