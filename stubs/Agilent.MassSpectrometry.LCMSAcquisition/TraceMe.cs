// Stand-in for the LC/MS acquisition trace facade: writes the trace lines to System.Diagnostics.Trace
// under the module key set by TR_SET_MODULE.
using System;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.LCMSAcquisition.TallalorVoyTrace
{
    public static class TraceMe
    {
        [ThreadStatic] static string s_Module;

        public static void TR_SET_MODULE(string module) { s_Module = module; }

        public static void Entry(int level, string function) { Write(level, "Entry", function); }

        public static void Exit(int level, string function) { Write(level, "Exit", function); }

        public static void TracePrint(int level, string function, string text) { Write(level, function, text); }

        public static void TraceInfo(int level, string function, string text) { Write(level, function, text); }

        public static void TraceError(int level, string function, string text) { Write(level, function, "Error: " + text); }

        public static void TraceException(int level, string function, Exception ex) { Write(level, function, "Exception: " + ex); }

        static void Write(int level, string what, string text)
        {
            Trace.WriteLine(string.Format("[{0}:{1}] {2} {3}", s_Module, level, what, text));
        }
    }
}
