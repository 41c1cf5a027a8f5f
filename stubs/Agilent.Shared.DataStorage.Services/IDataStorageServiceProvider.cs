// Stand-in for the shared data-storage services: hands out the services (such as ILocalFileManager) of a storage.
namespace Agilent.Shared.DataStorage.Services
{
    public interface IDataStorageServiceProvider
    {
        bool TryGetService<T>(out T service) where T : class;
    }
}
