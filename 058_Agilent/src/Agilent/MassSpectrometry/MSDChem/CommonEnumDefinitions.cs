namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// These define the integer header values that users can request of
    /// ChromatogramteDataFile or SpectralDataFile .NET objects.
    /// Lists of codes are hard coded.
    /// </summary>
    public enum HeaderIntegerCodes
    {
        /// <summary>
        /// Numbering starts at 1, so 0 (the enum default) names no code. Each later member is the
        /// previous one plus one: sequenceIndex is 2 and retentionTime is 9. New codes belong after
        /// retentionTime. Inserting one earlier renumbers the later members and changes any value
        /// already passed or stored as a number.
        /// </summary>
        alsBottle = 1, // Same as alsBottle in header data. Use this to get the sampler sample index of the file.
        sequenceIndex, // Same as sequenceIndex in header data. Use this to get the sequence line index of the file.
        replicate,     // Same as t_SampleRepVal in header data. Use this to get replicate number of the sample.
        fileType,      // Same as DataType in header data. Use this to get the DataType of the file.
        signalIndex,   // Nominal signal index of a GC signal file.
        cycleTime,     // Scan cycle time of an MS file.
        minUsedMass,   // Lowest mass used in an MS file.
        maxUsedMass,   // Highest mass used in an MS file.
        retentionTime, // Retention time of an MS file.

        // The names the file readers use for the codes above.
        DORMEREX_BASICINFO_ALSBOTTLE = alsBottle, VIAL_NUMBER = alsBottle, HIC_BOTTLE = alsBottle, RackPosition = alsBottle,
        /// <summary>
        /// Aliases reuse existing values and add no codes. A switch cannot list an alias and its
        /// base member as separate cases, and Enum.ToString on a shared value may return any one of
        /// its names.
        /// </summary>
        DORMEREX_BASICINFO_SEQINDEX = sequenceIndex, ACQSEQNUM = sequenceIndex, HIC_SEQINDEX = sequenceIndex,
        /// <summary>
        /// In this enum REPLICATE is replicate (3). In HeaderStringCodes the same name is
        /// replicateString (17).
        /// </summary>
        DORMEREX_BASICINFO_REPLICATE = replicate, REPLICATE = replicate, HIC_REPLICATE = replicate,
        DORMEREX_BASICINFO_FILETYPE = fileType, HIC_FILETYPE = fileType,
        NOMINAL_SIGNAL_INDEX = signalIndex, CycleTime = cycleTime, MinUsedMass = minUsedMass,
        MaxUsedMass = maxUsedMass, RetentionTime = retentionTime,
        // The names the data-analysis module uses.
        SampleNum = alsBottle, Vial = sequenceIndex, Replicate = replicate, Reserved1 = fileType,
        msVialNumber = alsBottle, DACOR_HIC_GC_MS_SAMPLE_NUM = alsBottle,
    }

    /// <summary>
    /// These define the string header values that users can request of
    /// ChromatogramteDataFile or SpectralDataFile .NET objects.
    /// Lists of codes are hard coded.
    /// </summary>
    public enum HeaderStringCodes
    {
        /// <summary>
        /// Starts at 0, so the default value of this enum is expectedBarCode. The count runs on to
        /// sampleNameRackPos at 26. New codes belong at the end so that stored numbers keep their
        /// meaning.
        /// </summary>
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
        /// <summary>
        /// This shares its header field with originalMethod but is a separate code (11 against 8)
        /// that yields only the path part.
        /// </summary>
        originalMethodPath,            // Same as _PROCESS_ in header data, split into path by removing the base name. Use this to get original data file path.
        sampleName,                    // Sample name (or sample id) of the injection.
        sampleAmount,                  // Sample amount.
        hostName,                      // Name of the acquiring computer.
        vialLocation,                  // Vial location as text.
        instrumentMode,                // Instrument mode.
        replicateString,               // Replicate number as text.
        dataFileVersion,               // Version of the data file format.
        alignId,                       // Alignment identifier.
        noValue,                       // A header field that holds no value.
        dataSetName,                   // AIA data set name.
        subSystemIds,                  // AIA instrument subsystem identifiers.
        softwareRevision,              // Acquiring software revision.
        userSpec1,                     // First user-specified string.
        userSpec2,                     // Second user-specified string.
        sampleNameRackPos,             // Sample name with its rack position.

        // The names the file readers use for the codes above.
        HSC_BARCODE1 = expectedBarCode,
        HSC_DATANAME = dataName, DataName = dataName, SAMPLEI = dataName,
        DORMEREX_BASICINFO_MISCINFO = miscellaneousInformation, headerstringMiscInfo = miscellaneousInformation,
        HSC_INFO1 = miscellaneousInformation, MiscInfo = miscellaneousInformation, COMMENT = miscellaneousInformation,
        DORMEREX_BASICINFO_INSTMODELNAME = instrumentName, INSTNAME = instrumentName, headerstringInstName = instrumentName,
        HSC_INSTMODEL = instrumentName, InstModel = instrumentName, InstrumentName = instrumentName,
        headerstringInletString = inlet, HSC_INLET = inlet, Inlet = inlet,
        DORMEREX_BASICINFO_OPERATORNAME = operatorString, OPERATOR = operatorString, headerstringOperatorName = operatorString,
        HSC_OPERATOR = operatorString, Operator = operatorString, OperatorName = operatorString,
        DORMEREX_BASICINFO_INJECTIONDATETIME = dateAcquired, TIMEDATE = dateAcquired, headerstringDateTime = dateAcquired,
        HSC_DATETIME = dateAcquired, DateAcq = dateAcquired, InjectionDateTime = dateAcquired,
        DORMEREX_BASICINFO_ACQMETHODSTR = originalMethod, headerstringMethodName = originalMethod,
        HSC_METHODNAME = originalMethod, MethodName = originalMethod,
        DORMEREX_STRING_FULL_FILENAME = dataFileName, FULL_FILEPATH = dataFileName, headerstringDataFileName = dataFileName,
        HSC_FILEPATHNAME = dataFileName, DataFileName = dataFileName,
        DORMEREX_STRING_DISPLAY_FILENAME = dataFileShortName, DISPLAY_FILE = dataFileShortName,
        headerstringDispFileName = dataFileShortName, HSC_FILENAME = dataFileShortName, DisplayName = dataFileShortName,
        DORMEREX_BASICINFO_SAMPLENAME = sampleName, SAMPLEID = sampleName, headerstringSampleName = sampleName, SampleName = sampleName,
        DORMEREX_BASICINFO_SAMPLEAMOUNT = sampleAmount, DORMEREX_BASICINFO_HOSTNAME = hostName,
        DORMEREX_BASICINFO_VIALLOCATION = vialLocation, VIALNUM = vialLocation, MODE = instrumentMode,
        /// <summary>
        /// Here REPLICATE means replicateString (17), not the integer replicate code.
        /// </summary>
        REPLICATE = replicateString, headerstringDataFileVersion = dataFileVersion, headerstringAignID = alignId,
        HSC_NOVALUE = noValue, DataSetName = dataSetName, SubSystemIds = subSystemIds, SoftwareRevision = softwareRevision,
        UserSpec1 = userSpec1, UserSpec2 = userSpec2, SampleNameRackPos = sampleNameRackPos,
        // The names the data-analysis module uses.
        ActualBarcode = actualBarCode, ExpectedBarcode = expectedBarCode, DataFile = dataFileName, ShortDataFile = dataFileShortName,
        DateTime = dateAcquired, Instrument = instrumentName, Misc = miscellaneousInformation, AcquisitionMethodPath = originalMethodPath,
        /// <summary>
        /// kSampleIdCode maps to dataName (1), not to sampleName (12).
        /// </summary>
        kDataFileNameCode = dataFileName, kSampleNameCode = sampleName, kSampleIdCode = dataName,
        msOperatorName = operatorString, msMiscInfo = miscellaneousInformation, msSampleName = sampleName,
        DACOR_HSC_CREATE_DATE = dateAcquired, DACOR_HSC_DATA_FILE_NAME = dataFileName, DACOR_HSC_INSTRUMENT_TYPE = instrumentName,
        DACOR_HSC_METHOD_FILE_NAME = originalMethod, DACOR_HSC_OPERATOR_NAME = operatorString, DACOR_HSC_SAMPLE_NAME = sampleName,
        DACOR_HSC_SAMPLING_MISC_INFO = miscellaneousInformation,
    }
}
