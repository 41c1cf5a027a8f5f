using System;
using System.Diagnostics;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis.DataAccess
{
    /// <summary>
    /// Debug helpers of the data-access layer: exceptions written to the trace (with or without their stack)
    /// when the CoreDataAccess trace switch lets errors through, and message texts from the resources.
    /// </summary>
    internal static class BDADbgUtilityFunctions
    {
        public static void DumpTrace(Exception ex)
        {
            Trace.WriteLineIf(CGC.TS.TraceError, ex.GetType().Name + ": " + ex.Message);
        }

        public static void DumpTraceWithStack(Exception ex)
        {
            Trace.WriteLineIf(CGC.TS.TraceError, ex.GetType().Name + ": " + ex.Message + Environment.NewLine + ex.StackTrace);
        }

        /// <summary>Raises the data-access user message with its arguments (joined into the detail text).</summary>
        public static void ThrowUserMessageError(BaseDataAccessMessages message, object[] args)
        {
            string detail = args == null ? string.Empty : string.Join(", ", Array.ConvertAll(args, a => Convert.ToString(a, CultureInfo.CurrentCulture)));
            MSDAApplicationException ex = new MSDAApplicationException(new UserMessage(0, detail, ProgramModule.BaseDataAccess, message));
            DumpTrace(ex);
            throw ex;
        }

        /// <summary>The resource text of the key, formatted with the arguments (none when null); the key when it has no text.</summary>
        public static string FormatMessageString(string key, object[] args)
        {
            string message = Resources.ResourceManager.GetString(key, Resources.Culture) ?? key;
            return args == null || args.Length == 0 ? message : string.Format(CultureInfo.CurrentCulture, message, args);
        }
    }
}
