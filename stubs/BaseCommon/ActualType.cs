// Stands in for the data-system kind of instrument actual: logged once per scan or periodically (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum ActualType
    {
        ScanActual = 0,
        PeriodicActual = 1,
        Numeric = PeriodicActual,
        Ion = ScanActual,
    }
}
