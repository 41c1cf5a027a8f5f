/*
 * Declares an empty interface; any type may implement it freely.
 */
namespace Mfe
{
	public interface IPeak3DDetectionParameters
	{
	}
}
