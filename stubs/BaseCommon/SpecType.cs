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
        Deconvoluted,
        MZ_PROFILE,
        SingleMSMeasured,
        UVSpectrum,
        // Name the sample analysis (013) uses.
        MassSpectrum = Mass,
        // Names the Quant MS data access (027) asks the Quant .d reader (065) for: its m/z spectrum.
        NamedPeaks = MZ_PROFILE,
        Profile = MZ_PROFILE,
        Centroid = MZ_PROFILE,
    }
}
