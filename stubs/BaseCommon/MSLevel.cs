// Stands in for the data-system base enum MSLevel (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MSLevel
    {
        [DisplayTextResource("MSLevel_All")]
        All,
        [DisplayTextResource("MSLevel_MS")]
        MS,
        [DisplayTextResource("MSLevel_MSMS")]
        MSMS,
    }
}
