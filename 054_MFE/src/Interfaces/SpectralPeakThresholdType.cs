namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// How the spectral peak height threshold is given: absolute counts or signal-to-noise ratio.
	/// </summary>
	public enum SpectralPeakThresholdType
	{
		Unknown,
		Absolute,
		SNRatio,
	}
}
