// Stands in for the data-system base enum ChromType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum ChromType
    {
        [DisplayTextResource("ChromType_Unspecified")]
        Unspecified,
        [DisplayTextResource("ChromType_AdcSignal")]
        AdcSignal,
        [DisplayTextResource("ChromType_BasePeak")]
        BasePeak,
        [DisplayTextResource("ChromType_ExtractedCompound")]
        ExtractedCompound,
        [DisplayTextResource("ChromType_ExtractedIon")]
        ExtractedIon,
        [DisplayTextResource("ChromType_ExtractedWavelength")]
        ExtractedWavelength,
        [DisplayTextResource("ChromType_InstrumentParameter")]
        InstrumentParameter,
        [DisplayTextResource("ChromType_NeutralLoss")]
        NeutralLoss,
        [DisplayTextResource("ChromType_Signal")]
        Signal,
        [DisplayTextResource("ChromType_TotalIon")]
        TotalIon,
        [DisplayTextResource("ChromType_TotalWavelength")]
        TotalWavelength,
        MeasuredMassRange,
        ScanSegment,
        TimeSegment,
        UnKnown,
        WavelengthRange,
        // Names the .d reader (065) uses.
        TIC = TotalIon,
        TotalIonCurrent = TotalIon,
        EIC = ExtractedIon,
        EIC_SIC = 100,
        Spectrum = 101,
        // Names the Quant MS data access (027) uses.
        TotalMassChromatogram = 102,
        MzRange = ExtractedIon,
        MultipleReactionMode = EIC_SIC,
    }
}
