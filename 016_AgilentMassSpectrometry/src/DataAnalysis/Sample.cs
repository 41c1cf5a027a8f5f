/*
 * Holds the settings a data file writer needs, as plain COM-visible data objects: a sample's
 * descriptive fields, custom sample attributes, per-scan and per-time-segment X-specific values,
 * calibration coefficients, time segments and actual values. Property setters reject some bad
 * values at once by throwing. The internal Validate or validate methods re-check the fields a
 * writer needs before use, so an object left at its defaults can fail validation even though no
 * setter threw. Time segment data is not held in the Timesegment wrappers themselves but in
 * IBdaTimeSegment objects, which MSTimeSegments gathers into an IBdaTimeSegmentCollection. The
 * checks take their error text by key from BaseUtilities.GetResourceString, except the coefficient
 * array setter, which throws with no text.
 */
using System;
using System.Runtime.InteropServices;
using System.Globalization;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Carries one sample's descriptive data. AutoDual makes COM generate a class interface that
    /// supports both early and late binding, and ProgId lets COM clients create the class by name;
    /// every class in this file carries the same set of COM attributes.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ComVisible( true )]
    [Guid( "C27BB4B9-75B3-43c6-953F-AF9C3E8014A6" ),
    ProgId("BaseDataWriter.Sample")]
    public class Sample
    {
        #region variable declaration. All variable are named after the data member names.

        /// <summary>
        /// Left at default(DateTime), which is DateTime.MinValue, until AcqTime is set or
        /// SetValidDefaultSampleInfo stores the current local time.
        /// </summary>
        DateTime m_AcqTime;

        // Parameter.
        double m_InjectionVolume = Convert.ToDouble(0, CultureInfo.InvariantCulture);

        double m_DilutionFactor = Convert.ToDouble(0, CultureInfo.InvariantCulture);

        double m_WeightToVolume = Convert.ToDouble(0, CultureInfo.InvariantCulture);

        /// <summary>
        /// Starts empty even though the SampleId setter refuses empty strings, because field
        /// initializers don't go through the setter.
        /// </summary>
        string m_SampleId = String.Empty;

        string m_SampleName = String.Empty;

        string m_SamplePosition = String.Empty;

        string m_SampleType = String.Empty;

        /// <summary>
        /// Starts empty, so Validate throws for a new Sample until DataFileNamePath is assigned or
        /// SetValidDefaultSampleInfo puts a single space here.
        /// </summary>
        string m_DataFileNamePath = String.Empty;

        /// <summary>
        /// Starts empty for the same reason as the data file path, and Validate fails on it in the
        /// same way.
        /// </summary>
        string m_AcqMethodNamePath = String.Empty;

        string m_DaMethodNamePath = String.Empty;

        string m_CalibLevelName = String.Empty;

        string m_Comments = String.Empty;

        string m_UserName = String.Empty;

        /// <summary>
        /// Defaults to true, the same value SetValidDefaultSampleInfo restores.
        /// </summary>
        bool m_SampleCompletedStatus = true;

        string m_BarCode = String.Empty;

        double m_EquilibrationTime = Convert.ToDouble(0, CultureInfo.InvariantCulture);
        string m_BalanceType = String.Empty;

        string m_RackCode = String.Empty;
        string m_RackPosition = String.Empty;
        string m_PlateCode = String.Empty;
        string m_PlatePosition = String.Empty;

        bool m_LockedMode;

        /// <summary>
        /// Null until the first non-null array is assigned. The setter ignores null, so once set
        /// the array can be replaced but not cleared.
        /// </summary>
        SampleCustomAttribute[] m_CustomAttributes;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        /// <summary>
        /// COM needs a public parameterless constructor to create the object through its ProgId;
        /// each field starts from its initializer.
        /// </summary>
        public Sample()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.

        public string RackCode
        {
            get
            {
                return m_RackCode;
            }
            set
            {
                m_RackCode = value;
            }
        }

        public string RackPosition
        {
            get
            {
                return m_RackPosition;
            }
            set
            {
                m_RackPosition = value;
            }
        }

        public string PlateCode
        {
            get
            {
                return m_PlateCode;
            }
            set
            {
                m_PlateCode = value;
            }
        }

        public string PlatePosition
        {
            get
            {
                return m_PlatePosition;
            }
            set
            {
                m_PlatePosition = value;
            }
        }

        public double InjectionVolume
        {
            get
            {
                return m_InjectionVolume;
            }
            set
            {
                m_InjectionVolume = value;
            }
        }

        public double DilutionFactor
        {
            get
            {
                return m_DilutionFactor;
            }
            set
            {
                m_DilutionFactor = value;
            }
        }

        public double WeightToVolume
        {
            get
            {
                return m_WeightToVolume;
            }
            set
            {
                m_WeightToVolume = value;
            }
        }

        public string SampleId
        {
            get
            {
                return m_SampleId;
            }
            set
            {
                // Rejects both null and the empty string with ArgumentNullException. A blank id
                // therefore has to be at least one character long, like the single space that
                // SetValidDefaultSampleInfo uses.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidSampleID", true));

                m_SampleId = value;
            }
        }

        public string SampleName
        {
            get
            {
                return m_SampleName;
            }
            set
            {
                m_SampleName = value;
            }
        }

        public string SamplePosition
        {
            get
            {
                return m_SamplePosition;
            }
            set
            {
                m_SamplePosition = value;
            }
        }

        public string SampleType
        {
            get
            {
                return m_SampleType;
            }
            set
            {
                m_SampleType = value;
            }
        }

        public string DataFileNamePath
        {
            get
            {
                return m_DataFileNamePath;
            }
            set
            {
                // Applies the same null-or-empty rule that Validate uses later, so after a
                // successful set Validate's check on this field passes.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidDataFileName", true));

                m_DataFileNamePath = value;
            }
        }

        public string AcqMethodNamePath
        {
            get
            {
                return m_AcqMethodNamePath;
            }
            set
            {
                // Mirrors the data file path rule: null or empty throws here and would also throw
                // in Validate.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidAcqMethodName", true));

                m_AcqMethodNamePath = value;
            }
        }

        public string DaMethodNamePath
        {
            get
            {
                return m_DaMethodNamePath;
            }
            set
            {
                // Unlike the two paths above, this path accepts null or empty without a check, and
                // Validate doesn't look at it.
                m_DaMethodNamePath = value;
            }
        }

        public string CalibLevelName
        {
            get
            {
                return m_CalibLevelName;
            }
            set
            {
                m_CalibLevelName = value;
            }
        }

        public string Comments
        {
            get
            {
                return m_Comments;
            }
            set
            {
                m_Comments = value;
            }
        }

        public string UserName
        {
            get
            {
                return m_UserName;
            }
            set
            {
                m_UserName = value;
            }
        }

        public System.DateTime AcqTime
        {
            get
            {
                return m_AcqTime;
            }
            set
            {
                m_AcqTime = value;
            }
        }

        public bool LockedMode
        {
            get
            {
                return m_LockedMode;
            }
            set
            {
                m_LockedMode = value;
            }
        }

        public bool SampleCompletedStatus
        {
            get
            {
                return m_SampleCompletedStatus;
            }
            set
            {
                m_SampleCompletedStatus = value;
            }
        }

        public string BarCode
        {
            get
            {
                return m_BarCode;
            }
            set
            {
                m_BarCode = value;
            }
        }

        public double EquilibrationTime
        {
            get
            {
                return m_EquilibrationTime;
            }
            set
            {
                m_EquilibrationTime = value;
            }
        }

        public string BalanceType
        {
            get
            {
                return m_BalanceType;
            }
            set
            {
                m_BalanceType = value;
            }
        }

        public SampleCustomAttribute[] CustomAttributes
        {
            get
            {
                // Returns the stored array itself, so changing its elements changes this sample's
                // attributes without going through the setter.
                return m_CustomAttributes;
            }
            set
            {
                // Just replace the array if the incoming array is not null.
                // This way the caller can now have just one item in the array instead of all that was there earlier.
                if (value != null)
                {
                    m_CustomAttributes = value;
                }
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.

        /// <summary>
        /// Resets each property except CustomAttributes through its setter, so each setter check
        /// also applies to these defaults; CustomAttributes keeps whatever array it had. A Sample
        /// fresh from the constructor fails Validate, but one that has been through this method
        /// passes, because the two required paths hold a single space.
        /// </summary>
        public void SetValidDefaultSampleInfo()
        {
            // The injection volume default here is -1, while the field initializer uses 0. The
            // setter has no range check, so the negative value is stored as it is.
            InjectionVolume = Convert.ToDouble(-1, CultureInfo.InvariantCulture);
            DilutionFactor = Convert.ToDouble(1, CultureInfo.InvariantCulture);
            WeightToVolume = Convert.ToDouble(0, CultureInfo.InvariantCulture);
            // A single space passes the setter because IsNullOrEmpty(" ") is false. The same holds
            // for the two path properties below, so a later Validate succeeds on them.
            SampleId = STR_SPACES;
            SampleName = String.Empty;
            SamplePosition = String.Empty;
            SampleType = STR_DEFAULT_SAMPLETYPE;
            DataFileNamePath = STR_SPACES;
            AcqMethodNamePath = STR_SPACES;
            DaMethodNamePath = String.Empty;
            CalibLevelName = String.Empty;
            Comments = String.Empty;
            UserName = String.Empty;
            BarCode = String.Empty;
            EquilibrationTime = Convert.ToDouble(0, CultureInfo.InvariantCulture);
            BalanceType = STR_DEFAULT_BALTYPE;
            LockedMode = false;
            SampleCompletedStatus = true;
            // Convert.ToDateTime given a DateTime returns that same value, so this stores the
            // current local time; the culture argument has no effect on it.
            AcqTime = Convert.ToDateTime(DateTime.Now, CultureInfo.InvariantCulture);
            RackPosition = String.Empty;
            RackCode = String.Empty;
            PlatePosition = String.Empty;
            PlateCode = String.Empty;
        }

        /// <summary>
        /// Checks only the data file path and the acquisition method path. SampleId is not
        /// re-checked here, so a Sample whose SampleId was never set passes with an empty id.
        /// </summary>
        internal void Validate()
        {
            if (String.IsNullOrEmpty(m_DataFileNamePath))
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidDataFileName", true));

            if (String.IsNullOrEmpty(m_AcqMethodNamePath))
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidAcqMethodName", true));
        }
        #endregion // Internal methods and properties used by the DataFileWriter.

        #region Private methods and properties
        /// <summary>
        /// These are instance fields with initializers, so they are set before the constructor body
        /// runs and hold their text whenever SetValidDefaultSampleInfo is called, even though they
        /// are declared last. Convert.ToString on a string returns the same text.
        /// </summary>
        string STR_SPACES = Convert.ToString(" ", CultureInfo.InvariantCulture);
        string STR_DEFAULT_BALTYPE = Convert.ToString("No Override", CultureInfo.InvariantCulture);
        string STR_DEFAULT_SAMPLETYPE = Convert.ToString("Sample", CultureInfo.InvariantCulture);
        #endregion // Private methods and properties.
    }

    [ClassInterface( ClassInterfaceType.AutoDual ),
    ProgId("BaseDataWriter.SampleCustomAttribute")]
    [ComVisible( true )]
    [Guid( "62926462-028F-404b-B329-04CD6209E389" )]
    public class SampleCustomAttribute
    {
        #region variable declaration. All variable are named after the data member names.
        /// <summary>
        /// Starts empty although the setter refuses empty names, so a new attribute keeps an empty
        /// name until AttributeName is assigned.
        /// </summary>
        string m_AttribName = String.Empty;

        /// <summary>
        /// Null until a non-null value is set. The setter then ignores null, so the value can
        /// change but can't go back to null.
        /// </summary>
        string m_AttribValue;

        /// <summary>
        /// The default prefix, kept whenever the setter receives null or empty.
        /// </summary>
        string m_SystemNamePrefix = Convert.ToString("UserDefined", CultureInfo.InvariantCulture);
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public SampleCustomAttribute()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public string AttributeName
        {
            get
            {
                return m_AttribName;
            }
            set
            {
                // Null and empty both throw ArgumentNullException, but a whitespace-only name such
                // as " " passes.
                if (String.IsNullOrEmpty(value))
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidCustomColName", true));

                m_AttribName = value;
            }
        }

        public string AttributeValue
        {
            get
            {
                return m_AttribValue;
            }
            set
            {
                // Null custom column values can be specified but not used.
                if (value != null)
                {
                    m_AttribValue = value;
                }
            }
        }

        public string SystemNamePrefix
        {
            get
            {
                return m_SystemNamePrefix;
            }
            set
            {
                // Null or empty input is ignored rather than rejected, leaving the current prefix;
                // for example, setting "" after "Lab" keeps "Lab".
                if (!String.IsNullOrEmpty(value))
                {
                    m_SystemNamePrefix = value;
                }
            }
        }
        #endregion // User accessible methods and properties.
    }

    /// <summary>
    /// Holds one scan's X value, ion detector mode and accumulation time. Each setter rejects its
    /// own bad input, and validate re-checks the two numeric limits before a writer uses the
    /// object.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ComVisible( true )]
    [Guid( "77E31687-E2EF-49d1-94E1-FF07E46B6371" ),
    ProgId("BaseDataWriter.MSScan_XSpecific")]
    public class MSScan_XSpecific
    {
        #region variable declaration. All variable are named after the data member names.
        double m_XValue;
        /// <summary>
        /// Starts at default(IonDetectorMode). The setter refuses NotSpecified, but validate
        /// doesn't look at this field, so a never-set object keeps that default.
        /// </summary>
        IonDetectorMode m_IonDetectorMode;
        float m_AccumulationTime;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public MSScan_XSpecific()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public double XValue
        {
            get
            {
                return m_XValue;
            }
            set
            {
                // Zero is allowed and only negative values throw: -0.5 fails and 0 passes. NaN
                // also passes, because NaN < 0 is false.
                if (value < 0)
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));

                m_XValue = value;
            }
        }

        public IonDetectorMode IonDetectorMode
        {
            get
            {
                return m_IonDetectorMode;
            }
            set
            {
                if (value == IonDetectorMode.NotSpecified)
                    throw new ArgumentException(BaseUtilities.GetResourceString("UnspecifiedIonDetectorMode", true));

                m_IonDetectorMode = value;
            }
        }

        public float AccumulationTime
        {
            get
            {
                return m_AccumulationTime;
            }
            set
            {
                // Same rule as XValue, applied to a float: negative values throw, while zero and
                // NaN are stored.
                if (value < 0)
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));

                m_AccumulationTime = value;
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.

        /// <summary>
        /// Repeats the setter checks on the stored fields. Fields left at their default of 0 pass
        /// both checks, so an object whose setters were never called still validates.
        /// </summary>
        internal void validate()
        {
            if (m_XValue < 0)
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));

            if (m_AccumulationTime < 0)
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
        }
        #endregion // Internal methods and properties used by the DataFileWriter.
    }

    /// <summary>
    /// Holds one named X value with its accumulation time; instances are held in the Masses array
    /// of MSTS_XSpecific.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ProgId("BaseDataWriter.MSTS_XSpecific_Masses")]
    [ComVisible( true )]
    [Guid( "083791D3-3EEA-43bc-A42A-D4C9D53877B5" )]
    public class MSTS_XSpecific_Masses
    {
        #region variable declaration. All variable are named after the data member names.
        double m_XValue;

        /// <summary>
        /// Stored as a double here, whereas MSScan_XSpecific stores its accumulation time as a
        /// float.
        /// </summary>
        double m_AccumulationTime;

        string m_Name = String.Empty;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public MSTS_XSpecific_Masses()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public double XValue
        {
            get
            {
                return m_XValue;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));

                m_XValue = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Only null is rejected, so an empty name is accepted, unlike SampleId or
                // AttributeName.
                if (value == null)
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("MSTSXSpecific_InvalidName", true));

                m_Name = value;
            }
        }

        public double AccumulationTime
        {
            get
            {
                return m_AccumulationTime;
            }
            set
            {
                if (value < 0)
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));

                m_AccumulationTime = value;
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.
        /// <summary>
        /// Checks the two numeric limits only. Name needs no check because it starts empty and the
        /// setter keeps it non-null.
        /// </summary>
        internal void validate()
        {
            if (m_XValue < 0)
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidXValue", true));

            if (m_AccumulationTime < 0)
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidAccumulationTime", true));
        }
        #endregion // Internal methods and properties used by the DataFileWriter.
    }

    /// <summary>
    /// Groups the per-mass X-specific entries under one time segment id, with optional X expansion
    /// limits.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ComVisible( true )]
    [Guid( "CFD3A0F9-BAAB-48d5-8410-30515BFC057D" ),
    ProgId("BaseDataWriter.MSTS_XSpecific")]
    public class MSTS_XSpecific
    {
        #region variable declaration. All variable are named after the data member names.
        /// <summary>
        /// Starts at 0, which both the setter and validate treat as invalid, so TimeSegmentID must
        /// be set to 1 or more before validate can pass.
        /// </summary>
        int m_TimeSegmentID;

        bool m_ExpandXValues;

        /// <summary>
        /// No check ties the low and high limits to each other or to ExpandXValues; for example,
        /// Low 500 and High 100 are both stored as given.
        /// </summary>
        double m_LowXExpandLimit;

        double m_HighXExpandLimit;

        /// <summary>
        /// Null until set. The setter refuses null and zero-length arrays, but the entries inside
        /// the array are not checked, either there or in validate.
        /// </summary>
        MSTS_XSpecific_Masses[] m_Masses;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public MSTS_XSpecific()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public int TimeSegmentID
        {
            get
            {
                return m_TimeSegmentID;
            }
            set
            {
                if (value <= 0)
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));

                m_TimeSegmentID = value;
            }
        }

        public bool ExpandXValues
        {
            get
            {
                return m_ExpandXValues;
            }
            set
            {
                m_ExpandXValues = value;
            }
        }

        public double LowXExpandLimit
        {
            get
            {
                return m_LowXExpandLimit;
            }
            set
            {
                m_LowXExpandLimit = value;
            }
        }

        public double HighXExpandLimit
        {
            get
            {
                return m_HighXExpandLimit;
            }
            set
            {
                m_HighXExpandLimit = value;
            }
        }

        public MSTS_XSpecific_Masses[] Masses
        {
            get
            {
                return m_Masses;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("Err_MSTSXSpecificMass", true));

                if (value.Length <= 0)
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectMassArraySize", true));

                m_Masses = value;
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties.
        /// <summary>
        /// Catches the two defaults the setters can't see: TimeSegmentID still at 0 and Masses
        /// never assigned. The null check has to come before Length is read, or a null array would
        /// throw NullReferenceException instead of the resource message.
        /// </summary>
        internal void validate()
        {
            if (m_TimeSegmentID <= 0)
                throw new ArgumentException(BaseUtilities.GetResourceString("InvalidTimeSegmentID", true));

            if (m_Masses == null)
                throw new ArgumentNullException(BaseUtilities.GetResourceString("Err_MSTSXSpecificMass", true));

            if (m_Masses.Length <= 0)
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectMassArraySize", true));
        }
        #endregion // Internal methods and properties.
    }

    /// <summary>
    /// Holds one array of calibration coefficients. Its length isn't checked, so an empty array is
    /// accepted both by the setter and by Validate.
    /// </summary>
    [Guid("D4DA8C62-6ACA-434a-8840-ED7C6DA2B388")]
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ComVisible( true )]
    [ProgId("BaseDataWriter.RunTimeCalibCoeff")]
    public class RunTimeCalibCoeff
    {
        #region variable declaration. All variable are named after the data member names.
        double[] m_CalibCoeff;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public RunTimeCalibCoeff()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public double[] CalibCoeff
        {
            get
            {
                return m_CalibCoeff;
            }
            set
            {
                // Throws with no message or parameter name, whereas Validate supplies resource
                // text for the same condition.
                if (value == null)
                    throw new ArgumentNullException();

                // The array reference is kept as it is, so later changes the caller makes to that
                // array show up in CalibCoeff.
                m_CalibCoeff = value;
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.
        /// <summary>
        /// A new object fails here because the array starts null; once the setter has accepted an
        /// array, it can't become null again.
        /// </summary>
        internal void Validate()
        {
            if (m_CalibCoeff == null)
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidCalibrationDataArray", true));
        }
        #endregion // Internal methods and properties used by the DataFileWriter.
    }

    /// <summary>
    /// Holds default calibration values, with the weighting choices stored as TofCalWtEnum but
    /// exposed to callers as int.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ProgId("BaseDataWriter.DefaultCalibCoeff")]
    [ComVisible( true )]
    [Guid( "3D2F2D0A-1E1E-4fcf-8DC7-35BCF7B2AD80" )]
    public class DefaultCalibCoeff
    {
        #region variable declaration. All variable are named after the data member names.
        double m_A;

        double m_To;

        double m_MinFlightTime;

        double m_MaxFlightTime;

        double[] m_PolynomialCoeff;

        long m_ValueUseFlag;

        /// <summary>
        /// The highest int that either weighting setter accepts, computed once per instance in the
        /// constructor.
        /// </summary>
        int m_maxWeightingAsInt;
        TofCalWtEnum m_tradWeighting = TofCalWtEnum.Wt1;
        TofCalWtEnum m_polyWeighting = TofCalWtEnum.Wt6;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public DefaultCalibCoeff()
        {
            // Counts the enum's members and subtracts one; if the enum had five members, the
            // setters would take 0 through 4. The limit comes from the member count, not from the
            // members' numeric values.
            m_maxWeightingAsInt = Enum.GetValues(typeof(TofCalWtEnum)).Length - 1;
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public double A
        {
            get
            {
                return m_A;
            }
            set
            {
                m_A = value;
            }
        }

        public double To
        {
            get
            {
                return m_To;
            }
            set
            {
                m_To = value;
            }
        }

        public double MinFlightTime
        {
            get
            {
                return m_MinFlightTime;
            }
            set
            {
                m_MinFlightTime = value;
            }
        }

        public double MaxFlightTime
        {
            get
            {
                return m_MaxFlightTime;
            }
            set
            {
                m_MaxFlightTime = value;
            }
        }

        /// <summary>
        /// Stored as given, including null; Validate doesn't check it.
        /// </summary>
        public double[] PolynomialCoeff
        {
            get
            {
                return m_PolynomialCoeff;
            }
            set
            {
                m_PolynomialCoeff = value;
            }
        }

        public long ValueUseFlag
        {
            get
            {
                return m_ValueUseFlag;
            }
            set
            {
                m_ValueUseFlag = value;
            }
        }

        public int TraditionalWeighting
        {
            get 
            {
                return (int)m_tradWeighting;
            }
            set 
            {
                // Out-of-range values are dropped silently and the previous weighting stays. With
                // a limit of 4, setting 5 or -1 on a new object keeps Wt1.
                if (value >= 0 && value <= m_maxWeightingAsInt)
                {
                    m_tradWeighting = (TofCalWtEnum)value;
                }
            }
        }

        public int PolynomialWeighting
        {
            get
            {
                return (int)m_polyWeighting;
            }
            set
            {
                // Uses the same silent range rule as TraditionalWeighting; a new object reports
                // the int value of Wt6 until an in-range value is set.
                if (value >= 0 && value <= m_maxWeightingAsInt)
                {
                    m_polyWeighting = (TofCalWtEnum)value;
                }
            }
        }

        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.
        internal void Validate()
        {
             // Only the order of the flight times is checked, so equal values pass, including the
             // defaults of 0 and 0. For example, Min 10 with Max 5 throws.
             if (m_MinFlightTime > m_MaxFlightTime)
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidFlightTime", true));
         }
        #endregion // Internal methods and properties used by the DataFileWriter.
    }

    /// <summary>
    /// Wraps one IBdaTimeSegment and forwards each property to it, so this wrapper keeps no state
    /// of its own besides that reference.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ComVisible( true )]
    [Guid( "9F9FF27A-2DBF-4463-A22C-8FC421322348" ),
    ProgId("BaseDataWriter.Timesegment")]
    public class Timesegment
    {
        #region variable declaration. All variable are named after the data member names.
        IBdaTimeSegment m_timeseg;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        /// <summary>
        /// Creates its own segment and starts its id at 1. The id setter here has no range check,
        /// unlike MSTS_XSpecific.TimeSegmentID.
        /// </summary>
        public Timesegment()
        {
            m_timeseg = new BdaTimeSegment();
            m_timeseg.ID = 1;
        }

        internal Timesegment(IBdaTimeSegment bdaTimeSegment)
        {
            // Stores the object returned by Clone rather than the segment passed in;
            // MSTimeSegments.TimeSegments builds each wrapper it returns this way. A null argument
            // throws NullReferenceException here.
            m_timeseg = bdaTimeSegment.Clone();
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public int TimeSegmentID
        {
            get
            {
                return m_timeseg.ID;
            }
            set
            {
                m_timeseg.ID = value;
            }
        }

        public double Starttime
        {
            get
            {
                return m_timeseg.StartTime;
            }
            set
            {
                m_timeseg.StartTime = value;
            }
        }

        public double Endtime
        {
            get
            {
                return m_timeseg.EndTime;
            }
            set
            {
                m_timeseg.EndTime = value;
            }
        }

        public int NumberOfScans
        {
            get
            {
                return m_timeseg.NumberOfScans;
            }
            set
            {
                m_timeseg.NumberOfScans = value;
            }
        }

        public bool FixedCycleLength
        {
            get
            {
                return m_timeseg.FixedCycleLength;
            }
            set
            {
                m_timeseg.FixedCycleLength = value;
            }
        }

        public double MsAbsCentroidThreshold
        {
            get
            {
                return m_timeseg.MsAbsPfThreshold;
            }
            set
            {
                // The public Centroid threshold names map onto the segment's Pf threshold members,
                // with no range checks on either side.
                m_timeseg.MsAbsPfThreshold = value;
            }
        }

        public double MsRelCentroidThreshold
        {
            get
            {
                return m_timeseg.MsRelPfThreshold;
            }
            set
            {
                m_timeseg.MsRelPfThreshold = value;
            }
        }

        public double MsMsAbsCentroidThreshold
        {
            get
            {
                return m_timeseg.MsMsAbsPfThreshold;
            }
            set
            {
                m_timeseg.MsMsAbsPfThreshold = value;
            }
        }

        public double MsMsRelCentroidThreshold
        {
            get
            {
                return m_timeseg.MsMsRelPfThreshold;
            }
            set
            {
                m_timeseg.MsMsRelPfThreshold = value;
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.
        internal IBdaTimeSegment BdaTimeSegment
        {
            get
            {
                // Exposes the wrapped segment itself. When an array of wrappers is assigned,
                // MSTimeSegments stores this object directly, so the wrapper and the collection
                // then hold the same reference.
                return m_timeseg;
            }
        }

        internal void Validate()
        {
            // Equal start and end times pass; only an end before the start throws, for example
            // start 2.0 with end 1.5.
            if (m_timeseg.EndTime < m_timeseg.StartTime)
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidTimeValues", true));
        }
        #endregion // Internal methods and properties used by the DataFileWriter.
    }

    /// <summary>
    /// Keeps time segments in an IBdaTimeSegmentCollection and converts between that collection's
    /// IBdaTimeSegment array and arrays of Timesegment wrappers.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ProgId("BaseDataWriter.MSTimeSegments")]
    [ComVisible( true )]
    [Guid( "2262DEB9-FB77-458a-AC45-D0187D12D132" )]
    public class MSTimeSegments
    {
        IBdaTimeSegmentCollection m_collection;
        public MSTimeSegments()
        {
            m_collection = new BdaTimeSegmentCollection();
        }

        public Timesegment[] TimeSegments
        {
            get
            {
                // Returns null when there is no collection or it holds no array. Otherwise it
                // builds a new wrapper array on each read, and each wrapper holds what Clone
                // returns for a stored segment. Assigning the array back through the setter hands
                // those wrappers' segment objects to the collection.
                Timesegment[] ts = null;
                
                if (m_collection != null && m_collection.TimeSegments != null)
                {
                    IBdaTimeSegment[] bts = m_collection.TimeSegments;
                    ts = new Timesegment[bts.Length];
                    for (int i = 0; i < bts.Length; i++)
                    {
                        ts[i] = new Timesegment(bts[i]);
                    }
                }
                return ts;
            }
            set
            {
                // A null array is passed on as null rather than as an empty array.
                IBdaTimeSegment[] bts = null;
                if (value != null)
                {
                    bts = new IBdaTimeSegment[value.Length];
                    for (int i = 0; i < bts.Length; i++)
                    {
                        // Each wrapper's own segment object goes in without a Clone, and a null
                        // element throws NullReferenceException.
                        bts[i] = value[i].BdaTimeSegment;
                    }
                }
                m_collection.TimeSegments = bts;
            }
        }

        public IRMStatus StatusForIRM
        {
            get
            {
                // Passes straight through to the collection's IrmStatus, with no check in either
                // direction.
                return m_collection.IrmStatus;
            }
            set
            {
                m_collection.IrmStatus = value;
            }
        }

        internal IBdaTimeSegmentCollection BdaTimeSegments
        {
            get 
            {
                return m_collection;
            }
        }
        
        internal void Validate(Timesegment[] tsArray)
        {
            // Validates the array passed in, not the segments held in the collection, so it can
            // check an array before that array is assigned to TimeSegments.
            if (tsArray == null)
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidTimeSegmentsArray", true));

            // If incoming array is empty.
            if (tsArray.Length <= 0)
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidTimeSegmentsArray", true));

            foreach (Timesegment ts in tsArray)
            {
                // Each element's Validate compares only start and end times, and a null element
                // throws NullReferenceException.
                ts.Validate();
            }
        }
    }

    /// <summary>
    /// Holds one actual entry: an id starting at 1, a time and a value that must be exactly 8 bytes
    /// long.
    /// </summary>
    [ClassInterface( ClassInterfaceType.AutoDual )]
    [ComVisible( true )]
    [Guid( "30F98B82-8773-486d-8EC0-61B4ABCB7ECC" ),
    ProgId("BaseDataWriter.MSActualInfo")]
    public class MSActualInfo
    {
        #region variable declaration. All variable are named after the data member names.
        double m_Time;
        byte[] m_Value;

        /// <summary>
        /// Starts at 1, the smallest id the setter allows.
        /// </summary>
        int m_ActualId = 1;
        #endregion // variable declaration. All variable are named after the data member names.

        #region Constructor.
        public MSActualInfo()
        {
        }
        #endregion // Constructor.

        #region User accessible methods and properties.
        public int ActualId
        {
            get
            {
                return m_ActualId;
            }
            set
            {
                if (value <= 0)
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("InvalidActualID", true));
                
                m_ActualId = value;
            }
        }

        public double Time
        {
            get
            {
                return m_Time;
            }
            set
            {
                // Any double is accepted here, negative values included.
                m_Time = value;
            }
        }

        public byte[] ActualValue
        {
            get
            {
                return m_Value;
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidActualValue", true));

                // Exactly 8 bytes are required, so 7 or 9 throw ArgumentOutOfRangeException. The
                // array reference is kept as it is, so later changes to the caller's array show up
                // here.
                if (value.Length != 8)
                    throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectActualsArraySize", true));

                m_Value = value;
            }
        }
        #endregion // User accessible methods and properties.

        #region Internal methods and properties used by the DataFileWriter.
        internal void Validate()
        {
            // Fails on a new object because the value starts null; after a successful set, both
            // checks pass.
            if (m_Value == null)
                throw new ArgumentNullException(BaseUtilities.GetResourceString("InvalidActualValue", true));

            if (m_Value.Length != 8)
                throw new ArgumentOutOfRangeException(BaseUtilities.GetResourceString("IncorrectActualsArraySize", true));
        }
        #endregion // Internal methods and properties used by the DataFileWriter.
    }
}
