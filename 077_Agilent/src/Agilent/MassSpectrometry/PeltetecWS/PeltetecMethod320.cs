/*
 * Reads acquisition settings for each time segment and scan function from a method section held as
 * one raw native buffer typed as EXPERIMENT. ReadMethod copies the whole section into memory.
 * Accessors find segment k at k × SegmentSize bytes and its scan functions as an ION_SCHEME array
 * at ScanFunctionsOffset. From those entries they derive the scan type from which masses are
 * positive, the polarity from a code, and the precursor from c1_mass. Ionization mode comes from
 * one method-wide field, and several members return fixed values. FreeMethod, called from Dispose,
 * releases the buffer.
 */
namespace Agilent.MassSpectrometry.PeltetecWS
{
    internal class PeltetecMethod320 : PeltetecMethod
    {
        /// <summary>
        /// Byte stride between segments: segment k begins k × 33032 bytes from the buffer start.
        /// </summary>
        private const int SegmentSize = 33032;
        /// <summary>
        /// Offset of the int scan-function count within a segment.
        /// </summary>
        private const int NumberOfScanFunctionsOffset = 64;
        /// <summary>
        /// The ION_SCHEME array begins 72 bytes into a segment with 160-byte entries, so segment 1,
        /// scan function 2 sits at 33032 + 72 + 2 × 160 = 33424 bytes into the buffer.
        /// </summary>
        private const int ScanFunctionsOffset = 72;
        private const int ScanFunctionSize = 160;

        /// <summary>
        /// Start of the buffer ReadMethod fills; it is null before allocation and after FreeMethod,
        /// and every member that reads the buffer checks it first.
        /// </summary>
        protected unsafe EXPERIMENT* mMethod;

        public unsafe PeltetecMethod320(sbyte* aFileName, int aModuleType, int aModuleAddress) : base(aFileName, aModuleType, aModuleAddress)
        {

        }


        private void _Dispose()
        {
            FreeMethod();
        }

        private void _DisposeSystem()
        {
            FreeMethod();
        }

        public override unsafe int VersionID
        {
            get
            {
                if (mMethod != null)
                {
                    return (int)mMethod->version;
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
                    return (int)mMethod->nsegs;
                }
                return -1;
            }
        }

        /// <summary>
        /// Returns the int at segment start + 64, or 1 when there is no buffer or the segment index
        /// is rejected.
        /// </summary>
        public override unsafe int NumberOfScanFunctions(int aZeroBasedSegmentIndex)
        {
            int number4SCFS = 1;
            if ((mMethod != null) && SegmentIndexIsValid(aZeroBasedSegmentIndex))
            {
                byte *target = (byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize;
                number4SCFS = *(int *)(target + NumberOfScanFunctionsOffset);
            }
            return number4SCFS;
        }

        /// <summary>
        /// Always Unspecified for any segment; only ScanFunctionScanType derives a scan type here.
        /// </summary>
        public override PeltetecScanType SegmentScanType(int aZeroBasedSegmentIndex)
        {
            return PeltetecScanType.Unspecified;
        }

        /// <summary>
        /// Scan type is inferred from four ION_SCHEME values, each counted as present only when
        /// strictly greater than 0.0, so zero, negatives and NaN count as absent.
        /// </summary>
        public override unsafe PeltetecScanType ScanFunctionScanType(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                ION_SCHEME *sfcn = (ION_SCHEME *)((byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize + ScanFunctionsOffset + aZeroBasedScanFunctionIndex * ScanFunctionSize);

                bool hasPrecursorScanning = sfcn->c1_mass > 0.0;
                bool hasStaticPrecursor = sfcn->A3fixme > 0.0;
                bool hasStaticProduct = sfcn->A6fixme > 0.0;
                bool hasNeutralLossScanning = sfcn->neutral_mass > 0.0;

                // In code order, c1_mass and A3fixme both set give Q1Scan with neither A6fixme nor
                // neutral_mass, NeutralLossScanning with both, and PrecursorScanning with A6fixme
                // only. c1_mass set without A3fixme gives MultipleReactionMonitoring with A6fixme
                // only, Q1SIM with neither, and ProductScanning with both.
                if (hasPrecursorScanning)
                {
                    if (hasStaticPrecursor)
                    {
                        // With A3fixme set and only neutral_mass positive, no branch returns and
                        // the result is Unspecified.
                        if (!hasStaticProduct && !hasNeutralLossScanning)
                        {
                            return PeltetecScanType.Q1Scan;
                        }
                        if (hasStaticProduct)
                        {
                            if (hasNeutralLossScanning)
                            {
                                return PeltetecScanType.NeutralLossScanning;
                            }
                            else
                            {
                                return PeltetecScanType.PrecursorScanning;
                            }
                        }
                    }
                    else
                    {
                        // Example: c1_mass 250, A3fixme 0, A6fixme 120 and neutral_mass 0 give
                        // MultipleReactionMonitoring; neutral_mass set without A6fixme falls
                        // through to Unspecified.
                        if (!hasNeutralLossScanning)
                        {
                            if (hasStaticProduct)
                            {
                                return PeltetecScanType.MultipleReactionMonitoring;
                            }
                            else
                            {
                                return PeltetecScanType.Q1SIM;
                            }
                        }
                        if (hasStaticProduct)
                        {
                            return PeltetecScanType.ProductScanning;
                        }
                    }
                }
                else if (!hasStaticPrecursor && hasStaticProduct)
                {
                    if (hasNeutralLossScanning)
                    {
                        return PeltetecScanType.Q3Scan;
                    }
                    else
                    {
                        return PeltetecScanType.Q3SIM;
                    }
                }

            }
            return PeltetecScanType.Unspecified;
        }

        /// <summary>
        /// The indices are only validated, never used to address data; the mode comes from the
        /// method-wide ionization_mode field, so every scan function of a method reports the same
        /// mode.
        /// </summary>
        public override unsafe PeltetecIonizationMode IonizationMode(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            PeltetecIonizationMode functionIonMode = PeltetecIonizationMode.Unspecified;
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                // Codes 1 to 11 map one to one as listed; 0 and any other value give Unspecified.
                switch (mMethod->ionization_mode)
                {
                    case 0:
                        functionIonMode = PeltetecIonizationMode.Unspecified;
                        break;
                    case 1:
                        functionIonMode = PeltetecIonizationMode.EI;
                        break;
                    case 2:
                        functionIonMode = PeltetecIonizationMode.CI;
                        break;
                    case 3:
                        functionIonMode = PeltetecIonizationMode.FAB;
                        break;
                    case 4:
                        functionIonMode = PeltetecIonizationMode.ESI;
                        break;
                    case 5:
                        functionIonMode = PeltetecIonizationMode.APCI;
                        break;
                    case 6:
                        functionIonMode = PeltetecIonizationMode.FD;
                        break;
                    case 7:
                        functionIonMode = PeltetecIonizationMode.PB;
                        break;
                    case 8:
                        functionIonMode = PeltetecIonizationMode.APPI;
                        break;
                    case 9:
                        functionIonMode = PeltetecIonizationMode.NanoSpray;
                        break;
                    case 10:
                        functionIonMode = PeltetecIonizationMode.APIAux;
                        break;
                    case 11:
                        functionIonMode = PeltetecIonizationMode.VortexESI;
                        break;
                    default:
                        functionIonMode = PeltetecIonizationMode.Unspecified;
                        break;
                }
            }
            return functionIonMode;

        }

