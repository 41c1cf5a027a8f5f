using System;
using System.Runtime.InteropServices;
using Agilent.Shared.DataStorage.Services;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    /// <summary>
    /// Storage-aware counterpart of ITallalorSampleInfoWriter. The arrays are passed by ref to
    /// match the COM signatures of the path-based writer.
    /// </summary>
    [ComVisible(true),
    GuidAttribute("31CC6DC0-DB47-4227-BFD4-F2EF367C0333")]
    public interface IDataStorageAwareSampleInfoXmlWriter
    {
        void SaveSampleInfo(IDataStorage storage, IVirtualPath dataFilePath, string processingMode, ref string[] systemNames, 
            ref string[] displayNames, ref string[] dataValues, ref Int32[] dataType, ref string[] units);

        /// <summary>
        /// fieldTypes and overrides add the same extra data that SaveSampleInfoEx takes in the
        /// path-based writer.
        /// </summary>
        void SaveSampleInfoEx(IDataStorage storage, IVirtualPath dataFilePath, string processingMode, ref string[] systemNames,
           ref string[] displayNames, ref string[] dataValues, ref Int32[] dataType, ref string[] units, ref string[] fieldTypes, ref string[] overrides);
    }
}
