/*
 * Holds the integer codes of many mass-spectrometry enumerations as int constants, one region per
 * enumeration, with each name prefixed by its enumeration. The groups are separate number spaces,
 * so equal numbers in different groups are unrelated and a code must be compared only with
 * constants of its own group. Within a group the codes are either plain sequential numbers or
 * single bits that can be OR-ed together. A few members are precomputed unions of bits, such as
 * MSScanType_All and StoredDataType_All. The class has no state and cannot be instantiated.
 */
namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Being internal, the constants are visible only within this assembly, where other files read
    /// them through the type name or an alias such as SMC.
    /// </summary>
    internal class SharedMSConstants
    {
        #region Compression enum values

        /// <summary>
        /// None is 0 and every other compression code is a distinct power of two from 1 to 512, so
        /// an OR of several codes keeps each one recoverable; for example DataRange | Threshold |
        /// PackedFloat is 1 + 2 + 8 = 11, and (11 &amp; Compression_PackedFloat) != 0 finds
        /// PackedFloat.
        /// </summary>
        public const int Compression_None = 0;
        public const int Compression_DataRange = 1;
        public const int Compression_Threshold = 2;
        public const int Compression_Wiff = 4;
        public const int Compression_PackedFloat = 8;
        public const int Compression_LPC = 16;
        public const int Compression_TOF_None = 32;
        public const int Compression_OneDataRange = 64;
        public const int Compression_DeflateStream = 128;
        public const int Compression_GZipStream = 256;
        public const int Compression_LZF = 512;

        #endregion

        #region DataUnit enum values

        /// <summary>
        /// DataUnit codes are listed out of numeric order: 0 through 18 are all used but scattered,
        /// 19 is unused, and 20 through 37 follow in sequence, so a new unit needs a number checked
        /// against the whole list, not just the last line.
        /// </summary>
        public const int DataUnit_Unspecified = 0;
        public const int DataUnit_Mixed = 1;
        /// <summary>
        /// AbsorbanceUnits (11) and AbsorptionUnits (20) are distinct codes, as are Abundance (12)
        /// and AbundanceUnits (21), so a match on one does not match the other.
        /// </summary>
        public const int DataUnit_AbsorbanceUnits = 11;
        public const int DataUnit_Abundance = 12;
        public const int DataUnit_Counts = 16;
        /// <summary>
        /// Each scaled unit has its own unrelated code, such as Daltons 9 and MilliDaltons 17 or
        /// Thompsons 10 and MilliThompsons 28; the numbers imply no scale factor between them.
        /// </summary>
        public const int DataUnit_Daltons = 9;
        public const int DataUnit_Microseconds = 6;
        public const int DataUnit_Microvolts = 15;
        public const int DataUnit_MilliDaltons = 17;
        public const int DataUnit_Milliseconds = 5;
        public const int DataUnit_Millivolts = 14;
        public const int DataUnit_Minutes = 3;
        public const int DataUnit_Nanometers = 8;
        public const int DataUnit_Nanoseconds = 7;
        public const int DataUnit_PartsPerMillion = 18;
        public const int DataUnit_ScanNumber = 2;
        public const int DataUnit_Seconds = 4;
        public const int DataUnit_Thompsons = 10;
        public const int DataUnit_Volts = 13;
        public const int DataUnit_AbsorptionUnits = 20;
        public const int DataUnit_AbundanceUnits = 21;
        public const int DataUnit_CountsPerSecond = 22;
        public const int DataUnit_Centigrade = 23;
        public const int DataUnit_Liter = 24;
        public const int DataUnit_MicroLiter = 25;
        public const int DataUnit_MilliAbsorbanceUnits = 26;
        public const int DataUnit_MilliLiter = 27;
        public const int DataUnit_MilliThompsons = 28;
        public const int DataUnit_NanoLiter = 29;
        public const int DataUnit_NoUnits = 30;
        public const int DataUnit_Percent = 31;
        public const int DataUnit_ResponseUnits = 32;
        public const int DataUnit_Unit = 33;
        public const int DataUnit_UnitCharge = 34;
        public const int DataUnit_VoltageUnits = 35;
        public const int DataUnit_Centimeters = 36;
        public const int DataUnit_Meters = 37;

        #endregion

        #region DataValueType enum values

        /// <summary>
        /// DataValueType codes run without gaps from 0 to 15 and from 19 to 43, leaving 16 to 18
        /// unused; they are sequential, not bits, so OR-ing two of them yields another member or an
        /// unused code rather than a combination.
        /// </summary>
        public const int DataValueType_Unspecified = 0;
        public const int DataValueType_Mixed = 1;
        public const int DataValueType_AcqTime = 2;
        public const int DataValueType_ScanNumber = 3;
        public const int DataValueType_Wavelength = 4;
        public const int DataValueType_MassToCharge = 5;
        public const int DataValueType_Mass = 6;
        public const int DataValueType_FlightTime = 7;
        public const int DataValueType_Response = 8;
        public const int DataValueType_OpticalEmission = 9;
        public const int DataValueType_OpticalAbsorption = 10;
        public const int DataValueType_RefractiveIndex = 11;
        public const int DataValueType_Conductivity = 12;
        public const int DataValueType_Current = 13;
        public const int DataValueType_Voltage = 14;
        public const int DataValueType_IonAbundance = 15;
        public const int DataValueType_AccumulationTime = 19;
        public const int DataValueType_AcqTimeDifference = 20;
        public const int DataValueType_AcqTimeResolution = 21;
        public const int DataValueType_DoubleBondEquivalent = 22;
        public const int DataValueType_CorrelationCoefficient = 23;
        public const int DataValueType_DeconvolutedMass = 24;
        public const int DataValueType_MassDifference = 25;
        public const int DataValueType_MatchScore = 26;
        public const int DataValueType_MaxMergeHeight = 27;
        public const int DataValueType_MzDifference = 28;
        public const int DataValueType_MzResolution = 29;
        public const int DataValueType_PeakArea = 30;
        public const int DataValueType_PeakAreaRatio = 31;
        public const int DataValueType_PeakHeight = 32;
        public const int DataValueType_PeakHeightRatio = 33;
        public const int DataValueType_PeakSymmetry = 34;
        public const int DataValueType_PeakVolume = 35;
        public const int DataValueType_PeakVolumeRatio = 36;
        public const int DataValueType_PhysicalVolume = 37;
        public const int DataValueType_RelativeDifference = 38;
        public const int DataValueType_SignalToNoise = 39;
        public const int DataValueType_Analog = 40;
        public const int DataValueType_Pulse = 41;
        public const int DataValueType_AnalogToPulse = 42;
        public const int DataValueType_PulseToAnalogFactor = 43;

        #endregion

        #region DeviceType enum values

        /// <summary>
        /// DeviceType codes occupy 0 to 6, 10 to 23, 30 to 34, 40 to 42 and 50, with the numbers
        /// between those runs unused; they are not bits, so a value must be compared with == rather
        /// than masked.
        /// </summary>
        public const int DeviceType_Unknown = 0;
        public const int DeviceType_Mixed = 1;
        public const int DeviceType_Quadrupole = 2;
        public const int DeviceType_IonTrap = 3;
        public const int DeviceType_TimeOfFlight = 4;
        public const int DeviceType_TandemQuadrupole = 5;
        public const int DeviceType_QuadrupoleTimeOfFlight = 6;
        public const int DeviceType_FlameIonizationDetector = 10;
        public const int DeviceType_ThermalConductivityDetector = 11;
        public const int DeviceType_RefractiveIndexDetector = 12;
        public const int DeviceType_MultiWavelengthDetector = 13;
        public const int DeviceType_DiodeArrayDetector = 14;
        public const int DeviceType_VariableWavelengthDetector = 15;
        public const int DeviceType_AnalogDigitalConverter = 16;
        public const int DeviceType_ElectronCaptureDetector = 17;
        public const int DeviceType_FluorescenceDetector = 18;
        public const int DeviceType_EvaporativeLightScatteringDetector = 19;
        public const int DeviceType_ALS = 20;
        public const int DeviceType_WellPlateSampler = 21;
        public const int DeviceType_MicroWellPlateSampler = 22;
        public const int DeviceType_CTC = 23;
        public const int DeviceType_IsocraticPump = 30;
        public const int DeviceType_BinaryPump = 31;
        public const int DeviceType_QuaternaryPump = 32;
        public const int DeviceType_CapillaryPump = 33;
        public const int DeviceType_NanoPump = 34;
        public const int DeviceType_ThermostattedColumnCompartment = 40;
        public const int DeviceType_ChipCube = 41;
        public const int DeviceType_CANValves = 42;
        public const int DeviceType_GCDetector = 50;

        #endregion

        #region FileType enum values

        /// <summary>
        /// FileType codes sit in two ranges, 256 to 265 plus 272 to 275 (hexadecimal 0x100 to 0x109
        /// and 0x110 to 0x113) and 512 to 515 (0x200 to 0x203); ScanActuals 264 and PeriodicActuals
        /// 265 are unrelated to the ActualType codes 1 and 0.
        /// </summary>
        public const int FileType_MSScanSchema = 256;
        public const int FileType_MSScanBinary = 257;
        public const int FileType_MSProfileBinary = 258;
        public const int FileType_MSPeakBinary = 259;
        public const int FileType_MSMassCalBinary = 260;
        public const int FileType_MSDefaultMassCal = 261;
        public const int FileType_MSTimeSegment = 262;
        public const int FileType_Contents = 263;
        public const int FileType_ScanActuals = 264;
        public const int FileType_PeriodicActuals = 265;
        public const int FileType_MethodParamChange = 272;
        public const int FileType_MSUserCalIndex = 273;
        public const int FileType_MSUserCal = 274;
        public const int FileType_MSScan_XSpecific = 275;
        public const int FileType_ChromDirectoryBinary = 512;
        public const int FileType_ChromatogramBinary = 513;
        public const int FileType_SpecDirectoryBinary = 514;
        public const int FileType_SpectrumBinary = 515;

        #endregion

        #region IonizationMode enum values

        /// <summary>
        /// Apart from Unspecified (0), each ionization code is a distinct power of two from 1 to
        /// 2048, with 256 not used, so an OR of several modes decodes back into its members; for
        /// example Esi | Apci is 64 + 32 = 96.
        /// </summary>
        public const int IonizationMode_Unspecified = 0;
        public const int IonizationMode_Mixed = 1;
        public const int IonizationMode_EI = 2;
        public const int IonizationMode_CI = 4;
        public const int IonizationMode_Maldi = 8;
        public const int IonizationMode_Appi = 16;
        public const int IonizationMode_Apci = 32;
        public const int IonizationMode_Esi = 64;
        public const int IonizationMode_NanoEsi = 128;
        public const int IonizationMode_MSChip = 512;
        public const int IonizationMode_ICP = 1024;
        public const int IonizationMode_JetStream = 2048;

        #endregion

        #region IonPolarity enum values

        /// <summary>
        /// Polarity codes are sequential, not bits; Positive is 0, so an int field left at its
        /// default reads as Positive, not Unassigned (2).
        /// </summary>
        public const int IonPolarity_Positive = 0;
        public const int IonPolarity_Negative = 1;
        public const int IonPolarity_Unassigned = 2;
        public const int IonPolarity_Mixed = 3;

        #endregion

        #region MSScanType enum values

        /// <summary>
        /// Each non-zero scan type is one bit: Scan to TotalIon use 1, 2, 4 and 8, and
        /// MultipleReaction to NeutralGain use 256 through 4096. The unions below come from these:
        /// AllMS = 1 + 2 + 4 + 8 = 15, AllMSN = 256 + 512 + 1024 + 2048 + 4096 = 7936, and All = 15
        /// + 7936 = 7951. A new scan type needs its own free bit and updated union values.
        /// </summary>
        public const int MSScanType_Scan = 1;
        public const int MSScanType_SelectedIon = 2;
        public const int MSScanType_HighResolutionScan = 4;
        public const int MSScanType_TotalIon = 8;
        public const int MSScanType_MultipleReaction = 256;
        public const int MSScanType_ProductIon = 512;
        public const int MSScanType_PrecursorIon = 1024;
        public const int MSScanType_NeutralLoss = 2048;
        public const int MSScanType_NeutralGain = 4096;
        /// <summary>
        /// Unspecified has no bit set, so it lies in no union: Unspecified &amp; All is 0.
        /// </summary>
        public const int MSScanType_Unspecified = 0;
        public const int MSScanType_All = 7951;
        public const int MSScanType_AllMS = 15;
        public const int MSScanType_AllMSN = 7936;

        #endregion

        #region MSStorageMode enum values

        /// <summary>
        /// Storage mode, point storage scheme and both TOF calibration groups below are sequential
        /// codes where 0 is Unspecified and 1 is Mixed, with real choices starting at 2.
        /// </summary>
        public const int MSStorageMode_Unspecified = 0;
        public const int MSStorageMode_Mixed = 1;
        public const int MSStorageMode_ProfileSpectrum = 2;
        public const int MSStorageMode_PeakDetectedSpectrum = 3;

        #endregion

        #region PointValueStorageScheme enum values

        public const int PointValueStorageScheme_Unspecified = 0;
        public const int PointValueStorageScheme_Mixed = 1;
        public const int PointValueStorageScheme_Series = 2;
        public const int PointValueStorageScheme_StartAndDelta = 3;

        #endregion

        #region TofCalibrationFormula enum values

        public const int TofCalibrationFormula_Unspecified = 0;
        public const int TofCalibrationFormula_Mixed = 1;
        public const int TofCalibrationFormula_Traditional = 2;
        public const int TofCalibrationFormula_FourTerm = 3;
        public const int TofCalibrationFormula_Polynomial = 4;

        #endregion

        #region TofCalibrationTechnique enum values

        public const int TofCalibrationTechnique_Unspecified = 0;
        public const int TofCalibrationTechnique_Mixed = 1;
        public const int TofCalibrationTechnique_ExternalReference = 2;
        public const int TofCalibrationTechnique_InternalReference = 3;

        #endregion

        #region XSamplingType enum values

        /// <summary>
        /// Sampling types are bits: Unspecified is 0 and every other code is a distinct power of
        /// two from 1 to 32, so a combination such as Stepped | Irregular = 9 can be split back;
        /// unlike the groups above, 1 here is a real kind rather than Mixed.
        /// </summary>
        public const int XSamplingType_Unspecified = 0;
        public const int XSamplingType_Stepped = 1;
        public const int XSamplingType_SparseStepped = 2;
        public const int XSamplingType_Discontinuous = 4;
        public const int XSamplingType_Irregular = 8;
        public const int XSamplingType_Continuous = 16;
        public const int XSamplingType_BoundedRegions = 32;

        #endregion

        #region AcqStatus enum values

        /// <summary>
        /// Acquisition status codes are sequential from 0, so a default int reads as Init, and End
        /// (2) and Stop (3) are separate codes.
        /// </summary>
        public const int AcqStatus_Init = 0;
        public const int AcqStatus_Start = 1;
        public const int AcqStatus_End = 2;
        public const int AcqStatus_Stop = 3;

        #endregion

        #region MSLevel enum values

        // these values have very specific meanings.
        // They refer to the lowest ms level filter needed to capture the data.

        public const int MSLevel_All = 0;	// independent of ms level
        /// <summary>
        /// Because the codes are ordered All 0 &lt; MS 1 &lt; MSMS 2, levels can be compared with
        /// &lt; and &gt; as well as ==.
        /// </summary>
        public const int MSLevel_MS = 1;	// member of ms scan filters
        public const int MSLevel_MSMS = 2;	// member of all product ion scan filters

        #endregion

        #region DataFileValueDataType enum values

        public const int DataFileValueDataType_Unspecified = 0;
        public const int DataFileValueDataType_Byte = 1;
        public const int DataFileValueDataType_Int16 = 2;
        public const int DataFileValueDataType_Int32 = 3;
        public const int DataFileValueDataType_Int64 = 4;
        public const int DataFileValueDataType_Float32 = 5;
        public const int DataFileValueDataType_Float64 = 6;

        #endregion

        #region DisplayPrecisionType enum values

        public const int DisplayPrecisionType_DigitsAfterDecimal = 0;
        public const int DisplayPrecisionType_Exponential = 1;

        #endregion

        #region ActualType enum values

        public const int ActualType_PeriodicActuals = 0;
        public const int ActualType_ScanActuals = 1;

        #endregion

        #region DisplayEffect enum values

        /// <summary>
        /// DisplayEffect codes are 0, 1 and 2, so a default int reads as Normal.
        /// </summary>
        public const int DisplayEffect_Normal = 0;
        public const int DisplayEffect_Hidden = 1;
        public const int DisplayEffect_Bold = 2;

        #endregion

        #region StoredDataType enum values

        /// <summary>
        /// Stored data types are single bits 1, 2, 4 and 8, so any subset ORs to a unique value
        /// from 0 to 15; a further type would need bit 16, with All then 31.
        /// </summary>
        public const int StoredDataType_Unspecified = 0;
        public const int StoredDataType_Chromatograms = 1;
        public const int StoredDataType_InstrumentCurves = 2;
        public const int StoredDataType_Spectra = 4;
        public const int StoredDataType_MassSpectra = 8;
        public const int StoredDataType_All = 15;  // Chromatograms | InstrumentCurves | Spectra | MassSpectra,

        #endregion

        #region ChromType enum values

        /// <summary>
        /// Chromatogram types are sequential codes 0 to 12 with no gaps; they are not bits.
        /// </summary>
        public const int ChromType_Unspecified = 0;
        public const int ChromType_Signal = 1;
        public const int ChromType_InstrumentParameter = 2;
        public const int ChromType_TotalWavelength = 3;
        public const int ChromType_ExtractedWavelength = 4;
        public const int ChromType_TotalIon = 5;
        public const int ChromType_BasePeak = 6;
        public const int ChromType_ExtractedIon = 7;
        public const int ChromType_ExtractedCompound = 8;
        public const int ChromType_NeutralLoss = 9;
        public const int ChromType_MultipleReactionMode = 10;
        public const int ChromType_SelectedIonMonitoring = 11;
        public const int ChromType_TotalCompound = 12;

        #endregion

        #region FragmentationMode enum values

        public const int FragmentationMode_Unspecified = 0;
        public const int FragmentationMode_CID = 1;
        public const int FragmentationMode_ETD = 2;

        #endregion

        #region IonDetectorMode enum values

        /// <summary>
        /// Pulse and Analog are 1 and 2, while Error sits apart at 240, outside the 0 to 2 range of
        /// the other detector modes.
        /// </summary>
        public const int IonDetectorMode_Unspecified = 0;
        public const int IonDetectorMode_Pulse = 1;
        public const int IonDetectorMode_Analog = 2;
        public const int IonDetectorMode_Error = 240;	// only if Hi4 has error

        #endregion

        #region MeasurementType enum values

        public const int MeasurementType_Unknown = 0;
        public const int MeasurementType_Infusion = 1;
        public const int MeasurementType_Chromatographic = 2;

        #endregion

        #region SeparationTechnique enum values

        /// <summary>
        /// Unspecified (0) and None (1) are separate codes, so a test for the absence of a
        /// separation technique has to choose which of the two it accepts.
        /// </summary>
        public const int SeparationTechnique_Unspecified = 0;
        public const int SeparationTechnique_None = 1;
        public const int SeparationTechnique_GC = 2;
        public const int SeparationTechnique_LC = 3;
        public const int SeparationTechnique_CE = 4;

        #endregion

        #region IRMStatus enum values

        /// <summary>
        /// Success is 0, so an int status left at its default reads as success; the two miss states
        /// are 1 and 2.
        /// </summary>
        public const int IRMStatus_Success = 0;
        public const int IRMStatus_SomeIonsMissed = 1;
        public const int IRMStatus_AllIonsMissed = 2;

        #endregion

        #region DeviceVendor enum values

        /// <summary>
        /// Other is 0, so a vendor value left at its default reads as Other.
        /// </summary>
        public const int DeviceVendor_Other = 0;
        public const int DeviceVendor_Agilent = 1;
        
        #endregion

        /// <summary>
        /// The private constructor stops code outside the class from creating or deriving from it;
        /// every member is a const read through the type name.
        /// </summary>
        private SharedMSConstants()
        {
        }
    }
}
