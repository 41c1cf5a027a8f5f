namespace Agilent.MassSpectrometry.DataAnalysis
{
	public enum PseuSpectraHeightChoice
	{
	}
}
