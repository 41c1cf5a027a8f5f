namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	public interface IRawSpectrumAccessor
	{
	}
}
