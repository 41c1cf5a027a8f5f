/*
 * Gathers the integer codes for the mass-spectrometry types in one place, grouped by region:
 * compression, data units, value types, devices, file types, ionization, polarity, scan types,
 * storage modes, calibration, sampling, acquisition status and several instrument and IMS
 * settings. The class has only const fields and a private constructor, so it works as a container
 * for compile-time constants. Some groups use single-bit values that can be combined with bitwise
 * OR and tested with AND. Others are plain sequential codes, where OR-ing two values gives no
 * meaningful result. The composite scan-type masks are built from the single-bit group.
 */
namespace Agilent.MassSpectrometry
{

    /// <summary>
    /// Internal, so the codes are visible only inside this assembly. Because every member is const,
    /// the compiler copies each value into the code that uses it, so a caller sees a new value only
    /// after it is rebuilt.
    /// </summary>
    internal class SharedMSConstants
    {

        #region Compression Constants

        /// <summary>
        /// Each nonzero compression code is a distinct power of two (0x01 up to 0x1000), so a set
        /// of schemes fits in one int. For example, DataRange | PackedFloat gives 0x09. None is
        /// zero, so it adds no bit to any combination, and a test with AND cannot find it.
        /// </summary>
        public const int Compression_None = 0x00;
        public const int Compression_DataRange = 0x01;
        public const int Compression_Threshold = 0x02;
        public const int Compression_Wiff = 0x04;
        public const int Compression_PackedFloat = 0x08;
        public const int Compression_LPC = 0x10;
        public const int Compression_TOF_None = 0x20;
        public const int Compression_OneDataRange = 0x40;
        public const int Compression_DeflateStream = 0x80;
        
        //New Compression types for QTOF B03
        public const int Compression_GZipStream     =   0x100;
        /// <summary>
        /// These continue the same bit sequence, 0x200, 0x400, 0x800 and 0x1000, so they never
        /// overlap the earlier flags. A new compression code must take the next free bit (0x2000)
        /// to stay combinable.
        /// </summary>
        public const int Compression_LZF            =   0x200;
        public const int Compression_RLZ            =   0x400;
        public const int Compression_RLZINT         =   0x800;
        public const int Compression_RLZBYTE        =   0x1000;
        
        #endregion

        #region DataUnits Constants

        /// <summary>
        /// Data-unit codes are identifiers, not flags, and they are not listed in numeric order.
        /// Daltons is 9 and ScanNumber is 2, for example. No entry here uses 19, so the listed
        /// codes are not a full run from 0 to 37.
        /// </summary>
        public const int DataUnit_Unspecified = 0;
        public const int DataUnit_Mixed = 1;
        public const int DataUnit_AbsorbanceUnits = 11;
        public const int DataUnit_Abundance = 12;
        public const int DataUnit_Counts = 16;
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

        #region DataValueType Constants

        /// <summary>
        /// Value-type codes rise in steps of one, except that 16, 17 and 18 are not assigned
        /// between IonAbundance (15) and AccumulationTime (19). They are identifiers, so combining
        /// two with OR gives no meaningful result.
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
        /// <summary>
        /// This group resumes at 19 after the gap and then runs without breaks up to ImDriftTime at
        /// 44.
        /// </summary>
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
        public const int DataValueType_ImDriftTime = 44;

        #endregion

        #region DeviceType Constants

