namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
    using Agilent.Acaml.Core;
    using Agilent.Acaml21.Utilities;

    using Agilent.CyvaVik.Framework.Common;
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
    using Agilent.CyvaVik.Framework.Diagnostics;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Abstract factory for the access of data providers.
    /// </summary>
    public sealed class DataProviderFactory : IDataProviderFactory
    {
        #region ++constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DataProviderFactory"/> class.
        /// </summary>
        private DataProviderFactory()
        {
            this.dataRootMappingSets = new Dictionary<Guid, IDictionary<Type, object>>();
            this.providerSets = new Dictionary<Guid, IDictionary<Type, IProvider>>();
            this.providerTypes = CreateProviderTypeList();

            this.metaDataUpdateCallbacks = new Dictionary<Guid, IList<Action<IInjectionMetaData>>>();
            this.metaDataApplyCallbacks = new Dictionary<Guid, IList<Action<IInjectionMetaData>>>();
        }
        #endregion ++constructors

        #region ++fields

        /// <summary>
        /// The sync root reference.
        /// </summary>
        private readonly object commonSyncRoot = new object();

        /// <summary>
        /// The singleton sync root reference.
        /// </summary>
        private static readonly object SingletonSyncRoot = new object();
        #endregion ++fields

        #region ++properties

        /// <summary>
        /// Gets the singleton instance of this DataProviderFactory.
        /// </summary>
        public static DataProviderFactory Instance
        {
            get
            {
                // Double-checked locking. The field is volatile, so a thread never sees a
                // reference to a partly constructed instance.
                if (instance == null)
                {
                    lock (SingletonSyncRoot)
                    {
                        if (instance == null)
                        {
                            instance = new DataProviderFactory();
                        }
                    }
                }

                return instance;
            }
        }

        #region --fields

        /// <summary>
        /// <see cref="MetaDataApplyCallbacks"/>
        /// </summary>
        private readonly IDictionary<Guid, IList<Action<IInjectionMetaData>>> metaDataApplyCallbacks;

        /// <summary>
        /// <see cref="MetaDataUpdateCallbacks"/>
        /// </summary>
        private readonly IDictionary<Guid, IList<Action<IInjectionMetaData>>> metaDataUpdateCallbacks;
        #endregion --fields

        internal IDictionary<Guid, IList<Action<IInjectionMetaData>>> MetaDataApplyCallbacks
        {
        	get { return this.metaDataApplyCallbacks; }
        }

        internal IDictionary<Guid, IList<Action<IInjectionMetaData>>> MetaDataUpdateCallbacks
        {
        	get { return this.metaDataUpdateCallbacks; }
        }
        #endregion ++properties

        #region ++methods

        /// <summary>
        /// Gets a provider instance with the given type.
        /// </summary>
        /// <typeparam name="TProviderInterface">The type of the providers interface which should be returned.</typeparam>
        /// <param name="docId">The unique id of a data store (Acaml).</param>
        /// <returns>The data provider</returns>
        public TProviderInterface GetProvider<TProviderInterface>(Guid docId) where TProviderInterface : class, IProvider
        {
            IProvider dataAccess = null;
            lock (commonSyncRoot)
            {
                // A requested interface type is used directly as the key. A concrete type is first
                // mapped to its interface by name, so requests for SamplesProvider and for
                // ISamplesProvider both reach the same slot in the set.
                Type providerInterfaceType = typeof(TProviderInterface).IsInterface ? typeof(TProviderInterface) : GetProviderInterfaceType(typeof(TProviderInterface));

                IDictionary<Type, IProvider> set;
                this.providerSets.TryGetValue(docId, out set);
                if ((set != null) && (providerInterfaceType != null))
                {
                    // Only a concrete type can be created on demand, and only for a document that
                    // is already registered. Asking for an interface that has no entry yields null
                    // rather than a new provider.
                    if (!set.ContainsKey(providerInterfaceType) && !typeof(TProviderInterface).IsInterface)
                    {
                        // CreateProvider calls GetProviderDataRoot, which takes commonSyncRoot
                        // again. This works because Monitor locks are reentrant on the same
                        // thread. If the provider's interface has no root entry, the dictionary
                        // indexer there throws.
                        set.Add(providerInterfaceType, this.CreateProvider(typeof(TProviderInterface), docId));
                    }

                    set.TryGetValue(providerInterfaceType, out dataAccess);
                }
            }

            // Null when the document is not registered, when the type has no matching interface,
            // or when the stored provider does not implement the requested type.
            return dataAccess as TProviderInterface;
        }

        /// <summary>
        /// Gets a provider instance with the given type.
        /// </summary>
        /// <typeparam name="TProviderInterface">The type of the providers interface which should be returned.</typeparam>
        /// <param name="acaml">The registered Acaml</param>
        /// <returns>The data provider</returns>
        public TProviderInterface GetProvider<TProviderInterface>(IACAML acaml) where TProviderInterface : class, IProvider
        {
            acaml = acaml.CheckNotNull("acaml");
            acaml.Doc = acaml.Doc.CheckNotNull("acaml.Doc");
            return this.GetProvider<TProviderInterface>(acaml.Doc.GetGuid());
        }

        /// <summary>
        /// Gets all concrete providers registered for queries on the given ACAML document.
        /// </summary>
        /// <param name="docId">ID of the ACAML document.</param>
        /// <returns>All 'query providers' (=concrete providers) for the given ACAML document.</returns>
        public IEnumerable<IProvider> GetProviderSet(Guid docId)
        {
            List<IProvider> providerSet = new List<IProvider>();

            IDictionary<Type, IProvider> queryProviderSet;
            // This reads providerSets without commonSyncRoot, unlike GetProvider. It returns a
            // copy, so callers can enumerate it while documents are being removed.
            this.providerSets.TryGetValue(docId, out queryProviderSet);
            if (queryProviderSet != null)
            {
                providerSet.AddRange(queryProviderSet.Values);
            }

            return providerSet;
        }

        /// <summary>
        /// Gets all concrete providers registered for queries on the given ACAML document.
        /// </summary>
        /// <param name="acaml">The given ACAML.</param>
        /// <returns>All 'query providers' (=concrete providers) for the given ACAML document.</returns>
        public IEnumerable<IProvider> GetProviderSet(IACAML acaml)
        {
            acaml = acaml.CheckNotNull("acaml");
            acaml.Doc = acaml.Doc.CheckNotNull("acaml.Doc");
            return this.GetProviderSet(acaml.Doc.GetGuid());
        }

        /// <summary>
        /// Determines whether the given <see cref="IACAML"/> was registered as a query target.
        /// </summary>
        /// <param name="acaml">The ACAML.</param>
        /// <returns>Returns true if ACAML also registered for queries; otherwise false.</returns>
        public bool IsRegistered(IACAML acaml)
        {
            acaml = acaml.CheckNotNull("acaml");
            // acaml.Doc is not checked for null here, unlike the other IACAML overloads. The
            // dictionary is read without the lock.
            return this.providerSets.ContainsKey(acaml.Doc.GetGuid());
        }

        /// <summary>
        /// Registers the given ACAML object for providing data. Also a provider infrastructure will be initialized.
        /// </summary>
        /// <param name="acaml">The ACAML.</param>
        /// <param name="prepareForWriteAccess">if set to <c>true</c> [prepare file for write access].</param>
        /// <returns>True if the Acaml document is unknown otherwise false.</returns>
        public bool RegisterAcaml(IACAML acaml, bool prepareForWriteAccess)
        {
            acaml = acaml.CheckNotNull("acaml");
            acaml.Doc = acaml.Doc.CheckNotNull("acaml.Doc");

            Guid docId = acaml.Doc.GetGuid();

            bool alreadyRegistered;
            lock (this.commonSyncRoot)
            {
                // The existence check and the Add below run under separate locks. Two threads
                // registering the same document at once can both pass this check.
                alreadyRegistered = AcamlObjectStore.Exists(docId);
            }

            if (alreadyRegistered)
            {
                // A repeated registration still raises the write-ready event when write access is
                // asked for, even though the document itself is not registered again.
                if (prepareForWriteAccess)
                {
                    NotificationService.Instance.RaiseEvent<ReadyForDataModificationsEvent, ReadyForDataModificationsEventArgs>(new ReadyForDataModificationsEventArgs(docId));
                }

                TraceDataAccess.Log.Warning(
                    "DataProviderFactory: An ACAML document with ID '{0}' loaded from '{1}' was already registered. Registering skipped. Data references will point to already loaded ACAML document",
                    docId,
                    acaml.DocumentStoragePath);
                return false;
            }

            lock (this.commonSyncRoot)
            {
                AcamlObjectStore.Add(acaml, prepareForWriteAccess);
                this.SetupProviders(acaml);
            }

            return true;
        }

        internal void SetupProviders(IACAML acaml)
        {
            lock (this.commonSyncRoot)
            {
                Guid docId = acaml.Doc.GetGuid();
                // The provider-set table stands for the whole per-document group. Callback lists
                // may already exist, for example because a callback was registered before
                // registration; they are kept and only created when missing.
                if (!this.providerSets.ContainsKey(docId))
                {
                    if (!this.metaDataUpdateCallbacks.ContainsKey(docId))
                    {
                        this.metaDataUpdateCallbacks.Add(docId, new List<Action<IInjectionMetaData>>());
                    }

                    if (!this.metaDataApplyCallbacks.ContainsKey(docId))
                    {
                        this.metaDataApplyCallbacks.Add(docId, new List<Action<IInjectionMetaData>>());
                    }

                    this.dataRootMappingSets.Add(docId, CreateRootMappingSet(acaml));
                    this.providerSets.Add(docId, new Dictionary<Type, IProvider>());

                    // Providers are created in the order of providerTypes. The data roots must be
                    // added before this loop, because CreateProvider reads them.
                    foreach (Type providerType in this.providerTypes)
                    {
                        Type interfaceType = GetProviderInterfaceType(providerType);

                        if (!this.providerSets[docId].ContainsKey(interfaceType))
                        {
                            IProvider provider = this.CreateProvider(providerType, docId);
                            this.providerSets[docId].Add(interfaceType, provider);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The callback lists are changed without commonSyncRoot. Adding a callback for an unknown
        /// document creates its list, which a later SetupProviders keeps.
        /// </summary>
        internal void RegisterMetadataApplyCallback(System.Guid docId, Action<IInjectionMetaData> callback)
        {
        	if (this.MetaDataApplyCallbacks.ContainsKey(docId))
        	{
        		this.MetaDataApplyCallbacks[docId].Add(callback);
        	}
        	else
        	{
				this.MetaDataApplyCallbacks.Add(docId, new List<Action<IInjectionMetaData>>(){callback});
        	}
        }

        internal void RegisterMetadataUpdateCallback(System.Guid docId, Action<IInjectionMetaData> callback)
        {
			if (this.MetaDataUpdateCallbacks.ContainsKey(docId))
			{
				this.MetaDataUpdateCallbacks[docId].Add(callback);
			}
			else
			{
				this.MetaDataUpdateCallbacks.Add(docId, new List<Action<IInjectionMetaData>>() { callback });
			}
		}

        /// <summary>
        /// Static, and it takes no lock. The query cache is invalidated before the event is raised,
        /// so handlers that run synchronously read entries from after the change.
        /// </summary>
        internal static void FinalizeDataModification(Guid docId, DataChangeLevel dataChangeLevel)
        {
            // invalidate global cache
            GlobalQueryCache.Instance.Invalidate();

            // raise 'preference data changed' event / also initiates processing notification to UI
            NotificationService.Instance.RaiseEvent<DataChangedEvent, DataChangedEventArgs>(new DataChangedEventArgs(docId) { ChangeLevel = dataChangeLevel });
        }

        internal object GetProviderDataRoot(Guid docId, Type providerType)
        {
            object dataRoot = null;

            lock (this.commonSyncRoot)
            {
                IDictionary<Type, object> dataRootSet;
                this.dataRootMappingSets.TryGetValue(docId, out dataRootSet);
                if (dataRootSet != null)
                {
                    // This uses the indexer, not TryGetValue. A provider type whose interface has
                    // no entry in the root mapping throws KeyNotFoundException. A type whose
                    // interface cannot be resolved throws ArgumentNullException.
                    dataRoot = dataRootSet[GetProviderInterfaceType(providerType)];
                }
            }

            return dataRoot;
        }

        /// <summary>
        /// Removes the given ACAML document.
        /// </summary>
        /// <param name="docId">ID of the ACAML document.</param>
        internal void UnregisterAcaml(Guid docId)
        {
            // cancel prefetching to prevent the prefetcher from populating caches with data we are going to remove anyway
            AcamlSignalLoader.CancelSignalPrefetching();

            // reset all caches
            GlobalRawDataCache.Reset();
            // The caches are reset before the references are removed and before tasks are aborted.
            // Tasks still running may therefore refill a cache until AbortAll runs.
            GlobalExternalReferenceRawDataCache.Reset();
            GlobalQueryCache.Reset();

            // unregister ACAML
            lock (this.commonSyncRoot)
            {
                this.RemoveAcamlReferences(docId);
            }

            // abort all registered tasks which may use Acaml-Data
            AsyncTaskManager.Instance.AbortAll();
        }

        /// <summary>
        /// Unregisters all currently used ACAML documents.
        /// </summary>
        internal void UnregisterAcamls(IEnumerable<Guid> docIds)
        {
            // cancel prefetching to prevent the prefetcher from populating caches with data we are going to remove anyway
            AcamlSignalLoader.CancelSignalPrefetching();

            // reset all caches
            GlobalRawDataCache.Reset();
            GlobalExternalReferenceRawDataCache.Reset();
            GlobalQueryCache.Reset();

            // unregister ACAML
            lock (this.commonSyncRoot)
            {
                // A single lock covers the whole batch, so other threads never see some of the
                // documents removed while the rest are still present.
                foreach (var docId in docIds)
                {
                    this.RemoveAcamlReferences(docId);
                }
            }

            // abort all registered tasks which may use Acaml-Data
            AsyncTaskManager.Instance.AbortAll();
        }

        /// <summary>
        /// Removes all references to Acaml documents and all subscriptions to events.
        /// </summary>
        internal void UnregisterAll()
        {
            // cancel prefetching to prevent the prefetcher from populating caches with data we are going to remove anyway
            AcamlSignalLoader.CancelSignalPrefetching();

            // reset all events
            NotificationService.Instance.Reset();

            // abort all registered tasks which may use Acaml-Data
            AsyncTaskManager.Instance.AbortAll();

            // clear all references to Acaml objects
            lock (this.commonSyncRoot)
            {
                // The object store is cleared before the caches and provider tables are, and the
                // events are reset first. Because of this, no DataChanged subscriber reacts while
                // teardown is in progress.
                AcamlObjectStore.Clear();
            }

            // reset all caches
            GlobalRawDataCache.Reset();
            GlobalExternalReferenceRawDataCache.Reset();
            GlobalQueryCache.Reset();

            // remove provider
            lock (this.commonSyncRoot)
            {
                this.providerSets.Clear();
                this.dataRootMappingSets.Clear();
                this.metaDataUpdateCallbacks.Clear();
                this.metaDataApplyCallbacks.Clear();
            }
        }

        /// <summary>
        /// A single list shared by all documents. Every registered document gets one provider per
        /// entry, and each entry needs a matching interface and root mapping.
        /// </summary>
        private static IList<Type> CreateProviderTypeList()
        {
            IList<Type> providerTypes = new List<Type>();
            providerTypes.Add(typeof(GlobalDataProvider));
            providerTypes.Add(typeof(ResourcesProvider));
            providerTypes.Add(typeof(InjectionsProvider));
            providerTypes.Add(typeof(SamplesProvider));
            providerTypes.Add(typeof(SampleContextProvider));

            return providerTypes;
        }

        private static IDictionary<Type, object> CreateRootMappingSet(IACAML acaml)
        {
            IDictionary<Type, object> dataRootMappingSet = new Dictionary<Type, object>();

            // The global provider's root is the ACAML object itself. Every other provider gets a
            // collection from the document content.
            dataRootMappingSet.Add(typeof(IGlobalDataProvider), acaml);
            dataRootMappingSet.Add(typeof(IResourcesProvider), acaml.Doc.Content.Resources);
            dataRootMappingSet.Add(typeof(IInjectionsProvider), acaml.Doc.Content.Injections);
            dataRootMappingSet.Add(typeof(ISamplesProvider), acaml.Doc.Content.Samples);
            dataRootMappingSet.Add(typeof(ISampleContextProvider), acaml.Doc.Content.SampleContexts);

            return dataRootMappingSet;
        }

        private static Type GetProviderInterfaceType(Type concreteProviderType)
        {
            // Maps a concrete provider type to the first interface it implements whose name
            // contains the class name, e.g. SamplesProvider to ISamplesProvider. An interface type
            // is returned unchanged. Null is returned for null input, or when no interface name
            // matches. The interface lookup in GetProvider and the key lookup in the data-root
            // table both depend on this naming rule.
            return concreteProviderType != null && !concreteProviderType.IsInterface ? concreteProviderType.GetInterfaces().FirstOrDefault(t => t.Name.Contains(concreteProviderType.Name)) : concreteProviderType;
        }

        /// <summary>
        /// Creates a new instance of a concrete data provider for a given data provider infrastructure.
        /// </summary>
        /// <param name="concreteProviderType">Type of the concrete data provider.</param>
        /// <param name="docId">ID of an ACAML document on which the concrete provider works.</param>
        /// <returns>A new instance of a concrete data provider for the given data provider infrastructure.</returns>
        private IProvider CreateProvider(Type concreteProviderType, Guid docId)
        {

            IProvider provider;
            // Returns null when the type does not implement IProvider. GetProvider would then
            // store a null value under the interface key, and later lookups for that key keep
            // returning null.
            if ((provider = Activator.CreateInstance(concreteProviderType) as IProvider) == null)
            {
                return null;
            }

            IInitializableProvider initializeableProvider = provider as IInitializableProvider;

            object dataRoot = this.GetProviderDataRoot(docId, concreteProviderType);

            if (initializeableProvider != null)
            {
                // The third argument is false only for SignalsProvider and true for every other
                // provider type.
                initializeableProvider.Initialize(docId, dataRoot, concreteProviderType != typeof(SignalsProvider));
            }
            
            return provider;
        }

        private void RemoveAcamlReferences(Guid docId)
        {
            // remove reference to ACAML document
            var isRegistered = AcamlObjectStore.Remove(docId);

            // unregister the providers of this Acaml document
            if (isRegistered && this.providerSets.ContainsKey(docId))
            {
                foreach (IInitializableProvider interfaceProvider in this.providerSets[docId].Values.OfType<IInitializableProvider>())
                {
                    // Each provider is reset before its set is dropped, so any provider reference
                    // still held elsewhere stops serving this document's data.
                    interfaceProvider.Reset();
                }

                this.providerSets.Remove(docId);

                this.metaDataUpdateCallbacks.Remove(docId);
                this.metaDataApplyCallbacks.Remove(docId);
            }

            this.dataRootMappingSets.Remove(docId);
        }
        #endregion ++methods

        #region ++variables

        /// <summary>
        /// The singleton instance of this DataProviderFactory.
        /// </summary>
        private static volatile DataProviderFactory instance;

        /// <summary>
        /// The data root / provider mapping table.
        /// </summary>
        private readonly IDictionary<Guid, IDictionary<Type, object>> dataRootMappingSets;

        /// <summary>
        /// The provider sets (organized by ACAMLs).
        /// </summary>
        private readonly IDictionary<Guid, IDictionary<Type, IProvider>> providerSets;

        /// <summary>
        /// The available provider types.
        /// </summary>
        private readonly IList<Type> providerTypes;
        #endregion ++variables
    }
}
