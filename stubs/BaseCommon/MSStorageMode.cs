// Stands in for the data-system base enum MSStorageMode (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum MSStorageMode
    {
        [DisplayTextResource("MSStorageMode_Unspecified")]
        Unspecified,
        [DisplayTextResource("MSStorageMode_Mixed")]
        Mixed,
        [DisplayTextResource("MSStorageMode_PeakDetectedSpectrum")]
        PeakDetectedSpectrum,
        [DisplayTextResource("MSStorageMode_ProfileSpectrum")]
        ProfileSpectrum,
        Undefined,
        PeakData = PeakDetectedSpectrum,
        PeakDetectedData = PeakDetectedSpectrum,
        ProfileData = ProfileSpectrum,
        SpectrumAndPeaks = PeakDetectedSpectrum, // 061 writes the centroided AIA spectra under this name
        PeakOnly = PeakDetectedSpectrum,
        ProfileOnly = ProfileSpectrum,
        // Names the .d reader (065) uses for the same storage modes, and its bin-file modes.
        ProfileSpectra = ProfileSpectrum,
        PeakSpectra = PeakDetectedSpectrum,
        ProfilePeakData = PeakDetectedSpectrum,
        StorageBin = ProfileSpectrum,
        CentroidBin = PeakDetectedSpectrum,
        // Names the MSDChem-to-data-system translator (056) uses.
        PeakSpectrum = PeakDetectedSpectrum,
    }
}
