using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel.CustomObjects;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure
{
	/// <summary>
	/// Base class for providers working on the data root of a document.
	/// </summary>
	internal abstract class ProviderBase<TRoot> : IInitializableProvider, IDisposable where TRoot : class
	{
		/// <summary>
		/// Starts unsignaled; the ready-for-modifications handler sets it, and
		/// CheckReadyForModifications waits on it.
		/// </summary>
		readonly ManualResetEvent readyForDataModificationsEvent;
		
		/// <summary>
		/// Collects objects touched during a processing transaction; their change info is written
		/// when the buffer is flushed.
		/// </summary>
		readonly List<IObjectBaseType> updateObjectInfoBuffer;

		string currentUserName;

		protected readonly object DataSyncRoot = new object();
		
		protected ProviderBase()
		{
			readyForDataModificationsEvent = new ManualResetEvent(false);
			updateObjectInfoBuffer = new List<IObjectBaseType>();
			// Provider types are inserted at the front of this event's subscriber list, so they
			// get ready before value types react.
			NotificationService.Instance.Subscribe<ReadyForDataModificationsEvent, ReadyForDataModificationsEventArgs>(ReadyForDataModificationsEventHandler);
		}

		/// <summary>
		/// Gets or sets the name of the current user.
		/// </summary>
		/// <value>The name of the current user.</value>
		public string CurrentUserName
		{
			// An unset or empty name falls back to the name of the logged-on Windows user.
			get { return string.IsNullOrEmpty(currentUserName) ? Environment.UserName : currentUserName; }
			set { currentUserName = value; }
		}



		/// <summary>
		/// Returns the Id of the document this provider instance is working with.
		/// </summary>
		public Guid DocId { get; private set; }



		/// <summary>
		/// Provides access to the data root object. Attention: Although this property could be accessed from outside, we should
		/// prefer using indirect access by using public wrapper methods and properties because the device providers work
		/// asynchronously. The use of internal data items could therefore lead to timing issues.
		/// </summary>
		internal TRoot DataRoot { get; set; }

		/// <summary>
		/// Gets the document index.
		/// </summary>
		/// <remarks>
		/// Must only be used after <see cref="IsReadyForModifications"/> has been checked.
		/// </remarks>
		internal AcamlDocumentIndex DocumentIndex { get; private set; }

		/// <summary>
		/// Returns a value indicating if the provider is ready for modifications (meaning that it has been initialized completely).
		/// </summary>
		protected bool IsReadyForModifications { get; private set; }

		bool IInitializableProvider.IsInProcessingTransaction { get; set; }

		public bool IsInProcessingTransaction
		{
			get { return ((IInitializableProvider)this).IsInProcessingTransaction; }
		}


		public void Dispose()
		{
			readyForDataModificationsEvent.Dispose();
		}

		void IInitializableProvider.FlushUpdateModificationDateBuffer()
		{
			// Each buffered object is updated once; UpdateObjectInfo adds no duplicates while a
			// transaction is open.
			foreach (IObjectBaseType obj in updateObjectInfoBuffer)
			{
				UpdateObjectInfo(obj);
			}
			updateObjectInfoBuffer.Clear();
		}

		/// <summary>
		/// Initializes the provider instance.
		/// </summary>
		/// <param name="docId">The Id of the document this provider instance is working with.</param>
		/// <param name="dataRoot">The top object of the object hierarchy of the document which has been registered with document identifier.</param>
		/// <param name="registerMetadataCallbacks">if set to <c>true</c> [register metadata callbacks].</param>
		void IInitializableProvider.Initialize(Guid docId, object dataRoot, bool registerMetadataCallbacks)
		{
			DocId = docId;

            // A document that is already initialized gets its index now, since its ready event may
            // already have fired.
            if(AcamlObjectStore.IsInitialized(DocId))
				GetDocumentIndex();

			if (registerMetadataCallbacks)
			{
				DataProviderFactory.Instance.RegisterMetadataUpdateCallback(docId, UpdateMetadata);
				DataProviderFactory.Instance.RegisterMetadataApplyCallback(docId, ApplyMetadataChanges);
			}

			// The data root is cast with as, so a root of another type reaches the subclass as
			// null.
			SubClassInitialize(docId, dataRoot as TRoot);
		}

		/// <summary>
		/// Resets the provider instance, i.e. removes all instance references to ACAML objects, unregisters all infrastructure callbacks, resets itself.
		/// </summary>
		void IInitializableProvider.Reset()
		{
			// The subclass is reset first, while the data root and index it may still use are in
			// place.
			SubClassReset();
			NotificationService.Instance.Unsubscribe<ReadyForDataModificationsEvent, ReadyForDataModificationsEventArgs>(ReadyForDataModificationsEventHandler);
			readyForDataModificationsEvent.Reset();
			DocumentIndex = null;
			DataRoot = null;
			IsReadyForModifications = false;
			// The wait handle is disposed, so the instance cannot be initialized and used again
			// after Reset.
			Dispose();
		}

		protected abstract void ApplyMetadataChanges(IInjectionMetaData injectionMetaData);

		protected abstract object GetContext(object localContext = null);

		protected abstract void SubClassInitialize(Guid docId, TRoot dataRoot);

		protected abstract void UpdateMetadata(IInjectionMetaData injectionMetaData);

		protected virtual void SubClassReset()
		{
		}

		protected void UpdateObjectInfo(IObjectBaseType dataObject)
		{
			// During a transaction the update is deferred, so no readiness check or index lookup
			// runs yet.
			if (((IInitializableProvider) this).IsInProcessingTransaction)
			{
				/* In case the ACAML document is locked for modifications update all createDate and changeDate and required userNames
				 * after the transaction has ended successfully.
				 * The update is done by the DataProvider managing client, for example for GC use .GCProcessingStarted ...
				 */
				if (dataObject != null && !updateObjectInfoBuffer.Contains(dataObject))
				{
					updateObjectInfoBuffer.Add(dataObject);
				}
			}
			else // directly update object info;
			{
				CheckReadyForModifications();
				// A versioned object is updated itself; any other object passes the update to its
				// nearest versioned ancestor.
				IGenericVersionedObjectType parentObj = dataObject as IGenericVersionedObjectType ?? FindParentIGenericVersionedObjectType(dataObject);
				if (parentObj != null)
				{
					parentObj.UpdateObjectInfo(CurrentUserName);
				}
			}
		}

		/// <summary>
		/// Try to find and return given object's the parent IGenericVersionedObjectType interface by using documnent index
		/// </summary>
		/// <param name="baseType"></param>
		/// <returns></returns>
		IGenericVersionedObjectType FindParentIGenericVersionedObjectType(IObjectBaseType baseType)
		{
			IGenericVersionedObjectType parentObj = null;
			// Needs DocumentIndex, which CheckReadyForModifications above has set up on this path.
			var dataObjInfo = DocumentIndex.GetObjectInfo(baseType.GetGuid());
			// Walks up the parent chain until the parent is versioned or there is no parent; the
			// ends give null.
			while (dataObjInfo != null && dataObjInfo.ParentInstance != null && !(dataObjInfo.ParentInstance is IGenericVersionedObjectType))
			{
				var parentObj2 = dataObjInfo.ParentInstance as IObjectBaseType;
				dataObjInfo = DocumentIndex.GetObjectInfo(parentObj2.TryGetGuid());
			}
			if (dataObjInfo != null)
				parentObj = dataObjInfo.ParentInstance as IGenericVersionedObjectType;
			return parentObj;
		}
		
        void GetDocumentIndex()
		{
			DocumentIndex = AcamlObjectStore.GetDocumentIndex(DocId);
			// Readiness is set only together with the index, so a true flag means DocumentIndex
			// can be used.
			IsReadyForModifications = true;
		}

		void ReadyForDataModificationsEventHandler(ReadyForDataModificationsEventArgs e)
		{
			// The event is shared by all documents; only a matching Id readies this provider.
			if (!e.DocId.Equals(DocId))
				return;

			GetDocumentIndex();
			readyForDataModificationsEvent.Set();
		}

		/// <summary>
		/// Makes sure that the <see cref="ProviderBase{TRoot}"/> instance is ready for data modifications.
		/// </summary>
		protected void CheckReadyForModifications()
		{
			if (IsReadyForModifications)
				return;

			// First tries to make the document ready at once; only when that fails does the
			// provider wait for the event.
			bool ascyDataFileIsReady = AcamlObjectStore.TryPrepareForDataModifications(DocId);
			if (ascyDataFileIsReady)
			{
				GetDocumentIndex();
				return;
			}

			// Blocks the calling thread up to 60000 ms, i.e. 60 seconds, for the ready event
			// before failing.
			bool providerIsReady = readyForDataModificationsEvent.WaitOne(60000);
			if (!providerIsReady)
			{
				var ex = new DataUpdateException(string.Format(CultureInfo.InvariantCulture, Resources.Error_AcamlObjectNotReadyForModifications, DocId));
				TraceDataAccess.Log.Exception(ex);
				// The error is traced before it is thrown, so it shows in the log even if the
				// caller swallows it.
				throw ex;
			}
		}

		protected void FinalizeDataModification(DataChangeLevel dataChangeLevel = DataChangeLevel.Global)
		{
			// Inside a transaction the finalize step is left out here, so no change event goes out
			// per single change.
			if (!((IInitializableProvider)this).IsInProcessingTransaction)
				DataProviderFactory.FinalizeDataModification(DocId, dataChangeLevel);
		}
	}
}
