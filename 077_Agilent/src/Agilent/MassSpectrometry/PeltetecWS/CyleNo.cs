/*
 * Wraps one mass-spectrometry data file whose header is held in unmanaged memory. The constructor
 * sets sentinel defaults, allocates a fixed 2570-byte acquisition-information buffer and calls
 * LoadFileInformation. That method opens the acquisition section, fills the buffer, copies header
 * fields into members, then loads the time segments and the acquisition method. Most getters
 * return those cached members, but several string getters and HasTurboDDSSegments read the buffer
 * directly at fixed byte offsets, so they need it still allocated. Dispose and the finalizer free
 * the buffer and then call Close, and each release step nulls its pointer so repeats do nothing.
 * Defining DEBUG here keeps the Debug.Assert in Close compiled in.
 */
#define DEBUG
using System;
using System.Linq;
using System.Diagnostics;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    /// <summary>
    /// A wrapper around an unmanaged MSD data file
    /// </summary>
    internal partial class CyleNo : PeltetecFile, ICyleNo
    {
        #region Constructor and destructor

        /// <summary>
        /// The one constructor of a MSDataFile.
        /// When an MSDataFile is instantiated, it loads file information such as:
        /// number of spectra, number of time segments, sample type, etc.
        /// </summary>
        /// <param name="aFileName"></param>
        public unsafe CyleNo(string aFileName) : base(aFileName)
        {
            // Negative values act as "not read" markers; the Rack, VialNumber,
            // CalibrationLevelOneBased and InjectionVolume getters turn them into an empty string
            // or 0.0 instead of showing -1.
            mFileHandle = null;
            mNumberOfSpectra = 0;
            mNumberOfTimeSegments = 0;
            mFirstScanNumber = -1;
            mLastScanNumber = -1;
            mSampleType = -1;
            mMethodVersion = -1;
            mAcquisitionStartTime = 0;
            mAcquisitionEndDateTime = 0;
            // Profile is the default, so DataStorageModeIsProfile reports true until the header
            // says the data type is ms_peak.
            mDataType = MassDataType.ms_profile;

            mHasTurboDDSSegments = 0;
            mAcquisitionMethod = null;

            mCalibrationLevelOneBased = -1;

            mIonizationMode = -1;

            mRack = -1;
            mVialNumber = -1;
            mInjectionVolumeInMicroLiter = -1.0;
            mActualNumberOfInjections = -1;
            mNumberOfUserTraces = -1;
            // Multiplier and divisor both start at 1.0, so DilutionFactor gives 1.0 when neither
            // is read.
            mMultiplier = 1.0;
            mDivisor = 1.0;

            // The buffer must exist before LoadFileInformation, which has the native reader fill
            // it. The same 2570 byte count is passed to delete in OnFinalize, so the two sizes
            // must stay equal.
            mAcquisitionInformation = (DF_ACQINFO_EX*)PeltetecFile.@new(2570u);

            mSampleNotes = "";
            mDataHandlingMethodName = "";
            mVialName = "";
            mTrayName = "";

            // This runs last because it overwrites the defaults above with values from the file's
            // header.
            LoadFileInformation();
        }

        ~CyleNo()
        {
            // Finalizer path: frees the unmanaged buffer and closes the handles if Dispose was
            // never called.
            Dispose(false);
        }
        #endregion

        #region Public functions
        #region D.2.2.2 MSDataFileFunctions

        /// <summary>
        /// Checks whether the acquisition section of the file is open
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool IsOpen()
        {
            bool result;
            int handleIsOpen;

            unsafe
            {
                ACQ_tag* fileHandle = mFileHandle;
            
                // The handle counts as open exactly while it is non-null; Close resets it to null.
                if (0 != (nint)fileHandle)
                {
                    handleIsOpen = 1;
                }
                else
                {
                    handleIsOpen = 0;
                }

            }

            if ((byte)handleIsOpen != 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;

        }

        public virtual void Close()
        {
            PeltetecMethod meth;
            unsafe
            {
                ACQ_tag* fileHandle = mFileHandle;
                if (!(0 == (nint)fileHandle))
                {
                    // The native close result is only checked by the assertion; the handle is
                    // cleared either way, so a failed close is not retried.
                    byte closedWithoutError = ((MSRetCode)PeltetecFile.MS_CloseAcquSection(fileHandle) == MSRetCode.MSERR_None) ? (byte)1 : (byte)0;
                    Debug.Assert(closedWithoutError != 0);
                    // Clearing the handle makes a second Close skip the native call, which matters
                    // because Close runs both directly and from Dispose or the finalizer.
                    mFileHandle = null;
                }
            }
            meth = mAcquisitionMethod;
            if (null != meth)
            {
                // PeltetecMethod.Close closes its method section and frees the method; dropping
                // the reference afterwards stops a later Close from calling it again.
                meth.Close();
                mAcquisitionMethod = null;
            }
        }

        public virtual bool DataStorageModeIsProfile
        {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result;
                // Defined as the negation of DataStorageModeIsCentroid, so any data type other
                // than ms_peak counts as profile.
                byte isProfile = DataStorageModeIsCentroid ? (byte)0 : (byte)1;
                if (isProfile != 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                return result;
            }
        }

        public virtual bool DataStorageModeIsCentroid
        {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result;
                byte isCentroid = (mDataType == MassDataType.ms_peak) ? (byte)1 : (byte)0;
                if (isCentroid != 0)
                {
                    result = true;
                }
                else
                {
                    result = false;
                }

                return result;
            }
        }

        public virtual bool HasTurboDDSSegments
        {
            [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get
            {
                bool result;
                unsafe
                {
                    // Reads the flag live from the buffer at offset 2540 rather than from
                    // mHasTurboDDSSegments. Any non-zero ushort counts as true.
                    byte hasTurboDdsSegments = (*(ushort*)((nint)mAcquisitionInformation + 2540) != 0u) ? (byte)1 : (byte)0;
                    
                if (hasTurboDdsSegments != 0)
                    {
                        result = true;
                    }
                    else
                    {
                        result = false;
                    }
                }

                return result;
            }
        }

        public unsafe string FileName
        {
            get
            {
                // Builds a new managed string from the native file name pointer on each call,
                // reading up to its terminating null.
                return new string(mFileName);
            }
        }

        public virtual string ExpectedBarcode
        {
            get
            {
                // Always returns an empty string; no barcode is read from the file here.
                return "";
            }
        }

        public string ActualBarcode
        {
            get
            {
                return "";
            }
        }

        public virtual string DataName
        {
            get
            {
                // Same text as SampleID, read from the acquisition buffer.
                return SampleID;
            }
        }

        public virtual unsafe string Operator
        {
            get
            {
                // Reads a null-terminated UTF-16 string starting at byte offset 1478 of the
                // acquisition buffer. This needs the buffer to still be allocated, that is, before
                // Dispose.
                return new string((char*)((nint)mAcquisitionInformation + 1478));
            }
        }

        public virtual unsafe string SampleID
        {
            get
            {
                // Null-terminated UTF-16 string at byte offset 922 of the acquisition buffer.
                return new string((char*)((nint)mAcquisitionInformation + 922));
            }
        }

        public virtual PeltetecSampleType SampleType
        {
            get
            {
                PeltetecSampleType result = PeltetecSampleType.Unspecified;
                int sampleTypeCode = mSampleType;

                // Negative codes, including the -1 default, skip the switch and stay Unspecified.
                if (sampleTypeCode >= 0)
                {

                    // Codes 0 to 3 map in order to Baseline, Calibration, Analysis and
                    // Verification. For example, 2 gives Analysis, and any code above 3 gives
                    // Unspecified.
                    switch (sampleTypeCode)
                    {
                        case 0:
                            result = PeltetecSampleType.Baseline;
                            break;
                        case 1:
                            result = PeltetecSampleType.Calibration;
                            break;
                        case 2:
                            result = PeltetecSampleType.Analysis;
                            break;
                        case 3:
                            result = PeltetecSampleType.Verification;
                            break;
                        default:
                            result = PeltetecSampleType.Unspecified;
                            break;
                    }
                }

                return result;
            }
        }

        public virtual string InstrumentName
        {
            get
            {
                string result;
                unsafe
                {

                    string @string = new string((char*)((nint)mAcquisitionInformation + 1850));
                    // An empty name at offset 1850 falls back to the module type text, so the
                    // result is empty only if that text is empty too.
                    if (string.IsNullOrEmpty(@string))
                    {
                        result = InstrumentType;
                    }
                    else
                    {
                        result = @string;
                    }

                }
                return result;
            }
        }

        public virtual unsafe string InstrumentType
        {
            get
            {
                // The ushort at offset 2 is the same module-type value that LoadFileInformation
                // copies into mModuleType. It is re-read from the buffer on each call.
                return GetInstrumentModuleType((*(ushort*)((nint)mAcquisitionInformation + 2)));
            }
        }

        public virtual string AcquisitionMethodName
        {
            get
            {
                unsafe
                {
                    return new string((char*)((nint)mAcquisitionInformation + 2018));
                }
            }
        }

        public virtual string DataHandlingMethodName
        {
            get
            {
                return mDataHandlingMethodName;
            }
        }

        public virtual string CalibrationLevelOneBased
        {
            get
            {
                string result;
                int calibrationLevel = mCalibrationLevelOneBased;
                // Only positive levels are shown: 3 gives "3", while 0 or the -1 default give an
                // empty string.
                if (calibrationLevel > 0)
                {
                    result = calibrationLevel.ToString();
                }
                else
                {
                    result = "";
                }

                return result;
            }
        }

        public virtual string SampleNotes
        {
            get
            {
                return mSampleNotes;
            }
        }

        /// <summary>
        /// Returns the acquisition start time as DateTime object, converted from Unix time
        /// </summary>
        public virtual DateTime AcquisitionStartTimeInUTC
        {
            get
            {
                DateTime result;
                // The stored start time counts seconds from the Unix epoch in UTC. For example,
                // 86400 gives 1970-01-02 00:00:00 UTC.
                DateTime dtDateTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
                result = dtDateTime.AddSeconds((double)mAcquisitionStartTime);
                return result;
            }
        }

        public virtual int NumberOfSpectra
        {
            get
            {
                return mNumberOfSpectra;
            }
        }

        public virtual int NumberOfTimeSegments
        {
            get
            {
                return mNumberOfTimeSegments;
            }
        }

        /// <summary>
        /// Retrieves the number of the first spectrum in the file, starting from 1
        /// </summary>
        public virtual int FirstScanNumber
        {
            get
            {
                return mFirstScanNumber;
            }
        }

        /// <summary>
        /// Retrieves the number of the last spectrum in the file, starting from 1
        /// </summary>
        public virtual int LastScanNumber
        {
            get
            {
                return mLastScanNumber;
            }
        }

        /// <summary>
        /// The version ID of the data file
        /// </summary>
        public virtual int FileVersion
        {
            get
            {
                return mFileVersion;
            }
        }

        /// <summary>
        /// The version ID of the method, once the file is open.  -1 if the version is undetermined
        /// </summary>
        public virtual int MethodVersion
        {
            get
            {
                return mMethodVersion;
            }
        }

        /// <summary>
        /// Retrieves the ionization mode
        /// </summary>
        public virtual int IonizationMode
        {
            get
            {
                return mIonizationMode;
            }
        }

        /// <summary>
        /// LoadFileInformation sets this from the header at offset 2. LoadAcquisitionMethod passes
        /// it with ModuleAddress to PeltetecMethodFactory, so setting it changes which method a
        /// later reload opens.
        /// </summary>
        public int ModuleType
        {
            get
            {
                return mModuleType;
            }
            set
            {
                mModuleType = value;
            }
        }

        public int ModuleAddress
        {
            get
            {
                return mModuleAddress;
            }
            set
            {
                mModuleAddress = value;
            }
        }

        public virtual string Rack
        {
            get
            {
                int rack = mRack;
                string result;
                // Zero is a valid rack and gives "0"; only negative values, such as the -1
                // default, give an empty string.
                if (rack >= 0)
                {
                    result = rack.ToString();
                }
                else
                {
                    result = "";
                }

                return result;
            }
        }

        public virtual string VialNumber
        {
            get
            {
                int vialNumber = mVialNumber;
                string result;
                if (vialNumber >= 0)
                {
                    result = vialNumber.ToString();
                }
                else
                {
                    result = "";
                }

                return result;
            }
        }

        public virtual string VialName
        {
            get
            {
                string result;

                // With no vial name, falls back to the vial number text, which is itself empty
                // when the number is negative.
                if (string.IsNullOrEmpty(mVialName))
                {
                    result = VialNumber;
                }
                else
                {
                    result = mVialName;
                }
                return result;
            }
        }

        public virtual string TrayName
        {
            get
            {
                return mTrayName;
            }
        }

        public virtual double InjectionVolumeInMicroLiter
        {
            get
            {
                double result;
                double injectionVolume = mInjectionVolumeInMicroLiter;
                // A negative volume, such as the -1.0 default, is reported as 0.0.
                if (injectionVolume >= 0.0)
                {
                    result = injectionVolume;
                }
                else
                {
                    result = 0.0;
                }

                return result;
            }
        }

        public virtual int NumberOfInjections
        {
            get
            {
                return mActualNumberOfInjections;
            }
        }

        public virtual double DilutionFactor
        {
            get
            {
                double result;
                double divisor = mDivisor;
                // A zero divisor yields 1.0 instead of dividing. Otherwise multiplier 2 and
                // divisor 4 give 0.5.
                if (divisor != 0.0)
                {
                    result = mMultiplier / mDivisor;
                }
                else
                {
                    result = 1.0;
                }

                return result;
            }
        }

        public virtual IPeltetecTimeSegment[] GetTimeSegments()
        {
            // Returns the internal array itself, not a copy, so changes to its elements are seen
            // by this object.
            return mTimeSegments;
        }

        #endregion

        #endregion

        #region Hidden functions

        private void OnDispose()
        {
            // Disposal and finalization run the same cleanup.
            OnFinalize();
        }

        private void OnFinalize()
        {
            unsafe
            {
                DF_ACQINFO_EX * acquisitionInformation = mAcquisitionInformation;
                // Freeing and then nulling the pointer means a second cleanup, for example Dispose
                // followed by a finalizer, does not free the buffer twice.
                if (acquisitionInformation != null)
                {
                    #region PeltetecFile.delete
                    PeltetecFile.delete(acquisitionInformation, 2570u);
                    #endregion
                    mAcquisitionInformation = null;
                }
            }
            #region Close()
            // Close runs after the buffer is freed, and its steps use only the file handle and the
            // method object, not the buffer.
            Close();
            #endregion
        }

        /// <summary>
        /// Based on the value of the input parameter, retrieves the scan number
        /// </summary>
        /// <param name="aOneBasedSpectrumNumber">Spectra number, starting from 1</param>
        private unsafe uint GetScanNumber(int aOneBasedSpectrumNumber)
        {
            // Converts a 1-based position into the file's own scan numbering by adding the first
            // scan number at offset 38. With a first scan of 5, spectrum 1 gives 5 and spectrum 10
            // gives 14.
            return (uint)(aOneBasedSpectrumNumber + (*(int*)((nint)mAcquisitionInformation + 38)) - 1);
        }

        private PeltetecTimeSegment GetTimeSegmentByIndex1Based(int aSegmentIndex1Based)
        {
            PeltetecTimeSegment[] segments = mTimeSegments;
            int i=0;
            
            PeltetecTimeSegment peltetecTimeSegment;
            // Linear search comparing each segment's SegmentIndexOneBased with the argument. It
            // returns the first match, or null when the array is empty or nothing matches, and
            // needs mTimeSegments to be loaded.
            if (0 < segments.Length)
            {
                while (true)
                {
                    peltetecTimeSegment = segments[i];
                    if (peltetecTimeSegment.SegmentIndexOneBased == aSegmentIndex1Based)
                    {
                        return peltetecTimeSegment;
                    }
                    i++;
                    if (i >= segments.Length)
                    {
                        break;
                    }
                }
            }
            return null;
            
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private bool LoadAcquisitionMethod()
        {
            PeltetecMethod meth;
            unsafe
            {
                int moduleAddress = mModuleAddress;
                int moduleType = mModuleType;

                // The factory chooses the method for the module type and address read from the
                // header.
                meth = PeltetecMethodFactory.GetMethod(mFileName, moduleType,
                                    moduleAddress );
            }

            // The field is assigned even when the factory returns null, so Close then finds
            // nothing to close and mMethodVersion keeps its -1 default.
            mAcquisitionMethod = meth;

            if (meth == null)
            {
                return false;
            }

            mMethodVersion = meth.VersionID;

            int segmentIndex = 0;
            // The guard skips the loop when there are no segments. Inside it the same zero-based
            // index addresses both mTimeSegments and the method, so the array must hold at least
            // mNumberOfTimeSegments entries.
            if(0 < mNumberOfTimeSegments)
            {
                do
                {
                    mTimeSegments[segmentIndex].ScanTypeGroup = mAcquisitionMethod.SegmentScanType(segmentIndex);
                    mTimeSegments[segmentIndex].MassThreshold = mAcquisitionMethod.MassThreshold(segmentIndex);

                    int scanFunctionIndex = 0;
                    // Each segment's own NumberOfScanFunctions bounds the inner loop, so a segment
                    // with none is left with only its segment-level fields set.
                    if(0 < mTimeSegments[segmentIndex].NumberOfScanFunctions)
                    {
                        do
                        {
                            // Sets the scan type first, then copies the precursor ion, ionization
                            // mode, polarity, fragmentor voltage and charge state from the method
                            // into the scan function.
                            SetScanType(segmentIndex, scanFunctionIndex);
                            mTimeSegments[segmentIndex].ScanFunctions[scanFunctionIndex].mPrecursorIon = mAcquisitionMethod.PrecursorIon(
                                                                                    segmentIndex, scanFunctionIndex);
                            mTimeSegments[segmentIndex].ScanFunctions[scanFunctionIndex].mIonizationMode = mAcquisitionMethod.IonizationMode(
                                                                                        segmentIndex, scanFunctionIndex);
                            mTimeSegments[segmentIndex].ScanFunctions[scanFunctionIndex].mPolarity = mAcquisitionMethod.Polarity(
                                                                                        segmentIndex, scanFunctionIndex);
                            mTimeSegments[segmentIndex].ScanFunctions[scanFunctionIndex].mFragmentorVoltage = 
                                                                    mAcquisitionMethod.FragmentorVoltage(segmentIndex, scanFunctionIndex);
                            mTimeSegments[segmentIndex].ScanFunctions[scanFunctionIndex].mChargeState = mAcquisitionMethod.ChargeState(
                                                                                        segmentIndex, scanFunctionIndex);
                            scanFunctionIndex++;
                        }
                        while(scanFunctionIndex < mTimeSegments[segmentIndex].NumberOfScanFunctions);
                    }
                    segmentIndex++;
                }
                while(segmentIndex < mNumberOfTimeSegments);
            }

            return true;
        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        private unsafe bool LoadFileInformation()
        {
            
            // Without section names nothing is read and the method returns false. Once they exist
            // it returns true even if opening or reading the acquisition section fails, leaving
            // the constructor defaults in place.
            if (mSectionNames != null)
            {
                // The && short-circuits, so the native header read runs only after the acquisition
                // section opened and mFileHandle is set.
                if (OpenAcquisitionSection() && MSRetCode.MSERR_None == PeltetecFile.MS_GetAcquInfoEx(mFileHandle, mAcquisitionInformation))
                {
                    unsafe
                    {
                        DF_ACQINFO_EX* acquisitionInformation = mAcquisitionInformation;
                        // Each member comes from a fixed byte offset in the filled buffer, read as
                        // ushort or int to match the field's width.
                        mFileVersion = *((ushort*)acquisitionInformation);
                        mModuleType = *((ushort*)((nint)acquisitionInformation + 2));
                        mModuleAddress = *((ushort*)((nint)acquisitionInformation + 4));
                        mDataType = (MassDataType)(*((int*)((nint)acquisitionInformation + 6)));
                        mAcquisitionStartTime = *((int*)((nint)acquisitionInformation + 28));
                        mAcquisitionEndDateTime = *((int*)((nint)acquisitionInformation + 32));
                        mNumberOfTimeSegments = *((ushort*)((nint)acquisitionInformation + 36));
                        mFirstScanNumber = *((int*)((nint)acquisitionInformation + 38));
                        mLastScanNumber = *((int*)((nint)acquisitionInformation + 42));
                        // The spectrum count is inclusive of both ends, for example first scan 5
                        // and last scan 14 give 14 - 5 + 1 = 10 spectra.
                        mNumberOfSpectra = *((int*)((nint)acquisitionInformation + 42)) - *((int*)((nint)acquisitionInformation + 38)) + 1;
                        mHasTurboDDSSegments = *((ushort*)((nint)acquisitionInformation + 2540));
                        mSampleNotes = new string((char*)((nint)acquisitionInformation + 966));
                        // The method is loaded only after time segments load, because
                        // LoadAcquisitionMethod writes into the mTimeSegments entries and relies
                        // on the module type, address and segment count read just above.
                        if (LoadTimeSegments())
                        {
                            LoadAcquisitionMethod();
                        }
                    }
                    
                    // These three loads run whenever the header read succeeded, whether or not
                    // time segments or the method loaded.
                    LoadSectionMSResults();
                    LoadSamplePrep();
                    LoadRecalcLog();
                }
                return true;
            }
            return false;
        }

        private void LoadTimeSegmentsAndMethod()
        {
            // Same segment-then-method sequence as in LoadFileInformation; the method is loaded
            // only if the segments loaded.
            if (LoadTimeSegments())
            {
                LoadAcquisitionMethod();
            }
        }

        private unsafe void GetSamplePrepMod8200(DF_SAMPLEPREPINFO * aSamplePrepInfo)
        {
            // Reads three ushort fields of the sample-prep record at byte offsets 22, 26 and 34.
            mVialNumber = *(ushort *)((nint)aSamplePrepInfo + 22);
            // The raw volume is in tenths of a microliter, so a stored 25 becomes 2.5.
            mInjectionVolumeInMicroLiter = (double)(uint)(*(ushort *)((nint)aSamplePrepInfo + 26))/10.0;
            mActualNumberOfInjections = *(ushort *)((nint)aSamplePrepInfo + 34);
        }

        /// <summary>
        /// Sets the scan function type with the input information
        /// </summary>
        /// <param name="segmentIndex"></param>
        /// <param name="scanFunctionIndex"></param>
        private void SetScanType(int segmentIndex, int scanFunctionIndex)
        {
            // For the "32x-MS" instrument type the scan function's mScanType is not set from the
            // method and keeps its existing value. InstrumentType re-reads the buffer on every
            // call.
            if (InstrumentType != "32x-MS")
            {
                mTimeSegments[segmentIndex].ScanFunctions[scanFunctionIndex].mScanType =
                                                        mAcquisitionMethod.ScanFunctionScanType(segmentIndex,
                                                        scanFunctionIndex);
            }
        }

        #endregion

        #region Virtual functions
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in the same cleanup, which frees the unmanaged buffer and closes
            // the section handle and the method.
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }
        #endregion

        #region Inherited functions

        /// <summary>
        /// IDisposable's member function, used to implement IDisposable.Dispose()
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // After explicit disposal the finalizer would have nothing left to release, so it is
            // suppressed.
            GC.SuppressFinalize(this);
        }

        #endregion

        #region Member variables
        private int mNumberOfSpectra;
        private int mNumberOfTimeSegments;
        private int mFirstScanNumber;
        private int mLastScanNumber;
        private int mSampleType;
        private int mFileVersion;
        private int mMethodVersion;
        private int mAcquisitionStartTime;
        private int mAcquisitionEndDateTime;
        private MassDataType mDataType;
        /// <summary>
        /// Copied from the header at offset 2540, although the HasTurboDDSSegments getter reads the
        /// buffer directly.
        /// </summary>
        private int mHasTurboDDSSegments;
        /// <summary>
        /// Unmanaged DF_ACQINFO_EX record
        /// </summary>
        private unsafe DF_ACQINFO_EX* mAcquisitionInformation;
        /// <summary>
        /// Read from the acquisition information
        /// </summary>
        private int mModuleType;
        /// <summary>
        /// Read from the acquisition information
        /// </summary>
        private int mModuleAddress;
        /// <summary>
        /// One entry per time segment; LoadAcquisitionMethod fills scan types, thresholds and
        /// per-scan-function values into these entries.
        /// </summary>
        private PeltetecTimeSegment[] mTimeSegments;
        /// <summary>
        /// Unmanaged acquisition section handle
        /// </summary>
        private unsafe ACQ_tag* mFileHandle;
        /// <summary>
        /// Null until the factory returns a method, and reset to null by Close.
        /// </summary>
        private PeltetecMethod mAcquisitionMethod;
        private int mCalibrationLevelOneBased;
        private string mSampleNotes;
        private int mIonizationMode;
        private int mRack;
        private int mVialNumber;
        private string mVialName;
        private string mTrayName;
        private double mInjectionVolumeInMicroLiter;
        private int mActualNumberOfInjections;
        private string mDataHandlingMethodName;
        /// <summary>
        /// Starts at -1 like the other values that have not been read.
        /// </summary>
        private int mNumberOfUserTraces;
        private double mMultiplier;
        private double mDivisor;
        #endregion
    }
}
