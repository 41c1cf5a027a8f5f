// Stands in for the Agile integrator's factory of the caller's peak list and peak objects.
namespace Agilent.MassSpectrometry.DataAnalysis.AgileIntegrator
{
	public interface IPeakListProvider
	{
		IPeakList MakeChromPeakList();
		IMsMsChromPeak MakeChromPeak();
		void SetBaselineStdDev(IPeakList peakList, double baselineStdDev);
		void SetBaselineOffset(IPeakList peakList, double baselineOffset);
		void SetSaturationFlag(IMsMsChromPeak peak, bool saturated);
	}
}
