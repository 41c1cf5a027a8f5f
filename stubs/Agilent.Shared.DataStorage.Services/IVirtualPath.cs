// Stand-in for the shared data-storage services: a storage path and where it lies on the local disk.
namespace Agilent.Shared.DataStorage.Services
{
    public interface IVirtualPath
    {
        string LocalSecureCachePath { get; }
    }
}
