namespace CompoundFilters
{
	public interface IFilterParameter
	{
	}
}
