// Stands in for the data-system base enum IonizationMode (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IonizationMode
    {
        [DisplayTextResource("IonizationMode_Unspecified")]
        Unspecified,
        [DisplayTextResource("IonizationMode_Apci")]
        Apci,
        [DisplayTextResource("IonizationMode_Appi")]
        Appi,
        [DisplayTextResource("IonizationMode_CI")]
        CI,
        [DisplayTextResource("IonizationMode_EI")]
        EI,
        [DisplayTextResource("IonizationMode_Esi")]
        Esi,
        [DisplayTextResource("IonizationMode_Maldi")]
        Maldi,
        [DisplayTextResource("IonizationMode_Mixed")]
        Mixed,
        [DisplayTextResource("IonizationMode_MsChip")]
        MsChip,
        [DisplayTextResource("IonizationMode_NanoEsi")]
        NanoEsi,
        NotSpecified,
        None,
        // Names the MSDChem-to-data-system translator (056) uses.
        Unknown = Unspecified,
        // Names the GC/MS translator (GCMSTranslator) uses.
        Undefined = Unspecified,
        ESI = Esi,
        APCI = Apci,
        APPI = Appi,
        NanoSpray = NanoEsi,
        ChipCube = MsChip,
        ESIMultiSpray = Esi,
        MUX = Mixed,
    }
}
