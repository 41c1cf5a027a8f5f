// Stands in for the Quant utilities' activity log: the compliance server's activity log is not here, so each
// entry (user, action, file, details) is written to the trace.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.Diagnostics;
    using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance;

    public static class ActivityLogUtils
    {
        private static void Log(ICompliance compliance, string action, string path, string details)
        {
            Trace.WriteLine(string.Format("{0}: {1} {2}{3}", compliance == null ? null : compliance.UserName, action, path,
                string.IsNullOrEmpty(details) ? string.Empty : " (" + details + ")"), "[ActivityLog]");
        }

        public static void LogCreateFile(ICompliance compliance, string path, string details) { Log(compliance, "Create file", path, details); }
        public static void LogFailedToCreateFile(ICompliance compliance, string path, string details) { Log(compliance, "Failed to create file", path, details); }
        public static void LogOpenFile(ICompliance compliance, string path, string details) { Log(compliance, "Open file", path, details); }
        public static void LogFailedToOpenFile(ICompliance compliance, string path, string details) { Log(compliance, "Failed to open file", path, details); }
        public static void LogSaveFile(ICompliance compliance, string path) { Log(compliance, "Save file", path, null); }
        public static void LogFailedToSaveFile(ICompliance compliance, string path, string details) { Log(compliance, "Failed to save file", path, details); }
        public static void LogSaveFileAs(ICompliance compliance, string path) { Log(compliance, "Save file as", path, null); }
        public static void LogFailedToSaveFileAs(ICompliance compliance, string path, string details) { Log(compliance, "Failed to save file as", path, details); }
        public static void LogESignDocument(ICompliance compliance, string path, string user, string level, string levelName, string meaning)
        {
            Log(compliance, "E-sign document", path, user + ", " + level + " " + levelName + ", " + meaning);
        }
        public static void LogLockedByESignature(ICompliance compliance, string path, string user) { Log(compliance, "Locked by e-signature", path, user); }
        public static void LogRevokeSignature(ICompliance compliance, string path, string user) { Log(compliance, "Revoke signature", path, user); }
    }
}

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System.Globalization;

    /// <summary>Details texts of the activity log entries (written in the compliance server's culture).</summary>
    public static class ActivityLogStrings
    {
        public static CultureInfo Culture { get; set; }

        /// <summary>
        /// Every text here is a fixed English string, and Culture is stored but never read; a
        /// resource-generated strings class would instead look each text up for the culture that
        /// Culture names.
        /// </summary>
        public static string Details_OpenMethodFrom { get { return "Method opened from {0}"; } }
        public static string Details_FailedToOpenMethodFrom { get { return "Failed to open the method from {0}"; } }
        public static string Details_OpenApplyMethodFrom { get { return "Method opened and applied from {0}"; } }
        public static string Details_FailedToOpenAndApplyMethodFrom { get { return "Failed to open and apply the method from {0}"; } }
    }
}
