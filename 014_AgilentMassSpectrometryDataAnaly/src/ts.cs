/*
 * Reads the AppCommandContext trace switch once and caches its four level flags in static fields.
 * Enter and Finish write lines to Trace only when the info flag is set, so changing the switch
 * level later has no effect on them.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Holds the "AppCommandContext" trace switch levels for this assembly.
    /// </summary>
    internal class ts
    {
        const string TraceSwitchName = "AppCommandContext";
        static TraceSwitch traceSwitch = new TraceSwitch(TraceSwitchName, "AppCommandContext trace switch");

        internal static bool TraceError { get { return traceError; } }
        internal static bool TraceWarning { get { return traceWarning; } }
        internal static bool TraceInfo { get { return traceInfo; } }
        internal static bool TraceVerbose { get { return traceVerbose; } }

        /// <summary>
        /// Static initializers run in textual order, so traceSwitch already exists here; moving
        /// these fields above it would read a null switch in the type initializer.
        /// </summary>
        static bool traceError = traceSwitch.TraceError;
        static bool traceWarning = traceSwitch.TraceWarning;
        static bool traceInfo = traceSwitch.TraceInfo;
        static bool traceVerbose = traceSwitch.TraceVerbose;

        /// <summary>
        /// True for both the Info and Verbose levels, since TraceInfo includes everything at Info
        /// and above.
        /// </summary>
        internal static bool TraceEnterFinish { get { return traceInfo; } }
        internal static void Enter(string additionalInfo, string category)
        {
            if (!TraceEnterFinish)
            {
                return;
            }
            Trace.WriteLine("Enter " + additionalInfo, category);
        }

        internal static void Finish(string additionalInfo, string category)
        {
            if (!TraceEnterFinish)
            {
                return;
            }
            Trace.WriteLine("Finish " + additionalInfo, category);
        }
    }
}
