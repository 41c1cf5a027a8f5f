/*
 * Fits calibration curves with CurveFit on the six levels in X, using responses computed exactly
 * from known formulas, so each fit must return the formula's coefficients to the stated number of
 * decimal places. It covers linear, quadratic, average-response-factor, power and first-order log
 * fits, a blank offset, forced and included origin, the weighting schemes and IsValidFit.
 */
using System;
using System.Globalization;
using System.Threading;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Xunit;

namespace Quant.Tests
{
    public class CurveFitTests
    {
        /// <summary>
        /// The levels span 1 to 50, so 1/x² weighting gives the lowest level 2500 times the weight
        /// of the highest.
        /// </summary>
        private static readonly double[] X = { 1, 2, 5, 10, 20, 50 };

        /// <summary>
        /// Maps every level in X through f, giving exact, noise-free responses in the same order.
        /// </summary>
        private static double[] Y(Func<double, double> f)
        {
            return Array.ConvertAll(X, new Converter<double, double>(f));
        }

        [Fact]
        public void Linear_Quadratic_AverageRF_RecoverCoefficients()
        {
            var fit = new CurveFit();
            fit.Fit(X, Y(x => 3.0 * x + 2.0), CurveFitType.fitLinear, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            Assert.Equal(3.0, fit.A, 9);
            Assert.Equal(2.0, fit.B, 9);
            Assert.Equal(1.0, fit.R2, 9);
            // Response(10) evaluates the fitted line: 3 × 10 + 2 = 32.
            Assert.Equal(32.0, fit.Response(10.0), 9);

            fit.Fit(X, Y(x => 0.5 * x * x + 3.0 * x + 1.0), CurveFitType.fitQuadratic, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            Assert.Equal(0.5, fit.A, 8);
            Assert.Equal(3.0, fit.B, 8);
            Assert.Equal(1.0, fit.C, 8);

            fit.Fit(X, Y(x => 4.0 * x), CurveFitType.fitAverageOfResponseFactors, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            // Every point has the response factor y/x = 4, so their average, reported as A, is 4.
            Assert.Equal(4.0, fit.A, 9);
        }

        [Fact]
        public void Linear_ForcedThroughOrigin_HasNoIntercept()
        {
            var fit = new CurveFit();
            // Forcing the line through the origin drops the intercept, so the slope has to absorb
            // the offset of 5 and comes out above the true 2.
            fit.Fit(X, Y(x => 2.0 * x + 5.0), CurveFitType.fitLinear, CurveFitWeighting.weightOneOverX, CurveFitOrigin.originForce);
            Assert.Equal(0.0, fit.Response(0.0), 9);
            Assert.True(fit.A > 2.0);
        }

        [Fact]
        public void Power_And_Log_FitThroughDataFitStandIn()
        {
            var fit = new CurveFit();
            fit.Fit(X, Y(x => 2.5 * Math.Pow(x, 0.8)), CurveFitType.fitPower, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            Assert.True(fit.IsSolved);
            Assert.Equal(2.5, fit.A, 5);
            Assert.Equal(0.8, fit.B, 5);

            fit.Fit(X, Y(x => 1.5 + 4.0 * Math.Log(x)), CurveFitType.fitFirstOrderLog, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            Assert.Equal(1.5, fit.A, 5);
            Assert.Equal(4.0, fit.B, 5);
        }

        [Fact]
        public void Power_WithBlankOffset_FitsUnderACommaCulture()
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            try
            {
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var offset = new CurveFit();
                // This overload takes a blank offset of 0.5 in place of the origin argument. The
                // responses carry that same 0.5 on top of the power curve, and A and B are still
                // expected to be 2.5 and 0.8 while the culture writes decimal commas.
                offset.Fit(X, Y(x => 2.5 * Math.Pow(x, 0.8) + 0.5), 0.5, CurveFitType.fitPower, CurveFitWeighting.weightEqual);
                Assert.True(offset.IsSolved);
                Assert.Equal(2.5, offset.A, 5);
                Assert.Equal(0.8, offset.B, 5);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }

        [Fact]
        public void ValidateFit_RejectsForcedOriginForLog()
        {
            // Forced origin is accepted for a linear fit but refused for a first-order log fit,
            // since log x has no value at x = 0.
            Assert.True(CurveFit.IsValidFit(CurveFitType.fitLinear, CurveFitWeighting.weightEqual, CurveFitOrigin.originForce));
            Assert.False(CurveFit.IsValidFit(CurveFitType.fitFirstOrderLog, CurveFitWeighting.weightEqual, CurveFitOrigin.originForce));
        }

        [Fact]
        public void OriginAndWeighting_ChangeTheFit()
        {
            double[] y = Y(x => 2.0 * x + 5.0);
            var ignore = new CurveFit();
            ignore.Fit(X, y, CurveFitType.fitLinear, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            var include = new CurveFit();
            include.Fit(X, y, CurveFitType.fitLinear, CurveFitWeighting.weightEqual, CurveFitOrigin.originInclude);
            Assert.Equal(5.0, ignore.B, 9);
            // With the origin included, the intercept is expected to drop from the true 5 to
            // somewhere between 0 and 4.99.
            Assert.InRange(include.B, 0.0, 4.99);

            // A curved response: 1/x^2 weighting follows the low standards, equal weighting the high ones.
            double[] curved = Y(x => 10.0 * Math.Sqrt(x));
            var equal = new CurveFit();
            equal.Fit(X, curved, CurveFitType.fitLinear, CurveFitWeighting.weightEqual, CurveFitOrigin.originIgnore);
            var inverse = new CurveFit();
            inverse.Fit(X, curved, CurveFitType.fitLinear, CurveFitWeighting.weightOneOverXSquared, CurveFitOrigin.originIgnore);
            // curved[0] is 10 and curved[5] is 10·√50 ≈ 70.7. The 1/x² fit must miss less at x =
            // 1, and the equal-weight fit must miss less at x = 50.
            Assert.True(Math.Abs(inverse.Response(1.0) - curved[0]) < Math.Abs(equal.Response(1.0) - curved[0]));
            Assert.True(Math.Abs(equal.Response(50.0) - curved[5]) < Math.Abs(inverse.Response(50.0) - curved[5]));
        }
    }
}
