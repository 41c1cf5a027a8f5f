/*
 * Declares a member-less interface; implementing it needs no code.
 */
namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	public interface IDataRangeParameters
	{
	}
}
