// Stands in for the data-system base enum of the letter case a text is returned in (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum StringCasing
    {
        Normal,
        LOWER,
        UPPER,
    }
}
