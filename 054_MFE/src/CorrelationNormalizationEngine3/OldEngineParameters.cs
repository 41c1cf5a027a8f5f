/*
 * Holds the correlator's user settings and rebuilds them from XML. The settings are the mass and
 * retention-time tolerance functions, the time-correction and intensity-normalization choices, the
 * calibration standards and per-sample custom factors. FromXml first locates the
 * ObjectCorrelatorParameters element through FindDataBlock and rejects any format version other
 * than 0. It then hands the DataBlock's children to one reader per setting. Each reader takes the
 * first child with its element name, reads numbers from attributes, and maps stored bytes to enum
 * members by position. CreateRtInsensitiveParameters derives a second instance that shares the
 * source's mass function, standards array and factor list but drops time correction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace CorrelationNormalizationEngine3
{
    class OldEngineParameters 
    {
        #region Nested enum, struct, Interface, and Class declarations

        /// <summary>
        /// Readers map the stored Choice byte 0, 1 or 2 onto these members in declaration order;
        /// any other byte reads as None.
        /// </summary>
        public enum TimeCorrectionChoice
        {
            None = 0,
            UseStandards,
            Auto
        }

        /// <summary>
        /// Stored Choice bytes 0 to 5 map to these members in declaration order; a byte above 5
        /// reads as None.
        /// </summary>
        public enum IntensityNormalizationChoice
        {
            None = 0,
            UseStandardsByHeight,
            UseStandardsByAbundance,
            UseOverallHeight,
            UseOverallAbundance,
            UseCustomerFactor
        }

        /// <summary>
        /// Byte-backed; StandardList stores one per standard as StandardUsage_i, with 0 to 3 in
        /// declaration order.
        /// </summary>
        public enum StandardUsage : byte
        {
            None = 0,
            TimeOnly,
            AbundanceOnly,
            TimeAndAbundance
        }

        /// <summary>
        /// Mass and time of one standard plus its usage, filled field by field from the
        /// StandardUsage_i, MassElement_i and TimeElement_i attributes.
        /// </summary>
        public struct CalibrationStandard
        {
            public StandardUsage StandardUsage;
            public Double Mass;
            public Double Time;
        }

        /// <summary>
        /// Mutable settings object: the constructor fills tolerance defaults, FromXml overwrites
        /// every field, and the properties expose each field with no checks.
        /// </summary>
        public class UserParameters
        {


            #region Private (non-const) nested type instance members

            private Agilent.MassSpectrometry.DataAnalysis.IFunction m_massToleranceFunction = null;
            private Agilent.MassSpectrometry.DataAnalysis.IFunction m_retentionTimeToleranceFunctionForCorrection = null;
            private Agilent.MassSpectrometry.DataAnalysis.IFunction m_retentionTimeToleranceFunctionForCorrelation = null;
            private TimeCorrectionChoice m_timeCorrectionChoice = TimeCorrectionChoice.None;
            private IntensityNormalizationChoice m_normalizationChoice = IntensityNormalizationChoice.None;
            /// <summary>
            /// Null until set; FromXml also leaves it null when the stored length is below 1, so
            /// readers must handle null rather than an empty array.
            /// </summary>
            private CalibrationStandard[] m_standards = null;
            /// <summary>
            /// Null by default, and also when the stored factor count is below 1.
            /// </summary>
            private IList<Single> m_customerSampleNormalizationFactors = null;

            #endregion

            #region nested type (UserParameters) constructors

            /// <summary>
            /// Each tolerance function is a polynomial built from a coefficient array, and time
            /// correction and normalization are off; standards and custom factors stay null.
            /// </summary>
            public UserParameters()
            {
                Double[] rtFunc = { 0.5, 0.005 };
                Double[] corFunc = { 0.3, 0.0 };
                Double[] massFunc = { 0.002, 0.000005 };

                m_massToleranceFunction = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(massFunc);
                m_retentionTimeToleranceFunctionForCorrection = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(rtFunc);
                m_retentionTimeToleranceFunctionForCorrelation = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(corFunc);
                m_timeCorrectionChoice = TimeCorrectionChoice.None;
                m_normalizationChoice = IntensityNormalizationChoice.None;

            }

            /// <summary>
            /// Copies the mass tolerance, normalization choice, standards and custom factors from
            /// userInput by reference, so the function, array and list are shared and edits through
            /// either instance show in both. The correlation time tolerance is replaced by a
            /// polynomial from the single coefficient Single.MaxValue. Time correction is set to
            /// None and the correction tolerance to null, so code using the result must not
            /// evaluate TimeToleranceFunctionForCorrection.
            /// </summary>
            public static UserParameters CreateRtInsensitiveParameters(UserParameters userInput)
            {
                UserParameters returnParameters = new UserParameters();

                returnParameters.m_massToleranceFunction = userInput.m_massToleranceFunction;

                returnParameters.m_normalizationChoice = userInput.m_normalizationChoice;

                returnParameters.m_standards = userInput.m_standards;

                returnParameters.m_customerSampleNormalizationFactors = userInput.m_customerSampleNormalizationFactors;

                Double[] corFunc = { Single.MaxValue};
                
                returnParameters.m_retentionTimeToleranceFunctionForCorrelation = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(corFunc);

                returnParameters.m_timeCorrectionChoice = TimeCorrectionChoice.None;
                returnParameters.m_retentionTimeToleranceFunctionForCorrection = null;

                return returnParameters;
            }

            #endregion

            #region nested type (UserParameters) instance methods

            public IList<Single> CustomerSampleNormalizationFactors
            {
                get
                {
                    return m_customerSampleNormalizationFactors;
                }

                set
                {
                    m_customerSampleNormalizationFactors = value;
                }

            }

            public CalibrationStandard[] Standards
            {
                get
                {
                    return m_standards;
                }
                set
                {
                    m_standards = value;
                }
            }

            public IntensityNormalizationChoice IntensityNormalizationChoice
            {
                get
                {
                    return m_normalizationChoice;
                }
                set
                {
                    m_normalizationChoice = value;
                }

            }

            public TimeCorrectionChoice TimeCorrectionChoice
            {
                get
                {
                    return m_timeCorrectionChoice;
                }
                set
                {
                    m_timeCorrectionChoice = value;
                }
            }

            public Agilent.MassSpectrometry.DataAnalysis.IFunction TimeToleranceFunctionForCorrection
            {
                get
                {
                    return m_retentionTimeToleranceFunctionForCorrection;
                }

                set
                {
                    m_retentionTimeToleranceFunctionForCorrection = value;
                }
            }

            public Agilent.MassSpectrometry.DataAnalysis.IFunction MassToleranceFunction
            {
                get
                {
                    return m_massToleranceFunction;
                }

                set
                {
                    m_massToleranceFunction = value;
                }
            }

            public Agilent.MassSpectrometry.DataAnalysis.IFunction TimeToleranceFunctionForCorrelation
            {
                get
                {
                    return m_retentionTimeToleranceFunctionForCorrelation;
                }

                set
                {
                    m_retentionTimeToleranceFunctionForCorrelation = value;
                }
            }


            #region XmlParameters interface implementation

            /// <summary>
            /// Names prefixed en are matched against element names and names prefixed an are looked
            /// up as attributes; names ending in an underscore get the index appended, e.g.
            /// MassElement_0, MassElement_1.
            /// </summary>
            private const String enTitle = @"ObjectCorrelatorParameters";

            private const String enMassToleranceFunction = @"MassToleranceFunction";
            private const String enRTToleranceFunctionForCorrection = @"RTToleranceFunctionForCorrection";
            private const String enRTToleranceFunctionForCorrelation = @"RTToleranceFunctionForCorrelation";

            private const String anVersion = @"FormatVersion";

            private const String enDataBlock = @"DataBlock";

            /// <summary>
            /// FromXml throws unless the FormatVersion attribute parses to exactly this value.
            /// </summary>
            private const Int32 CurrentVersion = 0;

            private const String enRTCorrectionChoice = @"RTCorrectionChoice";
            private const String anChoice = @"Choice";

            private const String enNormalizationChoice = @"NormalizationChoice";

            private const String enStandardList = @"StandardList";
            private const String anStandardArrayLength = @"StandardArrayLength";
            private const String anStandardUsage = @"StandardUsage_";
            private const String anMassElement = @"MassElement_";
            private const String anTimeElement = @"TimeElement_";

            private const String enCustomNormalizationFactors = @"CustomNormalizationFactors";
            private const String anCustomNormalizationFactorCount = @"CustomNormalizationFactorCount";
            private const String anFactorElement = @"FactorElement_";


            /// <summary>
            /// Scans siblings in order and keeps the first element named RTCorrectionChoice. Every
            /// node in the list must be an XmlElement, because the foreach casts each one. The
            /// element and its Choice attribute must be present, since both are dereferenced
            /// without a check.
            /// </summary>
            private static TimeCorrectionChoice FindAndParseRTCorrectionChoice(XmlNodeList siblings)
            {
                XmlElement theChoice = null;

                foreach (XmlElement element in siblings)
                {
                    if (element.Name != enRTCorrectionChoice)
                        continue;

                    theChoice = element;
                    break;
                }

                XmlAttribute theAttribute = null;

                theAttribute = theChoice.Attributes.GetNamedItem(anChoice) as XmlAttribute;
                // Byte.Parse throws on text that isn't a whole number from 0 to 255; a parsed 3 to
                // 255 matches no case and leaves None.
                Byte rawValue = Byte.Parse(theAttribute.Value);
                TimeCorrectionChoice returnValue = TimeCorrectionChoice.None;
                switch (rawValue)
                {
                    case (Byte)0:
                        returnValue = TimeCorrectionChoice.None;
                        break;
                    case (Byte)1:
                        returnValue = TimeCorrectionChoice.UseStandards;
                        break;
                    case (Byte)2:
                        returnValue = TimeCorrectionChoice.Auto;
                        break;
                }
                return returnValue;
            }


            /// <summary>
            /// Same search as FindAndParseRTCorrectionChoice, but for the first NormalizationChoice
            /// element; the element and its Choice attribute are required.
            /// </summary>
            private static IntensityNormalizationChoice FindAndParseNormalizationChoice(XmlNodeList siblings)
            {
                XmlElement theChoice = null;

                foreach (XmlElement element in siblings)
                {
                    if (element.Name != enNormalizationChoice)
                        continue;

                    theChoice = element;
                    break;
                }

                XmlAttribute theAttribute = null;

                theAttribute = theChoice.Attributes.GetNamedItem(anChoice) as XmlAttribute;
                // Example: Choice="4" gives UseOverallAbundance, while Choice="9" parses but falls
                // through to None.
                Byte rawValue = Byte.Parse(theAttribute.Value);
                IntensityNormalizationChoice returnValue = IntensityNormalizationChoice.None;
                switch (rawValue)
                {
                    case (Byte)0:
                        returnValue = IntensityNormalizationChoice.None;
                        break;
                    case (Byte)1:
                        returnValue = IntensityNormalizationChoice.UseStandardsByHeight;
                        break;
                    case (Byte)2:
                        returnValue = IntensityNormalizationChoice.UseStandardsByAbundance;
                        break;
                    case (Byte)3:
                        returnValue = IntensityNormalizationChoice.UseOverallHeight;
                        break;
                    case (Byte)4:
                        returnValue = IntensityNormalizationChoice.UseOverallAbundance;
                        break;
                    case (Byte)5:
                        returnValue = IntensityNormalizationChoice.UseCustomerFactor;
                        break;
                }
                return returnValue;
            }


            /// <summary>
            /// Finds the first StandardList element and builds one CalibrationStandard per index
            /// from its attributes. For example, StandardArrayLength="2" reads StandardUsage_0,
            /// MassElement_0 and TimeElement_0, then the same three with suffix 1.
            /// </summary>
            private static CalibrationStandard[] FindAndParseStandards(XmlNodeList siblings)
            {
                XmlElement theList = null;

                foreach (XmlElement element in siblings)
                {
                    if (element.Name != enStandardList)
                        continue;

                    theList = element;
                    break;
                }

                XmlAttribute theAttribute = null;

                theAttribute = theList.Attributes.GetNamedItem(anStandardArrayLength) as XmlAttribute;
                Int32 arrayLength = Int32.Parse(theAttribute.Value);
                CalibrationStandard[] returnValue = null;
                // A length of zero or less yields null rather than an empty array.
                if (arrayLength < 1)
                    return returnValue;
                returnValue = new CalibrationStandard[arrayLength];
                for (Int32 i = 0; i < arrayLength; i++)
                {
                    CalibrationStandard temp = new CalibrationStandard();

                    theAttribute = theList.Attributes.GetNamedItem(anStandardUsage + i) as XmlAttribute;
                    // If StandardUsage_i is missing, or holds a byte outside 0 to 3, the usage
                    // is TimeAndAbundance.
                    StandardUsage aUsage = StandardUsage.TimeAndAbundance;
                    if (theAttribute != null)
                    {
                        Byte rawValue = Byte.Parse(theAttribute.Value);

                        switch (rawValue)
                        {
                            case (Byte)0:
                                aUsage = StandardUsage.None;
                                break;
                            case (Byte)1:
                                aUsage = StandardUsage.TimeOnly;
                                break;
                            case (Byte)2:
                                aUsage = StandardUsage.AbundanceOnly;
                                break;
                            case (Byte)3:
                                aUsage = StandardUsage.TimeAndAbundance;
                                break;
                        }

                    }
                    temp.StandardUsage = aUsage;

                    // Unlike usage, the mass and time attributes are required for every index
                    // below the stored length, since theAttribute.Value is read without a null
                    // check.
                    theAttribute = theList.Attributes.GetNamedItem(anMassElement + i) as XmlAttribute;

                    temp.Mass = ParseStored(theAttribute.Value);

                    theAttribute = theList.Attributes.GetNamedItem(anTimeElement + i) as XmlAttribute;

                    temp.Time = ParseStored(theAttribute.Value);

                    returnValue[i] = temp;

                }

                return returnValue;
            }

            // Invariant first; a file written by an older version under the current culture still reads.
            private static Double ParseStored(string text)
            {
                Double result;
                // Example: "1.5" parses under the invariant culture. "1,5" fails there because
                // NumberStyles.Float allows no group separators, so Double.Parse then reads it
                // with the current culture, giving 1.5 where comma is the decimal separator. Text
                // that neither reading accepts makes Double.Parse throw.
                return Double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out result) ? result : Double.Parse(text);
            }

            /// <summary>
            /// Finds the first CustomNormalizationFactors element and reads
            /// CustomNormalizationFactorCount factors from FactorElement_0 upward; a count below 1
            /// returns null. Each FactorElement_i below the count must exist. Values are parsed as
            /// Double through ParseStored and narrowed to Single, so precision beyond Single is
            /// lost.
            /// </summary>
            private static IList<Single> FindAndParseCustomNormalizationFactors(XmlNodeList siblings)
            {
                XmlElement theList = null;

                foreach (XmlElement element in siblings)
                {
                    if (element.Name != enCustomNormalizationFactors)
                        continue;

                    theList = element;
                    break;
                }

                XmlAttribute theAttribute = null;

                theAttribute = theList.Attributes.GetNamedItem(anCustomNormalizationFactorCount) as XmlAttribute;
                Int32 arrayLength = Int32.Parse(theAttribute.Value);
                Single[] returnValue = null;
                if (arrayLength < 1)
                    return returnValue;
                returnValue = new Single[arrayLength];
                for (Int32 i = 0; i < arrayLength; i++)
                {
                    theAttribute = theList.Attributes.GetNamedItem(anFactorElement + i) as XmlAttribute;
                    returnValue[i] = (Single)ParseStored(theAttribute.Value);

                }

                return returnValue;


            }


            /// <summary>
            /// Reads all seven settings from the DataBlock found among siblings. FindDataBlock must
            /// run first because it supplies both the block and the version checked here. Fields
            /// are assigned one by one, so an exception from a later reader leaves the earlier
            /// fields already replaced.
            /// </summary>
            public void FromXml(XmlNodeList siblings)
            {
                Int32 version;
                XmlElement dataBlock = FindDataBlock(siblings, out version);
                // Any stored version other than CurrentVersion throws a bare Exception before any
                // field changes.
                if (version != CurrentVersion)
                {
                    throw new System.Exception();
                }

                m_massToleranceFunction = Mathematics.FunctionXml.FromXml(dataBlock.ChildNodes, enMassToleranceFunction);
                m_retentionTimeToleranceFunctionForCorrection = Mathematics.FunctionXml.FromXml(dataBlock.ChildNodes, enRTToleranceFunctionForCorrection);
                m_retentionTimeToleranceFunctionForCorrelation = Mathematics.FunctionXml.FromXml(dataBlock.ChildNodes, enRTToleranceFunctionForCorrelation);
                m_timeCorrectionChoice = FindAndParseRTCorrectionChoice(dataBlock.ChildNodes);
                m_normalizationChoice = FindAndParseNormalizationChoice(dataBlock.ChildNodes);
                m_standards = FindAndParseStandards(dataBlock.ChildNodes);
                m_customerSampleNormalizationFactors = FindAndParseCustomNormalizationFactors(dataBlock.ChildNodes);
            }

            /// <summary>
            /// Takes the first sibling named ObjectCorrelatorParameters, reads its FormatVersion
            /// attribute into version, and requires its first child to be the DataBlock element; it
            /// throws when either element is missing.
            /// </summary>
            private XmlElement FindDataBlock(XmlNodeList siblings, out Int32 version)
            {
                version = -1;

                XmlElement theRun = null;

                foreach (XmlElement element in siblings)
                {
                    if (element.Name != enTitle)
                        continue;

                    theRun = element;
                    break;
                }

                if (theRun == null)
                {
                    throw new System.Exception();
                }

                XmlAttribute anAttribute = theRun.Attributes.GetNamedItem(anVersion) as XmlAttribute;
                version = Int32.Parse(anAttribute.Value);

                // Only the first child node is checked, so the DataBlock must come before any
                // other child.
                XmlElement dataBlock = theRun.FirstChild as XmlElement;

                if (dataBlock.Name != enDataBlock)
                {
                    throw new System.Exception();
                }

                return dataBlock;
            }
            #endregion XmlParameters interface implementation
            #endregion

        }

        #endregion

    }
}
