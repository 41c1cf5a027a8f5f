// Stands in for the unknowns-analysis library search choices: spectral screening, the retention-time match factor
// and penalty, and the library file format.
namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public enum ScreeningType
    {
        Normal,
        Fast,
    }

    public enum RTMatchFactorType
    {
        Disabled,
        RetentionTimeTrapezoidal,
        RetentionTimeGaussian,
    }

    public enum RTPenaltyType
    {
        Additive,
        Multiplicative,
    }

    public enum MSLibraryFormat
    {
        Undefined,
        LibraryDynamicsCDB,
        NistOriginal,
        MSUI,
    }
}
