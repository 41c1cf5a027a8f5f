/*
 * Declares a member-less interface that implementers satisfy by declaration alone.
 */
namespace Mfe
{
	public interface IRetentionTimePeakFinderParameters
	{
	}
}
