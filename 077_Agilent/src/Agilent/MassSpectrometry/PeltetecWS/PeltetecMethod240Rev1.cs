/*
 * Reads per-segment and per-scan-function acquisition settings from a method section loaded as one
 * raw byte buffer. ReadMethod copies the whole section into native memory and records its size.
 * Each accessor builds a byte address as buffer start + segment index × SegmentSize (+ scan
 * function index × ScanFunctionSize) + a field offset, checks it with IsInsideMethod, and reads an
 * int or ushort there. With no buffer, an index rejected by the inherited validators, or a field
 * past the buffer end, accessors return a sentinel (-1, 0.0, 1 or Unspecified). FreeMethod, called
 * on both Dispose paths, releases the buffer and resets the size.
 */
using System.Runtime.InteropServices;

namespace Agilent.MassSpectrometry.PeltetecWS
{
    internal class PeltetecMethod240Rev1 : PeltetecMethod240
    {
        /// <summary>
        /// Byte stride between segments: segment k starts k × 12153 bytes into the buffer, so
        /// segment 0 starts at its first byte.
        /// </summary>
        private const int SegmentSize = 12153;
        /// <summary>
        /// Byte stride between scan functions inside one segment, added to the segment start before
        /// the scan-function field offsets.
        /// </summary>
        private const int ScanFunctionSize = 601;
        private const int PotentialSize = 18;
        /// <summary>
        /// SegmentScanTypeOffset, NumberOfScanFunctionsOffset and MassThresholdOffset are measured
        /// from a segment start. All other offsets are measured from a scan function start, which
        /// is the segment start plus scan function index × ScanFunctionSize.
        /// </summary>
        private const int SegmentScanTypeOffset = 5279;
        private const int NumberOfScanFunctionsOffset = 5283;
        /// <summary>
        /// Example: segment 1, scan function 2 has its scan type at 1 × 12153 + 2 × 601 + 5325 =
        /// 18680 bytes into the buffer.
        /// </summary>
        private const int ScanFunctionScanTypeOffset = 5325;
        /// <summary>
        /// Holds the precursor mass as an int scaled by ten; PrecursorIon divides it back, e.g.
        /// 2505 becomes 250.5.
        /// </summary>
        private const int ProductIonOffset = 5395;
        /// <summary>
        /// Start of the potentials table; FragmentorVoltage reads the entry at PotentialsOffset +
        /// count × PotentialSize, where count is the ushort at NumberOfProductIonsOffset.
        /// </summary>
        private const int PotentialsOffset = 5525;
        private const int NumberOfProductIonsOffset = 5535;
        private const int IonModeOffset = 5745;
        private const int PolarityOffset = 5749;
        private const int ChargeStateOffset = 5854;
        private const int MassThresholdOffset = 5914;

        /// <summary>
        /// Start of the native buffer filled by ReadMethod; it is null before allocation and after
        /// FreeMethod, and every accessor tests it before any pointer arithmetic.
        /// </summary>
        protected unsafe MS4000.CMth *mMethod;
        /// <summary>
        /// Byte length of the buffer behind mMethod; it is 0 whenever mMethod is null, so
        /// IsInsideMethod then rejects every field.
        /// </summary>
        private int mMethodSize;


        public unsafe PeltetecMethod240Rev1(sbyte *aFileName, int aModuleType, int aModuleAddress) : base(aFileName, aModuleType, aModuleAddress)
        {

        }


        /// <summary>
        /// _Dispose and _DisposeSystem do identical work; both release the native buffer.
        /// </summary>
        private void _Dispose()
        {
            FreeMethod();
        }

        private void _DisposeSystem()
        {
            FreeMethod();
        }

        /// <summary>
        /// Accepts a field only if its whole extent [aAddress, aAddress + aLength) lies inside the
        /// buffer. For example, with mMethodSize 20000 a 4-byte read at offset 19998 fails because
        /// 19998 + 4 &gt; 20000. An address before the buffer gives a negative offset and fails
        /// too.
        /// </summary>
        private unsafe bool IsInsideMethod(byte *aAddress, int aLength)
        {
            // Byte pointer difference, which C# yields as a long.
            long offset = aAddress - (byte *)mMethod;
            return offset >= 0 && offset + aLength <= mMethodSize;
        }

