/*
 * Exposes the defaults for result outlier checks as static properties. Each property looks up one
 * key in the "OutlierSetup" section of the "AppLogic" group through
 * AppLogicConfiguration.GetLocalValue, passing a constant default, on every access. The class
 * caches nothing and keeps no other state.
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
    /// A wrapper class which reads settings specific to the Results Outlier Setup tab in the Quant" config file.
    /// </summary>
    public class OutlierConfig
    {
        /// <summary>
        /// The "RetentionTimeWindow" key also exists in the "Quantitation" section. Because the
        /// sections differ, the two keys are distinct settings with different defaults: 10 here and
        /// 2.0 there.
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "OutlierSetup";

        /// <summary>
        /// Literal key names looked up in the configuration. Changing a string points its property
        /// at a different stored key.
        /// </summary>
        private class SettingName
        {
            internal const string AccuracyMaxPercentDeviation = "AccuracyMaxPercentDeviation";
            internal const string QualifierRatioUncertainty = "QualifierRatioUncertainty";
            internal const string UncertaintyMode = "UncertaintyMode";
            internal const string RetentionTimeWindow = "RetentionTimeWindow";
            internal const string RetentionTimeWindowUnits = "RetentionTimeWindowUnits";
            internal const string RelativeRetentionTimeWindow = "RelativeRetentionTimeWindow";
        }

        /// <summary>
        /// The accuracy and qualifier ratio defaults are both 20. UncertaintyMode defaults to
        /// "Relative" and is read as free text.
        /// </summary>
        private const double DEFAULT_ACCURACY_MAX_PERCENT_DEVIATION  = 20d;
        private const double DEFAULT_QUALIFIER_RATIO_UNCERTAINTY     = 20d;
        private const string DEFAULT_UNCERTAINTY_MODE                = "Relative";
        /// <summary>
        /// The retention time window's number and its units belong together: the default is 10 with
        /// units "Percent".
        /// </summary>
        private const double DEFAULT_RETENTION_TIME_WINDOW           = 10d;
        private const string DEFAULT_RETENTION_TIME_WINDOW_UNITS     = "Percent";
        private const double DEFAULT_RELATIVE_RETENTION_TIME_WINDOW  = 10d;
    

		/// <summary>
		/// The lookup binds to the double overload because the default constant is a double.
		/// </summary>
		public static double AccuracyMaxPercentDeviation
		{
			get { return AppLogicConfiguration.GetLocalValue(
				OutlierConfig.GroupName, OutlierConfig.SectionName, SettingName.AccuracyMaxPercentDeviation, 
                OutlierConfig.DEFAULT_ACCURACY_MAX_PERCENT_DEVIATION);
			}
		}

		public static double QualifierRatioUncertainty
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(OutlierConfig.GroupName, OutlierConfig.SectionName,
                    SettingName.QualifierRatioUncertainty, OutlierConfig.DEFAULT_QUALIFIER_RATIO_UNCERTAINTY);
            }
        }

        public static string UncertaintyMode
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(OutlierConfig.GroupName, OutlierConfig.SectionName,
                    SettingName.UncertaintyMode, OutlierConfig.DEFAULT_UNCERTAINTY_MODE);
            }
        }

        /// <summary>
        /// Pairs with RetentionTimeWindowUnits; the number alone does not say whether it is a
        /// percentage.
        /// </summary>
        public static double RetentionTimeWindow
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(OutlierConfig.GroupName, OutlierConfig.SectionName,
                    SettingName.RetentionTimeWindow, OutlierConfig.DEFAULT_RETENTION_TIME_WINDOW);
            }
        }

        public static string RetentionTimeWindowUnits
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(OutlierConfig.GroupName, OutlierConfig.SectionName,
                    SettingName.RetentionTimeWindowUnits, OutlierConfig.DEFAULT_RETENTION_TIME_WINDOW_UNITS);
            }
        }

        /// <summary>
        /// A separate key from RetentionTimeWindow, even though both default to 10.
        /// </summary>
        public static double RelativeRetentionTimeWindow
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(OutlierConfig.GroupName, OutlierConfig.SectionName,
                    SettingName.RelativeRetentionTimeWindow, OutlierConfig.DEFAULT_RELATIVE_RETENTION_TIME_WINDOW);
            }
        }
	}
}
