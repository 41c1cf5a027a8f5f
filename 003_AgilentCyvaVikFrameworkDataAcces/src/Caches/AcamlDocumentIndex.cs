/*
 * Builds an in-memory index of one document's object tree by walking its readable properties with
 * reflection, starting at the root passed to Generate. An object that implements IObjectBaseType
 * is recorded when one of its string properties, or object-typed properties holding a string,
 * parses as a Guid; other properties are descended into. List elements are handed to thread-pool
 * tasks while the depth is below a limit and are walked inline after that. Two maps share one
 * lock: objectInfoIndex keeps the first info seen per Guid, while referenceIndex collects every
 * distinct occurrence per Guid. The query and removal methods read and prune these maps
 * afterwards, and Reset waits for outstanding tasks before clearing both.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches
{
    /// <summary>
    /// Holds the two Guid maps for one document, plus the list of walker tasks that Generate and
    /// Reset wait on.
    /// </summary>
    internal sealed class AcamlDocumentIndex
    {
        // This object should never be null.
        private readonly ConcurrentDictionary<Guid, DocumentIndexObjectInfo> objectInfoIndex;

        // This value controls the amount of recursion levels that will be handled in parallel
        // before falling back to sequential handling. Is used to avoid starting too many threads
        // that will exhaust the Thread Pool. 4 seems to be a decent level for a good processor.
        private readonly int parallelRecursionDepth;
        /// <summary>
        /// Maps a Guid to every distinct DocumentIndexObjectInfo found for it, including reference
        /// objects that carry the same Guid as the object they point to; the inner lists are
        /// changed only under syncRoot.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, List<DocumentIndexObjectInfo>> referenceIndex;
        /// <summary>
        /// Guards the inner reference lists, the shared tasks list, and the bulk removal and clear
        /// operations.
        /// </summary>
        private readonly object syncRoot = new object();
        /// <summary>
        /// Every task started by SpawnParallelTasks is appended here; WaitForAll prunes the
        /// finished ones.
        /// </summary>
        private readonly List<Task> tasks;

        internal AcamlDocumentIndex()
        {
            this.referenceIndex = new ConcurrentDictionary<Guid, List<DocumentIndexObjectInfo>>();
            this.objectInfoIndex = new ConcurrentDictionary<Guid, DocumentIndexObjectInfo>();

            this.tasks = new List<Task>();
            // The root is walked at depth 0, so lists found on objects at depths 0 to 3 get one
            // task per element, and deeper lists are walked inline.
            this.parallelRecursionDepth = 4;
        }

        /// <summary>
        /// Set by Generate from the Guid of acaml.Doc.
        /// </summary>
        internal Guid DocId { get; private set; }

        internal int ObjectInfoIndexCount
        {
            get => this.objectInfoIndex.Count;
        }

        /// <summary>
        /// Wraps the instance with its parent, declaring property and list context, then indexes it
        /// exactly as an object found during the walk would be.
        /// </summary>
        internal void Add(IObjectBaseType instance, object parentInstance, PropertyInfo declaringProperty, bool isListElement = false, IList containingList = null)
        {
            instance = ParamValidator.CheckNotNull(instance, nameof(instance));

            this.Add(new DocumentIndexObjectInfo(instance, parentInstance, declaringProperty, isListElement, containingList));
        }

        /// <summary>
        /// Runs the whole walk and only returns after all spawned tasks have been waited on.
        /// </summary>
        internal void Generate(IACAML acaml, CancellationToken cancellationToken)
        {
            acaml = ParamValidator.CheckNotNull(acaml, nameof(acaml));
            acaml.Doc = ParamValidator.CheckNotNull(acaml.Doc, "acaml.Doc");

            this.DocId = acaml.Doc.GetGuid();

            // The root has no parent, no declaring property and no containing list, and it starts
            // at depth 0.
            this.ExtractIdValues(acaml, null, null, false, null, cancellationToken, 0);

            // A cancellation inside a task is dropped by WaitForAll, while a cancellation on this
            // thread propagates from ThrowIfCancellationRequested.
            this.WaitForAll(this.tasks);
        }

        internal IEnumerable<T> GetEntriesOfType<T>() where T : class, IObjectBaseType
        {
            // Matches the exact runtime type, so subclasses of T are not returned, and types whose
            // name contains "RefType" never appear here; ToList returns a snapshot.
            return this.objectInfoIndex.Where(entry => entry.Value.Instance.GetType() == typeof(T)).Select(entry => entry.Value.Instance as T).ToList();
        }

        internal DocumentIndexObjectInfo GetObjectInfo(Guid id)
        {
            // Returns null when the id was never indexed or has been removed.
            this.objectInfoIndex.TryGetValue(id, out var value);

            return value;
        }

        internal IEnumerable<DocumentIndexObjectInfo> GetReferencesOfType<T>() where T : class, IObjectBaseType
        {
            var references = new List<DocumentIndexObjectInfo>();

            foreach (var indexEntry in this.referenceIndex)
            {
                // Scans every occurrence list and matches the exact runtime type, so reference
                // objects of type T are found here even though objectInfoIndex skips them.
                references.AddRange(indexEntry.Value.Where(entry => entry.Instance.GetType() == typeof(T)));
            }

            return references;
        }

        internal IEnumerable<DocumentIndexObjectInfo> GetRelatedObjects(Guid id)
        {
            // Returns null for an unknown id; otherwise returns the live list held in
            // referenceIndex, not a copy.
            this.referenceIndex.TryGetValue(id, out var value);

            return value;
        }

        /// <summary>
        /// Identifies if the item (or the item with the given id) is still referenced in e.g. in containing lists (for example CustomFields)  or from outside the document.
        /// </summary>
        /// <param name="item">The item that should be checked.</param>
        /// <returns>TRUE, if the object is still referenced or FALSE, if it can savely be removed.</returns>
        internal bool HasReferences(IObjectBaseType item)
        {
            return item != null && this.HasReferences(item.GetGuid());
        }

        /// <summary>
        /// Identifies if the object with the given id is still referenced in e.g. in containing lists (for example CustomFields)  or from outside the document.
        /// </summary>
        /// <param name="id">The id of the object that should be checked.</param>
        /// <returns>TRUE, if the object is still referenced or FALSE, if it can savely be removed.</returns>
        internal bool HasReferences(Guid id)
        {
            var references = this.GetRelatedObjects(id);

            // One occurrence means only the object itself: for example, a defining object plus one
            // reference entry gives a Count of 2 and returns true. An unknown id, or a list
            // reduced to a single entry, returns false.
            return references != null && references.Count() > 1;
        }

        internal void RemoveFromDependencyList(IObjectBaseType referenceToRemove)
        {
            if (referenceToRemove == null)
            {
                return;
            }

            lock (this.syncRoot)
            {
                // The Guid key stays in place even if its list becomes empty, so HasReferences
                // then reports false for it.
                this.referenceIndex.TryGetValue(referenceToRemove.GetGuid(), out var references);

                if (references == null)
                {
                    return;
                }

                // Only entries holding this same instance are dropped; other occurrences sharing
                // its Guid remain.
                var objectReferences = references.Where(r => r.Instance == referenceToRemove).ToList();

                for (var i = objectReferences.Count - 1; i >= 0; i--)
                {
                    references.Remove(objectReferences[i]);
                }
            }
        }

        /// <summary>
        /// A null sequence is ignored, and null elements are skipped by the single-item overload.
        /// </summary>
        internal void RemoveFromDependencyList(IEnumerable<IObjectBaseType> referencesToRemove)
        {
            if (referencesToRemove == null)
            {
                return;
            }

            foreach (var reference in referencesToRemove)
            {
                this.RemoveFromDependencyList(reference);
            }
        }

        /// <summary>
        /// Removes the object's whole Guid entry from both maps. When removeFromObjectModel is
        /// true, it also calls RemoveObjectInstance on every recorded occurrence.
        /// </summary>
        internal void RemoveWithRelated(IObjectBaseType objectToRemove, bool removeFromObjectModel = true)
        {
            if (objectToRemove == null)
            {
                return;
            }

            lock (this.syncRoot)
            {
                var relatedObjects = this.GetRelatedObjects(objectToRemove.GetGuid());

                if (relatedObjects != null)
                {
                    // Iterates the list that was already fetched, so removing its key from the
                    // dictionary during the loop does not disturb the enumeration.
                    foreach (var info in relatedObjects)
                    {
                        if (info.Instance != null)
                        {
                            this.Remove(info.Instance.GetGuid());
                        }

                        if (removeFromObjectModel)
                        {
                            info.RemoveObjectInstance();
                        }
                    }
                }

                // Runs even when no occurrence list existed, so an objectInfoIndex entry without
                // occurrences is still dropped.
                this.Remove(objectToRemove.GetGuid());
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Info(System.String)", Justification = "Log entries must not be translated.")]
        internal void Reset()
        {
            TraceDataAccess.Log.Info("Generation of document index aborted.");
            // Waiting first keeps running tasks from re-adding entries after the clear; a
            // non-cancellation failure from a task is rethrown here, and the clear below is then
            // skipped.
            this.WaitForAll(this.tasks);

            lock (this.syncRoot)
            {
                this.referenceIndex.Clear();
                this.objectInfoIndex.Clear();
            }
        }

        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "Agilent.Chromatography.DataAnalysis.Diagnostics.TraceBase.Warning(System.String)",
            Justification = "Trace messages do not need to be localizable.")]
        private void Add(DocumentIndexObjectInfo objInfo)
        {
            objInfo = ParamValidator.CheckNotNull(objInfo, nameof(objInfo));

            // An info without an instance is logged and ignored rather than rejected.
            if (objInfo.Instance == null)
            {
                TraceDataAccess.Log.Warning("Cannot add empty entry to document index. Element skipped.");
                return;
            }

            var guid = objInfo.Instance.GetGuid();
            // A type whose name contains "RefType" is only listed as an occurrence, so
            // objectInfoIndex keeps the defining object for that Guid.
            var refType = objInfo.Instance.GetType().Name.Contains("RefType");

            // The check and the add are not atomic, but TryAdd keeps whichever info arrived first,
            // so the first writer wins.
            if (!this.objectInfoIndex.ContainsKey(guid) && !refType)
            {
                this.objectInfoIndex.TryAdd(guid, objInfo);
            }

            // List<T> is not thread-safe, and parallel walkers can add to the same Guid, so the
            // list creation and append are done under the lock.
            lock (this.syncRoot)
            {
                if (!this.referenceIndex.ContainsKey(guid))
                {
                    this.referenceIndex.TryAdd(guid, new List<DocumentIndexObjectInfo>());
                }

                // An info that Contains already finds in the list is not appended a second time.
                if (!this.referenceIndex[guid].Contains(objInfo))
                {
                    this.referenceIndex[guid].Add(objInfo);
                }
            }
        }

        private void ExtractIdValues(
            object objectToIndex,
            object parentObject,
            PropertyInfo declaringProperty,
            bool isListElement,
            IList containingList,
            CancellationToken cancellationToken,
            int recursionDepth)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // The item itself is null: Skip
            if (objectToIndex == null)
            {
                return;
            }

            // Special cases: Never handle child nodes, even if they are object Guids.
            if (declaringProperty != null)
            {
                // Properties with these names stop the descent, so nothing beneath them is
                // indexed.
                if (declaringProperty.Name.Equals("CustomFields") || declaringProperty.Name.Equals("ComplexCustomFields") || declaringProperty.Name.Equals("DeclaringType") ||
                    declaringProperty.Name.Equals("PropertyName"))
                {
                    return;
                }
            }

            // Properties without a getter are excluded because each property is read through
            // GetValue.
            var properties = objectToIndex.GetType().GetProperties().Where(pi => pi.CanRead);

            // For each property of the object given check whether the property is the
            // Id property or a complex type that might has such a code. If there is the Id
            // add to cache. Else repeat for complex type
            foreach (var pi in properties)
            {
                cancellationToken.ThrowIfCancellationRequested();

                // The object is offered to Add once for each Guid-parsable string property it has;
                // the duplicate checks in Add stop extra entries. Any property that is not such a
                // Guid string goes on to the nested handling.
                var isBaseGuid = this.HandleBaseCase(objectToIndex, parentObject, pi, declaringProperty, isListElement, containingList, cancellationToken);

                if (!isBaseGuid)
                {
                    cancellationToken.ThrowIfCancellationRequested();

                    this.HandleNestedCase(objectToIndex, pi, cancellationToken, recursionDepth);
                }
            }
        }

        private bool HandleBaseCase(
            object objectToIndex,
            object parentObject,
            PropertyInfo currentProperty,
            PropertyInfo declaringProperty,
            bool isListElement,
            IList containingList,
            CancellationToken cancellationToken)
        {
            var isGuidHandledAsBaseCase = false;
            var isObjectId = false;

            cancellationToken.ThrowIfCancellationRequested();

            try
            {
                // Workaround for dynamic field accessor. Handle "object-typed" properties if they can be cast to strings.
                if (currentProperty.PropertyType == typeof(object))
                {
                    // Only the runtime value decides this case, so an object-typed property
                    // holding a non-string value falls through to the nested handling.
                    isObjectId = currentProperty.GetValue(objectToIndex, null) is string;
                }

                // The TryParse is performed to also handle objects of type "string" that contains a guid value (especially for the referenced xyz type objects that refer to objects of type xyz)
                if (currentProperty.PropertyType == typeof(string) || isObjectId)
                {
                    var val = currentProperty.GetValue(objectToIndex, null);
                    // A Guid string on an object that does not implement IObjectBaseType is not
                    // indexed.
                    if (val != null && Guid.TryParse(val.ToString(), out _) && objectToIndex is IObjectBaseType ibt)
                    {
                        this.Add(ibt, parentObject, declaringProperty, isListElement, containingList);
                        isGuidHandledAsBaseCase = true;
                    }
                }
            }
            catch (TargetInvocationException)
            {
                // TargetInvocationException wraps an exception thrown by the property getter; the
                // property is logged and passed to the nested handling.
                TraceDataAccess.Log.Warning("AcamlDocumentIndex: Could not process property '{0}' in object tree '{1}'", currentProperty.Name, objectToIndex.GetType());
                return false;
            }

            return isGuidHandledAsBaseCase;
        }

        private bool HandleNestedCase(object objectToIndex, PropertyInfo currentProperty, CancellationToken cancellationToken, int recursionDepth)
        {
            var recursed = false;

            // Strings and DateTime values are treated as leaves. Indexed properties are skipped
            // because GetValue without index arguments cannot read them.
            if (currentProperty.PropertyType != typeof(string) && currentProperty.PropertyType != typeof(DateTime) && currentProperty.GetIndexParameters().Length == 0)
            {
                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    var newProp = currentProperty.GetValue(objectToIndex, null);

                    // Any IList, including arrays, takes the per-element path; its elements are
                    // marked as list elements, and the list is recorded as their container.
                    if (newProp is IList newPropAsList)
                    {
                        this.SpawnParallelTasks(newPropAsList, currentProperty, objectToIndex, cancellationToken, recursionDepth);
                    }
                    else
                    {
                        // A null value ends the branch at the null check in ExtractIdValues.
                        this.ExtractIdValues(newProp, objectToIndex, currentProperty, false, null, cancellationToken, recursionDepth + 1);
                    }

                    recursed = true;
                }
                catch (TargetInvocationException)
                {
                    TraceDataAccess.Log.Warning("AcamlDocumentIndex: Could not process property '{0}' of object '{1}'", currentProperty.Name, objectToIndex.GetType());
                    return false;
                }
                catch (TargetParameterCountException)
                {
                    TraceDataAccess.Log.Warning("AcamlDocumentIndex: Could not process indexed property '{0}' of object '{1}'", currentProperty.Name, objectToIndex.GetType());
                    return false;
                }
            }

            return recursed;
        }

        private void Remove(Guid id)
        {
            // Drops the id from both maps; callers hold syncRoot around this.
            this.referenceIndex.TryRemove(id, out _);
            this.objectInfoIndex.TryRemove(id, out _);
        }

        private void SpawnParallelTasks(IList list, PropertyInfo currentProperty, object objectToIndex, CancellationToken cancellationToken, int recursionDepth)
        {
            // The array is sized to the list, but slots for elements walked inline stay null, and
            // WaitForAll filters them out.
            var tasksToWaitFor = new Task[list.Count];
            var currentTask = 0;

            foreach (var itemVal in list)
            {
                // Per-iteration copies give each lambda its own element rather than a shared loop
                // variable.
                var itemValCopy = itemVal;
                var currentPropInfoCopy = currentProperty;

                // Handle under this level in parallel until the recursion depth has been reached
                if (recursionDepth < this.parallelRecursionDepth)
                {
                    // If the token is already cancelled, StartNew produces a cancelled task
                    // without running the delegate.
                    tasksToWaitFor[currentTask] = Task.Factory.StartNew(
                        () =>
                    {
                        this.ExtractIdValues(itemValCopy, objectToIndex, currentPropInfoCopy, true, list, cancellationToken, recursionDepth + 1);
                    }, cancellationToken);

                    lock (this.syncRoot)
                    {
                        // Also recorded in the shared list so that Generate and Reset can wait
                        // for, and prune, every task.
                        this.tasks.Add(tasksToWaitFor[currentTask]);
                    }
                }
                else
                {
                    // Beyond the depth limit, the element is walked on the current thread.
                    this.ExtractIdValues(itemValCopy, objectToIndex, currentProperty, true, list, cancellationToken, recursionDepth + 1);
                }

                currentTask++;
            }

            // Blocks until this list's elements are indexed, so a parent's walk only returns after
            // its subtree is indexed.
            this.WaitForAll(tasksToWaitFor);
        }

        private void WaitForAll(IEnumerable<Task> tasksToWait)
        {
            try
            {
                Task[] runningTasks;
                lock (this.syncRoot)
                {
                    // A snapshot is taken under the lock because other threads may append to the
                    // shared tasks list while it is being enumerated.
                    runningTasks = tasksToWait.Where(t => t != null).ToArray();
                }

                // Throws AggregateException if any awaited task faulted or was cancelled.
                Task.WaitAll(runningTasks);

                lock (this.syncRoot)
                {
                    // Only tasks that ran to completion are removed here. When the wait fails,
                    // all completed tasks are removed below.
                    this.tasks.RemoveAll(t => t != null && t.Status == TaskStatus.RanToCompletion);
                }
            }
            catch (AggregateException ex)
            {
                lock (this.syncRoot)
                {
                    // After a failure, faulted and cancelled tasks count as completed and are
                    // pruned too.
                    this.tasks.RemoveAll(t => t != null && t.IsCompleted);
                }

                // Cancellations are dropped. The first other exception is logged and rethrown,
                // which ends the loop; if every inner exception was a cancellation, the method
                // returns normally.
                var nonCancelExceptions = ex.InnerExceptions.Select(innerException => new { innerException, canceledException = innerException as OperationCanceledException }).Where(a => a.canceledException == null).Select(a => a.innerException);

                foreach (var exception in nonCancelExceptions)
                {
                    TraceDataAccess.Log.Exception(exception);
                    throw exception;
                }
            }
        }
    }
}
