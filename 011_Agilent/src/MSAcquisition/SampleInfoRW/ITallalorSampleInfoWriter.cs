using System;

using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    //
    // Interface: ITallalorSampleInfoWriter
    //
    // This interface enables managing sample metadata.
    //
    // ComVisible - This interface is COM visible
    // Guid - Unique identifier for this interface
    //

    [ComVisible(true),
    GuidAttribute("C1EA2177-64AF-4f76-9645-F8C5AF338215")]
    public interface ITallalorSampleInfoWriter
    {
        //
        // SaveSampleInfo
        //
        // Save sample info to the specified file. Optionally performs file validation.
        //
        // DataFilePath - Path to the instrument data file containing sample
        //    metadata to be read.
        // ProcessingMode - If validation is to be performed while reading the
        //    file, this should be set to "VALIDATE", otherwise pass "".
        // ArrSystemNames - Input array containing the keys corresponding to the
        //      metadata fields in the sample metadata file.
        // ArrDisplayNames - Input array containing the display names corresponding
        //      to the metadata fields in the sample metadata file.
        // ArrDataValues - Input array containing the values of each of the metadata
        //      fields in the sample metadata file.
        // ArrDataType - Input array will be populated with the datatype of
        //      each metadata field in the file as follows:
        //          1 - A string metadata field consisting of one or more letters
        //          2 - A 32-bit signed integer
        //          3 - A floating point metadata field
        // ArrUnits - Input array containing the units of each metadata field
        //      in the sample metadata file.
        //
        void SaveSampleInfo(string DataFilePath, string ProcessingMode, ref string[] ArrSystemNames,
                            ref string[] ArrDisplayNames, ref string[] ArrDataValues,
                            ref int[] ArrDataType, ref string[] ArrUnits);
        //
        // SaveSampleInfoEx
        //
        // Extended version of the SaveSampleInfo
        //
        // DataFilePath - Path to the instrument data file containing sample
        //    metadata to be read.
        // ProcessingMode - If validation is to be performed while reading the
        //    file, this should be set to "VALIDATE", otherwise pass "".
        // ArrSystemNames - Input array containing the keys corresponding to the
        //      metadata fields in the sample metadata file.
        // ArrDisplayNames - Input array containing the display names corresponding
        //      to the metadata fields in the sample metadata file.
        // ArrDataValues - Input array containing the values of each of the metadata
        //      fields in the sample metadata file.
        // ArrDataType - Input array will be populated with the datatype of
        //      each metadata field in the file as follows:
        //          1 - A string metadata field consisting of one or more letters
        //          2 - A 32-bit signed integer
        //          3 - A floating point metadata field
        // ArrUnits - Input array containing the units of each metadata field
        //      in the sample metadata file.
        // ArrFieldType - Input array containing the fieldtype of each metadata field
        //      in the sample metadata file.
        //          ""        - A user field.
        //          "Baked In"- A baked-in field
        //          "Instrument"- An instrument-manufactured field.
        //          "Baked Out"- A baked-out field.
        // ArrOverrides - Input array containing the analysis file override info
        //
        void SaveSampleInfoEx(string DataFilePath, string ProcessingMode, ref string[] ArrSystemNames,
                            ref string[] ArrDisplayNames, ref string[] ArrDataValues,
                            ref int[] ArrDataType, ref string[] ArrUnits,
                            ref string[] ArrFieldTypes,
                            ref string[] ArrOverrides);
    }
}
