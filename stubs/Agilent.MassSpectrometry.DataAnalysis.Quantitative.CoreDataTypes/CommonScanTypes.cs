// Stands in for the Quant core data type CommonScanTypes: the scan types of plain MS and MS/MS data.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public static class CommonScanTypes
    {
        public const ScanType MS = ScanType.Ms1Scan;
        public const ScanType MSMS = ScanType.Ms2Scan;
    }
}
