// Stands in for the data-system base enum SortDirection (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SortDirection
    {
        [DisplayTextResource("SortDirection_Ascending")]
        Ascending,
        [DisplayTextResource("SortDirection_Descending")]
        Descending,
        Ascend,
        DESCENDING,
        Descend,
    }
}
