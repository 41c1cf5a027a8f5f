using System;
using System.IO;

namespace BrilaTro
{
    public static class PathExtensions
    {
        /// <summary>
        /// Returns toPath relative to the fromPath folder, written with the platform's separators.
        /// </summary>
        public static string MakeRelativePath(string fromPath, string toPath)
        {
            // A trailing separator makes Uri treat fromPath as a folder, so its last segment stays
            // in the base. A null fromPath throws here before the checks below.
            fromPath = fromPath.TrimEnd('\\', Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            if (string.IsNullOrEmpty(fromPath))
            {
                throw new ArgumentNullException(nameof(fromPath));
            }

            if (string.IsNullOrEmpty(toPath))
            {
                throw new ArgumentNullException(nameof(toPath));
            }

            var fromUri = new Uri(fromPath);
            var toUri = new Uri(toPath);

            // Different schemes cannot be related, so toPath is returned unchanged.
            if (fromUri.Scheme != toUri.Scheme)
            {
                // Path can't be made relative
                return toPath;
            }

            var relativeUri = fromUri.MakeRelativeUri(toUri);
            // MakeRelativeUri escapes characters such as spaces; unescaping restores the plain
            // file name.
            var relativePath = Uri.UnescapeDataString(relativeUri.ToString());

            if (toUri.Scheme.Equals("file", StringComparison.InvariantCultureIgnoreCase))
            {
                relativePath = relativePath.Replace(Path.AltDirectorySeparatorChar, Path.DirectorySeparatorChar);
            }

            // A step up and back into the same folder name is shortened to ".", e.g. "..\Data\x"
            // becomes ".\x" when fromPath ends in "Data".
            var parentPath = ".." + Path.DirectorySeparatorChar + Path.GetFileName(fromPath.TrimEnd('\\', '/'));
            relativePath = relativePath == parentPath ? "." : relativePath.Replace(parentPath + Path.DirectorySeparatorChar, "." + Path.DirectorySeparatorChar);
            return relativePath;
        }
    }
}
