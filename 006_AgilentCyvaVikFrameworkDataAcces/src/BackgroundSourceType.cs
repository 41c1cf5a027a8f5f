namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Where the background of an extracted spectrum comes from.
	/// </summary>
	public enum BackgroundSourceType
	{
		None,
		PeakStartAndEnd,
		CorrespondingSim,
		MissingSpectra
	}
}
