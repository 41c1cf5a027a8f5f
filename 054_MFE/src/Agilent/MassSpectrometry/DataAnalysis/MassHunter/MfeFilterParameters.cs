/*
 * Stores one parameter object per compound filter and offers two ways to reach each: a property
 * that returns the object, and a Get/Set pair that copies its values out to, or in from, flat
 * arguments. The base class holds the five filters that the generic pipeline reads. The derived
 * class adds seven filters used by the full compound pipeline. Most pairs copy values unchanged.
 * The location pair scales retention times by 60, the special mass and time setters validate their
 * limit arrays and can force NotApplied, and the isotope setter ignores its data when given
 * NotApplied.
 */
using System;
using System.Collections.Generic;

using CompoundFilters;

namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    public class MfeFilterParameters : IGenericCompoundFilterParameters
    {
        #region MTD/FE2072

        private LocationRangeFilter.Parameter m_locationRangeParameter = new LocationRangeFilter.Parameter();

        private SpecialMassFilter.Parameter m_specialMassParameter = new SpecialMassFilter.Parameter();

        private SpecialTimeFilter.Parameter m_specialTimeParameter = new SpecialTimeFilter.Parameter();

        private AbundanceFilter.Parameter m_abundanceParameter = new AbundanceFilter.Parameter();

        private MassDefectFilter.Parameter m_massDefectParameter = new MassDefectFilter.Parameter();

        public LocationRangeFilter.Parameter LocationRangeParameters
        {
            get { return m_locationRangeParameter; }
        }

        public SpecialMassFilter.Parameter SpecialMassParameters
        {
            get { return m_specialMassParameter; }
        }

        public SpecialTimeFilter.Parameter SpecialTimeParameters
        {
            get { return m_specialTimeParameter; }
        }

        public AbundanceFilter.Parameter AbundanceParameters
        {
            get { return m_abundanceParameter; }
        }

        public MassDefectFilter.Parameter MassDefectParameters
        {
            get { return m_massDefectParameter; }
        }

        /// <summary>
        /// Copies the eight stored mass defect values out unchanged, so a Set followed by a Get
        /// returns exactly the numbers that were passed in.
        /// </summary>
        public void GetMassDefectParameters(out FilterStatus status,
            out bool peptideLike,
            out double targetDefectIntercept,
            out double targetDefectSlope,
            out double toleranceInterceptForPositiveDeviation,
            out double toleranceSlopeForPositiveDeviation,
            out double toleranceInterceptForNegativeDeviation,
            out double toleranceSlopeForNegativeDeviation)
        {
            status = m_massDefectParameter.m_status;
            peptideLike = m_massDefectParameter.m_peptideLike;
            targetDefectIntercept = m_massDefectParameter.m_intercept;
            targetDefectSlope = m_massDefectParameter.m_slope;
            toleranceInterceptForPositiveDeviation = m_massDefectParameter.m_toleranceInterceptForPositiveDeviation;
            toleranceSlopeForPositiveDeviation = m_massDefectParameter.m_toleranceSlopeForPositiveDeviation;
            toleranceInterceptForNegativeDeviation = m_massDefectParameter.m_toleranceInterceptForNegativeDeviation;
            toleranceSlopeForNegativeDeviation = m_massDefectParameter.m_toleranceSlopeForNegativeDeviation;
        }

        /// <summary>
        /// Writes all eight values as given, status included, with no range or consistency checks
        /// on the intercepts, slopes or tolerances.
        /// </summary>
        public void SetMassDefectParameters(FilterStatus status,
            bool peptideLike,
            double targetDefectIntercept,
            double targetDefectSlope,
            double toleranceInterceptForPositiveDeviation,
            double toleranceSlopeForPositiveDeviation,
            double toleranceInterceptForNegativeDeviation,
            double toleranceSlopeForNegativeDeviation)
        {
            m_massDefectParameter.m_status = status;
            m_massDefectParameter.m_peptideLike = peptideLike;
            m_massDefectParameter.m_intercept = targetDefectIntercept;
            m_massDefectParameter.m_slope = targetDefectSlope;
            m_massDefectParameter.m_toleranceInterceptForPositiveDeviation = toleranceInterceptForPositiveDeviation;
            m_massDefectParameter.m_toleranceSlopeForPositiveDeviation = toleranceSlopeForPositiveDeviation;
            m_massDefectParameter.m_toleranceInterceptForNegativeDeviation = toleranceInterceptForNegativeDeviation;
            m_massDefectParameter.m_toleranceSlopeForNegativeDeviation = toleranceSlopeForNegativeDeviation;
        }

        /// <summary>
        /// Divides the stored retention time bounds by 60, which undoes the scaling in
        /// SetLocationRangeParameters; mass bounds come back unchanged. Example: a stored range of
        /// 90 to 600 is returned as 1.5 and 10.
        /// </summary>
        public void GetLocationRangeParameters(out FilterStatus status,
            out double minRetentionTime,
            out double maxRetentionTime,
            out double minMass,
            out double maxMass)
        {
            status = m_locationRangeParameter.m_status;
            minRetentionTime = m_locationRangeParameter.m_rtRange.Min / 60;
            maxRetentionTime = m_locationRangeParameter.m_rtRange.Max / 60;
            minMass = m_locationRangeParameter.m_massRange.Min;
            maxMass = m_locationRangeParameter.m_massRange.Max;
        }

        /// <summary>
        /// Multiplies both retention time bounds by 60 before storing them, so 1.5 and 10 become a
        /// range of 90 to 600; mass bounds are stored as given. No check here that a minimum is at
        /// most its maximum.
        /// </summary>
        public void SetLocationRangeParameters(FilterStatus status,
            double minRetentionTime,
            double maxRetentionTime,
            double minMass,
            double maxMass)
        {
            status = m_locationRangeParameter.m_status = status;
            m_locationRangeParameter.m_rtRange = new Mathematics.RangeDouble(minRetentionTime * 60, maxRetentionTime * 60);
            m_locationRangeParameter.m_massRange = new Mathematics.RangeDouble(minMass, maxMass);
        }

        /// <summary>
        /// When the status is NotApplied, the mass list and both limit arrays come back empty
        /// whatever is stored. The tolerance coefficients are returned as stored in every case.
        /// Otherwise the stored ranges are split into two new parallel arrays of equal length.
        /// </summary>
        public void GetSpecialMassParameters(out FilterStatus status,
            out ICollection<double> massList,
            out double[] massToleranceCoefficients,
            out double[] lowerLimitsForMassRanges,
            out double[] upperLimitsForMassRanges)
        {
            status = m_specialMassParameter.m_status;
            massToleranceCoefficients = m_specialMassParameter.m_toleranceCoefficients;
            if (m_specialMassParameter.m_status == FilterStatus.NotApplied)
            {
                massList = new double[0];
                lowerLimitsForMassRanges = new double[0];
                upperLimitsForMassRanges = new double[0];
            }
            else
            {
                massList = m_specialMassParameter.m_valueList;
                // Needs a stored range list whenever the status is not NotApplied. The setter
                // leaves the range list untouched when both limit arrays are null.
                int count = m_specialMassParameter.m_rangeList.Length;
                lowerLimitsForMassRanges = new double[count];
                upperLimitsForMassRanges = new double[count];
                for (int i = 0; i < count; i++)
                {
                    Mathematics.RangeDouble range = m_specialMassParameter.m_rangeList[i];
                    lowerLimitsForMassRanges[i] = range.Min;
                    upperLimitsForMassRanges[i] = range.Max;
                }
            }
        }

        /// <summary>
        /// Stores the mass list and tolerance coefficients first, then checks the limit arrays. It
        /// throws if exactly one is null, or if both are present with different lengths. A throw
        /// therefore leaves the new list and coefficients stored beside the old ranges and status.
        /// When both limit arrays are null, the earlier ranges stay as they were.
        /// </summary>
        public void SetSpecialMassParameters(FilterStatus status,
            double[] massList,
            double[] massToleranceCoefficients,
            double[] lowerLimitsForMassRanges,
            double[] upperLimitsForMassRanges)
        {
            m_specialMassParameter.m_valueList = massList;
            m_specialMassParameter.m_toleranceCoefficients = massToleranceCoefficients;
            if (lowerLimitsForMassRanges != null && upperLimitsForMassRanges == null)
            {
                throw new Exception();
            }
            else if (upperLimitsForMassRanges != null && lowerLimitsForMassRanges == null)
            {
                throw new Exception();
            }
            else
            {
                if (lowerLimitsForMassRanges != null)
                {
                    int count = lowerLimitsForMassRanges.Length;
                    if (upperLimitsForMassRanges.Length != count)
                    {
                        throw new Exception();
                    }

                    // Pairs the limits index by index. Example: lower {100, 300} and upper {200,
                    // 400} give the ranges 100 to 200 and 300 to 400.
                    m_specialMassParameter.m_rangeList = new Mathematics.RangeDouble[count];
                    for (int i = 0; i < count; i++)
                    {
                        m_specialMassParameter.m_rangeList[i] =
                            new Mathematics.RangeDouble(lowerLimitsForMassRanges[i], upperLimitsForMassRanges[i]);
                    }
                }
            }

            // The requested status is replaced by NotApplied when there is nothing to match: no
            // masses and no ranges. Only the upper array is tested because the checks above leave
            // both arrays null together or of equal length. Example: an empty mass list with empty
            // limit arrays stores NotApplied even if PassOnlyThese was passed.
            m_specialMassParameter.m_status = status;
            if ((massList == null || massList.Length == 0) &&
                (upperLimitsForMassRanges == null || upperLimitsForMassRanges.Length == 0))
            {
                m_specialMassParameter.m_status = FilterStatus.NotApplied;
            }
        }

        /// <summary>
        /// Same rules as GetSpecialMassParameters, applied to the time filter. Unlike the location
        /// range pair, times pass through with no scaling by 60.
        /// </summary>
        public void GetSpecialTimeParameters(out FilterStatus status,
            out ICollection<double> timeList,
            out double[] timeToleranceCoefficients,
            out double[] lowerLimitsForTimeRanges,
            out double[] upperLimitsForTimeRanges)
        {
            status = m_specialTimeParameter.m_status;
            timeToleranceCoefficients = m_specialTimeParameter.m_toleranceCoefficients;
            if (m_specialTimeParameter.m_status == FilterStatus.NotApplied)
            {
                timeList = new double[0];
                lowerLimitsForTimeRanges = new double[0];
                upperLimitsForTimeRanges = new double[0];
            }
            else
            {
                timeList = m_specialTimeParameter.m_valueList;
                int count = m_specialTimeParameter.m_rangeList.Length;
                lowerLimitsForTimeRanges = new double[count];
                upperLimitsForTimeRanges = new double[count];
                for (int i = 0; i < count; i++)
                {
                    Mathematics.RangeDouble range = m_specialTimeParameter.m_rangeList[i];
                    lowerLimitsForTimeRanges[i] = range.Min;
                    upperLimitsForTimeRanges[i] = range.Max;
                }
            }
        }

        /// <summary>
        /// Same ordering, validation and NotApplied override as SetSpecialMassParameters, applied
        /// to the time list and time ranges. Times are stored exactly as given.
        /// </summary>
        public void SetSpecialTimeParameters(FilterStatus status,
            double[] timeList,
            double[] timeToleranceCoefficients,
            double[] lowerLimitsForTimeRanges,
            double[] upperLimitsForTimeRanges)
        {
            m_specialTimeParameter.m_valueList = timeList;
            m_specialTimeParameter.m_toleranceCoefficients = timeToleranceCoefficients;
            if (lowerLimitsForTimeRanges != null && upperLimitsForTimeRanges == null)
            {
                throw new Exception();
            }
            else if (upperLimitsForTimeRanges != null && lowerLimitsForTimeRanges == null)
            {
                throw new Exception();
            }
            else
            {
                if (lowerLimitsForTimeRanges != null)
                {
                    int count = lowerLimitsForTimeRanges.Length;
                    if (upperLimitsForTimeRanges.Length != count)
                    {
                        throw new Exception();
                    }

                    m_specialTimeParameter.m_rangeList = new Mathematics.RangeDouble[count];
                    for (int i = 0; i < count; i++)
                    {
                        m_specialTimeParameter.m_rangeList[i] =
                            new Mathematics.RangeDouble(lowerLimitsForTimeRanges[i], upperLimitsForTimeRanges[i]);
                    }
                }
            }

            m_specialTimeParameter.m_status = status;
            if ((timeList == null || timeList.Length == 0) &&
                (upperLimitsForTimeRanges == null || upperLimitsForTimeRanges.Length == 0))
            {
                m_specialTimeParameter.m_status = FilterStatus.NotApplied;
            }
        }

        /// <summary>
        /// Returns the stored abundance values directly; largestNCompounds is read from the stored
        /// maximum count.
        /// </summary>
        public void GetAbundanceParameters(out FilterStatus status,
            out int largestNCompounds,
            out float minAbsoluteAbundance,
            out float minRelativeAbundance,
            out bool useHeightAsMetric)
        {
            status = m_abundanceParameter.m_status;
            largestNCompounds = m_abundanceParameter.m_maxCount;
            minAbsoluteAbundance = m_abundanceParameter.m_minAbsoluteAbundance;
            minRelativeAbundance = m_abundanceParameter.m_minRelativeAbundance;
            useHeightAsMetric = m_abundanceParameter.m_useHeight;
        }

        /// <summary>
        /// Stores the five abundance values as given with no checks. Unlike the special lists, the
        /// status passed in is never overridden here.
        /// </summary>
        public void SetAbundanceParameters(FilterStatus status,
            int largestNCompounds,
            float minAbsoluteAbundance,
            float minRelativeAbundance,
            bool useHeightAsMetric)
        {
            m_abundanceParameter.m_status = status;
            m_abundanceParameter.m_maxCount = largestNCompounds;
            m_abundanceParameter.m_minAbsoluteAbundance = minAbsoluteAbundance;
            m_abundanceParameter.m_minRelativeAbundance = minRelativeAbundance;
            m_abundanceParameter.m_useHeight = useHeightAsMetric;
        }

        #endregion
    }

    /// <summary>
    /// Adds the charge state, ion count, unknown mass, isotope pattern, neutral modification,
    /// quality score and peak width filters to the five inherited ones. CompoundFilterXml saves and
    /// loads all twelve parameter objects through the properties of this class and its base, and
    /// CompoundFilters builds its filters from them.
    /// </summary>
    public class CompoundFilterParameters
        : MfeFilterParameters, ICompoundFilterParameters, IProteinFilterParameters, IGenericCompoundFilterParameters
    {
        #region MTD FE1351

        /// <summary>
        /// Reached through the TimePeakWidthParameters property and the PeakTimeWidth Get/Set pair
        /// further down.
        /// </summary>
        private PeakRtWidthFilter.Parameter m_peakRtWidthParameter = new PeakRtWidthFilter.Parameter();

        #endregion

        #region MTD58151

        private QualityScoreFilter.Parameter m_qualityScoreParameter = new QualityScoreFilter.Parameter();

        public QualityScoreFilter.Parameter QualityScoreParameters
        {
            get { return m_qualityScoreParameter; }
        }

        #endregion

        #region MTD/FE2072

        private ChargeStateFilter.Parameter m_chargeStateParameter = new ChargeStateFilter.Parameter();

        private MinIonCountFilter.Parameter m_minIonCountParamter = new MinIonCountFilter.Parameter();

        private UnknownMassFilter.Parameter m_unknownMassParameter = new UnknownMassFilter.Parameter();

        private IsotopePatternFilter.Parameter m_isotopePatternParameter = new IsotopePatternFilter.Parameter();

        private NeutralModificationFilter.Parameter m_modificationParameter = new NeutralModificationFilter.Parameter();

        public PeakRtWidthFilter.Parameter TimePeakWidthParameters
        {
            get { return m_peakRtWidthParameter; }
        }

        public ChargeStateFilter.Parameter ChargeStateParameters
        {
            get { return m_chargeStateParameter; }
        }

        public MinIonCountFilter.Parameter MinIonCountParamters
        {
            get { return m_minIonCountParamter; }
        }

        public UnknownMassFilter.Parameter UunknownMassParameters
        {
            get { return m_unknownMassParameter; }
        }

        public IsotopePatternFilter.Parameter IsotopePatternParameters
        {
            get { return m_isotopePatternParameter; }
        }

        public NeutralModificationFilter.Parameter NeutralModificationParameters
        {
            get { return m_modificationParameter; }
        }

        /// <summary>
        /// Charge counts are bytes, so each bound lies between 0 and 255. The pair only copies
        /// values and does not check that the minimum is at most the maximum.
        /// </summary>
        public void GetChargeStateParameters(out FilterStatus status,
            out byte minChargeCount,
            out byte maxChargeCount,
            out bool fullRangeRequired)
        {
            status = m_chargeStateParameter.m_status;
            minChargeCount = m_chargeStateParameter.m_minChargeCount;
            maxChargeCount = m_chargeStateParameter.m_maxChargeCount;
            fullRangeRequired = m_chargeStateParameter.m_fullRangeRequired;
        }

        public void SetChargeStateParameters(FilterStatus status, byte minChargeCount, byte maxChargeCount, bool fullRangeRequired)
        {
            m_chargeStateParameter.m_status = status;
            m_chargeStateParameter.m_minChargeCount = minChargeCount;
            m_chargeStateParameter.m_maxChargeCount = maxChargeCount;
            m_chargeStateParameter.m_fullRangeRequired = fullRangeRequired;
        }

        public void GetMinIonCountParameters(out FilterStatus status, out byte minIonCount)
        {
            status = m_minIonCountParamter.m_status;
            minIonCount = m_minIonCountParamter.m_minIonCount;
        }

        public void SetMinIonCountParameters(FilterStatus status, byte minIonCount)
        {
            m_minIonCountParamter.m_status = status;
            m_minIonCountParamter.m_minIonCount = minIonCount;
        }

        /// <summary>
        /// The unknown mass filter carries only a status, so this pair has nothing else to
        /// exchange.
        /// </summary>
        public void GetUnknownMassParameters(out FilterStatus status)
        {
            status = m_unknownMassParameter.m_status;
        }

        public void SetUnknownMassParameters(FilterStatus status)
        {
            m_unknownMassParameter.m_status = status;
        }

        /// <summary>
        /// Reads the status through the Status property rather than a field. It returns the stored
        /// formula and arrays even when the status is NotApplied.
        /// </summary>
        public void GetIsotopePatternParameters(out FilterStatus status,
            out string templateFormula,
            out double[] massAccuracyCoefficients,
            out float relativeIntensityUncertainty,
            out double[] intensityPattern,
            out double[] intensityPatternUncertainty)
        {
            status = m_isotopePatternParameter.Status;
            intensityPattern = m_isotopePatternParameter.m_pattern;
            intensityPatternUncertainty = m_isotopePatternParameter.m_patternUncertainty;
            templateFormula = m_isotopePatternParameter.m_formula;
            massAccuracyCoefficients = m_isotopePatternParameter.m_massAccuracyCoefficients;
            relativeIntensityUncertainty = m_isotopePatternParameter.m_relativeIntensityUncertainty;
        }

        /// <summary>
        /// Only a status other than NotApplied replaces the formula, uncertainty, coefficients and
        /// pattern arrays. Setting NotApplied keeps the previous values, and a later Get still
        /// returns them. The integrity check runs after the fields are written, so a failed check
        /// throws with the new values already stored.
        /// </summary>
        public void SetIsotopePatternParameters(FilterStatus status,
            string templateFormula,
            double[] massAccuracyCoefficients,
            float relativeIntensityUncertainty,
            double[] intensityPattern,
            double[] intensityPatternUncertainty)
        {
            m_isotopePatternParameter.Status = status;
            if (m_isotopePatternParameter.Status != FilterStatus.NotApplied)
            {
                m_isotopePatternParameter.m_formula = templateFormula;
                m_isotopePatternParameter.m_relativeIntensityUncertainty = relativeIntensityUncertainty;
                m_isotopePatternParameter.m_massAccuracyCoefficients = massAccuracyCoefficients;
                m_isotopePatternParameter.m_pattern = intensityPattern;
                m_isotopePatternParameter.m_patternUncertainty = intensityPatternUncertainty;
                if (!m_isotopePatternParameter.CheckIntegraty())
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Builds a new list on each call from every stored ChargeUnit's ShorthandFormula; a null
        /// stored collection yields an empty list. The setter stores a HashSet, so the order
        /// returned need not match the order the names were set in.
        /// </summary>
        public void GetNeutralModificationParameters(out FilterStatus status,
            out IList<string> modificationList)
        {
            status = m_modificationParameter.m_status;
            modificationList = new List<string>();
            ICollection<BasicTypes.ChargeUnit> pseudoCollection = m_modificationParameter.m_modificationList;
            if (pseudoCollection != null)
            {
                foreach (BasicTypes.ChargeUnit unit in pseudoCollection)
                {
                    modificationList.Add(unit.ShorthandFormula);
                }
            }
        }

        /// <summary>
        /// Replaces the whole collection on every call; a null list stores an empty set. Each
        /// formula becomes a ChargeUnit with 0 as its second argument. Entries that ChargeUnit
        /// equality treats as the same are kept once by the HashSet.
        /// </summary>
        public void SetNeutralModificationParameters(FilterStatus status,
            IList<string> modificationList)
        {
            m_modificationParameter.m_status = status;
            HashSet<BasicTypes.ChargeUnit> pseudoCollection = new HashSet<BasicTypes.ChargeUnit>();
            if (modificationList != null)
            {
                foreach (string formula in modificationList)
                {
                    pseudoCollection.Add(new BasicTypes.ChargeUnit(formula, 0));
                }
            }

            m_modificationParameter.m_modificationList = pseudoCollection;
        }

        /// <summary>
        /// Copies the score bounds as given; nothing relates minScore to maxScore.
        /// </summary>
        public void GetQualityScoreParameters(out FilterStatus status, out float minScore, out float maxScore)
        {
            status = m_qualityScoreParameter.m_status;
            minScore = m_qualityScoreParameter.m_minScore;
            maxScore = m_qualityScoreParameter.m_maxScore;
        }

        public void SetQualityScoreParameters(FilterStatus status, float minScore, float maxScore)
        {
            m_qualityScoreParameter.m_status = status;
            m_qualityScoreParameter.m_minScore = minScore;
            m_qualityScoreParameter.m_maxScore = maxScore;
        }

        public void GetPeakTimeWidthParameters(out FilterStatus status, out float minWidth, out float maxWidth)
        {
            status = m_peakRtWidthParameter.m_status;
            minWidth = m_peakRtWidthParameter.m_minWidth;
            maxWidth = m_peakRtWidthParameter.m_maxWidth;
        }

        /// <summary>
        /// Stores the width bounds as given with no ordering check; they are read back unchanged by
        /// GetPeakTimeWidthParameters.
        /// </summary>
        public void SetPeakTimeWidthParameters(FilterStatus status, float minWidth, float maxWidth)
        {
            m_peakRtWidthParameter.m_status = status;
            m_peakRtWidthParameter.m_minWidth = minWidth;
            m_peakRtWidthParameter.m_maxWidth = maxWidth;
        }

        #endregion
    }
}
