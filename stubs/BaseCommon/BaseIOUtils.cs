// Stands in for the data-system base IO service locator (shared BaseCommon assembly): the file-system service (the
// local file system) and the compliance service (none unless an application sets one).
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class BaseIOUtils
    {
        private static IBaseIOUtils s_ioUtils = new LocalIOUtils();

        public static IBaseIOUtils IBaseIOUtils
        {
            get { return s_ioUtils; }
            set { s_ioUtils = value; }
        }

        public static IBaseCompliance IBaseCompliance { get; set; }

        private sealed class LocalIOUtils : IBaseIOUtils
        {
            public char DirectorySeparatorChar
            {
                get { return Path.DirectorySeparatorChar; }
            }

            public bool DirectoryExists(string path)
            {
                return Directory.Exists(path);
            }

            public bool FileExists(string path)
            {
                return File.Exists(path);
            }

            public void CreateDirectory(string path)
            {
                Directory.CreateDirectory(path);
            }

            public void CopyDirectory(string sourcePath, string destinationPath)
            {
                Directory.CreateDirectory(destinationPath);
                foreach (string file in Directory.GetFiles(sourcePath))
                    File.Copy(file, Path.Combine(destinationPath, Path.GetFileName(file)), true);
                foreach (string dir in Directory.GetDirectories(sourcePath))
                    CopyDirectory(dir, Path.Combine(destinationPath, Path.GetFileName(dir)));
            }
        }
    }
}
