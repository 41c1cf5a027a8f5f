// Stand-in for the shared data-storage services: file access on the local disk.
using System.IO;

namespace Agilent.Shared.DataStorage.Services
{
    public interface ILocalFileManager
    {
        string Combine(string path1, string path2);
        bool PathExists(string path);
        Stream OpenRead(string path);
        Stream OpenWrite(string path, bool overwrite);
        void Delete(string path);
    }
}
