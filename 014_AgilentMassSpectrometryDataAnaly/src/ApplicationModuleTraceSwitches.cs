/*
 * Exposes the levels of one static TraceSwitch as four read-only flags. Callers can test a level
 * before they spend work building a trace message.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// The "ApplicationModule" trace switch levels DataItemNavigator writes under.
    /// </summary>
    internal static class ApplicationModuleTraceSwitches
    {
        /// <summary>
        /// Created once, when the class is first used. Its level comes from the application
        /// configuration entry under the switch name, and it is off when no such entry exists.
        /// </summary>
        static readonly TraceSwitch traceSwitch = new TraceSwitch("ApplicationModule", "ApplicationModule trace switch");

        internal static bool TraceError { get { return traceSwitch.TraceError; } }
        internal static bool TraceWarning { get { return traceSwitch.TraceWarning; } }
        internal static bool TraceInfo { get { return traceSwitch.TraceInfo; } }
        internal static bool TraceVerbose { get { return traceSwitch.TraceVerbose; } }
    }
}
