// Stands in for the data-system base of disposable objects (shared BaseCommon assembly): Dispose and the
// finalizer call Cleanup once; derived classes release their resources in Cleanup.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public abstract class DisposableBase : IDisposable
    {
        private bool m_disposed;

        ~DisposableBase()
        {
            Dispose(false);
        }

        public bool IsDisposed
        {
            get { return m_disposed; }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (m_disposed)
                return;
            m_disposed = true;
            if (disposing)
                Cleanup();
        }

        protected virtual void Cleanup()
        {
        }
    }
}
