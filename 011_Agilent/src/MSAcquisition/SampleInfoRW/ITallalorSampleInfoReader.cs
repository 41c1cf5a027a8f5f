using System;

using System.Runtime.InteropServices;

namespace Agilent.MSAcquisition.SampleInfoRW
{
    //
    // Interface: ITallalorSampleInfoReader
    //
    // This interface enables reading files containing sample metadata.
    //
    // ComVisible - This interface is COM visible
    // Guid - Unique identifier for this interface
    //

    [ComVisible(true),
    GuidAttribute("2BD537C4-E106-4cd7-92A8-63F8333B16C1")]
    public interface ITallalorSampleInfoReader
    {
        //
        // SetSchemaPath
        //
        // Set the schema path used for file validation.
        //
        // SchemaPath - Path to the directory that contains the schema to be
        //    used for file validation.
        //
        void SetSchemaPath(string SchemaPath);

        //
        // GetSampleInfo
        //
        // Get the sample info from the file. Optionally performs file validation.
        //
        // DataFilePath - Path to the instrument data file containing sample
        //    metadata to be read.
        // ProcessingMode - If validation is to be performed while reading the
        //    file, this should be set to "VALIDATE", otherwise pass "".
        // ArrSystemNames - Output array containing the keys corresponding to the
        //      metadata fields in the sample metadata file.
        // ArrDisplayNames - Output array containing the display names corresponding
        //      to the metadata fields in the sample metadata file.
        // ArrDataValues - Output array containing the values of each of the metadata
        //      fields in the sample metadata file.
        // ArrDataType - Output array will be populated with the datatype of
        //      each metadata field in the file as follows:
        //          1 - A string metadata field consisting of one or more letters
        //          2 - A 32-bit signed integer
        //          3 - A floating point metadata field
        // ArrUnits - Output array containing the units of each metadata field
        //      in the sample metadata file.
        //
        void GetSampleInfo(string DataFilePath, string ProcessingMode, out string[] ArrSystemNames, out string[] ArrDisplayNames, out string[] ArrDataValues, out int[] ArrDataType, out string[] ArrUnits);
    }
}
