namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Axis of a two-dimensional data set.
	/// </summary>
	public enum Axis
	{
		X,
		Y
	}
}
