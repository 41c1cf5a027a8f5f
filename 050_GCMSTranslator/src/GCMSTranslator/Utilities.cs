using System;
using System.IO;
using System.Security;

namespace GCMSTranslator
{
    /// <summary>
    /// Integration parameters of MSD quantitation results: which parameter file a compound was
    /// integrated with, and its text for the quantitation data set.
    /// </summary>
    internal static class Utilities
    {
        /// <summary>
        /// The parameter file used when a compound names none: RTEINT.P for the RTE integrator; for
        /// the other integrator AUTOINT1.E for an MS signal (m/z above zero) and AUTOINTn.E for GC
        /// signal n (n from 1).
        /// </summary>
        internal static string GetDefaultIntegrationParameterFileName(string folder, bool useRTEIntegrator, short targetMZ, ushort gcSignalNumber)
        {
            string name = useRTEIntegrator ? "RTEINT.P" : "AUTOINT" + (targetMZ > 0 ? 1 : gcSignalNumber + 1) + ".E";
            return Path.Combine(folder ?? string.Empty, name);
        }

        /// <summary>
        /// The compound's parameter file (else the default one) as integration parameter text; the
        /// defaults when neither can be read.
        /// </summary>
        internal static string ExportIntegrationParameters(string folder, bool useRTEIntegrator, string parameterFileName, string defaultParameterFileName, bool forceAgileIntegrator)
        {
            string path = string.IsNullOrEmpty(parameterFileName) ? defaultParameterFileName : Path.Combine(folder ?? string.Empty, parameterFileName);
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return DefaultIntegrationParameters(useRTEIntegrator, forceAgileIntegrator);
            return string.Format("<IntegrationParameters Integrator=\"{0}\" File=\"{1}\">{2}</IntegrationParameters>",
                IntegratorName(useRTEIntegrator, forceAgileIntegrator), SecurityElement.Escape(Path.GetFileName(path)),
                SecurityElement.Escape(File.ReadAllText(path)));
        }

        internal static string DefaultIntegrationParameters(bool useRTEIntegrator, bool forceAgileIntegrator)
        {
            return string.Format("<IntegrationParameters Integrator=\"{0}\" />", IntegratorName(useRTEIntegrator, forceAgileIntegrator));
        }

        private static string IntegratorName(bool useRTEIntegrator, bool forceAgileIntegrator)
        {
            return forceAgileIntegrator ? "Agile" : (useRTEIntegrator ? "RTE" : "Genie");
        }
    }
}
