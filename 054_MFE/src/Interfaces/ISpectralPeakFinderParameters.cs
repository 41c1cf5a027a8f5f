/*
 * Declares an interface with no members; implementers add nothing.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface ISpectralPeakFinderParameters
	{
	}
}
