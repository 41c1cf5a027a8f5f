namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Kind of expression a spectrum was taken with.
	/// </summary>
	public enum SpectrumExpr
	{
		Unknown,
		Single,
		Average,
		Background
	}
}
