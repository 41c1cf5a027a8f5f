/*
 * Declares a member-less interface that demands nothing of implementers.
 */
namespace Mfe
{
	public interface IPeakFindParameters
	{
	}
}
