/*
 * Declares an empty interface; implementing classes gain no obligations.
 */
namespace Mfe
{
	public interface IMfeProteinParameters
	{
	}
}
