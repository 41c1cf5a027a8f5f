namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// These define the integer header values that users can request of
    /// ChromatogramteDataFile or SpectralDataFile .NET objects.
    /// Lists of codes are hard coded.
    /// </summary>
    public enum HeaderIntegerCodes
    {
        alsBottle = 1, // Same as alsBottle in header data. Use this to get the sampler sample index of the file.
        sequenceIndex, // Same as sequenceIndex in header data. Use this to get the sequence line index of the file.
        replicate,     // Same as t_SampleRepVal in header data. Use this to get replicate number of the sample.
        fileType,      // Same as DataType in header data. Use this to get the DataType of the file.
    }

    /// <summary>
    /// These define the string header values that users can request of
    /// ChromatogramteDataFile or SpectralDataFile .NET objects.
    /// Lists of codes are hard coded.
    /// </summary>
    public enum HeaderStringCodes
    {
        expectedBarCode = 0,           // Same as t_TagStr in header data. Use this to get the expected barcode string for the sample.
        dataName,                      // Same as dataName in header data. Use this to get the SampleInfo string for eth sample.
        actualBarCode,                 // Same as t_BarCodeRead in header data. Use this to get the actual barcode string read by barcode reader.
        miscellaneousInformation,      // Same as MiscInfo in header data. Use this to get remote user name for remote runs.
        instrumentName,                // Same as instrument in header data. Use this to get instrument name/serial number.
        inlet,                                // Same as _INLET_ in header data. Use this to get the inlet type that was used to process the sample.
        operatorString,                // Same as operator in header data. Use this to get operator alias.
        dateAcquired,                  // Same as t_dAcquired in header data. Use this to get the acquisition date.
        originalMethod,                // Same as _PROCESS_ in header data. Use this to get original data file.
        dataFileName,                  // Full name of the data file name.
        dataFileShortName,             // Same as t_DataFile in header data. Use this to get data file base name.
        originalMethodPath,            // Same as _PROCESS_ in header data, split into path by removing the base name. Use this to get original data file path.
    }
}
