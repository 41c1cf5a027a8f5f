namespace BasicTypes
{
	public interface IPrecursorDataSet
	{
	}
}
