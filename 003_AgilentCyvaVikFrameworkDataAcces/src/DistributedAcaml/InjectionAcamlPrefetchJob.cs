/*
 * Carries one injection ACAML stream and its reference to the action run by
 * InjectionAcamlCache.RunTask, together with the cache and the cancellation token in force when
 * the job was made. The action reads the stream, can poll ThrowIfCancellationRequested, and
 * reports its outcome through SetFinished or SetFailed, which hand the job back to the cache and
 * drop it from the running set.
 */
namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DistributedAcaml
{
    using Agilent.CyvaVik.Framework.Common.Utilities;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;

    using System;
    using System.IO;

    using Agilent.CyvaVik.Framework.Diagnostics;
    using System.Threading;

    class InjectionAcamlPrefetchJob : IDisposable
    {
        #region Fields

        private bool _disposed;

        private readonly InjectionAcamlCache _cache;
        private readonly InjectionAcamlPart _injectionAcamlPart;
        /// <summary>
        /// Copied at construction; a later replacement of the cache's token source does not reach
        /// this job.
        /// </summary>
        private readonly CancellationToken _cancellationToken;

        #endregion

        #region Constructors

        public InjectionAcamlPrefetchJob(InjectionAcamlCache cache, InjectionAcamlPart injectionAcamlPart, CancellationToken cancellationToken)
        {
            this._cache = ParamValidator.CheckNotNull(cache, nameof(cache));
            this._injectionAcamlPart = ParamValidator.CheckNotNull(injectionAcamlPart, nameof(injectionAcamlPart));
            this._cancellationToken = cancellationToken;
        }

        #endregion

        #region Methods

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Other members

        public Guid InjectionMeasDataId => this._injectionAcamlPart.InjectionMeasDataId;

        public string InjectionFileName => this._injectionAcamlPart.InjectionFileName;

        public Stream InjectionAcamlStream => this._injectionAcamlPart.InjectionAcamlStream;

        public void ThrowIfCancellationRequested()
        {
            // Throws OperationCanceledException once the token source that was current at
            // construction is cancelled.
            this._cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Call at most once per job and not together with SetFailed; a second report throws
        /// InvalidOperationException from the cache.
        /// </summary>
        public void SetFinished(IACAML injectionAcaml)
        {
            this._cache.SetFinished(this, injectionAcaml);
        }

        public void SetFailed(Exception exception)
        {
            this._cache.SetFailed(this, exception);
        }

        #endregion

        #region Member methods

        private void Dispose(bool disposing)
        {
            if (this._disposed)
            {
                return;
            }
            // The job owns the stream: disposing the job disposes it, and the flag makes repeated
            // Dispose calls do nothing.
            this._injectionAcamlPart.InjectionAcamlStream.Dispose();
            this._disposed = true;
        }

        #endregion
    }
}
