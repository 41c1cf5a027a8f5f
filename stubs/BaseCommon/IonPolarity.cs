// Stands in for the data-system base enum IonPolarity (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IonPolarity
    {
        [DisplayTextResource("IonPolarity_Positive")]
        Positive,
        [DisplayTextResource("IonPolarity_Negative")]
        Negative,
        [DisplayTextResource("IonPolarity_Unassigned")]
        Unassigned,
        [DisplayTextResource("IonPolarity_Mixed")]
        Mixed,
        Both,
        NotDefined,
        NotSpecified,
        Unspecified,
    }
}
