/*
 * Splits an in-memory ACAML document into one sequence stream plus one stream per injection result
 * that has an external result path, with all the work done in the constructor. The constructor
 * prepares the document and hides its storage path. It gathers each injection's result, method,
 * configuration, calibration curves and users into contexts, and removes those objects from the
 * master document. It then serializes the sequence part and the injection parts in parallel into
 * temporary file streams. A finally block puts the removed objects back and restores the path,
 * even when serialization fails. Callers read the streams, mark what they persisted, and disposal
 * then refreshes the modified cache for saved parts and disposes every stream.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

    /// <summary>
    /// Abstracts the ACAML writing process for a distributed ACAML.
    /// </summary>
    internal sealed class DistributedAcamlWriter : IAcamlWriter
    {
        /// <summary>
        /// All serialization happens here, so a constructed writer already holds its streams; any
        /// failure surfaces as a DataUpdateException. pathHelper is not checked here and is only
        /// handed to PrepareAcamlBeforeSave.
        /// </summary>
        public DistributedAcamlWriter(IPathHelper pathHelper,
            IAcamlReaderWriterServices readerWriterServices, IACAML acaml, string fileName,
            bool saveOnlyChangedData, bool updateMetadata)
        {
            _readerWriterServices = ParamValidator.CheckNotNull(
                readerWriterServices, "readerWriterServices");
            _acaml = ParamValidator.CheckNotNull(acaml, "acaml");

            _saveOnlyChangedData = saveOnlyChangedData;

            try
            {
                // Runs before anything is removed, so the preparation sees the complete document.
                _readerWriterServices.PrepareAcamlBeforeSave(pathHelper, acaml, fileName,
                    updateMetadata);

                // mask the storage path for writing, so the FileRefs stay as in the master acaml
                var originalStoragePath = _acaml.DocumentStoragePath;
                _acaml.DocumentStoragePath = null;

                // Contexts are built while the document is still whole, because they look up
                // methods, configurations, calibration curves and users in _acaml.
                var injectionContexts = CreateInjectionContexts();

                try
                {
                    // Removal comes before the SequenceContext and the serialization, so the
                    // sequence stream leaves out the injection results, their methods,
                    // configurations and calibration curves. Users are not removed, so they stay
                    // in the sequence document and are also copied into each injection document.
                    RemoveInjectionContextsFromSequenceAcaml(injectionContexts);

                    // Built after the removal, so its collections hold only the objects that stay
                    // in the sequence document; ClearChangesOnSaved later refreshes the cache from
                    // exactly these collections.
                    _sequenceAcamlContext = new SequenceContext(_acaml);

                    CreateAcamlStreams(injectionContexts);
                }
                finally
                {
                    // In the finally block so the master document gets its injection objects back
                    // even when CreateAcamlStreams throws.
                    MergeInjectionContextsIntoSequenceAcaml(injectionContexts);

                    _acaml.DocumentStoragePath = originalStoragePath;
                }
            }
            catch (Exception e)
            {
                // AggregatedMessage is used because CreateAcamlStreams can throw one
                // AggregateException that carries the sequence and injection failures together.
                string message = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Could not save ACAML : {0}", e.AggregatedMessage());

                TraceDataAccess.Log.Error(message);

                throw new DataUpdateException(message, e);
            }
        }

        public System.IO.Stream SequenceAcamlStream
        {
            get { return _sequenceAcamlStream; }
        }

        public IDictionary<Guid, IInjectionAcamlPart> InjectionAcamlsParts
        {
            get { return _injectionAcamlParts; }
        }

        /// <summary>
        /// Without this call ClearChangesOnSaved passes none of the sequence objects to the cache.
        /// </summary>
        public void SetSequenceAcamlSaved()
        {
            _sequenceAcamlSaved = true;
        }

        /// <summary>
        /// Only objects from parts marked as saved are handed to cache.Update; the sequence objects
        /// count only after SetSequenceAcamlSaved, and each injection counts through its IsSaved
        /// flag.
        /// </summary>
        public void ClearChangesOnSaved()
        {
            var cache = AcamlModifiedCacheHandler.GetCache(_acaml);

            if (_sequenceAcamlSaved)
            {
                cache.Update(_sequenceAcamlContext.Methods);
                cache.Update(_sequenceAcamlContext.Instruments);
                cache.Update(_sequenceAcamlContext.SeparationMedia);
                cache.Update(_sequenceAcamlContext.SampleSetupContexts);
                cache.Update(_sequenceAcamlContext.SampleMeasDataContexts);
                cache.Update(_sequenceAcamlContext.SampleSetups);
                cache.Update(_sequenceAcamlContext.SampleMeasDatas);
                cache.Update(_sequenceAcamlContext.InjectionMeasDatas);
            }

            // The cast holds because PopulateInjectionStreams adds only InjectionAcamlPart
            // instances. Users of an injection are not passed to the cache here.
            foreach (var acamlPart in _injectionAcamlParts.Values.Cast<InjectionAcamlPart>())
            {
                if (acamlPart.IsSaved)
                {
                    cache.Update(acamlPart.Context.DataAnalsisMethod);
                    cache.Update(acamlPart.Context.InjectionResult);
                }
            }
        }

        /// <summary>
        /// Disposal first refreshes the modified cache and then releases the streams, so callers
        /// must mark saved parts before disposing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Locks _syncRoot and disposes the injection streams in parallel. Parts without a stream,
        /// which are unchanged injections under saveOnlyChangedData, are skipped. Afterwards
        /// SequenceAcamlStream is null and InjectionAcamlsParts is empty.
        /// </summary>
        public void Clear()
        {
            lock (_syncRoot)
            {
                if (_sequenceAcamlStream != null)
                {
                    _sequenceAcamlStream.Dispose();
                    _sequenceAcamlStream = null;
                }

                Parallel.ForEach(
                    _injectionAcamlParts.Values
                        .Where(iap => iap.InjectionAcamlStream != null)
                        .Select(iap => iap.InjectionAcamlStream),
                    (acamlStream) => { acamlStream.Dispose(); });

                _injectionAcamlParts.Clear();
            }
        }

        private void Dispose(bool disposing)
        {
            // Makes repeated Dispose calls no-ops, so the cache is not updated twice.
            if (_disposed)
            {
                return;
            }

            ClearChangesOnSaved();
            Clear();

            _disposed = true;
        }

        /// <summary>
        /// Injection results whose external path is null or empty get no context, so they are never
        /// removed and remain inside the sequence document.
        /// </summary>
        private InjectionContextList CreateInjectionContexts()
        {
            var injectionAcamlContexts = new InjectionContextList();

            foreach (var ir in _acaml.GetInjectionResults())
            {
                var externalPath = _acaml.GetExternalResultPath(ir);

                if (string.IsNullOrEmpty(externalPath))
                {
                    continue;
                }

                var method = _acaml.GetMethod(ir);

                MethodConfigurationType mc = _acaml.GetMethodConfiguration(
                    _acaml.GetMethodConfigurationRef(method));

                var calCurveIds = ir.GetCalibrationCurveIds();
                List<CalibrationCurveType> calCurves = _acaml.GetCalibrationCurves(calCurveIds).ToList();

                // Union drops references that compare equal under UserRefType's equality, so a
                // user shared by the result and its method is looked up once.
                var userRefs = new List<UserRefType>(ir.GetAllUserRefs().Union(method.GetAllUserRefs()));
                List<UserType> users = _acaml.GetUsers(userRefs).ToList();

                var context = new InjectionContext(externalPath, ir, method, mc, calCurves, users);

                injectionAcamlContexts.Add(context);
            }

            return injectionAcamlContexts;
        }

        /// <summary>
        /// Checks only the result, the method and the users. A change confined to the method
        /// configuration or the calibration curves does not trigger writing the injection document.
        /// </summary>
        private static bool HasChangedObjects(IACAML sequenceAcaml, InjectionContext context)
        {
            var changeCache = AcamlModifiedCacheHandler.GetCache(sequenceAcaml);

            if (context.InjectionResult != null && changeCache.HasChanged(context.InjectionResult))
            {
                return true;
            }

            if (context.DataAnalsisMethod != null && changeCache.HasChanged(context.DataAnalsisMethod))
            {
                return true;
            }

            // An empty user list returns false without asking the cache.
            return context.Users.Count > 0 && changeCache.HasChanged(context.Users);
        }

        private void RemoveInjectionContextsFromSequenceAcaml(InjectionContextList injectionAcamlContexts)
        {
            _acaml.Remove(injectionAcamlContexts.AllInjectionResults);
            _acaml.Remove(injectionAcamlContexts.AllDataAnalsisMethods);
            _acaml.Remove(injectionAcamlContexts.AllDataAnalsisMethodConfigurations);
            _acaml.Remove(injectionAcamlContexts.AllCalibrationCurves);
        }

        private void MergeInjectionContextsIntoSequenceAcaml(InjectionContextList injectionAcamlContexts)
        {
            _acaml.Add(injectionAcamlContexts.AllInjectionResults);
            _acaml.Add(injectionAcamlContexts.AllDataAnalsisMethods);
            _acaml.Add(injectionAcamlContexts.AllDataAnalsisMethodConfigurations);
            _acaml.Add(injectionAcamlContexts.AllCalibrationCurves);
        }

        /// <summary>
        /// The new document's DocID joins the master DocID and the result Id with '@'; for example
        /// master "S1" and result "R7" give "S1@R7".
        /// </summary>
        private static IACAML CreateInjectionAcaml(IACAML acaml, InjectionContext context)
        {
            var acamlDoc = AcamlFactory.CreateBaseAcamlStructure(true);
            acamlDoc.Doc.DocID = acaml.Doc.DocID + "@" + context.InjectionResult.Id;

            acamlDoc.Doc.DocInfo.Description = string.Format(
                System.Globalization.CultureInfo.InvariantCulture,
                "Injection-ACAML: InjectionResult_ID={0}_{1} (InjectionMeasData_ID={2}_{3})",
                context.InjectionResult.Id, context.InjectionResult.Ver,
                context.InjectionResult.InjectionMeasData_ID.Id, context.InjectionResult.InjectionMeasData_ID.Ver);
            
            DocContentType content = acamlDoc.Doc.Content;

            // The new lists hold the context's own objects; nothing here clones them.
            content.Injections.Results = new List<InjectionResultType> { context.InjectionResult };
            content.Methods = new List<MethodType> { context.DataAnalsisMethod };
            content.MethodConfigurations = new List<MethodConfigurationType> 
            {
                context.DataAnalsisMethodConfiguration
            };
            content.Resources.CalibrationCurves = new List<CalibrationCurveType>(context.CalibrationCurves);
            content.Users = new List<UserType>(context.Users);

            return acamlDoc;
        }

        private void CreateAcamlStreams(IEnumerable<InjectionContext> injectionAcamlContexts)
        {
            var exceptions = new List<Exception>();

            // Both branches catch their own errors into the shared list under a lock, so
            // Parallel.Invoke returns normally and the combined AggregateException is raised only
            // after both have finished.
            Parallel.Invoke(() =>
            {
                PopulateSequenceStream(ref exceptions);
            },
            () =>
            {
                PopulateInjectionStreams(injectionAcamlContexts, ref exceptions);
            });

            if (exceptions.Count > 0)
            {
                throw new AggregateException("Serialization of ACAML failed.", exceptions);
            }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA2201:DoNotRaiseReservedExceptionTypes",
            Justification = "Exception class works for this case.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exception stored in return result.")]
        private void PopulateSequenceStream(ref List<Exception> exceptions)
        {
            // When nothing changed, the method returns without writing and SequenceAcamlStream
            // stays null.
            if (_saveOnlyChangedData)
            {
                if (AcamlModifiedCacheHandler.GetCache(_acaml).HasChanged(_acaml) == false)
                {
                    return;
                }
            }

            try
            {
                _sequenceAcamlStream = new TempFileStream();
                _readerWriterServices.Serialize(_acaml, _sequenceAcamlStream);
            }
            catch (Exception e)
            {
                // Disposes a partly written temp stream and resets the field, so
                // SequenceAcamlStream never exposes a half-written document.
                if (_sequenceAcamlStream != null)
                {
                    _sequenceAcamlStream.Dispose();
                    _sequenceAcamlStream = null;
                }

                string message = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                    "Could not serialize Sequence-ACAML: {0}", e.Message);
                TraceDataAccess.Log.Error(message);

                lock (exceptions)
                {
                    exceptions.Add(new Exception(message, e));
                }
            }
        }

        [SuppressMessage(
            "Microsoft.Usage",
            "CA2201:DoNotRaiseReservedExceptionTypes",
            Justification = "Exception class works for this case.")]
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Exception stored in return result.")]
        private void PopulateInjectionStreams(IEnumerable<InjectionContext> injectionAcamlContexts, ref List<Exception> exceptions)
        {
            // Injection errors are collected locally and added to the shared list in one locked
            // batch, which keeps the lock on the shared list short.
            var injectionExceptions = new List<Exception>();

            // here we serialize every new InjectionAcaml and cache its stream from a temp file.
            Parallel.ForEach(
                injectionAcamlContexts,
                (injectionAcamlContext) =>
                {
                    Stream injectionAcamlStream = null;

                    try
                    {
                        // An unchanged injection gets no stream, but its part is still registered
                        // below with a null stream.
                        if (_saveOnlyChangedData == false || HasChangedObjects(_acaml, injectionAcamlContext))
                        {
                            var injectionAcaml = CreateInjectionAcaml(_acaml, injectionAcamlContext);

                            injectionAcamlStream = new TempFileStream();
                            _readerWriterServices.Serialize(injectionAcaml, injectionAcamlStream);
                        }

                        var injectionAcamlPart = new InjectionAcamlPart(injectionAcamlContext, injectionAcamlStream);

                        lock (_injectionAcamlParts)
                        {
                            // Add throws on a duplicate InjectionMeasDataId; the catch below logs
                            // that as a failure for this injection.
                            _injectionAcamlParts.Add(injectionAcamlPart.InjectionMeasDataId, injectionAcamlPart);
                        }
                    }
                    catch (Exception e)
                    {
                        // The stream is disposed even when only the Add failed, in which case the
                        // part that referenced it is simply dropped.
                        if (injectionAcamlStream != null)
                        {
                            injectionAcamlStream.Dispose();
                        }

                        string message = string.Format(System.Globalization.CultureInfo.InvariantCulture,
                            "Could not serialize Injection-ACAML '{0}': {1}", injectionAcamlContext.Filename, e.Message);
                        TraceDataAccess.Log.Error(message);

                        lock (injectionExceptions)
                        {
                            injectionExceptions.Add(new Exception(message, e));
                        }
                    }
                });

            if (injectionExceptions.Count > 0)
            {
                lock (exceptions)
                {
                    exceptions.AddRange(injectionExceptions);
                }
            }
        }

        private bool _disposed;
        /// <summary>
        /// Stays null when the sequence part is skipped or its serialization fails.
        /// </summary>
        private Stream _sequenceAcamlStream;
        // we create the different sequence contexts here to keep the master-acaml untouched so far,
        // eg. the context object retrieves the guids and fill its dictionaries, thus changes the version number.
        // so we delay the version update until the acaml has been saved.
        private readonly SequenceContext _sequenceAcamlContext;
        /// <summary>
        /// Set only by SetSequenceAcamlSaved and read by ClearChangesOnSaved.
        /// </summary>
        private bool _sequenceAcamlSaved;
        private readonly IAcamlReaderWriterServices _readerWriterServices;
        private readonly IACAML _acaml;
        /// <summary>
        /// Used only by Clear, so concurrent Clear calls do not dispose the same streams twice.
        /// </summary>
        private readonly object _syncRoot = new object();
        private readonly bool _saveOnlyChangedData;
        /// <summary>
        /// Keyed by InjectionMeasDataId and filled from parallel tasks, which lock on the
        /// dictionary itself.
        /// </summary>
        private readonly Dictionary<Guid, IInjectionAcamlPart> _injectionAcamlParts =
            new Dictionary<Guid, IInjectionAcamlPart>();
    }
}
