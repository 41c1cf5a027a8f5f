// Stands in for the data-system reference-mass status constants under the name the CyvaVik raw-data writer uses
// (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class IrmInfo
    {
        public const IRMStatus Undefined = IRMStatus.IRMUndefined;
    }
}
