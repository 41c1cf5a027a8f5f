namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
	public enum FilterStatus
	{
	}
}
