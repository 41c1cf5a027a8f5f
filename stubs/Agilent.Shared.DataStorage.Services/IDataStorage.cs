// Stand-in for the shared data-storage services: a storage location that data files live in.
namespace Agilent.Shared.DataStorage.Services
{
    public interface IDataStorage
    {
        DataStorageInfo GetDataStorageInfo();
    }
}
