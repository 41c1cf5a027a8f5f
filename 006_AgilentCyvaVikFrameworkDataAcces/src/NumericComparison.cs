namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// How floating point numbers are compared.
	/// </summary>
	public enum NumericComparison
	{
		Default,
		Exact,
		Equal,
		AbsolutePrecision,
		RelativePrecision
	}
}
