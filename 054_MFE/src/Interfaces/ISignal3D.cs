/*
 * Declares an empty interface with nothing to implement.
 */
namespace BasicTypes
{
	public interface ISignal3D
	{
	}
}
