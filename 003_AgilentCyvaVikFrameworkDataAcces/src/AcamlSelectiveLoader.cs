using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
  /// <summary>
  /// Extracts entities of ACAML data documents without holding the whole content in memory.
  /// </summary>
  internal static class AcamlSelectiveLoader
  {
    /// <summary>
    /// Extracts the document ID of the ACAML with the given location path.
    /// </summary>
    /// <param name="storageProvider">Provides the actual storage for the document.</param>
    /// <param name="path">Path to the ACAML location.</param>
    /// <returns>Extracted document ID.</returns>
    internal static Guid ExtractDocId(IStorageProvider storageProvider, string path)
    {
      // When the document has no DocID entity, a new random ID is returned, so two reads of the
      // same file can give different IDs.
      Guid docId = Guid.NewGuid();

      var contentExtractor = new ContentExtractor<string>();
      // The version argument is null and findAll is false, so only the first DocID match is
      // extracted.
      IList<string> entities = contentExtractor.ExtractEntities(storageProvider, path, null, "DocID", false).ToList();

      if (entities.Count > 0)
      {
        try
        {
          // A DocID that is not a valid GUID is logged and rethrown, not replaced with a random
          // ID.
          docId = new Guid(entities[0]);
        }
        catch (FormatException exception)
        {
          TraceDataAccess.Log.Exception(exception);
          throw;
        }

      }

      return docId;
    }

    /// <summary>
    /// Extracts the doc info of the ACAML with the given location path.
    /// </summary>
    /// <param name="storageProvider">Provides the actual storage for the document.</param>
    /// <param name="path">Path to the ACAML location.</param>
    /// <param name="version">Version of the requested document.</param>
    /// <returns>Extracted DocInfo.</returns>
    internal static IDocInfoType ExtractDocInfo(IStorageProvider storageProvider, string path, VersionInfo version)
    {
      IDocInfoType docInfo = null;

      var contentExtractor = new ContentExtractor<DocInfoType>();
      IList<DocInfoType> entities = contentExtractor.ExtractEntities(storageProvider, path, version, "DocInfo", false).ToList();

      // Returns null when the document has no DocInfo element.
      if (entities.Count > 0)
      {
        docInfo = entities[0];
      }

      return docInfo;
    }

    /// <summary>
    /// Asynchronously extracts the doc info of the ACAML with the given location path.
    /// </summary>
    /// <param name="storageProvider">Provides the actual storage for the document.</param>
    /// <param name="path">Path to the ACAML location.</param>
    /// <param name="version">Version of the requested document.</param>
    /// <param name="cancellationToken">Cancellation token to halt on request.</param>
    /// <returns>Extracted DocInfo.</returns>
    internal static async Task<IDocInfoType> ExtractDocInfoAsync(IStorageProvider storageProvider,
      string path, VersionInfo version, CancellationToken cancellationToken)
    {
      IDocInfoType docInfo = null;

      var contentExtractor = new ContentExtractor<DocInfoType>();
      // Cancellation is passed into the extractor. The resulting exception reaches the caller
      // through the returned task.
      IList<DocInfoType> entities =
        (await contentExtractor.ExtractEntitiesAsync(storageProvider, path, version, "DocInfo", cancellationToken, false))
        .ToList();

      if (entities.Count > 0)
      {
        docInfo = entities[0];
      }

      return docInfo;
    }

    /// <summary>
    /// Extracts the entities of the ACAML with the given location path.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification="By design.")]
    internal static IEnumerable<TEntity> ExtractEntities<TEntity>(IStorageProvider storageProvider, string path, string tag, bool findAll = true) where TEntity : class
    {
      var contentExtractor = new ContentExtractor<TEntity>();

      // No version is passed, so entities come from the version the extractor uses when given
      // null. With findAll set to false, extraction stops at the first match.
      return contentExtractor.ExtractEntities(storageProvider, path, null, tag, findAll);
    }
  }
}
