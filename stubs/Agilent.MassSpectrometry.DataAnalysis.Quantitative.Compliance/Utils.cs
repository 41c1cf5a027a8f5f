// Stands in for the quantitative compliance assembly's helpers: the application version written into new files and the
// check of a method path before "save as".
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System.Reflection;

    public static class Utils
    {
        /// <summary>The version of the running application (its entry assembly; this assembly's when there is none).</summary>
        public static string GetNewAppVersion()
        {
            Assembly asm = Assembly.GetEntryAssembly() ?? typeof(Utils).Assembly;
            return asm.GetName().Version.ToString();
        }

        /// <summary>
        /// A method is saved as a folder. The new path may be the current one or a free or method path; it is refused
        /// (false) when a plain file already stands there. pathWithoutExtension is the new path without ".xml".
        /// </summary>
        public static bool CheckMethodPathForSaveAs(ICompliance compliance, string currentPath, string newPath,
            string[] contentElements, out string pathWithoutExtension)
        {
            pathWithoutExtension = AuditTrail.RemoveExtension(newPath, ".xml");
            if (string.Equals(currentPath, newPath, System.StringComparison.OrdinalIgnoreCase))
                return true;
            return !compliance.DataStorage.FileExists(newPath);
        }
    }
}
