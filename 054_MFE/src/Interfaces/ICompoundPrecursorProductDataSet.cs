/*
 * Declares an empty interface that carries no properties or methods.
 */
namespace Mfe
{
	public interface ICompoundPrecursorProductDataSet
	{
	}
}
