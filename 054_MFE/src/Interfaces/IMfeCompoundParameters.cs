/*
 * Declares an interface without members; it only marks implementing types.
 */
namespace Mfe
{
	public interface IMfeCompoundParameters
	{
	}
}
