/*
 * Public enum with two values, Sorting (0) and Grouping (1), numbered by default.
 */
namespace EvteRio.Windows.iGridLib
{
	public enum iGUnmergeCellsRequiredReason
	{
		Sorting,
		Grouping,
	}
}
