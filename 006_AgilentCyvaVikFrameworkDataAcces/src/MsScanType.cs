namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// MS scan type.
	/// </summary>
	public enum MsScanType
	{
		Unspecified,
		Scan,
		SelectedIon,
		ProductIon,
		PrecursorIon,
		NeutralLoss,
		MultipleReaction
	}
}
