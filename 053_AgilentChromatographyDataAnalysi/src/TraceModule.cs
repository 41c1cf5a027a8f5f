/*
 * Provides one shared TraceModule, created on first use of Log, which the parameter classes use to
 * record exceptions. Log creates its lock object if none exists, then takes the lock and returns
 * the shared instance from CreateSingleton. Disposing any TraceModule with isDisposing true clears
 * the shared reference, so the next Log call builds a new instance.
 */
using System.Threading;

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    public class TraceModule : TraceBase
    {
        static object m_syncRoot;
        static TraceModule m_traceModule;
        static int m_traceModuleCount;

        /// <summary>
        /// ctor used by CreateSingleton
        /// </summary>
        public TraceModule()
            : base()
        {
            // An empty source name is passed to the base trace setup.
            SetTraceSource("");
        }

        public static TraceModule CreateSingleton()
        {
            if (null == m_traceModule) {
                m_traceModule = new TraceModule();
                // Counts creations; the count goes back to zero when DestroyMe clears the
                // instance.
                m_traceModuleCount++;
            }
            return (m_traceModule);
        }
        public static TraceModule Log
        {
            get
            {
                bool lockTaken = false;
                try {
                    if (m_syncRoot == null)
                        m_syncRoot = new object();

                    Monitor.Enter ( m_syncRoot, ref lockTaken );
                    return ( CreateSingleton () );
                }
                finally {
                    if(lockTaken)
                        Monitor.Exit ( m_syncRoot );
                }
            }
        }

        void DestroyMe() {
            // The shared instance is cleared only when the count drops to zero.
            if (null != m_traceModule && 1 == m_traceModuleCount) {
                m_traceModuleCount--;
                m_traceModule = null;
            }
        }

        protected override void Dispose(bool isDisposing)
        {
            if (isDisposing)
            {
                try {
                    // This runs inside a try so that base.Dispose(true) is reached even if
                    // clearing the instance fails.
                    DestroyMe();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
