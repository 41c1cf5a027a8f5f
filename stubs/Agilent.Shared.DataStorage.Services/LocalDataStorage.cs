// Stand-in for the shared data-storage services: a storage that is the local disk.
namespace Agilent.Shared.DataStorage.Services
{
    public class LocalDataStorage : IDataStorage, IDataStorageServiceProvider
    {
        readonly ILocalFileManager m_FileManager = new LocalFileManager();

        public DataStorageInfo GetDataStorageInfo() { return new DataStorageInfo { ID = "Local" }; }

        public bool TryGetService<T>(out T service) where T : class
        {
            service = m_FileManager as T;
            return service != null;
        }
    }
}
