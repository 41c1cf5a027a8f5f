// Stands in for the data-system base enum SampleCategory (shared BaseCommon assembly): which part of the sample information is asked for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public enum SampleCategory
    {
        All = 0,
        UserEditable = 1,
        Hidden = 2,
        ReadOnly = 3,
        SampleInfo = All,
    }
}
