// Stands in for the data-system light-weight x/y data (a chromatogram or a spectrum).
namespace Agilent.MassSpectrometry.DataAnalysis
{
	public interface ILwXyData
	{
		bool IsChromatogram { get; }
	}
}
