/*
 * Exposes the defaults of the serial dilution dialog as static properties. Each property looks up
 * one key in the "SerialDilution" section of the "AppLogic" group through
 * AppLogicConfiguration.GetLocalValue, passing a constant default, on every access; nothing is
 * cached.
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
    /// A wrapper class which reads settings specific to the Serial Dilution dialog in the Quant" config file.
    /// </summary>
    public class SerialDilutionConfig
    {
        /// <summary>
        /// Every property in this class reads from this one group and section pair.
        /// </summary>
        private const string GroupName = "AppLogic";
        private const string SectionName = "SerialDilution";

        /// <summary>
        /// Literal key names. Changing a string points its property at a different stored key.
        /// </summary>
        private class SettingName
        {
            internal const string NumSerialDilutionLevels = "NumSerialDilutionLevels";
            internal const string DilutionPattern = "DilutionPattern";
            internal const string HighestLevelConcentration = "HighestLevelConcentration";
            internal const string LevelNamePrefix = "LevelNamePrefix";
            internal const string LevelNameFormat = "LevelNameFormat";
            internal const string PredefinedDilutionPatterns = "PredefinedDilutionPatterns";
        }

        /// <summary>
        /// A short default of 6, so the level count binds to the short overload of GetLocalValue.
        /// </summary>
        private const short  DEFAULT_NUMBER_OF_SERIAL_DILUTION_LEVELS      = 6;
        /// <summary>
        /// Null is passed as the default, so this class supplies no preselected dilution pattern of
        /// its own.
        /// </summary>
        private const string DEFAULT_DILUTION_PATTERN                      = null;
        private const double DEFAULT_HIGHEST_LEVEL_CONCENTRATION           = 100.0;
        private const string DEFAULT_LEVEL_NAME_PREFIX                     = "";
        /// <summary>
        /// "G4" is the standard .NET general numeric format limited to four significant digits. If
        /// it is applied to a concentration, 33.3333 formats as "33.33" and 100.0 as "100".
        /// </summary>
        private const string DEFAULT_LEVEL_NAME_FORMAT                     = "G4";
        /// <summary>
        /// Four entries separated by spaces, each a colon-separated chain of numbers. The last
        /// entry, 1:2:5, has three parts, so a consumer cannot assume exactly two numbers per
        /// entry.
        /// </summary>
        private const string DEFAULT_PRE_DEFINED_DILUTION_PATTERNS         = "1:2 1:5 1:10 1:2:5";

        /// <summary>
        /// Returned as a short; nothing in this class checks the value against a minimum or
        /// maximum.
        /// </summary>
        public static short NumSerialDilutionLevels
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(SerialDilutionConfig.GroupName, SerialDilutionConfig.SectionName, 
                    SettingName.NumSerialDilutionLevels, SerialDilutionConfig.DEFAULT_NUMBER_OF_SERIAL_DILUTION_LEVELS);
            }
		}

        public static string DilutionPattern
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(SerialDilutionConfig.GroupName, SerialDilutionConfig.SectionName, 
                    SettingName.DilutionPattern, SerialDilutionConfig.DEFAULT_DILUTION_PATTERN);
            }
		}

		public static double HighestLevelConcentration
		{
            get
            {
                return AppLogicConfiguration.GetLocalValue(SerialDilutionConfig.GroupName, SerialDilutionConfig.SectionName,
                    SettingName.HighestLevelConcentration, SerialDilutionConfig.DEFAULT_HIGHEST_LEVEL_CONCENTRATION);
            }
		}

        public static string LevelNamePrefix
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(SerialDilutionConfig.GroupName, SerialDilutionConfig.SectionName,
                    SettingName.LevelNamePrefix, SerialDilutionConfig.DEFAULT_LEVEL_NAME_PREFIX);
            }
        }

        public static string LevelNameFormat
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(SerialDilutionConfig.GroupName, SerialDilutionConfig.SectionName,
                    SettingName.LevelNameFormat, SerialDilutionConfig.DEFAULT_LEVEL_NAME_FORMAT);
            }
        }

        public static string PredefinedDilutionPatterns
        {
            get
            {
                return AppLogicConfiguration.GetLocalValue(SerialDilutionConfig.GroupName, SerialDilutionConfig.SectionName,
                    SettingName.PredefinedDilutionPatterns, SerialDilutionConfig.DEFAULT_PRE_DEFINED_DILUTION_PATTERNS);
            }
        }
	}
}
