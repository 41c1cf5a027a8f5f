/*
 * Exposes the defaults used when setting up a sample method as static read-only properties. Each
 * property looks up one named setting in the "MethodSetup" section of the "AppLogic" group through
 * AppLogicConfiguration.GetLocalValue, passing a matching private DEFAULT_ constant as the default
 * argument. The class keeps no state, so every property access runs a fresh lookup; a caller that
 * needs one stable value across a long operation should read it once and keep it. SettingName
 * supplies the keys, and the declared type of each default constant decides which GetLocalValue
 * overload the matching property binds to.
 */
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSMethod;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.DataFile;
using Agilent.MassSpectrometry.DataAnalysis.Chromatography;
using Agilent.MassSpectrometry.DataAnalysis.Spectrum;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A wrapper class which reads settings specific to the Sample Method Setup tab in the Quant" config file.
    /// </summary>
    public class MethodSetupConfig
    {
        /// <summary>
        /// Every property in this class uses this group and section pair. Changing either string
        /// moves all method-setup lookups to another place in the configuration at once. The other
        /// config classes share the group "AppLogic" and are kept apart only by their section
        /// names.
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "MethodSetup";

		/// <summary>
		/// Lookup keys, one per property. The string value, not the identifier, is what gets looked
		/// up, so renaming a constant is harmless. Editing its text points the lookup at a
		/// different key from the one values were already stored under.
		/// </summary>
		private class SettingName
		{
            internal const string ScanMode = "ScanMode";
            internal const string NonTandemScanMode = "NonTandemScanMode";
            internal const string ISTDConcentration = "ISTDConcentration";
            internal const string EnforceIdenticalISTDLevelConcentration = "EnforceIdenticalISTDLevelConcentration";
            internal const string MzExtractionWindowLeft = "MzExtractionWindowLeft";
            internal const string MzExtractionWindowRight = "MzExtractionWindowRight";
            internal const string MrmMzExtractionWindowUnits = "MrmMzExtractionWindowUnits";
            internal const string MrmMzExtractionWindowLeft = "MrmMzExtractionWindowLeft";
            internal const string MrmMzExtractionWindowRight = "MrmMzExtractionWindowRight";
            internal const string MzExtractionWindowUnits = "MzExtractionWindowUnits";
            internal const string TofMzExtractionWindowLeft = "TofMzExtractionWindowLeft";
            internal const string TofMzExtractionWindowRight = "TofMzExtractionWindowRight";
            internal const string TofMzExtractionWindowUnits = "TofMzExtractionWindowUnits";
            internal const string SureMassMzExtractionWindowLeft = "SureMassMzExtractionWindowLeft";
            internal const string SureMassMzExtractionWindowRight = "SureMassMzExtractionWindowRight";
            internal const string SureMassMzExtractionWindowUnits = "SureMassMzExtractionWindowUnits";
            internal const string OptimizeAccurateMassRetentionTime = "OptimizeAccurateMassRetentionTime";
            internal const string AccurateMassRTOptimizationCriteria = "AccurateMassRTOptimizationCriteria";
            internal const string DefaultSignalToNoiseOutlierLimit = "DefaultSignalToNoiseOutlierLimit";
            internal const string DefaultCoelutionScoreOutlierLimit = "DefaultCoelutionScoreOutlierLimit";
            internal const string DefaultMassAccuracyPpmOutlierLimit = "DefaultMassAccuracyPpmOutlierLimit";
            internal const string DefaultMassMatchScoreOutlierLimit = "DefaultMassMatchScoreOutlierLimit";
            internal const string DefaultNumVerifiedIonsOutlierLimit = "DefaultNumVerifiedIonsOutlierLimit";
            internal const string DefaultIntegratorForLC = "DefaultIntegratorForLC";
            internal const string DefaultIntegratorForGC = "DefaultIntegratorForGC";
            internal const string DefaultIntegratorForLCDeconvolution = "DefaultIntegratorForLCDeconvolution";
            internal const string DefaultIntegratorForGCDeconvolution = "DefaultIntegratorForGCDeconvolution";
            internal const string MinDataCountForMsMsIntegrator = "MinDataCountForMsMsIntegrator";
            internal const string MinDataCountForMsIntegrator = "MinDataCountForMsIntegrator";
            internal const string TimeReferenceFlag = "TimeReferenceFlag";
            internal const string NoiseAlgorithmType = "NoiseAlgorithmType";
            internal const string NoiseStandardDeviationMultiplier = "NoiseStandardDeviationMultiplier";
            internal const string RTAverageWeightFactor = "RTAverageWeightFactor";
            internal const string LibraryPath = "LibraryPath";
            internal const string MinimumAssignedNoise = "MinimumAssignedNoise";
		}

        /// <summary>
        /// Defaults passed with each key. The declared C# type of each constant, not only its
        /// value, selects the GetLocalValue overload the matching property calls, so changing a
        /// constant's type changes which overload is used.
        /// </summary>
        private const string DEFAULT_SCAN_MODE                = "Ms2Scan";
        private const string DEFAULT_NON_TANDEM_SCAN_MODE		   = "Ms1Scan";
		private const double DEFAULT_ISTD_CONCENTRATION		       = 20d;
        private const bool   DEFAULT_ENFORCE_IDENTICAL_ISTD_LEVEL_CONCENTRATION = false;
        /// <summary>
        /// The general m/z window defaults are asymmetric, 0.3 on the left and 0.7 on the right, in
        /// Thomson. The MRM window below is a symmetric 0.05 on each side. Each left/right pair has
        /// its own units key, and a pair's numbers only make sense together with its units.
        /// </summary>
        private const double DEFAULT_MZ_EXTRACTION_WINDOW_LEFT   = 0.3d;
        private const double DEFAULT_MZ_EXTRACTION_WINDOW_RIGHT  = 0.7d;
        private const string DEFAULT_MZ_EXTRACTION_WINDOW_UNITS  = "Thomson";
        private const double DEFAULT_MRM_MZ_EXTRACTION_WINDOW_LEFT = 0.05d;
        private const double DEFAULT_MRM_MZ_EXTRACTION_WINDOW_RIGHT = 0.05d;
        private const string DEFAULT_MRM_MZ_EXTRACTION_WINDOW_UNITS = "Thomson";
        /// <summary>
        /// The TOF and SureMass windows default to PPM rather than Thomson, so 20 is a relative
        /// width. At m/z 500, 20 ppm is 500 × 20 / 1,000,000 = 0.01 Th.
        /// </summary>
        private const double DEFAULT_TOF_MZ_EXTRACTION_WINDOW_LEFT = 20.0;
        private const double DEFAULT_TOF_MZ_EXTRACTION_WINDOW_RIGHT = 20.0;
        private const string DEFAULT_TOF_MZ_EXTRACTION_WINDOW_UNITS = "PPM";
        private const double DEFAULT_SUREMASS_MZ_EXTRACTION_WINDOW_LEFT = 20.0;
        private const double DEFAULT_SUREMASS_MZ_EXTRACTION_WINDOW_RIGHT = 20.0;
        private const string DEFAULT_SUREMASS_MZ_EXTRACTION_WINDOW_UNITS = "PPM";
        private const bool   DEFAULT_OPTIMIZE_ACCURATE_MASS_RETENTION_TIME = true;
        /// <summary>
        /// Declared uint; the property that reads it also casts the lookup result back to uint.
        /// </summary>
        private const uint  DEFAULT_ACCURATE_MASS_RT_OPTIMIZATION_CRITERIA = 6;
        /// <summary>
        /// A float literal is assigned to a double constant here. 3.0f and 5.0f are exactly
        /// representable, so the doubles are exactly 3.0 and 5.0. A float literal with no exact
        /// binary form, such as 0.1f, would carry float rounding into the double.
        /// </summary>
        private const double DEFAULT_SIGNAL_TO_NOISE_OUTLIER_LIMIT = 3.0f;
        /// <summary>
        /// The integer literals 70 and 50 convert implicitly to 70.0 and 50.0 because the constants
        /// are declared double.
        /// </summary>
        private const double DEFAULT_COELUTION_SCORE_OUTLIER_LIMIT = 70;
        private const double DEFAULT_MASS_ACCURACY_PPM_OUTLIER_LIMIT = 5.0f;
        private const double DEFAULT_MASS_MATCH_SCORE_OUTLIER_LIMIT = 50;
        /// <summary>
        /// Short constants select the overload that takes a short. The values 1, 70 and 130 sit
        /// well inside short's range of -32768 to 32767.
        /// </summary>
        private const short DEFAULT_NUM_VERIFIED_IONS_OUTLIER_LIMIT = 1;
        private const string DEFAULT_INTEGRATOR_FOR_LC = "Agile";
        private const string DEFAULT_INTEGRATOR_FOR_GC = "Agile";
        private const string DEFAULT_INTEGRATOR_FOR_LC_DECONVOLUTION = "Agile";
        private const string DEFAULT_INTEGRATOR_FOR_GC_DECONVOLUTION = "Agile";
        private const short  DEFAULT_MIN_DATA_COUNT_FOR_MSMS_INTEGRATOR = 70;
        private const short  DEFAULT_MIN_DATA_COUNT_FOR_MS_INTEGRATOR = 130;
        private const bool   DEFAULT_TIME_REFERENCE_FLAG = false;
        private const string DEFAULT_NOISE_ALGORITHM_TYPE = "RMS";
        private const double DEFAULT_NOISE_STDDEV_MULTIPLIER = 5.0f;
        private const double DEFAULT_RT_AVERAGE_WEIGHT_FACTOR = 0.25;
        /// <summary>
        /// Null is passed as the default path, so this class supplies no fallback location for the
        /// library.
        /// </summary>
        private const string DEFAULT_LIBRARY_PATH = null;
        private const double DEFAULT_MINIMUM_ASSIGNED_NOISE = 1.0d;

        /// <summary>
        /// Scan mode to use by default.
        /// </summary>
        public static string ScanMode
		{
			// The fully qualified member names behave exactly like the shorter unqualified form
			// used by the later properties. Both read the same constants.
			get { return AppLogicConfiguration.GetLocalValue(
                MethodSetupConfig.GroupName, MethodSetupConfig.SectionName, SettingName.ScanMode, 
                MethodSetupConfig.DEFAULT_SCAN_MODE);
			}
		}

        /// <summary>
        /// A key separate from ScanMode with its own default, Ms1Scan rather than Ms2Scan, so the
        /// two scan modes can be configured independently.
        /// </summary>
        public static string NonTandemScanMode
		{
			get { return AppLogicConfiguration.GetLocalValue(
                MethodSetupConfig.GroupName, MethodSetupConfig.SectionName, SettingName.NonTandemScanMode, 
                MethodSetupConfig.DEFAULT_NON_TANDEM_SCAN_MODE);
			}
		}

        /// <summary>
        /// The double default of 20 makes this bind to the double overload of GetLocalValue.
        /// </summary>
        public static double ISTDConcentration
		{
			get { return AppLogicConfiguration.GetLocalValue(
                MethodSetupConfig.GroupName, MethodSetupConfig.SectionName, SettingName.ISTDConcentration, 
                MethodSetupConfig.DEFAULT_ISTD_CONCENTRATION);
			}
		}

        /// <summary>
        /// A boolean setting whose default is false.
        /// </summary>
        public static bool EnforceIdenticalISTDLevelConcentration
		{
			get { return AppLogicConfiguration.GetLocalValue(
                MethodSetupConfig.GroupName, MethodSetupConfig.SectionName, SettingName.EnforceIdenticalISTDLevelConcentration, 
                MethodSetupConfig.DEFAULT_ENFORCE_IDENTICAL_ISTD_LEVEL_CONCENTRATION);
			}
		}

        /// <summary>
        /// The left edge of the general m/z window; it pairs with MzExtractionWindowRight and
        /// MzExtractionWindowUnits.
        /// </summary>
        public static double MzExtractionWindowLeft
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowLeft,
                    DEFAULT_MZ_EXTRACTION_WINDOW_LEFT);
            }
        }

        /// <summary>
        /// Defaults to 0.7, wider than the left edge's 0.3, so the two edges are not
        /// interchangeable.
        /// </summary>
        public static double MzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowRight,
                    DEFAULT_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        /// <summary>
        /// Read as a string with default "Thomson"; this class does not check the text against any
        /// set of allowed units.
        /// </summary>
        public static string MzExtractionWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MzExtractionWindowUnits,
                    DEFAULT_MZ_EXTRACTION_WINDOW_UNITS);
            }
        }

        /// <summary>
        /// The MRM-specific window has its own three keys, so setting the general m/z window leaves
        /// it untouched.
        /// </summary>
        public static double MrmMzExtractionWindowLeft
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MrmMzExtractionWindowLeft,
                    DEFAULT_MRM_MZ_EXTRACTION_WINDOW_LEFT);
            }
        }

        public static double MrmMzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MrmMzExtractionWindowRight,
                    DEFAULT_MRM_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        /// <summary>
        /// The units for the MRM window also default to "Thomson" and are stored separately from
        /// the general units key.
        /// </summary>
        public static string MrmMzExtractionWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MrmMzExtractionWindowUnits,
                    DEFAULT_MRM_MZ_EXTRACTION_WINDOW_UNITS);
            }
        }

        /// <summary>
        /// The TOF window keys are independent of both the general and the MRM windows.
        /// </summary>
        public static double TofMzExtractionWindowLeft
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TofMzExtractionWindowLeft,
                    DEFAULT_TOF_MZ_EXTRACTION_WINDOW_LEFT);
            }
        }

        public static double TofMzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TofMzExtractionWindowRight,
                    DEFAULT_TOF_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        /// <summary>
        /// Defaults to "PPM", unlike the general and MRM units, which default to "Thomson".
        /// </summary>
        public static string TofMzExtractionWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TofMzExtractionWindowUnits,
                    DEFAULT_TOF_MZ_EXTRACTION_WINDOW_UNITS);
            }
        }

        /// <summary>
        /// The SureMass window has the same defaults as the TOF window (20 and 20 in PPM) but is
        /// read from separate keys.
        /// </summary>
        public static double SureMassMzExtractionWindowLeft
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.SureMassMzExtractionWindowLeft,
                    DEFAULT_SUREMASS_MZ_EXTRACTION_WINDOW_LEFT);
            }
        }

        public static double SureMassMzExtractionWindowRight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.SureMassMzExtractionWindowRight,
                    DEFAULT_SUREMASS_MZ_EXTRACTION_WINDOW_RIGHT);
            }
        }

        public static string SureMassMzExtractionWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.SureMassMzExtractionWindowUnits,
                    DEFAULT_SUREMASS_MZ_EXTRACTION_WINDOW_UNITS);
            }
        }

        /// <summary>
        /// A boolean setting whose default is true, unlike the other flags in this class, which
        /// default to false.
        /// </summary>
        public static bool OptimizeAccurateMassRetentionTime
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.OptimizeAccurateMassRetentionTime,
                    DEFAULT_OPTIMIZE_ACCURATE_MASS_RETENTION_TIME);
            }
        }

        /// <summary>
        /// The lookup result is explicitly cast to uint. No range check is made here, so whatever
        /// the lookup returns is converted as it stands.
        /// </summary>
        public static uint AccurateMassRTOptimizationCriteria
        {
            get
            {
                // The default of 6 is passed as a uint constant.
                return (uint)AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.AccurateMassRTOptimizationCriteria,
                    DEFAULT_ACCURATE_MASS_RT_OPTIMIZATION_CRITERIA);
            }
        }

        /// <summary>
        /// This is the first of five outlier-limit defaults. Four of them are doubles and one is a
        /// short.
        /// </summary>
        public static double DefaultSignalToNoiseOutlierLimit
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DefaultSignalToNoiseOutlierLimit,
                    DEFAULT_SIGNAL_TO_NOISE_OUTLIER_LIMIT);
            }
        }

        /// <summary>
        /// The default of 70 is passed as a double, 70.0, so the lookup binds to the double
        /// overload even though the literal is an integer.
        /// </summary>
        public static double DefaultCoelutionScoreOutlierLimit
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DefaultCoelutionScoreOutlierLimit,
                    DEFAULT_COELUTION_SCORE_OUTLIER_LIMIT);
            }
        }

        /// <summary>
        /// The mass accuracy limit has a default of 5 and is expressed in ppm, as its key name
        /// states.
        /// </summary>
        public static double DefaultMassAccuracyPpmOutlierLimit
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DefaultMassAccuracyPpmOutlierLimit,
                    DEFAULT_MASS_ACCURACY_PPM_OUTLIER_LIMIT);
            }
        }

        public static double DefaultMassMatchScoreOutlierLimit
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DefaultMassMatchScoreOutlierLimit,
                    DEFAULT_MASS_MATCH_SCORE_OUTLIER_LIMIT);
            }
        }

        /// <summary>
        /// Returned as a short with a default of 1, because its default constant is declared short.
        /// </summary>
        public static short DefaultNumVerifiedIonsOutlierLimit
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.DefaultNumVerifiedIonsOutlierLimit,
                    DEFAULT_NUM_VERIFIED_IONS_OUTLIER_LIMIT);
            }
        }
        /// <summary>
        /// There are two minimum data counts: this MS/MS one defaults to 70, while the MS one below
        /// defaults to 130.
        /// </summary>
        public static short MinDataCountForMsMsIntegrator
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinDataCountForMsMsIntegrator,
                    DEFAULT_MIN_DATA_COUNT_FOR_MSMS_INTEGRATOR);
            }
        }

        /// <summary>
        /// There are four separate integrator keys (LC, GC, and the deconvolution variant of each),
        /// all defaulting to "Agile". Setting one key does not affect the other three.
        /// </summary>
        public static string DefaultIntegratorForLC
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForLC,
                    DEFAULT_INTEGRATOR_FOR_LC);
            }
        }
        public static string DefaultIntegratorForGC
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForGC,
                    DEFAULT_INTEGRATOR_FOR_GC);
            }
        }
        public static string DefaultIntegratorForLCDeconvolution
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForLCDeconvolution,
                    DEFAULT_INTEGRATOR_FOR_LC_DECONVOLUTION);
            }
        }
        public static string DefaultIntegratorForGCDeconvolution
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.DefaultIntegratorForGCDeconvolution,
                    DEFAULT_INTEGRATOR_FOR_GC_DECONVOLUTION);
            }
        }
        /// <summary>
        /// Defaults to 130, higher than the MS/MS count of 70, and is read as a short.
        /// </summary>
        public static short MinDataCountForMsIntegrator
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinDataCountForMsIntegrator,
                    DEFAULT_MIN_DATA_COUNT_FOR_MS_INTEGRATOR);
            }
        }
        /// <summary>
        /// A boolean setting whose default is false.
        /// </summary>
        public static bool TimeReferenceFlag
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.TimeReferenceFlag, DEFAULT_TIME_REFERENCE_FLAG);
            }
        }

        /// <summary>
        /// Returned as text with default "RMS"; no validation of the name is done here.
        /// </summary>
        public static string NoiseAlgorithmType
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NoiseAlgorithmType, DEFAULT_NOISE_ALGORITHM_TYPE);
            }
        }

        /// <summary>
        /// The default of 5.0 comes from an exactly representable float literal.
        /// </summary>
        public static double NoiseStandardDeviationMultiplier
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.NoiseStandardDeviationMultiplier, DEFAULT_NOISE_STDDEV_MULTIPLIER);
            }
        }

        /// <summary>
        /// A double setting whose default is 0.25.
        /// </summary>
        public static double RTAverageWeightFactor
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.RTAverageWeightFactor, DEFAULT_RT_AVERAGE_WEIGHT_FACTOR);
            }
        }

        /// <summary>
        /// May be null, because the default passed for this key is null.
        /// </summary>
        public static string LibraryPath
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.LibraryPath, DEFAULT_LIBRARY_PATH);
            }
        }

		/// <summary>
		/// A double setting whose default is 1.0.
		/// </summary>
		public static double MinimumAssignedNoise
		{
			get
			{
				return AppLogicConfiguration.GetLocalValue(GroupName, SectionName, SettingName.MinimumAssignedNoise, DEFAULT_MINIMUM_ASSIGNED_NOISE);
            }
		}
	}
}
