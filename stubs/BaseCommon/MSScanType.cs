// Stands in for the data-system base enum MSScanType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    [System.Flags]
    public enum MSScanType
    {
        [DisplayTextResource("MSScanType_All")]
        All = AllMS | AllMSN,
        [DisplayTextResource("MSScanType_AllMS")]
        AllMS = Scan | SelectedIon | HighResolutionScan,
        [DisplayTextResource("MSScanType_AllMSN")]
        AllMSN = ProductIon | PrecursorIon | NeutralLoss | NeutralGain | MultipleReaction,
        [DisplayTextResource("MSScanType_HighResolutionScan")]
        HighResolutionScan = 4,
        [DisplayTextResource("MSScanType_MultipleReaction")]
        MultipleReaction = 128,
        [DisplayTextResource("MSScanType_NeutralGain")]
        NeutralGain = 64,
        [DisplayTextResource("MSScanType_NeutralLoss")]
        NeutralLoss = 32,
        [DisplayTextResource("MSScanType_PrecursorIon")]
        PrecursorIon = 16,
        [DisplayTextResource("MSScanType_ProductIon")]
        ProductIon = 8,
        [DisplayTextResource("MSScanType_Scan")]
        Scan = 1,
        [DisplayTextResource("MSScanType_SelectedIon")]
        SelectedIon = 2,
        [DisplayTextResource("MSScanType_Unspecified")]
        Unspecified = 0,
        Any = All,
        NotSpecified = Unspecified,
        Unknown = Unspecified,
    }
}
