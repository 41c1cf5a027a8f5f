/*
 * Scores how well a compound's isotope pattern matches an expected one, then passes or blocks the
 * compound against a fixed threshold. The nested Parameter holds one of two inputs: a chemical
 * formula with mass-accuracy coefficients and a relative intensity uncertainty, or an explicit
 * intensity pattern with per-peak uncertainties. Parameter reads and writes these as attributes of
 * one XML element. The filter constructor picks the mode once, from whether Parameter.m_pattern is
 * null: formula mode builds a synthetic peak list and a pattern matcher, and pattern mode copies
 * the pattern into float arrays. RunFilter calls Score on the compound's most reliable cluster and
 * compares the result with that mode's threshold.
 */
using System;
using System.Globalization;
using System.Xml;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.MassHunter;
using BasicTypes;

namespace CompoundFilters
{
    /// <summary>
    /// The mode is fixed in the constructor, so editing the Parameter after construction does not
    /// change the cached float arrays, matcher or synthetic peaks held here.
    /// </summary>
    public class IsotopePatternFilter : CommutableFilter
    {
        #region types

        /// <summary>
        /// Two modes share one object. With m_pattern null, the formula, the coefficients and
        /// m_relativeIntensityUncertainty are used. With m_pattern set, m_pattern and
        /// m_patternUncertainty are used, and CheckIntegraty also requires m_formula to be null.
        /// </summary>
        public class Parameter : IFilterParameter
        {
            #region fields
            private const string Title = "IsotopePatternFilter";
            private const string anStatus = "Status";
            private const string anFormula = "Formula";
            private const string anMassAccurancyCoeffCount = "MassAccurancyCoeffCount";            
            /// <summary>
            /// Names ending in an underscore are prefixes: ToXml and FromXml append the element
            /// index, giving MassAccurancyCoeff_0, MassAccurancyCoeff_1 and so on, after a separate
            /// count attribute.
            /// </summary>
            private const string anMassAccurancyCoeff = "MassAccurancyCoeff_";            
            private const string anIntensityUncertainty = "RelativeIntensityUncertainty";  
          
            const string anPatternArrayLength = "PatternArrayLength";              
            const string anPatternElement = "PatternElement_";                 
          
            const string anPatternUncertaintyArrayLength = "PatternUncertaintyArrayLength";       
            const string anPatternUncertaintyElement = "PatternUncertaintyElement_";  

            #endregion
           
            #region filed
            /// <summary>
            /// Private; it is set only through the Status setter and FromXml, and both status
            /// getters may report NotApplied instead of it.
            /// </summary>
            Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus m_status;                        
            public string m_formula;            
            /// <summary>
            /// Coefficients handed to FunctionPolynomial in formula mode; the default constructor
            /// supplies two.
            /// </summary>
            public double [] m_massAccuracyCoefficients;            
            public float m_relativeIntensityUncertainty;            
            /// <summary>
            /// Expected relative intensities for pattern mode, paired index by index with
            /// m_patternUncertainty.
            /// </summary>
            public double[] m_pattern;
            public double[] m_patternUncertainty;    
            #endregion

           

            #region property

            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus Status
            {
                set { m_status = value; }
                // Reports NotApplied only when both inputs are missing: the formula is null or
                // whitespace and the pattern is null or empty. Otherwise it returns the stored
                // status, so either input alone keeps the filter active.
                get
                {
                    if (m_formula == null || m_formula.Trim().Length == 0)
                    {
                        if (m_pattern == null || m_pattern.Length == 0)
                        {
                            return Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied;

                        }
                    }
                    return m_status;
                }
            }

            public Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus FilterStatus
            {
                // Same rule as Status, except that the formula is tested without Trim, so a
                // formula of spaces counts as present here. The filter constructor reads this
                // property to decide whether to build anything.
                get
                {
                   if (m_pattern == null || m_pattern.Length == 0)
                    {
                         if (m_formula == null || m_formula.Length == 0)
                         {
                            return Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied;               
                         }                                                         
                    }         
                   return m_status; 
                 }
            }


            #endregion

