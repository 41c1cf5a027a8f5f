/*
 * Declares a parameter set of four score weights, for DB search, MFG, library search and
 * Bioconfirm. It adds a minimum overall score, an autolock score and a hit cap.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    /// <summary>
    /// Classes implementing this interface represent Preference Sets
    /// </summary>
    public interface
    IPSetMergeIDSettings : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    double DBSearchScoreWeight { get; set; }
    double MFGScoreWeight { get; set; }
    double LibrarySearchScoreWeight { get; set; }
    double BioconfirmScoreWeight { get; set; }
    double MinOverallScore { get; set; }
    double AutolockScore { get; set; }
    long MaxNumOfHits { get; set; }
    /// <summary>
    /// Typed Clone hides ICloneable.Clone, which returns object.
    /// </summary>
    new IPSetMergeIDSettings Clone();
    new bool Equals(IPSetMergeIDSettings other);
    }  // end IPSetMergeIDSettings

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
