/*
 * Keeps one method section in a native buffer and answers per-segment and per-scan-function
 * queries by reading fixed byte offsets in it. ReadMethod fills mMethod and mMethodSize. Until
 * then, and after FreeMethod or Dispose, every accessor returns its fallback value. Segments are
 * 649-byte records counted from the start of the buffer. The 16-bit scan-type code at offset 101
 * of a segment decides which layout the per-scan-function fields use. Before any dereference, each
 * read is checked by MethodContains against the allocated size.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    internal class PeltetecMethod200 : PeltetecMethod
    {
        /// <summary>
        /// Start of the native buffer that holds the method section, or null before ReadMethod and
        /// after FreeMethod. It is owned by this instance and released through NativeModule.free.
        /// </summary>
        protected unsafe MAXSATURNFILEMETHOD* mMethod;
        /// <summary>
        /// Byte count that MethodContains checks reads against. It is zero whenever the buffer is
        /// absent, so no offset passes then.
        /// </summary>
        private int mMethodSize;

        public unsafe PeltetecMethod200(sbyte* aFileName, int aModuleType, int aModuleAddress) : base(aFileName, aModuleType, aModuleAddress)
        {
            mMethod = null;
        }

        private void ReleaseOnDispose()
        {
            FreeMethod();
        }

        private void ReleaseOnFinalize()
        {
            FreeMethod();
        }

        /// <summary>
        /// True only if the aSize bytes at aOffset fit inside the buffer. aOffset is long so that
        /// segment arithmetic does not wrap before the compare. For example, with mMethodSize 700,
        /// segment 1's scan-type field at 649+101=750 fails.
        /// </summary>
        private bool MethodContains(long aOffset, int aSize)
        {
            return aOffset >= 0 && aOffset + aSize <= mMethodSize;
        }

        /// <summary>
        /// Reads the unsigned 16-bit value in the first two bytes of the buffer, or returns -1 when
        /// there is no buffer or it is shorter than two bytes.
        /// </summary>
        public override unsafe int VersionID
        {
            get
            {
                MAXSATURNFILEMETHOD* method = mMethod;
                if (method != null && MethodContains(0, 2))
                {
                    return *(ushort*)method;
                }
                return -1;
            }
        }
        /// <summary>
        /// Reads a 32-bit integer at byte 26 of the buffer, or returns -1 when that field is
        /// unavailable.
        /// </summary>
        public override unsafe int NumberOfTimeSegments
        {
            get
            {
                MAXSATURNFILEMETHOD* method = mMethod;
                if (method != null && MethodContains(26, 4))
                {
                    return *(int*)((byte*)method + 26);
                }
                return -1;
            }
        }

        /// <summary>
        /// Starts at 1, so a missing buffer, a rejected index or an out-of-range field still yields
        /// one scan function.
        /// </summary>
        public override unsafe int NumberOfScanFunctions(int aZeroBasedSegmentIndex)
        {
            int count = 1;
            long offset = (long)aZeroBasedSegmentIndex * 649;
            if (mMethod != null && SegmentIndexIsValid(aZeroBasedSegmentIndex) && MethodContains(offset + 101, 2))
            {
                byte* segment = (byte*)mMethod + aZeroBasedSegmentIndex * 649;
                // Only scan-type codes 3, 4 and 6 store an explicit count, a ushort at segment
                // offset 221. Every other code is treated as a single scan function. For segment 2
                // the code is read at 1298+101=1399.
                switch (*(ushort*)(segment + 101))
                {
                    case 3:
                    case 4:
                    case 6:
                        if (MethodContains(offset + 221, 2))
                        {
                            count = *(ushort*)(segment + 221);
                        }
                        break;
                    default:
                        count = 1;
                        break;
                }
            }
            return count;
        }

        /// <summary>
        /// Maps the segment's 16-bit code at offset 101 to PeltetecScanType. Codes 0–6 map one to
        /// one, and 7 and unknown codes become Unspecified. This is the same table as
        /// ConvertNativeScanType.
        /// </summary>
        public override unsafe PeltetecScanType SegmentScanType(int aZeroBasedSegmentIndex)
        {
            if (mMethod != null && SegmentIndexIsValid(aZeroBasedSegmentIndex) && MethodContains((long)aZeroBasedSegmentIndex * 649 + 101, 2))
            {
                PeltetecScanType scanType;
                switch (*(ushort*)((byte*)mMethod + aZeroBasedSegmentIndex * 649 + 101))
                {
                    case 0:
                        scanType = PeltetecScanType.FullScan;
                        break;
                    case 1:
                        scanType = PeltetecScanType.SelectedIonStorage;
                        break;
                    case 2:
                        scanType = PeltetecScanType.MSMS;
                        break;
                    case 3:
                        scanType = PeltetecScanType.AutomatedMethodDevelopment;
                        break;
                    case 4:
                        scanType = PeltetecScanType.MultipleReactionMonitoring;
                        break;
                    case 5:
                        scanType = PeltetecScanType.MSn;
                        break;
                    case 6:
                        scanType = PeltetecScanType.MicroSelectedIonStorage;
                        break;
                    case 7:
                        scanType = PeltetecScanType.Unspecified;
                        break;
                    default:
                        scanType = PeltetecScanType.Unspecified;
                        break;
                }
                return scanType;
            }
            return PeltetecScanType.Unspecified;
        }

        /// <summary>
        /// Scan type is stored per segment, so every scan function in a segment reports the
        /// segment's type.
        /// </summary>
        public override PeltetecScanType ScanFunctionScanType(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            return SegmentScanType(aZeroBasedSegmentIndex);
        }

        /// <summary>
        /// The ionization code is the 16-bit value at segment offset 99. Codes 1, 2 and 6 mean EI,
        /// codes 4, 5 and 8–13 mean CI, and anything else is Unspecified. This matches
        /// ConvertNativeIonType.
        /// </summary>
        public override unsafe PeltetecIonizationMode IonizationMode(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            PeltetecIonizationMode mode = PeltetecIonizationMode.Unspecified;
            if (mMethod != null && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex) && MethodContains((long)aZeroBasedSegmentIndex * 649 + 99, 2))
            {
                switch (*(ushort*)((byte*)mMethod + aZeroBasedSegmentIndex * 649 + 99))
                {
                    case 1:
                    case 2:
                    case 6:
                        mode = PeltetecIonizationMode.EI;
                        break;
                    case 4:
                    case 5:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                    case 12:
                    case 13:
                        mode = PeltetecIonizationMode.CI;
                        break;
                    default:
                        mode = PeltetecIonizationMode.Unspecified;
                        break;
                }
            }
            return mode;
        }

        /// <summary>
        /// Reads nothing from the buffer. It returns Positive for any valid segment and
        /// scan-function pair, and Unspecified when the buffer is absent or the indexes are
        /// rejected.
        /// </summary>
        public override unsafe PeltetecPolarity Polarity(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            PeltetecPolarity polarity = PeltetecPolarity.Unspecified;
            if (mMethod != null)
            {
                PeltetecPolarity result;
                if (!ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
                {
                    result = polarity;
                }
                else
                {
                    result = PeltetecPolarity.Positive;
                }
                polarity = result;
            }
            return polarity;
        }

        /// <summary>
        /// Precursor m/z is stored as an integer in tenths, so a stored 1234 becomes 123.4. Zero is
        /// returned for scan types without a precursor and for unreadable fields.
        /// </summary>
        public override unsafe double PrecursorIon(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            double precursor = 0d;
            long offset = (long)aZeroBasedSegmentIndex * 649;
            if (mMethod != null && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex) && MethodContains(offset + 101, 2))
            {
                byte* segment = (byte*)mMethod + aZeroBasedSegmentIndex * 649;
                switch (*(ushort*)(segment + 101))
                {
                    // MSMS has a single precursor, at segment offset 54+171=225.
                    case 2:
                        if (MethodContains(offset + 54 + 171, 4))
                        {
                            precursor = *(int*)(segment + 54 + 171) / 10d;
                        }
                        break;
                    // For codes 3 and 4, the precursor entries are 48 bytes apart, starting at
                    // 54+173. Scan function 1 therefore reads at 54+48+173=275.
                    case 3:
                    case 4:
                        if (MethodContains(offset + 54 + (long)aZeroBasedScanFunctionIndex * 48 + 173, 4))
                        {
                            precursor = *(int*)(segment + 54 + aZeroBasedScanFunctionIndex * 48 + 173) / 10d;
                        }
                        break;
                    // For MSn the entries are 44 bytes apart, starting at 54+171.
                    case 5:
                        if (MethodContains(offset + 54 + (long)aZeroBasedScanFunctionIndex * 44 + 171, 4))
                        {
                            precursor = *(int*)(segment + 54 + aZeroBasedScanFunctionIndex * 44 + 171) / 10d;
                        }
                        break;
                    default:
                        precursor = 0d;
                        break;
                }
            }
            return precursor;
        }

        /// <summary>
        /// The stored value is an unsigned 16-bit number in hundredths, divided by 100 on return. A
        /// stored 1500 gives 15.0, and unreadable fields give 0.
        /// </summary>
        public override unsafe double FragmentorVoltage(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            double voltage = 0d;
            long offset = (long)aZeroBasedSegmentIndex * 649;
            if (mMethod != null && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex) && MethodContains(offset + 101, 2))
            {
                byte* segment = (byte*)mMethod + aZeroBasedSegmentIndex * 649;
                switch (*(ushort*)(segment + 101))
                {
                    case 2:
                        if (MethodContains(offset + 253, 2))
                        {
                            voltage = *(ushort*)(segment + 253);
                        }
                        break;
                    case 3:
                    case 4:
                        if (MethodContains(offset + (long)aZeroBasedScanFunctionIndex * 48 + 255, 2))
                        {
                            voltage = *(ushort*)(segment + aZeroBasedScanFunctionIndex * 48 + 255);
                        }
                        break;
                    // For MSn, the loop scans five 44-byte entries whose 32-bit field at 225 is
                    // nonzero and keeps the last such index. If none is nonzero it stays at 0. The
                    // voltage then comes from offset 253 of that entry, so the requested
                    // scan-function index does not affect the result here.
                    case 5:
                        {
                            int activeIndex = 0;
                            for (int i = 0; i < 5; i++)
                            {
                                if (MethodContains(offset + 225 + i * 44, 4) && *(int*)(segment + 225 + i * 44) != 0)
                                {
                                    activeIndex = i;
                                }
                            }
                            if (MethodContains(offset + activeIndex * 44 + 253, 2))
                            {
                                voltage = *(ushort*)(segment + activeIndex * 44 + 253);
                            }
                            break;
                        }
                    default:
                        voltage = 0d;
                        break;
                }
            }
            return voltage / 100d;
        }

        /// <summary>
        /// Returns the ushort at segment offset 79 as is, with no scaling, or 0 when it cannot be
        /// read.
        /// </summary>
        public override unsafe double MassThreshold(int aZeroBasedSegmentIndex)
        {
            double threshold = 0d;
            if (mMethod != null && SegmentIndexIsValid(aZeroBasedSegmentIndex) && MethodContains((long)aZeroBasedSegmentIndex * 649 + 79, 2))
            {
                threshold = *(ushort*)((byte*)mMethod + aZeroBasedSegmentIndex * 649 + 79);
            }
            return threshold;
        }

        /// <summary>
        /// Reads nothing from the buffer. It returns 1 for a valid pair and -1 when the buffer is
        /// absent or the indexes are rejected.
        /// </summary>
        public override unsafe int ChargeState(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            int charge = -1;
            if (mMethod != null)
            {
                int result;
                if (!ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
                {
                    result = charge;
                }
                else
                {
                    result = 1;
                }
                charge = result;
            }
            return charge;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool ReadMethod()
        {
            // mSectionHandle comes from the base class. Without it there is nothing to read, and
            // the buffer stays untouched.
            DIR* sectionHandle = mSectionHandle;
            if (sectionHandle != null)
            {
                int sectionSize = NativeModule.SizeofSection(sectionHandle);
                // The buffer is sized to the whole section. mMethodSize is recorded only if
                // allocation succeeded with a positive size, so a null buffer leaves every offset
                // check failing.
                void* buffer = NativeModule.malloc((uint)sectionSize);
                mMethod = (MAXSATURNFILEMETHOD*)buffer;
                mMethodSize = (buffer != null && sectionSize > 0) ? sectionSize : 0;
                // Success means allocation worked and _sread reported more than zero bytes. Even
                // when the read fails, the buffer stays assigned and is released later by
                // FreeMethod.
                return buffer != null && NativeModule._sread(mSectionHandle, buffer, (uint)sectionSize) > 0u;
            }
            return false;
        }

        /// <summary>
        /// Frees the buffer and clears both the pointer and the size together, so later accessors
        /// fall back and a repeated call does nothing.
        /// </summary>
        protected override unsafe void FreeMethod()
        {
            MAXSATURNFILEMETHOD* method = mMethod;
            if (method != null)
            {
                NativeModule.free((void*)method);
                mMethod = null;
                mMethodSize = 0;
            }
        }

        /// <summary>
        /// Maps a raw scan-type code to PeltetecScanType using the same table that SegmentScanType
        /// applies inline.
        /// </summary>
        protected PeltetecScanType ConvertNativeScanType(int a200MSNativeScanType)
        {
            PeltetecScanType scanType;
            switch (a200MSNativeScanType)
            {
                case 0:
                    scanType = PeltetecScanType.FullScan;
                    break;
                case 1:
                    scanType = PeltetecScanType.SelectedIonStorage;
                    break;
                case 2:
                    scanType = PeltetecScanType.MSMS;
                    break;
                case 3:
                    scanType = PeltetecScanType.AutomatedMethodDevelopment;
                    break;
                case 4:
                    scanType = PeltetecScanType.MultipleReactionMonitoring;
                    break;
                case 5:
                    scanType = PeltetecScanType.MSn;
                    break;
                case 6:
                    scanType = PeltetecScanType.MicroSelectedIonStorage;
                    break;
                case 7:
                    scanType = PeltetecScanType.Unspecified;
                    break;
                default:
                    scanType = PeltetecScanType.Unspecified;
                    break;
            }
            return scanType;
        }

        /// <summary>
        /// Maps a raw ionization code to PeltetecIonizationMode using the same table that
        /// IonizationMode applies inline.
        /// </summary>
        protected PeltetecIonizationMode ConvertNativeIonType(int a200MSNativeIonType)
        {
            PeltetecIonizationMode mode;
            switch (a200MSNativeIonType)
            {
                case 1:
                case 2:
                case 6:
                    mode = PeltetecIonizationMode.EI;
                    break;
                case 4:
                case 5:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    mode = PeltetecIonizationMode.CI;
                    break;
                default:
                    mode = PeltetecIonizationMode.Unspecified;
                    break;
            }
            return mode;
        }

        /// <summary>
        /// This attribute lets corrupted-state exceptions such as access violations be observed in
        /// this method under the .NET Framework. The finally blocks make sure that base.Dispose
        /// runs with the same flag even if freeing the native buffer throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    FreeMethod();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FreeMethod();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