            #region integrity
            /// <summary>
            /// Validates the fields of the mode chosen by m_pattern, and skips all checks when the
            /// stored status is NotApplied. Formula mode needs coefficients, a non-empty formula
            /// and an intensity uncertainty in (0, 1]: the default 0.15 passes, while 0 or 1.5
            /// fail. Pattern mode needs an uncertainty array, at least two pattern values, equal
            /// lengths and m_formula null. Because the default constructor sets the formula to
            /// C8H16, the formula must be cleared before a pattern is accepted.
            /// </summary>
            public bool CheckIntegraty()
            {
                if (m_status == Agilent.MassSpectrometry.DataAnalysis.MassHunter.FilterStatus.NotApplied)
                {
                    return true;
                }
                if (m_pattern == null)
                {
                    if (m_massAccuracyCoefficients == null)
                    {
                        return false;
                    }
                    if (m_formula == null || m_formula == String.Empty)
                    {
                        return false;
                    }
                    if (m_relativeIntensityUncertainty <= 0)
                    {
                        return false;
                    }
                    if (m_relativeIntensityUncertainty > 1.0f)
                    {
                        return false;
                    }
                }
                else
                {
                    if (m_patternUncertainty == null)
                    {
                        return false;
                    }
                    // A one-value pattern is rejected; ScoreFromIntensityOnly would return 1.0 for
                    // it whenever at most one peak was measured.
                    if (m_pattern.Length < 2)
                    {
                        return false;
                    }
                    if (m_pattern.Length != m_patternUncertainty.Length)
                    {
                        return false;
                    }
                    if (m_formula != null)
                    {
                        return false;
                    }
                }

                return true;             
            }
            #endregion
            #region "IO"
            /// <summary>
            /// Writes every field as an attribute of one element named by Title. Status goes out as
            /// its integer value, and each array as a count attribute followed by indexed values. A
            /// null array is written with count 0 and no values, which FromXml reads back by
            /// leaving that array unchanged.
            /// </summary>
            public XmlElement ToXml(XmlDocument doc)
            {
                XmlElement root = doc.CreateElement(Title);
                XmlAttribute attribute = null;

                attribute = doc.CreateAttribute(anStatus);
                attribute.Value = ((int)m_status).ToString();
                root.Attributes.Append(attribute);

                attribute = doc.CreateAttribute(anFormula);
                attribute.Value = m_formula;
                root.Attributes.Append(attribute);

                // for mass accurancy coefficients
                int nCoefficientCount = (m_massAccuracyCoefficients == null) ? 0 : m_massAccuracyCoefficients.Length;

                attribute = doc.CreateAttribute(anMassAccurancyCoeffCount);
                attribute.Value = nCoefficientCount.ToString();
                root.Attributes.Append(attribute);

                for (int i = 0; i < nCoefficientCount; ++i)
                {
                    attribute = doc.CreateAttribute(anMassAccurancyCoeff + i);
                    attribute.Value = m_massAccuracyCoefficients[i].ToString(CultureInfo.InvariantCulture);
                    root.Attributes.Append(attribute);
                }


                // for intensity uncertainty
                attribute = doc.CreateAttribute(anIntensityUncertainty);
                // Numbers are written with the invariant culture and read back with the invariant
                // culture first, then the current culture for files written by older versions.
                attribute.Value = m_relativeIntensityUncertainty.ToString(CultureInfo.InvariantCulture);
                root.Attributes.Append(attribute);


                // for pattern
                int patternLength = (m_pattern == null) ? 0 : m_pattern.Length;

                attribute = doc.CreateAttribute(anPatternArrayLength);
                attribute.Value = patternLength.ToString();
                root.Attributes.Append(attribute);

                for (int i = 0; i < patternLength; ++i)
                {
                    attribute = doc.CreateAttribute(anPatternElement + i);
                    attribute.Value = m_pattern[i].ToString(CultureInfo.InvariantCulture);
                    root.Attributes.Append(attribute);
                }


                // for pattern uncertainty
                int patternUncertaintyLength = (m_patternUncertainty == null) ? 0 : m_patternUncertainty.Length;

                attribute = doc.CreateAttribute(anPatternUncertaintyArrayLength);
                attribute.Value = patternUncertaintyLength.ToString();
                root.Attributes.Append(attribute);

                for (int i = 0; i < patternUncertaintyLength; ++i)
                {
                    attribute = doc.CreateAttribute(anPatternUncertaintyElement + i);
                    attribute.Value = m_patternUncertainty[i].ToString(CultureInfo.InvariantCulture);
                    root.Attributes.Append(attribute);
                }

                return root;
            }

            public string Name
            {
                get
                {
                    return Title;
                }
            }

