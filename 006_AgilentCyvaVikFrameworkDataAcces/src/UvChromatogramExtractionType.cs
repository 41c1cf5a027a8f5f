namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Kind of chromatogram extracted from UV spectra.
	/// </summary>
	public enum UvChromatogramExtractionType
	{
		ExtractedWavelengthChromatogram,
		MaxWavelengthChromatogram,
		TotalWavelengthChromatogram
	}
}
