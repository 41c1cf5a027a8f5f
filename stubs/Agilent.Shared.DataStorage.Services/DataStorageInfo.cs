// Stand-in for the shared data-storage services: identity of a storage.
namespace Agilent.Shared.DataStorage.Services
{
    public class DataStorageInfo
    {
        public string ID { get; set; }
    }
}
