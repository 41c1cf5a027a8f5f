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
        AllMS = Scan | SelectedIon | HighResolutionScan | TotalIon,
        [DisplayTextResource("MSScanType_AllMSN")]
        AllMSN = ProductIon | PrecursorIon | NeutralLoss | NeutralGain | MultipleReaction,
        [DisplayTextResource("MSScanType_HighResolutionScan")]
        HighResolutionScan = 4,
        [DisplayTextResource("MSScanType_MultipleReaction")]
        MultipleReaction = 256,
        [DisplayTextResource("MSScanType_NeutralGain")]
        NeutralGain = 4096,
        [DisplayTextResource("MSScanType_NeutralLoss")]
        NeutralLoss = 2048,
        [DisplayTextResource("MSScanType_PrecursorIon")]
        PrecursorIon = 1024,
        [DisplayTextResource("MSScanType_ProductIon")]
        ProductIon = 512,
        [DisplayTextResource("MSScanType_Scan")]
        Scan = 1,
        [DisplayTextResource("MSScanType_SelectedIon")]
        SelectedIon = 2,
        [DisplayTextResource("MSScanType_Unspecified")]
        Unspecified = 0,
        Any = All,
        NotSpecified = Unspecified,
        Unknown = Unspecified,
        // Values follow the scan-type codes of the MSScan.bin file format (016 SharedMSConstants).
        TotalIon = 8,
        MRM = MultipleReaction,
        SIM = SelectedIon,
        Sim = SelectedIon,
        SingleIonMonitoring = SelectedIon,
        FullScan = Scan,
        Full = Scan,
        // Scan-record kinds of the MSScan.bin reader: MS1 records and MS/MS records.
        MS_SCAN_RECORD = Scan,
        SIM_SCAN_RECORD = SelectedIon,
        HDMS_SCAN_RECORD = HighResolutionScan,
        MSMS_SCAN_RECORD = MultipleReaction,
        OTF_MS_SCAN_RECORD = ProductIon,
        OTF_MSMS_SCAN_RECORD = PrecursorIon,
        OTF_SIMPLE_SCAN_RECORD = NeutralLoss,
        OTF_HDMS_SCAN_RECORD = NeutralGain,
        Single = Scan,
        // Names the MSDChem-to-data-system translator (056) uses.
        MSScanTypeFullScan = Scan,
        MSScanTypeSIM = SelectedIon,
        MSScanTypeUnAssigned = Unspecified,
        MSScanTypeNonSpectral = 0x10000,
        // Flags of the light and shared scan records (the Quant UI leaves them out when it splits scan types).
        Light = 65536,
        Shared = 131072,
    }
}
