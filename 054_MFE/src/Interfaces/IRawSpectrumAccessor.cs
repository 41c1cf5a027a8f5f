namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	/// <summary>
	/// Scan-by-scan access to the raw spectra of a data file (profile intensities on the TOF time axis, or peak lists).
	/// </summary>
	public interface IRawSpectrumAccessor
	{
		void Open();
		void Close();
		SpectrumSetMetadata Metadata { get; }
		CommonAlgorithms.SpectraType SpectraType { get; }
		float[] ScanRetentionTimes { get; }
		float[] TicIntensities { get; }
		float FullSaturationLevel { get; }
		/// <summary>Makes the given scan, limited to the m/z range, the current one.</summary>
		void UpdateScan(int scanIndex, double minMZ, double maxMZ);
		float[] ScanProfileIntensities { get; }
		double ScanFirstXValue { get; }
		double[] ScanCalibCoefficients { get; }
		void GetPeakList(out double[] mzs, out float[] heights, out byte[] errorCodes);
	}
}
