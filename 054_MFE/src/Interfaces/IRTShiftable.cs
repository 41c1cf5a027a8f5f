namespace BasicTypes
{
	public interface IRTShiftable
	{
	}
}
