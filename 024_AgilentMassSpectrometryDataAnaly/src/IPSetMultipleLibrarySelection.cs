/*
 * Declares an ordered collection of library selection sets in the same shape as the multiple
 * search parameters set. Entries are appended, reordered and removed by order index, and read by
 * usage key.
 */
namespace Agilent.MassSpectrometry.DataAnalysis {

    public interface
    IPSetMultipleLibrarySelection : IParameterSet, IParameter, ICollectionElement, System.ICloneable, System.Collections.IEnumerable {
    string Append(IPSetLibrarySelection libSelection);
    string GetKeyForOrderIndex(int orderIndex);
    void RemoveByIndex(int orderIndex);
    void MoveUp(int orderIndex);
    void MoveDown(int orderIndex);

    IPSetLibrarySelection GetPSetLibrarySelection(int orderIndex);
    void SetPSetLibrarySelection(int orderIndex, IPSetLibrarySelection psetLibrarySearch);
    /// <summary>
    /// The usage-key indexer is get-only, so replacing an entry goes through
    /// SetPSetLibrarySelection with an order index.
    /// </summary>
    IPSetLibrarySelection this[string usageKey] {get; }

    new IPSetMultipleLibrarySelection Clone();
    new bool Equals(IPSetMultipleLibrarySelection other);
    }  // end IPSetMultipleLibrarySelection

}  // end namespace Agilent.MassSpectrometry.DataAnalysis
