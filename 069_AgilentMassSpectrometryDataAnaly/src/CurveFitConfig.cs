using Agilent.MassSpectrometry.DataAnalysis.Quantitative;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
	/// <summary>
	/// Curve fit configuration settings
	/// </summary>
	public class CurveFitConfig
	{
		#region Constants
		private const string GroupName = "AppLogic";
		private const string SectionName = "CurveFit";

        /// <summary>
        /// These defaults are setting strings that are passed on unchanged. Nothing here checks
        /// them against the fit types, origins or weights that consumers accept.
        /// </summary>
        private const string DEFAULT_CURVE_FIT_TYPE = "fitLinear";
        private const string DEFAULT_CURVE_FIT_ORIGIN = "originForce";
        private const string DEFAULT_CURVE_FIT_WEIGHT = "weightEqual";
		/// <summary>
		/// These are .NET numeric format strings. "F6" gives six decimals, so 0.0000004 prints as
		/// 0.000000. "E6" gives scientific notation, so the same value prints as 4.000000E-007.
		/// That is presumably why there is a separate format for small coefficients.
		/// </summary>
		private const string DEFAULT_FIT_COEFF_FORMAT = "F6";
		private const string DEFAULT_FIT_COEFF_FORMAT_SMALL = "E6";
        private const short DEFAULT_MAX_OUTLIER_COUNT = 3;

		class SettingName
		{
			/// <summary>"CurveFitType"</summary>
			public const string CurveFitType = "CurveFitType";
			/// <summary>"CurveFitOrigin"</summary>
			public const string CurveFitOrigin = "CurveFitOrigin";
            /// <summary>"CurveFitWeight"</summary>
            public const string CurveFitWeight = "CurveFitWeight";
			/// <summary>"FitCoeffFormat"</summary>
			public const string FitCoeffFormat = "FitCoeffFormat";
			/// <summary>"FitCoeffFormatSmall"</summary>
			public const string FitCoeffFormatSmall = "FitCoeffFormatSmall";
			/// <summary>"MaxOutlierCount"</summary>
			public const string MaxOutlierCount = "MaxOutlierCount";
		}
        #endregion

        /// <summary>
        /// Returns the curve fit type setting from app config
        /// </summary>
        public static string CurveFitType
		{
			// Unlike DataAccessConfig, every property in this class reads the configuration on
			// each access. A changed value is therefore seen without a restart, but each access
			// pays for a lookup.
			get
			{	
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.CurveFitType, DEFAULT_CURVE_FIT_TYPE);		
			}
		}

        /// <summary>
        /// Returns the curve fit origin setting from app config
        /// </summary>
        public static string CurveFitOrigin
		{
			get
			{	
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.CurveFitOrigin, DEFAULT_CURVE_FIT_ORIGIN);		
			}
		}

        /// <summary>
        /// Returns the curve fit weight setting from app config
        /// </summary>
        public static string CurveFitWeight
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(
                    GroupName, SectionName, SettingName.CurveFitWeight, DEFAULT_CURVE_FIT_WEIGHT);
            }
        }

		/// <summary>
		/// Precision of curve equation coefficinets
		/// </summary>
		public static string FitCoeffFormat
		{	
			get
			{
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.FitCoeffFormat, DEFAULT_FIT_COEFF_FORMAT );		
			}
		}

		/// <summary>
		/// Precision of small curve equation coefficinets
		/// </summary>
		public static string FitCoeffFormatSmall
		{	
			get
			{
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.FitCoeffFormatSmall, DEFAULT_FIT_COEFF_FORMAT_SMALL );		
			}
		}

		/// <summary>
		/// Maximum number of allowable outliers
		/// </summary>
		public static short MaxOutlierCount
		{	
			// This goes through the Int16 overload because the default is declared as short.
			get
			{
				return AppLogicConfiguration.GetLocalValue(
					GroupName, SectionName, SettingName.MaxOutlierCount, DEFAULT_MAX_OUTLIER_COUNT );		
			}
		}

	}
}
