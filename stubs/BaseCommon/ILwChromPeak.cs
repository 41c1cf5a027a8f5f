// Stands in for the data-system light-weight chromatogram peak.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface ILwChromPeak
	{
		double CenterX { get; set; }
		double ApexY { get; set; }
		double StartX { get; set; }
		double StartY { get; set; }
		int StartIndex { get; set; }
		double EndX { get; set; }
		double EndY { get; set; }
		int EndIndex { get; set; }
		double Area { get; set; }
	}
}
