// Stands in for the data-system peak-list contract IPeakHiding (BaseDataAccess): a peak filter hides peaks
// (Visible false) rather than removing them.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IPeakHiding
    {
        void FilterPeaks(IPSetPeakFilter filter);
    }
}
