// Stands in for the data-system base enum IonPolarity (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum IonPolarity
    {
        [DisplayTextResource("IonPolarity_Positive")]
        Positive = 0,
        [DisplayTextResource("IonPolarity_Negative")]
        Negative = 1,
        [DisplayTextResource("IonPolarity_Unassigned")]
        Unassigned = 2,
        [DisplayTextResource("IonPolarity_Mixed")]
        Mixed = 3,
        // Both, Any, Ambiguous and Agnostic name the same "either polarity" value that the filters and
        // CombinePolarity use; Unspecified and Null the same "no polarity" value as Unassigned.
        Both = Mixed,
        NotDefined = 5,
        NotSpecified = 6,
        Unspecified = Unassigned,
        Null = Unassigned,
        Any = Mixed,
        Ambiguous = Mixed,
        Agnostic = Mixed,
    }
}
