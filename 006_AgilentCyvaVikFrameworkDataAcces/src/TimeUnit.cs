namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Unit of a time value.
	/// </summary>
	public enum TimeUnit
	{
		Unknown,
		Milliseconds,
		Seconds,
		Minutes
	}
}
