// Stands in for the data-system sort direction of light-weight peak lists.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum SortDirection
	{
		Ascending,
		Descending,
	}
}
