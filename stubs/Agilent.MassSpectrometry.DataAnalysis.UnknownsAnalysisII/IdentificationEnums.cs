// Stands in for the unknowns-analysis identification and blank-subtraction choices: how several libraries are
// searched, and how the blank's peak threshold is given.
namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public enum MultiLibrarySearchType
    {
        /// <summary>Every library is searched and all hits are kept.</summary>
        All,
        /// <summary>The search stops at the first library that gives a hit.</summary>
        StopWhenFound,
    }

    public enum BlankSubtractionPeakThresholdType
    {
        /// <summary>A component is removed when the blank's peak reaches this absolute response.</summary>
        Absolute,
        /// <summary>A component is removed unless it exceeds the blank's peak by this factor.</summary>
        TimesBlank,
    }
}
