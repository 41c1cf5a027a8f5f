/*
 * Declares an empty interface; implementers provide nothing beyond naming it.
 */
namespace Mfe
{
	public interface ICompoundFormationParameters
	{
	}
}
