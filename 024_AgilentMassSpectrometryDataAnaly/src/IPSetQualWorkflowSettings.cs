/*
 * Declares the workflow settings set. It chooses the workflow and mining algorithm and holds the
 * DoMfg switches. It also holds library paths with forward and reverse scores, database and CEF
 * paths, formula and target sources, search fields, scripts, hit limits and scoring choices.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetQualWorkflowSettings : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    QualWorkflows QualWorkflows { get; set; }
    CpdMiningAlgorithm CpdMiningAlgorithm { get; set; }
    bool DoMfg { get; set; }
    bool SkipMfgForPeaksWithFormulas { get; set; }
    /// <summary>
    /// LibraryPaths, LibraryForwardScores and LibraryReverseScores are separate lists, and nothing
    /// in this interface ties their lengths or order together.
    /// </summary>
    ICoreList<string> LibraryPaths { get; set; }
    ICoreList<double> LibraryForwardScores { get; set; }
    ICoreList<double> LibraryReverseScores { get; set; }
    string LastUsedLibPath { get; set; }
    string DatabasePath { get; set; }
    string CefPath { get; set; }
    ICoreList<string> SpecifiedFormulas { get; set; }
    /// <summary>
    /// FormulaSource is a single enum choice kept beside the SpecifiedFormulas and TargetSource
    /// lists.
    /// </summary>
    FormulaSource FormulaSource { get; set; }
    ICoreList<string> TargetSource { get; set; }
    CpdDbSearchFields SearchFields { get; set; }
    ICoreList<string> AutomationScripts { get; set; }
    MultipleLibrarySearchType MultipleLibSearchType { get; set; }
    long MaxHitCount { get; set; }
    bool DoDBLibrarySearch { get; set; }
    bool ReturnAllCpds { get; set; }
    OverallIDScoreChoice OverallIDScoreChoice { get; set; }
    bool AlwaysCalculateRI { get; set; }
    string RTToRICalibrationFile { get; set; }
    
    new IPSetQualWorkflowSettings Clone();
    new bool Equals(IPSetQualWorkflowSettings other);
    }  // end IPSetQualWorkflowSettings

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
