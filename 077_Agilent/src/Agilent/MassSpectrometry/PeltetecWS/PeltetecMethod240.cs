/*
 * Reads fields out of a raw method buffer in two native layout revisions and turns them into the
 * program's scan-type, ionization-mode and polarity values. PeltetecMethod240 holds the byte
 * offsets and conversion switches that both revisions share. Each revision class loads its section
 * into one malloc'd block in ReadMethod, keeps the pointer and the byte count actually read, and
 * reads every field at a computed address. The address is the segment index times that revision's
 * SegmentSize, plus the scan-function index times ScanFunctionSize where the field belongs to a
 * scan function, plus the field offset. IsWithinMethod checks every read against the loaded byte
 * count, and FreeMethod releases the block on Dispose.
 */
using System.Runtime.InteropServices;

using Agilent.MassSpectrometry.PeltetecWS.MS4000;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    // ============================================
    #region PeltetecMethod240
    // ============================================

    internal abstract class PeltetecMethod240 : PeltetecMethod
    {
        #region Native layout

        /// <summary>
        /// Stride in bytes between consecutive scan functions inside a segment; the
        /// per-scan-function readers multiply the scan-function index by it. Both revision classes
        /// share all of these offsets, and only their private SegmentSize differs.
        /// </summary>
        protected const int ScanFunctionSize = 1444;
        /// <summary>
        /// Added to the start of the whole buffer rather than to a segment, so the time-segment
        /// count is read once per method.
        /// </summary>
        protected const int TimeSegmentsOffset = 684;
        /// <summary>
        /// The segment-level offsets (this one, ScanFunctionCountOffset and MassThresholdOffset)
        /// are added to the segment start only, with no scan-function term.
        /// </summary>
        protected const int SegmentScanTypeOffset = 5919;
        protected const int ScanFunctionCountOffset = 5923;
        /// <summary>
        /// The scan-function-level offsets from here down are added to the segment start plus the
        /// scan-function index times ScanFunctionSize.
        /// </summary>
        protected const int ScanFunctionScanTypeOffset = 5953;
        protected const int StartMassesOffset = 6179;
        protected const int NumIonsToReadOffset = 6539;
        /// <summary>
        /// Start of a table of entries OffsetEntrySize bytes apart; FragmentorVoltage picks an
        /// entry from this table using the ion count at NumIonsToReadOffset.
        /// </summary>
        protected const int FirstOffsetValueOffset = 6567;
        protected const int OffsetEntrySize = 46;
        protected const int IonTypeOffset = 7089;
        protected const int PolarityOffset = 7093;
        protected const int ChargeStateOffset = 7305;
        protected const int MassThresholdOffset = 7365;

        #endregion

        // ----------------------

        #region Construction

        protected unsafe PeltetecMethod240(sbyte* aFileName,int aModuleType,int aModuleAddress)
            : base(aFileName,aModuleType,aModuleAddress)
        {}

        #endregion

        // ----------------------

        #region Value conversion

        protected PeltetecScanType ConvertNativeScanType(MSScanType aNativeScanType)
        {
            // Maps the native scan-type enum onto the program's scan type. Several native values
            // share one result (Normal and Scan both give FullScan), and any value not listed,
            // including an unrecognised integer read from the buffer, gives Unspecified.
            PeltetecScanType result;

            // The value passed in comes from a raw int cast to the enum, so the default branch is
            // what handles corrupt or newer values.
            switch (aNativeScanType) {
                case MSScanType.Normal:
                    result = PeltetecScanType.FullScan;
                    break;
                case MSScanType.Scan:
                    result = PeltetecScanType.FullScan;
                    break;
                case MSScanType.SIM:
                    result = PeltetecScanType.SelectedIonStorage;
                    break;
                case MSScanType.uSIM:
                    result = PeltetecScanType.MicroSelectedIonStorage;
                    break;
                case MSScanType.MS_MS:
                    result = PeltetecScanType.MSMS;
                    break;
                case MSScanType.MS_n:
                    result = PeltetecScanType.MSn;
                    break;
                case MSScanType.HR_SIM:
                    result = PeltetecScanType.HighResolution;
                    break;
                case MSScanType.HR_Scan:
                    result = PeltetecScanType.AutomatedMethodDevelopment;
                    break;
                case MSScanType.AllIons:
                    result = PeltetecScanType.MultipleReactionMonitoring;
                    break;
                case MSScanType.DDScan:
                    result = PeltetecScanType.DataDependentScanning;
                    break;
                case MSScanType.NLScan:
                    result = PeltetecScanType.NeutralLossScanning;
                    break;
                case MSScanType.ProductScan:
                    result = PeltetecScanType.PrecursorScanning;
                    break;
                default:
                    result = PeltetecScanType.Unspecified;
                    break;
            }

            return result;
        }

        // ----------------------

        protected PeltetecIonizationMode ConvertIonType(MSIonType aNativeIonType)
        {
            // Collapses native ion types to an ionization mode with no sign: EI_Pos and EI_Neg
            // both give EI, and CI_Pos, CI_Neg, DCI and NCI all give CI. The sign is recovered
            // separately by the Polarity readers. Unknown values give Unspecified.
            PeltetecIonizationMode result;

            switch (aNativeIonType) {
                case MSIonType.EI_Pos:
                    result = PeltetecIonizationMode.EI;
                    break;
                case MSIonType.CI_Pos:
                    result = PeltetecIonizationMode.CI;
                    break;
                case MSIonType.EI_Neg:
                    result = PeltetecIonizationMode.EI;
                    break;
                case MSIonType.CI_Neg:
                    result = PeltetecIonizationMode.CI;
                    break;
                case MSIonType.DCI:
                    result = PeltetecIonizationMode.CI;
                    break;
                case MSIonType.NCI:
                    result = PeltetecIonizationMode.CI;
                    break;
                case MSIonType.ESI:
                    result = PeltetecIonizationMode.ESI;
                    break;
                case MSIonType.APCI:
                    result = PeltetecIonizationMode.APCI;
                    break;
                case MSIonType.APPI:
                    result = PeltetecIonizationMode.APPI;
                    break;
                case MSIonType.NanoSpray:
                    result = PeltetecIonizationMode.NanoSpray;
                    break;
                case MSIonType.MALDI:
                    result = PeltetecIonizationMode.MALDI;
                    break;
                default:
                    result = PeltetecIonizationMode.Unspecified;
                    break;
            }

            return result;
        }

        // ----------------------

        protected PeltetecPolarity ConvertPolarity(MSPolarity aPolarity)
        {
            // Only an exact Polarity_Pos gives Positive; every other value, including an
            // unrecognised integer, gives Negative, so this never returns Unspecified.
            return (aPolarity != MSPolarity.Polarity_Pos) ? PeltetecPolarity.Negative : PeltetecPolarity.Positive;
        }

        #endregion

        // ----------------------

        #region Destruction
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Passes the disposing flag straight through to the base class; the buffer is freed in
            // the revision subclasses, which own it.
            if (disposing) {
                base.Dispose(true);
            }
            else {
                base.Dispose(false);
            }
        }

        #endregion
    }

    #endregion

    // ============================================
    #region PeltetecMethod240Rev3
    // ============================================

    internal class PeltetecMethod240Rev3 : PeltetecMethod240
    {
        /// <summary>
        /// Byte stride between consecutive time segments in this revision. Segment n starts at n *
        /// 31750 from the buffer start, so segment 2 starts at byte 63500.
        /// </summary>
        private const int SegmentSize = 31750;

        /// <summary>
        /// Start of the malloc'd copy of the section, or null before ReadMethod succeeds in
        /// allocating and after FreeMethod. The readers only ever use it as a byte pointer for
        /// offset arithmetic.
        /// </summary>
        protected unsafe MS4000.__MIDL___MIDL_itf__4000CMth_0000_0103* mMethod;
        /// <summary>
        /// Count of bytes in mMethod that were actually read, which is at most the allocated size.
        /// IsWithinMethod bounds every read by it, so a short read shrinks what may be accessed,
        /// and it is zero whenever no buffer is held.
        /// </summary>
        private int mMethodSize;

        // ----------------------

        #region Construction

        public unsafe PeltetecMethod240Rev3(sbyte* aFileName,int aModuleType,int aModuleAddress)
            : base(aFileName,aModuleType,aModuleAddress)
        {}

        #endregion

        // ----------------------

        #region Destruction
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Both branches free the same native block, because the malloc'd buffer is unmanaged
            // in either disposal path.
            if (disposing) {
                // Get rid of "managed" resources
                try {
                    // FreeMethod runs inside try so that the finally still calls base.Dispose if
                    // freeing throws.
                    FreeMethod();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                // Get rid of "unmanaged" resources
                try {
                    FreeMethod();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
        
        #endregion

        // ----------------------

        #region Revision-specific methods in sub-classes

        #region Properties

        public override unsafe int VersionID {
            // The version is the first two bytes of the buffer as an unsigned short, widened to
            // int; -1 means no buffer or fewer than two bytes read.
            get {
                unsafe {
                    MS4000.__MIDL___MIDL_itf__4000CMth_0000_0103* lNativeMethod;
                    int lResult = -1;

                    lNativeMethod = mMethod;
                    // The null test comes first, and IsWithinMethod also returns false when
                    // mMethod is null, so a freed object reads as -1 instead of dereferencing.
                    if ((lNativeMethod != null) && IsWithinMethod((byte*)lNativeMethod,sizeof(ushort))) {
                        lResult = *(ushort*)lNativeMethod;
                    }

                    return lResult;
                }
            }
        }

        // -------------------

        public override unsafe int NumberOfTimeSegments {
            // Reads a 4-byte int at TimeSegmentsOffset from the buffer start, giving -1 when no
            // buffer is held or the buffer ends before offset 688.
            get {
                unsafe {
                    MS4000.__MIDL___MIDL_itf__4000CMth_0000_0103* lNativeMethod;
                    int lResult = -1;

                    lNativeMethod = mMethod;
                    if ((lNativeMethod != null) && IsWithinMethod((byte*)lNativeMethod + TimeSegmentsOffset,sizeof(int))) {
                        lResult = *(int*)((byte*)lNativeMethod + TimeSegmentsOffset);
                    }

                    return lResult;
                }
            }
        }

        // -------------------

        public override unsafe int NumberOfScanFunctions(int aZeroBasedSegmentIndex)
        {
            // Reads the 2-byte scan-function count at the segment start plus
            // ScanFunctionCountOffset. For segment 1 that is 31750 + 5923 = 37673. The base-class
            // SegmentIndexIsValid check must pass before the address is computed.
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex)
                && IsWithinMethod((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + ScanFunctionCountOffset,sizeof(ushort))) {
                return *(ushort*)((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + ScanFunctionCountOffset);
            }
            else {
                // Failure returns 1, not -1, so a caller looping over scan functions still visits
                // index 0, and the per-scan-function readers then return their own fallback
                // values.
                return 1;
            }
        }

        // -------------------

        public override unsafe PeltetecScanType SegmentScanType(int aZeroBasedSegmentIndex)
        {
            // The segment scan type is a 4-byte int at the segment start plus
            // SegmentScanTypeOffset, cast to the native enum and then converted; a missing buffer,
            // an invalid index or a short buffer gives Unspecified.
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex)
                && IsWithinMethod((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + SegmentScanTypeOffset,sizeof(int))) {
                unsafe {
                    MS4000.MSScanType lNativeScanType;

                    lNativeScanType = (MS4000.MSScanType)(*(int*)((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + SegmentScanTypeOffset));
                    return ConvertNativeScanType(lNativeScanType);
                }
            }
            else {
                return PeltetecScanType.Unspecified;
            }
        }

        // -------------------

        public override unsafe PeltetecScanType ScanFunctionScanType(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // ScanFunctionIndexIsValid comes from the base class and is checked before any address
            // is formed; the bounds check on the computed address follows.
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lScanFunction;
                    MS4000.MSScanType lNativeScanType;

                    // Address of the scan function: for segment 1, scan function 2 it is 31750 + 2
                    // * 1444 = 34638 bytes from the buffer start, and its scan type is then read
                    // at 34638 + 5953 = 40591.
                    lScanFunction = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // A buffer that passed the index checks but was read short still ends here
                    // with Unspecified rather than reading past mMethodSize.
                    if (!IsWithinMethod(lScanFunction + ScanFunctionScanTypeOffset,sizeof(int))) {
                        return PeltetecScanType.Unspecified;
                    }
                    lNativeScanType = (MS4000.MSScanType)(*(int*)(lScanFunction + ScanFunctionScanTypeOffset));
                    return ConvertNativeScanType(lNativeScanType);
                }
            }
            else {
                return PeltetecScanType.Unspecified;
            }
        }

        // -------------------

        public override unsafe PeltetecIonizationMode IonizationMode(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Starts as Unspecified, so every failed check falls through to the single return
            // without a separate early exit.
            PeltetecIonizationMode lResult = PeltetecIonizationMode.Unspecified;

            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lScanFunction;
                    MS4000.MSIonType lNativeIonType;

                    lScanFunction = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // The ion type is a 4-byte int at IonTypeOffset inside the scan function.
                    // Positive and negative variants give the same mode here.
                    if (IsWithinMethod(lScanFunction + IonTypeOffset,sizeof(int))) {
                        lNativeIonType = (MS4000.MSIonType)(*(int*)(lScanFunction + IonTypeOffset));
                        lResult = ConvertIonType(lNativeIonType);
                    }
                }
            }

            return lResult;
        }

        // -------------------

        public override unsafe PeltetecPolarity Polarity(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Polarity is derived from two fields of the same scan function: the ion type and the
            // polarity word. Either one out of range leaves Unspecified.
            PeltetecPolarity lResult = PeltetecPolarity.Unspecified;

            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    MS4000.MSPolarity lNativePolarity;

                    // Although named lSegment, this points at the scan function (segment start
                    // plus scan-function stride), as it does in PrecursorIon and
                    // FragmentorVoltage.
                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // Both fields are checked before either one is read, so the switch below can
                    // read the ion type without a second bounds check.
                    if (!IsWithinMethod(lSegment + IonTypeOffset,sizeof(int)) || !IsWithinMethod(lSegment + PolarityOffset,sizeof(int))) {
                        return lResult;
                    }
                    lNativePolarity = (MS4000.MSPolarity)(*(int*)(lSegment + PolarityOffset));
                    // The polarity field is used only for CI_Neg and the ion types after it.
                    // EI_Pos and CI_Pos always report Positive, EI_Neg always reports Negative, and an unrecognised ion
                    // type reports Unspecified. Both fields are range checked first, so a
                    // truncated buffer returns Unspecified.
                    switch ((MS4000.MSIonType)(*(int*)(lSegment + IonTypeOffset))) {
                        case MS4000.MSIonType.EI_Pos:
                            lResult = PeltetecPolarity.Positive;
                            break;
                        case MS4000.MSIonType.CI_Pos:
                            lResult = PeltetecPolarity.Positive;
                            break;
                        case MS4000.MSIonType.EI_Neg:
                            lResult = PeltetecPolarity.Negative;
                            break;
                        case MS4000.MSIonType.CI_Neg:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.DCI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.NCI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.ESI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.APCI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.APPI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.NanoSpray:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.MALDI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        default:
                            lResult = PeltetecPolarity.Unspecified;
                            break;
                    }
                }
            }

            return lResult;
        }

        // -------------------

        public override unsafe double PrecursorIon(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Returns the precursor mass in the stored unit divided by ten, 0 when the scan type
            // has no precursor, and -1 when no buffer is held, an index is invalid or either
            // header field lies beyond the data read.
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    MS4000.MSScanType lNativeScanType;
                    int lNumIonsToRead;
                    int lPrecursorMass = 0;

                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // The scan type and the ion count are both required before the switch; a
                    // buffer too short for either gives -1 instead of 0.
                    if (!IsWithinMethod(lSegment + ScanFunctionScanTypeOffset,sizeof(int)) || !IsWithinMethod(lSegment + NumIonsToReadOffset,sizeof(ushort))) {
                        return -1;
                    }
                    lNativeScanType = (MS4000.MSScanType)(*(int*)(lSegment + ScanFunctionScanTypeOffset));
                    // The ion count is an unsigned 2-byte value, so it is never negative and the
                    // >= 1 test below rejects only zero.
                    lNumIonsToRead = *(ushort*)(lSegment + NumIonsToReadOffset);
                    switch (lNativeScanType) {
                        // MS_MS and MS_n take the first start mass whenever at least one ion is
                        // configured.
                        case MS4000.MSScanType.MS_MS:
                        case MS4000.MSScanType.MS_n: {
                            if ((lNumIonsToRead >= 1) && IsWithinMethod(lSegment + StartMassesOffset,sizeof(int))) {
                                lPrecursorMass = *(int*)(lSegment + StartMassesOffset);
                            }
                        } break;
                        // uSIM takes the first start mass only when exactly one ion is configured;
                        // with two or more ions the result stays 0.
                        case MS4000.MSScanType.uSIM: {
                            if ((lNumIonsToRead == 1) && IsWithinMethod(lSegment + StartMassesOffset,sizeof(int))) {
                                lPrecursorMass = *(int*)(lSegment + StartMassesOffset);
                            }
                        } break;
                        default: break;
                    }

                    // The stored mass is an int in tenths, so 5005 gives 500.5. Scan types that
                    // are not listed, or a start-mass field beyond the data read, leave 0 and
                    // return 0.0.
                    return lPrecursorMass/10.0;
                }
            }
            else {
                return -1;
            }
        }

        // -------------------

        public override unsafe double FragmentorVoltage(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Returns 0 on every failure path, including a missing buffer and a short buffer, so 0
            // cannot be told apart from a stored value of zero.
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    MS4000.MSScanType lNativeScanType;
                    int lFragmentorIndex;
                    int lFragmentorValue = 0;

                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // Only the scan-type field is required up front; the ion count is checked
                    // inside the switch, because other scan types never read it.
                    if (!IsWithinMethod(lSegment + ScanFunctionScanTypeOffset,sizeof(int))) {
                        return 0;
                    }
                    lNativeScanType = (MS4000.MSScanType)(*(int*)(lSegment + ScanFunctionScanTypeOffset));
                    switch (lNativeScanType) {
                        case MS4000.MSScanType.MS_MS:
                        case MS4000.MSScanType.MS_n:
                        case MS4000.MSScanType.AllIons: {
                            // The last configured ion picks the table entry: a count of 3 gives
                            // index 2. An ion count of 0, or a count field beyond the data read,
                            // gives -1 and skips the read.
                            lFragmentorIndex = IsWithinMethod(lSegment + NumIonsToReadOffset,sizeof(ushort)) ? *(ushort*)(lSegment + NumIonsToReadOffset) - 1 : -1;
                            // Entry address is FirstOffsetValueOffset + index * OffsetEntrySize,
                            // so index 2 reads at 6567 + 92 = 6659 within the scan function; the
                            // entry is bounds checked on its own because a large ion count can
                            // reach past the buffer.
                            if ((lFragmentorIndex >= 0) && IsWithinMethod(lSegment + FirstOffsetValueOffset + lFragmentorIndex*OffsetEntrySize,sizeof(ushort))) {
                                lFragmentorValue = *(ushort*)(lSegment + FirstOffsetValueOffset + lFragmentorIndex*OffsetEntrySize);
                            }
                        } break;
                        default: break;
                    }

                    // The entry is an unsigned short in hundredths, so 13500 gives 135.0.
                    return lFragmentorValue/100.0;
                }
            }
            else {
                return 0;
            }
        }
            
        // -------------------

        public override unsafe double MassThreshold(int aZeroBasedSegmentIndex)
        {
            // -1 marks a missing buffer, an invalid segment or a threshold beyond the data read;
            // any stored value is 0 to 65535, so it cannot collide with -1.
            double lResult = -1;

            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex)) {
                unsafe {
                    byte* lSegment;

                    // The threshold is a segment-level field, so only the segment stride is added
                    // here.
                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize;
                    if (IsWithinMethod(lSegment + MassThresholdOffset,sizeof(ushort))) {
                        // The unsigned short is widened to double with no scaling, unlike
                        // PrecursorIon and FragmentorVoltage.
                        lResult = *(ushort*)(lSegment + MassThresholdOffset);
                    }
                }
            }

            return lResult;
        }
            
        // -------------------

        public override unsafe int ChargeState(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // -1 is the failure value; a stored charge state is an unsigned short, so it is 0 or
            // more.
            int lChargeState = -1;
            
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    
                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // Charge state is per scan function and is read from the same scan-function
                    // base used by the other per-scan-function readers.
                    if (IsWithinMethod(lSegment + ChargeStateOffset,sizeof(ushort))) {
                        lChargeState = *(ushort*)(lSegment + ChargeStateOffset);
                    }
                }
            }

            return lChargeState;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Copies the whole section behind mSectionHandle into one malloc'd block sized by
        /// SizeofSection, and returns false when there is no handle, the allocation fails or no
        /// bytes are read. Every reader depends on this having set mMethod and mMethodSize.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool ReadMethod()
        {
            MS4000.__MIDL___MIDL_itf__4000CMth_0000_0103* lNativeMethod;
            int lSize;
            uint lBytesRead;
            bool lResult = true;
            
            if (mSectionHandle != null) {
                lSize = Module1.SizeofSection(mSectionHandle);
                // The size is taken from the section itself, so the buffer matches whatever was
                // written, and the per-field bounds checks cover sections shorter than the fixed
                // layout.
                lNativeMethod = (MS4000.__MIDL___MIDL_itf__4000CMth_0000_0103*)Module1.malloc((uint)lSize);
                // mMethod is set before the allocation is tested, so a failed malloc leaves it
                // null and every reader returns its fallback value.
                mMethod = lNativeMethod;
                mMethodSize = 0;
                if (lNativeMethod != null) {
                    // _sread fills the buffer from the section; its return value is treated as the
                    // number of bytes read.
                    lBytesRead = Module1._sread(mSectionHandle,lNativeMethod,(uint)lSize);
                    // lBytesRead is unsigned, so this reports failure only when zero bytes were
                    // read; a partial read still returns true.
                    if (lBytesRead <= 0) lResult = false;
                    // Clamped to the allocated size, so IsWithinMethod never allows reads past the
                    // allocation even if more bytes are reported than were requested; reading 800
                    // of 1000 bytes allows only the first 800.
                    mMethodSize = (int)System.Math.Min(lBytesRead,(uint)lSize);
                }
                else {
                    lResult = false;
                }
            }
            else {
                lResult = false;
            }

            return lResult;
        }

        // -------------------

        protected override unsafe void FreeMethod()
        {
            // Frees the block from ReadMethod and resets the pointer and the size together, so a
            // second call does nothing and the readers see an empty buffer afterwards.
            MS4000.__MIDL___MIDL_itf__4000CMth_0000_0103* lNativeMethod;

            lNativeMethod = mMethod;
            if (lNativeMethod != null) {
                Module1.free(lNativeMethod);
                // Nulling the pointer stops later reads and a second free from touching released
                // memory, because every reader tests mMethod first.
                mMethod = null;
            }
            // Reset even when no buffer was held, keeping mMethodSize at zero whenever mMethod is
            // null.
            mMethodSize = 0;
        }

        // -------------------

        private unsafe bool IsWithinMethod(byte* aAddress,int aLength)
        {
            // Bounds check used by every reader: true only when mMethod is loaded, the length is
            // not negative, and the whole range [aAddress, aAddress + aLength) lies inside the
            // first mMethodSize bytes. With mMethodSize 100, a 4-byte read at offset 96 passes and
            // one at offset 98 fails, because 98 + 4 > 100.
            byte* lStart = (byte*)mMethod;

            // Addresses before the buffer start fail the second test, which covers a negative
            // index that got past the index checks.
            return (lStart != null) && (aLength >= 0) && (aAddress >= lStart) && (aAddress + aLength <= lStart + mMethodSize);
        }

        #endregion

        #endregion
    }

    #endregion

    // ============================================
    #region PeltetecMethod240Rev2
    // ============================================

    internal class PeltetecMethod240Rev2 : PeltetecMethod240
    {
        /// <summary>
        /// Byte stride between time segments in this revision, smaller than Rev3's, so segment n
        /// starts at n * 29107 and every field address shifts accordingly while the field offsets
        /// stay the same.
        /// </summary>
        private const int SegmentSize = 29107;

        /// <summary>
        /// Same role as the Rev3 field, but typed to this revision's native structure; the readers
        /// still use it only as a byte pointer.
        /// </summary>
        protected unsafe MS4000.__MIDL___MIDL_itf__4000CMth_0000_0101* mMethod;
        /// <summary>
        /// Number of valid bytes in mMethod; zero when no buffer is held, and it bounds every read
        /// through IsWithinMethod.
        /// </summary>
        private int mMethodSize;

        // ----------------------

        #region Construction

        public unsafe PeltetecMethod240Rev2(sbyte* aFileName,int aModuleType,int aModuleAddress)
            : base(aFileName,aModuleType,aModuleAddress)
        {}

        #endregion

        // ----------------------

        #region Destruction
        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Frees the native buffer in both disposal paths, with base.Dispose in finally so that
            // it still runs if freeing throws.
            if (disposing) {
                // Get rid of "managed" resources
                try {
                    FreeMethod();
                }
                finally {
                    base.Dispose(true);
                }
            }
            else {
                // Get rid of "unmanaged" resources
                try {
                    FreeMethod();
                }
                finally {
                    base.Dispose(false);
                }
            }
        }
        
        #endregion

        // ----------------------

        #region Revision-specific methods in sub-classes

        #region Properties

        public override unsafe int VersionID {
            get {
                unsafe {
                    MS4000.__MIDL___MIDL_itf__4000CMth_0000_0101* lNativeMethod;
                    int lResult = -1;

                    lNativeMethod = mMethod;
                    // The version is the leading unsigned short of the buffer, read as in Rev3; -1
                    // when it is unavailable.
                    if ((lNativeMethod != null) && IsWithinMethod((byte*)lNativeMethod,sizeof(ushort))) {
                        lResult = *(ushort*)lNativeMethod;
                    }

                    return lResult;
                }
            }
        }

        // -------------------

        public override unsafe int NumberOfTimeSegments {
            get {
                unsafe {
                    MS4000.__MIDL___MIDL_itf__4000CMth_0000_0101* lNativeMethod;
                    int lResult = -1;

                    lNativeMethod = mMethod;
                    // The time-segment count sits at the same offset from the buffer start as in
                    // Rev3, so it does not depend on SegmentSize.
                    if ((lNativeMethod != null) && IsWithinMethod((byte*)lNativeMethod + TimeSegmentsOffset,sizeof(int))) {
                        lResult = *(int*)((byte*)lNativeMethod + TimeSegmentsOffset);
                    }

                    return lResult;
                }
            }
        }

        // -------------------

        public override unsafe int NumberOfScanFunctions(int aZeroBasedSegmentIndex)
        {
            // Same count read and fallback of 1 as Rev3, but the segment start uses this
            // revision's 29107-byte stride: segment 1's count is at 29107 + 5923 = 35030.
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex)
                && IsWithinMethod((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + ScanFunctionCountOffset,sizeof(ushort))) {
                return *(ushort*)((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + ScanFunctionCountOffset);
            }
            else {
                return 1;
            }
        }

        // -------------------

        public override unsafe PeltetecScanType SegmentScanType(int aZeroBasedSegmentIndex)
        {
            // The segment scan type is read at the segment start plus SegmentScanTypeOffset, and
            // Unspecified is returned on any failed check.
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex)
                && IsWithinMethod((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + SegmentScanTypeOffset,sizeof(int))) {
                unsafe {
                    MS4000.MSScanType lNativeScanType;

                    lNativeScanType = (MS4000.MSScanType)(*(int*)((byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + SegmentScanTypeOffset));
                    return ConvertNativeScanType(lNativeScanType);
                }
            }
            else {
                return PeltetecScanType.Unspecified;
            }
        }

        // -------------------

        public override unsafe PeltetecScanType ScanFunctionScanType(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    // For segment 1, scan function 2 this is 29107 + 2 * 1444 = 31995 bytes from
                    // the buffer start.
                    byte* lScanFunction = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    if (!IsWithinMethod(lScanFunction + ScanFunctionScanTypeOffset,sizeof(int))) {
                        return PeltetecScanType.Unspecified;
                    }
                    MS4000.MSScanType lNativeScanType = (MS4000.MSScanType)(*(int*)(lScanFunction + ScanFunctionScanTypeOffset));
                    return ConvertNativeScanType(lNativeScanType);
                }
            }
            else {
                return PeltetecScanType.Unspecified;
            }
        }

        // -------------------

        public override unsafe PeltetecIonizationMode IonizationMode(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            PeltetecIonizationMode lResult = PeltetecIonizationMode.Unspecified;

            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lScanFunction = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // The ion type is read and converted only when its 4 bytes lie inside the data
                    // read; otherwise the result stays Unspecified.
                    if (IsWithinMethod(lScanFunction + IonTypeOffset,sizeof(int))) {
                        MS4000.MSIonType lNativeIonType = (MS4000.MSIonType)(*(int*)(lScanFunction + IonTypeOffset));
                        lResult = ConvertIonType(lNativeIonType);
                    }
                }
            }

            return lResult;
        }

        // -------------------

        public override unsafe PeltetecPolarity Polarity(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Polarity combines the ion type and the polarity word of one scan function; missing
            // data leaves Unspecified.
            PeltetecPolarity lResult = PeltetecPolarity.Unspecified;

            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    MS4000.MSPolarity lNativePolarity;

                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    if (!IsWithinMethod(lSegment + IonTypeOffset,sizeof(int)) || !IsWithinMethod(lSegment + PolarityOffset,sizeof(int))) {
                        return lResult;
                    }
                    lNativePolarity = (MS4000.MSPolarity)(*(int*)(lSegment + PolarityOffset));
                    // The ion type alone decides EI_Pos, CI_Pos and EI_Neg; for the other listed
                    // types the stored polarity word decides through ConvertPolarity, and an
                    // unlisted ion type gives Unspecified.
                    switch ((MS4000.MSIonType)(*(int*)(lSegment + IonTypeOffset))) {
                        case MS4000.MSIonType.EI_Pos:
                            lResult = PeltetecPolarity.Positive;
                            break;
                        case MS4000.MSIonType.CI_Pos:
                            lResult = PeltetecPolarity.Positive;
                            break;
                        case MS4000.MSIonType.EI_Neg:
                            lResult = PeltetecPolarity.Negative;
                            break;
                        case MS4000.MSIonType.CI_Neg:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.DCI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.NCI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.ESI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.APCI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.APPI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.NanoSpray:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        case MS4000.MSIonType.MALDI:
                            lResult = ConvertPolarity(lNativePolarity);
                            break;
                        default:
                            lResult = PeltetecPolarity.Unspecified;
                            break;
                    }
                }
            }

            return lResult;
        }

        // -------------------

        public override unsafe double PrecursorIon(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Same rules as Rev3: the stored mass is in tenths, 0 when the scan type has no
            // precursor or the uSIM ion count is not exactly one, and -1 when no buffer is held,
            // an index is invalid or a header field is out of range.
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    MS4000.MSScanType lNativeScanType;
                    int lNumIonsToRead;
                    int lPrecursorMass = 0;

                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    if (!IsWithinMethod(lSegment + ScanFunctionScanTypeOffset,sizeof(int)) || !IsWithinMethod(lSegment + NumIonsToReadOffset,sizeof(ushort))) {
                        return -1;
                    }
                    lNativeScanType = (MS4000.MSScanType)(*(int*)(lSegment + ScanFunctionScanTypeOffset));
                    lNumIonsToRead = *(ushort*)(lSegment + NumIonsToReadOffset);
                    switch (lNativeScanType) {
                        case MS4000.MSScanType.MS_MS:
                        case MS4000.MSScanType.MS_n: {
                            if ((lNumIonsToRead >= 1) && IsWithinMethod(lSegment + StartMassesOffset,sizeof(int))) {
                                lPrecursorMass = *(int*)(lSegment + StartMassesOffset);
                            }
                        } break;
                        case MS4000.MSScanType.uSIM: {
                            if ((lNumIonsToRead == 1) && IsWithinMethod(lSegment + StartMassesOffset,sizeof(int))) {
                                lPrecursorMass = *(int*)(lSegment + StartMassesOffset);
                            }
                        } break;
                        default: break;
                    }

                    return lPrecursorMass/10.0;
                }
            }
            else {
                return -1;
            }
        }

        // -------------------

        public override unsafe double FragmentorVoltage(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            // Uses the last configured ion's entry in the offset table, divided by 100, for MS_MS,
            // MS_n and AllIons; 0 on every failure and for other scan types.
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    MS4000.MSScanType lNativeScanType;
                    int lFragmentorIndex;
                    int lFragmentorValue = 0;

                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    if (!IsWithinMethod(lSegment + ScanFunctionScanTypeOffset,sizeof(int))) {
                        return 0;
                    }
                    lNativeScanType = (MS4000.MSScanType)(*(int*)(lSegment + ScanFunctionScanTypeOffset));
                    switch (lNativeScanType) {
                        case MS4000.MSScanType.MS_MS:
                        case MS4000.MSScanType.MS_n:
                        case MS4000.MSScanType.AllIons: {
                            // A count of 0, or a count field beyond the data read, gives index -1
                            // so the table read below is skipped.
                            lFragmentorIndex = IsWithinMethod(lSegment + NumIonsToReadOffset,sizeof(ushort)) ? *(ushort*)(lSegment + NumIonsToReadOffset) - 1 : -1;
                            if ((lFragmentorIndex >= 0) && IsWithinMethod(lSegment + FirstOffsetValueOffset + lFragmentorIndex*OffsetEntrySize,sizeof(ushort))) {
                                lFragmentorValue = *(ushort*)(lSegment + FirstOffsetValueOffset + lFragmentorIndex*OffsetEntrySize);
                            }
                        } break;
                        default: break;
                    }

                    return lFragmentorValue/100.0;
                }
            }
            else {
                return 0;
            }
        }
            

        // -------------------

        public override unsafe double MassThreshold(int aZeroBasedSegmentIndex)
        {
            // Segment-level threshold read as an unsigned short with no scaling; -1 when it is
            // unavailable.
            double lResult = -1;

            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex)) {
                unsafe {
                    byte* lSegment;

                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize;
                    if (IsWithinMethod(lSegment + MassThresholdOffset,sizeof(ushort))) {
                        lResult = *(ushort*)(lSegment + MassThresholdOffset);
                    }
                }
            }

            return lResult;
        }
            
        // -------------------

        public override unsafe int ChargeState(int aZeroBasedSegmentIndex,int aZeroBasedScanFunctionIndex)
        {
            int lChargeState = -1;
            
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex,aZeroBasedScanFunctionIndex)) {
                unsafe {
                    byte* lSegment;
                    
                    lSegment = (byte*)mMethod + aZeroBasedSegmentIndex*SegmentSize + aZeroBasedScanFunctionIndex*ScanFunctionSize;
                    // The charge state is read only when its 2 bytes lie inside the data read;
                    // otherwise -1 is returned.
                    if (IsWithinMethod(lSegment + ChargeStateOffset,sizeof(ushort))) {
                        lChargeState = *(ushort*)(lSegment + ChargeStateOffset);
                    }
                }
            }

            return lChargeState;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the section into a malloc'd buffer as the Rev3 reader does; the pointer is stored
        /// before the null test, and mMethodSize is clamped to the bytes actually read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool ReadMethod()
        {
            MS4000.__MIDL___MIDL_itf__4000CMth_0000_0101* lNativeMethod;
            int lSize;
            uint lBytesRead;
            bool lResult = true;
            
            if (mSectionHandle != null) {
                lSize = Module1.SizeofSection(mSectionHandle);
                lNativeMethod = (MS4000.__MIDL___MIDL_itf__4000CMth_0000_0101*)Module1.malloc((uint)lSize);
                mMethod = lNativeMethod;
                mMethodSize = 0;
                if (lNativeMethod != null) {
                    lBytesRead = Module1._sread(mSectionHandle,lNativeMethod,(uint)lSize);
                    // Unsigned comparison, so only a zero-byte read counts as failure; the
                    // allocated buffer stays in mMethod either way and is released by FreeMethod.
                    if (lBytesRead <= 0) lResult = false;
                    mMethodSize = (int)System.Math.Min(lBytesRead,(uint)lSize);
                }
                else {
                    lResult = false;
                }
            }
            else {
                lResult = false;
            }

            return lResult;
        }

        // -------------------

        protected override unsafe void FreeMethod()
        {
            // Releases the buffer and clears both the pointer and the size, so repeated calls from
            // Dispose are harmless.
            MS4000.__MIDL___MIDL_itf__4000CMth_0000_0101* lNativeMethod;

            lNativeMethod = mMethod;
            if (lNativeMethod != null) {
                Module1.free(lNativeMethod);
                mMethod = null;
            }
            mMethodSize = 0;
        }

        // -------------------

        private unsafe bool IsWithinMethod(byte* aAddress,int aLength)
        {
            // Same range test as in Rev3, bounded by this class's own mMethod and mMethodSize, so
            // each revision checks only its own buffer.
            byte* lStart = (byte*)mMethod;

            return (lStart != null) && (aLength >= 0) && (aAddress >= lStart) && (aAddress + aLength <= lStart + mMethodSize);
        }

        #endregion

        #endregion
    }

    #endregion
}
