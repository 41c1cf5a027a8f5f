/*
 * Gives the library static trace-level checks backed by one TraceSwitch named "QuantUIUtils".
 * Callers test a level before writing trace output, and the level comes from the application
 * configuration entry for that switch name.
 */
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    internal class ts
    {
        const string TraceSwitchName = "QuantUIUtils"; 
        private ts() { }
        internal static bool TraceError { get { return _ts.TraceError; } }
        internal static bool TraceWarning { get { return _ts.TraceWarning; } }
        internal static bool TraceInfo { get { return _ts.TraceInfo; } }
        internal static bool TraceVerbose { get { return _ts.TraceVerbose; } }
        /// <summary>
        /// Enter and finish tracing shows at the Info or Verbose level only.
        /// </summary>
        internal static bool TraceEnterFinish
        {
            get
            {
                // Do not want this printed except when seriously debugging.
                return _ts.TraceInfo;
            }
        }
        /// <summary>
        /// Returns false at every switch level, so debug tracing stays off.
        /// </summary>
        internal static bool TraceDebug
        {
            get
            {
                // Seldom want this printed even when seriously debugging.
                return false; 
            }
        }
        static TraceSwitch _ts = new TraceSwitch(TraceSwitchName, "QuantUIUtils trace switch");
    }
}