            /// <summary>
            /// Every attribute is optional, and a missing one leaves the current field value, so
            /// defaults set by the constructor survive. An empty Formula attribute becomes null,
            /// which pattern mode needs in CheckIntegraty. Counts go through int.Parse and throw on
            /// malformed text.
            /// </summary>
            public void FromXml(XmlElement element)
            {
                XmlAttribute attribute = null;

                attribute = element.Attributes.GetNamedItem(anStatus) as XmlAttribute;
                if (attribute != null)
                {
                    m_status = CompoundFilterXml.ParseStatus(attribute.Value);
                }


                attribute = element.Attributes.GetNamedItem(anFormula) as XmlAttribute;
                if (attribute != null)
                {
                    m_formula = (attribute.Value.Length == 0) ? null : attribute.Value;
                }



                // for mass accurancy coefficients
                int nCoefficientCount = 0;

                attribute = element.Attributes.GetNamedItem(anMassAccurancyCoeffCount) as XmlAttribute;
                if (attribute != null)
                {
                    nCoefficientCount = int.Parse(attribute.Value);
                }

                // An array is replaced only for a positive count, so a count of 0 keeps the
                // existing array, such as the default coefficients. A missing indexed attribute
                // leaves 0.0 in its slot.
                if (nCoefficientCount > 0)
                {
                    m_massAccuracyCoefficients = new double[nCoefficientCount];
                    for (int i = 0; i < nCoefficientCount; ++i)
                    {
                        attribute = element.Attributes.GetNamedItem(anMassAccurancyCoeff + i) as XmlAttribute;
                        if (attribute != null)
                        {
                            m_massAccuracyCoefficients[i] = ParseDouble(attribute.Value);
                        }
                    }
                }


                // for intensity uncertainty
                attribute = element.Attributes.GetNamedItem(anIntensityUncertainty) as XmlAttribute;
                if (attribute != null)
                {
                    m_relativeIntensityUncertainty = ParseFloat(attribute.Value);
                }


                // for pattern
                int patternLength = 0;

                attribute = element.Attributes.GetNamedItem(anPatternArrayLength) as XmlAttribute;
                if (attribute != null)
                {
                    patternLength = int.Parse(attribute.Value);
                }

                if (patternLength > 0)
                {
                    m_pattern = new double[patternLength];
                    for (int i = 0; i < patternLength; ++i)
                    {
                        attribute = element.Attributes.GetNamedItem(anPatternElement + i) as XmlAttribute;
                        if (attribute != null)
                        {
                            m_pattern[i] = ParseDouble(attribute.Value);
                        }
                    }
                }


                int patternUncertaintyLength = 0;

                attribute = element.Attributes.GetNamedItem(anPatternUncertaintyArrayLength) as XmlAttribute;
                if (attribute != null)
                {
                    patternUncertaintyLength = int.Parse(attribute.Value);
                }

                // This count is read independently of the pattern length; CheckIntegraty is what
                // rejects arrays of unequal length.
                if (patternUncertaintyLength > 0)
                {
                    m_patternUncertainty = new double[patternUncertaintyLength];
                    for (int i = 0; i < patternUncertaintyLength; ++i)
                    {
                        attribute = element.Attributes.GetNamedItem(anPatternUncertaintyElement + i) as XmlAttribute;
                        if (attribute != null)
                        {
                            m_patternUncertainty[i] = ParseDouble(attribute.Value);
                        }
                    }
                }
            }
            /// <summary>
            /// If both parses fail, double.Parse throws FormatException. Example: "0,15" fails the
            /// invariant parse because NumberStyles.Float allows no group separator, and then reads
            /// as 0.15 under a culture whose decimal separator is a comma.
            /// </summary>
            private static double ParseDouble(string s)
            {
                double value;
                if (double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return value;
                }
                return double.Parse(s);
            }

            /// <summary>
            /// Same two-step parse as ParseDouble, for the single-precision intensity uncertainty.
            /// </summary>
            private static float ParseFloat(string s)
            {
                float value;
                if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                {
                    return value;
                }
                return float.Parse(s);
            }
            #endregion

            // defaluts
            public Parameter()
            {
                // The defaults select formula mode: no patterns, a formula, two coefficients, and
                // an uncertainty of 0.15, which lies inside the (0, 1] range CheckIntegraty
                // demands.
                m_pattern = null;
                m_patternUncertainty = null;

                m_relativeIntensityUncertainty = 0.15f;
                m_massAccuracyCoefficients = new double[2] { 0.002, 0.000005 };
                m_formula = "C8H16";
            }
        }             
        #endregion

