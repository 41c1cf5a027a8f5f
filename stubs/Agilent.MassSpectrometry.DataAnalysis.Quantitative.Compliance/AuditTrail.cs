// Stands in for the quantitative compliance assembly's audit-trail helpers: file-name handling of batch, method and trail files.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;

    public class AuditTrail
    {
        /// <summary>The path without the first of the extensions it ends with (case ignored); unchanged when none fits.</summary>
        public static string RemoveExtension(string path, params string[] extensions)
        {
            if (path == null || extensions == null)
                return path;
            foreach (string ext in extensions)
            {
                if (!string.IsNullOrEmpty(ext) && path.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                    return path.Substring(0, path.Length - ext.Length);
            }
            return path;
        }
    }
}
