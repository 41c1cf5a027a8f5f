using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Text;
using System.Web;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities;

namespace CyvaVikTranslator
{
    /// <summary>
    /// Extracts every part linked from the package root by the archive relationship into a target
    /// folder. Manifest files are written out as well.
    /// </summary>
    class OlaxArchive
    {
        private const string RELATIONSHIP_ARCHIVE_FILE = "urn:schemas-agilent-com:CyvaVikArchive";
        private const string MANIFEST_FILE_EXTENSION = ".mfx";

        /// <summary>
        /// Unpackages olax archive to specified output directory
        /// </summary>
        /// <param name="olax">Path to the olax archive</param>
        /// <param name="outputDir">Path to output directory</param>
        public static void Unpackage(string olax, string outputDir)
        {
            // The file stream is not disposed and the package is never closed, so the archive file
            // stays open until the process finalises them.
            Package packageToCheckOut = Package.Open(File.Open(olax, FileMode.Open, FileAccess.Read, FileShare.Read), FileMode.Open, FileAccess.Read);
            if (packageToCheckOut is null)
            {
                return;
            }
            
            // Only parts reached through the archive relationship are extracted; all other parts
            // of the package are ignored.
            foreach (PackageRelationship rel in packageToCheckOut.GetRelationshipsByType(RELATIONSHIP_ARCHIVE_FILE))
            {
                Uri uri = PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), rel.TargetUri);
                // replaceBy is always null here, so the title replacement in ExtractPart never
                // runs from this call.
                ExtractPart(packageToCheckOut.GetPart(uri), outputDir, packageToCheckOut.PackageProperties.Title, null);
            }
        }

        /// <summary>
        /// Extracts package part
        /// </summary>
        /// <param name="packagePart">Package part to extract</param>
        /// <param name="targetDirectory">Target directory</param>
        /// <param name="toReplace">Tool to replace from path</param>
        /// <param name="replaceBy">Tool to replace by</param>
        private static void ExtractPart(PackagePart packagePart, string targetDirectory, string toReplace, string replaceBy)
        {
            // Part URIs are percent-encoded, so they are decoded back to the real relative path
            // before use.
            string pathOfPart = HttpUtility.UrlDecode(packagePart.Uri.OriginalString.TrimStart('/'), Encoding.UTF8);

            if (!string.IsNullOrEmpty(toReplace) && !string.IsNullOrEmpty(replaceBy))
            {
                // note difference between replace first and string.Replace:
                // string.Replace will replace all instances of data/publication/<name> with the new name
                // this is very bad as <name> is a substring of container name, and we also need to replace "container/<name>" to the new name
                pathOfPart = ReplaceFirst(pathOfPart, toReplace, replaceBy);
            }
            
            using (Stream stream = packagePart.GetStream())
            {
                Stream outStream;
                // The manifest is first saved directly to disk, then read back into a temp stream.
                // That temp stream is then saved to the same path again below.
                if (pathOfPart.EndsWith(MANIFEST_FILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    UpdateFileSet(stream, pathOfPart, targetDirectory, out outStream);
                }
                else
                {
                    outStream = stream;
                }
                
                // Every save goes through GetPathInDirectory, so a part whose path resolves
                // outside the target folder throws instead of being written.
                string savePath = GetPathInDirectory(targetDirectory, pathOfPart);
                string directoryPath = Path.GetDirectoryName(savePath);
                if (!Directory.Exists(directoryPath))
                {
                    Directory.CreateDirectory(directoryPath);
                }

                // The copy is buffered in a temp stream first, and the target file is opened only
                // after the whole part has been read.
                using (TempFileStream file = new TempFileStream())
                {
                    outStream.CopyTo(file);
                    file.Seek(0, SeekOrigin.Begin);  
                    SaveFileBuffered(savePath, file);
                }
            }
        }

        /// <summary>
        /// Save file by copying stream content to file stream
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="data">Data stream</param>
        private static void SaveFileBuffered(string path, TempFileStream data)
        {
            if (data != null)
            {
                // Rewinds the stream so a caller that left it at its end still gets the whole
                // content copied.
                data.Position = 0;
                using (var fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    data.CopyTo(fs);
                }
            }
        }

        /// <summary>
        /// Updates file set
        /// </summary>
        /// <param name="sourceStream">Source stream</param>
        /// <param name="mfxFile">Manifest file path</param>
        /// <param name="targetDirectory">Target directory</param>
        /// <param name="mfxStream">Manifest file stream</param>
        private static void UpdateFileSet(Stream sourceStream, string mfxFile, string targetDirectory, out Stream mfxStream)
        {
            string mfxPath = GetPathInDirectory(targetDirectory, mfxFile);
            string directoryPath = Path.GetDirectoryName(mfxPath);
            if (!Directory.Exists(directoryPath))
            {
                Directory.CreateDirectory(directoryPath);
            }

            SaveFile(mfxPath, sourceStream);
            // now prepare the stream 
            using (Stream mfxXmlStream = File.Open(mfxPath, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                mfxStream = new TempFileStream();
                mfxXmlStream.CopyTo(mfxStream);
                mfxStream.Seek(0, SeekOrigin.Begin);
            }
        }
        
        /// <summary>
        /// Save file by copying stream content to file stream
        /// </summary>
        /// <param name="path">Path</param>
        /// <param name="data">Data stream</param>
        private static void SaveFile(string path, Stream data)
        {
            if (data != null)
            {
                // Requires a seekable stream; setting Position on a package part stream that
                // cannot seek throws.
                data.Position = 0;

                string directory = Path.GetDirectoryName(path);
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }

                using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    data.CopyTo(fileStream);
                }
            }
        }

        /// <summary>
        /// Combines the target directory with a part path and ensures the result lies within the target directory
        /// </summary>
        /// <param name="targetDirectory">Target directory</param>
        /// <param name="relativePath">Path of the part relative to the target directory</param>
        /// <returns>Returns the full path inside the target directory</returns>
        private static string GetPathInDirectory(string targetDirectory, string relativePath)
        {
            // An empty target directory means the current working directory.
            string baseDirectory = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? Directory.GetCurrentDirectory() : targetDirectory);
            // Adds a trailing separator so that a sibling such as "C:\out2" does not pass the
            // prefix check for "C:\out".
            string basePrefix = baseDirectory.EndsWith(Path.DirectorySeparatorChar.ToString(), StringComparison.Ordinal)
                ? baseDirectory
                : baseDirectory + Path.DirectorySeparatorChar;
            // GetFullPath resolves ".." segments, so "../x" from the base folder ends up outside
            // it and is rejected below.
            string fullPath = Path.GetFullPath(Path.Combine(baseDirectory, relativePath));
            // The comparison ignores case, which matches the case-insensitive Windows file system.
            if (!fullPath.StartsWith(basePrefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidDataException("Archive part path resolves outside the target directory: " + relativePath);
            }

            return fullPath;
        }

        /// <summary>
        /// Replaces the first occurence
        /// </summary>
        /// <param name="pathOfPart">Part stream path</param>
        /// <param name="toReplace">To replace</param>
        /// <param name="replaceBy">Replace by</param>
        /// <returns>Returns the new string</returns>
        private static string ReplaceFirst(string pathOfPart, string toReplace, string replaceBy)
        {
            // Matches case-insensitively and replaces only the first match, for example "A/a/b"
            // with "a" replaced by "z" gives "z/a/b".
            int index = pathOfPart.IndexOf(toReplace, StringComparison.OrdinalIgnoreCase);
            if (index < 0)
            {
                return pathOfPart;
            }

            return pathOfPart.Substring(0, index) + 
                    replaceBy + 
                    pathOfPart.Substring(index + toReplace.Length);
        }
    }
}
