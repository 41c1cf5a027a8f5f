/*
 * Declares a COM-visible interface with two GetSampleInfo overloads that fill the same five output
 * arrays. One locates data through an IDataStorage, an IVirtualPath and a processing mode; the
 * other reads an already open Stream.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using Agilent.Shared.DataStorage.Services;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    [ComVisible(true),
    GuidAttribute("17B7F608-1DCE-450E-BAD9-4D65B3F1FF5B")]
    public interface IDataStorageAwareSampleInfoXmlReader
    {
        /// <summary>
        /// Distinct DispId values keep the overloads apart for COM late binding, which cannot pick
        /// a method by signature.
        /// </summary>
        [DispId(1)]
        void GetSampleInfo(IDataStorage storage, IVirtualPath dataFilePath, String processingMode, out String[] systemNames,
            out String[] displayNames, out String[] dataValues, out Int32[] dataType, out String[] units);

        [DispId(2)]
        void GetSampleInfo(Stream sampleInfoStream, out String[] systemNames, out String[] displayNames,
            out String[] dataValues, out Int32[] dataType, out String[] units);
    }
}
