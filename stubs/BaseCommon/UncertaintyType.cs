// Stands in for the data-system base enum UncertaintyType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum UncertaintyType
    {
        [DisplayTextResource("UncertaintyType_Absolute")]
        Absolute,
        [DisplayTextResource("UncertaintyType_PartsPerMillion")]
        PartsPerMillion,
        None,
    }
}
