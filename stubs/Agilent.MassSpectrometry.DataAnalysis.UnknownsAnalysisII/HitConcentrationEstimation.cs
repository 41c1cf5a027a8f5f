// Stands in for the unknowns-analysis choice of how a hit's concentration is estimated.
namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public enum HitConcentrationEstimation
    {
        /// <summary>No concentration is estimated.</summary>
        None,
        /// <summary>From the response factor of the matching target compound.</summary>
        TargetResponseFactor,
        /// <summary>From the manual response factor of the method.</summary>
        ManualResponseFactor,
    }
}
