// Stand-in for the shared data-storage services: gives the default (local disk) file manager.
using System;

namespace Agilent.Shared.DataStorage.Services
{
    public class DataStorageProvider : IDisposable
    {
        public ILocalFileManager GetDefaultLocalFileManager() { return new LocalFileManager(); }

        public void Dispose() { }
    }
}
