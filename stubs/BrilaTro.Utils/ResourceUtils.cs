// Stands in for BrilaTro.Utils.ResourceUtils of the BrilaTro.Utils helper assembly: reads an embedded
// text resource of an assembly.
using System.IO;
using System.Reflection;

namespace BrilaTro.Utils
{
    public static class ResourceUtils
    {
        /// <summary>The text of the manifest resource, or null when the assembly does not hold it.</summary>
        public static string ReadFile(Assembly assembly, string resourceName)
        {
            using (Stream stream = assembly?.GetManifestResourceStream(resourceName))
            {
                if (stream == null) return null;
                using (var reader = new StreamReader(stream))
                    return reader.ReadToEnd();
            }
        }
    }
}
