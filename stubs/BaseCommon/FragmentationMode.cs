// Stands in for the data-system base enum FragmentationMode (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum FragmentationMode
    {
        Unspecified,
        FixedEnergy,
        CID = FixedEnergy,
    }
}
