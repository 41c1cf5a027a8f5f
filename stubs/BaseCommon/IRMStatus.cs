// Stands in for the data-system reference-mass (IRM) status of a time segment (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum IRMStatus
    {
        Success = 0,
        SomeIonsMissed = 1,
        AllIonsMissed = 2,
        IRMUndefined = 3,
        Uninitialized = IRMUndefined,
    }
}
