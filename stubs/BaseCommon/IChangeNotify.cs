// Stands in for the data-system base contract of an object that reports changes (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IChangeNotify
    {
    }
}
