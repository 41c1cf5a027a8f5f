// Stands in for the unknowns-analysis library search choices: the retention-time match factor and penalty
// (spectral screening and the library file format are the library search stand-in's ScreeningType and MSLibraryFormat).
namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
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
}
