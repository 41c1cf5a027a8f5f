namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Kind of chromatogram extracted from MS data.
	/// </summary>
	public enum ChromatogramExtractionType
	{
		TIC,
		EIC,
		BPC
	}
}
