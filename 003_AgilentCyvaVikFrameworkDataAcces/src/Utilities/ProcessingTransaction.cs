/*
 * Groups data changes for one document into a processing transaction across the providers obtained
 * for its id. Open or TryOpen disables the global query cache and flags each provider as being in
 * a processing transaction. Commit or TryCommit clears those flags, flushes each provider's
 * buffered modification-date updates and finalizes the document's modification, then invalidates
 * and re-enables the cache. Open and Commit throw DataUpdateException when the state is wrong,
 * while TryOpen and TryCommit return without error. Because the cache flag is global, TryOpen on
 * any transaction returns false while another transaction holds the cache disabled.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Caches;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Properties;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;

    public sealed class ProcessingTransaction
    {
        #region fields
        private readonly Guid docId;
        /// <summary>
        /// Every method casts these providers to IInitializableProvider, so a provider that does
        /// not implement it causes an InvalidCastException.
        /// </summary>
        private readonly IEnumerable<IProvider> providers = new List<IProvider>();
        #endregion

        public ProcessingTransaction(Guid docId)
        {
            this.docId = docId;
            // The provider set is fetched once, here in the constructor.
            providers = DataProviderFactory.Instance.GetProviderSet(docId);

            IsActive = false;
        }

        #region properties

        public bool IsActive { get; private set; }
        #endregion

        #region public methods

        public void Commit(DataChangeLevel dataChangeLevel)
        {
            if (!IsActive)
            {
                var dataException = new DataUpdateException("Transaction is not active!");
                TraceDataAccess.Log.Exception(dataException);
                throw dataException;
            }

            // The flag check happens per provider inside the loop. If a later provider is not in a
            // transaction, the earlier providers have already been cleared and flushed when the
            // exception is thrown, and IsActive stays true.
            foreach (var p in providers)
            {
                var initializableProvider = (IInitializableProvider)p;
                if (!initializableProvider.IsInProcessingTransaction)
                {
                    var dataException = new DataUpdateException(Resources.Error_ProviderHasNoActiveTransaction);
                    TraceDataAccess.Log.Exception(dataException);
                    throw dataException;
                }

                initializableProvider.IsInProcessingTransaction = false;
                initializableProvider.FlushUpdateModificationDateBuffer();
            }

            // Finalization runs only after every provider has flushed its buffered modification
            // dates.
            DataProviderFactory.FinalizeDataModification(docId, dataChangeLevel);

            // The cache is invalidated before it is re-enabled, so results cached before the
            // changes are not served once it is on again.
            GlobalQueryCache.Instance.Invalidate();
            GlobalQueryCache.Instance.IsEnabled = true;
            IsActive = false;
        }

        public void Open()
        {
            if (IsActive)
            {
                var dataException = new DataUpdateException("Transaction is already active!");
                TraceDataAccess.Log.Exception(dataException);
                throw dataException;
            }

            // The cache is disabled before the providers are checked. If a provider already has a
            // transaction, the throw leaves the cache disabled and the earlier providers flagged.
            GlobalQueryCache.Instance.IsEnabled = false;

            foreach (var p in providers.Cast<IInitializableProvider>())
            {
                if (p.IsInProcessingTransaction)
                {
                    var dataException = new DataUpdateException(Resources.Error_ProviderHasAlreadyAnOpenTransaction);
                    TraceDataAccess.Log.Exception(dataException);
                    throw dataException;
                }

                p.IsInProcessingTransaction = true;
            }

            IsActive = true;
        }

        public void TryCommit(DataChangeLevel dataChangeLevel)
        {
            // some call paths may try to commit even if caching / open / commit was disabled due to runtime constraints. Therefore simply return in these cases
            if (!IsActive)
            {
                return;
            }

            // Only providers that are still flagged are cleared and flushed; any others are
            // skipped silently.
            foreach (var initializableProvider in providers.Cast<IInitializableProvider>().Where(initializableProvider => initializableProvider.IsInProcessingTransaction))
            {
                initializableProvider.IsInProcessingTransaction = false;
                initializableProvider.FlushUpdateModificationDateBuffer();
            }

            DataProviderFactory.FinalizeDataModification(docId, dataChangeLevel);

            GlobalQueryCache.Instance.Invalidate();
            GlobalQueryCache.Instance.IsEnabled = true;
            IsActive = false;
        }

        public bool TryOpen()
        {
            // A disabled cache is taken to mean another transaction is open. For example, while
            // document A's transaction is open, TryOpen for document B returns false.
            if (!GlobalQueryCache.Instance.IsEnabled || IsActive)
            {
                return false;
            }

            var result = false;

            GlobalQueryCache.Instance.IsEnabled = false;

            // IsActive and result become true only if at least one provider was not yet flagged.
            // With an empty set, or with every provider already flagged, this returns false and
            // the cache stays disabled.
            foreach (var initializableProvider in providers.Cast<IInitializableProvider>().Where(initializableProvider => !initializableProvider.IsInProcessingTransaction))
            {
                initializableProvider.IsInProcessingTransaction = true;
                result = true;
                IsActive = true;
            }

            return result;
        }
        #endregion
    }
}