        //----------------------------------
        // public methods and properties

        public override unsafe int VersionID
        {
            get
            {
                // Reads a named field of the CMth struct directly, without the IsInsideMethod
                // check the offset-based accessors use.
                if (mMethod != null)
                {
                    return mMethod->VersionPlus100Format;
                }
                else
                {
                    // -1 signals that no method buffer is loaded.
                    return -1;
                }
            }
        }

        public override unsafe int NumberOfTimeSegments
        {
            get
            {
                if (mMethod != null)
                {
                    return mMethod->NumberOfSegments;
                }
                // -1 when no buffer is loaded, distinct from a real stored count of zero.
                return -1;
            }
        }

        /// <summary>
        /// Returns the ushort count at segment start + NumberOfScanFunctionsOffset. Any failure (no
        /// buffer, rejected index, field past the buffer end) yields 1, so failures look like a
        /// segment with one scan function.
        /// </summary>
        public override unsafe int NumberOfScanFunctions(int aZeroBasedSegmentIndex)
        {
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                if (IsInsideMethod(target + NumberOfScanFunctionsOffset, sizeof(ushort)))
                {
                    return *(ushort *)(target + NumberOfScanFunctionsOffset);
                }
            }
            return 1;
        }

        /// <summary>
        /// Reads the int at segment start + SegmentScanTypeOffset and maps it through the inherited
        /// ConvertNativeScanType; failures give Unspecified.
        /// </summary>
        public override unsafe PeltetecScanType SegmentScanType(int aZeroBasedSegmentIndex)
        {
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                if (IsInsideMethod(target + SegmentScanTypeOffset, sizeof(int)))
                {
                    return ConvertNativeScanType((MS4000.MSScanType)(*(int *)(target + SegmentScanTypeOffset)));
                }
            }
            return PeltetecScanType.Unspecified;
        }

        /// <summary>
        /// Like SegmentScanType, but the field sits inside one scan function, whose fields lie
        /// ScanFunctionSize bytes apart within the segment.
        /// </summary>
        public override unsafe PeltetecScanType ScanFunctionScanType(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                byte *sfcn = target + aZeroBasedScanFunctionIndex * ScanFunctionSize;

                if (IsInsideMethod(sfcn + ScanFunctionScanTypeOffset, sizeof(int)))
                {
                    MS4000.MSScanType nsst = (MS4000.MSScanType)(*(int *)(sfcn + ScanFunctionScanTypeOffset));
                    return ConvertNativeScanType(nsst);
                }
            }
            return PeltetecScanType.Unspecified;
        }

        /// <summary>
        /// Reads the native ion type int at the scan function's IonModeOffset and maps it with
        /// ConvertIonType; the conversion result is cast, not mapped, to PeltetecIonizationMode.
        /// </summary>
        public override unsafe PeltetecIonizationMode IonizationMode(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            PeltetecIonizationMode functionIonMode = PeltetecIonizationMode.Unspecified;
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                byte *sfcn = target + aZeroBasedScanFunctionIndex * ScanFunctionSize;

                if (IsInsideMethod(sfcn + IonModeOffset, sizeof(int)))
                {
                    MS4000.MSIonType nativeIonType = (MS4000.MSIonType)(*(int *)(sfcn + IonModeOffset));
                    functionIonMode = (PeltetecIonizationMode)ConvertIonType(nativeIonType);
                }
            }
            return functionIonMode;
        }

        /// <summary>
        /// The native ion type decides whether the stored polarity field is used at all.
        /// </summary>
        public override unsafe PeltetecPolarity Polarity(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            PeltetecPolarity pol = PeltetecPolarity.Unspecified;
            if (mMethod != null)
            {
                if (ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
                {
                    byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                    byte *sfcn = target + aZeroBasedScanFunctionIndex * ScanFunctionSize;
                    // Both ints must lie in the buffer, because the switch reads the ion type and
                    // most cases also use the polarity.
                    if (!IsInsideMethod(sfcn + PolarityOffset, sizeof(int)) || !IsInsideMethod(sfcn + IonModeOffset, sizeof(int)))
                    {
                        return pol;
                    }
                    MS4000.MSPolarity nativePolarity = (MS4000.MSPolarity)(*(int *)(sfcn + PolarityOffset));

                    switch ((MS4000.MSIonType)(*(int *)(sfcn + IonModeOffset)))
                    {
                        // ES_P, ES_P_PB and ES_P_APPCI report Positive whatever the stored
                        // polarity holds.
                        case (MS4000.MSIonType.ES_P):
                            pol = PeltetecPolarity.Positive;
                            break;
                        case (MS4000.MSIonType.ES_P_PB):
                            pol = PeltetecPolarity.Positive;
                            break;
                        case (MS4000.MSIonType.ES_P_APPCI):
                            pol = PeltetecPolarity.Positive;
                            break;
                        // The ES_N family, EI, CI and PB defer to the stored polarity via
                        // ConvertPolarity, so an ES_N function reports whatever that field maps to
                        // rather than a fixed value.
                        case MS4000.MSIonType.ES_N:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        case MS4000.MSIonType.ES_N_PB:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        case MS4000.MSIonType.ES_N_APPCI:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        case MS4000.MSIonType.ES_N_APCI:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        case MS4000.MSIonType.EI:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        case MS4000.MSIonType.CI:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        case MS4000.MSIonType.PB:
                            pol = ConvertPolarity(nativePolarity);
                            break;
                        // MCC_N, MCC_P and any unlisted ion type give Unspecified.
                        case MS4000.MSIonType.MCC_N:
                            pol = PeltetecPolarity.Unspecified;
                            break;
                        case MS4000.MSIonType.MCC_P:
                            pol = PeltetecPolarity.Unspecified;
                            break;
                        default:
                            pol = PeltetecPolarity.Unspecified;
                            break;

                    }

                }
            }
            return pol;
        }

        /// <summary>
        /// Returns -1.0 for no buffer, a rejected index, or any of the three fields past the buffer
        /// end. Otherwise it returns the stored mass ÷ 10 for the scan types below, and 0.0 for any
        /// other scan type.
        /// </summary>
        public override unsafe double PrecursorIon(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                byte *sfcn = target + aZeroBasedScanFunctionIndex * ScanFunctionSize;

                // All three fields are checked before the switch, even for scan types that never
                // read the product ion. A function whose product-ion slot falls outside the buffer
                // therefore returns -1.0 for any scan type.
                if (!IsInsideMethod(sfcn + ScanFunctionScanTypeOffset, sizeof(int))
                    || !IsInsideMethod(sfcn + NumberOfProductIonsOffset, sizeof(ushort))
                    || !IsInsideMethod(sfcn + ProductIonOffset, sizeof(int)))
                {
                    return -1.0;
                }
                MS4000.MSScanType nsst = (MS4000.MSScanType)(*(int *)(sfcn + ScanFunctionScanTypeOffset));
                int masstimesTen = 0;
                switch (nsst)
                {
                    // MSMS, FIXMS and CHARGE need at least one product ion; MSMS_MSMS needs
                    // exactly one, so with two or more it yields 0.0.
                    case MS4000.MSScanType.MSMS:
                    case MS4000.MSScanType.FIXMS:
                    case MS4000.MSScanType.CHARGE:
                        if (*(ushort *)(sfcn + NumberOfProductIonsOffset) >= 1)
                        {
                            masstimesTen = *(int *)(sfcn + ProductIonOffset);
                        }
                        break;
                    case MS4000.MSScanType.MSMS_MSMS:
                        if (*(ushort *)(sfcn + NumberOfProductIonsOffset) == 1)
                        {
                            masstimesTen = *(int *)(sfcn + ProductIonOffset);
                        }
                        break;
                }
                // Floating division keeps the tenth, e.g. a stored 4551 gives 455.1; with no
                // matching case masstimesTen stays 0 and 0.0 is returned.
                return masstimesTen / 10.0;
            }
            else
            {
                return -1.0;
            }
        }

        /// <summary>
        /// Returns 0.0 on any failure or for scan types other than MSMS, FIXMS and CHARGE;
        /// otherwise it returns a stored ushort divided by 100.
        /// </summary>
        public override unsafe double FragmentorVoltage(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                byte *sfcn = target + aZeroBasedScanFunctionIndex * ScanFunctionSize;

                if (!IsInsideMethod(sfcn + ScanFunctionScanTypeOffset, sizeof(int))
                    || !IsInsideMethod(sfcn + NumberOfProductIonsOffset, sizeof(ushort)))
                {
                    return 0.0;
                }
                MS4000.MSScanType nsst = (MS4000.MSScanType)(*(int *)(sfcn + ScanFunctionScanTypeOffset));

                double potential = 0.0;
                switch (nsst)
                {
                    case MS4000.MSScanType.MSMS:
                    case MS4000.MSScanType.FIXMS:
                    case MS4000.MSScanType.CHARGE:
                        // The product-ion count selects the potentials entry: count 1 reads 5525 +
                        // 18 = 5543 bytes past the scan function start, count 2 reads 5561.
                        int numberOfPotentials = *(ushort *)(sfcn + NumberOfProductIonsOffset);
                        // Checked separately because this offset grows with the stored count; an
                        // entry past the buffer end leaves potential at 0.0.
                        if (numberOfPotentials >= 1 && IsInsideMethod(sfcn + numberOfPotentials * PotentialSize + PotentialsOffset, sizeof(ushort)))
                        {
                            potential = *(ushort *)(sfcn + numberOfPotentials * PotentialSize + PotentialsOffset);
                        }
                        break;
                }
                // Example: a stored 12050 gives 120.5.
                return potential / 100.0;

            }
            else
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Reads the ushort at segment start + MassThresholdOffset and returns it unscaled as a
        /// double; -1.0 marks no buffer, a rejected index or a field past the end.
        /// </summary>
        public override unsafe double MassThreshold(int aZeroBasedSegmentIndex)
        {
            double threshold = -1.0;
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                if (IsInsideMethod(target + MassThresholdOffset, sizeof(ushort)))
                {
                    threshold = (double)(*(ushort *)(target + MassThresholdOffset));
                }

            }
            return threshold;
        }

        /// <summary>
        /// Unscaled ushort from the scan function's ChargeStateOffset; -1 on any failure keeps it
        /// apart from a stored 0.
        /// </summary>
        public override unsafe int ChargeState(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            int charge = -1;
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                byte *sfcn = target + aZeroBasedScanFunctionIndex * ScanFunctionSize;
                if (IsInsideMethod(sfcn + ChargeStateOffset, sizeof(ushort)))
                {
                    charge = *(ushort *)(sfcn + ChargeStateOffset);
                }

            }
            return charge;
        }

        //----------------------------------
        [return: MarshalAs(UnmanagedType.U1)]
        protected override unsafe bool ReadMethod()
        {
            // Without an open section handle nothing is allocated and mMethod keeps its current
            // value.
            if (mSectionHandle == null)
            {
                return false;
            }
            // caller responsibility to free
            int sz = (int)Module1.SizeofSection(mSectionHandle);
            // The buffer is sized to the whole section, so IsInsideMethod bounds every later read
            // by what the section holds.
            void *p = Module1.malloc((uint)sz);
            // mMethod is set before the read so FreeMethod can release the buffer even when the
            // read below fails.
            mMethod = (Agilent.MassSpectrometry.PeltetecWS.MS4000.CMth *)p;
            // A failed allocation leaves the size at 0, matching the null pointer.
            mMethodSize = (p != null) ? sz : 0;
            bool bRC = false;
            if (p != null)
            {
                void *pp = p;
                // Only a positive byte count from _sread counts as success.
                if (Module1._sread(mSectionHandle, pp, (uint)sz) > 0U)
                {
                    bRC = true;
                }
            }
            return bRC;
        }

        /// <summary>
        /// Frees the buffer and clears both fields, so a second call does nothing and all accessors
        /// fall back to their sentinels.
        /// </summary>
        protected override unsafe void FreeMethod()
        {
            MS4000.CMth *p = mMethod;
            if (p != null)
            {
                Module1.free((void *)p);
                mMethod = null;
                mMethodSize = 0;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the same native buffer, which the garbage collector does not
            // reclaim; the finally makes base.Dispose run even if freeing throws.
            if (disposing)
            {
                try
                {
                    _Dispose();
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
                    _DisposeSystem();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }



    }
}
