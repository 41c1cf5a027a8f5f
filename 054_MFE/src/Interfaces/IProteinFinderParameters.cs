/*
 * Declares an interface without members; implementing it requires no code.
 */
namespace Mfe
{
	public interface IProteinFinderParameters
	{
	}
}
