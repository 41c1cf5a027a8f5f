/*
 * Declares an empty interface with no members to implement.
 */
namespace BasicTypes
{
	public interface IChargeState
	{
	}
}
