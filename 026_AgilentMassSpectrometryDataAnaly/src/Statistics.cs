using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Two-sided Student t values by table look-up, for the confidence intervals of the closed-form fits.
    /// </summary>
    internal static class Statistics
    {
        // Two-sided t values for 95 % and 99 % confidence, degrees of freedom 1..30.
        private static readonly double[] T95 =
        {
            12.706, 4.303, 3.182, 2.776, 2.571, 2.447, 2.365, 2.306, 2.262, 2.228,
            2.201, 2.179, 2.160, 2.145, 2.131, 2.120, 2.110, 2.101, 2.093, 2.086,
            2.080, 2.074, 2.069, 2.064, 2.060, 2.056, 2.052, 2.048, 2.045, 2.042
        };
        private static readonly double[] T99 =
        {
            63.657, 9.925, 5.841, 4.604, 4.032, 3.707, 3.499, 3.355, 3.250, 3.169,
            3.106, 3.055, 3.012, 2.977, 2.947, 2.921, 2.898, 2.878, 2.861, 2.845,
            2.831, 2.819, 2.807, 2.797, 2.787, 2.779, 2.771, 2.763, 2.756, 2.750
        };

        /// <summary>t for the given percent confidence (95 or 99) and degrees of freedom; NaN below 1.</summary>
        public static double GetTValue(double percentConfidence, int degreesOfFreedom)
        {
            double[] table;
            double limit;
            if (Math.Abs(percentConfidence - 95.0) < 1e-9)
            {
                table = T95;
                limit = 1.960;
            }
            else if (Math.Abs(percentConfidence - 99.0) < 1e-9)
            {
                table = T99;
                limit = 2.576;
            }
            else
            {
                throw new ArgumentOutOfRangeException("percentConfidence");
            }
            if (degreesOfFreedom < 1)
            {
                return double.NaN;
            }
            if (degreesOfFreedom <= table.Length)
            {
                return table[degreesOfFreedom - 1];
            }
            // Beyond the table t falls toward the normal value roughly as 1/dof.
            double t30 = table[table.Length - 1];
            return limit + (t30 - limit) * table.Length / degreesOfFreedom;
        }
    }
}
