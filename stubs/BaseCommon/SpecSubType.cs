// Stands in for the data-system base enum SpecSubType (shared BaseCommon assembly): the sub-kind of a
// spectrum that a filter asks for and a spectrum description records. No caller names a value.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum SpecSubType
    {
        Unspecified
    }
}
