// Stands in for the data-system base ScanStatus (shared BaseCommon assembly): the status codes stored in
// ScanDetails.Status, which is an int, so the codes are int constants.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class ScanStatus
    {
        public const int Good = 0;
    }
}
