/*
 * Declares an interface with no members, so any class may implement it.
 */
namespace BasicTypes
{
	public interface ICompoundInfo
	{
	}
}
