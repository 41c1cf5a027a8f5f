namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces
{
  using System;

  /// <summary>
  /// Lookup dictionaries used internally in a provider class.
  /// </summary>
  public interface IProviderLookupCache
  {
    #region Properties

    /// <summary>
    /// Gets the document ID which the look up dictionary instance is initialized to.
    /// </summary>
    Guid DocId { get; }

    #endregion

    #region Methods

    /// <summary>
    /// Forces all look up dictionaries to reload on next access.
    /// </summary>
    void Clear();

    /// <summary>
    /// Forces all look up dictionaries to reload on next access.
    /// </summary>
    void Reset();

    /// <summary>
    /// Gets the count of all dirty dictionaries that need a reload upon next access.
    /// </summary>
    /// <returns>Count of dirty dictionaries.</returns>
    int DirtyDictionaryCount();

    /// <summary>
    /// Indicates whether or not one or more lookup dictionaries have been invalidated.
    /// </summary>
    /// <returns>true if at least one lookup dictionary is dirty; otherwise false.</returns>
    bool HasDirtyDictionaries();

    #endregion
  }
}
