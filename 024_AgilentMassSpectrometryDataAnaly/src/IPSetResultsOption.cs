namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetResultsOption : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    /// <summary>
    /// Flags for how results are handled, with the algorithm type they come from.
    /// </summary>
    bool ClearOldResults { get; set; }
    bool HighlightAll { get; set; }
    bool UsedForCompounds { get; set; }
    AlgorithmType ResultsAlgorithmType { get; set; }
    bool UsedForAutomation { get; set; }
    bool UsedForMatchSequence { get; set; }
    bool ExtractResults { get; set; }
    /// <summary>
    /// Typed copy that hides ICloneable.Clone.
    /// </summary>
    new IPSetResultsOption Clone();

    new bool Equals(IPSetResultsOption other);
    }  // end IPSetResultsOption

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
