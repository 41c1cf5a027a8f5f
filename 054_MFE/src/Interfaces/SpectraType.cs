namespace CommonAlgorithms
{
	/// <summary>
	/// Whether the scans of a data file hold profile spectra or detected peaks.
	/// </summary>
	public enum SpectraType
	{
		Profile,
		PeakDected,
	}
}
