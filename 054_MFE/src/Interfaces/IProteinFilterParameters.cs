namespace CompoundFilters
{
	public interface IProteinFilterParameters
	{
	}
}
