// Stands in for the data-system base enum DisplayPrecisionType (shared BaseCommon assembly); members are those the
// callers name and those the Qual core resources give display texts for.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    [DisplayTextResourceAssembly("Agilent.MassSpectrometry.DataAnalysis.Properties.Resources")]
    public enum DisplayPrecisionType
    {
        [DisplayTextResource("DisplayPrecisionType_DigitsAfterDecimal")]
        DigitsAfterDecimal,
        [DisplayTextResource("DisplayPrecisionType_Exponential")]
        Exponential,
        [DisplayTextResource("DisplayPrecisionType_SignificantDigits")]
        SignificantDigits,
        Decimal,
        Decimals,
        Fixed,
        None,
        Scientific,
        Unspecified,
        TotalDigits = SignificantDigits,
    }
}
