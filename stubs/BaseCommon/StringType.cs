// Stands in for the data-system base enum of which text of an enum value is wanted (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum StringType
    {
        Display,
        ABBREVIATION,
        DESCRIPTION,
    }
}