        #region fileds
        /// <summary>
        /// Thresholds used by RunFilter: MinScore for pattern mode, MinCombinedScore for the
        /// full-pattern score of formula mode.
        /// </summary>
        const float MinScore = 0.35f;
        const float MinCombinedScore = 0.3f;
        Parameter m_parameter;
        float[] m_pattern;
        float[] m_patternUncertainty;
        CommonAlgorithms.IsotopePatternMatcher m_patternMatcher;
        /// <summary>
        /// Computed once from the formula in the constructor and reused for every compound.
        /// </summary>
        PeakList m_syntheticPeaks; // in full scale
        /// <summary>
        /// True when the parameter supplied an explicit pattern; it selects both the scoring path
        /// in Score and the threshold in RunFilter.
        /// </summary>
        bool m_intensityOnly;
        #endregion

        #region constructor
        public IsotopePatternFilter(Parameter parameter) :base(parameter)
        {
            m_parameter = parameter;
            // On NotApplied the constructor returns before building the matcher, synthetic peaks
            // or arrays, leaving them null and m_intensityOnly false.
            if (m_parameter.FilterStatus == FilterStatus.NotApplied)
            {
                return;
            }

            if (parameter.m_pattern == null)
            {
                m_intensityOnly = false;
                // The coefficients become a polynomial mass-accuracy function, which the matcher
                // uses together with the relative intensity uncertainty.
                IFunction massAccurancyFunction = new Agilent.MassSpectrometry.DataAnalysis.FunctionPolynomial(parameter.m_massAccuracyCoefficients);
                m_patternMatcher = new CommonAlgorithms.IsotopePatternMatcher(massAccurancyFunction, parameter.m_relativeIntensityUncertainty);
                
                // The formula is parsed and turned into a synthetic isotope pattern once, using
                // default calculator parameters.
                Molecule mol = Molecule.Parse(parameter.m_formula);
                IsotopePatternCalculator.IsotopePatternCalculatorParameters iir_parameter = new IsotopePatternCalculator.IsotopePatternCalculatorParameters();
                IsotopePatternCalculator.IIsotopePattern syntheticData = new IsotopePatternCalculator.IsotopePatternCalculatorAlgebra(mol, 0, iir_parameter);
                m_syntheticPeaks = syntheticData.Peaks;
            }
            else
            {
                m_intensityOnly = true;
                // Values are copied into float arrays, so later edits to the parameter's arrays do
                // not reach this filter. The uncertainty array is read with the pattern's length,
                // so it must be at least that long.
                int patternLength = parameter.m_pattern.Length;

                m_pattern = new float[patternLength];
                m_patternUncertainty = new float[patternLength];    // could be array with zero length

                for (int i = 0; i < patternLength; ++i)
                {
                    m_pattern[i] = (float) parameter.m_pattern[i];
                    m_patternUncertainty[i] = (float)parameter.m_patternUncertainty[i];
                }
            }           
        }
        #endregion

        #region virtual function
        /// <summary>
        /// Accepts only an MfeCompound and throws for anything else. Writing the test as !(score
        /// &gt;= threshold) makes a NaN score block, because every comparison with NaN is false.
        /// Example: in pattern mode 0.34 blocks and 0.35 passes; in formula mode 0.3 already
        /// passes.
        /// </summary>
        protected override Decision RunFilter(IFilterable obj)
        {
            BasicTypes.MfeCompound compound = obj as BasicTypes.MfeCompound;
            if (compound == null)
            {
                throw new System.Exception("bug"); ;
            }
            
            float patternScore = Score(compound);              
            if (m_intensityOnly)
            {
                if (!(patternScore >= MinScore))
                {                                   
                    return Decision.Block;               
                }                                     
                else                            
                {                                        
                    return Decision.Pass;         
                }                                      
            }
            else
            {
                if (!(patternScore >= MinCombinedScore))
                {
                    return Decision.Block;
                }
                else
                {
                    return Decision.Pass;
                }    
            }
        }
        
        #endregion

        #region public interface

        /// <summary>
        /// Scores the saturation-corrected pattern of the compound's most reliable cluster. Pattern
        /// mode compares intensities only and ignores charge. Formula mode multiplies each peak
        /// location by the absolute charge to match the synthetic pattern, which is compared at
        /// charge 1: for z = -2, a peak at 250.5 becomes 501.0. SetLocation changes the peak
        /// objects in the returned list.
        /// </summary>
        public float Score(BasicTypes.MfeCompound compound)
        {
            BasicTypes.IsotopeCluster cluster = compound.MostReliableCluster;
            PeakList corrected = cluster.GetSaturationCorrectedIsotopePattern();

            int validCharge = cluster.Z;
            if (validCharge < 0)
            {
                validCharge = (-validCharge);
            }
            
            if (m_intensityOnly)
            {
                return ScoreFromIntensityOnly(corrected);
            }
            else
            {
                // A charge of 0 or 1 leaves the locations as they are.
                if (validCharge > 1)
                {
                    foreach (Peak2D peak in corrected)
                    {
                        peak.SetLocation(peak.Location * validCharge);
                    }
                }
                return ScoreFromFullPattern(corrected);          
            }
        }
        #endregion

