namespace BasicTypes
{
	/// <summary>
	/// An object whose retention time can be corrected by a shift model.
	/// </summary>
	public interface IRTShiftable
	{
		void ShiftRT(Mathematics.Regression shiftModel, float factor);
	}
}
