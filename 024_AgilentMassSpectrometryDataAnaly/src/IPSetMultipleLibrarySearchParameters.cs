/*
 * Declares an ordered collection of library search parameter sets that can be reached both by int
 * order index and by string usage key.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMultipleLibrarySearchParameters : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    /// <summary>
    /// Append returns a string, and GetKeyForOrderIndex turns an order index into a string key of
    /// the kind the get-only indexer below accepts.
    /// </summary>
    string Append(IPSetLibrarySearchParameters libSearchParamPSet);
    string GetKeyForOrderIndex(int orderIndex);
    void RemoveByIndex(int orderIndex);
    void MoveUp(int orderIndex);
    void MoveDown(int orderIndex);

    IPSetLibrarySearchParameters GetPSetLibrarySearchParameters(int orderIndex);
    void SetPSetLibrarySearchParameters(int orderIndex, IPSetLibrarySearchParameters psetLibrarySearch);
    IPSetLibrarySearchParameters this[string usageKey] {get; }

    new IPSetMultipleLibrarySearchParameters Clone();
    new bool Equals(IPSetMultipleLibrarySearchParameters other);
    }  // end IPSetMultipleLibrarySearchParameters

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
