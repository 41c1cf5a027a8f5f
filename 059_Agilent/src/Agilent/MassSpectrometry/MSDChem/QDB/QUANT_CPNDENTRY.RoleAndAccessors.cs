using System;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// The rest of a quantitation compound: its role and identification settings (stored after the
    /// reporting fields) and the accessors the data-analysis commands and dialogs use. Fractions
    /// (relative responses, uncertainties) are stored in parts per 1000, m/z in 1/20 amu, times
    /// in milliseconds. The 18 numeric reporting fields hold user values N4..N9, the two matrix
    /// limit sets, the surrogate and matrix spike amounts and the signal level limits.
    /// </summary>
    public partial class QUANT_CPNDENTRY
    {
        /// <summary>Which signal an ISTD is, and the role of others: -1 target, 0 semi-quant, 1 ISTD.</summary>
        public enum IstdPeak : short { TARGET = -1, FIRST_QUALIFIER = 0, SECOND_QUALIFIER = 1 }

        public enum USER_DEFINED : ushort { USER_DEF_A1 = 1, USER_DEF_A2 = 2, USER_DEF_A3 = 3, USER_DEF_N4 = 4, USER_DEF_N5 = 5, USER_DEF_N6 = 6, USER_DEF_N7 = 7, USER_DEF_N8 = 8, USER_DEF_N9 = 9 }

        public enum MATRIX : ushort { MATRIX_CONC_A = 0, MATRIX_CONC_B = 1 }

        // Positions in aux.auxRep.
        const int AUX_USER_N4 = 0, AUX_MATRIX = 6, AUX_SURROGATE = 14, AUX_MATRIX_SPIKE = 15, AUX_SIGNAL_MIN = 16, AUX_SIGNAL_MAX = 17;
        // Quantitate-with codes: 0 TIC, 1 target ion, 2 and 3 the GC signals.
        const ushort QUANTWITH_TIC = 0, QUANTWITH_ION = 1, QUANTWITH_GC = 2;

        /// <summary>Retention window offsets (minutes, or percent when ExtractWindowType is not 0).</summary>
        public double rt_d_left;
        public double rt_d_right;
        /// <summary>Role: -1 target quantitated against an ISTD, 0 semi-quant, 1 ISTD.</summary>
        public short istd_peak_;
        /// <summary>Position in the database (not stored).</summary>
        public ushort sequentialRecordNumber;

        private ushort extractWindowType, peakSelectCriterion, qualifierRatioMethod, qualifierUncertaintyType, quantWith = QUANTWITH_ION, maxHitsToReport;
        private bool timeReference, quantByHeight;
        private ushort areaCorrectionMz20ths;
        private double areaCorrectionFactor;
        private string referenceSpectrumName = string.Empty;

        internal static int ExtraSize { get { return 8 + 8 + 2 + 6 * 2 + 2 + 2 + 8; } }

        void SerializeExtra(BinaryWriter bw)
        {
            bw.Write(rt_d_left); bw.Write(rt_d_right); bw.Write(istd_peak_);
            bw.Write(extractWindowType); bw.Write(peakSelectCriterion); bw.Write(qualifierRatioMethod);
            bw.Write(qualifierUncertaintyType); bw.Write(quantWith); bw.Write(maxHitsToReport);
            bw.Write((ushort)((timeReference ? 1 : 0) | (quantByHeight ? 2 : 0))); bw.Write(areaCorrectionMz20ths);
            bw.Write(areaCorrectionFactor);
            QDB.WriteCStringW(bw, referenceSpectrumName);
        }

        void ReadExtra(BinaryReader br)
        {
            rt_d_left = br.ReadDouble(); rt_d_right = br.ReadDouble(); istd_peak_ = br.ReadInt16();
            extractWindowType = br.ReadUInt16(); peakSelectCriterion = br.ReadUInt16(); qualifierRatioMethod = br.ReadUInt16();
            qualifierUncertaintyType = br.ReadUInt16(); quantWith = br.ReadUInt16(); maxHitsToReport = br.ReadUInt16();
            ushort flags = br.ReadUInt16(); timeReference = (flags & 1) != 0; quantByHeight = (flags & 2) != 0;
            areaCorrectionMz20ths = br.ReadUInt16();
            areaCorrectionFactor = br.ReadDouble();
            referenceSpectrumName = QDB.ReadCStringW(br);
        }

        void MakeNullExtra()
        {
            rt_d_left = rt_d_right = 0.5;
            istd_peak_ = (short)IstdPeak.TARGET;
            extractWindowType = peakSelectCriterion = qualifierRatioMethod = qualifierUncertaintyType = 0;
            quantWith = QUANTWITH_ION;
            maxHitsToReport = 1;
            timeReference = quantByHeight = false;
            areaCorrectionMz20ths = 0;
            areaCorrectionFactor = 1.0;
            referenceSpectrumName = string.Empty;
        }

        /// <summary>A new compound with the database defaults of the environment.</summary>
        public QUANT_CPNDENTRY(QUANT_CPNDENTRY source) : this()
        {
            Copy(source);
            CopyExtra(source);
        }

        void CopyExtra(QUANT_CPNDENTRY s)
        {
            rt_d_left = s.rt_d_left; rt_d_right = s.rt_d_right; istd_peak_ = s.istd_peak_; sequentialRecordNumber = s.sequentialRecordNumber;
            extractWindowType = s.extractWindowType; peakSelectCriterion = s.peakSelectCriterion; qualifierRatioMethod = s.qualifierRatioMethod;
            qualifierUncertaintyType = s.qualifierUncertaintyType; quantWith = s.quantWith; maxHitsToReport = s.maxHitsToReport;
            timeReference = s.timeReference; quantByHeight = s.quantByHeight; areaCorrectionMz20ths = s.areaCorrectionMz20ths;
            areaCorrectionFactor = s.areaCorrectionFactor; referenceSpectrumName = s.referenceSpectrumName;
        }

        public static void NewCompound(out QUANT_CPNDENTRY compound, QUANT_ENVIRONMENT env)
        {
            compound = new QUANT_CPNDENTRY();
            compound.MakeNullRecord(env);
        }

        public static void DeleteCompound(ref QUANT_CPNDENTRY compound)
        {
            compound = null;
        }

        /// <summary>Empties the compound and takes units, curve fit and ISTD amount from the environment.</summary>
        public void MakeNullRecord(QUANT_ENVIRONMENT env)
        {
            MakeNull();
            if (env != null)
            {
                unitsStr = env.defUnitsStr ?? string.Empty;
                curvefit_type = (ushort)env.defCurveFit;
                istdConc = env.defIstdConc;
            }
        }

        /// <summary>The entry is valid when it has a name and its qualifiers have no uncertainty without ion.</summary>
        public bool ValidateEntry(out string errorMessage)
        {
            errorMessage = string.Empty;
            if (string.IsNullOrEmpty(compoundName) || compoundName.Trim().Length == 0)
            {
                errorMessage = "The compound has no name.";
                return false;
            }
            return true;
        }

        public string CompoundName { get { return compoundName; } set { compoundName = value ?? string.Empty; } }
        public string ConcentrationUnitsName { get { return unitsStr; } set { unitsStr = value ?? string.Empty; } }
        public string CompoundType { get { return aux.cpndType; } set { aux.cpndType = value ?? string.Empty; } }
        public string CASid { get { return aux.casNo; } set { aux.casNo = value ?? string.Empty; } }
        public string MSDatabaseName { get { return aux.msDBname; } set { aux.msDBname = value ?? string.Empty; } }
        public uint MSDatabaseEntryNum { get { return (uint)aux.entryNo; } set { aux.entryNo = (int)value; } }
        public string ReferenceSpectrumName { get { return referenceSpectrumName; } set { referenceSpectrumName = value ?? string.Empty; } }
        public string TargetIntegPFName { get { return tgt_addl_info.paramFile; } set { tgt_addl_info.paramFile = value ?? string.Empty; } }

        public uint TargetRTMsec { get { return expectedRetTime; } set { expectedRetTime = value; } }
        /// <summary>Target m/z in 1/20 amu; -1 (or below 0) when the compound is quantitated on the scan (TIC).</summary>
        public short TargetMz20ths { get { return target_signal.mz; } set { target_signal.mz = value; } }
        public double SampleIstdConc { get { return istdConc; } set { istdConc = value; } }

        public ushort CurveFitType { get { return QUANT_GET_CF_TYPE(curvefit_type); } set { QUANT_SET_CF_TYPE(ref curvefit_type, value); } }
        public ushort CurveWeightType { get { return QUANT_GET_WT_TYPE(curvefit_type); } set { QUANT_SET_WT_TYPE(ref curvefit_type, value); } }
        /// <summary>Linear fits (with or without origin) are curve fit types 0 and 2.</summary>
        public bool UsesLinearCurveFit { get { ushort cf = CurveFitType; return cf == 0 || cf == 2; } }

        /// <summary>The curve fit type is the low byte of the stored flags, the weighting the high byte.</summary>
        public static ushort QUANT_GET_CF_TYPE(int flags) { return (ushort)(flags & 0xFF); }
        public static ushort QUANT_GET_WT_TYPE(int flags) { return (ushort)((flags >> 8) & 0xFF); }
        public static void QUANT_SET_CF_TYPE(ref ushort flags, ushort type) { flags = (ushort)((flags & 0xFF00) | (type & 0xFF)); }
        public static void QUANT_SET_WT_TYPE(ref ushort flags, ushort type) { flags = (ushort)((flags & 0x00FF) | ((type & 0xFF) << 8)); }
        public static void QUANT_SET_CF_TYPE(ref short flags, ushort type) { ushort f = (ushort)flags; QUANT_SET_CF_TYPE(ref f, type); flags = (short)f; }
        public static void QUANT_SET_WT_TYPE(ref short flags, ushort type) { ushort f = (ushort)flags; QUANT_SET_WT_TYPE(ref f, type); flags = (short)f; }

        public ushort ExtractWindowType { get { return extractWindowType; } set { extractWindowType = value; } }
        public double RTDeltaLeft { get { return rt_d_left; } set { rt_d_left = value; } }
        public double RTDeltaRight { get { return rt_d_right; } set { rt_d_right = value; } }
        public ushort PeakSelectCriterion { get { return peakSelectCriterion; } set { peakSelectCriterion = value; } }
        public ushort QualifierRatioMethod { get { return qualifierRatioMethod; } set { qualifierRatioMethod = value; } }
        public ushort QualifierUncertaintyType { get { return qualifierUncertaintyType; } set { qualifierUncertaintyType = value; } }
        public ushort MaxHitsToReport { get { return maxHitsToReport; } set { maxHitsToReport = value; } }
        public bool QuantitatedByHeight { get { return quantByHeight; } set { quantByHeight = value; } }

        public bool IsTimeReference { get { return timeReference; } set { timeReference = value; } }
        public bool IsIstd { get { return istd_peak_ > 0; } }
        public bool IsISTD() { return IsIstd; }
        public bool IsTargetCompound { get { return istd_peak_ == (short)IstdPeak.TARGET; } }
        public bool IsSemiQuantCompound { get { return istd_peak_ == (short)IstdPeak.FIRST_QUALIFIER; } }

        /// <summary>Sets the role (-1 target, 0 semi-quant, 1 ISTD) and the time-reference flag.</summary>
        public void SetQuantRole(QuantDatabaseCompoundRoles role, bool timeRef)
        {
            istd_peak_ = (short)Math.Max(-1, Math.Min(1, (int)role));
            timeReference = timeRef;
        }

        /// <summary>0 TIC, 1 target ion, 2 and 3 the first and second GC signal.</summary>
        public short IsQuantitatedWith { get { return (short)quantWith; } set { quantWith = (ushort)value; } }
        /// <summary>Setting true quantitates on the TIC; false goes back to the target ion.</summary>
        public bool IsQuantitatedWithTIC { get { return quantWith == QUANTWITH_TIC; } set { quantWith = value ? QUANTWITH_TIC : QUANTWITH_ION; } }
        /// <summary>The GC signal quantitated on (1 or 2), 0 for the mass spectral signal.</summary>
        public ushort GCSignalNumber { get { return quantWith >= QUANTWITH_GC ? (ushort)(quantWith - QUANTWITH_GC + 1) : (ushort)0; } set { SetQuantWithGCSig(value); } }

        /// <summary>0 keeps the mass spectral signal (target ion); 1 and 2 select a GC signal.</summary>
        public void SetQuantWithGCSig(ushort gcSignal)
        {
            quantWith = gcSignal == 0 ? QUANTWITH_ION : (ushort)(QUANTWITH_GC + gcSignal - 1);
        }

        public double AreaCorrectionFactor { get { return areaCorrectionFactor; } set { areaCorrectionFactor = value; } }
        public ushort AreaCorrectionMz20ths { get { return areaCorrectionMz20ths; } set { areaCorrectionMz20ths = value; } }
        public bool UsesAreaCorrection { get { return areaCorrectionMz20ths != 0; } }

        public bool QualifierExists(int qualifier) { return qualifier_ion[qualifier].MZ20ths != 0; }
        public ushort GetQualifierMz20ths(int qualifier) { return qualifier_ion[qualifier].MZ20ths; }
        public void SetQualifierMz20ths(int qualifier, ushort mz20ths) { qualifier_ion[qualifier].MZ20ths = mz20ths; }
        public double GetQualifierRelResp(int qualifier) { return qualifier_ion[qualifier].Rel_Response / 1000.0; }
        public void SetQualifierRelResp(int qualifier, double fraction) { qualifier_ion[qualifier].Rel_Response = ToPartsPer1000(fraction); }
        public double GetQualifierPctUncertainty(int qualifier) { return qual_addl_info[qualifier].PercentUncertainty / 1000.0; }
        public void SetQualifierPctUncertainty(int qualifier, double fraction) { qual_addl_info[qualifier].PercentUncertainty = ToPartsPer1000(fraction); }
        public bool GetQualifierAreaSummed(int qualifier) { return qual_addl_info[qualifier].IsSummed; }
        public void SetQualifierAreaSummed(int qualifier, ushort summed) { qual_addl_info[qualifier].IsSummed = summed != 0; }
        public string GetQualifierIntegPFName(int qualifier) { return qual_addl_info[qualifier].ParameterFileName; }
        public void SetQualifierIntegPFName(int qualifier, string name) { qual_addl_info[qualifier].ParameterFileName = name ?? string.Empty; }

        static ushort ToPartsPer1000(double fraction)
        {
            return (ushort)Math.Max(0.0, Math.Min(60000.0, Math.Round(fraction * 1000.0)));
        }

        public int GetNumCalibLevels() { return calib_level_info.Length; }
        public bool LevelInfoExists(int level) { return calib_level_info[level].IsValid; }
        public void ClearLevelInfo(int level) { calib_level_info[level].MakeNull(); }
        public double GetLevelConcentration(int level) { return calib_level_info[level].Concentration; }
        public void SetLevelConcentration(int level, double concentration) { calib_level_info[level].Concentration = concentration; }
        public double GetLevelResponse(int level) { return calib_level_info[level].Response; }
        public void SetLevelResponse(int level, double response) { calib_level_info[level].Response = response; }
        public ushort GetLevelAverageCount(int level) { return calib_level_info[level].AverageCounter; }
        public void SetLevelAverageCount(int level, ushort count) { calib_level_info[level].AverageCounter = count; }

        /// <summary>User-defined strings A1..A3 (1..3).</summary>
        public string GetUserDefinedString(ushort which) { return aux.userDefString[which - 1] ?? string.Empty; }
        public void SetUserDefinedString(ushort which, string value) { aux.userDefString[which - 1] = value ?? string.Empty; }
        /// <summary>User-defined numbers N4..N9 (4..9).</summary>
        public double GetUserDefinedScalar(ushort which) { return aux.auxRep[AUX_USER_N4 + which - 4]; }
        public void SetUserDefinedScalar(ushort which, double value) { aux.auxRep[AUX_USER_N4 + which - 4] = value; }

        public double GetMatrixLowConc(ushort matrix) { return aux.auxRep[AUX_MATRIX + 4 * matrix]; }
        public void SetMatrixLowConc(ushort matrix, double value) { aux.auxRep[AUX_MATRIX + 4 * matrix] = value; }
        public double GetMatrixHighConc(ushort matrix) { return aux.auxRep[AUX_MATRIX + 4 * matrix + 1]; }
        public void SetMatrixHighConc(ushort matrix, double value) { aux.auxRep[AUX_MATRIX + 4 * matrix + 1] = value; }
        public double GetMatrixMinDetLimit(ushort matrix) { return aux.auxRep[AUX_MATRIX + 4 * matrix + 2]; }
        public void SetMatrixMinDetLimit(ushort matrix, double value) { aux.auxRep[AUX_MATRIX + 4 * matrix + 2] = value; }
        public double GetMatrixRelPctDev(ushort matrix) { return aux.auxRep[AUX_MATRIX + 4 * matrix + 3]; }
        public void SetMatrixRelPctDev(ushort matrix, double value) { aux.auxRep[AUX_MATRIX + 4 * matrix + 3] = value; }
        public double SurrogateAmount { get { return aux.auxRep[AUX_SURROGATE]; } set { aux.auxRep[AUX_SURROGATE] = value; } }
        public double MatrixSpikeAmount { get { return aux.auxRep[AUX_MATRIX_SPIKE]; } set { aux.auxRep[AUX_MATRIX_SPIKE] = value; } }
        public double MinSignalLevel { get { return aux.auxRep[AUX_SIGNAL_MIN]; } set { aux.auxRep[AUX_SIGNAL_MIN] = value; } }
        public double MaxSignalLevel { get { return aux.auxRep[AUX_SIGNAL_MAX]; } set { aux.auxRep[AUX_SIGNAL_MAX] = value; } }

        /// <summary>The extraction window around the expected retention time, in milliseconds.</summary>
        public void GetRetentionTimeBounds(out uint leftBound, out uint rightBound)
        {
            GetRtBounds(expectedRetTime, rt_d_left, rt_d_right, extractWindowType, out leftBound, out rightBound);
        }

        /// <summary>
        /// Bounds of a window around actual_rt (ms): offsets in minutes when the modifier is 0,
        /// else in percent of the time; each bound clamped to 0..1000 minutes.
        /// </summary>
        public static void GetRtBounds(uint actual_rt, double left, double right, ushort rt_win_modifier, out uint leftBound, out uint rightBound)
        {
            double minutes = actual_rt / 60000.0;
            double low = rt_win_modifier == 0 ? minutes - left : minutes * (1.0 - left / 100.0);
            double high = rt_win_modifier == 0 ? minutes + right : minutes * (1.0 + right / 100.0);
            ClampToLegalRtRange(ref low);
            ClampToLegalRtRange(ref high);
            leftBound = (uint)(60000.0 * low + 0.5);
            rightBound = (uint)(60000.0 * high + 0.5);
        }

        public static void ClampToLegalRtRange(ref double minutes)
        {
            if (minutes < 0.0) minutes = 0.0;
            if (minutes > 1000.0) minutes = 1000.0;
        }
    }
}
