// Stands in for the BaseDataAccess raw-data reader type IBDAMSScanFileInformation (shared BaseCommon assembly); members are those the callers use.
using System.Collections;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Summary of the MS scans of a sample: scan types, polarity, levels, ranges and counts.</summary>
    public interface IBDAMSScanFileInformation : IEnumerable
    {
        ICoreList<double> CollisionEnergies { get; }
        DeviceType DeviceType { get; }
        IonPolarity IonPolarity { get; }
        MSLevel MSLevel { get; }
        double MzScanRangeMaximum { get; }
        double MzScanRangeMinimum { get; }
        int[] ScanMethodNumbers { get; }
        MSScanType ScanTypes { get; }
        int ScanTypesInformationCount { get; }
        double[] SIMIons { get; }
        MSStorageMode SpectraFormat { get; }
        long TotalScansPresent { get; }
        IBDAMSScanFileInformation Clone();
        bool Contains(MSScanType key);
    }
}
