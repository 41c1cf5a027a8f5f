/*
 * Loads a sequence ACAML from a stream and prefetches injection ACAML streams as background jobs
 * in a cache tied to that sequence document. It then merges users, method configurations, methods,
 * calibration curves and injection results from those injection documents into the sequence
 * document. LoadSequenceAcaml has to run first; most other members throw DataLoadingException
 * until it has. Prefetching marks the cache as initializing. MergeInjectionAcamls waits for that
 * to end, merges whatever loaded, empties the cache and reports failed loads together.
 * GetFinalizedAcaml raises the loading-completed event and hands the merged document to the
 * reader/writer services for post-load preparation.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Agilent.Acaml.Utilities;
using Agilent.CyvaVik.Framework.Common.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
using Agilent.CyvaVik.Framework.DataAccess.PluginInfrastructure;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    /// <summary>
    /// Reads a sequence ACAML whose injection related data is held in separate files and merges them.
    /// </summary>
    internal sealed class DistributedAcamlReader : IAcamlReader, IDisposable
    {
        #region Fields

        private readonly IAcamlReaderWriterServices _readerWriterServices;
        /// <summary>
        /// Null until LoadSequenceAcaml assigns it. If deserialization throws, any earlier document
        /// stays in place; if only the modified-cache update throws, the new document is already
        /// assigned.
        /// </summary>
        private IACAML _sequenceAcaml;

        #endregion

        #region Constructor

        public DistributedAcamlReader(IAcamlReaderWriterServices readerWriterServices)
        {
            _readerWriterServices = ParamValidator.CheckNotNull(readerWriterServices, "readerWriterServices");
        }

        #endregion

        #region IAcamlReader members

        public void LoadSequenceAcaml(Stream acamlStream)
        {
            ParamValidator.CheckNotNull(acamlStream, "acamlStream");

            try
            {
                _sequenceAcaml = _readerWriterServices.Deserialize(acamlStream);
                // The modified cache is looked up by the sequence document itself, so it has to be
                // fetched again after each load.
                AcamlModifiedCacheHandler.GetCache(_sequenceAcaml).Update(_sequenceAcaml);
            }
            catch (DataChecksumException ex)
            {
                // Checksum failures are logged and rethrown unchanged, so callers can tell them
                // apart from the general load failures that are wrapped below.
                var message = String.Format(CultureInfo.InvariantCulture, "Could not load Sequence-ACAML : {0}", ex.Message);
                TraceDataAccess.Log.Error(message);
                throw;
            }
            catch (Exception ex)
            {
                var message = String.Format(CultureInfo.InvariantCulture, "Could not load Sequence-ACAML : {0}", ex.Message);
                TraceDataAccess.Log.Error(message);
                throw new DataLoadingException(message, ex);
            }
        }

        public Guid DocId
        {
            get
            {
                if (_sequenceAcaml == null)
                {
                    throw new DataLoadingException("Sequence-ACAML not loaded.");
                }
                return _sequenceAcaml.Doc.GetGuid();
            }
        }

        public IInjectionAcamlReference[] GetInjectionReferences()
        {
            if (_sequenceAcaml == null)
            {
                throw new DataLoadingException("Sequence-ACAML not loaded.");
            }

            // Each referenced injection is a two-item tuple, and both items go into the
            // InjectionAcamlReference constructor in order.
            return _sequenceAcaml.GetReferencedInjections().Select(r => new InjectionAcamlReference(r.Item1, r.Item2)).Cast<IInjectionAcamlReference>().ToArray();
        }

        public IDisposable CreatePrefetchLock()
        {
            return new AcamlReaderPrefetchLock(this);
        }

        public void PrefetchInjectionAcaml(IInjectionAcamlReference injectionAcamlReference, Stream acamlStream)
        {
            ParamValidator.CheckNotNull(injectionAcamlReference, "injectionAcamlReference");
            ParamValidator.CheckNotNull(acamlStream, "acamlStream");

            // This also checks that a sequence is loaded, and it marks cache initialization as
            // running before the job is queued; MergeInjectionAcamls later blocks on that through
            // WaitForCacheInitializationFinished.
            BeginInjectionAcamlPrefetching();
            Stream tempStream = null;
            try
            {
                // The caller's stream goes into a TempFileStream, rewound to position 0, that the
                // background job reads from. On success the queued job owns it, so it is disposed
                // here only when creating or queuing the job fails.
                tempStream = new TempFileStream(acamlStream) { Position = 0 };
                // The job runs the private instance overload below, which deserializes with this
                // reader's services.
                InjectionAcamlCacheHandler.GetCache(_sequenceAcaml).RunTask(new Action<InjectionAcamlPrefetchJob>(PrefetchInjectionAcaml), injectionAcamlReference, tempStream);
            }
            catch (Exception)
            {
                if (tempStream != null)
                {
                    tempStream.Dispose();
                }
                throw;
            }
        }

        public void BeginInjectionAcamlPrefetching()
        {
            if (_sequenceAcaml == null)
            {
                throw new DataLoadingException("Sequence-ACAML not loaded.");
            }
            InjectionAcamlCacheHandler.GetCache(_sequenceAcaml).BeginCacheInitialization();
        }

        public void EndInjectionAcamlPrefetching()
        {
            // Returns quietly instead of throwing, so Dispose is harmless on a reader that never
            // loaded a sequence.
            if (_sequenceAcaml == null)
            {
                return;
            }
            InjectionAcamlCacheHandler.GetCache(_sequenceAcaml).EndCacheInitialization();
        }

        public bool IsPrefetchLockEnabled
        {
            get { return InjectionAcamlCacheHandler.GetCache(_sequenceAcaml).IsCacheInitializing; }
        }

        public void MergeInjectionAcamls(IEnumerable<Guid> injectionMeasDataIds = null)
        {
            if (_sequenceAcaml == null)
            {
                throw new DataLoadingException("Sequence-ACAML not loaded.");
            }
            MergeInjectionAcamls(_sequenceAcaml, injectionMeasDataIds);
        }

        public IACAML GetFinalizedAcaml(IStorageProvider storageProvider, string documentStoragePath)
        {
            if (_sequenceAcaml == null)
            {
                throw new DataLoadingException(String.Format("Sequence-ACAML {0} not loaded.", documentStoragePath));
            }

            // The completion event carries the merged document and is raised before
            // PrepareAcamlAfterLoad runs.
            NotificationService.Instance.RaiseEvent<AsyncLoadingCompletedEvent, AsyncLoadingCompletedEventArgs>(new AsyncLoadingCompletedEventArgs(_sequenceAcaml));
            return _readerWriterServices.PrepareAcamlAfterLoad(storageProvider, _sequenceAcaml, documentStoragePath);
        }

        public void Dispose()
        {
            // Ends cache initialization, so a merge waiting on the cache is not left blocked when
            // a caller skips EndInjectionAcamlPrefetching.
            EndInjectionAcamlPrefetching();
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Static so it can merge into any sequence document whose injection cache was filled. The
        /// id filter is passed unchanged to both cache queries, so successes and failures are
        /// selected the same way.
        /// </summary>
        public static void MergeInjectionAcamls(
            IACAML sequenceAcaml, IEnumerable<Guid> injectionMeasDataIds = null)
        {
            ParamValidator.CheckNotNull(sequenceAcaml, "sequenceAcaml");

            try
            {
                var cache = InjectionAcamlCacheHandler.GetCache(sequenceAcaml);
                cache.WaitForCacheInitializationFinished(); // Wait until prefetch initialization has finished
                // Successful and failed prefetches are kept apart. Only the deserialized documents
                // (Item2) are merged, and only the exceptions (Item3) of failed jobs are reported.
                var injectionAcamls = cache.GetInjectionAcamls(injectionMeasDataIds).Select(ia => ia.Item2).ToArray();
                // Gather exceptions from failed queries
                var cacheExceptions = cache.GetFailedInjectionAcamls(injectionMeasDataIds).Select(ia => ia.Item3).ToArray();
                if (injectionAcamls.Length > 0)
                {
                    // The five merges run in parallel, and each one writes a different collection
                    // of the sequence document.
                    Parallel.Invoke(
                        () => MergeUsers(sequenceAcaml, injectionAcamls),
                        () => MergeMethodConfigurations(sequenceAcaml, injectionAcamls),
                        () => MergeMethods(sequenceAcaml, injectionAcamls),
                        () => MergeCalibrationCurves(sequenceAcaml, injectionAcamls),
                        () => MergeInjectionResults(sequenceAcaml, injectionAcamls));
                }
                // The cache is emptied even when some loads failed, before the error is raised. If
                // a merge throws, this step is skipped.
                cache.RemoveAllInjectionAcaml();

                if (cacheExceptions.Length > 0)
                {
                    // This exception is caught by the handler below and wrapped once more. Callers
                    // get a DataLoadingException whose inner exception holds the combined failure
                    // message and an AggregateException.
                    throw CreateDataLoadException("Load of Injection-ACAML(s) failed:", cacheExceptions);
                }
            }
            catch (Exception ex)
            {
                string message = String.Format(CultureInfo.InvariantCulture, "Could not merge Injection-ACAML(s): {0}", ex.Message);
                TraceDataAccess.Log.Error(message);
                throw new DataLoadingException(message, ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Exceptions are stored in cache.")]
        private void PrefetchInjectionAcaml(InjectionAcamlPrefetchJob job)
        {
            // The job is disposed after it is marked finished or failed.
            using (job)
            {
                try
                {
                    // A cancelled job throws here, and the catch below records it as a failed
                    // load.
                    job.ThrowIfCancellationRequested();
                    var injectionAcaml = _readerWriterServices.Deserialize(job.InjectionAcamlStream);
                    // Set here because injection documents are merged later without checking
                    // Resources; MergeCalibrationCurves reads it directly.
                    if (injectionAcaml.Doc.Content.Resources == null)
                    {
                        // Needed for method resource handling. It is necessary to set it here,
                        // because MergeInjectionAcamls() is called to late.
                        injectionAcaml.Doc.Content.Resources = new ResourcesType();
                    }
                    job.SetFinished(injectionAcaml);
                }
                catch (Exception ex)
                {
                    string message = String.Format(CultureInfo.InvariantCulture, "Could not load Injection-ACAML '{0}' ({1}): {2}",
                        job.InjectionFileName, job.InjectionMeasDataId, ex.Message);
                    TraceDataAccess.Log.Error(message);

                    // Errors are stored on the job instead of being thrown from the background
                    // task, and MergeInjectionAcamls reports them through
                    // GetFailedInjectionAcamls.
                    job.SetFailed(new DataLoadingException(message, ex));
                }
            }
        }

        private static void MergeUsers(IACAML sequenceAcaml, IEnumerable<IACAML> injectionAcamls)
        {
            // Users are deduplicated by Key() across all injections, and the first one in
            // injection order wins. Example: if injections A and B both carry key "u1" and the
            // sequence does not, A's copy is added once; if the sequence already has "u1", neither
            // is added.
            var keysInSequence = GetKeys((IEnumerable<IVersionedObjectBaseType>)sequenceAcaml.Doc.Content.Users);
            var userGroups = injectionAcamls.
                SelectMany(i => i.Doc.Content.Users).
                GroupBy(m => m.Key()).
                Select(grp => grp.First()).
                Where(m => !keysInSequence.Contains(m.Key()));

            sequenceAcaml.Add(userGroups.ToList());
        }

        private static void MergeMethodConfigurations(IACAML sequenceAcaml, IEnumerable<IACAML> injectionAcamls)
        {
            var keysInSequence = GetKeys((IEnumerable<IMethodConfigurationType>)sequenceAcaml.Doc.Content.MethodConfigurations);
            var infoGroups = injectionAcamls.
                SelectMany(i => i.Doc.Content.MethodConfigurations).
                GroupBy(m => m.Key()).
                Select(grp => grp.First()).
                Where(m => !keysInSequence.Contains(m.Key()));

            sequenceAcaml.Add(infoGroups.ToList());
        }

        private static void MergeMethods(IACAML sequenceAcaml, IEnumerable<IACAML> injectionAcamls)
        {
            // Same first-wins merge by Key(). Methods and injection results are the only merged
            // objects also passed to the modified cache.
            var keysInSequence = GetKeys((IEnumerable<IVersionedObjectBaseType>)sequenceAcaml.Doc.Content.Methods);
            var infoGroups = injectionAcamls.
                SelectMany(i => i.Doc.Content.Methods).
                GroupBy(m => m.Key()).
                Select(grp => grp.First()).
                Where(m => !keysInSequence.Contains(m.Key())).
                ToList();

            sequenceAcaml.Add(infoGroups);
            AcamlModifiedCacheHandler.GetCache(sequenceAcaml).Update(infoGroups);
        }

        private static void MergeCalibrationCurves(IACAML sequenceAcaml, IEnumerable<IACAML> injectionAcamls)
        {
            // The sequence side may have no Resources, which gives an empty key set so every curve
            // counts as new. Calibration curves are matched by Id, not Key().
            var keysInSequence = sequenceAcaml.Doc.Content.Resources != null ? GetKeys((IEnumerable<IObjectBaseType>)sequenceAcaml.Doc.Content.Resources.CalibrationCurves) : new HashSet<string>();
            var infoGroups = injectionAcamls.
                SelectMany(i => i.Doc.Content.Resources.CalibrationCurves).
                GroupBy(m => m.Id).
                Select(grp => grp.First()).
                Where(m => !keysInSequence.Contains(m.Id));

            sequenceAcaml.Add(infoGroups.ToList());
        }

        private static void MergeInjectionResults(IACAML sequenceAcaml, IEnumerable<IACAML> injectionAcamls)
        {
            // A sequence without an Injections section gives an empty key set. The injection side
            // is read without a null check.
            var keysInSequence = sequenceAcaml.Doc.Content.Injections != null ? GetKeys((IEnumerable<IVersionedObjectBaseType>)sequenceAcaml.Doc.Content.Injections.Results) : new HashSet<string>();
            var infoGroups = injectionAcamls.
                SelectMany(i => i.Doc.Content.Injections.Results).
                GroupBy(m => m.Key()).
                Select(grp => grp.First()).
                Where(m => !keysInSequence.Contains(m.Key())).
                ToList();

            sequenceAcaml.Add(infoGroups);
            AcamlModifiedCacheHandler.GetCache(sequenceAcaml).Update(infoGroups);
        }

        private static DataLoadingException CreateDataLoadException(
            string message, IEnumerable<Exception> exceptions)
        {
            // The message starts with the caller's text, then each inner message on its own line,
            // e.g. "Load of Injection-ACAML(s) failed:", a newline, and one "Could not load
            // Injection-ACAML ..." line per failure.
            var builder = new StringBuilder();
            builder.Append(message);
            foreach (Exception ex in exceptions)
            {
                builder.AppendLine();
                builder.Append(ex.Message);
            }
            return new DataLoadingException(builder.ToString(), new AggregateException(exceptions));
        }

        private static HashSet<string> GetKeys(IEnumerable<IVersionedObjectBaseType> obj)
        {
            // A null collection gives an empty set, so every matching object from the injections
            // is treated as new.
            return obj == null ? new HashSet<string>() : new HashSet<string>(obj.Select(o => o.Key()));
        }

        private static HashSet<string> GetKeys(IEnumerable<IObjectBaseType> obj)
        {
            // Objects without versioning are keyed by Id instead of Key().
            return obj == null ? new HashSet<string>() : new HashSet<string>(obj.Select(o => o.Id));
        }

        private static HashSet<string> GetKeys(IEnumerable<IMethodConfigurationType> obj)
        {
            return obj == null ? new HashSet<string>() : new HashSet<string>(obj.Select(o => o.Key()));
        }

        #endregion
    }
}
