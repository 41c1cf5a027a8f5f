namespace CompoundFilters
{
	public interface ICompoundFilterParameters
	{
	}
}
