// Stands in for the data-system scan record of MSScan.bin as the ion-mobility writers hand it on (plain stand-in; shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IMsScanBinRecord
    {
        int ScanId { get; }
        double Tic { get; }
    }
}
