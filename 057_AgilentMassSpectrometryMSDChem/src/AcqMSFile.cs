namespace Agilent.MassSpectrometry.MSDChem
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Text;
    using MSDChemAcqMethod.Properties;

    /// <summary>
    /// To read and write the data in the acq.ms file.
    /// </summary>
    public class AcqMSFile
    {
        /// <summary>
        /// Maximum number of characters for the group name.
        /// </summary>
        internal const int MAXIMUM_LENGTH_OF_SIM_TIME_SEGMENT_NAME = 16;

        /// <summary>
        /// EMV modulation styles.
        /// </summary>
        public enum EMVModulationMode
        {
            /// <summary>
            /// No valid EMV modulation parameter
            /// </summary>
            None = -1,
            /// <summary>
            /// RelativeEMV
            /// </summary>
            RelativeEMV = 0,
            /// <summary>
            /// AbsoluteEMV
            /// </summary>
            AbsoluteEMV = 1,
            /// <summary>
            /// GainFactor
            /// </summary>
            GainFactor = 2
        }

        /// <summary>
        /// Acquisition modes for this instrument.
        /// </summary>
        public enum AcquisitionMode
        {
            /// <summary>
            /// None
            /// </summary>
            None = -1,
            /// <summary>
            /// Scan
            /// </summary>
            Scan = 0,
            /// <summary>
            /// SIM
            /// </summary>
            SIM = 1,
            /// <summary>
            /// Profile
            /// </summary>
            Profile = 2,
            /// <summary>
            /// ScanAndSIM
            /// </summary>
            ScanAndSIM = 3
        }

        /// <summary>
        /// Types of plots that can be shown during the run.
        /// </summary>
        public enum PlotType
        {
            /// <summary>
            /// None
            /// </summary>
            None = -1,
            /// <summary>
            /// TotalIonChromatogram
            /// </summary>
            TotalIonChromatogram = 0,
            /// <summary>
            /// ExtractedIonChromatogram
            /// </summary>
            ExtractedIonChromatogram = 1,
            /// <summary>
            /// MassSpectrum
            /// </summary>
            MassSpectrum = 2,
            /// <summary>
            /// BasePeakChromatogram
            /// </summary>
            BasePeakChromatogram = 4
        }

        /// <summary>
        /// Type of timed event.
        /// </summary>
        public enum TimedEventType
        {
            None = -1,
            Detector = 0,
            EMVDelta = 1,
            Valve = 2,
            SourceTemperature = 3
        }

        private bool m_bTraceIonDetection;
        private bool m_bElectronMultiplierSaver;
        private int m_i32ElectronMultiplierSaver;
        private string m_strAcqMSFileName;
        private List<ScanTimeSegment> m_scanTimeSegmentList = new List<ScanTimeSegment>(3);
        private double m_dRunDuration;
        private double m_dSolventDelay;
        private string m_strTuneFileName;
        private AcquisitionMode m_acquisitionMode;
        private double m_dEMVModulationParameter;
        private EMVModulationMode m_EMVModulationMode;
        private List<TimedEvent> m_TimedEventList;
        private SIMTimeSegmentList theSimGroupList;
        private List<RealTimePlot> m_listOfRealTimePlots;
        private double m_dH2FlowRate;
        private bool m_bTurnOffHydrogenAtEndOfRun;
        private double m_dEmission;
        private double m_dSourceTemperatureCelsius;
        private double m_dQuadrupoleTemperatureCelsius;
        private double m_dDurationInMinutes;
        private double m_dStabilizationDurationInMinutes;
        private uint m_u32FilamentNumber;
        private uint m_u32CleaningMode;

        // types of return codes
        private const short ADJUST_NONE = 0;
        private const short ADJUST_LOW = 1;
        private const short ADJUST_HIGH = 2;
        private const short ADJUST_STEP = 3;

        /// <summary>
        /// Largest number of comma separated parameters in a timed event entry.
        /// </summary>
        private const int inNumberOfParametersInEvent = 5;

        /// <summary>
        /// Value returned for a missing integer entry.
        /// </summary>
        private const short NegativeShortOverflowValue = -32768;

        /// <summary>
        /// These key and section names must match the file exactly. Those containing {0} take a
        /// one-based index.
        /// </summary>
        private static readonly string KeyNameParameters = "Parameters";
        private static readonly string KeyNameGeneral = "General";
        private static readonly string KeyNameGroupIons = "Group Ions";
        private static readonly string KeyNameIonsN = "Ions {0}";
        private static readonly string KeyNameGroupName = "Group Name";
        private static readonly string KeyNameStartTime = "Start Time";
        private static readonly string KeyNameNumberOfIons = "Number of Ions";
        private static readonly string KeyNameIonN = "Ion {0}";
        private static readonly string KeyNameIonLabelN = "IonL{0}";
        private static readonly string m_strMethodSIMTSEMVSetting = "Group EMV Setting";
        private static readonly string m_strMethodUseSIMTSEMVSetting = "Use Group EMV Setting";
        private static readonly string KeyNameResolution = "Resolution";
        private static readonly string KeyNamePlotIndexN = "Plot Index {0}";
        private static readonly string KeyNameSelfCleaningIonSource = "SCIS";
        private static string strPlot = "Plot";

        /// <summary>
        /// The actual low mass for a valid entry.
        /// </summary>
        private readonly double LO_MASS = 1.6;
        /// <summary>
        /// The actual high mass for a valid entry.
        /// </summary>
        private readonly double HI_MASS = 1050;
        /// <summary>
        /// The steps between two valid entries.
        /// </summary>
        private readonly double STEP_SIZE = 0.05;

        /// <summary>
        /// Dwell time lower limit in milliseconds.
        /// </summary>
        private readonly double LO_DWELL = 0;
        /// <summary>
        /// Dwell time upper limit in milliseconds.
        /// </summary>
        private readonly double HI_DWELL = 500;

        /// <summary>
        /// Reads the INI file (managed PrivateProfile)
        /// </summary>
        /// <param name="lpAppName">
        /// Pointer Long
        /// <para>Specifies the name of the section containing the key name. </para>
        /// <para>For profile sections in Windows 3.1 or later, the case of letters is ignored. </para>
        /// <para></para>
        /// If this parameter is NULL, the GetPrivateProfileString function copies all section names in the file
        /// to the supplied buffer.
        /// </param>
        /// <param name="lpKeyName">
        /// Pointer to a null-terminated string containing the name of the key whose associated string is to be
        /// retrieved. 
        /// <para></para>
        /// If this parameter is NULL, all key names in the section specified by the lpAppName parameter are
        /// copied to the buffer specified by the lpReturnedString parameter.
        /// </param>
        /// <param name="lpDefault">
        /// Pointer to a null-terminated default string.
        /// <para>If the lpKeyName key cannot be found in the initialization file, GetPrivateProfileString copies
        /// the default string to the lpReturnedString buffer. </para>
        /// <para>This parameter cannot be NULL.</para>
        /// <para>Avoid specifying a default string with trailing blank characters. The function inserts a null
        /// character in the lpReturnedString buffer to strip any trailing blanks. </para>
        /// </param>
        /// <param name="lpReturnedString">
        /// Pointer to the buffer that receives the retrieved string.
        /// </param>
        /// <param name="nSize">
        /// 32-bit unsigned integer that declares the size, in characters, of the buffer pointed to by the
        /// lpReturnedString parameter.
        /// </param>
        /// <param name="lpFileName">
        /// Pointer to a null-terminated string that names the initialization file.
        /// <para></para>
        /// If this file was created using Unicode characters or is to be used by a Unicode function,
        /// <para>this parameter points to a Unicode string. Otherwise ANSI text is expected.</para>
        /// </param>
        /// <returns>
        /// 32-bit unsigned integer Status
        /// <para>
        /// The return value is the number of characters copied to the buffer, not including the
        /// terminating null character.
        /// </para></returns>
        internal static uint GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            int nSize,
            string lpFileName) => PrivateProfile.GetString(lpAppName, lpKeyName, lpDefault, lpReturnedString, nSize, lpFileName);

        /// <summary>
        /// Reads the INI file (managed PrivateProfile)
        /// </summary>
        /// <param name="lpAppName">
        /// Name of the section containing the key name.
        /// </param>
        /// <param name="lpKeyName">
        /// Name of the key whose integer value is to be retrieved.
        /// </param>
        /// <param name="lpDefault">
        /// Value to return if the key name cannot be found in the initialization file.
        /// </param>
        /// <param name="lpFileName">
        /// Name of the initialization file.
        /// </param>
        /// <returns>
        /// The integer equivalent of the string following the key name, or the default value.
        /// </returns>
        internal static uint GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            int lpDefault,
            string lpFileName) => PrivateProfile.GetInt(lpAppName, lpKeyName, lpDefault, lpFileName);

        /// <summary>
        /// Test for if we were able to translate the ASCII to a floating point number
        /// using the GetPrivateProfileStringA function.
        /// </summary>
        /// <param name="strSection">
        ///     Section from which we are reading.
        /// </param>
        /// <param name="strEntry">
        ///     Entry from which we are reading.
        /// </param>
        /// <param name="strMethodName">
        ///     Name of the method file.
        /// </param>
        /// <param name="dReturnValue">
        ///     Must use this name so the compiler knows we are returning 
        ///     a reference to a value.
        /// </param>
        /// <param name="dDefault">
        ///     Value to use if we were not able to locate the entry.
        /// </param>
        /// <returns>
        ///     True if we could not find what to convert (wrong name) or if what we had was not convertable.
        ///     The bool return is to emulate the Windows NT TRUE/FALSE
        /// </returns>
        private static bool MSGetProfileDoubleS(
            string strSection,
            string strEntry,
            string strMethodName,
            out double dReturnValue,
            double dDefault)
        {
            // Returns true when the entry is missing or empty, because zero characters were
            // copied; dDefault is then used. When text is present the result is false even if
            // parsing fails, and the value becomes 0 from TryParse. Parsing and saving both use
            // the invariant culture.
            bool bReturn;
            uint ui32Temp;
            StringBuilder sbTest = new StringBuilder(256);

            ui32Temp = AcqMSFile.GetPrivateProfileString(
                strSection,
                strEntry,
                string.Empty,
                sbTest,
                256, // Maximum length for the return string
                strMethodName);

            // An entry written as "Key=" with no value also copies zero characters, so it is
            // treated the same as a missing key.
            if (0 == ui32Temp)
            {
                dReturnValue = dDefault;
                bReturn = true;
            }
            else
            {
                // Assume we read in the value.
                double.TryParse(sbTest.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dReturnValue);
                bReturn = false;
            }

            return bReturn;
        }

        /// <summary>
        /// Converts a double to a string, given the number of places after the decimal point.
        /// </summary>
        /// <param name="dValue">
        /// The value to convert.
        /// </param>
        /// <param name="i32Precision">
        /// The number of places after the decimal point.
        /// </param>
        /// <returns>
        /// The converted string.
        /// </returns>
        private static string ConvertFloatToString(double dValue, int i32Precision)
        {
            // For example, a precision of 2 gives format "F2", and 299.013 becomes "299.01". The
            // invariant culture always writes a period as the decimal separator.
            string strPrecision = string.Format("F{0}", i32Precision);
            return dValue.ToString(strPrecision, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Validates the double value and adjusts it if necessary.
        /// </summary>
        /// <param name="lpDouble">
        /// must use lpDouble to set the return value.
        /// </param>
        /// <param name="dLowLimit">
        /// Minimum value allowed.
        /// </param>
        /// <param name="dHighLimit">
        /// Maximum value allowed.
        /// </param>
        /// <param name="dStep">
        /// Step size used to adjust the value.
        /// </param>
        /// <returns>
        /// The appropriate return code, if necessary.
        /// </returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "This is what the original vendor's code is, and we are saving the context in this domain.")]
        private static short ValidateDoubleValue(
            ref double lpDouble, 
            double dLowLimit, 
            double dHighLimit, 
            double dStep)
        {
            // Snaps the value to a grid anchored at the low limit, not at zero. With low 1.6 and
            // step 0.05, an entry of 300.03 gives (300.03 - 1.6) / 0.05 = 5968.6, which rounds to
            // 5969, so the snapped value is 1.6 + 5969 * 0.05 = 300.05. An entry of 300.00 gives
            // exactly 5968 and stays as it is.
            double dTruncated = lpDouble;
            double dAbsoluteValue;
            short i16Return = ADJUST_NONE;

            // Adjust low first
            if (dTruncated < dLowLimit)
            {
                lpDouble = dLowLimit;
                i16Return = ADJUST_LOW;
            }
            else if (dTruncated > dHighLimit)
            {
                lpDouble = dHighLimit;
                i16Return = ADJUST_HIGH;
            }
            else
            {
                // First obtain the truncated value between minimum and maximum
                dTruncated = dLowLimit + Math.Round((dTruncated - dLowLimit) / dStep) * dStep;

                // Now see if that truncated value is significantly different than the last value.
                if (dTruncated > lpDouble)
                {
                    dAbsoluteValue = dTruncated - lpDouble;
                }
                else
                {
                    dAbsoluteValue = lpDouble - dTruncated;
                }

                // If it is non-zero, we need to return the truncated value
                if (dAbsoluteValue > (0.001 * dStep))
                {
                    // Assign the truncated value
                    lpDouble = dTruncated;
                    i16Return = ADJUST_STEP;
                }
            }

            return i16Return;
        }

        /// <summary>
        /// Initializes a new instance of the AcqMSFile class.
        /// </summary>
        /// <param name="strFileName">
        /// Full path to the .m directory.
        /// </param>
        public AcqMSFile(string strFileName)
        {
            this.theSimGroupList = new SIMTimeSegmentList();

            this.m_strAcqMSFileName = strFileName;
        }

        /// <summary>
        /// Checks to see that this file name for the acq file is real, and sets up the memory in preparation.
        /// </summary>
        public void OpenRead()
        {
            // The file must exist before anything is read. Each loader then reads the file
            // independently, so their order does not matter for the values produced.
            if (!File.Exists(this.m_strAcqMSFileName))
            {
                throw new System.IO.FileNotFoundException(string.Format(Resources.IDS_FILE_DOES_NOT_EXIST, this.m_strAcqMSFileName));
            }

            // Loading is not undone on failure. An exception partway through leaves the earlier
            // sections loaded.
            this.GetGeneralAcqMSContent();
            this.MSLoadScanTimeSegments();
            this.MSLoadSIMTimeSegments();
            this.MSLoadTimedEvents();
            this.MSLoadRealTimePlots();
            this.MSLoadSelfCleaningIonSourceParameters();
        }

        /// <summary>
        /// Ends this particular edit of the acq file.
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Checks to see that this file name for the acq file is real, and sets up the memory in preparation.
        /// </summary>
        public void OpenWrite()
        {
            // Only the existence of the file is checked here. Save writes the SIM groups and
            // nothing else.
            if (!File.Exists(this.m_strAcqMSFileName))
            {
                throw new System.IO.FileNotFoundException(string.Format(Resources.IDS_FILE_DOES_NOT_EXIST, this.m_strAcqMSFileName));
            }
        }

        /// <summary>
        /// This method will save the acq file.
        /// </summary>
        public void Save()
        {
            // Validation sorts the group list and every ion list in place and throws on the first
            // problem. When it throws, nothing is written. When it succeeds, the groups are saved
            // in start-time order and renumbered from "Ions 1".
            ValidateSIMTimeSegments();
            this.MSSaveSIMTimeSegments();
        }

        /// <summary>
        /// Duration of the entire run.
        /// </summary>
        public double RunDuration
        {
            get { return this.m_dRunDuration; }
        }

        /// <summary>
        /// Amount of time, counting from the start of the run, when the air will be allowed to 
        /// flow into the system. This prevents oxidization of the filament.
        /// </summary>
        public double SolventDelay
        {
            get { return this.m_dSolventDelay; }
        }

        /// <summary>
        /// Returns name of the tune file to use.
        /// </summary>
        public string TuneFileName
        {
            get { return this.m_strTuneFileName; }
        }

        /// <summary>
        /// Whether or not to use this feature.
        /// </summary>
        public bool TraceIonDetection
        {
            get { return this.m_bTraceIonDetection; }
        }

        /// <summary>
        /// Whether or not to use this feature.
        /// </summary>
        public bool EMSaver
        {
            get { return this.m_bElectronMultiplierSaver; }
        }

        /// <summary>
        /// Returns abundance count limit in units of counts to turn the voltage off to
        /// the electron multiplier.
        /// </summary>
        public uint EMSaverLimit
        {
            // Maps the stored EMSaver code to a count limit. An unknown code, including 0 when the
            // saver is off, gives 10^8. 3 * 10^9 still fits because the result is a uint.
            get
            {
                uint ui32CountLimit;
                switch (this.m_i32ElectronMultiplierSaver)
                {
                    case (int)ElectronMultiplierSaverLimit.TenToTheEight:
                        ui32CountLimit = 100000000;
                        break;
                    case (int)ElectronMultiplierSaverLimit.ThreeTimesTenToTheEight:
                        ui32CountLimit = 300000000;
                        break;
                    case (int)ElectronMultiplierSaverLimit.TenToTheNine:
                        ui32CountLimit = 1000000000;
                        break;
                    case (int)ElectronMultiplierSaverLimit.ThreeTimesTenToTheNine:
                        ui32CountLimit = 3000000000;
                        break;
                    default:
                        // fail safe
                        ui32CountLimit = 100000000;
                        break;
                }

                return ui32CountLimit;
            }
        }

        /// <summary>
        /// Return the overall acquisition mode.
        /// </summary>
        public AcqMSFile.AcquisitionMode Mode
        {
            get { return this.m_acquisitionMode; }
        }

        /// <summary>
        /// Scalar to use when modulating the EMV.
        /// </summary>
        public double EMVModulationParameter
        {
            get { return this.m_dEMVModulationParameter; }
        }

        /// <summary>
        /// API around enum.
        /// </summary>
        public AcqMSFile.EMVModulationMode EMVModulationStyle
        {
            get { return this.m_EMVModulationMode; }
        }

        /// <summary>
        /// This methodology read the General section from the acq.ms file and sets the private data.
        /// </summary>
        private void GetGeneralAcqMSContent()
        {
            // A missing Run Duration or Solvent Delay reads as 0.
            MSGetProfileDoubleS(
                KeyNameGeneral,
                "Run Duration",
                this.m_strAcqMSFileName,
                out this.m_dRunDuration,
                0);

            MSGetProfileDoubleS(
                KeyNameGeneral,
                "Solvent Delay",
                this.m_strAcqMSFileName,
                out this.m_dSolventDelay,
                0);

            // MSD_TUNE_FILE_NAME =          MSD_METHOD
            StringBuilder sbTest = new StringBuilder(256);
            Method.GetPrivateProfileString(
                KeyNameGeneral,
                "Tune File",
                string.Empty,
                sbTest,
                256, // Maximum length for the return string
                this.m_strAcqMSFileName);
            this.m_strTuneFileName = sbTest.ToString();

            // Trace Ion Detection
            // MSD_TID =     1               MSD_METHOD
            uint ui32Trace = Method.GetPrivateProfileInt(
                KeyNameGeneral,
                "TID",  // integer Key Name
                0,
                this.m_strAcqMSFileName);
            // Any nonzero value enables Trace Ion Detection.
            this.m_bTraceIonDetection = ui32Trace != 0;

            // Electron Multiplier Saver
            // MSD_EMSAVER = 1          MSD_METHOD
            this.m_i32ElectronMultiplierSaver = (int)Method.GetPrivateProfileInt(
                KeyNameGeneral,
                "EMSaver",  // integer Key Name
                0,
                this.m_strAcqMSFileName);
            // Any nonzero code enables the saver. The raw code is kept for EMSaverLimit.
            this.m_bElectronMultiplierSaver = this.m_i32ElectronMultiplierSaver != 0;

            uint ui32AcquisitionModeID = Method.GetPrivateProfileInt(
                KeyNameGeneral,
                "Acq Mode",
                0,
                this.m_strAcqMSFileName);
            // Codes from the file map to the public enum. An unknown or missing code gives None,
            // not Scan.
            switch (ui32AcquisitionModeID)
            {
                case (int)AcquisitionModeID.Scan:
                    this.m_acquisitionMode = AcquisitionMode.Scan;
                    break;
                case (int)AcquisitionModeID.SIM:
                    this.m_acquisitionMode = AcquisitionMode.SIM;
                    break;
                case (int)AcquisitionModeID.Profile:
                    this.m_acquisitionMode = AcquisitionMode.Profile;
                    break;
                case (int)AcquisitionModeID.ScanAndSIM:
                    this.m_acquisitionMode = AcquisitionMode.ScanAndSIM;
                    break;
                default:
                    this.m_acquisitionMode = AcquisitionMode.None;
                    break;
            }

            MSGetProfileDoubleS(
                KeyNameParameters,
                "Value 1",
                this.m_strAcqMSFileName,
                out this.m_dEMVModulationParameter,
                0);

            uint ui32TestValue = Method.GetPrivateProfileInt(
                KeyNameParameters,
                "Mode 1",
                0,
                this.m_strAcqMSFileName);
                
            // An unknown Mode 1 code gives None. Value 1 is still read and returned on its own.
            switch (ui32TestValue)
            {
                case (int)EMVModulationModeID.RelativeEMV:
                    this.m_EMVModulationMode = EMVModulationMode.RelativeEMV;
                    break;

                case (int)EMVModulationModeID.AbsoluteEMV:
                    this.m_EMVModulationMode = EMVModulationMode.AbsoluteEMV;
                    break;

                case (int)EMVModulationModeID.GainFactor:
                    this.m_EMVModulationMode = EMVModulationMode.GainFactor;
                    break;

                default:
                    this.m_EMVModulationMode = EMVModulationMode.None;
                    break;
            }
        }

        /// <summary>
        /// Returns a list of TimedEvent objects.
        /// </summary>
        /// <returns>
        /// The list.
        /// </returns>
        public IEnumerable<AcqMSFile.TimedEvent> GetTimedEvents()
        {
            return this.m_TimedEventList;
        }

        /// <summary>
        /// This methodology read the "Time Events" section from the acq.ms file and sets the provided data.
        /// </summary>
        private void MSLoadTimedEvents()
        {
            AcqMSFile.TimedEvent objTimedEvent;

            uint ui32Test = Method.GetPrivateProfileInt(
                "Time Events",
                "Number Events",
                0,                  // Default value similar to min
                this.m_strAcqMSFileName);

            // The unsigned count is cast to int. A missing key gives 0 events.
            int i32NumberOfTimedEvents = (int)ui32Test;
            this.m_TimedEventList = new List<TimedEvent>(i32NumberOfTimedEvents);

            // Event keys are one-based: "Event 1" through "Event N".
            for (int i1 = 1; i1 <= i32NumberOfTimedEvents; ++i1)
            {
                objTimedEvent = this.MSLoadTimedEvent(i1);
                this.m_TimedEventList.Add(objTimedEvent);
            }
        }

        /// <summary>
        /// Makes a time event object using provided data.
        /// </summary>
        /// <param name="i32WhichScanTimeSegment1Based">
        /// Which event to pull from the acq.ms file.
        /// </param>
        /// <returns>
        /// The TimedEvent object created, if possible.
        /// </returns>
        private AcqMSFile.TimedEvent MSLoadTimedEvent(int i32WhichScanTimeSegment1Based)
        {
            string strSectionTimedEventN = @"Time Events";

            string strKeyNameEventN = string.Format("Event {0}", i32WhichScanTimeSegment1Based);

            StringBuilder sbTest = new StringBuilder(256);
            Method.GetPrivateProfileString(
                strSectionTimedEventN, // acq.ms event entry
                strKeyNameEventN,      // "Event #" is the key
                string.Empty,          // no default
                sbTest,
                256, // Maximum length for the return string
                this.m_strAcqMSFileName);

            // An event entry holds up to five comma-separated fields: time, type, two short values
            // and a double. Fields that fail to parse become 0.
            string[] astrEvent = sbTest.ToString().Split(',');

            // Missing trailing fields also become 0.
            if (astrEvent.Length < inNumberOfParametersInEvent)
            {
                Array.Resize(ref astrEvent, inNumberOfParametersInEvent);
            }

            // An entry with more than five fields yields null, and the caller adds that null to
            // the list as well.
            if (inNumberOfParametersInEvent < astrEvent.Length)
            {
                // too many parameters - general error
                return null;
            }

            double dTimeInMinutes;
            double.TryParse(astrEvent[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dTimeInMinutes);

            short i16ValueType;
            short.TryParse(astrEvent[1], out i16ValueType);

            short i16Val1;
            short.TryParse(astrEvent[2], out i16Val1);

            short i16Val2;
            short.TryParse(astrEvent[3], out i16Val2);

            double dVal3;
            double.TryParse(astrEvent[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dVal3);

            // The second field is the control action code. Codes that are not listed map to None.
            TimedEventType timedEventType = this.DecodeEventType(i16ValueType);

            AcqMSFile.TimedEvent objTimedEvent = new AcqMSFile.TimedEvent(timedEventType, dTimeInMinutes, i16Val1, i16Val2, dVal3);

            return objTimedEvent;
        }

        /// <summary>
        /// Read utility.
        /// Uses event type as the id.
        /// </summary>
        /// <param name="i16Val2">
        /// Value to decode.
        /// </param>
        /// <returns>
        /// The enumerated data.
        /// </returns>
        private AcqMSFile.TimedEventType DecodeEventType(short i16Val2)
        {
            TimedEventType type;
            switch (i16Val2)
            {
                case (int)ControlAction.ActionTurnHVOff:
                    type = TimedEventType.Detector;
                    break;
                case (int)ControlAction.ActionChangeEMVoltage:
                    type = TimedEventType.EMVDelta;
                    break;
                case (int)ControlAction.ActionActuateValveX:
                    type = TimedEventType.Valve;
                    break;
                case (int)ControlAction.ActionChangeSourceTemp:
                    type = TimedEventType.SourceTemperature;
                    break;
                default:
                    type = TimedEventType.None;
                    break;
            }

            return type;
        }

        /// <summary>
        /// This methodology read the Scan sections from the given .m file and sets the private data.
        /// </summary>
        private void MSLoadScanTimeSegments()
        {
            // Segments are added in section order and missing ones are skipped, so list positions
            // do not always match section numbers.
            AcqMSFile.ScanTimeSegment objScanTimeSegment1 = this.MSLoadScanTimeSegment(1);
            if (objScanTimeSegment1 != null)
            {
                // have a valid scan segment
                this.m_scanTimeSegmentList.Add(objScanTimeSegment1);
            }

            AcqMSFile.ScanTimeSegment objScanTimeSegment2 = this.MSLoadScanTimeSegment(2);
            if (objScanTimeSegment2 != null)
            {
                // have a valid scan segment
                this.m_scanTimeSegmentList.Add(objScanTimeSegment2);
            }

            AcqMSFile.ScanTimeSegment objScanTimeSegment3 = this.MSLoadScanTimeSegment(3);
            if (objScanTimeSegment3 != null)
            {
                // have a valid scan segment
                this.m_scanTimeSegmentList.Add(objScanTimeSegment3);
            }
        }

        /// <summary>
        /// Returns a list of ScanTimeSegment objects.
        /// </summary>
        /// <returns>
        /// The list of scan groups.
        /// </returns>
        public IEnumerable<AcqMSFile.ScanTimeSegment> GetScanGroups()
        {
            return this.m_scanTimeSegmentList;
        }

        /// <summary>
        /// This methodology read the .m's Scan section with the passed Section Suffix and sets the private data.
        /// </summary>
        /// <param name="i32WhichScanTimeSegment1Based">
        /// Which segment to read, from 1 to 3.
        /// </param>
        /// <returns>
        /// The newly created Scan Time Segment object.
        /// </returns>
        private AcqMSFile.ScanTimeSegment MSLoadScanTimeSegment(int i32WhichScanTimeSegment1Based)
        {
            string strSectionScanSegN;
            // Only sections "Scan 1" to "Scan 3" exist. Any other index yields null.
            if (1 > i32WhichScanTimeSegment1Based || 3 < i32WhichScanTimeSegment1Based)
            {
                return null;
            }

            strSectionScanSegN = string.Format("Scan {0}", i32WhichScanTimeSegment1Based);

            // Get the threshold and sampling, which are specific to this group.
            double dStartTime;
            // A start time of -1, which is the default when the key is missing, marks the segment
            // as absent.
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "Start Time",
                this.m_strAcqMSFileName,
                out dStartTime,
                -1);

            double dLowMZ;
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "Low Mass",
                this.m_strAcqMSFileName,
                out dLowMZ,
                50);

            double dHighMZ;
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "High Mass",
                this.m_strAcqMSFileName,
                out dHighMZ,
                550);

            uint u32Threshold = Method.GetPrivateProfileInt(
                strSectionScanSegN,
                "Threshold",
                150,
                this.m_strAcqMSFileName);

            uint u32Sampling = Method.GetPrivateProfileInt(
                strSectionScanSegN,
                "Sampling",
                4,
                this.m_strAcqMSFileName);

            double dLowPlot1;
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "Low Plot",
                this.m_strAcqMSFileName,
                out dLowPlot1,
                50);

            double dHighPlot1;
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "High Plot",
                this.m_strAcqMSFileName,
                out dHighPlot1,
                550);

            double dLowPlot2;
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "Low Plot 2",
                this.m_strAcqMSFileName,
                out dLowPlot2,
                50);

            double dHighPlot2;
            MSGetProfileDoubleS(
                strSectionScanSegN,
                "High Plot 2",
                this.m_strAcqMSFileName,
                out dHighPlot2,
                50);

            AcqMSFile.ScanTimeSegment objReturnValue;
            // Only an exact -1 counts as absent. A start time present in the file is used even if
            // it is negative.
            if (-1 == dStartTime)
            {
                objReturnValue = null;
            }
            else
            {
                objReturnValue = new AcqMSFile.ScanTimeSegment(
                    dStartTime,
                    dLowMZ,
                    dHighMZ,
                    u32Threshold,
                    u32Sampling,
                    dLowPlot1,
                    dHighPlot1,
                    dLowPlot2,
                    dHighPlot2);
            }

            return objReturnValue;
        }

        /// <summary>
        /// Returns a list of SIM groups.
        /// </summary>
        /// <returns>
        /// The list.
        /// </returns>
        public IEnumerable<AcqMSFile.SIMTimeSegment> GetSIMGroups()
        {
            return this.theSimGroupList;
        }

        /// <summary>
        /// Sets up a new SIM Groups list.
        /// <para>Referred to as a SIM Time Segment in the UI.</para>
        /// </summary>
        /// <param name="simTimeSegments">
        /// Main list.
        /// </param>
        public void SetSIMGroups(IEnumerable<SIMTimeSegment> simTimeSegments)
        {
            // The list keeps the caller's segment objects, not copies. Save later sorts their ion
            // lists in place.
            this.theSimGroupList.Clear();

            foreach (SIMTimeSegment groupItem in simTimeSegments)
            {
                this.theSimGroupList.Add(groupItem);
            }
        }

        /// <summary>
        /// This methodology read the SIM sections from the .m file and sets the private data.
        /// </summary>
        [SuppressMessage("Microsoft.Reliability", "CA2000")]
        private void MSLoadSIMTimeSegments()
        {
        	int numIons;
        	double tempDouble;
        	short iIndex, iIndexValues;
        	string strSectionSIMGroupN;
            string strKeyName;
            StringBuilder sbReturnedString = new StringBuilder(256);
            StringBuilder lpSectionReturnedString = new StringBuilder(256);
            SIMTimeSegment pNewSimGroup;
            bool bSuccess = true;
            Char[] comma = { ',' };
            short nValue = 0;

            // The load replaces any groups already in the list, including any set through
            // SetSIMGroups before OpenRead.
            this.theSimGroupList.Clear();

            // Iterate through the possible groups, filling them up.
            nValue = (short) GetPrivateProfileInt (
	            KeyNameGeneral,
	            KeyNameGroupIons,
	            NegativeShortOverflowValue,
	            this.m_strAcqMSFileName);

	        if (NegativeShortOverflowValue == nValue)
	        {
		        bSuccess = false;
	        }

            if (true == bSuccess)
            {
                // A missing Group Ions entry has already stopped loading. A count of zero or less
                // reads no groups.
                for (iIndex = 0; iIndex < nValue; iIndex++)
                {
                    pNewSimGroup = new SIMTimeSegment();

                    strSectionSIMGroupN = string.Format(KeyNameIonsN, iIndex + 1);

		            // uGroup is zero-based, while the section names ("Ions 1", "Ions 2", ...) are
		            // one-based.
		            pNewSimGroup.uGroup = (ushort)iIndex;

                    // Name
                    AcqMSFile.GetPrivateProfileString(
                        strSectionSIMGroupN,
                        KeyNameGroupName,
                        string.Empty,
                        sbReturnedString,
                        MAXIMUM_LENGTH_OF_SIM_TIME_SEGMENT_NAME,
                        this.m_strAcqMSFileName);

		            pNewSimGroup.name = sbReturnedString.ToString();


                    // Timed Ions
                    // MSD_START_TIME =   1.1895     
                   
                    double dStartTime;
                    // A group without a start time is dropped. bSuccess is never set back to true
                    // inside the loop, so after one failure every later group is skipped as well.
                    if (MSGetProfileDoubleS(
                        strSectionSIMGroupN,
                        KeyNameStartTime,
                        this.m_strAcqMSFileName,
                        out dStartTime,
                        double.MinValue))
                    {
                        bSuccess = false;
                    }

                    pNewSimGroup.dStartTime = dStartTime;

                    if (true == bSuccess)
                    {
                        // MSD_RESOLUTION =   1          MSD_METHOD          
                       numIons = (int)GetPrivateProfileInt(
                            strSectionSIMGroupN,
                            KeyNameResolution,
                            NegativeShortOverflowValue,
                            this.m_strAcqMSFileName);
                       // A missing Resolution entry fails the group. Any value other than 0 means
                       // wide.
                       if (NegativeShortOverflowValue == numIons)
                       {
                           bSuccess = false;
                       }
                       else
                       {
                           pNewSimGroup.bWide = numIons != 0;
                       }
                    }

                    if (true == bSuccess)
                    {
                        // Time Segment EMV Parameter adjustment
                        double tempParameter;
                        MSGetProfileDoubleS(strSectionSIMGroupN,
                            m_strMethodSIMTSEMVSetting,
                            m_strAcqMSFileName,
                            out tempParameter,
                            0);
                        
                        pNewSimGroup.EMVParameter = tempParameter;

                        StringBuilder tempstrMakeupGasTrackingIsEnabled =
                            new StringBuilder(32);
                        AcqMSFile.GetPrivateProfileString(
                            strSectionSIMGroupN,
                            m_strMethodUseSIMTSEMVSetting,
                            "false",
                            tempstrMakeupGasTrackingIsEnabled,
                            32, // Maximum length for the return string
                            this.m_strAcqMSFileName);

                        // The flag is true for any text except "false", compared without regard to
                        // case. A missing key falls back to "false".
                        pNewSimGroup.UseTimeSegmentEMVParameter =
                            0 != string.Compare(
                            tempstrMakeupGasTrackingIsEnabled.ToString(),
                            "false",
                            true);
                    }

                    if (true == bSuccess)
                    {
                        // MSD_IONS =    1               MSD_METHOD         
                        pNewSimGroup.nIons  = (short) GetPrivateProfileInt (
				            strSectionSIMGroupN,
				            KeyNameNumberOfIons,
                            NegativeShortOverflowValue,
				            m_strAcqMSFileName);
                    }

                    if (true == bSuccess)
                    {
                        pNewSimGroup.simIons = new List<SIMIon>();

                        for (iIndexValues = 0; iIndexValues < pNewSimGroup.nIons; iIndexValues++)
                        {
                            // MSD_IONxx =      299.01,100       MSD_METHOD
                            strKeyName = string.Format(KeyNameIonN, iIndexValues + 1);

                            if (AcqMSFile.GetPrivateProfileString(
                                strSectionSIMGroupN,
                                strKeyName,
                                string.Empty,
                                lpSectionReturnedString,
                                256, // Maximum length for the return string
                                this.m_strAcqMSFileName)  == 0)
                            {
                                bSuccess = false;
                            }
    			            
			                // The entry has the form "m/z,dwell". The first field is the m/z and
			                // the second the dwell, despite the variable names.
			                string[] acIonEntry = lpSectionReturnedString.ToString().Split(comma);

                            double dIonDwell;
                            if (acIonEntry.Length < 1)
                            {
                                dIonDwell = 0;
                                bSuccess = false;
                            }
                            else
                            {
                                double.TryParse(acIonEntry[0], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out dIonDwell);
                            }

			                short i16IonDwell;
                            if (acIonEntry.Length < 2)
                            {
                                bSuccess = false;
                                i16IonDwell = 0;
                            }
                            else
                            {
                                double.TryParse(acIonEntry[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out tempDouble);
                                // The dwell is parsed as a double and then cast, which truncates
                                // toward zero: 99.9 becomes 99.
                                i16IonDwell = (short) tempDouble;
                                // The group dwell is the sum of the ion dwells read so far. It is
                                // kept in a short.
                                pNewSimGroup.iGroupDwell += i16IonDwell;
                            }

                            // MSD_IONLxx =  M/Z 300.00  MSD_METHOD
                            strKeyName = string.Format(KeyNameIonLabelN,
                                iIndexValues + 1);

                            AcqMSFile.GetPrivateProfileString(
                                strSectionSIMGroupN,
                                strKeyName,
                                string.Empty,
                                lpSectionReturnedString,
                                256, // Maximum length for the return string
                                this.m_strAcqMSFileName);

                            string strIonLabel = lpSectionReturnedString.ToString();

                            // SCAN - PLOTINDEXxx
                            strKeyName = string.Format(KeyNamePlotIndexN,
                                iIndexValues + 1);
                            // A missing Plot Index key returns NoEICPlot, so only ions with that
                            // key present are flagged for plotting. The stored index value itself
                            // is not kept.
                            short i16PlotIndex = (short)GetPrivateProfileInt(
			                    strSectionSIMGroupN,
			                    strKeyName,
			                    SIMTimeSegment.NoEICPlot,
			                    this.m_strAcqMSFileName);

			                bool bPlot = SIMTimeSegment.NoEICPlot != i16PlotIndex;

                            // An ion with a missing or malformed entry is not added. bSuccess
                            // stays false, so the whole group is then dropped.
                            if (true == bSuccess)
                            {
                                SIMIon newSIMIon = new SIMIon(dIonDwell, i16IonDwell, strIonLabel, bPlot);

                                pNewSimGroup.simIons.Add(newSIMIon);
                            }
                        }
                    }

                    if (true == bSuccess)
                    {
                        this.theSimGroupList.Add(pNewSimGroup);
                    }
                }
            }
            pNewSimGroup = null;
        }

        /// <summary>
        /// This methodology will save the GeneralSimChunk to the given .m file.
        /// </summary>
        private void MSSaveSIMTimeSegments()
        {
	        short	k;
	        string			strSectionSIMGroupN;
	        string			strGroupSection;
	        string			strIonsN;
	        SIMTimeSegment	simGroup;

            // The file path given to the constructor is the acq.ms file itself. Save writes
            // through its containing directory.
            string fullPath = Path.GetDirectoryName(this.m_strAcqMSFileName);

            // With no groups nothing is written at all, so existing Ions sections in the file stay
            // as they are.
            if (this.theSimGroupList.Count != 0)
            {
	            simGroup = new SIMTimeSegment();
            
	            short iIndex = 0;
                foreach (SIMTimeSegment item in this.theSimGroupList)
                {
                    simGroup = item;

                    // Change according to number of SIM groups with real data
	                strSectionSIMGroupN = string.Format(KeyNameIonsN, iIndex + 1);

	                // Keys are addressed as "acq.ms/Ions N/Key" relative to the directory that
	                // holds the file. The section number is the group's position in the sorted
	                // list plus one, not its stored uGroup.
	                strGroupSection = @"acq.ms/" + strSectionSIMGroupN + @"/";

	                // MSD_NAME =             MSD_METHOD          
	                Method.SetString(
		                fullPath,
		                strGroupSection + KeyNameGroupName,
		                simGroup.Name);

	                // MSD_START_TIME =   1.1895     
	                Method.MSDChemSetMethodScalar(
		                fullPath,
		                strGroupSection + KeyNameStartTime,
		                simGroup.dStartTime);

	                // MSD_RESOLUTION =   1          MSD_METHOD          
	                Method.MSDChemSetMethodScalar(
		                fullPath,
		                strGroupSection + KeyNameResolution,
		                simGroup.bWide ? 1 : 0);

                    // Adjust parameter
                    Method.MSDChemSetMethodScalar(
                        fullPath,
                        strGroupSection + m_strMethodSIMTSEMVSetting,
                        simGroup.EMVParameter);

                    Method.SetString(
                        fullPath,
                        strGroupSection + m_strMethodUseSIMTSEMVSetting,
                        simGroup.UseTimeSegmentEMVParameter ? "true" : "false");

	                // Plot Index keys are numbered by the ion's one-based position in the list;
	                // keys of ions that are not plotted are removed. The value written is the
	                // zero-based count of plotted ions so far.
	                k = 1;
	                short j = 0;
                    
                    foreach (SIMIon simIon in simGroup.simIons)
                    {
		                string key = string.Format (KeyNamePlotIndexN, k);
		                k++;

		                if ( simIon.bPlotThisIon )
		                {
			                short i16Val = j;
			                j++;

			                Method.MSDChemSetMethodScalar(
				                fullPath,
				                strGroupSection + key,
				                i16Val);
		                }
		                else if (Method.GetString(
			                fullPath,
			                strGroupSection + key,
			                out strIonsN))
		                {
			                Method.RemoveItem(
				                fullPath,
				                strGroupSection + key);
		                }
	                }

                    // Removes the Plot Index keys left over from an earlier save that had more
                    // plotted ions. Without this, the loader would still find those keys. The loop
                    // stops at the first missing key, so it relies on the keys being numbered
                    // without gaps.
                    while (true)
	                {
		                string key = string.Format(KeyNamePlotIndexN, k++);
                		
		                if (!Method.GetString(
			                fullPath,
			                strGroupSection+key,
                            out strIonsN))
		                {
			                // all done
			                break;
		                }

                		// Remove this item or we will break the .m.
                		Method.RemoveItem (
			                fullPath,
			                strGroupSection+key);
	                }

	                // MSD_IONS =    1               MSD_METHOD 
	                Method.MSDChemSetMethodScalar(
		                fullPath,
		                strGroupSection + KeyNameNumberOfIons,
		                simGroup.NumberOfIons);

	                // Iterate through the ions
	                k = 0;

                    foreach (SIMIon simIon in simGroup.simIons)
	                {
		                string key = string.Format(KeyNameIonN, k + 1);

		                // MSD_IONxx =      299.01,100       MSD_METHOD
		                strIonsN = ConvertFloatToString(simIon.MZ, 2);
		                // Need Comma here!
		                strIonsN += ",";

                        // The dwell is written without decimals.
                        string strDwellTime = string.Empty;
                        strDwellTime = ConvertFloatToString(simIon.Dwell, 0);

		                strIonsN += strDwellTime;
		                Method.SetString(
			                fullPath,
			                strGroupSection + key,
			                strIonsN);
                		
		                // MSD_IONLxx =  M/Z 300.00  MSD_METHOD
		                key = string.Format(KeyNameIonLabelN, k + 1);
		                Method.SetString(
			                fullPath,
			                strGroupSection + key,
			                simIon.Label);


		                k++;
	                }
                    iIndex++;
                }

                // MSD_GROUP_IONS
                Method.MSDChemSetMethodScalar(
                    fullPath,
                    @"acq.ms/" + KeyNameGeneral + @"/" + KeyNameGroupIons,
                    iIndex);
            }
        }

        /// <summary>
        /// Checks the SIM times to verify they are unique and in proper order.
        /// </summary>
        private void ValidateSIMTimeSegments()
        {
            // we have to sort by time first
            this.theSimGroupList.Sort();

            // check for duplicate start times
            double previousSIMStartTime = double.MinValue;
            // The duplicate check compares each start time only with the previous one. It needs
            // the sort above, which puts equal times next to each other. double.MinValue as the
            // first "previous" value means the first group never matches.
            foreach (SIMTimeSegment simGroup in this.theSimGroupList)
            {
                if (simGroup.StartTime == previousSIMStartTime)
                {
                    // throw an exception
                    throw new System.ApplicationException(string.Format("Two SIM time segments have identical retention times of {0}!", previousSIMStartTime));
                }
                previousSIMStartTime = simGroup.StartTime;
            }

            // The ion lists are checked only after every start time has passed, so a duplicate
            // time is reported before any ion error.
            foreach (SIMTimeSegment simGroup in this.theSimGroupList)
            {
                ValidateSIMIonList(simGroup.simIons);
            }
        }

        /// <summary>
        /// Adjusts the M/Zs based upon historic data.
        /// </summary>
        /// <param name="simIonList">
        /// The list of ions.
        /// </param>
        private void AdjustMZs(List<SIMIon> simIonList)
        {
            for (int i1 = 0; i1 < simIonList.Count; ++i1)
            {
                double dTruncated = simIonList[i1].dIonMZ;

                double dOld = dTruncated;
                // Any adjustment throws, so the list is only written back when the value already
                // lay on the grid within tolerance. The write-back then replaces it with the exact
                // grid value, which keeps the two-decimal save from drifting.
                switch (ValidateDoubleValue(ref dTruncated, LO_MASS, HI_MASS, STEP_SIZE))
                {
                    case ADJUST_LOW:
                        throw new System.ApplicationException(
                            string.Format(
                                "m/z value {0} is below {1}",
                                dOld,
                                LO_MASS));
                    case ADJUST_HIGH:
                        throw new System.ApplicationException(
                            string.Format(
                                "m/z value {0} is above {1}",
                                dOld,
                                HI_MASS));
                    case ADJUST_STEP:
                        throw new System.ApplicationException(
                            string.Format(
                                "m/z value {0} is not an even multiple of step size {1}",
                                dOld,
                                STEP_SIZE));
                    default:
                        break;
                }

                simIonList[i1].dIonMZ = dTruncated;
            }
        }

        /// <summary>
        /// Validates ion property attributes.
        /// </summary>
        /// <param name="simIonList">
        /// The ions to check.
        /// </param>
        private void ValidateSIMIonList(List<SIMIon> simIonList)
        {
            // sort by m/z first
            simIonList.Sort();
            // The ions are sorted before checking. This reorders the caller's list in place, so
            // the saved ion numbering follows ascending m/z. CheckSIMIons depends on this order to
            // find duplicates by comparing neighbours only.
            this.AdjustMZs(simIonList);
            this.CheckSIMIons(simIonList);
        }

        /// <summary>
        /// Checks the provided data objects.
        /// </summary>
        /// <param name="simIonList">
        /// The objects to check.
        /// </param>
        private void CheckSIMIons(List<SIMIon> simIonList)
        {
            // iterate through list and check
            double previousIonMZ = double.MinValue;

            foreach (SIMIon simIon in simIonList)
            {
                double ionDwell = simIon.Dwell;
                // The dwell range is 0 to 500 inclusive, so a dwell of 0 is accepted.
                if (this.LO_DWELL > ionDwell || ionDwell > this.HI_DWELL)
                {
                    throw new System.ApplicationException(
                        string.Format(
                        "Dwell time not in range {0} to {1}",
                        LO_DWELL,
                        HI_DWELL));
                }
                // Equal m/z values can only be caught here because the sort puts them next to each
                // other. The comparison is exact; it is reliable only because AdjustMZs has
                // already snapped every value to the same grid.
                if (simIon.MZ == previousIonMZ)
                {
                    throw new System.ApplicationException(
                        string.Format(
                        "Duplicate SIM m/z of {0}",
                        previousIonMZ));
                }
                previousIonMZ = simIon.MZ;
            }
        }

        /// <summary>
        /// Determines if a particular type of plot was selected.
        /// </summary>
        /// <param name="testedPlotType">
        /// Plot type of interest.
        /// </param>
        /// <returns>
        /// True if we should be drawing it, false if not.
        /// </returns>
        private bool PlotTypeSelected(PlotType testedPlotType)
        {
            // Plot types are read from "Plot Type 1", "Plot Type 2" and so on until the first
            // missing key. The default -1, or any value above int.MaxValue after the cast, ends
            // the search.
            int i32PlotTypesRead = 1;
            while (true)
            {
                string strSection = string.Format("Plot Type {0}", i32PlotTypesRead);
                int i32ReturnedValue = (int)Method.GetPrivateProfileInt(
                    strPlot, // section string
                    strSection,
                    -1,
                    this.m_strAcqMSFileName);

                if (0 > i32ReturnedValue)
                {
                    return false;
                }

                // Codes that do not match a known plot type map to None and are skipped; the
                // search continues with the next key.
                PlotType currentPlotType = GetPlotType(i32ReturnedValue);
                if (currentPlotType == testedPlotType)
                {
                    return true;
                }

                i32PlotTypesRead++;
            }
        }

        /// <summary>
        /// Translation function.
        /// </summary>
        /// <param name="i32ReturnedValue">
        /// Sed to pull the value from.
        /// </param>
        /// <returns>
        /// The plot type.
        /// </returns>
        private PlotType GetPlotType(int i32ReturnedValue)
        {
            PlotType testedPlotType;
            switch (i32ReturnedValue)
            {
                // BasePeakChromatogram has the value 4, so the PlotType values are not contiguous.
                case (int)EditPlotTypeID.TotalIonChromatogram:
                    testedPlotType = PlotType.TotalIonChromatogram;
                    break;
                case (int)EditPlotTypeID.ExtractedIonChromatogram:
                    testedPlotType = PlotType.ExtractedIonChromatogram;
                    break;
                case (int)EditPlotTypeID.MassSpectrum:
                    testedPlotType = PlotType.MassSpectrum;
                    break;
                case (int)EditPlotTypeID.BasePeakChromatogram:
                    testedPlotType = PlotType.BasePeakChromatogram;
                    break;
                default:
                    testedPlotType = PlotType.None;
                    break;
            }
            return testedPlotType;
        }

        /// <summary>
        /// Checks for total ion chromatogram plot type.
        /// </summary>
        public bool PlotTotalIonChromatogram
        {
            get { return this.PlotTypeSelected(AcqMSFile.PlotType.TotalIonChromatogram); }
        }

        /// <summary>
        /// Checks if base peak plot is selected.
        /// </summary>
        public bool PlotBasePeakChromatogram
        {
            get { return this.PlotTypeSelected(AcqMSFile.PlotType.BasePeakChromatogram); }
        }


        /// <summary>
        /// Checks for mass spectrum plot type.
        /// </summary>
        public bool PlotMassSpectrum
        {
            get { return this.PlotTypeSelected(AcqMSFile.PlotType.MassSpectrum); }
        }

        /// <summary>
        /// Return the list of possible EIC plots.
        /// </summary>
        /// <returns>
        /// The list.
        /// </returns>
        public IEnumerable<RealTimePlot> GetExtractedIonChromatogramPlotOptions()
        {
            return this.m_listOfRealTimePlots;
        }

        /// <summary>
        /// Fills up the list of RealTimePlot options.
        /// </summary>
        private void MSLoadRealTimePlots()
        {
            // Uses the same numbering as PlotTypeSelected, so the low mass, high mass and label
            // keys share the plot's index N.
            this.m_listOfRealTimePlots = new List<RealTimePlot>();
            int i32PlotTypesRead = 1;
            while (true)
            {
                string strSection = string.Format("Plot Type {0}", i32PlotTypesRead);
                int i32ReturnedValue = (int)Method.GetPrivateProfileInt(
                    strPlot,
                    strSection,
                    -1,
                    this.m_strAcqMSFileName);

                if (0 > i32ReturnedValue)
                {
                    break;
                }

                PlotType currentPlotType = this.GetPlotType(i32ReturnedValue);

                switch (currentPlotType)
                {
                    case PlotType.ExtractedIonChromatogram:
                        double dLowMass;
                        // A missing low or high mass reads as 0.
                        MSGetProfileDoubleS(
                            strPlot,
                            string.Format("Low Mass {0}", i32PlotTypesRead),
                            this.m_strAcqMSFileName,
                            out dLowMass,
                            0);

                        double dHighMass;
                        MSGetProfileDoubleS(
                            strPlot,
                            string.Format("High Mass {0}", i32PlotTypesRead),
                            this.m_strAcqMSFileName,
                            out dHighMass,
                            0);

                        // we have an EIC
                        StringBuilder sbReturnedString = new StringBuilder(255);
                        // The size of 25 includes the terminating null, so the label is at most 24
                        // characters.
                        AcqMSFile.GetPrivateProfileString(
                            strPlot,
                            string.Format("Plot Label {0}", i32PlotTypesRead),
                            string.Empty,
                            sbReturnedString,
                            25, // Maximum length for the return string
                            this.m_strAcqMSFileName);
                        this.m_listOfRealTimePlots.Add(new RealTimePlot(dLowMass, dHighMass, sbReturnedString.ToString()));
                        break;

                    default:
                        // we don't care
                        break;
                }

                i32PlotTypesRead++;
            }
        }

        /// <summary>
        /// Self Cleaning break-out common properties passing - we could pass the list
        /// of properties and values for a given group.
        /// </summary>
        private void MSLoadSelfCleaningIonSourceParameters()
        {
            // MSD_H2_FLOW_RATE
            MSGetProfileDoubleS(
                KeyNameSelfCleaningIonSource,
                "H2FlowRate",
                this.m_strAcqMSFileName,
                out this.m_dH2FlowRate,
                0);

            // MSD_TURN_HYDROGEN_OFF_AT_END_OF_RUN
            StringBuilder sbTurnOff = new StringBuilder(256);
            Method.GetPrivateProfileString(
                KeyNameSelfCleaningIonSource,
                "TurnOffHydrogenAtEndOfRun",
                string.Empty,
                sbTurnOff,
                256, // Maximum length for the return string
                this.m_strAcqMSFileName);
            // bool.TryParse accepts "true" or "false" in any case. Anything else, or a missing
            // key, leaves false.
            bool.TryParse(sbTurnOff.ToString(), out this.m_bTurnOffHydrogenAtEndOfRun);

            MSGetProfileDoubleS(
                KeyNameSelfCleaningIonSource,
                "Emission",
                this.m_strAcqMSFileName,
                out this.m_dEmission,
                0);

            // MSD_SOURCE_TEMPERATURE
            MSGetProfileDoubleS(
                KeyNameSelfCleaningIonSource,
                "SourceTemperature",
                this.m_strAcqMSFileName,
                out this.m_dSourceTemperatureCelsius,
                0);

            // MSD_QUAD_TEMPERATURE
            MSGetProfileDoubleS(
                KeyNameSelfCleaningIonSource,
                "QuadrupoleTemperature",
                this.m_strAcqMSFileName,
                out this.m_dQuadrupoleTemperatureCelsius,
                0);

            // MSD_TIME (Duration)
            MSGetProfileDoubleS(
                KeyNameSelfCleaningIonSource,
                "Duration",
                this.m_strAcqMSFileName,
                out this.m_dDurationInMinutes,
                0);

            // MSD_STABILIZATION_TIME
            MSGetProfileDoubleS(
                KeyNameSelfCleaningIonSource,
                "StabilizationDuration",
                this.m_strAcqMSFileName,
                out this.m_dStabilizationDurationInMinutes,
                0);

            // MSD_CLEANING_FILAMENT_NUMBER
            this.m_u32FilamentNumber = Method.GetPrivateProfileInt(
                KeyNameSelfCleaningIonSource,
                "Filament",  // integer Key Name
                0,
                this.m_strAcqMSFileName);

            // MSD_CLEANING_MODE
            this.m_u32CleaningMode = Method.GetPrivateProfileInt(
                KeyNameSelfCleaningIonSource,
                "Mode",  // integer Key Name
                0,
                this.m_strAcqMSFileName);
        }
		
        /// <summary>
        /// Hydrogen gas flow rate.
        /// </summary>
        public double HydrogenGasFlowRate
        {
            get { return this.m_dH2FlowRate; }
        }

        /// <summary>
        /// Whether or not to do that thing.
        /// </summary>
        public bool TurnOffHydrogenAtEndOfRun
        {
            get { return this.m_bTurnOffHydrogenAtEndOfRun; }
        }

        /// <summary>
        /// Emission current measured.
        /// </summary>
        public double Emission
        {
            get { return this.m_dEmission; }
        }

        /// <summary>
        /// Desired source temperature.
        /// </summary>
        public double SourceTemperatureCelsius
        {
            get { return this.m_dSourceTemperatureCelsius; }
        }

        /// <summary>
        /// Desired quadrupole temperature.
        /// </summary>
        public double QuadrupoleTemperatureCelsius
        {
            get { return this.m_dQuadrupoleTemperatureCelsius; }
        }

        /// <summary>
        /// Duration of cleaning mode.
        /// </summary>
        public double DurationInMinutes
        {
            get { return this.m_dDurationInMinutes; }
        }

        /// <summary>
        /// Time to wait after allowing computer to reach proper temperatures.
        /// </summary>
        public double StabilizationDurationInMinutes
        {
            get { return this.m_dStabilizationDurationInMinutes; }
        }

        /// <summary>
        /// Which filament to begin cleaning.
        /// </summary>
        public uint FilamentNumber
        {
            get { return this.m_u32FilamentNumber; }
        }

        /// <summary>
        /// Whether or not the operator wants to cleanse.
        /// </summary>
        public CleaningMode CleaningModeSetting
        {
            get
            {
                // Only the Online and Offline codes are recognized. Any other stored value,
                // including a missing entry, reads as NoCleaning.
                if ((uint)CleaningModeID.Online == this.m_u32CleaningMode)
                {
                    return CleaningMode.Online;
                }

                if ((uint)CleaningModeID.Offline == this.m_u32CleaningMode)
                {
                    return CleaningMode.Offline;
                }

                return CleaningMode.NoCleaning;
            }
        }

        /// <summary>
        /// Cleaning modes.
        /// </summary>
        public enum CleaningMode
        {
            /// <summary>
            /// No cleaning.
            /// </summary>
            NoCleaning,
            /// <summary>
            /// Offline cleaning.
            /// </summary>
            Offline,
            /// <summary>
            /// Online cleaning.
            /// </summary>
            Online
        }

        /// <summary>
        /// Data from a main panel row and the related time events in a Genereal Data Acquisition section.
        /// </summary>
        public class TimedEvent
        {
            /// <summary>
            /// What event type.
            /// </summary>
            private TimedEventType m_timedEventType;
            /// <summary>
            /// When it's supposed to go.
            /// </summary>
            private double m_dTimeInMinutes;
            /// <summary>
            /// Event parameter.
            /// </summary>
            private short m_i16Param1;
            /// <summary>
            /// Event parameter.
            /// </summary>
            private short m_i16Param2;
            /// <summary>
            /// Event parameter.
            /// </summary>
            private double m_dParam3;

            /// <summary>
            /// Initializes a new instance of the TimedEvent class.
            /// </summary>
            public TimedEvent(TimedEventType timedEventType, double dTimeInMinutes, short i16Param1, short i16Param2, double dParam3)
            {
                this.m_timedEventType = timedEventType;
                this.m_dTimeInMinutes = dTimeInMinutes;
                this.m_i16Param1 = i16Param1;
                this.m_i16Param2 = i16Param2;
                this.m_dParam3 = dParam3;
            }

            /// <summary>
            /// Type of event.
            /// </summary>
            public TimedEventType EventType
            {
                get { return this.m_timedEventType; }
            }

            /// <summary>
            /// Start time of event.
            /// </summary>
            public double TimeInMinutes
            {
                get { return this.m_dTimeInMinutes; }
            }

            /// <summary>
            /// Unique parameter for the Event.
            /// </summary>
            public short Param1
            {
                get { return this.m_i16Param1; }
            }

            /// <summary>
            /// Unique parameter for the Event.
            /// </summary>
            public short Param2
            {
                get { return this.m_i16Param2; }
            }

            /// <summary>
            /// Unique parameter for the Event.
            /// </summary>
            public double Param3
            {
                get { return this.m_dParam3; }
            }
        }

        /// <summary>
        /// Data from a General Scan Time Segment chunk
        /// </summary>
        public class ScanTimeSegment
        {
            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="dStartTime">
            /// Start time of the Scan Time Segment
            /// </param>
            /// <param name="dLowMZ">
            /// Low m/z value for scan.
            /// </param>
            /// <param name="dHighMZ">
            /// High m/z value for scan.
            /// </param>
            /// <param name="u32Threshold">
            /// Threshold for scan.
            /// </param>
            /// <param name="u32Sampling">
            /// Sampling for scan.
            /// </param>
            /// <param name="dLowPlot1">
            /// Lowest m/z value of plot.
            /// </param>
            /// <param name="dHighPlot1">
            /// Highest m/z value of plot.
            /// </param>
            /// <param name="dLowPlot2">
            /// Lowest m/z value of plot.
            /// </param>
            /// <param name="dHighPlot2">
            /// Highest m/z value of plot.
            /// </param>
            public ScanTimeSegment(double dStartTime,
                                    double dLowMZ,
                                    double dHighMZ,
                                    uint u32Threshold,
                                    uint u32Sampling,
                                    double dLowPlot1,
                                    double dHighPlot1,
                                    double dLowPlot2,
                                    double dHighPlot2)
            {
                this.StartTime = dStartTime;
                this.LowMZ = dLowMZ;
                this.HighMZ = dHighMZ;
                this.Threshold = u32Threshold;
                this.Sampling = u32Sampling;
                this.LowPlot1 = dLowPlot1;
                this.HighPlot1 = dHighPlot1;
                this.LowPlot2 = dLowPlot2;
                this.HighPlot2 = dHighPlot2;
            }

            /// <summary>
            /// Property to hold and retrieve dStartTime.
            /// </summary>
            public double StartTime
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve dLowMZ.
            /// </summary>
            public double LowMZ
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve dHighMZ.
            /// </summary>
            public double HighMZ
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve u32Threshold.
            /// </summary>
            public uint Threshold
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve u32Sampling.
            /// </summary>
            public uint Sampling
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve dLowPlot1.
            /// </summary>
            public double LowPlot1
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve dLowPlot2.
            /// </summary>
            public double LowPlot2
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve dHighPlot1.
            /// </summary>
            public double HighPlot1
            {
                get; private set;
            }

            /// <summary>
            /// Property to hold and retrieve dHighPlot2.
            /// </summary>
            public double HighPlot2
            {
                get; private set;
            }
        }

        /// <summary>
        /// Data from a main table row and all the ions related to this main panel row.
        /// </summary>
        public class SIMTimeSegment : IComparable<SIMTimeSegment>
        {
            /// <summary>
            /// Maximum number of ions.
            /// </summary>
            private const int MAX_SIM_IONS = 60;

            /// <summary>
            /// The loader and Save set these fields directly. Several of them (name, start time,
            /// ions) are written back to the file by Save.
            /// </summary>
            internal ushort uGroup;
            internal double dStartTime;
            internal short iGroupDwell;
            internal bool bWide;
            internal short nIons;
            internal List<SIMIon> simIons;
            internal string name = string.Empty;

            /// <summary>
            /// Parameter that can be set by the operator that modifies the EMV by the amount specified from defaults.
            /// </summary>
            private double m_dSIMTimeSegmentEMVParameter;
            private bool m_bUseTimeSegmentEMVParameter;

            /// <summary>
            /// Name of the group.
            /// </summary>
            public string Name
            {
                get { return this.name; }
            }
            
            /// <summary>
            /// Group that the ions belong to.
            /// </summary>
            public ushort Group
            {
                get { return this.uGroup; }
            }

            /// <summary>
            /// RT that this group is in effect.
            /// </summary>
            public double StartTime
            {
                get { return this.dStartTime; }
            }

            /// <summary>
            /// Dwell time for the group.
            /// </summary>
            public short GroupDwell
            {
                get { return this.iGroupDwell; }
            }

            /// <summary>
            /// get/set defined mass gain for this group
            /// </summary>
            public double MassGain { get; private set; }

            /// <summary>
            /// get/set defined mass offset for this group
            /// </summary>
            public double MassOffset { get; private set; }

            /// <summary>
            /// wide or unit
            /// </summary>
            public bool Wide
            {
                get { return this.bWide; }
            }

            /// <summary>
            /// Number of ions in this group.
            /// </summary>
            public short NumberOfIons
            {
                get { return this.nIons; }
            }

            /// <summary>
            /// Number of plot indexes - specified as MSDChemAPI_Labels
            /// </summary>
            public short NumberOfSingleIonChromatograms { get; private set;}

            /// <summary>
            /// Returns the list.
            /// </summary>
            /// <returns>
            /// The list.
            /// </returns>
            public IEnumerable<SIMIon> GetIons()
            {
                return this.simIons;
            }

            /// <summary>
            /// Overwrites any currently existing SIM Ions with the new ones provided.
            /// </summary>
            /// <param name="listOfSIMIons">
            /// </param>
            public void SetIons(IEnumerable<SIMIon> listOfSIMIons)
            {
                // The count is kept in a short, so nIons always matches the number of ions just
                // added.
                short iValue = 0;
                this.simIons = new List<AcqMSFile.SIMIon>();

                foreach (AcqMSFile.SIMIon simIon in listOfSIMIons)
                {
                    this.simIons.Add(simIon);
                    iValue++;
                }

                this.nIons = iValue;
            }

            /// <summary>
            /// By default, this is zero.
            /// MSD_SIM_EMV_GAIN_xx
            /// </summary>
            public double EMVParameter
            {
                get
                {
                    // The parameter is kept within -3000 to 3000 on both set and get. For example,
                    // 4500 is stored and read as 3000, and -5000 as -3000.
                    return Math.Max(Math.Min(this.m_dSIMTimeSegmentEMVParameter, 3000), -3000);
                }
                internal set
                {
                    double valueToSet = Math.Min(value, 3000);
                    valueToSet = Math.Max(valueToSet, -3000);
                    this.m_dSIMTimeSegmentEMVParameter = valueToSet;
                }
            }

            /// <summary>
            /// By default, this is false.
            /// MSD_SIM_CUSTOM_EMV_FLAG_xx
            /// </summary>
            public bool UseTimeSegmentEMVParameter 
            {
                get
                {
                    return this.m_bUseTimeSegmentEMVParameter;
                }
                internal set
                {
                    this.m_bUseTimeSegmentEMVParameter = value;
                }
            }

            /// <summary>
            /// Initializes a new instance of the SIMTimeSegment class.
            /// </summary>
            public SIMTimeSegment()
            {
            }

            /// <summary>
            /// Initializes a new instance of the SIMTimeSegment class.
            /// </summary>
            /// <param name="strName"></param>
            /// <param name="dStartTime"></param>
            public SIMTimeSegment(string strName, double dStartTime)
            {
                this.name = strName;
                this.dStartTime = dStartTime;
            }

            /// <summary>
            /// Value to represent not displaying an EIC.
            /// </summary>
            public static short NoEICPlot
            {
                // This shares the -32768 sentinel used for missing integer entries, so a missing
                // Plot Index key and "no plot" are the same value.
                get { return NegativeShortOverflowValue; }
            }

            /// <summary>
            /// OO helper.
            /// </summary>
            /// <param name="other">
            /// What to compare.
            /// </param>
            /// <returns>
            /// The comparison result.
            /// </returns>
            public int CompareTo(SIMTimeSegment other)
            {
                // Equal start times compare as 0. List.Sort is not stable, so the relative order
                // of such groups after sorting is not fixed; ValidateSIMTimeSegments rejects them
                // anyway.
                if (this.StartTime > other.StartTime)
                {
                    return 1;
                }

                if (this.StartTime < other.StartTime)
                {
                    return -1;
                }
                                
                return 0;
            }
        }

        /// <summary>
        /// List of things to check in order.
        /// </summary>
        internal class SIMTimeSegmentList : List<SIMTimeSegment>
        {
            /// <summary>
            /// Returns a description of the list.
            /// </summary>
            /// <returns>
            /// The string to use.
            /// </returns>
            public override string ToString()
            {
                return "SIM Group List";
            }

            /// <summary>
            /// Adds a new entry to the list.
            /// </summary>
            /// <param name="newEntry">
            /// The item to add to the Group list.
            /// </param>
            [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
            public new void Add(SIMTimeSegment newEntry)
            {
                base.Add(newEntry);
            }
        }
        
        /// <summary>
        /// Detail for the individual ions (SIM Ions) and their properties.
        /// </summary>
        public class SIMIon : IComparable<SIMIon>
        {
            internal double dIonMZ;
            internal short i16IonDwell;
            internal string strIonLabel;
            internal bool bPlotThisIon;

            /// <summary>
            /// Mol Weight for this ion.
            /// </summary>
            public double MZ
            {
                get { return this.dIonMZ; }
            }

            /// <summary>
            /// Dwell Time for this ion.
            /// </summary>
            public short Dwell
            {
                get { return this.i16IonDwell; }
            }

            /// <summary>
            /// Label for this ion.
            /// </summary>
            public string Label
            {
                get { return this.strIonLabel; }
            }

            /// <summary>
            /// Should this ion be plotted.
            /// </summary>
            public bool PlotThisIon
            {
                get { return this.bPlotThisIon; }
            }

            /// <summary>
            /// Initializes a new instance of the SIMIon class.
            /// </summary>
            /// <param name="dIonMZ">
            /// The m/z.
            /// </param>
            /// <param name="i16IonDwell">
            /// The dwell.
            /// </param>
            /// <param name="strIonLabel">
            /// The label.
            /// </param>
            /// <param name="bPlotThisIon">
            /// Should we plot it.
            /// </param>
            public SIMIon(double dIonMZ, short i16IonDwell, string strIonLabel, bool bPlotThisIon)
            {
                this.dIonMZ = dIonMZ;
                this.i16IonDwell = i16IonDwell;
                this.strIonLabel = strIonLabel;
                this.bPlotThisIon = bPlotThisIon;
            }

            /// <summary>
            /// Check a given object against this one on the MZ property.
            /// </summary>
            /// <param name="other">
            /// The object to check.
            /// </param>
            /// <returns>
            /// The result of the comparison.
            /// </returns>
            public int CompareTo(SIMIon other)
            {
                // Equal m/z values compare as 0, which lets CheckSIMIons detect them as neighbours
                // after sorting.
                if (this.MZ > other.MZ)
                {
                    return 1;
                }

                if (this.MZ < other.MZ)
                {
                    return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Data from a RealTimePlot chunk
        /// </summary>
        public class RealTimePlot
        {
            /// <summary>
            /// Mass to pay attention to.
            /// </summary>
            private double m_dLowMass;

            /// <summary>
            /// Mass to pay attention to.
            /// </summary>
            private double m_dHighMass;

            /// <summary>
            /// How to ID it.
            /// </summary>
            private string m_strLabel;

            /// <summary>
            /// Initializes a new instance of the RealTimePlot class.
            /// </summary>
            public RealTimePlot(double dLowMass, double dHighMass, string strLabel)
            {
                this.m_dLowMass = dLowMass;
                this.m_dHighMass = dHighMass;
                this.m_strLabel = strLabel;
            }

            /// <summary>
            /// Low of plotted range.
            /// </summary>
            public double LowMass
            {
                get { return this.m_dLowMass; }
            }

            /// <summary>
            /// High of plotted range.
            /// </summary>
            public double HighMass
            {
                get { return this.m_dHighMass; }
            }

            /// <summary>
            /// How to ID the object.
            /// </summary>
            public string Label
            {
                get { return this.m_strLabel; }
            }
        }
    }
}
