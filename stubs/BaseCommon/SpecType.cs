// Stands in for the data-system base enum SpecType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum SpecType
    {
        Mass,
        Tof,
        UV,
        Centroid,
        Deconvoluted,
        MZ_PROFILE,
        NamedPeaks,
        Profile,
        SingleMSMeasured,
        UVSpectrum,
        // Name the sample analysis (013) uses.
        MassSpectrum = Mass,
    }
}
