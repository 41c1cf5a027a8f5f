// Stands in for the data-system light-weight MS peak.
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface ILwMsPeak
	{
		double CenterX { get; set; }
		double Height { get; set; }
		double ApexY { get; set; }
		bool XIsMz { get; set; }
		short Z { get; set; }
		short ClusterId { get; set; }
		bool HasValue(LwPeakAttribute attribute);
		ILwMsPeak Clone();
	}
}
