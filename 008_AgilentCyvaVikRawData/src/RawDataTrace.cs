namespace Agilent.CyvaVik.RawData
{
    using System.Diagnostics;
    using Agilent.CyvaVik.Framework.Diagnostics;
    using System.Globalization;

    /// <summary>
    /// Default Provider for a RawData Trace
    /// </summary>
    internal class RawDataTrace : TraceBase
    {
        /// <summary>
        /// Trace source name for RawData component
        /// </summary>
        public const string TraceSourceNameModule = "RawData";

        /// <summary>
        /// Private Member variable: Instance of RawData trace
        /// </summary>
        private static volatile RawDataTrace instance;

        /// <summary>
        /// Lock object guarding creation of the instance
        /// </summary>
        private static readonly object SyncRoot = new object();

        /// <summary>
        /// Prevents a default instance of the RawDataTrace class from being created
        /// </summary>
        private RawDataTrace()
        {
            this.SetTraceSource(RawDataTrace.TraceSourceNameModule);
        }

        /// <summary>
        /// Gets Log enabling Helper trace operation
        /// </summary>
        public static RawDataTrace Log
        {
            get
            {
                // The first check skips the lock once the instance exists, so logging after
                // startup takes no lock.
                if (null == instance)
                {
                    lock (RawDataTrace.SyncRoot)
                    {
                        // Checked again under the lock because another thread may have created the
                        // instance while this one waited; without it a second instance would
                        // replace the first.
                        if (null == instance)
                        {
                            instance = new RawDataTrace();
                        }
                    }
                }

                // The field is volatile, so a thread reading it without the lock sees the instance
                // only once it is fully constructed.
                return RawDataTrace.instance;
            }
        }

        /// <summary>
        /// LogVerbose Method that logs verbose messages
        /// </summary>
        /// <param name="message">Message to be logged</param>
        public static void LogVerbose(string message)
        {
            // Invariant culture keeps the prefix format independent of thread culture; "disk full"
            // becomes "RawData: disk full", and a null message leaves just "RawData: ".
            RawDataTrace.Log.Verbose(string.Format(CultureInfo.InvariantCulture, "RawData: {0}", message));
        }

        /// <summary>
        /// LogInfo Method that logs info messages
        /// </summary>
        /// <param name="message">Message to be logged</param>
        public static void LogInfo(string message)
        {
            RawDataTrace.Log.Info(string.Format(CultureInfo.InvariantCulture, "RawData: {0}", message));
        }

        /// <summary>
        /// LogWarning Method that logs warning messages
        /// </summary>
        /// <param name="message">Message to be logged</param>
        public static void LogWarning(string message)
        {
            RawDataTrace.Log.Warning(string.Format(CultureInfo.InvariantCulture, "RawData: {0}", message));
        }

        /// <summary>
        /// LogError Method that logs error messages
        /// </summary>
        /// <param name="message">Message to be logged</param>
        public static void LogError(string message)
        {
            RawDataTrace.Log.Error(string.Format(CultureInfo.InvariantCulture, "RawData: {0}", message));
        }
    }
}
