namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Separation technique of an analysis.
	/// </summary>
	public enum SeparationTechnology
	{
		Unknown,
		GasChromatography,
		LiquidChromatography,
		CapillaryElectrophoresis,
		MassSpectrometry
	}
}
