/*
 * Translates between the data-system scan type flags (MSScanType) and the Quant ScanType and
 * MSLevel, and between Quant enum values and the name strings stored in method and batch table
 * columns. ParseScanTypes splits a flag combination into the single types of SingleScanTypes, and
 * GetMSScanTypeString and ToScanType both build on that list. The Parse methods ignore case; some
 * fall back to a default for an empty or unknown name, while ParseSmoothingType and
 * ParseIntegratorType let Enum.Parse throw. The integrator predicates parse names
 * case-insensitively, the sample-type ones compare them exactly.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Conversions between the data-system scan types and levels and the Quant scan types.
    /// </summary>
    public static class Enums
    {
        /// <summary>
        /// The order here is the order ParseScanTypes returns matches in, so it decides which type
        /// ToScanType picks for a combination; Unspecified is left out, so it never appears in the
        /// parsed list.
        /// </summary>
        private static readonly MSScanType[] SingleScanTypes = new MSScanType[]
        {
            MSScanType.Scan, MSScanType.SelectedIon, MSScanType.HighResolutionScan, MSScanType.TotalIon,
            MSScanType.MultipleReaction, MSScanType.ProductIon, MSScanType.PrecursorIon,
            MSScanType.NeutralLoss, MSScanType.NeutralGain
        };

        /// <summary>The single scan types whose flags are set in scanType, lowest first.</summary>
        public static MSScanType[] ParseScanTypes(MSScanType scanType)
        {
            List<MSScanType> types = new List<MSScanType>();
            foreach (MSScanType t in SingleScanTypes)
            {
                // A type counts only when all its bits are set in scanType; a combination of
                // SelectedIon and MultipleReaction yields [SelectedIon, MultipleReaction].
                if ((scanType & t) == t)
                {
                    types.Add(t);
                }
            }
            // Returns an empty array, never null, when no flag matches.
            return types.ToArray();
        }

        /// <summary>The scan type's name, single types joined by ", " for a combination.</summary>
        public static string GetMSScanTypeString(MSScanType scanType)
        {
            MSScanType[] types = ParseScanTypes(scanType);
            if (types.Length == 0)
            {
                // With no single type matched, the result is the name of Unspecified rather than
                // an empty string.
                return MSScanType.Unspecified.ToString();
            }
            // Example: SelectedIon with MultipleReaction gives "SelectedIon, MultipleReaction".
            return string.Join(", ", Array.ConvertAll(types, t => t.ToString()));
        }

        /// <summary>The Quant scan type of a data-system scan type (its lowest flag); Ms1Scan when none fits.</summary>
        public static ScanType ToScanType(MSScanType scanType)
        {
            MSScanType[] types = ParseScanTypes(scanType);
            // Only the first matched type in SingleScanTypes order counts: SelectedIon with
            // MultipleReaction maps to Ms1SIM, and Scan, HighResolutionScan, TotalIon or no match
            // fall to the default Ms1Scan.
            switch (types.Length > 0 ? types[0] : MSScanType.Unspecified)
            {
                case MSScanType.SelectedIon:
                    return ScanType.Ms1SIM;
                case MSScanType.MultipleReaction:
                    return ScanType.MRM;
                case MSScanType.ProductIon:
                    return ScanType.ProductIon;
                case MSScanType.PrecursorIon:
                    return ScanType.PrecursorIon;
                case MSScanType.NeutralLoss:
                    return ScanType.NeutralLoss;
                case MSScanType.NeutralGain:
                    return ScanType.NeutralGain;
                default:
                    return ScanType.Ms1Scan;
            }
        }

        /// <summary>MS for the single-stage scan types, MSMS for the tandem ones.</summary>
        public static MSLevel ToMSLevel(ScanType scanType)
        {
            // Only Ms1Scan and Ms1SIM are single-stage; Ms2Scan and Ms2SIM, like MRM and the other
            // tandem types, give MSMS.
            return (scanType == ScanType.Ms1Scan || scanType == ScanType.Ms1SIM) ? MSLevel.MS : MSLevel.MSMS;
        }

        // Names of the Quant enum values as they are stored in the method and batch tables.
        public static readonly string ScanType_MRM = ScanType.MRM.ToString();
        public static readonly string ScanType_Ms1Scan = ScanType.Ms1Scan.ToString();
        public static readonly string ScanType_Ms2Scan = ScanType.Ms2Scan.ToString();
        public static readonly string ScanType_Ms1SIM = ScanType.Ms1SIM.ToString();
        public static readonly string ScanType_Ms2SIM = ScanType.Ms2SIM.ToString();
        public static readonly string ScanType_NeutralLoss = ScanType.NeutralLoss.ToString();
        public static readonly string ScanType_NeutralGain = ScanType.NeutralGain.ToString();
        public static readonly string ScanType_ProductIon = ScanType.ProductIon.ToString();
        public static readonly string ScanType_PrecursorIon = ScanType.PrecursorIon.ToString();
        public static readonly string SmoothingType_None = SmoothingType.None.ToString();
        /// <summary>
        /// These and MZDeltaUnits_Thomsons below come from the same enum's ToString, so they match
        /// the stored names exactly.
        /// </summary>
        public static readonly string MZDeltaUnits_PPM = MZDeltaUnits.PPM.ToString();
        public static readonly string MZDeltaUnits_Percent = MZDeltaUnits.Percent.ToString();
        public static readonly string SpectrumScanInclusion_Average = SpectrumScanInclusion.Average.ToString();

        public static string GetScanTypeString(ScanType scanType)
        {
            // The same text as the ScanType_ fields, so the result can be compared with them
            // directly.
            return scanType.ToString();
        }

        /// <summary>The scan type stored under this name (case ignored); Ms1Scan for an empty or unknown name.</summary>
        public static ScanType ParseScanType(string scanType)
        {
            ScanType result;
            // Null or empty skips TryParse and goes straight to Ms1Scan; besides names,
            // Enum.TryParse also accepts a numeric string as a value.
            return !string.IsNullOrEmpty(scanType) && Enum.TryParse(scanType, true, out result) ? result : ScanType.Ms1Scan;
        }

        /// <summary>The data-system scan type a Quant scan type is acquired as.</summary>
        public static MSScanType ToMSScanType(ScanType scanType)
        {
            // The MS stage is not kept: Ms1SIM and Ms2SIM both become SelectedIon, and Ms1Scan,
            // Ms2Scan and any other value become Scan, so ToScanType(ToMSScanType(Ms2SIM)) comes
            // back as Ms1SIM.
            switch (scanType)
            {
                case ScanType.MRM:
                    return MSScanType.MultipleReaction;
                case ScanType.Ms1SIM:
                case ScanType.Ms2SIM:
                    return MSScanType.SelectedIon;
                case ScanType.NeutralLoss:
                    return MSScanType.NeutralLoss;
                case ScanType.NeutralGain:
                    return MSScanType.NeutralGain;
                case ScanType.ProductIon:
                    return MSScanType.ProductIon;
                case ScanType.PrecursorIon:
                    return MSScanType.PrecursorIon;
                default:
                    return MSScanType.Scan;
            }
        }

        /// <summary>The smoothing stored under this name (case ignored); an unknown name throws.</summary>
        public static SmoothingType ParseSmoothingType(string smoothingType)
        {
            // Enum.Parse throws ArgumentNullException for null and ArgumentException for an empty
            // or unknown name; there is no fallback here.
            return (SmoothingType)Enum.Parse(typeof(SmoothingType), smoothingType, true);
        }

        public static SmoothingFunctionType ToSmoothingFunctionType(SmoothingType smoothingType)
        {
            // Every value other than the two Savitzky-Golay types, None included, maps to
            // Gaussian.
            switch (smoothingType)
            {
                case SmoothingType.SavitzkyGolay23:
                    return SmoothingFunctionType.Sav_Gol_Quadratic_Cubic;
                case SmoothingType.SavitzkyGolay45:
                    return SmoothingFunctionType.Sav_Gol_Quartic_Quintic;
                default:
                    return SmoothingFunctionType.Gaussian;
            }
        }

        /// <summary>The units stored under this name (case ignored); defaultUnits for an empty or unknown name.</summary>
        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string units, RTRecognitionWindowUnits defaultUnits)
        {
            RTRecognitionWindowUnits result;
            // Null or empty returns defaultUnits without parsing; an unknown name does too because
            // TryParse then fails.
            return !string.IsNullOrEmpty(units) && Enum.TryParse(units, true, out result) ? result : defaultUnits;
        }

        /// <summary>The integrators made for MS/MS (MRM) data: the Agile ones.</summary>
        public static bool IsMsMsIntegrator(string integrator)
        {
            IntegratorType type;
            // A null or unknown name fails TryParse and gives false.
            return Enum.TryParse(integrator, true, out type) && (type == IntegratorType.Agile || type == IntegratorType.Agile2);
        }

        /// <summary>The other known integrators, used on MS (scan and SIM) data.</summary>
        public static bool IsMsIntegrator(string integrator)
        {
            IntegratorType type;
            // The first TryParse rejects names that are not integrators at all, so an unknown name
            // is neither MS nor MS/MS; the second test then excludes the Agile types.
            return Enum.TryParse(integrator, true, out type) && !IsMsMsIntegrator(integrator);
        }

        // The names and conversions the Quant application logic (014) uses: each string is the enum value's name,
        // as stored in the QuantitationDataSet columns.
        public static readonly string SampleType_Sample = SampleType.Sample.ToString();
        public static readonly string SampleType_Blank = SampleType.Blank.ToString();
        public static readonly string SampleType_Calibration = SampleType.Calibration.ToString();
        public static readonly string SampleType_QC = SampleType.QC.ToString();
        public static readonly string SampleType_CC = SampleType.CC.ToString();
        public static readonly string SampleType_DoubleBlank = SampleType.DoubleBlank.ToString();
        public static readonly string SampleType_Matrix = SampleType.Matrix.ToString();
        public static readonly string SampleType_MatrixDup = SampleType.MatrixDup.ToString();
        public static readonly string SampleType_MatrixBlank = SampleType.MatrixBlank.ToString();
        public static readonly string SampleType_TuneCheck = SampleType.TuneCheck.ToString();
        public static readonly string SampleType_ResponseCheck = SampleType.ResponseCheck.ToString();
        public static readonly string CalibrationType_Calibration = CalibrationType.Calibration.ToString();
        public static readonly string CalibrationType_QC = CalibrationType.QC.ToString();
        public static readonly string CalibrationType_CC = CalibrationType.CC.ToString();
        public static readonly string CalibrationType_ZeroStandard = CalibrationType.ZeroStandard.ToString();
        public static readonly string CompoundType_Target = CompoundType.Target.ToString();
        public static readonly string CompoundType_ISTD = CompoundType.ISTD.ToString();
        public static readonly string MZDeltaUnits_Thomsons = MZDeltaUnits.Thomsons.ToString();
        public static readonly string RTRecognitionWindowUnits_Minutes = RTRecognitionWindowUnits.Minutes.ToString();
        public static readonly string UncertaintyMode_Absolute = UncertaintyMode.Absolute.ToString();
        public static readonly string SpectrumExtractionOverride_Default = SpectrumExtractionOverride.Default.ToString();
        public static readonly string Polarity_Positive = IonPolarity.Positive.ToString();

        /// <summary>
        /// These return the same names the static string fields hold, so results compare equal to
        /// the stored column values.
        /// </summary>
        public static string GetSampleTypeString(SampleType sampleType) { return sampleType.ToString(); }
        public static string GetCalibrationTypeString(CalibrationType calibrationType) { return calibrationType.ToString(); }
        public static string GetIntegratorTypeString(IntegratorType integratorType) { return integratorType.ToString(); }
        public static string GetIonPolarityString(IonPolarity polarity) { return polarity.ToString(); }

        /// <summary>The integrator of this name (case ignored); throws for an unknown name.</summary>
        public static IntegratorType ParseIntegratorType(string integrator)
        {
            // Unlike the integrator predicates, an unknown or null name throws here
            // (ArgumentException or ArgumentNullException from Enum.Parse).
            return (IntegratorType)Enum.Parse(typeof(IntegratorType), integrator, true);
        }

        /// <summary>The spectral summer sums the signal over the window and takes no integration parameters.</summary>
        public static bool IsParameterFreeIntegrator(string integrator)
        {
            IntegratorType type;
            // Only SpectralSummer qualifies; a null or unknown name gives false.
            return Enum.TryParse(integrator, true, out type) && type == IntegratorType.SpectralSummer;
        }

        public static RTRecognitionWindowUnits ParseRTRecognitionWindowUnits(string units)
        {
            // Minutes is the fallback, so null, empty or unknown units read as Minutes.
            return ParseRTRecognitionWindowUnits(units, RTRecognitionWindowUnits.Minutes);
        }

        public static bool IsCalibrationOrQCSample(string sampleType)
        {
            // The comparison is ordinal and case-sensitive, unlike the Parse methods:
            // "calibration" gives false, and null gives false.
            return sampleType == SampleType_Calibration || sampleType == SampleType_QC;
        }

        public static bool IsCalibrationOrQCOrCCSample(string sampleType)
        {
            // CC is the only type added to the calibration and QC test.
            return IsCalibrationOrQCSample(sampleType) || sampleType == SampleType_CC;
        }
    }
}
