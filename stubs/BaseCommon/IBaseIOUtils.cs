// Stands in for the data-system base file-system contract (shared BaseCommon assembly).
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBaseIOUtils
    {
        char DirectorySeparatorChar { get; }

        bool DirectoryExists(string path);

        bool FileExists(string path);

        void CreateDirectory(string path);

        void CopyDirectory(string sourcePath, string destinationPath);
    }
}
