/*
 * Declares an empty interface with no properties, methods or events.
 */
namespace BasicTypes
{
	public interface IProtein
	{
	}
}