        /// <summary>
        /// Device-type codes are grouped in decades: the mass analyzers are in 0 to 6, the LC
        /// detectors in 10 to 19, the samplers in 20 to 23, the pumps in 30 to 35, and so on.
        /// Within a band, the codes are consecutive identifiers, not bit flags.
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
        /// <summary>
        /// The pump band starts at 30. The cluster codes 80 to 83 and the compact-LC band 90 to 99
        /// follow further down.
        /// </summary>
        public const int DeviceType_IsocraticPump = 30;
        public const int DeviceType_BinaryPump = 31;
        public const int DeviceType_QuaternaryPump = 32;
        public const int DeviceType_CapillaryPump = 33;
        public const int DeviceType_NanoPump = 34;
        public const int DeviceType_LowflowPump = 35;
        public const int DeviceType_ThermostattedColumnCompartment = 40;
        public const int DeviceType_ChipCube = 41;
        public const int DeviceType_CANValves = 42;
        public const int DeviceType_UIB2 = 43;
        public const int DeviceType_FlexCube = 44;
        public const int DeviceType_GCDetector = 50;
        public const int DeviceType_NitrogenPhosphorousDetector = 51;
        public const int DeviceType_FlamePhotometricDetector = 52;
        public const int DeviceType_CE = 60;
        public const int DeviceType_SFC = 70;
        public const int DeviceType_PumpValveCluster = 80;
        public const int DeviceType_ColumnCompCluster = 81;
        public const int DeviceType_HDR = 82;
        public const int DeviceType_CompactLCIsoPump = 90;
        public const int DeviceType_CompactLCGradPump = 91;
        public const int DeviceType_CompactLC1220IsoPump = 92;
        public const int DeviceType_CompactLC1220GradPump = 93;
        public const int DeviceType_CompactLCColumnOven = 94;
        public const int DeviceType_CompactLCSampler = 95;
        public const int DeviceType_CompactLC1220Sampler = 96;
        public const int DeviceType_CompactLCVWD = 97;
        public const int DeviceType_CompactLC1220VWD = 98;
        /// <summary>
        /// MultiColumnCluster, below, has the value 83. That places it in the 80s cluster band next
        /// to HDR (82), even though it is written after this line.
        /// </summary>
        public const int DeviceType_CompactLC1220DAD = 99;

        // LC3.x
        public const int DeviceType_MultiColumnCluster = 83;

        #endregion  

        #region MSFileType Constants
        // MS Data
        public const int FileType_MSScanSchema = 0x100;
        /// <summary>
        /// File-type codes are hexadecimal. The MS group counts up from 0x100. After 0x109 the next
        /// listed value is 0x110, which is decimal 272 following 265, so 0x10A through 0x10F are
        /// not assigned here.
        /// </summary>
        public const int FileType_MSScanBinary = 0x101;
        public const int FileType_MSProfileBinary = 0x102;
        public const int FileType_MSPeakBinary = 0x103;
        public const int FileType_MSMassCalBinary = 0x104;
        public const int FileType_MSDefaultMassCal = 0x105;
        public const int FileType_MSTimeSegment = 0x106;
        public const int FileType_Contents = 0x107;
        public const int FileType_ScanActuals = 0x108;
        public const int FileType_PeriodicActuals = 0x109;
        /// <summary>
        /// These are written in hex with the same 0x11x prefix and continue through 0x113. The IMS
        /// entries below carry the run on to 0x116.
        /// </summary>
        public const int FileType_MethodParamChange = 0x110;
        public const int FileType_MSUserCalIndex = 0x111;
        public const int FileType_MSUserCal = 0x112;
        public const int FileType_MSScan_XSpecific =0x113;
		
		// IMS File Types
		public const int FileType_ImsFrameMethod   =   0x114;
		/// <summary>
		/// The IMS frame schema and binary codes follow the frame method code (0x114) in the same
		/// 0x100 block as the MS data files.
		/// </summary>
		public const int FileType_ImsFrameSchema   =   0x115;
		public const int FileType_ImsFrameBinary   =   0x116;
		
        // Chromatogram/Spectrum Directory Types
        // Chromatogram MS Storage Mode    - Store SchemaFile in MS Directory 
        // (any data that can be read from TFS Files)
        public const int FileType_ChromDirectoryBinary = 0x200;
        /// <summary>
        /// The chromatogram pair (0x200, 0x201) and the spectrum pair (0x202, 0x203) share the
        /// 0x200 block. In each pair, the directory code comes just before its data code.
        /// </summary>
        public const int FileType_ChromatogramBinary = 0x201;

        // Spectrum MS Storage Mode    - Store SchemaFile in Top Directory
        // (any data that can be read from TFS Files)
        public const int FileType_SpecDirectoryBinary = 0x202;
        /// <summary>
        /// The spectrum binary code is one more than its directory code, matching the chromatogram
        /// pair above.
        /// </summary>
        public const int FileType_SpectrumBinary = 0x203;
        
