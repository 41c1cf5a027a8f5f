/*
 * Declares a COM-visible interface whose two void methods each take an IDataStorage and an
 * IVirtualPath to a data file.
 */
using System.Runtime.InteropServices;
using Agilent.Shared.DataStorage.Services;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    /// <summary>
    /// The fixed Guid is the COM interface identity, so COM clients depend on it staying unchanged.
    /// </summary>
    [ComVisible(true),
    GuidAttribute("6C2CDE01-0803-43E0-81A0-46B0A3140298")]
    public interface IDataStorageAwareDeviceConfigDataMgr
    {
        void ReadDeviceConfig(IDataStorage storage, IVirtualPath dataFilePath);

        void WriteDeviceConfig(IDataStorage storage, IVirtualPath dataFilePath);
    }
}
