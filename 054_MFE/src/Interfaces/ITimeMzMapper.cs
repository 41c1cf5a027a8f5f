namespace Mfe
{
	/// <summary>
	/// Maps data indices of a profile (TOF time bins) to m/z and gives the expected peak width.
	/// </summary>
	public interface ITimeMzMapper
	{
		double GetMZ(double dataIndex);
		Agilent.MassSpectrometry.DataAnalysis.IFunction GetScaledPeakWidthFunction(float scale);
	}
}
