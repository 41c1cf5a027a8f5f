using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using System.IO;
using System.Diagnostics;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    #region CalibrationCurveFit

    /// <summary>
    /// This class holds the calibration curve points and does a fit to the 
    /// points.
    /// </summary>
    public class CalibrationCurveFit
    {
        #region Private instance fields

        private ITargetCompoundRow m_compoundRow;
        private CalibrationPoint[] m_points;
        private CurveFit m_curveFit;
        private double m_xMax;
        private double m_xMin;
        private bool m_relative;
        #endregion

        #region constructors

        /// <summary>
        /// Instantiates a CalibrationCurveFit objects for a given compound
        /// using the calibration data from the Reference Compound data set.
        /// The CalibrationCurveFit object will be relative if the Reference
        /// Compound has an associated IS Compound, otherwise it will be absolute.
        /// </summary>
        /// <param name="compoundRow">The compound from which the absolute or relative
        /// calibration information and the fit settings are obtained </param>
        public CalibrationCurveFit(ITargetCompoundRow compoundRow, bool relative)
        {
            // Set the curve fit options from the Reference Compound
            m_curveFit = new CurveFit();

            // Save the compound row (this compound does not have Cal set)
            m_compoundRow = compoundRow;
            // A relative fit needs an internal standard; a relative fit without one throws below.
            m_relative = relative;

            // get the Reference compound
            ITargetCompoundRow referenceCompoundRow = 
                compoundRow.QuantDataSet.GetCalReferenceForCompound(compoundRow);

            // Get the internal standard compound from the reference compound
            ITargetCompoundRow istdcompoundRow = 
                referenceCompoundRow.QuantDataSet.FindRelatedISTDCompound(referenceCompoundRow);

            // Get the level samples from the reference compound
            ICalibrationRow[] refLevelSamples = referenceCompoundRow.GetCalRows();
            // Points are built from the reference compound's calibration rows, which may belong to
            // a different compound than the one being fitted.
            int numPoints = refLevelSamples.Length;

            // Create the normalized calibration points
            List<CalibrationPoint> calPointList = new List<CalibrationPoint>(numPoints);

            // Correction applies only with an ISTD and both dilution ratios set on this compound.
            bool doIsotopicDilutionCorrection = NeedIsotopicDilutionCorrection(istdcompoundRow);

            if (null != istdcompoundRow)
            {
                // fit the calibration to relative responses

                // get the Cal Level Samples for the Internal Standard compound
                ICalibrationRow[] istdLevelSamples = istdcompoundRow.GetCalRows();
                Debug.Assert(0 < istdLevelSamples.Length);

                // Add the calibration points (based on enabled samples only)
                numPoints = Math.Min(numPoints, istdLevelSamples.Length);   // should never be necessary
                for (int pt = 0; pt < numPoints; pt++)
                {
                    ICalibrationRow refCalRow = refLevelSamples[pt];
                    ICalibrationRow istdCalRow = istdLevelSamples[pt];

                    // Levels with a missing concentration or response on either side are dropped,
                    // so the point count can be below the level count.
                    if (!refCalRow.IsLevelConcentrationNull() &&
                        !istdCalRow.IsLevelConcentrationNull() &&
                        !refCalRow.IsLevelResponseNull() &&
                        !istdCalRow.IsLevelResponseNull())
                    {
                        // Add a calibration point to the list
                        double correctedISTDConc = 
                            this.GetCorrectedISTDConcentration(compoundRow, 
                                                               refCalRow,
                                                               istdCalRow.LevelConcentration);

                        // Relative concentration, e.g. 10 / 2 = 5; an ISTD concentration of zero
                        // gives infinity.
                        double normConc = refCalRow.LevelConcentration / correctedISTDConc;
                        // Relative response, e.g. 4000 / 1000 = 4.
                        double normResponse = refCalRow.LevelResponse / istdCalRow.LevelResponse;
                        if (doIsotopicDilutionCorrection)
                        {
                            // The correction is applied to the ratio before the point is stored,
                            // so the fit sees corrected responses.
                            normResponse = ApplyIsotopicDilution(normResponse, compoundRow); 
                        }

                        calPointList.Add(
                            new CalibrationPoint(refCalRow, normConc, normResponse));
                    }
                }

            }
            else if (!relative)
            {
                // fit the calibration to the response

                for (int pt = 0; pt < numPoints; pt++)
                {
                    calPointList.Add(new CalibrationPoint(refLevelSamples[pt]));
                }
            }
            else
            {
                // A relative fit was requested but no internal standard was found.
                throw new ArgumentException();
            }

            // Convert the list of calibration points to an array
            m_points = calPointList.ToArray();

            // Find the concentration limits (used for displaying the graph)
            FindConcentrationLimits();
        }
        #endregion

        #region Properties

        /// <summary>
        /// The calibration points for fitting.
        /// </summary>
        public CalibrationPoint[] Points
        {
            // Returns a copy of the array so callers cannot replace points; the point objects
            // themselves are shared.
            get { return m_points.Clone() as CalibrationPoint[]; }
        }

        /// <summary>
        /// The X (normalized concentration) minimum
        /// </summary>
        public double MinX
        {
            get { return m_xMin; }
        }

        /// <summary>
        /// The X (normalized concentration) maximum.
        /// </summary>
        public double MaxX
        {
            get { return m_xMax; }
        }

        /// <summary>
        /// The bottom of the X (normalized concentration) range of the fit curve.
        /// </summary>
        public double BottomOfXRange
        {
            get
            {
                // Without a solved fit, or if computing the range bottom throws, the smallest
                // point concentration is used.
                double bottomX = this.MinX;
                if (this.IsSolved)
                {
                    try
                    {
                        CurveFitType fitType =
                            (CurveFitType)Enum.Parse(typeof(CurveFitType), m_compoundRow.CurveFit);
                        CurveFitOrigin fitOrigin =
                            (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), m_compoundRow.CurveFitOrigin);

                        double a = m_curveFit.A;
                        double b = (m_curveFit.IsDefinedB()) ? m_curveFit.B : 0.0;
                        double c = (m_curveFit.IsDefinedC()) ? m_curveFit.C : 0.0;

                        bottomX = CurveFit.GetFitFunctionRangeBottom(fitType, fitOrigin, this.MinX, a, b, c);
                    }
                    catch (Exception)
                    {
                        // use the default
                        if (0.0 == bottomX)
                        {
                            // A zero bottom is replaced by a small positive value, which keeps it
                            // usable when the range bottom must be above zero.
                            bottomX = 1e-06;
                        }
                    }

                }

                return bottomX;
            }
        }

        /// <summary>
        /// True if the fit is successfully completed.
        /// </summary>
        public bool IsSolved
        {
            get { return m_curveFit.IsSolved; }
        }

        /// <summary>
        /// The curve fit status (shows why the fit wasn't solved)
        /// </summary>
        public CurveFitStatus Status
        {
            get { return m_curveFit.CurveFitStatus; }
        }

        /// <summary>
        /// The R2 value
        /// </summary>
        public double R2
        {
            get { return m_curveFit.R2; }
        }

        /// <summary>
        /// The R value
        /// </summary>
        public double R
        {
            get { return m_curveFit.R; }
        }

        /// <summary>
        /// The fit equation
        /// </summary>
        public string FitEquation
        {
            get { return m_curveFit.Equation; }
        }

        /// <summary>
        /// Gets a property of this object indicating whether it is relative.
        /// </summary>
        public bool IsRelative
        {
            get { return m_relative; }
        }

        #endregion
        /// <summary>
        /// Fits the curve to the currently enabled points (and the fit parameters
        /// that were set in the CompoundRecord in the constructor).
        /// </summary>
        /// <exception cref="ApplicationCommandException">If the fit fails.</exception>
        public void DoFit()
        {
            try
            {
                List<double> xvals = new List<double>(m_points.Length);
                List<double> yvals = new List<double>(m_points.Length);

                // Copy the currently enabled points into the arrays
                for (int pt = 0; pt < m_points.Length; pt++)
                {
                    // Only enabled calibration and zero-standard points are fitted; QC points and
                    // disabled points are excluded.
                    if (m_points[pt].IsEnabled)
                    {
                        if (Enums.CalibrationType_Calibration == m_points[pt].CalibrationType ||
                            Enums.CalibrationType_ZeroStandard == m_points[pt].CalibrationType)
                        {
                            // Add the x value
                            xvals.Add(
                                (this.IsRelative) ? m_points[pt].RelativeConcentration
                                : m_points[pt].Concentration);

                            // Add the y value
                            yvals.Add(m_points[pt].GetY());
                        }
                    }
                }

                // The fit settings are stored as strings and must parse to enum names, or the
                // exception is wrapped below.
                CurveFitType fitType =
                    (CurveFitType)Enum.Parse(typeof(CurveFitType), m_compoundRow.CurveFit);
                CurveFitWeighting weightType =
                    (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), m_compoundRow.CurveFitWeight);

                CurveFitOrigin fitOrigin =
                    (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), m_compoundRow.CurveFitOrigin);

                // A blank-response origin fits through the blank offset, zero when no offset is
                // stored.
                if (CurveFitOrigin.originBlankOffset == fitOrigin)
                {
                    // get the offset from the current Blank Response
                    double offsetResponse = (m_compoundRow.IsBlankResponseOffsetNull()) ? 0.0
                        : m_compoundRow.BlankResponseOffset;

                    m_curveFit.Fit(xvals.ToArray(), yvals.ToArray(), offsetResponse, fitType, weightType);
                }
                else
                {
                    m_curveFit.Fit(xvals.ToArray(), yvals.ToArray(), fitType, weightType, fitOrigin);
                }
            }
            catch (Exception e)
            {
                // Only the message is kept, so any error surfaces as an
                // ApplicationCommandException.
                throw new ApplicationCommandException(e.Message);
            }


        }

        /// <summary>
        /// Gets the fit function values (y values) at the given X values
        /// </summary>
        /// <param name="xValues">The x values</param>
        /// <returns>The y values</returns>
        public double[] GetCurveFitYValues(double[] xValues)
        {
            return m_curveFit.Response(xValues);
        }

        /// <summary>
        /// Gets the X value such that F(x) = yValue
        /// </summary>
        /// <param name="yValue">The y value to calculate the x at</param>
        /// <returns>The x value such that F(x) = yValue</returns>
        public double GetCurveFitXValue(double yValue)
        {
            // B and C default to zero for fit types that do not define them.
            double a = m_curveFit.A;
            double b = (m_curveFit.IsDefinedB()) ? m_curveFit.B : 0.0;
            double c = (m_curveFit.IsDefinedC()) ? m_curveFit.C : 0.0;

            return m_curveFit.EvaluateInverseFitFunction(yValue, m_curveFit.CurveFitType, m_curveFit.CurveFitOrigin, a, b, c);
        }

        #region Private Methods

        /// <summary>
        /// Finds the concentration maximum and minimum (used for display).
        /// </summary>
        private void FindConcentrationLimits()
        {
            // With no points MaxX stays 0 and MinX stays double.MaxValue.
            m_xMin = double.MaxValue;
            m_xMax = 0.0;

            for (int pt = 0; pt < m_points.Length; pt++)
            {
                double levelConcentration =
                    (this.IsRelative) ? m_points[pt].RelativeConcentration : m_points[pt].Concentration;

                if (levelConcentration > m_xMax)
                    m_xMax = levelConcentration;
                if (levelConcentration < m_xMin)
                    m_xMin = levelConcentration;
            }
        }

        private bool NeedIsotopicDilutionCorrection(ITargetCompoundRow istdCompoundRow)
        {
            try
            {
                // A missing column throws; that is treated as no correction.
                return (null != istdCompoundRow) &&
                        (!m_compoundRow.IsRxUnlabeledIsotopicDilutionNull()) &&
                        (!m_compoundRow.IsRyLabeledIsotopicDilutionNull());
            }
            catch (Exception) { return false; }
        }

        private double GetCorrectedISTDConcentration(ITargetCompoundRow compoundRow, ICalibrationRow calRow, double istdConcentration)
        {
            if (!calRow.IsCalibrationSTDPathNameNull())
            {
                // The ISTD sample is found by the data file name of the standard's path, ignoring
                // the directory.
                if (this.CalSampleIDsByDataFileNames.ContainsKey(
                        Path.GetFileName(calRow.CalibrationSTDPathName)))
                {
                    short istdSampleID = this.CalSampleIDsByDataFileNames[
                        Path.GetFileName(calRow.CalibrationSTDPathName)];

                    // apply multiplier
                    bool applyMultiplierISTD = false;
                    if (compoundRow.QuantDataSet is BatchDataSet)
                    {
                        // The multiplier flag comes from the batch file for batch data or from the
                        // method's own attributes.
                        applyMultiplierISTD = (compoundRow.QuantDataSet as BatchDataSet).BatchFiles[compoundRow.BatchID].BatchAttributes.ApplyMultiplierISTD;
                    }
                    else if (compoundRow.QuantDataSet is MethodDataSet)
                    {
                        applyMultiplierISTD = (compoundRow.QuantDataSet as MethodDataSet).BatchAttributes.ApplyMultiplierISTD;
                    }

                    if (applyMultiplierISTD)
                    {
                        ITargetCompoundRow istdCompoundRow = compoundRow.QuantDataSet.FindTargetCompoundRow(
                            compoundRow.BatchID, istdSampleID, compoundRow.CompoundID);
                        // The ISTD sample row is assumed to exist; a missing row throws here.
                        if (!istdCompoundRow.IsMultiplierNull())
                        {
                            istdConcentration = istdConcentration * istdCompoundRow.Multiplier;
                        }
                    }
                    // need to take into account Amt/ISTD in the *ISTD* sample
                    IBatchRow batchRow = compoundRow.QuantDataSet.FindBatchRow(compoundRow.BatchID, istdSampleID);
                    if (!batchRow.IsISTDDilutionNull())
                    {
                        // Concentration is scaled by the ISTD sample's dilution, e.g. 2 x 0.5 = 1.
                        istdConcentration = istdConcentration * batchRow.ISTDDilution;
                    }
                }
            }

            return istdConcentration;
        }

        private Dictionary<string, short> CalSampleIDsByDataFileNames
        {
            get 
            {
                // Built once on first use and cached; later changes to the samples are not seen.
                if (null == calSampleIDsByDataFileNames)
                {
                    calSampleIDsByDataFileNames = new Dictionary<string, short>();
                    foreach (IBatchRow batchRow in m_compoundRow.QuantDataSet.GetBatchRows())
                    {
                        if ((Enums.SampleType_Calibration == batchRow.SampleType) ||
                            (Enums.SampleType_QC == batchRow.SampleType) ||
                            (Enums.SampleType_CC == batchRow.SampleType))
                        {
                            // Add throws if two calibration, QC or CC samples share a data file
                            // name.
                            calSampleIDsByDataFileNames.Add(batchRow.DataFileName, batchRow.SampleID);
                        }
                    }
                }

                return calSampleIDsByDataFileNames;
            }
        }
        #endregion Private methods

        private Dictionary<string, short> calSampleIDsByDataFileNames;

        public static double ApplyIsotopicDilution(double rm, ITargetCompoundRow compoundRow)
        {
            double rxuId = compoundRow.RxUnlabeledIsotopicDilution;
            double ryLId = compoundRow.RyLabeledIsotopicDilution;

            // Isotopic dilution with Rx unlabeled, Ry labeled and measured rm; e.g. Rx 0.01, Ry
            // 100, rm 1 gives 99 x 1.01 / (0.99 x 101) = 1. Blows up when rm equals Rx.
            return ((ryLId - rm) * (rxuId + 1.0)) / ((rm - rxuId) * (ryLId + 1.0));
        }

        #region Public methods

        /// <summary>
        /// True if the fit type is 'Linear' with origin 'None',
        ///     there is more than one calibration point
        ///     and the slope is not 0
        /// </summary>
        public bool CanDoStandardAddition
        {
            get
            {
                // Needs a linear, non-forced fit with more than one point and a nonzero slope,
                // since the concentration divides by the slope.
                return (m_curveFit.CurveFitOrigin == CurveFitOrigin.originIgnore &&
                    m_curveFit.CurveFitType == CurveFitType.fitLinear &&
                    m_points.Length > 1 &&
                    m_curveFit.A != 0.0);
            }
        }
        public double GetConcentrationFromStandardAddition()
        {
            // unknown concentration is the magnitude of the X intercept, B / A
            double slope = m_curveFit.A;
            // With y = A*x + B the X intercept is -B/A; the magnitude B/A is returned, e.g. B 50
            // and A 10 give 5.
            return m_curveFit.B / slope;
        }

        #endregion
    }
    #endregion
}
