// Stands in for the data-system kind of measurement of an acquisition, kept in Contents.xml (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum MeasurementType
    {
        Unknown = 0,
        Chromatographic = 1,
        Infusion = 2,
        FlowInjectionAnalysis = 3,
        ValueMeasurement = 4,
        MassSpectrometry = Chromatographic,
    }
}
