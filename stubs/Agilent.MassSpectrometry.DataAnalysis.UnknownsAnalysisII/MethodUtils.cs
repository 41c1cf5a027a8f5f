// Stands in for the unknowns-analysis method helpers: the default settings of the method tables, by column name;
// excluded-m/z lists as text; the TIC-analysis signal type text ("MS:<scan type>" or "<device>:<ordinal>:<signal>");
// the default method data set, and the method file (the data set's method tables as XML).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis.UnknownsAnalysisII
{
    public static class MethodUtils
    {
        /// <summary>Target match defaults: hits must contain the quantifier ion and lie in the target's RT window;
        /// matched by compound name; no concentration estimated, manual response factor 1.</summary>
        public static void GetDefaultTargetMatchMethod(Dictionary<string, object> columnDefaults)
        {
            columnDefaults["TargetFinalConcentrationRequired"] = false;
            columnDefaults["TargetQualifierIonRequired"] = false;
            columnDefaults["TargetResponseRequired"] = false;
            columnDefaults["TargetQualifierIonRatiosWithinRangeRequired"] = false;
            columnDefaults["HitContainsQuantifierIon"] = true;
            columnDefaults["HitContainsQualifierIons"] = false;
            columnDefaults["HitQualifierRatioWithinRange"] = false;
            columnDefaults["HitWithinTargetRTWindow"] = true;
            columnDefaults["MatchCompoundName"] = true;
            columnDefaults["MatchCASNumber"] = false;
            columnDefaults["HitConcentrationEstimation"] = HitConcentrationEstimation.None.ToString();
            columnDefaults["ManualResponseFactor"] = 1.0;
        }
    
        /// <summary>One default peak detection method: spectral deconvolution, the 10 largest peaks by area, no filters.</summary>
        public static void GetDefaultDeconvolutionMethods(List<Dictionary<string, object>> methods)
        {
            methods.Add(new Dictionary<string, object>
            {
                { "Algorithm", PeakDetectionAlgorithm.Spectral.ToString() },
                { "ExcludedMZs", DBNull.Value },
                { "EICSNRThreshold", 2.0 },
                { "LargestPeaksRankedBy", RankPeakBy.Area.ToString() },
                { "MaxNumPeaks", 10 },
                { "UseAreaFilterAbsolute", false },
                { "AreaFilterAbsolute", 0.0 },
                { "UseAreaFilterRelative", false },
                { "AreaFilterRelative", 0.0 },
                { "UseHeightFilterAbsolute", false },
                { "HeightFilterAbsolute", 0.0 },
                { "UseHeightFilterRelative", false },
                { "HeightFilterRelative", 0.0 },
                { "TICAnalysisSignalType", DBNull.Value },
                { "RTWindowSizeFactor", 100.0 },
                { "LeftMZDelta", 0.3 },
                { "RightMZDelta", 0.7 },
                { "UseIntegerMZValues", false },
                { "MinShapeQuality", 0.5 },
            });
        }

        /// <summary>One default library search: no screening, trapezoidal RT match factor with a multiplicative penalty
        /// (RT ranges in minutes), pure weight factor 0.5, duplicate hits removed; the library itself is chosen by the user.</summary>
        public static void GetDefaultLibrarySearchMethods(List<Dictionary<string, object>> methods)
        {
            methods.Add(new Dictionary<string, object>
            {
                { "SearchOrder", 0 },
                { "ScreeningEnabled", false },
                { "ScreeningType", DBNull.Value },
                { "RTMatchFactorType", RTMatchFactorType.RetentionTimeTrapezoidal.ToString() },
                { "RTPenaltyType", RTPenaltyType.Multiplicative.ToString() },
                { "RTRange", 0.5 },
                { "RTRangeNoPenalty", 0.1 },
                { "RTMaxPenalty", 50.0 },
                { "PureWeightFactor", 0.5 },
                { "NISTCompatibility", false },
                { "RemoveDuplicateHits", true },
            });
        }

        /// <summary>Identification defaults: all libraries searched, at most 3 hits per component, match score 70.</summary>
        public static void GetDefaultIdentificationMethod(Dictionary<string, object> columnDefaults)
        {
            columnDefaults["MultiLibrarySearchType"] = MultiLibrarySearchType.All.ToString();
            columnDefaults["LimitHitCount"] = true;
            columnDefaults["MaxHitCount"] = 3;
            columnDefaults["MinMatchScore"] = 70.0;
            columnDefaults["PerformExactMass"] = false;
        }

        /// <summary>Blank subtraction defaults: off; a component is kept when it is 5 times the blank's peak within 0.1 min.</summary>
        public static void GetDefaultBlankSubtractionMethod(Dictionary<string, object> columnDefaults)
        {
            columnDefaults["PerformBlankSubtraction"] = false;
            columnDefaults["PeakThresholdType"] = BlankSubtractionPeakThresholdType.TimesBlank.ToString();
            columnDefaults["PeakThreshold"] = 5.0;
            columnDefaults["RTWindow"] = 0.1;
        }

        /// <summary>A method data set with one default row in each method table (batch 0, sample 0), no library to
        /// search yet (the user adds them) and no sample.</summary>
        public static UnknownsAnalysisDataSet GetDefaultMethod()
        {
            var dataSet = new UnknownsAnalysisDataSet();
            var deconvolution = new List<Dictionary<string, object>>();
            GetDefaultDeconvolutionMethods(deconvolution);
            foreach (var values in deconvolution)
                AddRow(dataSet.DeconvolutionMethod, values, "DeconvolutionMethodID");
            var single = new Dictionary<string, object>();
            GetDefaultIdentificationMethod(single);
            AddRow(dataSet.IdentificationMethod, single, "IdentificationMethodID");
            single = new Dictionary<string, object>();
            GetDefaultTargetMatchMethod(single);
            AddRow(dataSet.TargetMatchMethod, single);
            single = new Dictionary<string, object>();
            GetDefaultBlankSubtractionMethod(single);
            AddRow(dataSet.BlankSubtractionMethod, single);
            dataSet.AcceptChanges();
            return dataSet;
        }

        private static void AddRow(DataTable table, Dictionary<string, object> values, params string[] idColumns)
        {
            DataRow row = table.NewRow();
            row["BatchID"] = 0;
            row["SampleID"] = 0;
            foreach (string id in idColumns)
                row[id] = 0;
            foreach (var value in values)
                row[value.Key] = value.Value ?? DBNull.Value;
            table.Rows.Add(row);
        }

        /// <summary>The method file: the path itself when it names the XML file, else the file of that name in the method folder.</summary>
        public static string UnifiedMethodFilePath(string methodPath)
        {
            return methodPath.EndsWith(".xml", StringComparison.OrdinalIgnoreCase) ? methodPath : Path.Combine(methodPath, "UnknownsMethod.uamethod.xml");
        }

        /// <summary>Reads the method tables of the method file into the data set (its rows replace the data set's).</summary>
        public static void LoadMethod(string methodPath, UnknownsAnalysisDataSet dataSet)
        {
            string file = UnifiedMethodFilePath(methodPath);
            if (!File.Exists(file))
                throw new UnknownsAnalysisException("The method file does not exist: " + file);
            dataSet.Clear();
            try
            {
                dataSet.ReadXml(file, XmlReadMode.IgnoreSchema);
            }
            catch (System.Xml.XmlException x)
            {
                throw new UnknownsAnalysisException("The method file cannot be read: " + file, x);
            }
            dataSet.AcceptChanges();
        }

        /// <summary>Writes the method tables (not the samples) to the method file; its folder is created when missing.</summary>
        public static void SaveMethod(UnknownsAnalysisDataSet dataSet, string methodPath)
        {
            string file = UnifiedMethodFilePath(methodPath);
            string folder = Path.GetDirectoryName(Path.GetFullPath(file));
            Directory.CreateDirectory(folder);
            using (var method = new UnknownsAnalysisDataSet())
            {
                foreach (DataTable table in dataSet.Tables)
                    if (table.TableName != dataSet.Sample.TableName)
                        method.Tables[table.TableName].Merge(table);
                method.WriteXml(file, XmlWriteMode.IgnoreSchema);
            }
        }

        /// <summary>Masses or ranges ("100.5", "200-210") separated by the splitter; null for an empty or unreadable list.</summary>
        public static DoubleRangeD[] StringToDoubleRangeArray(string text, char splitter, IFormatProvider provider)
        {
            if (string.IsNullOrWhiteSpace(text))
            {
                return null;
            }
            var ranges = new List<DoubleRangeD>();
            foreach (string part in text.Split(new[] { splitter }, StringSplitOptions.RemoveEmptyEntries))
            {
                string item = part.Trim();
                int dash = item.IndexOf('-', 1);
                double min, max;
                if (dash < 0)
                {
                    if (!double.TryParse(item, NumberStyles.Float, provider, out min)) return null;
                    max = min;
                }
                else if (!double.TryParse(item.Substring(0, dash), NumberStyles.Float, provider, out min)
                    || !double.TryParse(item.Substring(dash + 1), NumberStyles.Float, provider, out max))
                {
                    return null;
                }
                ranges.Add(new DoubleRangeD(Math.Min(min, max), Math.Max(min, max)));
            }
            return ranges.Count == 0 ? null : ranges.ToArray();
        }

        public static string DoubleRangeArrayToString(DoubleRangeD[] ranges, char splitter, IFormatProvider provider)
        {
            return string.Join(splitter.ToString(), ranges.Select(r => r.Min == r.Max
                ? r.Min.ToString(provider) : r.Min.ToString(provider) + "-" + r.Max.ToString(provider)));
        }

        public static string GetTicAnalysisSignalType(MSScanType scanType)
        {
            // The single name of the scan type (a flags ToString may list aliases), else its number.
            return "MS:" + (Enum.GetName(typeof(MSScanType), scanType) ?? ((int)scanType).ToString(CultureInfo.InvariantCulture));
        }

        public static string GetTicAnalysisSignalType(string deviceName, int ordinalNumber, string signalName)
        {
            return deviceName + ":" + ordinalNumber.ToString(CultureInfo.InvariantCulture) + ":" + signalName;
        }

        /// <summary>True when the signal type is an MS signal; gives its scan type.</summary>
        public static bool GetTicAnalysisMS(string signalType, ref MSScanType scanType)
        {
            if (signalType == null || !signalType.StartsWith("MS:", StringComparison.Ordinal))
            {
                return false;
            }
            MSScanType parsed;
            if (!Enum.TryParse(signalType.Substring(3), out parsed))
            {
                return false;
            }
            scanType = parsed;
            return true;
        }

        /// <summary>True when the signal type names a device signal; gives device, ordinal number and signal name.</summary>
        public static bool GetTicAnalysisSignal(string signalType, out string deviceName, out int ordinalNumber, out string signalName)
        {
            deviceName = signalName = null;
            ordinalNumber = 0;
            string[] parts = signalType == null ? new string[0] : signalType.Split(new[] { ':' }, 3);
            if (parts.Length != 3 || parts[0] == "MS"
                || !int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out ordinalNumber))
            {
                return false;
            }
            deviceName = parts[0];
            signalName = parts[2];
            return true;
        }
    }
}