        #endregion

        #region IonizationMode Constants

        /// <summary>
        /// The ionization codes after Mixed are single bits from 2 up to 2048, so several modes can
        /// be OR-ed together. For example, Esi | Apci gives 96. The bit for 256 is not used.
        /// Unspecified (0) and Mixed (1) are also in the list, so the value 1 is both a code and
        /// the lowest bit.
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
        /// <summary>
        /// MSChip is 512 (bit 9). No mode takes 256 (bit 8).
        /// </summary>
        public const int IonizationMode_MSChip = 512;
        public const int IonizationMode_ICP = 1024;
        public const int IonizationMode_JetStream = 2048;

        #endregion

        #region IonPolarity Constants
        /// <summary>
        /// Polarity codes run from 0 to 3 as plain identifiers. Positive is 0, so testing it with
        /// AND always fails, and these should be compared for equality.
        /// </summary>
        public const int IonPolarity_Positive = 0x00;
        public const int IonPolarity_Negative = 0x01;
        public const int IonPolarity_Unassigned = 0x02;
        public const int IonPolarity_Mixed = 0x03;
        #endregion

        #region MSScanType Constants

        /// <summary>
        /// The single-stage scan types are the bits 1, 2, 4 and 8. Their sum is 15, which is the
        /// AllMS mask below.
        /// </summary>
        public const int MSScanType_Scan = 1;
        public const int MSScanType_SelectedIon = 2;
        public const int MSScanType_HighResolutionScan = 4;
        public const int MSScanType_TotalIon = 8;

        /// <summary>
        /// The MS/MS scan types start at bit 8 (256) and double up to 4096. This leaves 16 through
        /// 128 free between the two groups.
        /// </summary>
        public const int MSScanType_MultipleReaction = 256;
        public const int MSScanType_ProductIon = 512;
        public const int MSScanType_PrecursorIon = 1024;
        public const int MSScanType_NeutralLoss = 2048;
        public const int MSScanType_NeutralGain = 4096;

        // Combination used for Annotate functionalities
        public const int MSScanType_Unspecified = 0;
        /// <summary>
        /// The OR of all nine scan-type bits: 15 + 256 + 512 + 1024 + 2048 + 4096 = 7951. A type
        /// value t belongs to the set when (t &amp; All) != 0.
        /// </summary>
        public const int MSScanType_All = MSScanType_Scan | MSScanType_SelectedIon | MSScanType_HighResolutionScan | MSScanType_TotalIon | MSScanType_MultipleReaction | MSScanType_ProductIon | MSScanType_PrecursorIon | MSScanType_NeutralLoss | MSScanType_NeutralGain;
        /// <summary>
        /// The OR of Scan, SelectedIon, HighResolutionScan and TotalIon: 1 + 2 + 4 + 8 = 15.
        /// </summary>
        public const int MSScanType_AllMS = MSScanType_Scan | MSScanType_SelectedIon | MSScanType_HighResolutionScan | MSScanType_TotalIon;
        /// <summary>
        /// The OR of the five MS/MS bits: 256 + 512 + 1024 + 2048 + 4096 = 7936. AllMS | AllMSN
        /// equals All (15 + 7936 = 7951), and the two masks share no bit.
        /// </summary>
        public const int MSScanType_AllMSN = MSScanType_MultipleReaction | MSScanType_ProductIon | MSScanType_PrecursorIon | MSScanType_NeutralLoss | MSScanType_NeutralGain;

        #endregion

        #region MSStorageMode Constants

        /// <summary>
        /// Storage modes are sequential identifiers. ProfileSpectrum (2) and PeakDetectedSpectrum
        /// (3) are distinct values, not flags.
        /// </summary>
        public const int MSStorageMode_Unspecified = 0;
        public const int MSStorageMode_Mixed = 1;
        public const int MSStorageMode_ProfileSpectrum = 2;
        public const int MSStorageMode_PeakDetectedSpectrum = 3;

        #endregion

        #region PointValueStorageScheme Constants

