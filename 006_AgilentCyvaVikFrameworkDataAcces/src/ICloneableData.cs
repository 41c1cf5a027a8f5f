namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Data that can make a copy of itself typed as <typeparamref name="T"/>.
	/// </summary>
	public interface ICloneableData<T>
	{
		T Clone();
	}
}
