using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Agilent.CyvaVik.Framework.Common;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
  /// <summary>
  /// Manages the storage of all information of loaded ACAML data documents.
  /// </summary>
  public static class AcamlObjectStore
  {
    #region Fields

    /// <summary>
    /// Contains all ACAML documents which have been loaded within the current process.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, IACAML> AcamlObjects = new ConcurrentDictionary<Guid, IACAML>();

    /// <summary>
    /// Contains the cancellation token sources of the asynchronous tasks of the afferent documents.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, CancellationTokenSource> CancellationTokenSources =
      new ConcurrentDictionary<Guid, CancellationTokenSource>();

    /// <summary>
    /// Contains all document indices of the appropriate ACAML documents.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, AcamlDocumentIndex> DocumentIndices = new ConcurrentDictionary<Guid, AcamlDocumentIndex>();

    /// <summary>
    /// Maps the document ID onto the document path.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, string> DocumentPathDirectory = new ConcurrentDictionary<Guid, string>();

    /// <summary>
    /// Contains lookup values for initialization request types of documents. The value 
    /// will be set to true if document has been requested implicitly and it is guaranteed 
    /// that the document will be initialized without any restrictions in time.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, bool> ImplicitInitializationLookup = new ConcurrentDictionary<Guid, bool>();

    /// <summary>
    /// Internal synchronization events of ACAML initialization phases.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, ManualResetEvent> InternalInitializationEvents =
      new ConcurrentDictionary<Guid, ManualResetEvent>();

    /// <summary>
    /// Contains lookup values for the initialization status of documents.
    /// </summary>
    private static readonly ConcurrentDictionary<Guid, bool> IsInitializedLookup = new ConcurrentDictionary<Guid, bool>();

    /// <summary>
    /// Global sync object for all class members.
    /// </summary>
    private static readonly object SyncRoot = new object();

    #endregion Fields

    /// <summary>
    /// Clears the ACAML container which buffers all loaded ACAML objects.
    /// </summary>
    public static void Clear()
    {
      // Each index is reset before the maps are emptied. This runs under the lock so Add and
      // Remove cannot interleave with it halfway. Running background preparations are
      // cancelled here.
      lock (SyncRoot)
      {
        foreach (AcamlDocumentIndex acamlDocumentIndex in DocumentIndices.Values)
        {
          acamlDocumentIndex.Reset();
        }

        DocumentIndices.Clear();
        AcamlObjects.Clear();
        IsInitializedLookup.Clear();
        ImplicitInitializationLookup.Clear();
        InternalInitializationEvents.Clear();
        DocumentPathDirectory.Clear();
        // The token sources are cancelled before being dropped, so running preparations stop at
        // their next check.
        foreach (CancellationTokenSource tokenSource in CancellationTokenSources.Values)
        {
          tokenSource.Cancel();
        }

        CancellationTokenSources.Clear();

        // Clear InjectionAcamlCaches and AcamlModifiedCaches
        InjectionAcamlCacheHandler.Clear();
        AcamlModifiedCacheHandler.Clear();
      }
    }

    /// <summary>
    /// Checks whether the document with the specified ID has been already loaded into the store.
    /// </summary>
    public static bool Exists(Guid docId)
    {
      return AcamlObjects.ContainsKey(docId);
    }

    /// <summary>
    /// Returns the document directory with the specified ID.
    /// </summary>
    /// <param name="pathHelper">Injected path helper.</param>
    /// <param name="docId">Id of the document.</param>
    public static string GetDocumentBaseDirectory(IPathHelper pathHelper, Guid docId)
    {
      // Returns an empty string when the document is unknown or was added without a storage path.
      string path = GetDocumentFileName(docId);
      string directory = string.Empty;

      if (!string.IsNullOrEmpty(path))
      {
        try
        {
          // The null check only runs when a path exists, so a null helper goes unnoticed for
          // unknown documents.
          pathHelper = ParamValidator.CheckNotNull(pathHelper, "pathHelper");
          directory = pathHelper.GetDirectoryName(path);
        }
        catch (StorageException exception)
        {
          TraceDataAccess.Log.Exception(exception);
          throw new ArgumentException(exception.Message);
        }
      }

      return directory;
    }

    /// <summary>
    /// Updates the document directory with the specified ID.
    /// </summary>
    public static void UpdateDocumentBaseDirectory(Guid docId, string fileName)
    {
      if (!string.IsNullOrWhiteSpace(fileName))
      {
        lock (SyncRoot)
        {
          if (DocumentPathDirectory.ContainsKey(docId))
          {
            try
            {
              // Only documents that are already registered are updated. A blank name or an unknown
              // ID is silently ignored.
              DocumentPathDirectory[docId] = fileName;
              return;
            }
            catch (StorageException exception)
            {
              TraceDataAccess.Log.Exception(exception);
              throw new ArgumentException(exception.Message);
            }
          }
        }
      }
    }

    /// <summary>
    /// Returns the document location path with the specified ID.
    /// </summary>
    /// <param name="docId">ID of the document.</param>
    public static string GetDocumentFileName(Guid docId)
    {
      string path = string.Empty;
      lock (SyncRoot)
      {
        if (DocumentPathDirectory.ContainsKey(docId))
        {
          try
          {
            path = DocumentPathDirectory[docId];
            return path;
          }
          catch (StorageException exception)
          {
            TraceDataAccess.Log.Exception(exception);
            throw new ArgumentException(exception.Message);
          }
        }
      }

      return path;
    }

    /// <summary>
    /// Checks whether the document with the specified ID has been already constructed within the store.
    /// </summary>
    public static bool IsInitialized(Guid docId)
    {
      bool retVal;
      // Unknown IDs give false, the default value of bool.
      IsInitializedLookup.TryGetValue(docId, out retVal);

      return retVal;
    }

    /// <summary>
    /// Prepares the document with the specified ID for data modifications.
    /// </summary>
    public static Task PrepareForDataModifications(Guid docId)
    {
      IACAML acaml;
      AcamlObjects.TryGetValue(docId, out acaml);
      if (acaml != null)
      {
        // The indexer throws KeyNotFoundException if Remove or Clear runs between the lookup above
        // and the start of the task. When the document is not loaded, null is returned rather than
        // a completed task.
        return AsyncTaskManager.Instance.Start(() => PrepareForDataModifications(acaml, CancellationTokenSources[docId].Token));
      }

      return null;
    }

    #region Internal interface

    /// <summary>
    /// Adds an ACAML data object to the pool of already loaded documents.
    /// </summary>
    /// <remarks>
    /// The given acaml object is not copied and uses only the given acaml object.
    /// </remarks>
    internal static void Add(IACAML acaml, bool prepareForWriteAccess)
    {
      // The document ID comes from the document itself, so adding it again with the same ID keeps
      // the first instance and ignores the new flag.
      ParamValidator.CheckNotNull(acaml, "acaml");

      Guid docId = acaml.Doc.GetGuid();

      lock (SyncRoot)
      {
        if (AcamlObjects.ContainsKey(docId))
        {
          // Already added, no need to do anything
          return;
        }

        AcamlObjects.TryAdd(docId, acaml);

        // Every per-document map gets its entry inside the same lock before preparation starts.
        // PrepareForDataModifications relies on the event entry being present.
        ImplicitInitializationLookup.TryAdd(docId, prepareForWriteAccess);
        IsInitializedLookup.TryAdd(docId, false);
        InternalInitializationEvents.TryAdd(docId, new ManualResetEvent(false));

        // A null storage path is stored as an empty string, so GetDocumentFileName returns empty
        // rather than null.
        DocumentPathDirectory.TryAdd(docId, acaml.DocumentStoragePath ?? string.Empty);
        CancellationTokenSources.TryAdd(docId, new CancellationTokenSource());

        // When the flag is true, TryPrepareForDataModifications later skips this document, because
        // the background task is expected to build the index.
        if (prepareForWriteAccess)
        {
          AsyncTaskManager.Instance.Start(() => PrepareForDataModifications(acaml, CancellationTokenSources[docId].Token));
        }
      }
    }

    /// <summary>
    /// Returns an ACAML object with matching document ID.
    /// </summary>
    internal static IACAML GetAcaml(Guid docId)
    {
      IACAML acaml;
      AcamlObjects.TryGetValue(docId, out acaml);

      return acaml;
    }

    internal static AcamlDocumentIndex GetDocumentIndex(Guid docId)
    {
      AcamlDocumentIndex acamlDocumentIndex;
      DocumentIndices.TryGetValue(docId, out acamlDocumentIndex);

      return acamlDocumentIndex;
    }

    /// <summary>
    /// Removes an ACAML data object from the pool of already loaded documents.
    /// </summary>
    internal static bool Remove(Guid docId)
    {
      lock (SyncRoot)
      {
        IACAML acaml;
        bool removed = AcamlObjects.TryRemove(docId, out acaml);
        if (removed)
        {
          AcamlDocumentIndex acamlDocumentIndex;
          DocumentIndices.TryRemove(docId, out acamlDocumentIndex);
          AcamlFullTextIndex.Instance.RemoveFromIndex(docId);

          bool isInitialized;
          IsInitializedLookup.TryRemove(docId, out isInitialized);

          bool prepareFlag;
          ImplicitInitializationLookup.TryRemove(docId, out prepareFlag);

          ManualResetEvent initializationEvent;
          InternalInitializationEvents.TryRemove(docId, out initializationEvent);

          string docPath;
          DocumentPathDirectory.TryRemove(docId, out docPath);

          CancellationTokenSource tokenSource;
          // Cancelling stops a preparation that is still running at its next check. The
          // initialization event is removed but not disposed.
          CancellationTokenSources.TryRemove(docId, out tokenSource);
          if (tokenSource != null)
          {
            tokenSource.Cancel();
          }
          InjectionAcamlCacheHandler.Remove(docId);
          AcamlModifiedCacheHandler.Remove(docId);

        }

        return removed;
      }
    }

    /// <summary>
    /// Prepares the document with the specified ID for data modifications.
    /// </summary>
    /// <returns>
    /// True, if the referenced document has been just initialized for data modifications. Otherwise false.
    /// </returns>
    internal static bool TryPrepareForDataModifications(Guid docId)
    {
      IACAML acaml;
      AcamlObjects.TryGetValue(docId, out acaml);

      // Synchronous preparation runs only when no background preparation was requested. It uses a
      // token that cannot be cancelled, so Remove cannot stop it.
      if (!ImplicitPrepareForDataModificationsRequested(docId) && acaml != null)
      {
        PrepareForDataModifications(acaml, new CancellationToken());
        return true;
      }

      return false;
    }

    #endregion Internal interface

    #region Private helper

    /// <summary>
    /// Checks whether the document with the specified ID has been already requested for data modifications.
    /// </summary>
    private static bool ImplicitPrepareForDataModificationsRequested(Guid docId)
    {
      bool retVal;
      ImplicitInitializationLookup.TryGetValue(docId, out retVal);

      return retVal;
    }

    /// <summary>
    /// Prepares the given document for data modifications.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification="Document indices are disposed on unloading ACAMLs.")]
    private static void PrepareForDataModifications(IACAML acaml, CancellationToken cancellationToken)
    {
      Guid docId = acaml.Doc.GetGuid();

      // Checks for cancellation before and after building the index, so a removed document does
      // not build or publish one.
      cancellationToken.ThrowIfCancellationRequested();

      var acamlDocumentIndex = new AcamlDocumentIndex();
      acamlDocumentIndex.Generate(acaml, cancellationToken);

      cancellationToken.ThrowIfCancellationRequested();

      lock (SyncRoot)
      {
        cancellationToken.ThrowIfCancellationRequested();

        // A second preparation replaces the earlier index. The earlier index is not reset.
        if (DocumentIndices.ContainsKey(docId))
        {
          DocumentIndices[docId] = acamlDocumentIndex;
        }
        else
        {
          DocumentIndices.TryAdd(docId, acamlDocumentIndex);
        }

        // Checked again under the lock, because Remove cancels while holding the same lock. A
        // cancelled run therefore never marks a removed document as initialized.
        cancellationToken.ThrowIfCancellationRequested();

        // Signalize internal waiters that the initialization of data modifications is over at this point
        IsInitializedLookup[docId] = true;
        // The event is present here, since Remove and Clear both cancel under the same lock.
        InternalInitializationEvents[docId].Set();
      }

      // Raised outside the lock so that event handlers can call back into the store without a
      // deadlock.
      NotificationService.Instance.RaiseEvent<ReadyForDataModificationsEvent, ReadyForDataModificationsEventArgs>(new ReadyForDataModificationsEventArgs(docId));

      // The full-text index of the document is built once its providers are ready.
      AcamlFullTextIndex.Instance.Generate(acaml, cancellationToken);
      AcamlFullTextIndex.Instance.WaitForAll();
      NotificationService.Instance.RaiseEvent<AsyncFulltextIndexCompletedEvent, AsyncFulltextIndexCompletedEventArgs>(new AsyncFulltextIndexCompletedEventArgs(docId));
    }

    #endregion
  }
}
