// Stands in for the BaseDataAccess raw-data reader's chromatogram filter contract (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAChromFilter
    {
        IBDAChromFilter Clone();
    }
}
