namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// MS ion polarity.
	/// </summary>
	public enum IonPolarity
	{
		Unassigned,
		Positive,
		Negative
	}
}