        /// <summary>
        /// The same pattern as the other small enumerations: 0 is Unspecified, 1 is Mixed, and the
        /// real schemes start at 2.
        /// </summary>
        public const int PointValueStorageScheme_Unspecified = 0;
        public const int PointValueStorageScheme_Mixed = 1;
        public const int PointValueStorageScheme_Series = 2;
        public const int PointValueStorageScheme_StartAndDelta = 3;

        #endregion

        #region TofCalibrationFormula
        /// <summary>
        /// The calibration formula codes follow the 0 = Unspecified, 1 = Mixed pattern. The
        /// formulas themselves are 2 to 4.
        /// </summary>
        public const int TofCalibrationFormula_Unspecified = 0;
        public const int TofCalibrationFormula_Mixed = 1;
        public const int TofCalibrationFormula_Traditional = 2;
        public const int TofCalibrationFormula_FourTerm = 3;
        public const int TofCalibrationFormula_Polynomial = 4;
        #endregion
        #region TofCalibrationTechnique Constants

        /// <summary>
        /// The calibration technique uses the same layout. ExternalReference is 2 and
        /// InternalReference is 3.
        /// </summary>
        public const int TofCalibrationTechnique_Unspecified = 0;
        public const int TofCalibrationTechnique_Mixed = 1;
        public const int TofCalibrationTechnique_ExternalReference = 2;
        public const int TofCalibrationTechnique_InternalReference = 3;
        
        #endregion

		#region XSamplingType Constants

        /// <summary>
        /// The sampling-type codes after Unspecified are single bits from 1 to 32, so a set of
        /// sampling kinds can be held in one int. For example, Stepped | Continuous gives 17.
        /// </summary>
        public const int XSamplingType_Unspecified = 0;
        public const int XSamplingType_Stepped = 1;
        public const int XSamplingType_SparseStepped = 2;
        public const int XSamplingType_Discontinuous = 4;
        public const int XSamplingType_Irregular = 8;
        public const int XSamplingType_Continuous = 16;
        public const int XSamplingType_BoundedRegions = 32;

        #endregion

		#region MSAcqStatus Constants

        /// <summary>
        /// The acquisition status values 0 to 3 are listed in the order Init, Start, End, Stop.
        /// They are identifiers, not flags.
        /// </summary>
        public const int AcqStatus_Init = 0;
        public const int AcqStatus_Start = 1;
        public const int AcqStatus_End = 2;
        public const int AcqStatus_Stop = 3;

        #endregion

		#region MSMSLevel Constants

        /// <summary>
        /// All is 0 here, not a combination of the MS (1) and MSMS (2) values.
        /// </summary>
        public const int MSLevel_All      = 0;
        public const int MSLevel_MS       = 1;
        public const int MSLevel_MSMS     = 2;

        #endregion

        #region DataFileValueDataType Constants

        /// <summary>
        /// Sequential codes for stored value types, ranging from Byte (1) through Float64 (6), with
        /// 0 for Unspecified.
        /// </summary>
        public const int DataFileValueDataType_Unspecified = 0;
        public const int DataFileValueDataType_Byte        = 1;
        public const int DataFileValueDataType_Int16       = 2;
        public const int DataFileValueDataType_Int32       = 3;
        public const int DataFileValueDataType_Int64       = 4;
        public const int DataFileValueDataType_Float32     = 5;
        public const int DataFileValueDataType_Float64     = 6;

        #endregion

        #region DisplayPrecision Constants

        /// <summary>
        /// Two display-precision codes: 0 for digits after the decimal point and 1 for exponential.
        /// </summary>
        public const int DisplayPrecisionType_DigitsAfterDecimal = 0;
        public const int DisplayPrecisionType_Exponential        = 1;
        #endregion

        #region ActualType Attribute enums
        /// <summary>
        /// Periodic actuals are 0 and scan actuals are 1.
        /// </summary>
        public const int ActualType_PeriodicActuals = 0;
        public const int ActualType_ScanActuals = 1;
        #endregion
		
		#region DisplayEffect Constants

        /// <summary>
        /// Display effects 0 to 2 are identifiers. Normal is 0, so it cannot be detected with AND.
        /// </summary>
        public const int DisplayEffect_Normal    = 0;
        public const int DisplayEffect_Hidden    = 1;
        public const int DisplayEffect_Bold      = 2;
        #endregion

