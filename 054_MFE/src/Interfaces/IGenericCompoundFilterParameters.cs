namespace CompoundFilters
{
	public interface IGenericCompoundFilterParameters
	{
	}
}
