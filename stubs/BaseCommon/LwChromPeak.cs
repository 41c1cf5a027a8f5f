// Stands in for the data-system light-weight chromatogram peak: the apex, start and end points and the area.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public class LwChromPeak : ILwChromPeak, IBDAPeak
	{
		public double CenterX { get; set; }
		public double ApexY { get; set; }
		public double StartX { get; set; }
		public double StartY { get; set; }
		public int StartIndex { get; set; }
		public double EndX { get; set; }
		public double EndY { get; set; }
		public int EndIndex { get; set; }
		public double Area { get; set; }
	}
}
