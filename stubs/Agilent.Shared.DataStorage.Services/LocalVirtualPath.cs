// Stand-in for the shared data-storage services: a virtual path that is a local path.
namespace Agilent.Shared.DataStorage.Services
{
    public class LocalVirtualPath : IVirtualPath
    {
        public LocalVirtualPath(string path) { LocalSecureCachePath = path; }

        public string LocalSecureCachePath { get; private set; }
    }
}
