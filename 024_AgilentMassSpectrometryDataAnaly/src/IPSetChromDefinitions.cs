/*
 * Keeps an ordered list of IPSetExtractChrom entries. Each entry can be reached by position or by
 * the string usage key that Append returns.
 */
namespace Agilent.MassSpectrometry.DataAnalysis
{
public partial interface IPSetChromDefinitions : IParameterSet

{
  string Append (IPSetExtractChrom extractPSet);
  /// <summary>
  /// Maps a position to its key, which links the position-based methods to the key indexer.
  /// </summary>
  string GetKeyForOrderIndex (int orderIndex);
  void RemoveByIndex (int orderIndex);
  void MoveUp (int orderIndex);
  void MoveDown (int orderIndex);
  IPSetExtractChrom GetPSetExtractChrom (int orderIndex);
  void SetPSetExtractChrom (int orderIndex, IPSetExtractChrom psetExtractChrom);
/// <summary>
/// The key indexer is get-only, so entries come in through Append and are replaced by position
/// through SetPSetExtractChrom.
/// </summary>
[MsBackedIndexer(PropertyType="Agilent.MassSpectrometry.DataAnalysis.IPSetExtractChrom")]
  IPSetExtractChrom this[string usageKey]
  { get; }


  new IPSetChromDefinitions Clone();
  bool Equals(IPSetChromDefinitions other);
  
}; // IPSetChromDefinitions
}