        #region StoredDataType Constants

        /// <summary>
        /// The stored-data-type codes after Unspecified are single bits from 0x01 to 0x08, so a
        /// file's contents can be described by OR-ing them.
        /// </summary>
        public const int StoredDataType_Unspecified          = 0x00;
		public const int StoredDataType_Chromatograms        = 0x01;
		public const int StoredDataType_InstrumentCurves     = 0x02; 
		public const int StoredDataType_Spectra              = 0x04;
		public const int StoredDataType_MassSpectra          = 0x08;
		/// <summary>
		/// 0x0f is 0x01 | 0x02 | 0x04 | 0x08, which sets all four stored-data-type bits.
		/// </summary>
		public const int StoredDataType_All                  = 0x0f;
        #endregion

        #region ChromType Constants

		/// <summary>
		/// Chromatogram types count from 0x00 to 0x0C in steps of one. Although they are written in
		/// hex, they are identifiers, not flags.
		/// </summary>
		public const int ChromType_Unspecified               = 0x00;
		public const int ChromType_Signal                    = 0x01;
		public const int ChromType_InstrumentParameter       = 0x02;
		public const int ChromType_TotalWavelength           = 0x03;
		public const int ChromType_ExtractedWavelength       = 0x04;
		public const int ChromType_TotalIon                  = 0x05;
		public const int ChromType_BasePeak                  = 0x06;
		public const int ChromType_ExtractedIon              = 0x07;
		public const int ChromType_ExtractedCompound         = 0x08;
		public const int ChromType_NeutralLoss               = 0x09;
		public const int ChromType_MultipleReactionMode      = 0x0A;
		public const int ChromType_SelectedIonMonitoring     = 0x0B;
		public const int ChromType_TotalCompound             = 0x0C;

        #endregion

		#region FragmentationMode Constants

		/// <summary>
		/// Fragmentation modes: 0 is Unspecified, 1 is CID and 2 is ETD.
		/// </summary>
		public const int FragmentationMode_Unspecified		 = 0x00;
		public const int FragmentationMode_CID				 = 0x01;
		public const int FragmentationMode_ETD				 = 0x02;
		#endregion

        #region IonDetectorMode Constants

        /// <summary>
        /// The detector mode uses 0 for Unspecified and 1 and 2 for the two modes. The error code
        /// is set apart at 0xf0 below.
        /// </summary>
        public const int IonDetectorMode_Unspecified = 0;
        public const int IonDetectorMode_Pulse       = 1;
        public const int IonDetectorMode_Analog      = 2; 
        /// <summary>
        /// 0xf0 is 240, far above the other detector-mode codes.
        /// </summary>
        public const int IonDetectorMode_Error       = 0xf0;

        #endregion
		
		#region MeasurementType Constants

        /// <summary>
        /// The measurement type is 0 for Unknown, 1 for Infusion and 2 for Chromatographic.
        /// </summary>
        public const int MeasurementType_Unknown       = 0x00;
        public const int MeasurementType_Infusion      = 0x01;
        public const int MeasurementType_Chromatographic = 0x02; 
        #endregion

        /// <summary>
        /// The separation technique uses 0 for Unspecified and 1 for None. The techniques
        /// themselves start at 2.
        /// </summary>
        public const int SeparationTechnique_Unspecified = 0x00;
        public const int SeparationTechnique_None = 0x01;
        public const int SeparationTechnique_GC = 0x02;
        public const int SeparationTechnique_LC = 0x03;
        public const int SeparationTechnique_CE = 0x04;

        #region IRM Constants
        /// <summary>
        /// Internal reference mass status ranges from 0 (Success) through 1 (some ions missed) to 2
        /// (all missed).
        /// </summary>
        public const int IRMStatus_Success = 0;
        public const int IRMStatus_SomeIonsMissed = 1;
        public const int IRMStatus_AllIonsMissed = 2;
        #endregion

