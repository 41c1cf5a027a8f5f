namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// How two data sets are brought onto one common x range.
	/// </summary>
	public enum EqualizeMode
	{
		First,
		Second,
		Overlap,
		Combined
	}
}
