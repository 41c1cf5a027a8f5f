// Stands in for the data-system base enum StoredDataType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum StoredDataType
    {
        SpectralData,
        AllNonMS,
        MassSpectralData = SpectralData,
        // Names the MSDChem-to-data-system translator (056) uses.
        RawScanData = SpectralData,
        // Names the Quant MS data access (027) uses.
        InstrumentCurves = 2,
        // Names the GC/MS translator (GCMSTranslator) uses.
        None = 3,
        NoIdea = None,
        MassSpectra = SpectralData,
        Spectra = SpectralData,
        Run = AllNonMS,
        Export = AllNonMS,
    }
}
