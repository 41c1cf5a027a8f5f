/*
 * Impersonation context that changes nothing: construction and disposal have no effect, so code
 * inside its using block runs under the caller's own identity. ComplianceLocal.Impersonate returns
 * it.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal
{
    public class ImpersonateContext : Compliance.IImpersonationContext, IDisposable
    {
        public ImpersonateContext()
        {
        }

        ~ImpersonateContext()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
        }
    }
}