        #region DeviceVendor Constants
        /// <summary>
        /// Vendor codes: 0 is Other and 1 is Agilent.
        /// </summary>
        public const int DeviceVendor_Other = 0;
        public const int DeviceVendor_Agilent = 1;

        #endregion

        #region MsProcessing Mode Constants

        /// <summary>
        /// The nonzero processing-mode codes are the single bits 0x01 to 0x08, so they can be
        /// combined with OR.
        /// </summary>
        public const int MsProcessingMode_Unspecified = 0x00;
        public const int MsProcessingMode_Raw = 0x01;
        public const int MsProcessingMode_HiLow = 0x02;
        public const int MsProcessingMode_DualGain = 0x04;
        public const int MsProcessingMode_TLPP = 0x08;

        #endregion

        #region Ion Detector Gain Constants

        /// <summary>
        /// Gain codes 0 to 3 are sequential. Mixed is set apart at 999, outside the sequence.
        /// </summary>
        public const int IonDetectorGain_Unspecified = 0x00;
        public const int IonDetectorGain_LowGain = 0x01;
        public const int IonDetectorGain_HighGain = 0x02;
        public const int IonDetectorGain_StitchedGain = 0x03;
        /// <summary>
        /// 999 marks Mixed in several groups here (gain, fragmentor class and the IMS settings),
        /// rather than the value 1 used by the earlier enumerations.
        /// </summary>
        public const int IonDetectorGain_Mixed = 999;

        #endregion

        #region Fragmentor Class Constants

        /// <summary>
        /// The fragmentor class uses 0 to 2, with Mixed at 999 like the gain codes above.
        /// </summary>
        public const int FragClass_Unspecified = 0x00;
        public const int FragClass_LowEnergy = 0x01;
        public const int FragClass_HighEnergy = 0x02;
        public const int FragClass_Mixed = 999;

        #endregion

        #region Fragmentor Operation Mode Constants

        /// <summary>
        /// The operation-mode codes after Unspecified are single bits from 0x01 to 0x08.
        /// </summary>
        public const int FragOpMode_Unspecified = 0x00;
        public const int FragOpMode_None = 0x01;
        public const int FragOpMode_Selective = 0x02;
        public const int FragOpMode_NonSelective = 0x04;
        public const int FragOpMode_HiLowFrag = 0x08;

        #endregion

        #region IMS Constants

        /// <summary>
        /// IMS frame types are sequential from 0 to 3, with Mixed at 999.
        /// </summary>
        public const int ImsFrameType_Unspecified = 0;
        public const int ImsFrameType_Sample = 1;
        public const int ImsFrameType_Calibration = 2;
        public const int ImsFrameType_Prescan = 3;
        public const int ImsFrameType_Mixed = 999;

        /// <summary>
        /// The gate modes follow the same layout: Unspecified is 0, the two modes are 1 and 2, and
        /// Mixed is 999.
        /// </summary>
        public const int ImsGateMode_Unspecified = 0;
        public const int ImsGateMode_SingleGate = 1;
        public const int ImsGateMode_MuxGate = 2;
        public const int ImsGateMode_Mixed = 999;

        /// <summary>
        /// The multiplexing processing codes run from 0 to 3, with Mixed at 999.
        /// </summary>
        public const int ImsMuxProcessing_Unspecified = 0;
        public const int ImsMuxProcessing_None = 1;
        public const int ImsMuxProcessing_RealTime = 2;
        public const int ImsMuxProcessing_PostRun = 3;
        public const int ImsMuxProcessing_Mixed = 999;

        /// <summary>
        /// The trap modes run from 0 to 4, with Mixed at 999.
        /// </summary>
        public const int ImsTrapMode_Unspecified = 0;
        public const int ImsTrapMode_SingleTrap = 1;
        public const int ImsTrapMode_DynamicTrap = 2;
        public const int ImsTrapMode_MultiTrap = 3;
        public const int ImsTrapMode_StitchedTrap = 4;
        public const int ImsTrapMode_Mixed = 999;

        #endregion

        /// <summary>
        /// This is the only constructor and it is private, so no instance can be made from outside
        /// the class. The constants are reached through the class name.
        /// </summary>
        private SharedMSConstants()
        {
        }
    }
}
