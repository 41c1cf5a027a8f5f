using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    /// <summary>
    /// A wrapper around the unmanaged PeltetecMethod class
    /// </summary>
    internal abstract class PeltetecMethod : IDisposable
    {
        #region Constructor, destructor

        /// <summary>
        /// Base for the method readers. The constructor stores the module identity and the file
        /// name pointer, then opens the method section and reads it. Only the pointer is kept, so
        /// the caller's null-terminated name must stay valid while this object opens the section.
        /// </summary>
        protected unsafe PeltetecMethod(sbyte* aFileName, int aModuleType, int aModuleAddress)
        {
            mModuleType = aModuleType;
            mModuleAddress = aModuleAddress;

            mFileName = aFileName;
            mSectionHandle = null;

            // Order matters: ReadMethod needs the section handle that OpenMethodSection sets. Both
            // run before any derived constructor body, so ReadMethod can rely only on the fields
            // set here and on field initializers.
            OpenMethodSection();
            ReadMethod();
        }

        ~PeltetecMethod()
        {
            Dispose(false);
        }

        /// <summary>
        /// The explicit path and the finalizer path both end in Close, so the same release happens
        /// either way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                OnDispose();
            }
            else
            {
                OnFinalize();
            }
        }

        /// <summary>
        /// IDisposable's member function, used to implement IDisposable.Dispose()
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // With the finalizer suppressed, a disposed object is not closed a second time by the
            // collector.
            GC.SuppressFinalize(this);
        }
        #endregion

        #region public functions to access the method

        /// <summary>
        /// The version as read from the method section
        /// </summary>
        public abstract int VersionID
        {
            get;
        }

        /// <summary>
        /// The number of time segments in the method
        /// </summary>
        public abstract int NumberOfTimeSegments
        {
            get;
        }

        /// <summary>
        /// Given a zero-based time segment index, retrieves
        /// the number of scan functions in the segment
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <returns></returns>
        public abstract int NumberOfScanFunctions(int aZeroBasedSegmentIndex);

        /// <summary>
        /// Given a zero-based time segment index, retrieves the overall scan type of the first
        /// scan function (and all others): Full-Scan, SIM or MRM
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <returns></returns>
        public abstract PeltetecScanType SegmentScanType(int aZeroBasedSegmentIndex);

        /// <summary>
        /// Given a zero-based segment index and a zero-based scan function index, retrieves
        /// the scan's type: full-scan, SIM or MRM.
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <returns></returns>
        public abstract PeltetecScanType ScanFunctionScanType(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex);

        /// <summary>
        /// Given a zero-based segment index and a zero-based scanfunction index, retreives the
        /// precursor ion for the scan function.
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <param name="aZeroBasedScanFunctionIndex"></param>
        /// <returns></returns>
        public abstract double PrecursorIon(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex);

        /// <summary>
        /// Given a zero-based segment index and a zero-based scanfunction index, retreives the
        /// ionization mode, i.e. APCI or ESI
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <param name="aZeroBasedScanFunctionIndex"></param>
        public abstract PeltetecIonizationMode IonizationMode(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex);

        /// <summary>
        /// Given a zero-based segment index and a zero-based scanfunction index, retreives the
        /// polarity of the scan function
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <param name="aZeroBasedScanFunctionIndex"></param>
        public abstract PeltetecPolarity Polarity(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex);

        /// <summary>
        /// Given a zero-based segment index and a zero-based scanfunction index, retrieves the
        /// voltage that is applied on the ion fragmentor
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <param name="aZeroBasedScanFunctionIndex"></param>
        public abstract double FragmentorVoltage(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex);

        /// <summary>
        /// Given a zero-based segment index, retrieves mass threshold
        /// </summary>
        public abstract double MassThreshold(int aZeroBasedSegmentIndex);

        /// <summary>
        /// Given a zero-based segment index and a zero-based scanfunction index, retreives the
        /// charge state for the giving scan function.
        /// </summary>
        /// <param name="aZeroBasedSegmentIndex"></param>
        /// <param name="aZeroBasedScanFunctionIndex"></param>
        public abstract int ChargeState(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex);

        /// <summary>
        /// Retrieves a list of time segments read from the method section
        /// </summary>
        /// <returns></returns>
        public virtual IPeltetecTimeSegment[] GetTimeSegments()
        {
            // The segments a data file holds are read from its acquisition section (CyleNo); a
            // method section alone gives none.
            return new IPeltetecTimeSegment[0];
        }

        #endregion

        #region Hidden functions

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected abstract bool ReadMethod();

        private void OnDispose()
        {
            #region Close()
            Close();
            #endregion
        }

        private void OnFinalize()
        {
            #region Close()
            Close();
            #endregion
        }

        /// <summary>
        /// Close can run more than once: directly, from Dispose, from the finalizer and from
        /// CyleNo.Close. The handle is cleared after closing, so the section is closed only once.
        /// FreeMethod runs on every Close, so implementations must tolerate repeat calls.
        /// </summary>
        public void Close()
        {
            unsafe
            {
                DIR* dir = mSectionHandle;
                if (!(0 == (nint)dir))
                {
                    #region PeltetecSection.CloseSection
                    PeltetecSection.CloseSection(dir);
                    #endregion
                    mSectionHandle = null;
                }
            }
            FreeMethod();
        }

        /// <summary>
        /// Opens the file's method section
        /// </summary>
        /// <returns></returns>
        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool OpenMethodSection()
        {
            bool result;
            unsafe
            {
                // A null handle means the section could not be opened. It is stored anyway, so
                // Close skips closing it.
                DIR* dir = PeltetecSection.OpenMethod(mFileName, mModuleType, mModuleAddress);
                mSectionHandle = dir;

                if ((nint)dir == 0)
                {
                    result = false;
                }
                else
                {
                    result = true;
                }
            }

            return result;

        }

        /// <summary>
        /// Releases whatever ReadMethod loaded. See Close for when and how often it runs.
        /// </summary>
        protected abstract void FreeMethod();

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool SegmentIndexIsValid(int aSegmentIndex)
        {
            bool result;
            int segmentIsValid;

            // The valid range is zero up to NumberOfTimeSegments minus one. With 3 segments,
            // indexes 0, 1 and 2 pass, while -1 and 3 fail.
            if (aSegmentIndex >= 0 && aSegmentIndex < NumberOfTimeSegments)
            {
                segmentIsValid = 1;
            }
            else
            {
                segmentIsValid = 0;
            }

            if ((byte)segmentIsValid != 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;

        }

        [return: MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected bool ScanFunctionIndexIsValid(int aSegmentIndex, int aScanFunctionIndex)
        {
            int indexesAreValid;
            bool result;

            int segmentIsValid;

            if (aSegmentIndex >= 0 && aSegmentIndex < NumberOfTimeSegments)
            {
                segmentIsValid = 1;
            }
            else
            {
                segmentIsValid = 0;
            }

            // The segment is checked first and && short-circuits, so NumberOfScanFunctions is only
            // asked about a valid segment index.
            if ((byte)segmentIsValid != 0 && aScanFunctionIndex >= 0 && aScanFunctionIndex < NumberOfScanFunctions(aSegmentIndex))
            {
                indexesAreValid = 1;
            }
            else
            {
                indexesAreValid = 0;
            }

            if ((byte)indexesAreValid != 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }

            return result;

        }
        #endregion

        #region Member variables

        /// <summary>
        /// Null whenever the section is not open.
        /// </summary>
        protected unsafe DIR* mSectionHandle;

        protected int mModuleType;
        protected int mModuleAddress;
        protected unsafe sbyte* mFileName;

        #endregion
    }
}
