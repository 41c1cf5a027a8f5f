namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Threading.Tasks;
	using Agilent.CyvaVik.Framework.Common.Utilities;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
	using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.Utilities;
	using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;
	using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

	/// <summary>
	/// Implementation of the data provider that is responsible for data retrieval,
	/// modification and deletion of "global" data in the ACAML XML document.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Existing class. Too expensive to refactor.")]
	internal sealed class GlobalDataProvider : ProviderBase<IACAML>, IGlobalDataProvider
	{
		/// <summary>
		/// Lock object that is used for thread synchronization.
		/// </summary>
		private static readonly object SyncRoot = new object();

		/// <summary>
		/// Holds the injections (as ID, IInjectionMetaData pairs) metadata in this provider.
		/// </summary>
		private readonly IDictionary<Guid, IInjectionMetaData> injectionsMetaDataCache;

		/// <summary>
		/// Holds the Agilent Application that is stored in the ACAML app name section in this document.
		/// </summary>
		private AgilentApplicationEnum? appName;

		/// <summary>
		/// Holds a flag indicating whether the application name has been loaded from this document or not.
		/// </summary>
		private bool isAppNameLoaded;

		/// <summary>
		/// Initializes a new instance of the <see cref="GlobalDataProvider"/> class.
		/// </summary>
		public GlobalDataProvider()
		{
			this.injectionsMetaDataCache = new Dictionary<Guid, IInjectionMetaData>();
		}

		/// <summary>
		/// Gets or sets the agilent application variable in this document.
		/// Getter is comparatively expensive first time as it reads from document. Subsequent calls will be faster using cached values.
		/// Setter writes to document immediately
		/// </summary>
		public AgilentApplicationEnum? AgilentApplication
		{
			get
			{
				if (!this.isAppNameLoaded)
				{
					AgilentApplicationEnum? result = null;
					// The application name is read from the document only once. After that the
					// cached value is returned, even when it is null, because isAppNameLoaded is
					// set either way.
					if (this.DataRoot.Doc.DocInfo.CreatedByApplication.Item is IAgilentAppType)
					{
						IAgilentAppType agilentApp = this.DataRoot.Doc.DocInfo.CreatedByApplication.Item as IAgilentAppType;
						result = agilentApp.Name;
					}

					if (this.DataRoot.Doc.DocInfo.CreatedByApplication.Item is ICommonAppType)
					{
						ICommonAppType commonApp = this.DataRoot.Doc.DocInfo.CreatedByApplication.Item as ICommonAppType;
						// Only the common application name "ICM" is mapped to an enum value. Any
						// other common name leaves the result null.
						switch (commonApp.Name)
						{
							case "ICM":
								result = AgilentApplicationEnum.software1;
								break;
						}
					}

					this.appName = result;
					this.isAppNameLoaded = true;
				}

				return this.appName;
			}

			set
			{
				this.CheckReadyForModifications();

				// A null value does not clear the cached name. The previously known value is
				// written back instead, so the document item ends up null only when no name was
				// ever known.
				if (value.HasValue)
				{
					this.appName = value;
				}

				IAgilentAppType agilentApp = null;
				if (this.appName.HasValue)
				{
					// Note: passing invalid value to constructor is ok, as validation is performed using SchemaValidator.Instance.ValidateEntity
					agilentApp = new AgilentAppType() { Name = this.appName.Value };
					// Marking the name as loaded stops the getter from re-reading the item this
					// setter just wrote.
					this.isAppNameLoaded = true;
				}

				this.DataRoot.Doc.DocInfo.CreatedByApplication.Item = agilentApp;
			}
		}

		/// <summary>
		/// Gets a reference to the ACAML document info object.
		/// </summary>
		public IDocInfoType DocumentInfo
		{
			get
			{
				return this.DataRoot == null || this.DataRoot.Doc == null ? null : this.DataRoot.Doc.DocInfo;
			}
		}

		/// <summary>
		/// Gets a reference to all of the document-level metadata objects in this document.
		/// Metadata is read from the document header or calculated from the document objects contained in this document.
		/// </summary>
		public IEnumerable<IInjectionMetaData> InjectionsMetadata
		{
			get
			{
				List<IInjectionMetaData> result = null;

				// If no injection metadata present, create
				if (this.injectionsMetaDataCache.Count == 0)
				{
					// The serialized header metadata is preferred because reading it is cheaper
					// than walking every injection in the document.
					result = InjectionMetaDataReaderWriter.Deserialize(this.DataRoot.Doc.DocInfo).ToList();

					// If document headers contain no metadata, gather metadata from document data
					if (result.Count == 0 || result.Any(i => i.InjectionId == Guid.Empty)) // malformed injection metadata
					{
						result = CollectMetadata(this.DocId).ToList();
					}

					foreach (IInjectionMetaData injectionMetaData in result)
					{
						// Dictionary.Add throws on a duplicate key, so each injection ID may
						// appear only once in the collected set.
						this.injectionsMetaDataCache.Add(injectionMetaData.InjectionId, injectionMetaData);
					}
				}

				// A null result means the cache was already filled. The cached values are then
				// returned as a new list, so callers cannot modify the cache through it.
				return result ?? this.injectionsMetaDataCache.Values.ToList();
			}
		}

		/// <summary>
		/// Gets all the method definitions from this document.  If
		/// there are no method definitions in this document,
		/// this property will return an empty list.
		/// </summary>
		public IEnumerable<IMethodType> Methods
		{
			get
			{
				lock (this.DataSyncRoot)
				{
					// A copy is returned so that callers can enumerate it outside the lock while
					// the document list changes.
					return this.DataRoot != null && this.DataRoot.Doc.Content != null
						 ? this.DataRoot.Doc.Content.Methods.ToList<IMethodType>()
						 : new List<IMethodType>();
				}
			}
		}

		/// <summary>
		/// Gets total metadata cache size.
		/// UT usage only.
		/// </summary>
		internal int TotalMetaDataCacheSize
		{
			get
			{
				return this.injectionsMetaDataCache.Count;
			}
		}

		/// <summary>
		/// Adds a method definition to the document.
		/// </summary>
		/// <param name="methodDefinition">The method definition type.</param>
		/// <exception cref="InvalidOperationException">This provider
		/// instance is not ready for modifications.</exception>
		public void AddMethodDefinition(IMethodType methodDefinition)
		{
			methodDefinition = ParamValidator.CheckNotNull(methodDefinition, "methodDefinition");

			if (this.DataRoot.Doc.Content == null)
			{
				TraceDataAccess.Log.Warning("Cannot add method definition: no content entity available.");
				return;
			}

			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				if (this.DataRoot.Doc.Content.Methods == null)
				{
					this.DataRoot.Doc.Content.Methods = new List<MethodType>();
				}

				// A method whose ID is already present is skipped silently. The data-change
				// finalization below still runs in that case.
				if (!this.DataRoot.Doc.Content.Methods.Exists(m => m.Id == methodDefinition.Id))
				{
					this.DataRoot.Doc.Content.Methods.Add((MethodType)methodDefinition);
					// The new method is also registered in the document index. Reference lookups
					// such as HasReferences and RemoveWithRelated depend on it being there.
					this.DocumentIndex.Add(methodDefinition, this.DataRoot, this.DataRoot.GetType().GetProperty("Methods"), true, this.DataRoot.Doc.Content.Methods);
				}
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Removes all unused custom calculation results from the document.
		/// A calculation result is unused when its parent object is no longer present in the document.
		/// </summary>
		public void RemoveUnusedCustomCalculationResults()
		{
			this.CheckReadyForModifications();

			if (this.DataRoot == null || this.DataRoot.Doc.Content == null || this.DataRoot.Doc.Content.CustomCalcResults == null || this.DataRoot.Doc.Content.CustomCalcResults.Items == null)
			{
				return;
			}

			lock (this.DataSyncRoot)
			{
				// The candidates are materialized into a list before any removal, so the source
				// Items collection is not modified while it is being enumerated. Guid.Parse throws
				// if a Parent_id is not a well-formed GUID.
				List<ICustomCalcEmbeddedResultType> unusedCalcResults = this.DataRoot.Doc.Content.CustomCalcResults.Items
					.Cast<ICustomCalcEmbeddedResultType>()
					.Where(r => this.DocumentIndex.GetObjectInfo(Guid.Parse(r.Parent_id)) == null)
					.ToList();
				foreach (var calcResult in unusedCalcResults)
				{
					// The lock on DataSyncRoot is re-entrant, so this nested call can lock it
					// again. Each call raises its own FullDataChanged notification, and it nulls
					// CustomCalcResults once the last item is removed.
					this.RemoveCustomCalculationResult(calcResult);
				}

				// CustomCalcResults may already be null here because the inner removal cleared it.
				// That is why the null check comes before Items is read.
				if (this.DataRoot.Doc.Content.CustomCalcResults != null && !this.DataRoot.Doc.Content.CustomCalcResults.Items.Any())
				{
					this.DataRoot.Doc.Content.CustomCalcResults = null;
				}
			}
		}

		/// <summary>
		/// Removes a custom calculation result from the document.
		/// </summary>
		/// <param name="customCalcEmbeddedResult">The custom calc results type.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if the custom calculation result object is null.</exception>
		/// <exception cref="InvalidOperationException">This provider
		/// instance is not ready for modifications.</exception>
		public void RemoveCustomCalculationResult(ICustomCalcEmbeddedResultType customCalcEmbeddedResult)
		{
			customCalcEmbeddedResult = ParamValidator.CheckNotNull(customCalcEmbeddedResult, "customCalcEmbeddedResult");

			if (this.DataRoot == null || this.DataRoot.Doc.Content == null || this.DataRoot.Doc.Content.CustomCalcResults == null || this.DataRoot.Doc.Content.CustomCalcResults.Items == null)
			{
				return;
			}

			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				this.DataRoot.Doc.Content.CustomCalcResults.Items.Remove(customCalcEmbeddedResult);
				if (!this.DataRoot.Doc.Content.CustomCalcResults.Items.Any())
				{
					// An empty results container is replaced with null, so the document never
					// keeps an empty CustomCalcResults section.
					this.DataRoot.Doc.Content.CustomCalcResults = null;
				}
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Removes all custom calculation results.
		/// </summary>
		public void ClearCustomCalculationResults()
		{
			if (this.DataRoot == null || this.DataRoot.Doc.Content == null || this.DataRoot.Doc.Content.CustomCalcResults == null)
			{
				return;
			}

			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				this.DataRoot.Doc.Content.CustomCalcResults = null;
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Adds a sample-level custom calculation result.
		/// </summary>
		/// <param name="customCalcEmbeddedResultType">The custom calculation result type.</param>
		public void AddCustomCalculationResult(ICustomCalcEmbeddedResultType customCalcEmbeddedResultType)
		{
			if (this.DataRoot == null || this.DataRoot.Doc.Content == null)
			{
				return;
			}

			if (this.DataRoot.Doc.Content.CustomCalcResults == null)
			{
				// The container is created on first use, before CheckReadyForModifications runs.
				this.DataRoot.Doc.Content.CustomCalcResults = new CustomCalcResultsType()
				{
					Items = new List<object>()
				};
			}

			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				this.DataRoot.Doc.Content.CustomCalcResults.Items.Add(customCalcEmbeddedResultType);
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Removes all the custom calculation results associated to a parent result in the injection
		/// </summary>
		/// <param name="parentId">The ObjectID of the parent injection</param>
		public void RemoveCustomCalculationResults(Guid parentId)
		{
			if (this.DataRoot == null || this.DataRoot.Doc.Content == null || this.DataRoot.Doc.Content.CustomCalcResults == null || this.DataRoot.Doc.Content.CustomCalcResults.Items == null)
			{
				return;
			}

			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				// Parent_id is compared as a string against Guid.ToString(), which yields the
				// lowercase hyphenated form. A Parent_id stored in any other format will not
				// match.
				var ccrToRemove = this
					.DataRoot
					.Doc
					.Content
					.CustomCalcResults
					.Items
					.Cast<ICustomCalcEmbeddedResultType>()
					.Where(i => i.Parent_id == parentId.ToString())
					.ToList();

				foreach (var cc in ccrToRemove)
				{
					this.DataRoot.Doc.Content.CustomCalcResults.Items.Remove(cc);
				}

				if (!this.DataRoot.Doc.Content.CustomCalcResults.Items.Any())
				{
					this.DataRoot.Doc.Content.CustomCalcResults = null;
				}
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Adds a method definition to the document.
		/// </summary>
		/// <param name="pathHelper">The partial path helper.</param>
		/// <param name="description">Method definition description.</param>
		/// <param name="lastModifiedDate">Method definition last modified date.</param>
		/// <param name="dataFileReferencePath">The absolute method definition path.</param>
		/// <returns>The default instance of <see cref="MethodType"/>.</returns>
		/// <exception cref="InvalidOperationException">This provider
		/// instance is not ready for modifications.</exception>
		/// <exception cref="ArgumentException">Is thrown if 
		/// <paramref name="dataFileReferencePath"/> is provided, but it is not a valid PMX file reference.</exception>
		public IMethodType AddMethodDefinition(IPathHelper pathHelper, string description, DateTime lastModifiedDate, string dataFileReferencePath)
		{
			dataFileReferencePath = ParamValidator.CheckNotNullOrEmpty(dataFileReferencePath, "dataFileReferencePath");

			// The extension check ignores case, so both "X.PMX" and "x.pmx" are accepted.
			if (!dataFileReferencePath.EndsWith(".pmx", StringComparison.OrdinalIgnoreCase))
			{
				ArgumentException exception = new ArgumentException(string.Format(CultureInfo.InvariantCulture, Resources.Error_InvalidMethodFileName, dataFileReferencePath));
				TraceDataAccess.Log.Exception(exception);
				throw exception;
			}

			// The method is stored under a path relative to the document base directory whenever
			// it lies inside that directory. Otherwise the absolute path is kept.
			string relativeMethodPath = this.GetRelativeMethodPath(pathHelper, dataFileReferencePath);
			string fileName = pathHelper.GetFileName(relativeMethodPath);

			IMethodType methodDefinition = this.GetMethodDefinition(relativeMethodPath);
			// When the path is already registered, the existing definition is updated in place and
			// returned, and no second definition is added.
			if (methodDefinition != null)
			{
				methodDefinition.Name = fileName;
				methodDefinition.Description = description;
				methodDefinition.Info = methodDefinition.Info ?? new ObjectInfoType();
				methodDefinition.Info.LastModifiedDate = lastModifiedDate;
				methodDefinition.Info.LastModifiedDateSpecified = true;
				methodDefinition.Info.LastModifiedBy = new UserLinkType() { Item = this.CurrentUserName };

				return methodDefinition;
			}

			this.CheckReadyForModifications();

			methodDefinition = ObjectFactory.CreateMethodType(fileName, description, relativeMethodPath, pathHelper.GetFileName(relativeMethodPath), ObjectFactory.CreateObjectInfo());
			// A new definition carries only the last-modified date. The creation date is
			// explicitly marked as not specified.
			methodDefinition.Info.CreatedDateSpecified = false;
			methodDefinition.Info.LastModifiedDate = lastModifiedDate;
			methodDefinition.Info.LastModifiedBy = new UserLinkType() { Item = this.CurrentUserName };

			this.AddMethodDefinition(methodDefinition);

			return methodDefinition;
		}

		/// <summary>
		/// Applies any modified injection metadata wherever it needed: on the ACAML object model, and the physical medium.
		/// </summary>
		/// <param name="injectionMetaData">The injection metadata.</param>
		/// <exception cref="ArgumentNullException">Thrown when the injection metadata is null.</exception>
		public void ApplyMetadata(IInjectionMetaData injectionMetaData)
		{
			// SyncRoot is static, so metadata application is serialized across every
			// GlobalDataProvider instance, not just this document.
			lock (SyncRoot)
			{
				injectionMetaData = ParamValidator.CheckNotNull(injectionMetaData, "injectionMetaData");

				// Apply to the object-model
				DeployMetadataChanges(this.DocId, injectionMetaData);

				// Apply to the document header (acaml object-model)
				var injectionsProvider = DataProviderFactory.Instance.GetProvider<InjectionsProvider>(this.DocId);
				var injection = injectionsProvider.GetInjection(injectionMetaData.InjectionId);
				this.UpdateObjectInfo(injection.InjectionResult);

				// Update global metadata if rolled-up values need updating
				var sample = injectionsProvider.GetParentSample(injectionMetaData.InjectionId);
				// Rolled-up sample values depend on all injections of the sample. The sibling
				// injections are therefore refreshed, excluding the injection that was just
				// applied. A sample without measurement data has no siblings to refresh.
				var otherInjections = sample.SampleMeasData == null ? null : sample.SampleMeasData.InjectionMeasData_IDs.Select(i => i.GetGuid()).Where(id => id != injectionMetaData.InjectionId).ToList();
				if (otherInjections != null && otherInjections.Any())
				{
					this.RefreshInjectionsMetadata(otherInjections);
				}
			}
		}

		/// <summary>
		/// Clears all the method definitions.
		/// </summary>
		public void ClearMethodDefinitions()
		{
			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				if (this.DataRoot.Doc.Content != null && this.DataRoot.Doc.Content.Methods != null)
				{
					// Methods are visited from last to first, so the positions of the items not
					// yet visited stay valid while related index entries are removed. The list is
					// cleared afterwards in any case.
					for (int i = this.DataRoot.Doc.Content.Methods.Count - 1; i >= 0; i--)
					{
						this.DocumentIndex.RemoveWithRelated(this.DataRoot.Doc.Content.Methods[i], true);
					}

					this.DataRoot.Doc.Content.Methods.Clear();
				}
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Gets the injection metadata in this document.
		/// Metadata can be retrieved: <para></para>
		/// 1. in this document when it was saved in a previous session using ACAML Framework.<para></para>
		/// 2. as a result of running metadata extraction at import or save time, or when a plugin has triggered the extraction.<para></para>
		/// 3. as a result of either explicitly run metadata extraction using the appropriate data provider service, or triggered internally after metadata was updated, or a sample/injection result was modified.<para></para>
		/// 4. as a result of explicit invalidation of the corresponding injection result, when the set of output files can no longer be trusted.<para></para>
		/// </summary>
		/// <param name="injectionId">The injection unique ID.</param>
		/// <returns>Metadata object.</returns>
		public IInjectionMetaData GetInjectionMetadata(Guid injectionId)
		{
			// A cache miss is not treated as absence. The metadata is recollected for this single
			// ID, and null is returned only when collection yields nothing.
			this.injectionsMetaDataCache.TryGetValue(injectionId, out IInjectionMetaData result);

			// cache unexpectedly lost (e.g. owner passivated) but file not renamed/deleted in the meantime
			if (result == null)
			{
				// collect
				result = this.RefreshInjectionsMetadata(new List<Guid> { injectionId }).FirstOrDefault();
			}

			return result;
		}

		/// <summary>
		/// Gets a method definition from the document corresponding to the given ID.
		/// </summary>
		/// <param name="methodId">The method ID.</param>
		/// <returns>The method definition.</returns>
		public IMethodType GetMethodDefinition(Guid methodId)
		{
			if (this.DataRoot.Doc.Content == null)
			{
				return null;
			}

			lock (this.DataSyncRoot)
			{
				return this.DataRoot.Doc.Content.Methods.FindById(methodId);
			}
		}

		/// <summary>
		/// Gets the method definition corresponding to the
		/// data file storage reference.
		/// </summary>
		/// <param name="nonIdentParamBase">The parameter type object that contains method ID.</param>
		/// <returns>The method definition.</returns>
		public IMethodType GetMethodDefinition(INonIdentParamBaseType nonIdentParamBase)
		{
			nonIdentParamBase = ParamValidator.CheckNotNull(nonIdentParamBase, "nonIdentParamBase");

			if (nonIdentParamBase.Method_ID == null)
			{
				return null;
			}

			lock (this.DataSyncRoot)
			{
				return this.GetMethodDefinition(nonIdentParamBase.Method_ID.TryGetGuid());
			}
		}

		/// <summary>
		/// Gets a method definition based on the from data file storage reference.
		/// </summary>
		/// <param name="dataFileReferencePath">The data file reference path.</param>
		/// <returns>The method definition.</returns>
		public IMethodType GetMethodDefinition(string dataFileReferencePath)
		{
			lock (this.DataSyncRoot)
			{
				// this.Methods returns a copy, so the filter works on a snapshot.
				var methods = this.Methods
					.Where(m => m.BinaryData.GetRelativeDataFileReferences().Contains(dataFileReferencePath))
					.ToList();

				// Both zero matches and several matches give null, so an ambiguous path never
				// resolves to an arbitrary method.
				return methods.Count == 1 ? methods[0] : null;
			}
		}

		/// <summary>
		/// Perform a fulltext search for exact matches.
		/// </summary>
		/// <param name="keywords">The keywords to search for.</param>
		/// <returns>An enumrable of injection IDs.</returns>
		/// <remarks>
		/// should not be called only on search on an Acaml file that has injections, because we couldnt get old indexes from previously stored injections
		/// </remarks>
		public IEnumerable<AcamlInjectionId> PerformExactFulltextSearch(params string[] keywords)
		{
			return AcamlFullTextIndex.Instance.FindEntriesExact(keywords);
		}

		/// <summary>
		/// Perform a fulltext search for inexact matches.
		/// </summary>
		/// <param name="keywords">The keywords to search for.</param>
		/// <returns>An enumrable of injection IDs.</returns>
		/// <remarks>
		/// should not be called only on search on an Acaml file that has injections, because we couldnt get old indexes from previously stored injections
		/// </remarks>
		public IEnumerable<AcamlInjectionId> PerformFuzzyFulltextSearch(params string[] keywords)
		{
			return AcamlFullTextIndex.Instance.FindEntriesLike(keywords);
		}

		/// <summary>
		/// Gets the injection metadata for specified injections in this document.
		/// Metadata can be retrieved: <para></para>
		/// 1. in this document when it was saved in a previous session using ACAML Framework.<para></para>
		/// 2. as a result of running metadata extraction at import or save time, or when a plugin has triggered the extraction.<para></para>
		/// 3. as a result of either explicitly run metadata extraction using the appropriate data provider service, or triggered internally after metadata was updated, or a sample/injection result was modified.<para></para>
		/// 4. as a result of explicit invalidation of the corresponding injection result, when the set of output files can no longer be trusted.<para></para>
		/// </summary>
		/// <param name="injectionIds">The injections unique IDs.</param>
		/// <returns>Metadata object.</returns>
		public IEnumerable<IInjectionMetaData> RefreshInjectionsMetadata(IEnumerable<Guid> injectionIds)
		{
			List<IInjectionMetaData> result = CollectMetadata(this.DocId, injectionIds).ToList();
			foreach (IInjectionMetaData injectionMetaData in result)
			{
				// The cache is updated as an upsert: existing entries are overwritten and new IDs
				// are added.
				if (this.injectionsMetaDataCache.ContainsKey(injectionMetaData.InjectionId))
				{
					this.injectionsMetaDataCache[injectionMetaData.InjectionId] = injectionMetaData;
				}
				else
				{
					this.injectionsMetaDataCache.Add(injectionMetaData.InjectionId, injectionMetaData);
				}
			}

			return result;
		}

		/// <summary>
		/// Removes a given method format from the document.
		/// </summary>
		/// <param name="methodDefinition">The method to remove from the document.</param>
		/// <exception cref="InvalidOperationException">This provider
		/// instance is not ready for modifications.</exception>
		public void RemoveMethodDefinition(IMethodType methodDefinition)
		{
			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				if (this.DataRoot.Doc.Content != null && this.DataRoot.Doc.Content.Methods != null && methodDefinition != null)
				{
					this.DocumentIndex.RemoveWithRelated(methodDefinition, true);
					this.DataRoot.Doc.Content.Methods.Remove(methodDefinition as MethodType);
				}
			}

			this.FinalizeDataModification(DataChangeLevel.FullDataChanged);
		}

		/// <summary>
		/// Removes all method definitions that are not referenced anywhere else in the document.
		/// </summary>
		/// <returns>A list of IDs of the methods that were cleaned up.</returns>
		public IEnumerable<Guid> RemoveUnusedMethodDefinitions()
		{
			this.CheckReadyForModifications();

			if (this.DataRoot.Doc.Content == null || this.DataRoot.Doc.Content.Methods == null)
			{
				// Null is returned here rather than an empty sequence, so callers must handle both
				// null and empty.
				return null;
			}

			lock (this.DataSyncRoot)
			{
				// The unused list is materialized first because RemoveMethodDefinition changes
				// Methods during the loop.
				var unused = this.DataRoot.Doc.Content.Methods.Where(methodDefinition => !this.DocumentIndex.HasReferences(methodDefinition)).ToList();
				// This sequence is lazy, but it reads from the materialized list, so it still
				// yields the IDs after those methods have been removed.
				var unusedIds = unused.Select(c => c.GetGuid());
				foreach (var unusedItem in unused)
				{
					this.RemoveMethodDefinition(unusedItem);
				}

				return unusedIds;
			}
		}

		/// <summary>
		/// Gives a new GUID to the document.
		/// </summary>
		public void SetNewDocumentId()
		{
			this.CheckReadyForModifications();
			Guid newId = Guid.NewGuid();
			this.DataRoot.Doc.DocID = newId.ToString();
		}

		/// <summary>
		/// Updates metadata for a given Method Definition.
		/// </summary>
		/// <param name="methodDefinition">The method definition that contains the modified metadata.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if method definition object is null.</exception>
		public void UpdateMethodDefinition(IMethodType methodDefinition)
		{
			methodDefinition = ParamValidator.CheckNotNull(methodDefinition, "methodDefinition");

			this.CheckReadyForModifications();

			lock (this.DataSyncRoot)
			{
				if (this.DataRoot.Doc.Content == null || this.DataRoot.Doc.Content.Methods == null)
				{
					return;
				}

				// The stored method is matched on the first relative file reference of the
				// incoming definition. Only the first matching position is replaced.
				int index = this.DataRoot.Doc.Content.Methods.FindIndex(m => m.BinaryData.GetRelativeDataFileReferences().Contains(methodDefinition.BinaryData.GetRelativeDataFileReferences().FirstOrDefault()));
				if (index != -1)
				{
					this.DataRoot.Doc.Content.Methods[index] = methodDefinition as MethodType;
				}
			}
		}

		/// <summary>
		/// Fills AcamlMetadata section in the Acaml header, going through all injections in this document and gathering their metadata.
		/// Should be called on acaml save, to guarantee metadata is updated in the header and in the local cache does not have dirty data.
		/// </summary>
		internal void FillAcamlMetadataSection()
		{
			// The complete metadata set is collected anew rather than taken from the cache, so the
			// header reflects the current document state at save time.
			InjectionMetaDataReaderWriter.Serialize(AcamlObjectStore.GetAcaml(this.DocId).Doc.DocInfo, CollectMetadata(this.DocId));
		}

		/// <summary>
		/// Fills AcamlMetadata section in the Acaml header, going through all injections in this document and gathering their metadata.
		/// Should be called on acaml save, to guarantee metadata is updated in the header and in the local cache does not have dirty data.
		/// </summary>
		/// <param name="docInfo">The document info object.</param>
		internal void FillAcamlMetadataSection(DocInfoType docInfo)
		{
			ParamValidator.CheckNotNull(docInfo, "docInfo");
			InjectionMetaDataReaderWriter.Serialize(docInfo, CollectMetadata(this.DocId));
		}

		/// <summary>
		/// Applies any modified injection metadata wherever it needed on the ACAML object model.
		/// </summary>
		/// <param name="injectionMetaData">The injection metadata.</param>
		protected override void ApplyMetadataChanges(IInjectionMetaData injectionMetaData)
		{
			// no application needed on the Doc Info level
		}

		/// <summary>
		/// Gets the context object (data root).
		/// </summary>
		/// <returns>Core document object.</returns>
		protected override object GetContext(object localContext = null)
		{
			return this.DataRoot;
		}

		/// <summary>
		/// Performs custom initialization in the sub-class.
		/// </summary>
		/// <param name="docId">The doc id.</param>
		/// <param name="dataRoot">The data root.</param>
		protected override void SubClassInitialize(Guid docId, IACAML dataRoot)
		{
			this.DataRoot = dataRoot;
			NotificationService.Instance.Subscribe<DataChangedEvent, DataChangedEventArgs>(this.DataChangedEventHandler);
		}

		/// <summary>
		/// Performs sub-class data provider reset.
		/// </summary>
		protected override void SubClassReset()
		{
			NotificationService.Instance.Unsubscribe<DataChangedEvent, DataChangedEventArgs>(this.DataChangedEventHandler);
		}

		/// <summary>
		/// Updates the metadata in various objects in the ACAML object-model, such as Global Metadata Component in header, Rolled-up metadata in the Result object.
		/// </summary>
		/// <param name="injectionMetaData">The injection metadata.</param>
		/// <remarks>Nothing needed on the ACAML Global Data Provider level.</remarks>
		protected override void UpdateMetadata(IInjectionMetaData injectionMetaData)
		{
		}

		/// <summary>
		/// Collects all injection metadata for the entire document.
		/// </summary>
		/// <param name="docId">The document unique ID.</param>
		/// <returns>The collected metadata objects.</returns>
		private static IEnumerable<IInjectionMetaData> CollectMetadata(Guid docId)
		{
			return CollectMetadata(docId, null);
		}

		/// <summary>
		/// Collects injection metadata for the specified injections.
		/// When no injection IDs are specified, all injection metadata is collected (i.e. for the entire document).
		/// </summary>
		/// <param name="docId">The document unique ID.</param>
		/// <param name="injectionIds">The injection Guids, or null.</param>
		/// <returns>The collected metadata objects.</returns>
		private static IEnumerable<IInjectionMetaData> CollectMetadata(Guid docId, IEnumerable<Guid> injectionIds)
		{
			var provider = DataProviderFactory.Instance.GetProvider<InjectionsProvider>(docId);
			List<IInjectionMetaData> result = injectionIds == null
				? provider.CreateInjectionsMetaData().ToList()
				: provider.CreateInjectionsMetaData(injectionIds).ToList();
			// The callbacks run one after another, but each callback runs over the items in
			// parallel. A callback must therefore tolerate being invoked concurrently for
			// different metadata objects.
			if (DataProviderFactory.Instance.MetaDataUpdateCallbacks.ContainsKey(docId))
			{
				// Do a quick (destructive) merge using a static callback list
				// The callback can be used to insert IM data defined by other client code in the ACAML object chain
				lock (SyncRoot)
				{
					foreach (Action<IInjectionMetaData> metaDataProcessor in DataProviderFactory.Instance.MetaDataUpdateCallbacks[docId])
					{
						// The callbacks modify the collected objects in place, which is why the
						// merge is described as destructive.
						Parallel.ForEach(result, metaDataProcessor);
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Calls all registered callbacks to signal the newly available metadata, in order to deploy it: on the ACAML object chain, on the document physical medium, etc
		/// </summary>
		/// <param name="docId">The document unique ID.</param>
		/// <param name="injectionMetaData">The injection metadata.</param>
		private static void DeployMetadataChanges(Guid docId, IInjectionMetaData injectionMetaData)
		{
			if (!DataProviderFactory.Instance.MetaDataApplyCallbacks.ContainsKey(docId))
			{
				return;
			}

			// Do a quick (destructive) merge using a static callback list
			lock (SyncRoot)
			{
				// The apply callbacks run synchronously, in registration order, under the static
				// lock.
				foreach (Action<IInjectionMetaData> metaDataProcessor in DataProviderFactory.Instance.MetaDataApplyCallbacks[docId])
				{
					metaDataProcessor(injectionMetaData);
				}
			}
		}

		/// <summary>
		/// The data changed event handler.
		/// </summary>
		/// <param name="e">The event that occurred.</param>
		private void DataChangedEventHandler(DataChangedEventArgs e)
		{
			// Any data change in this document invalidates the whole metadata cache. The next read
			// rebuilds it from the header or from the document.
			if (e.DocId.Equals(this.DocId))
			{
				this.injectionsMetaDataCache.Clear();
			}
		}

		/// <summary>
		/// Returns relative method path.
		/// </summary>
		/// <param name="pathHelper">The partial path helper.</param>
		/// <param name="methodPath">The absolute method path.</param>
		/// <returns>The relative method path.</returns>
		private string GetRelativeMethodPath(IPathHelper pathHelper, string methodPath)
		{
			string documentBaseDirectory = AcamlObjectStore.GetDocumentBaseDirectory(pathHelper, this.DocId);
			string relativeMethodPath = null;
			var comparer = pathHelper.GetPathComparer();
			// A path equal to the base directory, or lying below it, becomes relative. Any other
			// path is returned unchanged.
			if (comparer.Equals(methodPath, documentBaseDirectory) || pathHelper.IsSubpathOf(documentBaseDirectory, methodPath))
			{
				relativeMethodPath = pathHelper.GetRelativePath(methodPath, documentBaseDirectory);
			}

			return relativeMethodPath ?? methodPath;
		}
	}
}
