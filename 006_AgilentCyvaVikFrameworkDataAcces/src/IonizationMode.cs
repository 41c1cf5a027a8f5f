namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// MS ionization mode.
	/// </summary>
	public enum IonizationMode
	{
		Unspecified,
		Esi,
		Apci,
		Appi,
		Ei,
		Ci,
		Maldi
	}
}
