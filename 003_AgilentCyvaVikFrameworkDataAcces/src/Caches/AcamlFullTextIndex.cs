namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
  using System;
  using System.Collections.Generic;
  using System.Diagnostics.CodeAnalysis;
  using System.Globalization;
  using System.Linq;
  using System.Reflection;
  using System.Threading;
  using System.Threading.Tasks;
  using Agilent.CyvaVik.Framework.Common.Utilities;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
  using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
  using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

  /// <summary>
  /// Caches all words (of each injection) in a document and allows to query it for matching keywords.
  /// </summary>
  internal sealed class AcamlFullTextIndex : IDisposable
  {
    private static readonly object SyncRoot = new object();

    private readonly List<Task> backgroundTasks;

    private readonly IEnumerable<Type> ignoreTypes;

    private readonly IDictionary<string, IList<AcamlInjectionId>> index;

    private static volatile AcamlFullTextIndex instance;

    private CancellationTokenSource tokenSource = new CancellationTokenSource();

    private CancellationToken token;

    private long totalEntriesIndexed;

    /// <summary>
    /// Initializes a new instance of the <see cref="AcamlFullTextIndex"/> class.
    /// </summary>
    private AcamlFullTextIndex()
    {
      this.index = new Dictionary<string, IList<AcamlInjectionId>>();
      this.ignoreTypes = new List<Type>
      {
        typeof (BinaryDataType),
        typeof (DateTime),
        typeof (CustomFieldType)
      };
      this.MaxTotalEntries = 100000;
      this.token = this.tokenSource.Token;
      this.backgroundTasks = new List<Task>();
    }

    /// <summary>
    /// Gets or sets the maximum index entries that can be created at any given time. If this limit is exceeded generation of
    /// the index comes to a halt with an error. Default is 100000.
    /// </summary>
    public long MaxTotalEntries { get; set; }

    /// <summary>
    /// Gets the total entries indexed.
    /// </summary>
    public long TotalEntriesIndexed
    {
      get
      {
        return this.totalEntriesIndexed;
      }
    }

    /// <summary>
    /// Gets the singleton instance of the cache.
    /// </summary>
    /// <value>The singleton instance.</value>
    internal static AcamlFullTextIndex Instance
    {
      get
      {
        if (instance == null)
          lock (SyncRoot)
          {
            if (instance == null)
              instance = new AcamlFullTextIndex();
          }

        return instance;
      }
    }

    /// <summary>
    /// Disposes all disposable resources.
    /// </summary>
    public void Dispose()
    {
      tokenSource.Dispose();
    }

    /// <summary>
    /// Gets all injection Guids known by the cache for the specified key.
    /// </summary>
    /// <param name="keywords">The keywords to look for.</param>
    /// <returns>
    /// The matching <see cref="AcamlInjectionId"/>-entries.
    /// </returns>
    internal IEnumerable<AcamlInjectionId> FindEntriesExact(params string[] keywords)
    {
      IEnumerable<AcamlInjectionId> list = new List<AcamlInjectionId>();

      lock (SyncRoot)
      {
        // Keys are trimmed and lowercased with the current culture so they match the normalization
        // in AddEntry. A different culture at query time than at indexing time can cause misses.
        list = keywords.Select(
          keyword =>
          new
          {
            keyword,
            preparedKey = keyword.Trim().ToLower(CultureInfo.CurrentCulture)
          })
          .Select(a => a.preparedKey)
          .Aggregate((IEnumerable<AcamlInjectionId>)null,
            (current, keyword) =>
              {
                // Each step narrows the running result to injections that also carry this keyword.
                // A keyword not in the index yields an empty result. Results are copied while the
                // lock is held, so callers never enumerate shared state.
                IList<AcamlInjectionId> candidates;
                if (!this.index.TryGetValue(keyword, out candidates))
                  return new AcamlInjectionId[0];

                return current == null ? candidates.ToArray() : current.Intersect(candidates).ToArray();
              }) ?? list;
      }

      return list;
    }

    internal IEnumerable<AcamlInjectionId> FindEntriesLike(params string[] keywords)
    {
      lock (SyncRoot)
      {
        var candidates = new List<AcamlInjectionId>();
        var isFirst = true;
        foreach (var keyword in keywords)
        {
          var current = new List<AcamlInjectionId>();

          var preparedKeyword = keyword.Trim().ToLower(CultureInfo.CurrentCulture);
          foreach (var key in this.index.Keys)
          {
            // This is a substring test on every key, so the cost grows with index size per
            // keyword. An empty or whitespace keyword matches every key.
            if (key.Contains(preparedKeyword))
              current.AddRange(this.index[key]);
          }

          // The first keyword seeds the running set and each later keyword narrows it, so a
          // keyword with no matches leaves the result empty.
          candidates = isFirst ? current : candidates.Intersect(current).ToList();
          isFirst = false;
        }

        return candidates;
      }
    }

    /// <summary>
    /// Generates the full text cache entries for the specified document.
    /// </summary>
    /// <param name="acaml">The acaml document to index.</param>
    /// <param name="cancellationToken">The cancellation Token to abort this operation.</param>
    internal void Generate(IACAML acaml, CancellationToken cancellationToken = default(CancellationToken))
    {
      acaml = ParamValidator.CheckNotNull(acaml, "acaml");
      acaml.Doc = ParamValidator.CheckNotNull(acaml.Doc, "acaml.Doc");

      // Both scans only queue background tasks and return at once. The cancellation check below
      // therefore sees only a token already cancelled before or during queuing, not the finished
      // work.
      ScanInjectionContainers(acaml);
      ScanInjectionParamsContainers(acaml);

      // The caller's token is checked only here; the tasks observe the instance's own token
      // instead. Cancelling the caller's token therefore resets the whole index, including other
      // documents, not just this document's entries.
      if (cancellationToken.IsCancellationRequested)
      {
        Reset();
        var ex = new OperationCanceledException(cancellationToken);
        TraceDataAccess.Log.Exception(ex);
        throw ex;
      }
    }

    /// <summary>
    /// Removes all index entries for the specified document. This operation is used to update the index properly.
    /// </summary>
    /// <param name="docId">The document identifier.</param>
    internal void RemoveFromIndex(Guid docId)
    {
      var keysToDelete = new List<string>();

      lock (SyncRoot)
      {
        foreach (var keyValuePair in this.index)
        {
          for (var i = 0; i < keyValuePair.Value.Count; i++)
          {
            if (keyValuePair.Value[i].AcamlDocId != docId)
              continue;

            // Decrementing i after RemoveAt keeps the loop from skipping the element that shifted
            // into this slot.
            keyValuePair.Value.RemoveAt(i);
            i--;
          }


          // Remove unreferenced keys
          if (keyValuePair.Value.Count == 0)
            keysToDelete.Add(keyValuePair.Key);
        }

        // Delete unreferenced keys
        foreach (var keyToDelete in keysToDelete)
          this.index.Remove(keyToDelete);
      }

      // The count is resynchronized to the number of distinct keywords, which is what AddEntry
      // counts against MaxTotalEntries.
      this.totalEntriesIndexed = this.index.Count;
    }

    /// <summary>
    /// Deletes all cached data. Any background threads are being aborted too.
    /// </summary>
    [SuppressMessage(
      "Microsoft.Globalization",
      "CA1303:Do not pass literals as localized parameters",
      MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Info(System.String)",
      Justification = "Trace messages do not need to be localizable.")]
    internal void Reset()
    {
      // Cancelling first lets queued and running scans stop early, so the wait below finishes
      // quickly before the index is cleared.
      this.tokenSource.Cancel();
      TraceDataAccess.Log.Info("Generation of full text index aborted.");
      WaitForAll();
      this.index.Clear();
      this.totalEntriesIndexed = 0;

      // Dispose only releases the token source; a fresh source and token are created right after,
      // so the instance stays usable. New scans must read the token field after this point.
      Dispose();
      tokenSource = new CancellationTokenSource();
      token = tokenSource.Token;
    }

    /// <summary>
    /// Handle the base case of basic string and enum type indexing.
    /// </summary>
    /// <param name="objectToIndex">Object to index.</param>
    /// <param name="pi">Property info.</param>
    /// <returns>Null if the base case wasn't handled or the index string value.</returns>
    private static string HandleBaseCase(object objectToIndex, PropertyInfo pi)
    {
      string keywordFound = null;
      bool isBoxedString = false;

      try
      {
        // A property typed as object is indexed only when its current value is a string. The
        // getter is called once here and again below.
        if (pi.PropertyType == typeof (object))
          isBoxedString = pi.GetValue(objectToIndex, null) is string;

        if (pi.PropertyType == typeof(string) || isBoxedString || pi.PropertyType.IsEnum)
        {
          var val = pi.GetValue(objectToIndex, null);
          // Values that parse as a Guid or a number are skipped, so identifiers and numeric
          // strings such as "12.5" never become keywords. Parsing uses the current culture.
          if (IsIndexableValue(val))
          {
            keywordFound = val.ToString();
          }
        }
      }
      catch (TargetInvocationException)
      {
        TraceDataAccess.Log.Warning("AcamlFullTextIndex: Could not process property '{0}' in object tree '{}'", pi.Name);
        return null;
      }

      return keywordFound;
    }

    /// <summary>
    /// Determines whether this value is indexable [will exclude Guids].
    /// </summary>
    /// <param name="val">The value to indexable.</param>
    /// <returns>True if value is indexable.</returns>
    private static bool IsIndexableValue(object val)
    {
      Guid guid;
      double dbl;
      return val != null && !Guid.TryParse(val.ToString(), out guid) && !double.TryParse(val.ToString(), out dbl);
    }

    /// <summary>
    /// Inserts the specified keyword into the cache.
    /// </summary>
    /// <param name="keyword">The keyword.</param>
    /// <param name="injectionSetupId">The injection to add.</param>
    /// <param name="docId">The document identifier.</param>
    private void AddEntry(string keyword, Guid injectionSetupId, Guid docId)
    {
      keyword = keyword.Trim().ToLower(CultureInfo.CurrentCulture);

      if (string.IsNullOrEmpty(keyword))
        return;

      var injectionIndex = new AcamlInjectionId(docId, injectionSetupId);

      lock (SyncRoot)
      {
        if (!this.index.ContainsKey(keyword))
        {
          // The limit counts distinct keywords, not keyword and injection pairs. Adding an
          // injection to an existing keyword never trips it. The exception escapes into the
          // calling background task and surfaces from WaitForAll.
          if (this.totalEntriesIndexed + 1 > this.MaxTotalEntries)
          {
            var ex = new NotSupportedException(Resources.Error_IncreaseSizeCache);
            TraceDataAccess.Log.Exception(ex);
            throw ex;
          }

          this.index.Add(keyword, new List<AcamlInjectionId>());
          this.totalEntriesIndexed++;
        }

        // A list scan keeps each injection once per keyword, making repeated scans of the same
        // document idempotent per keyword.
        if (!this.index[keyword].Contains(injectionIndex))
          this.index[keyword].Add(injectionIndex);
      }
    }

    private IEnumerable<string> ExtractPropertyValues(object objectToIndex)
    {
      var keywordsFound = new List<string>();

      // Ignored types are compared by exact runtime type, so subclasses are still scanned.
      // A value's DeclaringType (System.Type) leads into reflection objects that refer to each other without end.
      if (objectToIndex == null || this.ignoreTypes.Contains(objectToIndex.GetType()) || objectToIndex is MemberInfo)
        return keywordsFound;

      var objectProperties = objectToIndex.GetType().GetProperties().Where(pi => pi.CanRead);
      foreach (var pi in objectProperties)
      {
        var foundValue = HandleBaseCase(objectToIndex, pi);
        if (!string.IsNullOrEmpty(foundValue))
        {
          keywordsFound.Add(foundValue);
        }
        else if (pi.PropertyType != typeof(string) && pi.PropertyType != typeof(DateTime) && pi.GetIndexParameters().Length == 0)
        {
          // No base case - scanning for base case objects recursively
          HandleNestedCase(pi, objectToIndex, keywordsFound);
        }
      }

      // Duplicates within one object are removed; duplicates across the combined injection, sample
      // and compound lists are absorbed later by AddEntry.
      return keywordsFound.Distinct();
    }

    /// <summary>
    /// Handle the nested case of indexing keywords via property scanning.
    /// </summary>
    /// <param name="pi">The property info to use from the object.</param>
    /// <param name="objectToIndex">The object to index.</param>
    /// <param name="keywordsFound">List of keywords so far</param>
    private void HandleNestedCase(PropertyInfo pi, object objectToIndex, List<string> keywordsFound)
    {
      try
      {
        var recursiveObject = pi.GetValue(objectToIndex, null);
        // Only IList collections are expanded item by item. Other enumerables are walked as
        // ordinary objects through their own properties.
        var recursiveObjects = recursiveObject as System.Collections.IList;

        if (recursiveObjects != null)
        {
          foreach (var item in recursiveObjects)
          {
            var currentRoutedObject = item;
            keywordsFound.AddRange(ExtractPropertyValues(currentRoutedObject));
          }
        }
        else
        {
          keywordsFound.AddRange(ExtractPropertyValues(recursiveObject));
        }
      }
      catch (TargetInvocationException)
      {
        TraceDataAccess.Log.Warning("AcamlFullTextIndex: Could not process property '{0}' in object tree '{}'", pi.Name);
      }
      catch (TargetParameterCountException)
      {
        // We should not receive this exception because we exclude indexed property by GetIndexParameters();
        TraceDataAccess.Log.Warning("AcamlDocumentIndex: Could not process indexed property '{0}' of object '{1}'", pi.Name, objectToIndex.GetType());
      }
    }

    /// <summary>
    /// Scans the injection container for all string-values an adds it to the index. Will consider InjectionSetup and InjectionParams
    /// and all parent objects.
    /// </summary>
    /// <param name="docId">The document identifier.</param>
    /// <param name="injection">The injection to index.</param>
    /// <param name="injectionsProvider">The injections provider.</param>
    /// <param name="samplesProvider">The samples provider.</param>
    /// <param name="cancellationToken">The cancellation Token to abort this operation.</param>
    private void ScanInjectionContainer(Guid docId, IInjectionContainer injection, IInjectionsProvider injectionsProvider, ISamplesProvider samplesProvider, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();

      // Add all properties for current injection
      var keywords = this.ExtractPropertyValues(injection).ToList();

      // Add all properties of sample
      var sample = injectionsProvider.GetParentSample(injection.TryGetGuid());
      // ExtractPropertyValues returns an empty list for null, so a missing sample contributes no
      // keywords.
      keywords.AddRange(this.ExtractPropertyValues(sample));

      // Add all properties of sample location and sample group
      var sampleGroup = samplesProvider.GetSample(sample.TryGetGuid());
      keywords.AddRange(this.ExtractPropertyValues(sampleGroup));

      // Add all properties of injection compounds
      foreach (var compound in injectionsProvider.GetInjectionCompounds(injection, null, false))
      {
        keywords.AddRange(this.ExtractPropertyValues(compound));
        cancellationToken.ThrowIfCancellationRequested();
      }

      // Create entries for all keywords found
      foreach (var keyword in keywords)
        this.AddEntry(keyword, injection.GetGuid(), docId);
    }

    private void ScanInjectionContainers(IACAML acaml)
    {
      var docId = acaml.Doc.GetGuid();

      var injectionsProvider = DataProviderFactory.Instance.GetProvider<InjectionsProvider>(acaml);
      var samplesParamsProvider = DataProviderFactory.Instance.GetProvider<SamplesProvider>(acaml);
      var injections = injectionsProvider.Injections;

      foreach (var injection in injections)
      {
        // Assigning loop variable to temp variable because of closure
        var currentInjectionContainer = injection;
        // Tasks are appended to a plain List without the lock. Concurrent Generate calls may
        // therefore race on this list.
        backgroundTasks.Add(
          Task.Factory.StartNew(
            () => ScanInjectionContainer(docId, currentInjectionContainer, injectionsProvider, samplesParamsProvider, token), token));
      }
    }

    /// <summary>
    /// Scans the injection params container for all string-values an adds it to the index.
    /// </summary>
    /// <param name="docId">The document identifier.</param>
    /// <param name="injectionContainer">The injection container.</param>
    /// <param name="cancellationToken">The cancellation Token to abort this operation.</param>
    private void ScanInjectionParamsContainer(Guid docId, IInjectionContainer injectionContainer, CancellationToken cancellationToken)
    {
      cancellationToken.ThrowIfCancellationRequested();


      var keywords = this.ExtractPropertyValues(injectionContainer);
      foreach (var keyword in keywords)
      {
        this.AddEntry(keyword, injectionContainer.TryGetGuid(), docId);
        cancellationToken.ThrowIfCancellationRequested();
      }
    }

    private void ScanInjectionParamsContainers(IACAML acaml)
    {
      var docId = acaml.Doc.GetGuid();

      var injectionsProvider = DataProviderFactory.Instance.GetProvider<InjectionsProvider>(acaml);
      var injections = injectionsProvider.Injections;

      foreach (var injection in injections)
      {
        // Assigning loop variable to temp variable because of closure
        var currentInjectionContainer = injection;
        backgroundTasks.Add(
          Task.Factory.StartNew(
            () => ScanInjectionParamsContainer(docId, currentInjectionContainer, token), token));
      }
    }

    /// <summary>
    /// Waits for background task completion.
    /// </summary>
    internal void WaitForAll()
    {
      try
      {
        // Create local variable since the variable might be invalidated by Dispose() while we're still waiting
        var toArray = this.backgroundTasks.Where(t => t != null).ToArray();
        Task.WaitAll(toArray);
      }
      catch (OperationCanceledException)
      {
      }
      catch (AggregateException ex)
      {
        // Throw exceptions unless they are side-effects of cancellation
        var realExceptions = ex.InnerExceptions
          .Select(innerException => new { innerException, canceledException = innerException as OperationCanceledException })
          .Where(a => a.canceledException == null)
          .Select(a => a.innerException);

        // Only the first non-cancellation failure is logged and rethrown. When that happens the
        // current Reset skips clearing the index, but the task list is cleared for later calls.
        foreach (var exception in realExceptions)
        {
          TraceDataAccess.Log.Exception(exception);
          this.backgroundTasks.Clear();
          throw exception;
        }
      }

      this.backgroundTasks.Clear();
    }
  }
}
