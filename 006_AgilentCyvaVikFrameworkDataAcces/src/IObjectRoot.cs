namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Marks the root of every ACAML object type (cloned and compared by ObjectRootExtensions).
	/// </summary>
	public interface IObjectRoot
	{
	}
}
