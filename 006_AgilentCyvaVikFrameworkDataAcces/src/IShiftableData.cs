namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
	/// <summary>
	/// Data whose x (time) values can be shifted.
	/// </summary>
	public interface IShiftableData
	{
		void Shift(double delta);

		void Shift(double delta, TimeUnit timeUnit);
	}
}
