namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Unit of the x axis of signal data.
	/// </summary>
	public enum XUnit
	{
		Unknown,
		Milliseconds,
		Seconds,
		Minutes
	}
}
