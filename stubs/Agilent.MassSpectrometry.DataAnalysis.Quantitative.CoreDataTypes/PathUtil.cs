// Stands in for the Quant path helpers: the temporary folder and a new empty temporary file in it.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System.IO;

    public static class PathUtil
    {
        public static string TempFolder { get { return Path.GetTempPath(); } }

        public static string GetTempFileName(string folder)
        {
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, Path.GetRandomFileName());
            using (File.Create(path)) { }
            return path;
        }
    }
}
