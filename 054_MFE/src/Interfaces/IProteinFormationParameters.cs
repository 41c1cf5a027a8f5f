/*
 * Declares an empty interface; it imposes no members on implementers.
 */
namespace Mfe
{
	public interface IProteinFormationParameters
	{
	}
}
