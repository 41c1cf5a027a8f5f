using System;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.DataAnalysis
{
	/// <summary>
	/// Used to describe a scan.  m_ScanID must not be negative.
	/// </summary>
    [ProgId("BaseDataWriter.ScanDetails")]
	[ComVisible(true)]
	[Guid("BA1E131B-4EBA-4ba4-82CA-78C717DA8505")]
	[ClassInterface(ClassInterfaceType.AutoDual)]
    public class ScanDetails
	{
        #region Private Members
       
        /// <summary>
        /// The class interface is AutoDual, so early-bound COM clients depend on the order and
        /// signatures of the public members. Adding, removing or reordering them changes the
        /// interface those clients see. Every field here must also be handled in both Initialize
        /// overloads, or resets and copies will miss it.
        /// </summary>
        private int m_ScanID;
        private int m_MethodID;
        private int m_TimeSegmentID;
        private double m_ScanTime;
        private MSLevel m_MSLevel;
        private MSScanType m_MSScanType;
        private double m_TIC;
        private double m_BasePeakMZ;
        private double m_BasePeakValue;
        private int m_CalibrationId;
        private int m_CycleNumber;
        private int m_Status;
        private IonizationMode m_IonMode;
        private IonPolarity m_IonPolarity;
        private double m_Fragmentor;
        private double m_CollisionEnergy;
        private double m_MZOfInterest;
        private float m_MzIsolationWidth;
        private double m_AbundanceLimit;
        private double m_SamplingPeriod;
        private Int32 m_DwellTime;
        private double m_MeasuredMassRangeMin;
        private double m_MeasuredMassRangeMax;
        private double m_Threshold;
        private Int32 m_ChargeState ;
        private FragmentationMode m_FragmentationMode;
        private bool m_IsFragmentorDynamic;
        private bool m_IsCollisionEnergyDynamic;
        private float m_ChromScaleFactor;
        private XSpecificParamType m_XSpecificParamType;
        private long m_MassCalOffset;
        private long m_ActualsOffset;
        private int m_NumOfActuals;
        private DataDependentParams m_DataDependentParams;
        /// <summary>
        /// Keyed by SpectrumFmtId, so a scan holds at most one SpectrumParams per spectrum format.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, SpectrumParams> m_SpectraParamsList;
        /// <summary>
        /// Null means there are no padding bytes. Initialize() sets it back to null, and a copy
        /// keeps null rather than making an empty array.
        /// </summary>
        private byte[] m_PaddingBytes;
        private double m_quadDetectorGain;
        private double m_quadEMV;
	
	#endregion  Private Member
	
        /// <summary>
        /// constructor
        /// </summary>
        public ScanDetails()
        {
            Initialize();
        }

        /// <summary>
        /// copy constructor
        /// </summary>
        /// <param name="sourceScan">A ScanDetails object whose member values will be copied into this object</param>
        public ScanDetails(ScanDetails sourceScan)
        {
            // A null sourceScan throws NullReferenceException on the first property read.
            Initialize(sourceScan);
        }

	/// <summary>
	/// Set all member fields to their default values.
	/// </summary>
        public void Initialize()
        {
            // 0 passes the ScanID setter, which rejects only negative values.
            m_ScanID = 0;
            m_MethodID = 0;
            m_TimeSegmentID = 0;
            m_ScanTime = 0;
            m_MSLevel = MSLevel.MS;
            m_MSScanType = MSScanType.Full;
            m_TIC = 0;
            m_BasePeakMZ = 0;
            m_BasePeakValue = 0;
            m_CalibrationId = 0;
            m_CycleNumber = 0;
            m_Status = 0;
            m_IonMode = IonizationMode.None;
            this.m_IonPolarity = IonPolarity.NotSpecified;
            m_Fragmentor = 0.0;
            m_CollisionEnergy = 0.0;
            // Converting the integer 0 gives 0.0, the same as the plain assignments around it.
            m_MZOfInterest = Convert.ToDouble(0, System.Globalization.CultureInfo.InvariantCulture);
            // The default is NaN, not 0. Every comparison with NaN is false, so test this value
            // with Single.IsNaN.
            m_MzIsolationWidth = Single.NaN;
            m_AbundanceLimit = 0;
            m_SamplingPeriod = 0;
            m_DwellTime = -1;
            m_MeasuredMassRangeMin = 0;
            m_MeasuredMassRangeMax = 0;
            m_Threshold = 0;
            m_ChargeState = 0;
            m_FragmentationMode = FragmentationMode.FixedEnergy;
            m_IsFragmentorDynamic = false;
            m_IsCollisionEnergyDynamic = false;
            m_ChromScaleFactor = 1.0f;
            m_MassCalOffset = 0;
            m_ActualsOffset = 0;
            m_NumOfActuals = 0;
            // On an object already in use, this drops the spectrum params, data dependent params
            // and padding by putting new objects in their place. References handed out earlier
            // keep their old contents.
            m_DataDependentParams = new DataDependentParams();
            m_SpectraParamsList = new System.Collections.Generic.Dictionary<int,SpectrumParams>();
            m_XSpecificParamType = new XSpecificParamType();
            m_PaddingBytes = null;
            m_quadDetectorGain = 0;
            m_quadEMV = 0;
	    }

        /// <summary>
        /// Copy all member values, including the spectrum params list, the data dependent params and the padding bytes, from the sourceScan object
        /// </summary>
        /// <param name="sourceScan">A ScanDetails object whose member values will be copied into this object</param>
        public void Initialize(ScanDetails sourceScan)
        {
            int i;
            SpectrumParams p;
            SpectrumParams s;

            // Fields are written directly, so the ScanID range check does not run again here.
            // Every shown write of m_ScanID is 0, a value that passed the setter, or a copy of
            // another object's field.
            m_ScanID = sourceScan.ScanID;
            m_MethodID = sourceScan.MethodID;
            m_TimeSegmentID = sourceScan.TimeSegmentID;
            m_ScanTime = sourceScan.ScanTime;
            m_MSLevel = sourceScan.MSLevel;
            m_MSScanType = sourceScan.MSScanType;
            m_TIC = sourceScan.m_TIC;
            m_BasePeakMZ = sourceScan.BasePeakMZ;
            m_BasePeakValue = sourceScan.BasePeakValue;
            m_CalibrationId = sourceScan.CalibrationID;
            m_CycleNumber = sourceScan.CycleNumber;
            m_Status = sourceScan.Status;
            m_IonMode = sourceScan.IonMode;
            m_IonPolarity = sourceScan.IonPolarity;
            m_Fragmentor = sourceScan.Fragmentor;
            m_CollisionEnergy = sourceScan.CollisionEnergy;
            m_MZOfInterest = sourceScan.MZOfInterest;
            m_MzIsolationWidth  = sourceScan.MzIsolationWidth;
            m_AbundanceLimit = sourceScan.AbundanceLimit;
            m_SamplingPeriod = sourceScan.SamplingPeriod;
            m_DwellTime = sourceScan.DwellTime;
            m_MeasuredMassRangeMin = sourceScan.MeasuredMassRangeMin;
            m_MeasuredMassRangeMax = sourceScan.MeasuredMassRangeMax;
            m_Threshold = sourceScan.Threshold;
            m_ChargeState = sourceScan.ChargeState;
            m_FragmentationMode = sourceScan.FragmentationMode;
            m_IsFragmentorDynamic = sourceScan.IsFragmentorDynamic;
            m_IsCollisionEnergyDynamic = sourceScan.IsCollisionEnergyDynamic;
            m_ChromScaleFactor = sourceScan.ChromScaleFactor;
            m_MassCalOffset = sourceScan.MassCalOffset;
            m_ActualsOffset = sourceScan.ActualsOffset;
            m_NumOfActuals = sourceScan.NumOfActuals;
            // Cloned rather than shared, so later changes to either scan's data dependent params
            // do not reach the other. This throws if the source's DataDependentParams was set to
            // null.
            m_DataDependentParams = sourceScan.DataDependentParams.Clone();
            // A fresh dictionary, so entries already in this object are dropped, not merged.
            m_SpectraParamsList = new System.Collections.Generic.Dictionary<int, SpectrumParams>();
            // Each entry is cloned and added again, keyed by the clone's SpectrumFmtId.
            for (i = 0; i < sourceScan.GetSpectrumParamCount(); i++)
            {
                p = sourceScan.GetElementByIndex(i);
                s = p.Clone();
                this.AddElement(s);
            }
            m_XSpecificParamType = new XSpecificParamType();
            // The source's object is cloned, so the two scans do not share it.
            m_XSpecificParamType = sourceScan.XSpecificParamType.Clone();
            m_PaddingBytes = null;
            // The padding array is copied into a new buffer so the two scans never share one. A
            // null source array stays null.
            if (sourceScan.m_PaddingBytes != null)
            {
                m_PaddingBytes = new Byte[sourceScan.m_PaddingBytes.Length];
                sourceScan.m_PaddingBytes.CopyTo(m_PaddingBytes, 0);
            }
            m_quadDetectorGain = sourceScan.QuadDetectorGain;
            m_quadEMV = sourceScan.QuadEMV;
        }

        /// <summary>
        /// Add an element to the the spectrum params list
        /// </summary>
        /// <param name="value">SpectrumParams object whose member values will be added to this object's spectrum list</param>
        public void AddElement(SpectrumParams value)
        {
            // Stores the given object itself, not a copy, keyed by its current SpectrumFmtId. A
            // second element with the same id throws ArgumentException, and a null value throws
            // NullReferenceException. Changing SpectrumFmtId afterwards does not move the entry to
            // a new key.
            m_SpectraParamsList.Add(value.SpectrumFmtId, value);
        }

       /// <summary>
        /// get the corresponding element from the SpectrumParamsList
       /// </summary>
        /// <param name="index">index that is used to get the element from the SpectrumParamsList m_SpectraParamsList member</param>
        /// <returns>returns the SpectrumParams object</returns>
        public SpectrumParams GetElementByIndex(int index)
        {
            // Only an index at or past Count is caught here. A negative index fails on the array
            // access below, which also throws IndexOutOfRangeException. Example: with 3 elements,
            // index 3 gives 3 + 1 > 3 and throws.
            if (index + 1 > (int)m_SpectraParamsList.Count)
            {
                throw new IndexOutOfRangeException();
            }
            else
            {
                // Positions follow the dictionary's key enumeration order, not the order of
                // SpectrumFmtId values. Every call copies all keys, so walking n elements by index
                // copies n keys n times.
                int[] ArrayOfKeys = new int[m_SpectraParamsList.Count];
                m_SpectraParamsList.Keys.CopyTo(ArrayOfKeys, 0);
                int key = ArrayOfKeys[index];
                return GetElement(key);            
            }
        }
        /// <summary>
        /// Gets the corresponding element from the spectrum list by matching the Id
        /// </summary>
        /// <param name="key">the Id</param>
        /// <returns>returns a SpectrumParams object </returns>
        public SpectrumParams GetElement(int key)
        {
            // Returns null for an unknown id instead of throwing. GetSpectrumParams does the same
            // lookup.
            if (m_SpectraParamsList.ContainsKey(key) == true)
            {
                return m_SpectraParamsList[key];
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the corresponding element from the spectrum list by matching the Id
        /// </summary>
        /// <param name="spectraID">the Id</param>
        /// <returns>returns the number of points of the corresponding spectrum </returns>
        public int GetSpectraPoints(int spectraID)
        {
            // An unknown id returns 0, the same as a spectrum with no points. Use
            // GetSpectrumParams to tell the two apart.
            if (m_SpectraParamsList.ContainsKey(spectraID) == true)
            {
                SpectrumParams spectrumParam = (SpectrumParams)(m_SpectraParamsList[spectraID]);
                return (int)spectrumParam.PointCount;
            }
            else
            {
                return 0;
            }
        }
      /// <summary>
      /// Gets the corresponding spectrum params from the spectrum list by matching the Id   
      /// </summary>
      /// <param name="spectraID">the Id</param>
      /// <returns>returns the matching SpectrumParams object, or null if there is none</returns>
        public SpectrumParams GetSpectrumParams(int spectraID)
        {
            if (m_SpectraParamsList.ContainsKey(spectraID) == true)
            {
                return m_SpectraParamsList[spectraID];
            }
            else
            {
                return null;
            }
        }           
        
        /// <summary>
        /// Returns the number of elements in the spectrum params list
        /// </summary>
        /// <returns>returns the number of spectrum params of this scan</returns>
        public int GetSpectrumParamCount()
        {
            return (int)(m_SpectraParamsList.Count);
        }
        
        /// <summary>
        /// makes a copy of this object
        /// </summary>
        /// <returns>returns the a copy ScanDetails object</returns>
        public ScanDetails Clone()
        {
            // The copy constructor clones the spectrum params, data dependent params, padding
            // bytes and XSpecificParamType, so the copy shares none of them with this object.
            ScanDetails newScanInfo = new ScanDetails(this);
            return newScanInfo;
        }

        #region Public Properties

        /// <summary>
        /// gets or sets the scan identifier of the specified scan
        /// </summary>
            public int ScanID
            {
                get { return m_ScanID; }
                set 
                {
                    // Zero is accepted. Only a negative id throws, and then the field keeps its
                    // previous value.
                    if (value < 0)
                    {
                        throw(new ArgumentOutOfRangeException((String)BaseUtilities.GetResourceString("InvalidScanID", true)));
                    }
                    else
                    {
                        m_ScanID = value; 
                    }
                }
            } 

            /// <summary>
            /// gets or sets the method identifier of the specified scan
            /// </summary>
            public int MethodID
            {
                get { return m_MethodID; }
                set { m_MethodID = value; }
            }

            /// <summary>
            /// gets or sets the time segment identifier of the specified scan
            /// </summary>
            public int TimeSegmentID
            {
                get { return m_TimeSegmentID; }
                set { m_TimeSegmentID = value; }
            }

            /// <summary>
            /// gets or sets the retention time in minutes of the specified scan
            /// </summary>
            public double ScanTime
            {
                get { return m_ScanTime; }
                set { m_ScanTime = value; }
            }

            /// <summary>
            /// gets or sets the mass spec level of the specified scan
            /// </summary>
            public MSLevel MSLevel
            {
                get { return  m_MSLevel; }
                set { m_MSLevel = value; }
            }

            /// <summary>
            /// gets or sets the mass spec scan type of the specified scan
            /// </summary>
            public MSScanType MSScanType
            {
                get { return m_MSScanType; }
                set { m_MSScanType = value; }
            }

            /// <summary>
            /// gets or sets the total ion current (TIC) of thespecified spectrum
            /// </summary>
            public double TIC
            {
                get { return m_TIC; }
                set { m_TIC = value; }
            } 
        
            /// <summary>
            /// gets or sets the m/z of the base peak of the specified scan
            /// </summary>
            public double BasePeakMZ
            {
                get { return m_BasePeakMZ; }
                set { m_BasePeakMZ = value; }
            }

            /// <summary>
            /// gets or sets the maximum intensity in Y direction
            /// </summary>
            public double BasePeakValue
            {
                get { return m_BasePeakValue; }
                set { m_BasePeakValue = value; }
            }

            /// <summary>
            /// gets or sets the calibration identifier of the specified scan
            /// </summary>
            public int CalibrationID
            {
                get { return m_CalibrationId; }
                set { m_CalibrationId = value; } 
            }

            /// <summary>
            /// gets or sets the LC/MSD cycle identifier of the specified scan
            /// </summary>
            public int CycleNumber
            {
                get { return m_CycleNumber; }
                set { m_CycleNumber = value; }
            }

            /// <summary>
            /// gets or sets the status code of the specified scan
            /// </summary>
            public int Status
            {
                get { return m_Status; }
                set {  m_Status = value; }
            }

            /// <summary>
            /// gets or sets the type of ionization used to obtain the specified scan
            /// </summary>
            public IonizationMode IonMode
            {
                get { return m_IonMode; }
                set { m_IonMode = value; }
            }


            /// <summary>
            /// gets or sets the ion polarity of the specified spectrum
            /// </summary>
            public IonPolarity IonPolarity
            {
                get { return m_IonPolarity; }
                set { this.m_IonPolarity = value; }
            }

            /// <summary>
            /// not supported; always returns 0 and ignores values that are set
            /// </summary>
            public float CompensationField
            {
                get { return 0.0f; }
                set { }
            }

            /// <summary>
            /// not supported; always returns 0 and ignores values that are set
            /// </summary>
            public float DispersionField
            {
                get { return 0.0f; }
                set { }
            }

            /// <summary>
            /// gets or sets the CID fragmentor voltage
            /// </summary>
            public double Fragmentor
            {
                get { return m_Fragmentor; }
                set { m_Fragmentor = value; }
            }


            /// <summary>
            /// gets or sets the collision energy
            /// </summary>
            public double CollisionEnergy
            {
                get { return m_CollisionEnergy; }
                set { m_CollisionEnergy = value; }
            }
            
            /// <summary>
            /// gets or sets the isolation mass in SIR mode
            /// </summary>
            public double MZOfInterest
            {
                get { return m_MZOfInterest; }
                set { m_MZOfInterest = value; }
            }

            /// <summary>
            /// Gets or sets the prcursor isolation window
            /// </summary>
            public float MzIsolationWidth
            {
                get { return m_MzIsolationWidth; }
                set { m_MzIsolationWidth = value; }
            }

            /// <summary>
            /// Gets or sets the abundance limit value of the specified scan id.
            /// </summary>
            public double AbundanceLimit
            {
                get { return m_AbundanceLimit;}
                set { m_AbundanceLimit = value;}
            }

            /// <summary>
            /// Gets or sets the sampling period value of the specified scan id.
            /// </summary>
            public double SamplingPeriod
            {
                get { return m_SamplingPeriod ;}
                set { m_SamplingPeriod = value;}
            }     

            /// <summary>
            /// Gets or sets the dwelltime value of the specified scan id.
            /// </summary>
            public Int32 DwellTime
            {
                get { return m_DwellTime; }
                set { m_DwellTime = value; }
            }

            /// <summary>
            /// Gets or sets the first m/value acquired of the specified scan id.
            /// </summary>
            public double MeasuredMassRangeMin 
            {
                get { return m_MeasuredMassRangeMin; }
                set { m_MeasuredMassRangeMin = value; }
            }

            /// <summary>
            /// Gets or sets the last m/value acquired of the specified scan id.
            /// </summary>
            public double MeasuredMassRangeMax
            {
                get { return m_MeasuredMassRangeMax; }
                set { m_MeasuredMassRangeMax = value; }
            }

            /// <summary>
            /// Gets or sets the threshold value of the specified scan id.
            /// </summary>
            public double Threshold     
            { 
                get{ return m_Threshold; }
                set{ m_Threshold = value;}
            }

            /// <summary>
            /// Gets or sets the charge state value of the specified scan id.
            /// </summary>
            public Int32 ChargeState 
            {
                get { return m_ChargeState; }
                set { m_ChargeState = value; }
            }

            /// <summary>
            /// gets or sets the fragmentation mode
            /// </summary>
            public FragmentationMode FragmentationMode
            {
                get { return m_FragmentationMode; }
                set { m_FragmentationMode = value; }
            }

            /// <summary>
            /// checks or sets the fragmentor energy dynamic flag
            /// </summary>
            public bool IsFragmentorDynamic
            {
                get { return m_IsFragmentorDynamic; }
                set { m_IsFragmentorDynamic = value; }    
            }

            /// <summary>
            /// checks or sets the collision energy dynamic flag
            /// </summary>
            public bool IsCollisionEnergyDynamic
            {
                get { return m_IsCollisionEnergyDynamic; }
                set { m_IsCollisionEnergyDynamic = value; }
            }
            
            /// <summary>
            /// Gets or sets the chromatogram scaling factor
            /// </summary>
            public float ChromScaleFactor 
            { 
                get{ return m_ChromScaleFactor; }
                set{ m_ChromScaleFactor = value;}
            }
            
            /// <summary>
            /// Gets or sets the padding bytes
            /// </summary>
            public byte[] PaddingBytes
            {
                get { return m_PaddingBytes; }
                set { m_PaddingBytes = value; }
            }

            /// <summary>
            /// Gets or sets the member value to an XSpecificParamType structure
            /// </summary>
            public XSpecificParamType XSpecificParamType
            {
                get { return m_XSpecificParamType; }
                // The setter does not replace the stored object; it passes the value to CopyFrom
                // on the existing one. A reference taken from the getter earlier therefore stays
                // the object this scan uses.
                set { m_XSpecificParamType.CopyFrom(value); }
            }

            /// <summary>
            /// Gets or sets the member value to an DataDependentParams structure
            /// </summary>
            public DataDependentParams DataDependentParams
            {
                get { return m_DataDependentParams; }
                // Unlike XSpecificParamType, this stores the given reference itself, so the caller
                // and this scan share one object. Null is accepted here, but
                // Initialize(ScanDetails) then fails when copying from this scan.
                set { m_DataDependentParams = value; }
            }
            
            /// <summary>
            /// Hidden from COM clients but still public to .NET callers. Initialize(ScanDetails)
            /// copies it like the other fields.
            /// </summary>
            [ComVisible(false) ]
            public double QuadDetectorGain 
            {
                get{ return m_quadDetectorGain;}
                set{ m_quadDetectorGain = value;}
            }

            [ComVisible(false) ]
            public double QuadEMV
            {
                get{ return m_quadEMV;}
                set{ m_quadEMV = value;}
            }

            /// <summary>
            /// indicates the offset (in bytes from the beginning of the scan data section ) to the mass cal section in a two-d file type. This property is obsolete and should be ignored.
            /// </summary>
            internal long MassCalOffset
            {
                // Internal, so COM clients and other assemblies never see it, yet copies still
                // carry its value.
                get { return m_MassCalOffset; }
                set { m_MassCalOffset = value; }
            }

            /// <summary>
            /// indicates the offset (in bytes from the beginning of the scan data section ) to the Actuals section in a two-d file type
            /// </summary>
            internal Int64 ActualsOffset
            {
                get { return m_ActualsOffset; }
                set { m_ActualsOffset = value; }
            }

            /// <summary>
            /// indicates the number of actuals in a two-d file type
            /// </summary>
            internal int NumOfActuals
            {
                get { return m_NumOfActuals; }
                set { m_NumOfActuals = value; }
            }
      
        #endregion

	}
}
