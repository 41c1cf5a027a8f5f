/*
 * Exposes the quantitation settings from the "Quantitation" section of the "AppLogic" group as
 * static properties. Most of them call AppLogicConfiguration.GetLocalValue with a constant default
 * on every access. IntegratorParameters is the exception: the static constructor builds a path
 * from IntegratorParameterFile and the executing assembly's directory, reads it once through
 * GetUserStringFromFile, and keeps the result for the rest of the process. Some getters adjust the
 * lookup result. QuantitateByHeight turns text into a bool, MaxNumberOfQualifiersPerCompound
 * clamps its value, and two getters cast to uint or route through a short default.
 */
using System;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.MSMethod;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.DataFile;
using Agilent.MassSpectrometry.DataAnalysis.Chromatography;
using Agilent.MassSpectrometry.DataAnalysis.Spectrum;
using System.IO;
using System.Reflection;
using System.Globalization;


namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// A wrapper class which reads settings specific to the Quantitation tab in the Quant" config file.
    /// </summary>
    public class QuantitationConfig
    {
        /// <summary>
        /// The section name "Quantitation" keeps these keys apart from the identically named
        /// "RetentionTimeWindow" key in the "OutlierSetup" section.
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "Quantitation";

        /// <summary>
        /// Literal key names. Editing a string changes which stored key the matching property
        /// reads.
        /// </summary>
        private class SettingName
        {
            internal const string IntegratorChoice = "IntegratorChoice";
            internal const string IntegratorParameterFile = "IntegratorParameterFile";
            internal const string PeakFilterThreshold = "PeakFilterThreshold";
            internal const string PeakFilterThresholdValue = "PeakFilterThresholdValue";
            internal const string PeakFilterSnrThresholdValue = "PeakFilterSnrThresholdValue";
            internal const string PeakFilterMaxPeakCount = "PeakFilterMaxPeakCount";
            internal const string RetentionTimeWindow = "RetentionTimeWindow";
            internal const string PeakAreaOrHeight = "PeakAreaOrHeight";
            internal const string UnitOfConcentration = "UnitOfConcentration";
            internal const string Multiplier = "Multiplier";
            internal const string PeakSelectionCriterion = "PeakSelectionCriterion";
            internal const string MaxNumberOfQualifiersPerCompound = "MaxNumberOfQualifiersPerCompound";
            internal const string EnableUnknownRTScreening = "EnableUnknownRTScreening";
            internal const string EvaluateUnknownRTScreening = "EvaluateUnknownRTScreening";
            internal const string UnknownRTScreeningCriteria = "UnknownRTScreeningCriteria";
            internal const string SureMassMzDeltaPpmForMmsSpectrum = "SureMassMzDeltaPpmForMmsSpectrum";
            internal const string SureMassMzDeltaAbsForMmsSpectrum = "SureMassMzDeltaAbsForMmsSpectrum";
            internal const string TPHSubtractionRatioColumn = "TPHSubtractionRatioColumn";
        }

        /// <summary>
        /// The default integrator file name is a bare file name, so it is resolved against the
        /// assembly's directory in the static constructor.
        /// </summary>
        private const string DEFAULT_INTEGRATOR_CHOICE                  = "Agile";
        private const string DEFAULT_INTEGRATOR_PARAMETER_FILE          = "rtedefault.xml";
        private const string DEFAULT_PEAK_FILTER_THRESHOLD              = "PeakAreaPctThreshold";
        private const double DEFAULT_PEAK_FILTER_THRESHOLD_VALUE        = 5.0f;
        private const double DEFAULT_PEAK_FILTER_SNR_THRESHOLD_VALUE    = 3.0f;
        private const int    DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT         = 100;
        /// <summary>
        /// 2.0f and 1.0f are exactly representable, so these doubles are exactly 2.0 and 1.0.
        /// </summary>
        private const double DEFAULT_RETENTION_TIME_WINDOW              = 2.0f;
        private const string DEFAULT_PEAK_AREA_OR_HEIGHT                = "Area";
        private const string DEFAULT_UNIT_OF_CONCENTRATION              = "ng/ml";
        private const double DEFAULT_MULTIPLIER                         = 1.0f;
        private const string DEFAULT_PEAK_SELECTION_CRITERION           = "CloseRT";
        /// <summary>
        /// 50 is also the value that MaxNumberOfQualifiersPerCompound substitutes for a negative
        /// setting.
        /// </summary>
        private const short  DEFAULT_MAX_NUMBER_OF_QUALIFIERS           = 50;
        private const bool   ENABLE_UNKNOWN_RT_SCREENING                = false;
        private const bool   EVALUATE_UNKNOWN_RT_SCREENING              = false;
        /// <summary>
        /// A uint default; the matching getter casts its result back to uint.
        /// </summary>
        private const uint  UNKNOWN_RT_SCREENING_CRITERIA               = 6;
        private const double SURE_MASS_MZ_DELTA_PPM_FOR_MMS_SPECTRUM    = 20.0;
        private const double SURE_MASS_MZ_DELTA_ABS_FOR_MMS_SPECTRUM    = 2.0;
        private const string TPH_SUBTRACTION_RATIO_COLUMN = "";

        /// <summary>
        /// Set only by the static constructor and never changed afterwards.
        /// </summary>
        private static readonly string integratorParameters;

        /// <summary>
        /// Runs once, before the first use of any static member of this class, including the plain
        /// setting getters. It reads IntegratorParameterFile at that moment, so changing that
        /// setting later does not reload IntegratorParameters. An exception thrown here becomes a
        /// TypeInitializationException and makes every member of the class unusable for the rest of
        /// the application domain.
        /// </summary>
        static QuantitationConfig()
        {
            string assemblyFullName = Assembly.GetExecutingAssembly().Location;
            string dirName = Path.GetDirectoryName(assemblyFullName);
            // Path.Combine returns its second argument unchanged when that argument is rooted, so
            // an absolute path stored in IntegratorParameterFile is used as it stands. The default
            // "rtedefault.xml" is resolved to that name inside the assembly's own directory.
            string filePath = Path.Combine(dirName, QuantitationConfig.IntegratorParameterFile);

            // The result is stored once, with null passed as the second argument.
            // IntegratorParameters returns this same value without calling GetUserStringFromFile
            // again.
            integratorParameters = 
                AppLogicConfiguration.GetUserStringFromFile(filePath, null);
        }

		public static string IntegratorChoice
		{
			get { return AppLogicConfiguration.GetLocalValue(
                QuantitationConfig.GroupName, QuantitationConfig.SectionName, SettingName.IntegratorChoice, 
                QuantitationConfig.DEFAULT_INTEGRATOR_CHOICE);
            }
		}

		/// <summary>
		/// Read again on every access, but the static constructor uses only the value present when
		/// it runs.
		/// </summary>
		public static string IntegratorParameterFile
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.IntegratorParameterFile, QuantitationConfig.DEFAULT_INTEGRATOR_PARAMETER_FILE);
            }
        }

		public static string PeakFilterThreshold
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.PeakFilterThreshold, QuantitationConfig.DEFAULT_PEAK_FILTER_THRESHOLD);
            }
        }

		/// <summary>
		/// Paired with PeakFilterThreshold, whose text names the kind of threshold; this number
		/// defaults to 5.0.
		/// </summary>
		public static double PeakFilterThresholdValue
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.PeakFilterThresholdValue, QuantitationConfig.DEFAULT_PEAK_FILTER_THRESHOLD_VALUE);
            }
        }

		public static double PeakFilterSnrThresholdValue
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName, 
                    SettingName.PeakFilterSnrThresholdValue, QuantitationConfig.DEFAULT_PEAK_FILTER_SNR_THRESHOLD_VALUE);
            }
        }

		public static int PeakFilterMaxPeakCount
		{
            get
            {
                // The int default of 100 is cast to short, so the call binds to the overload that
                // takes a short. The result is then returned through this int property.
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.PeakFilterMaxPeakCount, (short)DEFAULT_PEAK_FILTER_MAX_PEAK_COUNT);
            }
        }

		/// <summary>
		/// Returns the cached string from the static constructor rather than performing a lookup.
		/// </summary>
		public static string IntegratorParameters
		{
			get
			{
				return integratorParameters;
			}
		}

		public static double RetentionTimeWindow
		{
			get { return AppLogicConfiguration.GetLocalValue(
                QuantitationConfig.GroupName, QuantitationConfig.SectionName, SettingName.RetentionTimeWindow,
                QuantitationConfig.DEFAULT_RETENTION_TIME_WINDOW);
			}
		}

		/// <summary>
		/// Derived from the PeakAreaOrHeight text instead of being stored as a bool.
		/// </summary>
		public static bool QuantitateByHeight
		{
			get
			{
                // Lowercases the text with the invariant culture before comparing. "Height" and
                // "HEIGHT" give true, while the default "Area" and any other text, including a
                // misspelling, give false.
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.PeakAreaOrHeight, QuantitationConfig.DEFAULT_PEAK_AREA_OR_HEIGHT).ToLower(CultureInfo.InvariantCulture) == "height";
			}
		}

		public static string UnitOfConcentration
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.UnitOfConcentration, QuantitationConfig.DEFAULT_UNIT_OF_CONCENTRATION);
            }
        }

		public static double Multiplier
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.Multiplier, QuantitationConfig.DEFAULT_MULTIPLIER);
            }
        }

		public static string PeakSelectionCriterion
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.PeakSelectionCriterion, DEFAULT_PEAK_SELECTION_CRITERION);
            }
        }

        public static short MaxNumberOfQualifiersPerCompound
        {
            get
            {
                // The short default selects the short overload of GetLocalValue.
                short value = AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.MaxNumberOfQualifiersPerCompound, DEFAULT_MAX_NUMBER_OF_QUALIFIERS);

                // Clamps the stored value into a fixed range. For example, -3 gives 50 (the
                // default, not 0), 0 gives 0, 100 gives 100, and 250 gives 100.
                if (value < 0)
                {
                    return 50;
                }
                else if (value > 100)
                {
                    return 100;
                }
                else
                {
                    return value;
                }
            }
        }

        public static bool EnableUnknownRTScreening
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.EnableUnknownRTScreening, ENABLE_UNKNOWN_RT_SCREENING);
            }
        }

        public static bool EvaluateUnknownRTScreening
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.EvaluateUnknownRTScreening, EVALUATE_UNKNOWN_RT_SCREENING);
            }
        }

        /// <summary>
        /// The lookup result is cast to uint explicitly; no range check is made here.
        /// </summary>
        public static uint UnknownRTScreeningCriteria
        {
            get
            {
                return (uint)AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.UnknownRTScreeningCriteria, UNKNOWN_RT_SCREENING_CRITERIA);
            }
        }

        /// <summary>
        /// The ppm delta and the absolute delta are separate keys with defaults 20.0 and 2.0.
        /// Nothing here ties one value to the other.
        /// </summary>
        public static double SureMassMzDeltaPpmForMmsSpectrum
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.SureMassMzDeltaPpmForMmsSpectrum, SURE_MASS_MZ_DELTA_PPM_FOR_MMS_SPECTRUM);
            }
        }

        public static double SureMassMzDeltaAbsForMmsSpectrum
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.SureMassMzDeltaAbsForMmsSpectrum, SURE_MASS_MZ_DELTA_ABS_FOR_MMS_SPECTRUM);
            }
        }

        public static string TPHSubtractionRatioColumn
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(QuantitationConfig.GroupName, QuantitationConfig.SectionName,
                    SettingName.TPHSubtractionRatioColumn, TPH_SUBTRACTION_RATIO_COLUMN);
            }
        }
    }
}
