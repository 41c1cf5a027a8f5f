using System;
using Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Properties;
using Agilent.CyvaVik.Framework.Diagnostics;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Math
{
    public static class FloatingPointOperations
    {
        /// <summary>
        /// The maximum is 366 days expressed in minutes, which is 527040.
        /// </summary>
        public static readonly double RetentionTimeMinInMinutes = 0;
        public static readonly double RetentionTimeMaxInMinutes = 366 * 24 * 60;
        public static readonly double RetentionTimeUndefined = Double.NaN;

        private const double TinyNumber = 1e-20;

        /// <summary>
        /// The relative precision used for floating-point comparison,
        /// e.g. for determining if a given retention time lies close to a canonical retention 
        /// time.
        /// </summary>
        public const double RelativePrecision = 2e-15;


        /// <summary>
        /// True only if number1 == number2 or the difference between them is small
        /// (either absolutely or relative to the smaller magnitude).
        /// </summary>
        /// <param name="number1">First value to compare</param>
        /// <param name="number2">Second value to compare</param>
        /// <param name="comparisonMode">Defines, if the relative or absolute difference is taken into account</param>
        /// <param name="precision">Precision (either absolute or relative difference)</param>
        /// <returns></returns>
        public static bool AreNumbersEqual(double number1, double number2, NumericComparison comparisonMode, double precision)
        {
            // Equals is used so that two NaN values count as equal; the == operator would report
            // them as unequal.
            if (number1.Equals(number2))
                return true;

            if (comparisonMode == NumericComparison.Equal)
                return false;

            if (precision < 0)
            {
                var e = new ArgumentOutOfRangeException("precision", precision, Resources.FloatingPointOperations_CheckPositivePrecision);
                Trace.Log.Exception(e);
                throw e;
            }

            // Relative comparison against zero is not meaningful, so a zero operand switches to an
            // absolute comparison with the same precision.
            if (comparisonMode == NumericComparison.AbsolutePrecision || 
                number1 == 0 || 
                number2 == 0)
                return System.Math.Abs(number2 - number1) < precision;

            var normalizer = System.Math.Min(System.Math.Abs(number1), System.Math.Abs(number2));

            // avoiding division by zero trap (e.g. when both values = doubleMin)
            if (normalizer == 0)
            {
                var diffMax = System.Math.Max(System.Math.Abs(number1), System.Math.Abs(number2));
                return diffMax < precision;
            }

            // For very large magnitudes, a ratio between the values at or above the range of
            // double is reported as unequal before precision * normalizer is used.
            if (normalizer > float.MaxValue)
            {
                double diffMax = System.Math.Max(System.Math.Abs(number1), System.Math.Abs(number2));
                if (System.Math.Log10(diffMax) - System.Math.Log10(normalizer) >= System.Math.Log10(double.MaxValue))
                    return false;
            }

            // The tolerance scales with the smaller magnitude. For example, with 1.0,
            // 1.000000000000001 and precision 2e-15, the difference is about 1e-15, which is below
            // 2e-15, so the values are equal.
            return System.Math.Abs(number1 - number2) < precision * normalizer;
        }

        /// <summary>
        /// True only if number1 == number2 or the difference between them is small
        /// (either absolutely or relative to the smaller magnitude).
        /// </summary>
        /// <param name="number1">First value to compare</param>
        /// <param name="number2">Second value to compare</param>
        /// <param name="comparisonMode">Defines, if the relative or absolute difference is taken into account</param>
        /// <param name="precision">Precision</param>
        /// <returns></returns>
        public static bool AreNumbersEqual(double? number1, double? number2, NumericComparison comparisonMode, double precision)
        {
            // Two nulls count as equal, and a single null never equals a value.
            if (number1 == number2)
                return true;

            if (!number1.HasValue || !number2.HasValue)
                return false;

            return AreNumbersEqual(number1.Value, number2.Value, comparisonMode, precision);
        }

        /// <summary>
        /// True only if number1 == number2 or the relative difference between them is small,
        /// using <see cref="RelativePrecision"/>.
        /// </summary>
        /// <param name="number1">First value to compare</param>
        /// <param name="number2">Second value to compare</param>
        /// <returns></returns>
        public static bool AreRelativeEqual(double number1, double number2)
        {
            return AreNumbersEqual(number1, number2, NumericComparison.RelativePrecision, RelativePrecision);
        }

        /// <summary>
        /// Linear scaling of the input value range to 0.0 .. 1.0
        /// </summary>
        /// <param name="dataArray">data to work on</param>
        /// <exception cref="ArgumentNullException">Thrown if the input array is null.</exception>
        public static void LinearNormalization(double[] dataArray)
        {
            if (dataArray == null)
            {
                var e = new ArgumentNullException("dataArray");
                Trace.Log.Exception(e);
                throw e;
            }

            // Only the positive maximum is used, so an array with all values at or below zero is
            // left unchanged, and negative values stay negative after scaling.
            var maxAmp = 0.0;
            for (var i=0L; i<dataArray.LongLength; i++)
            {
                if (dataArray[i] > maxAmp)
                    maxAmp = dataArray[i];
            }

            if (maxAmp > 0.0)
            {
                for (var i=0L; i<dataArray.LongLength; i++)
                    dataArray[i] /= maxAmp;
            }
        }

        /// <summary>
        /// Calculates the linear regression between the two data sets.
        /// </summary>
        /// <param name="dataArray1">data of x axis values</param>
        /// <param name="dataArray2">data of y axis values</param>
        /// <param name="inclusiveStart">starting index for the evaluation</param>
        /// <param name="exclusiveEnd">stop index for the evaluation (first value not to be evalutated)</param>
        /// <param name="yintercept">[out] The y axis value where the regression intercepts the axis at x=0</param>
        /// <param name="slope">[out] The slope of the regression</param>
        /// <returns>returns the Pearson correlation coefficient
        /// Pearson correlation coefficient between two time-traces: <see href="https://en.wikipedia.org/wiki/Pearson_correlation_coefficient"/> </returns>
        public static double LinearRegression(double[] dataArray1, double[] dataArray2, int inclusiveStart, int exclusiveEnd, out double yintercept, out double slope)
        {
            double? threshold;
            return FloatingPointOperations.LinearRegression(dataArray1, dataArray2, inclusiveStart, exclusiveEnd, null, null, out yintercept, out slope, out threshold);
        }

        /// <summary>
        /// Calculates the linear regression between the two data sets.
        /// </summary>
        /// <param name="dataArray1">data of x axis values</param>
        /// <param name="dataArray2">data of y axis values</param>
        /// <param name="inclusiveStart">starting index for the evaluation</param>
        /// <param name="exclusiveEnd">stop index for the evaluation (first value not to be evalutated)</param>
        /// <param name="noiseLevel">threshold of y values below which x and y values are not included into the calculation</param>
        /// <param name="noiseVariance">noise variance;
        /// if not null the threshold for significance will be calculated;
        /// if null the threshold will not be regarded.</param>
        /// <param name="yintercept">[out] The y axis value where the regression intercepts the axis at x=0</param>
        /// <param name="slope">[out] The slope of the regression</param>
        /// <param name="thres">[out] returns the relative threshold &lt;= [1.0 .. 0.0]</param>
        /// <returns>returns the Pearson correlation coefficient
        /// Pearson correlation coefficient between two time-traces: <see href="https://en.wikipedia.org/wiki/Pearson_correlation_coefficient"/> </returns>
        public static double LinearRegression(
            double[] dataArray1, double[] dataArray2, 
            int inclusiveStart, int exclusiveEnd, 
            double? noiseLevel, double? noiseVariance,
            out double yintercept, out double slope, out double? thres)
        {
            if (dataArray1 == null)
                throw new ArgumentNullException("dataArray1");


            var n = 0.0;
            var s_1 = 0.0;
            var s_2 = 0.0;
            var s_11 = 0.0;
            var s_22 = 0.0;
            var s_12 = 0.0;

            for (int i = inclusiveStart; i < exclusiveEnd; i++)
            {
                var d1 = dataArray1[i];
                var d2 = dataArray2[i];

                // When noiseLevel is set, a point pair is skipped only if both values are at or
                // below it.
                if (noiseLevel == null || d1 > noiseLevel.Value || d2 > noiseLevel.Value)
                {
                    n += 1;
                    s_12 += (d1) * (d2);
                    s_1 += d1;
                    s_2 += d2;
                    s_11 += (d1) * (d1);
                    s_22 += (d2) * (d2);
                }
            }

            // sum of squares for dataset1
            var s_x = s_11 - (s_1 * s_1) / n;

            // sum of squares for dataset2
            var s_y = s_22 - (s_2 * s_2) / n;

            // correlation coefficient between dataset1+dataset2
            var s_xy0 = s_12 * n - s_1 * s_2;
            var s_xy = (n * s_11 - s_1 * s_1) * (n * s_22 - s_2 * s_2);

            var s_xy1 = s_12 - (s_1 * s_2) / n;

            // Threshold for "significant" correlation
            thres = null;

            if (noiseVariance != null)
            {
                // The threshold is clamped at 0 and then squared, so it always lies in [0, 1].
                var tc = 1 - noiseVariance.Value * ((n - 1) / s_x + (n - 1) / s_y) / 2;
                if (tc < 0)
                    thres = 0.0;
                else
                    thres = tc * tc;
            }

            var x_mean = s_1 / n;
            var y_mean = s_2 / n;

            // TinyNumber keeps a zero variance from dividing by zero, which makes the coefficient
            // 0 instead of NaN.
            var correlationCoefficient = s_xy0 / (System.Math.Sqrt(s_xy) + TinyNumber);

            yintercept = y_mean - (s_xy1 / s_x) * x_mean;
            // For constant x values, s_x is 0, so the slope and the intercept are not finite.
            slope = s_xy1 / s_x;

            return correlationCoefficient;
        }


        /// <summary>
        /// Calculates the pearson correlation coefficient between the two data sets
        /// </summary>
        /// <param name="dataArray1">array of data</param>
        /// <param name="dataArray2">array of data</param>
        /// <param name="inclusiveStart">start index of data evalutation</param>
        /// <param name="exclusiveEnd">stop index for the evaluation (first value not to be evalutated)</param>
        /// <param name="noiseLevel">not used by the calculation</param>
        /// <param name="noiseVariance">noise variance;
        /// if not null the threshold for significance will be calculated;
        /// if null the threshold will not be regarded.
        /// see remarks for definition of the threshold calculation</param>
        /// <param name="yintercept">[out] The y axis value where the linear regression intercepts the axis at x=0</param>
        /// <param name="slope">[out] The slope of the regression</param>
        /// <param name="threshold">[out] returns the relative threshold &lt;= [1.0 .. 0.0]</param>
        /// <returns>Pearson correlation coefficient between two time-traces: <see href="https://en.wikipedia.org/wiki/Pearson_correlation_coefficient"/></returns>
        /// <remarks>
        /// The Pearson correlation coefficient is invariant under scaling the arrays by a constant factor
        /// and under shifting them by a constant offset.
        /// 
        ///<para>
        /// The noise variance VARnoise is related to the "threshold" as defined here as follows:
        /// </para>
        /// <para>
        /// threshold = 1-VARnoise*((kx-1)/xms_x + (ky-1)/xms_y)/2
        /// </para>
        /// <para>
        /// where kx,ky are the absolute number of valid (i.e. "known") data points in x and y;
        /// (kx, ky) is the overlap of x and y in which both signals have valid data points
        /// (xms_x, xms_y) are the sum of squared deviations of x and y respectively penalized by a factor (1-VARnoise)
        /// </para>
        /// <para>
        /// xms_x = (x-x.mean)^2-VARnoise
        /// </para>
        /// <para>
        /// where x.mean is the mean of all valid (i.e. known) elements of the vector x
        /// </para>
        /// <para>
        /// This function seeks for the detection of some strong correlation above the noise level.
        /// If x,y are white noise, then the expected C(x,y) = ((kx-1)*VARnoise + (ky-1)*VARnoise)/(2*xms_x*xms_y)
        /// i.e. proportional to (1-threshold).
        /// The function returns the relative threshold in [0..1] where 0 indicates no thresholding
        /// </para>
        /// </remarks>
        public static double PearsonCorrelation(
            double[] dataArray1, double[] dataArray2,
            int inclusiveStart, int exclusiveEnd,
            double? noiseLevel, double? noiseVariance,
            out double yintercept, out double slope, out double? threshold)
        {
            long i;

            if (dataArray1 == null)
            {
                var e = new ArgumentNullException("dataArray1");
                Trace.Log.Exception(e);
                throw e;
            }

            if (dataArray2 == null)
            {
                var e = new ArgumentNullException("dataArray2");
                Trace.Log.Exception(e);
                throw e;
            }

            var sumx = 0.0;
            var sumy = 0.0;

            var rawSumX = 0.0;
            var rawSumY = 0.0;

            var sumxx = 0.0;
            var sumyy = 0.0;
            var sumxy = 0.0;

            var sumxsq = 0.0;
            var sumysq = 0.0;

            var sumxsqmean = 0.0;
            var sumysqmean = 0.0;
            
            var dLength = exclusiveEnd - inclusiveStart;
           
            i = inclusiveStart;
            while (i < exclusiveEnd)
            {
                sumx += dataArray1[i];
                sumy += dataArray2[i];
                i += 1;
            }

            // An empty range, where exclusiveEnd equals inclusiveStart, divides by zero here and
            // makes the means NaN.
            sumy = sumy / (exclusiveEnd - inclusiveStart);
            sumx = sumx / (exclusiveEnd - inclusiveStart);

            i = inclusiveStart;
            while (i < exclusiveEnd)
            {
                var x = dataArray1[i];
                var y = dataArray2[i];
                var x_ = x - sumx;
                var y_ = y - sumy;

                sumxsq += x_ * x_;
                sumysq += y_ * y_;

                sumxy += x_ * y_;
                rawSumX += x;
                rawSumY += y;
                sumxx += x * x;
                sumyy += y * y;

                i += 1;
            }

            // These sums divide by the range length, so the threshold and the correlation
            // both refer to the same range.
            sumxsqmean = sumxx - (rawSumX * rawSumX) / dLength;
            sumysqmean = sumyy - (rawSumY * rawSumY) / dLength;

            threshold = null;
            if (noiseVariance != null)
            {
                // Unlike LinearRegression, noiseLevel is ignored here, and every point in the
                // range is counted.
                double correl = 1 - noiseVariance.Value * (dLength - 1) * 
                    (1 / sumxsqmean + 1 / sumysqmean ) / 2;
                // threshold must be >=0
                threshold = ((correl < 0) ? 0 :  correl * correl);
            }


            // Pearson Correlation coefficient
            // https://en.wikipedia.org/wiki/Pearson_correlation_coefficient
            //      The correlation is invariant under scaling the arrays by a constant factor
            //      and under shifting them by a constant offset.
            //
            // Step 0:  yint = slope*0 + yintercept
            //
            // Step 1:  shift arrays by their mean values
            //          x_ = x - (sum_(i=1..n) x_i)/n
            //          y_ = y - (sum_(i=1..n) y_i)/n
            //
            // Step 2:  Calculate pearson correlation coefficient
            // 
            //          correlation coefficient C(x,y) = SUM(x_i*y_i) / SQRT( SUM(x_i*x_i) * SUM(y_i*y_i) )

            slope = sumxy / sumxsq;
            yintercept = sumy - slope * sumx;

            // The arrays are centred on their means first, so the coefficient does not change with
            // offset or scale. TinyNumber turns a constant input into 0 instead of NaN.
            var correlationCoefficient = sumxy / ( (System.Math.Sqrt(sumxsq * sumysq) ) + TinyNumber);
            return correlationCoefficient;
        }

        /// <summary>
        /// Calculates the pearson correlation coefficient between the two data sets
        /// </summary>
        /// <param name="dataArray1">array of data</param>
        /// <param name="dataArray2">array of data</param>
        /// <returns>Pearson correlation coefficient Pearson correlation coefficient between two time-traces: <see href="https://en.wikipedia.org/wiki/Pearson_correlation_coefficient"/></returns>
        /// <remarks>
        /// The Pearson correlation coefficient is invariant under scaling the arrays by a constant factor
        /// and under shifting them by a constant offset.
        /// </remarks>
        public static double PearsonCorrelation(double[] dataArray1, double[] dataArray2)
        {
            double yintercept, slope;
            double? threshold;

            // Covers the whole of dataArray1, so dataArray2 must be at least as long.
            return PearsonCorrelation(dataArray1, dataArray2, 0, dataArray1.Length, null, null, out yintercept, out slope, out threshold);
        }

        /// <summary>
        /// Reads the percent value from the passed string. The result is limited to the range 0 .. 100;
        /// unparsable input yields 0.
        /// </summary>
        /// <param name="valueToConvert">the string to convert</param>
        /// <returns>a double representing the percent value</returns>
        public static double ReadPercentFromString(string valueToConvert)
        {
            double percentValue;
            // Parsing uses the current culture, so the decimal separator depends on the thread's
            // culture settings.
            if (!double.TryParse((valueToConvert), out percentValue))
                return 0;

            if (percentValue < 0)
                return 0;

            // The result is clamped to 0..100; for example, "150" gives 100 and "-3" gives 0.
            return percentValue > 100 ? 100 : percentValue;
        }
    }
}