        #region implementation
        /// <summary>
        /// Runs the matcher at charge 1 with needShift and allowange both false, and returns only
        /// the method's return value. The combined score, the mass and intensity sub-scores and the
        /// error terms in the out parameters are discarded.
        /// </summary>
        float ScoreFromFullPattern(PeakList peaks)  // could be partial or full scale, measured peaks charge normalized
        {          
            // CalculateMatchingScore uses isotope pattern of charge +1                                           
            bool needShift = false;
            bool allowange = false;
                                        
            float score, massScore, intScore, massError_tangPing, massError_wangLogG, massTotalRelError, relIntenUnc_tangPing;
            float score_wl = m_patternMatcher.CalculateMatchingScore(m_syntheticPeaks, peaks, 1,                 
                    needShift,
                    allowange,
                    out score,
                    out massScore,
                    out intScore,
                    out massError_tangPing,
                    out massError_wangLogG,
                    out massTotalRelError,
                    out relIntenUnc_tangPing);
                  
           return score_wl;     
        }

        /// <summary>
        /// Pads both intensity lists to the longer length, using zeros for missing theory or
        /// measured values and the last pattern uncertainty for positions past the pattern. It then
        /// scales the uncertainties by the pattern's largest value and lets IntensityMatcher score
        /// the match. Example: pattern [0.8, 0.4] with uncertainties [0.1, 0.05] and three measured
        /// peaks gives len 3, theory [0.8, 0.4, 0] and uncertainties [0.1, 0.05, 0.05]. Dividing by
        /// 0.8 turns the uncertainties into [0.125, 0.0625, 0.0625].
        /// </summary>
        float ScoreFromIntensityOnly(PeakList peaks)    // for GetSaturationCorrectedIsotopePattern()
        {
            // m_pattern is full scale, "peaks" is partial scale           
           
            int lenMeasured = peaks.Length;         
            int lenTheory = m_pattern.Length;
            int len = (lenMeasured >= lenTheory) ? lenMeasured : lenTheory;
            // length must be greater than zero to prolongate probability list
           
           
            if (len == 1) // also means pattern.length == 1
            {             
                // len is 1 only when neither list has more than one value; the score is then fixed
                // at 1.0 and the matcher is not called.
                return 1.0f;
            }
                 
            float[] theoryIntensity = new float[len];     
            float[] measuredIntensity = new float[len];           
               
            float[] uncertainty = new float[len];
                     
            for (int i = 0; i < lenTheory; ++i)
            {
                theoryIntensity[i] = m_pattern[i];
            }

            for (int i = 0; i < lenMeasured; ++i)
            {
                measuredIntensity[i] = (float)peaks[i].Intensity;
            }

            for (int i = 0; i < lenTheory; ++i)
            {
                uncertainty[i] = m_patternUncertainty[i];
            }
            // prolongate Uncertainty list
            float last_beyond_pattern = uncertainty[lenTheory - 1];             
            // Positions past the pattern exist only when more peaks were measured than the pattern
            // holds; they reuse the last pattern uncertainty.
            for (int i = lenTheory; i < len; ++i)
            {
                 uncertainty[i] = last_beyond_pattern;
            }
              
            // normalize uncertainty so that uncertainty at maximum equal to 1.0f (relative uncertainty)
            float max_probability = 0.0f;
            // The maximum is taken over the theoretical pattern only, not over the measured peaks.
            for (int i = 0; i < lenTheory; ++i)
            {
                max_probability = ((max_probability >= m_pattern[i]) ? max_probability : m_pattern[i]);
            }
            for (int i = 0; i < len; ++i)
            {
                 uncertainty[i] /= max_probability;
            }
             

            // match !
            CommonAlgorithms.IntensityMatcher intenMatcher = new CommonAlgorithms.IntensityMatcher(theoryIntensity, measuredIntensity, uncertainty);
            float chi2;
            // The chi2 output is discarded; only the score is returned.
            float score = intenMatcher.CalculateMatchingScore(CommonAlgorithms.IntensityMatcher.Method.Probabilty, out chi2);
          
            return score;                   
        }
        #endregion
    }
}
