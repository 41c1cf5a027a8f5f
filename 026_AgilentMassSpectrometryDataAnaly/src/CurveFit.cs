namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using DataFitX3;

    using Properties;

    /// <summary>
    /// This class was created to provide a wrapper for DataFitCtrl.  It was meant to encapsulate
    /// the model under which a DataSeries is defined and provide access to all the statistics for the
    /// curve fit.
    /// </summary>
    public class CurveFit
    {
        #region Private Members

        private NonlinearRegression nlr;

        // built-in variable bindings used by DataFit
        private double modelA;
        private double modelB;
        private double modelC;

        private int nPoints;    // total number of points included in the fit equation
        private double[] amounts;
        private double[] responses;

        // variables set by caller
        private CurveFitOrigin m_fitOrigin;
        private CurveFitType m_fitType;
        private CurveFitWeighting m_fitWeighting;
        private double blankOffset;

        // variables for special cases
        private bool specialCaseSolved;   // for special cases like averageOfResponseFactors and linear least squares, we bypass DataFit
        private bool specialCase;
        private bool overflow;
        private double varianceA;    // variance of A fit parameter, for special cases
        private double varianceB;    // variance of B fit parameter, for special cases
        private double varianceC;    // variance of C fit parameter, for special cases

        // member used for quickly computing goodness-of-fit statistics
        private double[] weights;
        private double maxAmount;
        private double minAmount;

        private double r;
        private double r2;
        private double standardError;
        private double maxPercentResidual;
        private short outlierIndex;

        private readonly string FIT_COEFF_FORMAT;
        private readonly string FIT_COEFF_FORMAT_SMALL;

        #endregion

        #region Special Case Methods

        /// <summary>
        /// invoke the linear least squares fitter, which is hard coded rather than using DataFit control.
        /// Equation form: Y = AX or Y = AX + B
        /// </summary>
        private void FitLinearLeastSquares()
        {
            int nMinPoints = 0;
            bool successfulFit = true;
            switch (m_fitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == m_fitOrigin || CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nMinPoints = 1;
                        successfulFit = FitLinearAx();
                    }
                    else  // fit line for Y, assume origin is not constrained on Y axis
                    {
                        nMinPoints = 2;
                        successfulFit = FitLinearAxPlusB();
                    }
                    break;
                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == m_fitOrigin || CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nMinPoints = 2;
                        successfulFit = FitQuadraticAx2PlusBx();
                    }
                    else  // fit line for Y, assume origin is not constrained on Y axis
                    {
                        nMinPoints = 3;
                        successfulFit = FitQuadraticAx2PlusBxPlusC();
                    }
                    break;
            }
            // A NaN coefficient is treated like a failed fit, so CurveFitStatus reports Overflow
            // and not NotEnoughDataPoints.
            overflow = !successfulFit || double.IsNaN(modelA) || double.IsNaN(modelB) || double.IsNaN(modelC);
            // Even a successful solve counts as unsolved when there are fewer points than the
            // model needs. That case reports NotEnoughDataPoints.
            specialCaseSolved = !overflow && (nPoints >= nMinPoints);
        }

        private bool FitLinearAx()
        {
            // terms for ordinary linear regression eqns
            double St = 0;
            double Sx = 0;
            double Sxx = 0;
            for (int i = 0; i < nPoints; i++)
            {
                double x = amounts[i];
                // The weight is premultiplied by x, so Sx holds sum(w*x) and Sxx holds sum(w*x^2)
                // for the one-parameter slope through the fixed intercept.
                double w = weights[i] * x;
                Sx += w;
                Sxx += w * x;
                St += w * responses[i];
            }

            // special case: if all points are at x = 0, we cannot fit anything.
            // It might be possible to fit a power function, but cannot fit the other curve types.
            // e.g. b = 0 => Sxx = 0 => divide by zero
            if (0 == Sxx)
            {
                return false;
            }

            // The slope is fitted to the responses less the fixed intercept blankOffset.
            // blankOffset is 0 for forced origin, so this becomes sum(w*x*y)/sum(w*x^2).
            modelA = (St - blankOffset*Sx) / Sxx;
            modelB = blankOffset;
            varianceA = 1 / Sxx;
            return true;
        }

        private bool FitLinearAxPlusB()
        {
            // terms for ordinary linear regression eqns
            double Sxx = 0;
            double St = 0;
            double Sx = 0;
            double Sxt = 0;
            double S1 = 0;
            for (int i = 0; i < nPoints; i++)
            {
                double w = weights[i];
                double x = amounts[i];
                double t = responses[i];

                double wx = w * x;
                S1 += w;
                Sx += wx;
                St += w * t;
                Sxt += wx * t;
                Sxx += wx * x;
            }

            // formulas: slope = (SIGT - (SIGX)(SIGTX)/SIGSQX)/(N - (SIGX^2)/(SIGSQX))
            // or slope = (n*SIGTX - (SIGT)(SIGX))/(N*SIGSQX - (SIGX^2)).
            // For linear form y = mx + b, slope = m
            double denominator = Sxx * S1 - Sx * Sx;

            // Special case: deltaX = 0;  => all the X values were the same
            //                             in which case we can't compute a linear fit
            if (0 == denominator)
            {
                return false;
            }

            modelA = (S1 * Sxt - Sx * St) / denominator;

            // formulas: intercept = (SIGTSQX - (SIGX)(SIGTX)/SIGSQX)/(N - (SIGX^2)/SIGSQX)
            // or intercept = (SIGT - slope*SIGX)/N.
            // For linear form intercept = b
            modelB = (St * Sxx - Sx * Sxt) / denominator;

            // Parameter variances come from the inverse normal matrix and are later scaled by the
            // standard error and t-value to give confidence intervals.
            varianceA = S1 / denominator;
            varianceB = Sxx / denominator;
            return true;
        }

        /// <summary>
        /// fit a quadratic curve:  Y = AX^2 + BX
        /// </summary>
        /// <returns>true unless a core formula encountered an error like divide by 0</returns>
        private bool FitQuadraticAx2PlusBx()
        {
            // collect statistics from inputs
            double Sx = 0;
            double Sx2 = 0;
            double Sx3 = 0;
            double Sx4 = 0;
            double Sxt = 0;
            double Sx2t = 0;

            for (int i = 0; i < nPoints; i++)
            {
                double w = weights[i];
                double x = amounts[i];
                double t = responses[i];
                double wx = w * x;
                double wx2 = wx * x;
                double wx3 = wx2 * x;

                Sx  += wx;
                Sx2 += wx2;
                Sx3 += wx3;
                Sx4 += wx3 * x;
                Sxt += wx * t;
                Sx2t+= wx2 * t;
            }

            // special cases dealing with deltaX = 0;  => all the X values were the same
            //      in which case we can't compute a fit
            Sx2t -= blankOffset * Sx2;
            Sxt -= blankOffset * Sx;

            // intermediate terms in solving the matrix
            double denominator = Sx4 * Sx2 - Sx3*Sx3;
            if (0 == denominator)
            {
                return false;
            }

            modelA = (Sx2 * Sx2t - Sx3 * Sxt) / denominator;
            modelB = (Sx4 * Sxt - Sx3 * Sx2t) / denominator;
            modelC = blankOffset;
            varianceA = Sx2 / denominator;
            varianceB = Sx4 / denominator;
            return true;
        }

        /// <summary>
        /// fit a quadratic curve: Y = AX^2 + BX + C
        /// </summary>
        /// <returns>true unless a core formula encountered an error like divide by 0</returns>
        private bool FitQuadraticAx2PlusBxPlusC()
        {
            // collect statistics from inputs
            double S1 = 0;
            double Sx = 0;
            double Sx2 = 0;
            double Sx3 = 0;
            double Sx4 = 0;
            double St = 0;
            double Sxt = 0;
            double Sx2t = 0;

            for (int n = 0; n < nPoints; n++)
            {
                double w = weights[n];
                double x = amounts[n];
                double t = responses[n];

                double wx = w * x;
                double wx2 = wx * x;
                double wx3 = wx2 * x;

                S1 += w;
                Sx += wx;
                Sx2 += wx2;
                Sx3 += wx3;
                Sx4 += wx3 * x;
                St += w * t;
                Sxt += wx * t;
                Sx2t += wx2 * t;
            }

            // intermediate terms in solving the matrix
            double f = S1 * Sx2 - Sx * Sx;
            double g = Sx * Sx2 - S1 * Sx3;
            double h = Sx * Sx3 - Sx2 * Sx2;
            double i = S1 * Sx4 - Sx2 * Sx2;
            double j = Sx2 * Sx3 - Sx * Sx4;
            double k = Sx2 * Sx4 - Sx3 * Sx3;

            // This is the determinant of the 3x3 normal matrix, expanded by cofactors f, g, h. A,
            // B and C follow by Cramer's rule.
            double denominator = f * Sx4 + g * Sx3 + h * Sx2;
            if (0 == denominator)
            {
                return false;
            }

            modelA = (f * Sx2t + g * Sxt + h * St) / denominator;
            modelB = (g*Sx2t + i*Sxt + j*St) / denominator;
            modelC = (h*Sx2t + j*Sxt + k*St)/ denominator;

            // f, i and k are diagonal cofactors of the normal matrix, so each divided by the
            // determinant gives that parameter's variance factor.
            varianceA = f/denominator;
            varianceB = i/denominator;
            varianceC = k/denominator;
            return true;
        }

        private bool IsLinearRegression()
        {
            return CurveFitType.fitLinear == m_fitType || CurveFitType.fitQuadratic == m_fitType;
        }

        private double GetConfidenceIntervalA_SpecialCase(double confidence)
        {
            // The confidence argument is ignored here, and the 95% t-value is always used.
            return TValue95 * StandardError * Math.Sqrt(varianceA);
        }

        private double GetConfidenceIntervalB_SpecialCase(double confidence)
        {
            return TValue95 * StandardError * Math.Sqrt(varianceB);
        }

        private double GetConfidenceIntervalC_SpecialCase(double confidence)
        {
            return TValue95 * StandardError * Math.Sqrt(varianceC);
        }

        private double[] GetResponses_SpecialCase(double[] amountArray)
        {
            double[] computedResponses = new double[amountArray.Length];
            if ((CurveFitType.fitLinear == m_fitType) || (CurveFitType.fitAverageOfResponseFactors == m_fitType))
            {
                for (int i = 0; i < amountArray.Length; i++)
                {
                    computedResponses[i] = GetResponse_Linear(amountArray[i]);
                }
            }
            else
            {
                for (int i = 0; i < amountArray.Length; i++)
                {
                    computedResponses[i] = GetResponse_Quadratic(amountArray[i]);
                }
            }
            return computedResponses;
        }

        /// <summary>
        /// Y = AX + B
        /// </summary>
        private double GetResponse_Linear(double amount)
        {
            return modelA * amount + modelB;
        }

        /// <summary>
        /// Y = AX^2 + BX + C
        /// </summary>
        private double GetResponse_Quadratic(double amount)
        {
            return modelA * amount * amount + modelB * amount + modelC;
        }

        /// <summary>
        /// Y = AX,   A = Avg(Y/X)
        /// </summary>
        private void FitAverageResponseFactor()
        {
            double sumRatio = 0.0;
            double wSumRatio = 0.0;
            try
            {
                int index = 0;
                // The prepended origin point has amount 0 and would divide by zero, so it is
                // skipped.
                if (CurveFitOrigin.originInclude == m_fitOrigin)
                    index = 1;

                for (int i = index; i < nPoints; ++i)
                {
                    // The result is a weighted average of the response/amount ratios. For example,
                    // ratios 10 and 12 with equal weights give A = 11.
                    sumRatio += weights[i] * responses[i] / amounts[i];
                    wSumRatio += weights[i];
                }
                modelA = sumRatio /= wSumRatio;
                modelB = 0.0; 

                overflow = double.IsNaN(modelA);
                // A NaN slope, for example when every weight summed to 0, leaves the fit unsolved
                // and marked as overflow.
                specialCaseSolved = !double.IsNaN(modelA);
            }
            catch (Exception e)
            {
                specialCaseSolved = false;
                Trace.WriteLine("Average-of-Response-Factors fit failed: " + e.Message);
                throw;
            }
        }

        private bool IsFitAverageRF()
        {
            return CurveFitType.fitAverageOfResponseFactors == m_fitType;
        }

        private double[] GetResiduals_SpecialCase()
        {
            double[] residuals = new double[nPoints];
            for (int i = 0; i < nPoints; ++i)
            {
                residuals[i] = responses[i] - Response(amounts[i]);
            }
            return residuals;
        }

        private double GetR2_SpecialCase()
        {
            // A single point is fitted exactly, and the weighted mean formula below would divide
            // zero by zero, so R2 is fixed at 1.
            if (1 == nPoints)
            {
                r2 = 1.0;
            }
            else
            {
                double meanOfResponses = GetWeightedMean(responses, weights);
                double regressionError = 0;
                double totalError = 0;
                double diffOfData;
                double diffOfRegress;
                for (int i = 0; i < nPoints; ++i)
                {
                    diffOfData = responses[i] - meanOfResponses;
                    totalError += weights[i] * diffOfData * diffOfData;

                    diffOfRegress = responses[i] - Response(amounts[i]);
                    regressionError += weights[i] * diffOfRegress * diffOfRegress;
                }
                // When all responses equal their weighted mean, totalError is 0 and the result is
                // NaN or infinite.
                r2 = 1 - (regressionError / totalError);
            }
            return r2; 
        }

        private double GetStandardError_SpecialCase()
        {
            // -1 is the "not yet computed" marker that InitFields sets. Once computed, the value
            // is cached until the next Fit.
            if (-1 == standardError)
            {
                int df = DegreesOfFreedom;
                // With no spare points beyond the model's parameters (for example 2 points on a
                // line with an intercept), the standard error is reported as 0 instead of dividing
                // by zero or a negative number.
                if (0 >= df)
                {
                    standardError = 0;
                }
                else
                {
                    double sumSquaredResiduals = 0.0;
                    double sumWeights = 0.0;
                    double residual;
                    for (int i = 0; i < nPoints; i++)
                    {
                        residual = responses[i] - Response(amounts[i]);
                        sumSquaredResiduals += weights[i] * residual * residual;
                        sumWeights += weights[i];
                    }
                    // The weighted sum of squares is divided by the mean weight times the degrees
                    // of freedom, which keeps the error on the response scale. For example, 5
                    // points with weights summing to 10 and df 3 give a divisor of 2*3 = 6.
                    double tmp = sumSquaredResiduals / (sumWeights/nPoints * df);
                    standardError = Math.Sqrt(tmp);
                }
            }
            return standardError;
        }

        /// <summary>
        /// Each model has enough degrees of freedom to fit that number of points.
        /// Any remaining points give information on how well the curve fits variations
        /// in X and Y values, allowing us to generate confidence intervals for the fit
        /// and the model coefficients.
        /// For example, with a standard 5 point curve and a simple linear model,
        /// 2 points are needed to define the line and the other three points can tell us
        /// how close the points were to the line.  DegreesOfFreedom = 5 - 2 ==> 3
        /// </summary>
        private int DegreesOfFreedom
        {
            get
            {
                int df = nPoints;

                if (CurveFitType.fitLinear == m_fitType)
                {
                    switch (m_fitOrigin) 
                    {
                        case CurveFitOrigin.originForce:
                        // Each fitted parameter uses up one degree of freedom. A fixed intercept,
                        // whether forced to 0 or set to the blank offset, costs nothing.
                        case CurveFitOrigin.originBlankOffset: df--; break;
                        default: df-=2; break;
                    }
                }
                else if (CurveFitType.fitQuadratic == m_fitType)
                {
                    switch (m_fitOrigin) 
                    {
                        case CurveFitOrigin.originForce:
                        case CurveFitOrigin.originBlankOffset: df-=2; break;
                        default: df-=3; break;
                    }
                }
                else if (CurveFitType.fitAverageOfResponseFactors == m_fitType)
                {
                    // The response-factor model fits only A.
                    df--;
                }
                return df;
            }
        }

        private static double GetMean(double[] data)
        {
            int n = data.Length;
            double sum = 0;
            for(int i = 0; i < n; i++)
            {
                sum += data[i];
            }
            return sum / n;
        }

        // compute weightedMean = Sum(w[i]*d[i]) / Sum(w[i])
        private static double GetWeightedMean(double[] data, double[] weights)
        {
            double weightedSum = 0;
            double sumWeights = 0;
            for (int i = 0; i < data.Length; i++)
            {
                weightedSum += weights[i] * data[i];
                sumWeights += weights[i];
            }
            return weightedSum / sumWeights;
        }

        private static double GetVariance(double[] data, double mean)
        {
            int n = data.Length;
            double sum = 0;
            double diff = 0;
            for (int i = 0; i < n; i++)
            {
                diff = data[i] - mean;
                sum += diff * diff;
            }
            return sum / (n - 1);
        }

        private static double GetCovariance(double[] amounts, double[] responses, double meanAmount, double meanResponse)
        {
            int n = amounts.Length;
            double sum = 0;
            for (int i = 0; i < n; i++)
            {
                sum += (amounts[i] - meanAmount) * (responses[i] - meanResponse);
            }
            return sum / (n - 1);
        }

        #endregion Special Case Methods

        /// <summary>
        /// We use two methods for fitting curves--server-side objects from DataFit,
        /// and hard-coded expressions for least-squares  linear fits (like average-of-response-factors).
        /// In the former case, we access the results in the nlr field.
        /// In the latter case, we store them in special fields with "special" in the name.
        /// </summary>
        public CurveFit()
        {
            FIT_COEFF_FORMAT = CurveFitConfig.FitCoeffFormat;
            FIT_COEFF_FORMAT_SMALL = CurveFitConfig.FitCoeffFormatSmall;
        }

        #region Fit methods

        /// <summary>
        /// First form of fit method accepts a XYData object holding the data points.
        /// Typical usage where data points are stored as part of a XYData object.
        /// </summary>
        /// <param name="points">IXYData object holding the points to fit</param>
        /// <param name="ft">Specifies the type of curve to fit this data to</param>
        /// <param name="wt">Specifies the data point weighting type</param>
        /// <param name="or">Specifies whether the curve must go through the origin</param>
        public void Fit(IXYData points, CurveFitType ft, CurveFitWeighting wt, CurveFitOrigin or)
        {
            double[] x = new double[points.Count];
            double[] y = new double[points.Count];

            for (int i = 0; i < points.Count; i++)
            {
                x[i] = points.XYStore.GetX(i);
                y[i] = points.XYStore.GetY(i);
            }

            Fit(x, y, ft, wt, or);
        }

        /// <summary>
        /// Second form of Fit method takes a blank offset.
        /// </summary>
        public void Fit(double[] amounts, double[] responses, 
            double blankOffset, CurveFitType fitType, CurveFitWeighting weighting)
        {
            try
            {
                this.blankOffset = blankOffset;
                Fit(amounts, responses, fitType, weighting, CurveFitOrigin.originBlankOffset);
            }
            finally
            {
                // The finally block restores the fixed intercept even when the fit throws, so the
                // given offset is reported as B (linear) or C (quadratic and power).
                if (CurveFitType.fitLinear == fitType)
                {
                    modelB = blankOffset;
                }
                else if (CurveFitType.fitQuadratic == fitType  || CurveFitType.fitPower == fitType)
                {
                    modelC = blankOffset;
                }
            }
        }

        /// <summary>
        /// Third form of fit method. It accepts arrays for amounts and responses,
        /// and arguments to specify how to fit the curve to those data points.
        /// </summary>
        /// <param name="amounts">Array holding the amounts (x-coord) of the data points to fit</param>
        /// <param name="responses">Array holding the amounts (y-coord) of the data points to fit</param>
        /// <param name="fitType">Specifies the type of curve to fit this data to</param>
        /// <param name="weighting">Specifies the data point weighting type</param>
        /// <param name="origin">Specifies whether the curve must go through the origin</param>
        public void Fit(double[] amounts, double[] responses, CurveFitType fitType,
            CurveFitWeighting weighting, CurveFitOrigin origin)
        {
            if (amounts.Length != responses.Length)
            {
                throw new ArgumentException(Resources.ErrMsg_InputLengthMismatch);
            }

            // This only detects whether a zero amount is present. ValidateFit uses it to reject
            // 1/x, 1/x^2 and log weighting, which would divide by zero or take the log of zero.
            bool concentrationIsZero = false;
            foreach (double amount in amounts)
            {
                if (0 != amount) continue;
                concentrationIsZero = true;
                break;
            }

            string errorMsg = ValidateFit(fitType, weighting, origin, concentrationIsZero);
            if (errorMsg != null)
            {
                throw new ArgumentException(errorMsg);
            }

            InitFields(amounts, responses, fitType, weighting, origin);

            // Linear, quadratic and average response factor are solved in closed form here.
            // DataFit is built and called only for power and log models.
            if (FitSpecialCase())
            {
                return;
            }

            DataCollection dataCollection = DefineDataSeriesForNLR();
            nlr = new NonlinearRegression();

            DefineCurveFitModelForNLR();

            // call DataFit COM object to perform least squares fit using the
            // optimum linearization technique based on the defined XY points,
            // SD points and model and returns the ObjError and ObjEqn values.
            try
            {
                nlr.FitCollection(dataCollection);
            }
            catch
            {
                Trace.WriteLine("DataFit control threw an exception");
                throw;
            }

            // When DataFit does not solve, the coefficients stay at 0 and IsSolved stays false, so
            // the accessors throw.
            if (nlr.IsSolved)
            {
                GetRegressionParametersFromNLR();
            }
            else
            {
                Trace.WriteLine("DataFit model not solved: last solve error: " + nlr.LastSolveError);
            }
        }

        #endregion Fit methods

        /// <summary>
        /// Called after fit method has received the parameters passed in its arguments,
        /// this method validates them and sets them as private class fields.
        /// It assumes the fit method has already validated the input.
        /// </summary>
        private void InitFields(double[] amounts, double[] responses, CurveFitType fitType,
            CurveFitWeighting weighting, CurveFitOrigin origin)
        {
            // prepend an origin point if needed
            int leadingZeroPoint = (CurveFitOrigin.originInclude == origin) ? 1 : 0;
            // With originInclude, a (0,0) point is stored at index 0 and the caller's data shift
            // up by one. Every loop that skips the origin starts at index 1 for this reason.
            nPoints = amounts.Length + leadingZeroPoint;
            this.amounts = new double[nPoints];
            this.responses = new double[nPoints];
            weights = new double[nPoints];
            Array.Copy(amounts, 0, this.amounts, leadingZeroPoint, amounts.Length);
            Array.Copy(responses, 0, this.responses, leadingZeroPoint, responses.Length);

            // init private class members
            m_fitType = fitType;
            m_fitWeighting = weighting;
            m_fitOrigin = origin;

            modelA = 0.0;
            modelB = 0.0;
            modelC = 0.0;
            varianceA = 0;
            varianceB = 0;
            varianceC = 0;
            r = -1;
            r2 = -1;
            standardError = -1;
            outlierIndex = -1;
            maxPercentResidual = 0;

            specialCase = false;
            specialCaseSolved = false;
            overflow = false;

            // blankOffset is kept only when this Fit call came through the blank-offset overload,
            // which sets it first. Otherwise a leftover value would shift the new fit.
            if (CurveFitOrigin.originBlankOffset != origin)
            {
                blankOffset = 0.0;
            }

            // This must run after the amounts array is filled. It covers any prepended origin, so
            // minAmount can then be 0.
            InitMinMaxAmount();

            // Weights depend on the amounts, responses and origin option set above, so they must
            // be computed last.
            ComputeWeights();
        }

        /// <summary>
        /// Initialize member variables the minAmount and maxAmount,
        /// which will be used later to compute best solution for
        /// inverse quadratic fits, only.
        /// </summary>
        private void InitMinMaxAmount()
        {
            maxAmount = double.MinValue;
            minAmount = double.MaxValue;
            foreach (double amount in amounts)
            {
                if (amount > maxAmount) maxAmount = amount;
                if (amount < minAmount) minAmount = amount; 
            }
        }

        /// <summary>
        /// Caller asked us to fit the parameters that don't involve DataFit.
        /// </summary>
        /// <returns>true if the fit was handled here, false otherwise</returns>
        private bool FitSpecialCase()
        {
            bool averageOfResponseFactors = IsFitAverageRF();
            bool linearLeastSquares = IsLinearRegression();
            specialCase = (averageOfResponseFactors || linearLeastSquares);

            if (specialCase)
            {
                if (averageOfResponseFactors)
                {
                    FitAverageResponseFactor();
                }
                else
                {
                    FitLinearLeastSquares();
                }
            }

            return specialCase;
        }

        /// <summary>
        /// defines the data series and do work related to setting X, Y, and SD values
        /// SD is the standard deviations (replicates) weighting factors.
        /// </summary>
        private DataCollection DefineDataSeriesForNLR()
        {
            DataCollection dataCollection = new DataCollection();

            DataSeries seriesL_XY;      // raw data set
            DataSeries seriesL_YY;
            DataSeries seriesL_SD = null;
            
            if (CurveFitOrigin.originInclude == m_fitOrigin)
            {
                // nPoints already counts the prepended origin, so this size matches the
                // number of observations added.
                seriesL_XY = dataCollection.AddSeries("Amount", nPoints);
                seriesL_YY = dataCollection.AddSeries("Response", nPoints);
            }
            else
            {
                seriesL_XY = dataCollection.AddSeries("Amount", nPoints);
                seriesL_YY = dataCollection.AddSeries("Response", nPoints);
            }

            if (CurveFitWeighting.weightEqual!= m_fitWeighting)
            {
                // Sized to match the amount series so every X has an SD entry.
                seriesL_SD = dataCollection.AddSeries("Standard Deviation", seriesL_XY.NumObservations);
                seriesL_SD.RegressionKey = "SD";
            }

            // Define the NonlinearRegression control keys
            seriesL_XY.RegressionKey = "X";
            seriesL_YY.RegressionKey = "Y";

            // prepend a zero X and Y point when checked for origin
            if (CurveFitOrigin.originInclude == m_fitOrigin)
            {
                seriesL_XY.AddObservation(0);
                seriesL_YY.AddObservation(0);
                if (CurveFitWeighting.weightEqual != m_fitWeighting)
                {
                    // An SD of 0 on the origin point is the way the origin is passed to DataFit.
                    seriesL_SD.AddObservation(0);
                }
            }

            // now populate the X/Y with our data amounts/responses
            for (int i = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0; i < responses.Length; i++)
            {
                // XY data points
                seriesL_YY.AddObservation(responses[i]);
                seriesL_XY.AddObservation(amounts[i]);

                // Add SD series (if CurveFitWeighting requires it)
                // sd = sqrt(1/w)
                if (CurveFitWeighting.weightEqual != m_fitWeighting)
                {
                    // DataFit takes standard deviations, not weights. With w = 1/sd^2, sd =
                    // sqrt(1/w), so a weight of 4 becomes an SD of 0.5.
                    seriesL_SD.AddObservation(Math.Sqrt(1.0 / weights[i]));
                }
            }

            return dataCollection;
        }

        /// <summary>
        /// This method generates the array of CurveFit weighting factors.
        /// Weights[] is built from the values in the DataCollection series.
        /// </summary>
        /// <returns>an array of parallel weights</returns>
        private double[] ComputeWeights()
        {
            // if need to compute log weighting, find the point with the smallest (non-zero) amount
            double minAmt= double.MaxValue / 2;  // important not to use .Epsilon here
            if (CurveFitWeighting.weightLog == m_fitWeighting)
            {    
                minAmt = GetMinimumAmountForLogWeighting(amounts);
            }

            // Do not apply weight to origin
            int index = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0;
            
            try
            {
                switch (m_fitWeighting)  
                {
                    case CurveFitWeighting.weightEqual:
                        for (int i = 0; i < nPoints; i++)
                        {
                            weights[i] = 1.0;
                        }
                        break;

                    case CurveFitWeighting.weightOneOverXSquared:
                        for (int i = index; i < nPoints; i++)
                        {
                            weights[i] = 1.0 / (amounts[i] * amounts[i]);
                        }
                        break;

                    case CurveFitWeighting.weightOneOverX:
                        for (int i = index; i < nPoints; i++)
                        {
                            weights[i] = 1.0 / amounts[i];
                        }
                        break;

                    case CurveFitWeighting.weightOneOverYSquared:
                        for (int i = index; i < nPoints; i++)
                        {
                            weights[i] = 1.0 / (responses[i] * responses[i]);
                        }
                        break;

                    case CurveFitWeighting.weightOneOverY:
                        for (int i = index; i < nPoints; i++)
                        {
                            weights[i] = 1.0 / responses[i];
                        }
                        break;

                    case CurveFitWeighting.weightLog:
                        for (int i = index; i < nPoints; i++)
                        {
                            // The log weight is the log of each amount over half the smallest
                            // amount, so the smallest standard gets ln 2 and larger amounts get
                            // more.
                            weights[i] = Math.Log(amounts[i]/minAmt);
                        }
                        break;

                    case CurveFitWeighting.weightOneOverSDSquared:
                        // This replaces the array reference. GetSD2Weights fills and returns the
                        // same array.
                        weights = GetSD2Weights();
                        break;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Error defining CurveFit weights: " + e.Message);
                throw;
            }
            return weights;
        }

        /// <summary>
        /// This method generates the specific array of CurveFit weights
        /// for a StandardDeviation weighting.
        /// </summary>
        /// <returns>an array of doubles containing the weights.</returns>
        private double[] GetSD2Weights()
        {
            int maxStandardsPerLevel = 3;   // typically 3 std at each level, not 5
            Dictionary<double, List<int>> standardsByLevel = new Dictionary<double, List<int>>();

            // Do not apply weight to origin
            int index = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0;

            // break the points into union sets of identical x values
            for (int i = index; i < nPoints; i++)
            {
                double amount = amounts[i];
                if (standardsByLevel.ContainsKey(amount))
                {
                    standardsByLevel[amount].Add(i);
                    // maxStandardsPerLevel only sets a capacity hint here. It is reset to each
                    // group's real count below.
                    maxStandardsPerLevel++;
                }
                else
                {
                    List<int> indices = new List<int>(maxStandardsPerLevel);
                    indices.Add(i);
                    standardsByLevel.Add(amount, indices);
                    maxStandardsPerLevel = 1;
                }
            }

            Dictionary<double, double> weightsByLevel = new Dictionary<double, double>();
            foreach (double level in standardsByLevel.Keys)
            {
                List<int> indices = standardsByLevel[level];
                maxStandardsPerLevel = indices.Count;
                // A sample variance needs at least two replicates at a level, so a single standard
                // there makes SD^2 weighting fail.
                if (maxStandardsPerLevel < 2)
                {
                    throw new ApplicationException(Resources.Msg_NeedReplicatesForSD2Weighting);
                }

                // populate local array of responses for this SD set
                double[] xData = new double[maxStandardsPerLevel];
                for (int i = 0; i < maxStandardsPerLevel; ++i)
                {
                    xData[i] = responses[indices[i]];
                }

                // 1/sigma(squared) = 1/var(x)
                // http://en.wikipedia.org/wiki/Mean
                double mean = GetMean(xData);
                // http://en.wikipedia.org/wiki/Variance
                // http://en.wikipedia.org/wiki/Sample_variance
                double variance = GetVariance(xData, mean);

                // statistical reasoning discussed in J. N. Miller & J.C. Miller, p. 125
                weightsByLevel.Add(level, 1/variance);
            }

            // transfer SD weights back to weight[] parallel array
            for (int i = index; i < nPoints; i++)
            {
                weights[i] = weightsByLevel[amounts[i]];
            }
            return weights;
        }

        // With CurveFitOrigin.originInclude option, the model equations are fit to the points loaded
        // plus an origin point which is prepended to the array before fitting.
        // Note the origin option applies to form B=0, is ignored by form A (which force origin) 
        // and form C (which pretends to fit through B=constant).
        private void DefineCurveFitModelForNLR()
        {
            switch(m_fitType)
            {
                case CurveFitType.fitLinear:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x", InputLocaleEnum.inlocEnglish, "Linear, force through origin");
                    }
                    else if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x+" + blankOffset.ToString(CultureInfo.InvariantCulture), InputLocaleEnum.inlocEnglish,
                                            "Linear, force through a given y-intercept");
                    }
                    else
                    {
                        nlr.DefineInternalModel(1);
                    }
                    break;

                case CurveFitType.fitQuadratic:
                    if (CurveFitOrigin.originForce == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x^2+b*x", InputLocaleEnum.inlocEnglish, "Quadratic, force through origin");
                    }
                    else if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x^2+b*x+" + blankOffset.ToString(CultureInfo.InvariantCulture), InputLocaleEnum.inlocEnglish,
                                            "Quadratic, force through a given y-intercept");
                    }
                    else
                    {
                        nlr.DefineInternalModel(2);
                    }
                    break;

                case CurveFitType.fitPower:
                    if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                    {
                        nlr.DefineUserModel("a*x^b+" + blankOffset.ToString(CultureInfo.InvariantCulture), InputLocaleEnum.inlocEnglish,
                                            "Power law, force through a given y-intercept");
                    }
                    else
                    {
                        nlr.DefineInternalModel(34);
                    }
                    break;
                case CurveFitType.fitFirstOrderLog:
                    nlr.DefineInternalModel(11);
                    break;
                case CurveFitType.fitSecondOrderLog:
                    // In log form, ln y = a + b*ln x + c*(ln x)^2, which matches
                    // EvaluateFitFunction and the Equation text.
                    nlr.DefineUserModel("exp(a)*x^(b + c*log(x))", InputLocaleEnum.inlocEnglish, "Second-order log");
                    break;
                default:    // unrecognized fit type --- should never occur
                    break;
            }
        }

        private void GetRegressionParametersFromNLR()
        {
            foreach(RegressionParameter rp in nlr.RegressionParameters)
            {
                // DataFit reports parameters by lowercase name, and each one is mapped to the A, B
                // or C field.
                if (@"a" == rp.Name) modelA = rp.Value;
                else if (@"b" == rp.Name) modelB = rp.Value;
                else if (@"c" == rp.Name) modelC = rp.Value;
                else Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Unknown model variable {0}, value = {1}",
                                                    rp.Name, rp.Value.ToString(CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// Return the A parameter from the curve fit equation.
        /// Meaning depends on fit type.  For instance, in a linear fit, Y = A*X (+B),
        /// so this is the slope of the line.
        /// </summary>
        /// <returns>A</returns>
        public double A
        {
            get
            {
                if (!IsSolved)
                {
                    throw new ArgumentException(string.Format(CultureInfo.CurrentUICulture,
                                                              Resources.ErrMsg_ParamNotDefined, "A"));
                }
                return modelA;
            }
        }

        /// <summary>
        /// Return the B parameter from the curve fit equation.
        /// Meaning depends on fit type.  For instance, in a linear fit, Y = A*X+B,
        /// so this is the y-intercept of the line.
        /// </summary>
        /// <returns>B</returns>
        public double B
        {
            get
            {
                if (IsSolved && IsDefinedB())
                { 
                    return modelB;
                }
                throw new ArgumentException(IsSolved
                                                ? string.Format(CultureInfo.CurrentUICulture,
                                                                Resources.ErrMsg_ParamNotDefinedForFit, "B",
                                                                m_fitType.ToString(), m_fitOrigin.ToString())
                                                : string.Format(CultureInfo.CurrentUICulture,
                                                                Resources.ErrMsg_ParamNotDefined, "B"));
            }
        }


        /// <summary>
        /// Return the C parameter from the curve fit equation.
        /// Meaning depends on fit type.  For instance, in a quadratic fit, Y = A*X^2+B*X+C,
        /// </summary>
        /// <returns>C</returns>
        public double C
        {
            get
            {
                if (IsSolved && IsDefinedC())
                {
                    return modelC;
                }
                throw new ArgumentException(IsSolved
                                                ? string.Format(CultureInfo.CurrentUICulture,
                                                                Resources.ErrMsg_ParamNotDefinedForFit, "C",
                                                                m_fitType.ToString(), m_fitOrigin.ToString())
                                                : string.Format(CultureInfo.CurrentUICulture,
                                                                Resources.ErrMsg_ParamNotDefined, "C"));
            }
        }

        /// <summary>
        /// Get the width of +/- confidence interval on estimates of A
        /// </summary>
        /// <param name="confidence">confidence interval, e.g. 95.0 for 95% confidence</param>
        public double GetConfidenceIntervalA(double confidence)
        {
            if (!IsSolved)
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentUICulture, Resources.ErrMsg_CantComputeConfidenceInterval, "A"));
            }

            if (specialCase) return GetConfidenceIntervalA_SpecialCase(confidence);

            // DataFit is looked up by the uppercase key "A" here, while the fit results were read
            // by lowercase name.
            return nlr.RegressionParameters["A"].CalculateCIDelta(confidence);
        }

        /// <summary>
        /// Get the width of +/- confidence interval on estimates of B
        /// </summary>
        /// <param name="confidence">confidence interval, e.g. 95.0 for 95% confidence</param>
        public double GetConfidenceIntervalB(double confidence)
        {
            if (!IsSolved)
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentUICulture, Resources.ErrMsg_CantComputeConfidenceInterval, "B"));
            }

            if (specialCase) return GetConfidenceIntervalB_SpecialCase(confidence);

            try
            {
                // B and C are optional, so when the model does not have them, or the lookup fails,
                // the interval width is reported as 0 and no exception is thrown.
                return IsDefinedB() ? nlr.RegressionParameters["B"].CalculateCIDelta(confidence) : 0.0;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Get the width of +/- confidence interval on estimates of C
        /// </summary>
        /// <param name="confidence">confidence interval, e.g. 95.0 for 95% confidence</param>
        public double GetConfidenceIntervalC(double confidence)
        {
            if (!IsSolved)
            {
                throw new ArgumentException(
                    String.Format(CultureInfo.CurrentUICulture, Resources.ErrMsg_CantComputeConfidenceInterval, "C"));
            }

            if (specialCase) return GetConfidenceIntervalC_SpecialCase(confidence);

            try
            {
                return IsDefinedC() ? nlr.RegressionParameters["C"].CalculateCIDelta(confidence) : 0.0;
            }
            catch (Exception)
            {
                return 0.0;
            }
        }

        /// <summary>
        /// Gets the R value of the curve fit.  Linear regression statistic.
        /// </summary>
        /// <value>R</value>
        public double R
        {
            get
            {
                // This the traditional pearson product moment corr coeff; not DataFit.R
                // Another formula: http://www.miniphysics.com/r-in-linear-regression.html
                if (-1.0 != r) return r;    // cached value if known

                // computed without weights
                double xMean = GetMean(amounts);
                double yMean = GetMean(responses);
                double varX = GetVariance(amounts, xMean);
                double varY = GetVariance(responses, yMean);
                double covariance = GetCovariance(amounts, responses, xMean, yMean);
                r = covariance / Math.Sqrt(varX * varY);
                return r;
            }
        }

        /// <summary>
        /// Returns the r2 (r-squared) value (Coefficient of Determination) which
        /// indicates the percentage of the variation in Y which can
        /// be attributed to variation in X.
        /// </summary>
        /// <value>r2</value>
        public double R2
        {
            get
            {
                if (!IsSolved)
                {
                    throw new ArgumentException(Resources.ErrMsg_R2NotDefined);
                }

                return GetR2();
            }
        }

        private double GetR2()
        {
            // -1 marks R2 as not yet computed. Only the closed-form path stores a value into the
            // cache.
            if (-1 != r2) return r2;    // cached value

            // fit computed via DataFit, use DataFit returned value
            if (!specialCase) return nlr.R2;

            // fit computed via hard-coded least squares, we must also compute R2 here
            return GetR2_SpecialCase();
        }

        /// <summary>
        /// Returns the standard error value for the curve fit
        /// </summary>
        /// <value>std error as double</value>
        public double StandardError
        {
            get
            {
                if (!IsSolved)
                {
                    throw new ArgumentException(Resources.ErrMsg_StdErrNotDefined);
                }

                return GetStandardError();
            }
        }

        private double GetStandardError()
        {
            if (-1 != standardError) return standardError;    // cached value

            // fit computed via DataFit, use DataFit returned value
            if (!specialCase) return nlr.StandardError;

            // fit computed via hard-coded least squares, we must also compute the standard error here
            return GetStandardError_SpecialCase();
        }

        /// <summary>
        /// Read-only property.  Get T value from look up table
        /// for a confidence of 95% on the given number of DegreesOfFreedom.
        /// </summary>
        /// <value>T value</value>
        public double TValue95
        {
            get { return Statistics.GetTValue(PERCENT_CONFIDENCE_95, DegreesOfFreedom); }
        }

        /// <summary>
        /// Get the long names for fit types of interest used in UI.
        /// </summary>
        public string GetFitName(CurveFitType ft, bool localized)
        {
            if (localized)
            {
                return s_resourceManager.GetString(CurveFitEnums.GetCurveFitTypeString(ft),
                                                   Thread.CurrentThread.CurrentUICulture);
            }
            return s_resourceManager.GetString(CurveFitEnums.GetCurveFitTypeString(ft));
        }

        /// <summary>
        /// Get the localized long name for the given fit type.
        /// </summary>
        public string GetFitName(CurveFitType ft)
        {
            return GetFitName(ft, true);
        }

        /// <summary>
        /// Returns the mathematical equation for this curve fit.
        /// </summary>
        public string Equation
        {
            get
            {
                if (!IsSolved)
                {
                    throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
                }
                // Coefficients with magnitude at or below 0.001 use the small-number format so
                // they are not shown as 0.
                string strA = (Math.Abs(modelA) > 0.001) ? FIT_COEFF_FORMAT : FIT_COEFF_FORMAT_SMALL;
                string strB = (Math.Abs(modelB) > 0.001) ? FIT_COEFF_FORMAT : FIT_COEFF_FORMAT_SMALL;
                string strC = (Math.Abs(modelC) > 0.001) ? FIT_COEFF_FORMAT : FIT_COEFF_FORMAT_SMALL;

                switch (m_fitType)
                {
                    case CurveFitType.fitLinear:
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                        {
                            return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x", 
                                    modelA.ToString(strA, CultureInfo.CurrentUICulture));
                        }

                        return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x {1}", 
                                modelA.ToString(strA, CultureInfo.CurrentUICulture), 
                                FormatParam(modelB, strB));
 
                    case CurveFitType.fitQuadratic:
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                        {
                            return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x ^ 2 {1} * x", 
                                modelA.ToString(strA, CultureInfo.CurrentUICulture),
                                FormatParam(modelB, strB));
                        }

                        return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x ^ 2 {1} * x {2}", 
                            modelA.ToString(strA, CultureInfo.CurrentUICulture), 
                            FormatParam(modelB, strB),
                            FormatParam(modelC, strC));
 
                    case CurveFitType.fitPower:
                        if (CurveFitOrigin.originBlankOffset == m_fitOrigin)
                        {
                            return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x ^ {1} {2}",
                                    modelA.ToString(strA, CultureInfo.CurrentUICulture), 
                                    modelB.ToString(strB, CultureInfo.CurrentUICulture),
                                    FormatParam(modelC, strC));
                        }

                        return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x ^ {1}", 
                            modelA.ToString(strA, CultureInfo.CurrentUICulture), 
                            modelB.ToString(strB, CultureInfo.CurrentUICulture));

                    case CurveFitType.fitFirstOrderLog:
                        return String.Format(CultureInfo.CurrentUICulture, "y = {0} {1} * ln (x)",
                            modelA.ToString(strA, CultureInfo.CurrentUICulture), 
                            FormatParam(modelB, strB));

                    case CurveFitType.fitSecondOrderLog:
                        return String.Format(CultureInfo.CurrentUICulture, "ln (y) = {0} {1} * ln (x) {2} * ln (x) ^2",
                            modelA.ToString(strA, CultureInfo.CurrentUICulture),
                            FormatParam(modelB, strB),
                            FormatParam(modelC, strC));

                    case CurveFitType.fitAverageOfResponseFactors:
                        return String.Format(CultureInfo.CurrentUICulture, "y = {0} * x", 
                            modelA.ToString(strA, CultureInfo.CurrentUICulture));

                    default:
                        return String.Empty;
                }
            }
        }

        /// <summary>
        /// Returns the inverse of the linear curve fit equation.
        /// </summary>
        public string InverseLinearEquation
        {
            get
            {
                if (!IsSolved)
                {
                    throw new ArgumentException(Resources.ErrMsg_EqnNotDefined);
                }

                // A zero slope gives infinite coefficients in the text.
                double a = 1 / modelA;
                double b = -(modelB / modelA);
                string aStr = (Math.Abs(a) > 0.001) ? FIT_COEFF_FORMAT : FIT_COEFF_FORMAT_SMALL;
                string bStr = (Math.Abs(b) > 0.001) ? FIT_COEFF_FORMAT : FIT_COEFF_FORMAT_SMALL;

                switch (m_fitType)
                {
                    case CurveFitType.fitLinear:
                    case CurveFitType.fitAverageOfResponseFactors:
                        // Average response factor has B = 0, so with any origin other than force
                        // the text shows " + 0".
                        if (CurveFitOrigin.originForce == m_fitOrigin)
                        {
                            return String.Format(CultureInfo.CurrentUICulture, "x = {0} * y",
                                a.ToString(aStr, CultureInfo.CurrentUICulture));
                        }

                        return String.Format(CultureInfo.CurrentUICulture, "x = {0} * y {1}",
                            a.ToString(aStr, CultureInfo.CurrentUICulture), FormatParam(b, bStr));

                    default:
                        throw new ApplicationException(Resources.Msg_NoInverseEquation);
                }
            }
        }

        /// <summary>
        /// Returns the response value for the given amount
        /// </summary>
        /// <param name="amount">amount (x) to find response for</param>
        /// <returns>response</returns>
        public double Response(double amount)
        {
            if (!IsSolved)
            {
                throw new ArgumentException(Resources.ErrMsg_ResponseNotDefined);
            }  

            if (specialCase)
            {
                return ((CurveFitType.fitLinear == m_fitType) || (CurveFitType.fitAverageOfResponseFactors == m_fitType))
                           ? GetResponse_Linear(amount)
                           : GetResponse_Quadratic(amount);
            }
            return nlr.PredictValue(amount);
        }

        /// <summary>
        /// Returns the response values for the given amount
        /// </summary>
        /// <param name="amountArray">set of amounts(x) to find responses for</param>
        /// <returns>array of responses</returns>
        public double[] Response(double[] amountArray)
        {
            if (!IsSolved)
            {
                throw new ArgumentException(Resources.ErrMsg_ResponseNotDefined);
            }  

            // this is somewhat faster that repeatedly calling single point interface
            double[] curvePoints;
            if (specialCase)
            {
                curvePoints = GetResponses_SpecialCase(amountArray);
            }
            else
            {
                curvePoints = new double[amountArray.Length];
                for (int i = 0; i < amountArray.GetLength(0); i++)
                {
                    curvePoints[i] = nlr.PredictValue(amountArray[i]);
                }
            }

            return curvePoints;
        }

        /// <summary>
        /// Static helper function to do math to given set of amounts and coefficients
        /// </summary>
        /// <param name="amounts">an array of amounts (x-coordinates) to do the math on</param>
        /// <param name="curveFitType">fit name method to use</param>
        /// <param name="originType">good for fitting through a given y-intercept</param>
        /// <param name="a">coefficient</param>
        /// <param name="b">coefficient</param>
        /// <param name="c">coefficient</param>
        /// <returns>an array of doubles</returns>
        public static double[] EvaluateFitFunction(double[] amounts, CurveFitType curveFitType, 
            CurveFitOrigin originType, double a, double b, double c)
        {
            double[] responses = new double[amounts.Length];
            for (int i = 0; i < amounts.Length; i++)
            {
                responses[i] = EvaluateFitFunction(amounts[i], curveFitType, originType, a, b, c);
            }
            return responses;
        }

        public static double EvaluateFitFunction(double amount, CurveFitType curveFitType, 
            CurveFitOrigin originType, double a, double b, double c)
        {
            double response = 0.0;
            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    response = CurveFitOrigin.originForce == originType ? a * amount : a * amount + b;
                    break;

                case CurveFitType.fitQuadratic:
                    // This is Horner form of a*x^2 + b*x (+ c).
                    response = CurveFitOrigin.originForce == originType ? (a * amount + b) * amount : (a * amount + b) * amount + c;
                    break;

                case CurveFitType.fitPower:
                    response = (CurveFitOrigin.originBlankOffset == originType) ? a * Math.Pow(amount, b) + c
                            : a * Math.Pow(amount, b);
                    break;

                case CurveFitType.fitFirstOrderLog:
                    response = a + b * Math.Log(amount);
                    break;

                case CurveFitType.fitSecondOrderLog:
                    double tmp = Math.Log(amount);
                    response = a + tmp * (b + c * tmp);
                    response = Math.Exp(response);
                    break;

                case CurveFitType.fitAverageOfResponseFactors:
                    response = a*amount;
                    break;
            }
            return response;
        }

        /// <summary>
        /// Calculates the grabs the available (inverse) curve fits and 
        /// uses them to calculate the amount (x) of a given response.
        /// </summary>
        public double EvaluateInverseFitFunction(double response, CurveFitType curveFitType, CurveFitOrigin originType, double a, 
            double b, double c)
        {
            // default amount is out of range, so caller can easily reject it.
            double amount = -1.0; // value returned when we can't find the answer
            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    amount = CurveFitOrigin.originForce == originType ? response/a : (response - b)/a;
                    break;

                case CurveFitType.fitQuadratic:
                    amount = CurveFitOrigin.originForce == originType ? FindBestQuadraticRoot(a, b, 0, response) : 
                                                                        FindBestQuadraticRoot(a, b, c, response);
                    break;

                case CurveFitType.fitPower:
                    // A non-positive (response - c)/a has no real power-law inverse and is
                    // reported as amount 0.
                    amount = (response - c)/a > 0 ? Math.Pow((response - c)/a, (1.0/b)) : 0.0;
                    break;

                case CurveFitType.fitFirstOrderLog:
                    amount = Math.Exp((response - a)/b);
                    break;

                case CurveFitType.fitSecondOrderLog:
                    double logOfResponse = Math.Log(response);
                    double savedMaxAmount = maxAmount;
                    double savedMinAmount = minAmount;
                    // FindBestQuadraticRoot bounds its roots by the maxAmount and minAmount
                    // fields, so they are moved into log space for this call and restored right
                    // after. An exception between these lines would leave them holding logs.
                    maxAmount = Math.Log(maxAmount);
                    minAmount = Math.Log(minAmount);
                    // Passing (c, b, a) reverses the coefficient order because in log space ln(y)
                    // = a + b*ln(x) + c*ln(x)^2, so c is the squared term and a is the constant
                    // the response is subtracted from.
                    amount = FindBestQuadraticRoot(c, b, a, logOfResponse);
                    maxAmount = savedMaxAmount;
                    minAmount = savedMinAmount;
                    // MinValue and MaxValue are the no-real-root sentinels from
                    // FindBestQuadraticRoot, and they are returned as they are, not exponentiated.
                    if (amount != double.MaxValue && amount != double.MinValue) {
                        amount = Math.Exp(amount);
                    }
                    break;

                case CurveFitType.fitAverageOfResponseFactors:
                    amount = response/a;
                    break;

                default:
                    break;
            }
            return amount;
        }

        /// <summary>
        /// Static method to get the lower bound of a curve fit, assuming a and b don't cross zero.
        /// </summary>
        public static double GetFitFunctionRangeBottom(CurveFitType curveFitType, CurveFitOrigin originType,
                                                       double quantRangeLow, double a, double b, double c)
        {
            double root = 0.0;
            switch (curveFitType)
            {
                case CurveFitType.fitLinear:
                    // smaller root of ax+b = 0 ... iff -b/a < 0 
                    root = -b/(a);
                    break;

                case CurveFitType.fitQuadratic:
                    // smaller root of ax2+bx+c = 0;
                    double det = Math.Sqrt((b*b) - 4*a*c);
                    // The root is capped at 0, so this bottom is never positive.
                    if (a > 0) root = Math.Min((0), (-b + det)/(2*a));
                    else root = Math.Min((0), (-b - det)/(2*a));
                    break;

                case CurveFitType.fitFirstOrderLog:
                    // correct if slope (b) of y=ax^b is positive & a is not 0
                    if (a > 0)
                    {
                        root = Math.Exp(-(a)/(b));
                    }
                    else root = quantRangeLow;
                    break;

                case CurveFitType.fitSecondOrderLog:
                    // correct if coefficient2 (b) of log(y)=a+blog(x)+c(logx)^2 is positive (or 0)
                    double exponent = (b) / (2 * c);
                    if (exponent > 0) root = Math.Exp(-(exponent));
                    else root = quantRangeLow;
                    break;

                default:
                    break;
            }

            return root;
        }

        /// <summary>
        /// Used to return the residuals of the raw data relative to the computed curve.
        /// </summary>
        public double[] GetResiduals()
        {
            if (!IsSolved)
            {
                throw new ArgumentException(Resources.ErrMsg_ResidualsNotDefined);
            }

            // DataFit's residual table is returned as exported, while the closed-form path gives
            // one residual per stored point, origin included.
            return specialCase ? GetResiduals_SpecialCase() : nlr.ResultTables["Residuals"].ExportToArray();
        }

        /// <summary>
        /// Specifies the type of this curve fit
        /// </summary>
        /// <remarks>Linear, Quadratic, Power, etc.</remarks>
        public CurveFitType CurveFitType
        {
            get { return m_fitType; }
        }

        /// <summary>
        /// Origin type for this curve fit
        /// </summary>
        /// <remarks>Constrained to pass through origin or not</remarks>
        public CurveFitOrigin CurveFitOrigin
        {
            get { return m_fitOrigin; }
        }

        /// <summary>
        /// The weighting factor applied to the samples of the curve fit
        /// </summary>
        public CurveFitWeighting CurveFitWeighting
        {
            get { return m_fitWeighting; }
        }

        /// <summary>
        /// This property provides the maximum residual (magitude) relative to its corresponding
        /// response (y-coord) value.  This is useful for detecting significantly outlying points.
        /// For example, assume a calibration data set:
        ///
        ///  Amt(ug)    Rsp1   Rsp2
        ///  1          10     10
        ///  5          50     50
        ///  10         100    2000
        ///  50         500    500
        ///  100        1000   1000
        ///
        /// Now suppose you fit curves through this data.  You might end up with a curve like
        ///
        ///  Y = 2.1 * X + 1.3
        ///
        /// This pass through points 10 and 100 (on the nose) and will miss the others somewhat.
        /// For 1 ug, the residual is yIntercept(1.3) - measured(10) = -8.7
        /// For 5 ug, the residual is 11.8 - 50 = -38.2.
        /// But for outlier 2000 at 10 ug, the residual = 1950.5.  So this property will report
        /// the maximum percent residual as the one for 10 ug:  MaxResidual = 1950.5 / 2000 == 97%
        /// </summary>
        /// <returns>the maximum residual as a percentage of its measured response</returns>
        public double MaxPercentResidual
        {
            get
            {
                // 0 doubles as "not computed", so a fit with no residual is searched again on
                // every read.
                if (0.0 == maxPercentResidual)
                {
                    FindOutlier();
                }
                return maxPercentResidual;
            }
        }

        /// <summary>
        /// This property identifies the outlier that the MaxPercentResidual refers to.
        /// </summary>
        public short OutlierIndex
        {
            get
            {
                if (-1 == outlierIndex)
                {
                    FindOutlier();
                }
                return outlierIndex;
            }
        }

        /// <summary>
        /// Whether or not this curve fit has been fit yet.  No other properties can be accessed
        /// until this returns true.
        /// </summary>
        /// <returns>true if curve fit exists </returns>
        public bool IsSolved
        {
            get
            {
                // Closed-form fits never create nlr, so their state comes only from
                // specialCaseSolved.
                if (specialCase) return specialCaseSolved;
                
                if (nlr == null) return false;

                return (nlr.IsSolved);
            }
        }

        /// <summary>
        /// Solution status, e.g. "not enough points".
        /// </summary>
        public CurveFitStatus CurveFitStatus
        {
            get
            {
                CurveFitStatus status = CurveFitStatus.Success;
                if (!IsSolved)
                {
                    if (specialCase)
                    {
                        // do what NLR would do if it failed, e.g. to control plot pane behavior.
                        status = (overflow) ? CurveFitStatus.Overflow : CurveFitStatus.NotEnoughDataPoints;
                    }
                    else
                    {
                        // this is a crude screen scrape of the solver's error text.
                        string err = nlr.LastSolveError;
                        // The status is read from DataFit's error text, so it depends on that
                        // wording.
                        if (err.Contains("enough data points"))
                        {
                            status = CurveFitStatus.NotEnoughDataPoints;
                        }
                        else if (err.Contains("poor"))
                        {
                            status = CurveFitStatus.NotConverged;
                        }
                        else
                        {
                            status = CurveFitStatus.UnknownError;
                        }
                    }
                }
                return status;
            }
        }

        /// <summary>
        /// True iff this fit type has parameter B.  There is no B if fit is forced
        /// to origin and the curve is not quadratic or power.
        /// </summary>
        public bool IsDefinedB()
        {
            // B exists everywhere except forced-origin linear and average response factor. For
            // power and the log fits, B is the exponent or the log term, not an intercept.
            return ((CurveFitOrigin.originForce != m_fitOrigin || CurveFitType.fitLinear != m_fitType)
                && (CurveFitType.fitAverageOfResponseFactors != m_fitType));
        }

        /// <summary>
        /// True iff this fit type has parameter C.
        /// </summary>
        public bool IsDefinedC()
        {
            // C is a fitted or fixed constant only for quadratic or second-order log without
            // forced origin, and for power with a blank offset.
            return ((CurveFitType.fitQuadratic == m_fitType || CurveFitType.fitSecondOrderLog == m_fitType)
                && CurveFitOrigin.originForce != m_fitOrigin)
                || (CurveFitType.fitPower == m_fitType && CurveFitOrigin.originBlankOffset == m_fitOrigin);
        }

        /// <summary>
        /// Return the enumerated value representing the default fit curve type.
        /// </summary>
        /// <returns>CurveFitType</returns>
        public static CurveFitType GetDefaultCurveFitType()
        {
            CurveFitType ft = CurveFitType.fitLinear;
            try
            {
                // An unparsable configured value falls back to linear. The same pattern gives
                // forced origin and equal weighting below.
                ft = (CurveFitType)Enum.Parse(typeof(CurveFitType), CurveFitConfig.CurveFitType);
            }
            catch (Exception)
            {
                Trace.WriteLine("Invalid default curve fit type: " + CurveFitConfig.CurveFitType);
            }
            return ft;
        }

        /// <summary>
        /// Return the enumerated value representing the default fit origin type.
        /// </summary>
        /// <returns>CurveFitOrigin</returns>
        public static CurveFitOrigin GetDefaultFitOriginType()
        {
            CurveFitOrigin or = CurveFitOrigin.originForce;
            try
            {
                or = (CurveFitOrigin)Enum.Parse(typeof(CurveFitOrigin), CurveFitConfig.CurveFitOrigin);
            }
            catch (Exception)
            {
                Trace.WriteLine("Invalid default fit origin type: " + CurveFitConfig.CurveFitOrigin);
            }
            return or;
        }

        /// <summary>
        /// Return the enumerated value representing the default fit weight type.
        /// </summary>
        /// <returns>CurveFitWeighting</returns>
        public static CurveFitWeighting GetDefaultFitWeightType()
        {
            CurveFitWeighting wt = CurveFitWeighting.weightEqual;
            try
            {
                wt = (CurveFitWeighting)Enum.Parse(typeof(CurveFitWeighting), CurveFitConfig.CurveFitWeight);
            }
            catch (Exception)
            {
                Trace.WriteLine("Invalid default fit weight type: " + CurveFitConfig.CurveFitWeight);
            }
            return wt;
        }

        #region Validation Methods

        /// <summary>
        /// Return whether the fit is one that Agilent thinks is useful.
        /// If you are not listening to them, you can write your own validation logic.
        /// </summary>
        /// <returns>true iff origin, fit, and weighting are a valid combination</returns>
        public static bool IsValidFit(CurveFitType fitType, CurveFitWeighting weighting, CurveFitOrigin origin)
        {
            // Assumes there is no zero-concentration standard, so weightings that fail only
            // because of a zero amount pass here.
            return (null == ValidateFit(fitType, weighting, origin, false));
        }

        /// <summary>
        /// Return whether the fit is one that Agilent thinks is useful.
        /// If you are not listening to them, you can write your own validation logic.
        /// </summary>
        /// <param name="zeroConc">whether the standards include a zero concentration standard (y-intercept)</param>
        /// <returns>true iff origin, fit, and weighting are a valid combination</returns>
        public static bool IsValidFit(CurveFitType fitType, CurveFitWeighting weighting, CurveFitOrigin origin, bool zeroConc)
        {
            return (null == ValidateFit(fitType, weighting, origin, zeroConc));
        }

        /// <summary>
        /// Return an error message if the fit type, weighting, and origin are not a valid combination.
        /// This logic is hard-coded based on Agilent's conventional wisdom, and not tested elsewhere.
        /// </summary>
        /// <param name="zeroConc">whether the standards include a zero concentration standard (y-intercept)</param>
        /// <returns>null if the combination is valid, else the message indicating why it failed</returns>
        public static string ValidateFit(CurveFitType fitType, CurveFitWeighting weighting, CurveFitOrigin origin, bool zeroConc)
        {
            string err = null;

            // origin, weighting, fit combos that are not valid
            if (CurveFitOrigin.originInclude == origin)
            {
                if (CurveFitWeighting.weightLog == weighting)
                {
                    err = Resources.Msg_CantIncludeOriginWithLogWeight;
                }
                else if (CurveFitWeighting.weightOneOverSDSquared == weighting)
                {
                    err = Resources.Msg_CantIncludeOriginWithSD2Weight;
                }

                // This check runs after the weighting check and overwrites its message, so the
                // fit-type error is reported when both apply.
                if (CurveFitType.fitFirstOrderLog == fitType)
                {
                    err = Resources.Msg_CantIncludeOriginWithLogFit;
                }
                else if (CurveFitType.fitSecondOrderLog == fitType)
                {
                    err = Resources.Msg_CantIncludeOriginWith2ndOrderLogFit;
                }
            }
            else if (CurveFitOrigin.originForce == origin)
            {
                // forcing origin means setting it to 0.  Log fits break down there.
                if (CurveFitType.fitFirstOrderLog == fitType)
                {
                    err = Resources.Msg_CantForceOriginWithLogFit;
                }
                else if (CurveFitType.fitSecondOrderLog == fitType)
                {
                    err = Resources.Msg_CantForceOriginWith2ndOrderLogFit;
                }
            }
            else if (CurveFitOrigin.originBlankOffset == origin)
            {
                // blank offset makes sense for linear, quadratic, and power, but not for fits that
                // compute A independent of origin
                if (CurveFitType.fitAverageOfResponseFactors == fitType)
                {
                    err = Resources.Msg_CantUseBlankOffsetWithAvgRespFactors;
                }
                else if (CurveFitType.fitFirstOrderLog == fitType)
                {
                    err = Resources.Msg_CantUseBlankOffsetWithLogFit;
                }
                else if (CurveFitType.fitSecondOrderLog == fitType)
                {
                    err = Resources.Msg_CantUseBlankOffsetWith2ndOrderLogFit;
                }
            }

            // Zero-amount checks run only if the combination already passed, so at most one
            // message is returned.
            if (zeroConc && (null == err))
            {
                // no zero pt. because it is exactly on the log asymptote
                if (CurveFitWeighting.weightOneOverX == weighting)
                {
                    err = Resources.Msg_CantHaveZeroConcPointWithOneOverXWeighting;
                }
                else if (CurveFitWeighting.weightOneOverXSquared == weighting)
                {
                    err = Resources.Msg_CantHaveZeroConcPointWithOneOverX2Weighting;
                }
                else if (CurveFitWeighting.weightLog == weighting)
                {
                    err = Resources.Msg_CantHaveZeroConcPointWithLogWeighting;
                }
            }

            return err;
        }

        #endregion Validation Methods

        /// <summary>
        /// Helper method to represent the state of the curve fit object as string.
        /// </summary>
        /// <returns>The string representing the current state of the curve fit object.</returns>
        public string GetFitTypeString()
        {
            return String.Format(CultureInfo.CurrentUICulture, "Fit type = {0}, Origin type = {1}, Weighting = {2}",
                m_fitType, m_fitOrigin, m_fitWeighting);
        }

        #region very private support methods

        /// <summary>
        /// In DataFit, the responses are mapped into a log scale so they have equal weights.
        /// But the amounts can't be (they don't respond to log transforms.)  In order for the fit
        /// to find the best solution, DataFit requires the SD array used as the weight factor.
        /// SD stands for standard deviations.
        /// Since the log of zero doesn't exist, we have to do something to incorporate that point.
        /// A clever transform we use is to include this transformed value that weighs the
        /// zero response heavier and allows it to participate in the mapping, and not cause
        /// the fit to be automatically point direct.  (A fit with two points is always direct,
        /// but any more and it is not always direct, only mathematical minimizing of least
        /// square errors.  Since we are trying to fit a line through the responses, the zero pt
        /// must be weighted as a significant contributor to the value.)
        /// </summary>
        private static double GetMinimumAmountForLogWeighting(double[] amounts)
        {
            double minAmt = double.MaxValue;
            for (int i = 0; i < amounts.Length; ++i)
            {
                minAmt = Math.Min(amounts[i], minAmt);
            }

            // smaller value gives more weight to the origin point
            minAmt /= 2; 

            return minAmt;
        }

        // Given a quadratic, find the smaller root 
        private double FindBestQuadraticRoot(double a, double b, double c, double response)
        {
            // Starts at the same MinValue sentinel that the caller checks against.
            double root = double.MinValue;

            // Solving a*x^2 + b*x + c = response is done by moving the response into the constant
            // term, so the roots are the amounts that give this response.
            double newC = c - response;
            double det = (b * b) - 4 * a * newC;
            if (det >= 0)
            {
                double sqrt = Math.Sqrt(det);

                // We are only looking for positive roots within the range of amounts.
                double root1 = (-b - sqrt) / (2 * a);
                double root2 = (-b + sqrt) / (2 * a);

                double upperBoundAmount = maxAmount;
                double lowerBoundAmount = minAmount;

                // When both roots fall inside the calibrated amount range, the smaller one is
                // taken. When only one falls inside, that one is taken. When neither does, the
                // root nearest the range is taken.
                if ((root1 >= lowerBoundAmount) && (root1 <= upperBoundAmount))
                {
                    if ((root2 >= lowerBoundAmount) && (root2 <= upperBoundAmount))
                    {
                        root = (root1 < root2) ? root1 : root2;
                    }
                    else
                    {
                        root = root1;
                    }
                }
                else if ((root2 >= lowerBoundAmount) && (root2 <= upperBoundAmount))
                {
                    root = root2;
                }
                else
                {
                    // NOTE:  Did not want to make a method call just for this calculation.
                    double root1Diff = (root1 > upperBoundAmount) ? (root1 - upperBoundAmount) : (lowerBoundAmount - root1);
                    double root2Diff = (root2 > upperBoundAmount) ? (root2 - upperBoundAmount) : (lowerBoundAmount - root2);

                    root = (root1Diff < root2Diff) ? root1 : root2;
                }
            }
            else if (a >= 0)
            {
                root = double.MinValue;
            }
            else
            {
                root = double.MaxValue;
            }

            return root;
        }

        private void FindOutlier()
        {
            // double precision so we can use NaN
            double[] residuals = GetResiduals();
            double absResidual;
            double maxResidual = double.MinValue;

            // Do not include origin point in residual calculation
            int index = (CurveFitOrigin.originInclude == m_fitOrigin) ? 1 : 0;

            outlierIndex = -1;

            // find the point with the maximum residual
            int maxIndex = -1;
            for (int i = index; i < residuals.Length; i++)
            {
                absResidual = Math.Abs(residuals[i]);
                if (absResidual > maxResidual)
                {
                    maxResidual = absResidual;
                    maxIndex = i;
                    // The index is relative to the caller's data, so the prepended origin is not
                    // counted.
                    outlierIndex = (short)(i - index);
                }
            }

            if ((maxIndex < 0) || (maxResidual <= 0.0))
            {
                maxPercentResidual = 0.0;
            }
            else
            {
                // the divisor must be the response value, not residual
                double measuredResponse = responses[maxIndex];
                // The residual is divided by the measured response, not the fitted one. For
                // example, 1950.5 against 2000 gives 97.5. A measured response of 0 gives
                // infinity.
                maxPercentResidual = 100.0 * maxResidual / (measuredResponse);
            }
        }

        /// <summary>
        /// Return a formatted string for additive parameters, e.g " + 1.5" or " - 2.5"
        /// </summary>
        /// <remarks>This is an excellent example of something you should not test via NUnit, but by looking at it.</remarks>
        private string FormatParam(double param, string format)
        {
            return (param >= 0)
                       ? " + " + param.ToString(format, CultureInfo.CurrentUICulture)
                       : " - " + Math.Abs(param).ToString(format, CultureInfo.CurrentUICulture);
        }

        #endregion very private support methods

        #region private static member fields

        private const double PERCENT_CONFIDENCE_95 = 95.0;    // used for confidence interval calculations

        private static readonly ResourceManager s_resourceManager;

        #endregion private static member fields

        /// <summary>
        /// Static constructor to initialize static resource manager member.
        /// </summary>
        static CurveFit()
        {
            s_resourceManager = new ResourceManager("Agilent.MassSpectrometry.DataAnalysis.Quantitative.CurveFitStrings",
                                                    System.Reflection.Assembly.GetExecutingAssembly());
        }
    }
}
