/*
 * Declares an interface with no members for implementers to supply.
 */
namespace Mfe
{
	public interface IMfeUserParameters
	{
	}
}