        /// <summary>
        /// Code 0 means Positive and any nonzero code Negative, so only a missing buffer or a
        /// rejected index gives Unspecified.
        /// </summary>
        public override unsafe PeltetecPolarity Polarity(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            PeltetecPolarity pol = PeltetecPolarity.Unspecified;
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                ION_SCHEME *sfcn = (ION_SCHEME *)((byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize + ScanFunctionsOffset + aZeroBasedScanFunctionIndex * ScanFunctionSize);
                int polarityCode = sfcn->polarity;
                pol = polarityCode == 0 ? PeltetecPolarity.Positive : PeltetecPolarity.Negative;

            }
            return pol;
        }

        /// <summary>
        /// Returns c1_mass as stored, unscaled, so it can be 0.0 or negative; 0.0 also covers no
        /// buffer or a rejected index.
        /// </summary>
        public override unsafe double PrecursorIon(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            double precursorIon = 0.0;
            if ((mMethod != null) && ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
            {
                ION_SCHEME *sfcn = (ION_SCHEME *)((byte *)mMethod + aZeroBasedSegmentIndex * SegmentSize + ScanFunctionsOffset + aZeroBasedScanFunctionIndex * ScanFunctionSize);
                precursorIon = sfcn->c1_mass;
            }
            return precursorIon;
        }

        /// <summary>
        /// Fixed 0.0 for every input; nothing is read from the buffer.
        /// </summary>
        public override double FragmentorVoltage(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            return 0.0;
        }

        /// <summary>
        /// Fixed 0.0 for every segment.
        /// </summary>
        public override double MassThreshold(int aZeroBasedSegmentIndex)
        {
            return 0.0;
        }

        /// <summary>
        /// Nothing is read: any index the validator accepts gives charge 1, otherwise -1.
        /// </summary>
        public override unsafe int ChargeState(int aZeroBasedSegmentIndex, int aZeroBasedScanFunctionIndex)
        {
            int charge = -1;
            if (mMethod != null)
            {
                if (ScanFunctionIndexIsValid(aZeroBasedSegmentIndex, aZeroBasedScanFunctionIndex))
                {
                    charge = 1;
                }
            }
            return charge;
        }

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        protected override unsafe bool ReadMethod()
        {
            if (mSectionHandle == null)
            {
                return false;
            }
            // The whole section is read into a buffer that FreeMethod releases.
            int sz = (int)Module1.SizeofSection(mSectionHandle);
            // mMethod is assigned before the read, so a failed read still leaves the buffer for
            // FreeMethod; the short-circuit skips the read when allocation fails.
            void *p = Module1.malloc((uint)sz);
            mMethod = (EXPERIMENT *)p;
            return p != null && Module1._sread(mSectionHandle, p, (uint)sz) > 0U;
        }

        //----------------------------------
        protected override unsafe void FreeMethod()
        {
            // Clearing mMethod after the free makes a repeated call do nothing and switches the
            // accessors to their defaults.
            EXPERIMENT *p = mMethod;
            if (p != null)
            {
                Module1.free((void *)p);
                mMethod = null;
            }
        }

        /// <summary>
        /// This and ConvertNativeIonType return Unspecified for any input value.
        /// </summary>
        protected PeltetecScanType ConvertNativeScanType(int a320MSNativeScanType)
        {
            return PeltetecScanType.Unspecified;
        }

        protected PeltetecIonizationMode ConvertNativeIonType(int a320MSNativeIonType)
        {
            return PeltetecIonizationMode.Unspecified;
        }

        /// <summary>
        /// Writes exactly one field of *segd, chosen by id 0 to 15; any other id leaves it
        /// untouched. segd is dereferenced without a null check. For ids 4, 5, 8, 9, 11 and 13 the
        /// value also depends on ion_mode.
        /// </summary>
        protected unsafe void HardInitializeOverride(SCAN_DESCRIPTION *segd, int id, int ion_mode)
        {
            switch (id)
            {
                case 0:
                    segd->ms_scan_method.autometh.amCSThreshold = 150.0;
                    break;
                case 1:
                    segd->ms_scan_method.autometh.amSelector = 1000.0;
                    break;
                case 2:
                    segd->ms_scan_method.autometh.amA1 = 4.0;
                    break;
                case 3:
                    segd->ms_scan_method.autometh.amA2 = 1.5;
                    break;
                case 4:
                    // ion_mode 4 or 11 gives 5000.0, 9 gives 2000.0 and anything else 0.0; e.g. id
                    // 4 with ion_mode 11 sets mFocPositive to 5000.0.
                    if (ion_mode == 4 || ion_mode == 11)
                    {
                        segd->mFocPositive = 5000.0;
                    }
                    else if (ion_mode == 9)
                    {
                        segd->mFocPositive = 2000.0;
                    }
                    else
                    {
                        segd->mFocPositive = 0.0;
                    }
                    break;
                case 5:
                    // Mirrors id 4 with negative values: -4500.0, -2000.0 or 0.0.
                    if (ion_mode == 4 || ion_mode == 11)
                    {
                        segd->mFocNegative = -4500.0;
                    }
                    else if (ion_mode == 9)
                    {
                        segd->mFocNegative = -2000.0;
                    }
                    else
                    {
                        segd->mFocNegative = 0.0;
                    }
                    break;
                case 6:
                    segd->ms_scan_method.autometh.amGain = 2.0;
                    break;
                case 7:
                    segd->ms_scan_method.autometh.amOffset = -2.0;
                    break;
                case 8:
                    // ids 8 and 9 use ±300.0 for ion_mode 9 and ±600.0 for any other mode.
                    if (ion_mode == 9)
                    {
                        segd->ms_scan_method.autometh.amHiThreshold = 300.0;
                    }
                    else
                    {
                        segd->ms_scan_method.autometh.amHiThreshold = 600.0;
                    }
                    break;
                case 9:
                    if (ion_mode == 9)
                    {
                        segd->ms_scan_method.autometh.amLoThreshold = -300.0;
                    }
                    else
                    {
                        segd->ms_scan_method.autometh.amLoThreshold = -600.0;
                    }
                    break;
                case 10:
                    segd->ms_scan_method.autometh.amRegional = 200.0;
                    break;
                case 11:
                    // Here the special set is ion_mode 5 or 11, not the 4, 9 and 11 used by the
                    // other cases.
                    if (ion_mode == 5 || ion_mode == 11)
                    {
                        segd->ms_scan_method.autometh.amRegionalThres = 65.0;
                    }
                    else
                    {
                        segd->ms_scan_method.autometh.amRegionalThres = 50.0;
                    }
                    break;
                case 12:
                    segd->ms_scan_method.autometh.amCentroidThres = 55.0;
                    break;
                case 13:
                    // 12.0 for ion_mode 9, 18.0 for all others.
                    if (ion_mode == 9)
                    {
                        segd->ms_scan_method.autometh.amAbsThreshold = 12.0;
                    }
                    else
                    {
                        segd->ms_scan_method.autometh.amAbsThreshold = 18.0;
                    }
                    break;
                case 14:
                    segd->ms_scan_method.autometh.amHardGain = 18.0;
                    break;
                case 15:
                    segd->ms_scan_method.autometh.amMass = 100.0;
                    break;
            }
        }

        /// <summary>
        /// This and GetKodiakCurrentIonMode return the constant -1.
        /// </summary>
        protected int GetKodiakCurrentModel()
        {
            return -1;
        }

        protected int GetKodiakCurrentIonMode()
        {
            return -1;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
        {
            // Both branches free the same native buffer; the finally makes base.Dispose run even
            // if freeing throws.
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
