// Stand-in for the shared data-storage services: ILocalFileManager over System.IO.
using System.IO;

namespace Agilent.Shared.DataStorage.Services
{
    public class LocalFileManager : ILocalFileManager
    {
        public string Combine(string path1, string path2) { return Path.Combine(path1, path2); }

        public bool PathExists(string path) { return File.Exists(path) || Directory.Exists(path); }

        public Stream OpenRead(string path) { return new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read); }

        public Stream OpenWrite(string path, bool overwrite)
        {
            return new FileStream(path, overwrite ? FileMode.Create : FileMode.CreateNew, FileAccess.Write, FileShare.None);
        }

        public void Delete(string path)
        {
            if (Directory.Exists(path)) Directory.Delete(path, true);
            else File.Delete(path);
        }
    }
}
