/*
 * Holds the three groups of accurate-mass scoring settings and fills them from an XML file that
 * sits beside the executing assembly. The groups are ion grouping tolerances with an isotope
 * model, expected m/z and abundance deviations, and score weights. The constructor first creates
 * each group with its own defaults and then reads the file. Each parser overwrites a value only
 * when its element yields one, and passes the current value back as the fallback. Any read or
 * parse failure is traced and rethrown as an ApplicationException, so a missing or bad file makes
 * construction fail.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Xml;
using Agilent.MassSpectrometry;
using System.ComponentModel;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Container of exact match formula generation parameter settings.
    /// </summary>
    public class AccuMassMetricsParameters
    {
        #region Private and Internal Data Members
        /// <summary>
        /// A bare file name that is resolved against the directory of the executing assembly, not
        /// the current working directory.
        /// </summary>
        internal const string CONFIG_XML_FILE = "AccuMassMetricsParams.xml";

        /// <summary>
        /// The constructor assigns these three groups once; after that the parsers change them only
        /// by setting properties through the interfaces.
        /// </summary>
        private IIonGroupingParameters m_groupingParameters;
        private IExpectedDeviationParameters m_expectedDeviations;
        private IScoreWeightingParameters m_weightingParameters;
        #endregion // Private and Internal Data Members

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public AccuMassMetricsParameters()
        {
            // The defaults must exist before the file is read, because each parser passes the
            // current property value as the fallback for an absent element.
            m_groupingParameters = new IonGroupingParameters();
            m_expectedDeviations = new ExpectedDeviationParameters();
            m_weightingParameters = new ScoreWeightingParameters();
            // Reading happens inside the constructor, so every new instance re-reads the file and
            // throws if it cannot be loaded.
            LoadAccuMassMetricsParamsFromFile(CONFIG_XML_FILE);
        }
        #endregion // Constructors

        #region Public Properties
        /// <summary>
        /// Ion grouping parameters
        /// </summary>
        public IIonGroupingParameters IonGroupingParameters
        {
            get { return m_groupingParameters; }
        }

        /// <summary>
        /// Expected score deviations parameters.
        /// </summary>
        public IExpectedDeviationParameters ExpectedDeviation
        {
            get { return m_expectedDeviations; }
        }

        /// <summary>
        /// Score weighting parameters.
        /// </summary>
        public IScoreWeightingParameters WeightingParameters
        {
            get { return m_weightingParameters; }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the full path, loads the XML, and runs the grouping, deviation and weighting
        /// parsers in that order against the document root element.
        /// </summary>
        private void LoadAccuMassMetricsParamsFromFile(string configFile)
        {
            // load from the directory of the executing assembly
            string configFileFullPath = null;
            string configDir =
                Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            if (!Path.IsPathRooted(configFile))
            {
                configFileFullPath = Path.Combine(configDir, configFile);
            }

            // A missing file is only traced here; the Load call below then throws, and the catch
            // turns that into an ApplicationException that names the path.
            if (!File.Exists(configFileFullPath))
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture,
                    "Cannot find accurate mass metrics parameter file {0}", configFileFullPath));
            }

            XmlDataDocument doc = null;
            try
            {
                doc = new XmlDataDocument();
                doc.Load(configFileFullPath);
                XmlNode parentNode = doc.DocumentElement;
                ParseIonGroupingParameters(parentNode, ref m_groupingParameters);
                ParseExpectedDeviationParameters(parentNode, ref m_expectedDeviations);

                ParseScoreWeightingParameters(parentNode, ref m_weightingParameters);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture,
                    "Error reading accurate mass metrics parameter file {0}\r\n{1}",
                    configFileFullPath, ex));
                // The original exception is kept as the inner exception, so the underlying XML or
                // IO error is still available to callers.
                throw new ApplicationException("Error reading accurate mass metrics parameter file " + configFileFullPath, ex);
            }
        }

        /// <summary>
        /// Reads the m/z spacing tolerances in mDa and ppm as doubles, then the isotope model,
        /// which is replaced only when its element has text.
        /// </summary>
        private static void ParseIonGroupingParameters(XmlNode parentNode,
            ref IIonGroupingParameters groupingParams)
        {
            groupingParams.MzSpacingToleranceMDa = XmlUtil.GetElementValueAsDouble(parentNode,
                "ionGroupingParamSpacingMDa", groupingParams.MzSpacingToleranceMDa);

            groupingParams.MzSpacingTolerancePpm = XmlUtil.GetElementValueAsDouble(parentNode,
                "ionGroupingParamSpacingPpm", groupingParams.MzSpacingTolerancePpm);

            string str = XmlUtil.GetElementText(parentNode, "ionGroupingParamIsotopeModel", false);
            // Null or empty text keeps the default model. Any other text must be a member name of
            // IsotopeModel, matched case-sensitively by this Enum.Parse overload, or construction
            // fails.
            if (str != null && str != "")
            {
                try
                {
                    groupingParams.IsotopeModel = (IsotopeModel)
                        Enum.Parse(typeof(IsotopeModel), str);
                }
                catch (Exception ex)
                {
                    Trace.WriteLine(String.Format(CultureInfo.InvariantCulture,
                        "Failed to parse the IsotopeModel parameter: {0}\r\n{1}", str, ex));
                    throw new ApplicationException("Failed to parse the IsotopeModel parameter " + str, ex);
                }
            }
        }

        /// <summary>
        /// Reads the three expected deviations: m/z in mDa, m/z in ppm and abundance in percent.
        /// Each one falls back to its current value when its element is absent.
        /// </summary>
        private static void ParseExpectedDeviationParameters(
            XmlNode parentNode, ref IExpectedDeviationParameters expectedDevParams)
        {
            expectedDevParams.MzDeviationMDa = XmlUtil.GetElementValueAsDouble(parentNode,
                "mzDeviationMDaForMS", expectedDevParams.MzDeviationMDa);

            expectedDevParams.MzDeviationPpm = XmlUtil.GetElementValueAsDouble(parentNode,
                "mzDeviationPpmForMS", expectedDevParams.MzDeviationPpm);

            expectedDevParams.AbundanceDeviationPct = XmlUtil.GetElementValueAsDouble(parentNode,
                "abundanceDeviationPercentForMS", expectedDevParams.AbundanceDeviationPct);
        }

        /// <summary>
        /// The weights are read as doubles and narrowed to float. The current float widens into the
        /// fallback, so a missing element leaves that weight unchanged.
        /// </summary>
        private static void ParseScoreWeightingParameters(
            XmlNode parentNode, ref IScoreWeightingParameters weightingParams)
        {
            weightingParams.MassScoreWeight = (float) XmlUtil.GetElementValueAsDouble(parentNode,
                "massScoreWeight", weightingParams.MassScoreWeight);

            weightingParams.IonAbundanceScoreWeight = (float) XmlUtil.GetElementValueAsDouble(parentNode,
                "ionAbundanceScoreWeight", weightingParams.IonAbundanceScoreWeight);

            weightingParams.IonSpacingScoreWeight = (float) XmlUtil.GetElementValueAsDouble(parentNode,
                "ionSpacingScoreWeight", weightingParams.IonSpacingScoreWeight);
        }
        #endregion // Private Methods
    }
}
