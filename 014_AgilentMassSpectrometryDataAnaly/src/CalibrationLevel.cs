/*
 * Summarizes the replicates of one calibration level. The constructor keeps only enabled rows that
 * have both a response and a response factor. It groups Calibration and ZeroStandard replicates
 * apart from QC ones and computes a mean and sample standard deviation for each group. Responses
 * are absolute LevelResponse values or relative ones derived from the response factor, and
 * relative ones get the isotopic dilution correction before the statistics. All results are fixed
 * at construction; the properties only read them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Holds calibration level statistics data.
    /// </summary>
    public class CalibrationLevel
    {
        #region Private instance variable
        private string m_levelName;
        private double m_concentration;
        private double m_istdConcentration;
        private double m_averageResponse;
        private double m_averageQCResponse;
        private double m_responseStandardDeviation;
        private double m_responseStandardDeviationQC;
        /// <summary>
        /// Counts every replicate passed in, including disabled or skipped ones.
        /// </summary>
        private int m_totalReplicateCount;
        /// <summary>
        /// Counts enabled Calibration and ZeroStandard replicates; QC replicates are counted in the
        /// next field.
        /// </summary>
        private int m_enabledReplicateCount;
        private int m_enabledQCReplicateCount;
        private bool m_isRelativeResponse;
        /// <summary>
        /// Maps each kept replicate's LevelID to its response as computed before isotopic dilution
        /// correction.
        /// </summary>
        private Dictionary<short, double> m_levelResponseTable;
        #endregion
        #region Constructor
        public CalibrationLevel(string levelName, bool isRelativeResponse, double istdConcentration, List<ICalibrationRow> replicates, double[] zeroLevelRelativeResponse)
        {
            Trace.Assert(null != replicates);
            m_levelName = levelName;
            m_isRelativeResponse = isRelativeResponse;
            // Absolute levels store 0.0 here.
            m_istdConcentration = (isRelativeResponse) ? istdConcentration : 0.0;
            m_totalReplicateCount = replicates.Count;
            m_levelResponseTable = new Dictionary<short, double>(m_totalReplicateCount);
            m_enabledReplicateCount = 0;

            if (0 < m_totalReplicateCount)
            {
                // The first replicate's concentration stands for the whole level.
                m_concentration = replicates[0].LevelConcentration;
                double[] levelResponse = new double[replicates.Count];
                CalibrationType[] calPtType = new CalibrationType[replicates.Count];
                int index = 0;
                for (int j = 0; j < m_totalReplicateCount; j++)
                {
                    ICalibrationRow levelSample = replicates[j];

                    // Rows failing this test are skipped but still counted in the total.
                    if (levelSample.LevelEnable && !levelSample.IsLevelResponseFactorNull() && !levelSample.IsLevelResponseNull())
                    {
                        string calType = levelSample.CalibrationType;
                        // Example of a relative response: factor 0.5 at concentration 10 with ISTD
                        // concentration 2 gives 0.5 * 10 / 2 = 2.5. At concentration 0 the value
                        // comes from zeroLevelRelativeResponse at the replicate's position j, not
                        // index, so that array must be as long as replicates.
                        if ((calType == Enums.CalibrationType_Calibration ||
                            calType == Enums.CalibrationType_QC ||
                                calType == Enums.CalibrationType_ZeroStandard))
                        {
                            // Assign the appropriate level response value (relative or absolute) based on the response type.
                            if (isRelativeResponse)
                            {
                                // Handle the case of a ZeroStandard calibration type to avoid division by zero.
                                levelResponse[index] = (0.0 != m_concentration) ?
                                    (levelSample.LevelResponseFactor * m_concentration / m_istdConcentration) :
                                    zeroLevelRelativeResponse[j];
                            }
                            else
                            {
                                levelResponse[index] = levelSample.LevelResponse;
                            }
                            // ZeroStandard replicates join the Calibration group here, so they
                            // count toward EnabledReplicateCount and the main average.
                            if (Enums.CalibrationType_QC == calType)
                            {
                                calPtType[index] = CalibrationType.QC;
                                m_enabledQCReplicateCount++;
                            }
                            else
                            {
                                calPtType[index] = CalibrationType.Calibration;
                                m_enabledReplicateCount++;

                            }
                            // Dictionary.Add throws if two kept replicates share a LevelID.
                            m_levelResponseTable.Add(levelSample.LevelID, levelResponse[index]);

                            index++;
                        }
                    }
                }

                // if there is isotopic dilution, apply to each computed relative response
                // before computing means and std deviations
                if (isRelativeResponse)
                {
                    // Uses the first replicate's parent compound and rewrites the array in place,
                    // so the averages below use corrected values while the lookup table keeps
                    // uncorrected ones.
                    ApplyIsotopicDilutionCorrection(replicates[0].GetTargetCompoundRowParent(), levelResponse);
                }

                // compute means and std deviations over all relavent replicates
                m_averageResponse = ComputeLevelAverageResponse(levelResponse, calPtType, CalibrationType.Calibration);
                // With one or no enabled replicate the standard deviation stays at 0.0.
                if (1 < this.m_enabledReplicateCount)
                {
                    m_responseStandardDeviation = ComputeLevelStandardDeviation(levelResponse, calPtType, CalibrationType.Calibration, m_averageResponse);
                }
               
                m_averageQCResponse = ComputeLevelAverageResponse(levelResponse, calPtType, CalibrationType.QC);
                if(1 < this.m_enabledQCReplicateCount)
                {
                    m_responseStandardDeviationQC = ComputeLevelStandardDeviation(levelResponse, calPtType, CalibrationType.QC, m_averageQCResponse);
                }
            }
        }

      
        private static double ComputeLevelAverageResponse(
                                    double[] levelResponse,
                                    CalibrationType[] calPtType,
                                    CalibrationType targetPtType)
        {
            int nAveraged = 0;
            double average = 0.0;
            for (int i = 0; i < levelResponse.Length; i++)
            {
                if (calPtType[i] == targetPtType)
                {
                    average = average + levelResponse[i];
                    nAveraged++;
                }
            }
            // A single match is its own average, and no match gives 0.0. Example: 2, 4 and 6
            // average to 4.
            if (nAveraged > 1)
                average = average / nAveraged;

            return average;
        }
        private static double ComputeLevelStandardDeviation(
                                    double[] levelResponse,
                                    CalibrationType[] calPtType,
                                    CalibrationType targetPtType,
                                    double averageResponse)
        {
            int nAveraged = 0;
            double sdev = 0.0;
            double diff;
            for (int i = 0; i < levelResponse.Length; i++)
            {
                if (calPtType[i] == targetPtType)
                {
                    diff = levelResponse[i] - averageResponse;
                    sdev = sdev + diff * diff;
                    nAveraged++;
                }
            }
            // Sample standard deviation with n-1 as divisor. Example: 2, 4 and 6 around mean 4
            // give squared differences 4, 0 and 4, so sqrt(8 / 2) = 2.
            return nAveraged <= 1
                    ? 0.0
                    : Math.Sqrt(sdev / (nAveraged - 1));
        }

        /// <summary>
        /// Replaces each measured ratio Rm with (Ry - Rm)(Rx + 1) / ((Rm - Rx)(Ry + 1)), and does
        /// nothing when the compound or either ratio is null. Example: Rx 0.1, Ry 10 and Rm 1 give
        /// 9 * 1.1 / (0.9 * 11) = 1.
        /// </summary>
        public static void ApplyIsotopicDilutionCorrection(ITargetCompoundRow compoundRow, double[] relResponses)
        {
            if (null != compoundRow && 
                !compoundRow.IsRxUnlabeledIsotopicDilutionNull() && !compoundRow.IsRyLabeledIsotopicDilutionNull())
            {
                double rxu_Id = compoundRow.RxUnlabeledIsotopicDilution;
                double ryl_Id = compoundRow.RyLabeledIsotopicDilution;
                for (int i = 0; i < relResponses.Length; i++)
                {
                    double rm = relResponses[i];
                    relResponses[i] = ((ryl_Id - rm) * (rxu_Id + 1.0)) / ((rm - rxu_Id) * (ryl_Id + 1.0));
                }
            }
        }
        #endregion
        #region Public Properties
        public string LevelName { get { return m_levelName; } }
        public double Concentration { get { return m_concentration; } }
        public double IstdConcentration { get { return m_istdConcentration; } }
        public double AverageResponse { get { return m_averageResponse; } }
        public double AverageQCResponse { get { return m_averageQCResponse; } }
        public double ResponseStandardDeviation { get { return m_responseStandardDeviation; } }
        public double ResponseStandardDeviationQC { get { return m_responseStandardDeviationQC; } }
        public int TotalReplicateCount { get { return m_totalReplicateCount; } }
        public int EnabledReplicateCount { get { return m_enabledReplicateCount; } }
        public int EnabledQCReplicateCount { get { return m_enabledQCReplicateCount; } }
        public bool IsRelativeResponse { get { return m_isRelativeResponse; } }

        #endregion
        #region Public methods
        public double GetResponse(short levelID)
        {
            // Throws KeyNotFoundException for a LevelID that the constructor did not keep.
            return m_levelResponseTable[levelID];
        }
        #endregion
    }
}
