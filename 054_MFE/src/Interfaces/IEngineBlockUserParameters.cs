/*
 * Declares an empty interface with nothing for implementers to provide.
 */
namespace Mfe
{
	public interface IEngineBlockUserParameters
	{
	}
}
