using System.Runtime.InteropServices;
using Agilent.Shared.DataStorage.Services;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    /// <summary>
    /// Storage-aware counterpart of the string path overloads in ITallalorSampleInfoXMLStringMgr,
    /// reading and writing through IDataStorage.
    /// </summary>
    [ComVisible(true),
    GuidAttribute("C4B799CA-8C9C-459B-A49F-9FB09A7158C7")]
    public interface IDataStorageAwareSampleInfoXMLStringMgr
    {
        void LoadSampleInfoXMLStringIntoCache(IDataStorage storage, IVirtualPath dataFilePath, out string sampleInfoXMLString);

        void SaveSampleInfoXMLString(IDataStorage storage, IVirtualPath filePath, string sampleInfoXMLString);

        void SaveSampleInfoFromCache(IDataStorage storage, IVirtualPath dataFilePath);
    }
}
