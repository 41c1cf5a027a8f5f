// Stands in for the data-system base enum DesiredMSStorageType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DesiredMSStorageType
    {
        ProfileOnly,
        PeakOnly,
        ProfileElsePeak,
        PeakElseProfile,
        AnyCentroid,
        // Names the Quant MS data access (027) uses.
        Any = ProfileElsePeak,
        Profile = ProfileOnly,
    }
}
