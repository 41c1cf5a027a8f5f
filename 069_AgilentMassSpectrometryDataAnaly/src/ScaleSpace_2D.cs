using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// This class generates a scale-space profile for the input series in a 2-D plane.
    /// As the Scale paremeter grows, features/peaks at higher scale levels survive and
    /// the number of local maxima in the smoothened series decreases monotonically.
    /// This 2-D approach is computationally more tractable and produces comparable results.
    /// </summary>
    public class ScaleSpace_2D
    {
        /// <summary>Number of different scales in the scale-space...</summary>
        private const int NUM_SCALES = 6;
        /// <summary>Maximum_windowHalfWidth of the Laplacian of Gausian smoothing kernels</summary>
        private const int MAX_KERNEL_WIDTH = 29;
        /// <summary>After application of a kernel, the smoothened values are scaled down by 2^this</summary>
        private const int KERNEL_NORM_IN_BITS = 9;
        /// <summary>These Laplacian of Gaussial (log) scale-space kernels are normalized so the central point has 2^9 = 512</summary>
        private static readonly int[][] IntLoGKernel;
        /// <summary>Full kernel_windowHalfWidth at each scale. Each is 2 * log[i] width of the kernel, plus 1 for center.</summary>
        private static readonly int[] KernelWidth;
        /// <summary>The value of scale parameters used.</summary>
        private static readonly int[] Scales;

        /// <summary>
        /// Row 0 holds the input series itself (not a copy); rows 1..NUM_SCALES hold the smoothed
        /// series, each the same length as the input.
        /// </summary>
        private int[][] _yScaleSpace;
        /// <summary>
        /// Per-scale maximum, starting from 0, so a scale whose values are all zero or negative
        /// records 0 here.
        /// </summary>
        private int[] _yMaxAtScale;
        /// <summary>
        /// Index of the first point reaching the per-scale maximum, or -1 when no value exceeded 0.
        /// </summary>
        private int[] _pointIndexOfMaxAtScale;
        private int _yInputDynamicRange;
        private int _bestScaleIndex;
        /// <summary>
        /// 0 means no secondary maximum was found; otherwise an index strictly between 1 and
        /// NUM_SCALES.
        /// </summary>
        private int _secondaryMaxScaleIndex;
        private int _yGlobalMax;
        private float _yRelativeGlobalMax;


        #region Static arrays

        /// <summary>
        /// The row index into IntLoGKernel, KernelWidth and Scales is the scale index 1..6; entry 0
        /// is unused and stands for the raw input.
        /// </summary>
        static ScaleSpace_2D()
        {
            // scales in this approach determine the number of points left and right
            // of the point of interest, from which the smoothing of the interest point is done.
            Scales = new int[] { 0, 1, 2, 3, 4, 6, 8 };

            // width of the full Log kernels, each covers the range from the minScale to (2*Scale + 1);
            KernelWidth = new int[] { 0, 4, 8, 11, 15, 22, MAX_KERNEL_WIDTH};

            // These Log kernels are appropriately accentuated at the central point, and then scaled so sum over the full kernel is close to 0
            // If we scale these floats to 512 (2^9), we can transform them to integer kernels
            IntLoGKernel = new int[7][];
            // Each kernel has odd length 2 * KernelWidth[i] + 1, for example 9 = 2 * 4 + 1, so
            // kernel.Length / 2 equals KernelWidth[i]; the widest half-width must not exceed
            // MAX_KERNEL_WIDTH or the padded buffer is overrun.
            IntLoGKernel[1] = new int[] { 
                            -1, -23,-104,    0, 256,    0,-104, -23,  -1};

            IntLoGKernel[2] = new int[] { 
                            -1,  -3, -11, -30, -52, -52,    0,   85,  128,   85,    0, -52, -52, -30, -11,  -3, -1};

            IntLoGKernel[3] = new int[] {
                            -1,  -3,  -8, -15, -25, -35, -38, -27,    0,   38,   72,   84,  72,   38,    0, -27, -38, -35, -25, -15, -8,   -3, -1};

            IntLoGKernel[4] = new int[] {
                            -1,  -2,  -3,  -6, -10, -15, -20, -26, -28, -26, -16,    0,   21,   42,   58,   64,   58,   42,   21,    0, -16,  -26,  -28,  -26, -20, -15, -10, -6, -3, -2, -1 };

            IntLoGKernel[5] = new int[] {
                            -1,  -1,  -2,  -3,  -4,  -5,  -7, -10, -12, -15, -17, -19, -19, -17, -14, -8,    0,    9,   19,   28,   36,   41,   42,   41,   36,   28,   19,    9,    0, -8,  -14,  -17, -19, -19, -17, -15, -12, -10,  -7,  -5,  -4,  -3,  -2, -1, -1 };

            IntLoGKernel[6] = new int[] { 
                            -1,  -1,  -1,  -2,  -2,  -3,  -4,  -5,  -6,  -7,  -9, -10, -12, -13, -14, -14, -14, -13, -11,  -8,  -5,    0,    5,   11,   16,   21,   26,   29,   31,   32,   31,   29,   26,   21,   16,   11,    5,    0,  -5,  -8, -11, -13, -14, -14, -14, -13, -12, -10,  -9,  -7,  -6,  -5,  -4,  -3,  -2,  -2,  -1, -1, -1
                        };
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Dynamic range of the input series = max - min
        /// </summary>
        public int YInputDynamicRange
        {
            get { return _yInputDynamicRange; }
        }

        /// <summary>
        /// Max point index at the best scale is how we localize the interest point
        /// </summary>
        public int BestScaleIndex
        {
            get { return _bestScaleIndex; }
        }

        /// <summary>
        /// Nominal value for the lowest scale index = 1
        /// </summary>
        public int MinScaleIndex
        {
            get { return 1; }
        }

        /// <summary>
        /// Fixed value (determined by the sample space profiler parameters) for the highest scale index = 6
        /// </summary>
        public int MaxScaleIndex
        {
            get { return NUM_SCALES; }
        }

        /// <summary>
        /// Global Max at the best scale index
        /// </summary>
        public int YGlobalMax
        {
            get { return _yGlobalMax; }
        }

        /// <summary>
        /// Global max relative to input data range
        /// </summary>
        public float YRelativeGlobalMax
        {
            get { return _yRelativeGlobalMax; }
        }

        ///<summary>
        /// If the profile has a secondary maximum at an intermediate scale,
        /// designate that as a missed peak or a baseline shoulder. We ignore such secondary at the 
        /// lowest or highest scale indices.
        ///</summary>
        public bool HasSecondaryPeakAtIntermediateScale
        {
            // Index 1 is excluded by the comparison, and FindSecondaryMaxScaleIndex never returns
            // NUM_SCALES, so only intermediate scales count.
            get { return ( _secondaryMaxScaleIndex > 1); }
        }

        /// <summary>
        /// The index of the profile point corresponding to the red dot of a secondary peak.
        /// </summary>
        public int SecondaryPeakScaleIndex
        {
            get { return _secondaryMaxScaleIndex; }
        }

        /// <summary>
        /// Returns the scale_space. A copy is returned.
        /// </summary>
        public int[] ScaleSpaceProfile
        {
            get
            {
                // A clone, so callers cannot alter the stored per-scale maxima; it throws before
                // any Analyze call because the array is still null.
                return (_yMaxAtScale.Clone()) as int[];
            }
        }

        /// <summary>
        /// Returns how the global max value of the profile at the best scale level
        /// compares relative to the max at the neighboring levels. Ordinarily, 
        /// we would expect the global max to show up at the best scale level as 
        /// the parameter of interest, such as the width of a Gaussian, is winnowed down 
        /// to their appropriate values.
        /// </summary>
        public float RelativeDiffFromBestScale
        {
            get
            {
                switch (_bestScaleIndex)
                {
                    case 1:
                        // At the lowest best scale only the next higher scale is a neighbour. If
                        // every smoothed maximum is 0, _yGlobalMax is 0 and the float division
                        // yields NaN or infinity instead of throwing.
                        return ((float)_yMaxAtScale[2] / (float)_yGlobalMax);
                    case (NUM_SCALES):
                        return ((float)_yMaxAtScale[NUM_SCALES - 1] / (float)_yGlobalMax);
                    // The default branch also covers _bestScaleIndex == -1, left when no smoothed
                    // scale has a positive maximum; it then reads index -2 and throws.
                    default:
                    {
                        // pick the max from the next lower and next higher scale
                        float yMax = Math.Max(_yMaxAtScale[_bestScaleIndex - 1], _yMaxAtScale[_bestScaleIndex + 1]);
                        return (yMax / (float) _yGlobalMax);                    	
                    }
                }
            }
        }

        /// <summary>
        /// As the scale (resolution parameter) begins to show noise, the lowest scale index (1)
        /// becomes larger than eh 0th one. If this ratio exceeds unity, we can expect that something is wrong 
        /// with the profile, e.g., it may be skewed due to baseline offset.
        /// </summary>
        public float RelativeDiffFromMinScale
        {
            get
            {
                // Compares scale 1 with the raw input maximum; a raw maximum of 0 gives a float
                // NaN or infinity rather than an exception.
                return ((float)_yMaxAtScale[1] / (float)_yMaxAtScale[0]);
            }
        }

        #endregion Public Properties

        /// <summary>
        /// This is a simplistic implementation following the scale-space theory,
        /// which created too inefficient a routine.
        /// This is implemented here to validate the optimized one using the
        /// caching of group sums during the convolution, and being able to derive
        /// these on the fly without accessing too much memory and doing too few 
        /// redundant operations.
        /// </summary>
        /// <param name="dataSeries"></param>
        public void AnalyzeDataSeries(int[] dataSeries)
        {
            // Also keeps a reference to the caller's array as row 0, so later changes to that
            // array affect the metrics and DebugWrite.
            AnalyzeDataSeriesImpl(dataSeries);
        }

        /// <summary>
        /// Actual data series is often not defined as an integer array. We conver it to one
        /// to use the integer implementation that runs faster.
        /// </summary>
        /// <param name="dataSeries"></param>
        public void AnalyzeDataSeries(float[] dataSeries)
        {
            int[] irsDataSeries = ConvertToIntArray(dataSeries);
            AnalyzeDataSeriesImpl(irsDataSeries);
        }

        private static int[] ConvertToIntArray(float[] dataSeries)
        {
            int[] irsDataSeries = new int[dataSeries.Length];
            for (int j = 0; j < dataSeries.Length; j++)
            {
                // Math.Round uses banker's rounding, so 2.5 becomes 2 and 3.5 becomes 4; values
                // outside the int range do not fit the cast.
                irsDataSeries[j] = (int) Math.Round(dataSeries[j]);
            }
            return irsDataSeries;
        }

        /// <summary>
        /// Generic path that convolves each table kernel in a loop; its results must match the
        /// unrolled ApplyLoG methods point for point.
        /// </summary>
        private void AnalyzeDataSeriesImpl(int[] dataSeries)
        {
            _yScaleSpace = new int[NUM_SCALES + 1][];
            _yScaleSpace[0] = dataSeries;

            // we match KernelWith at the ends with the zeroth and last values
            // So we generate a contiguous buffer  with KernelWidth doubled before and at after
            int[] y = InitWorkSpace(dataSeries);

            // The (x, y, t) = y(x) * h(x, t) where h is a  Gaussian function with t as the scale parameter such that h(x, 0) is a Dirac delta function reproducing the input i.e. y(x).
            // we can choose a second order spatial derivative for h,
            // i.e.,  h(x, t) = (x2 - t) * g(x, t), where g is the Guaussian function,
            // which dies out at the edges, so triplicating the input series left and right.
            // as done above makes the Gaussian kernels at the edges rather meaningless.

            for (int j = 1; j <= NUM_SCALES; j++)
            {
                // We vertically shift the kernel (h) to the left and right and compute all the values 
                // of (x, t) for a particular t (scale) by doing a dot product between the kernel and 
                // the data series
                _yScaleSpace[j] = ApplyLoGKernel( y, IntLoGKernel[j], dataSeries.Length );
            }

            // Must run after every row of _yScaleSpace is filled because it scans all of them.
            ComputeMetrics();
        }


        /// <summary>
        /// Function to convolute the Log Gaussian kernel with the data series
        /// </summary>
        /// <param name="y">Input[buffered] data series</param>
        /// <param name="kernel">LoG kernel for convolution</param>
        /// <param name="dataSeriesLength">The full length of the input series(not the buffered version)</param>
        /// <returns>Convolution of the Log Guassian kernel with the input data series</returns>
        private static int[] ApplyLoGKernel(int[] y, int[] kernel, int dataSeriesLength)
        {
            // Output has the unpadded length, so point j lines up with dataSeries[j].
            int[] smoothenedY = new int[dataSeriesLength];
            int kernelHalfWidth = kernel.Length / 2; // how far from the center of the kernel to its edges

            // For the buffered data series, actual starting point is MAX_KERNEL_WIDTH away.
            // The kernel indices go left and right of this center point
            for (int j = 0; j < dataSeriesLength; j++)
            {
                // We shift the kernel vertically to the left and right of the 
                // current point (from the center), by simply wading through ecah value 
                // and multiplying it by the corresponding kernel weight...
                // Recall the unbuffered successive array indices are valid.
                // i goes from 0 to dataSeriesLength
                int w = 0;
                // Buffer index of the kernel's first tap: point j sits at j + MAX_KERNEL_WIDTH,
                // and the kernel starts kernelHalfWidth before it.
                int offsetK = j + MAX_KERNEL_WIDTH - kernelHalfWidth;
                for (int k = 0; k < kernel.Length; k++)
                {
                    w += y[offsetK] * kernel[k];
                    offsetK++;
                }

                // We sale down KernelNormInBits
                smoothenedY[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);
            }

            return smoothenedY;
        }

        /// <summary>
        /// Same results as the one using AnalyzeDataSeries[], but the main difference is 
        /// sharing of group sums...
        /// This reduced the run time substantially...
        /// </summary>
        /// <param name="dataSeries"></param>
        public void OptimizedAnalyzeDataSeries(int[] dataSeries)
        {
            OptimizedAnalyzeDataSeriesImpl(dataSeries);
        }

        /// <summary>
        /// optimized version of the float[] method.
        /// </summary>
        /// <param name="dataSeries"></param>
        public void OptimizedAnalyzeDataSeries(float[] dataSeries)
        {
            int[] irsDataSeries = ConvertToIntArray(dataSeries);
            OptimizedAnalyzeDataSeriesImpl(irsDataSeries);
        }

        /// <summary>
        /// Must give the same rows as AnalyzeDataSeriesImpl; each ApplyLoG method hard-codes the
        /// weights of the matching IntLoGKernel row.
        /// </summary>
        private void OptimizedAnalyzeDataSeriesImpl(int[] dataSeries)
        {
            _yScaleSpace = new int[NUM_SCALES + 1][];
            _yScaleSpace[0] = dataSeries;

            // we match KernelWith at the ends with the zeroth and last values
            // So we generate a contiguous buffer  with KernelWidth doubled before and at after
            int[] y = InitWorkSpace(dataSeries);

            // The (x, y, t) = y(x) * h(x, t) where h is a  Gaussian function with t as the scale parameter such that h(x, 0) is a Dirac delta function reproducing the input i.e. y(x).
            // we can choose a second order spatial derivative for h,
            // i.e.,  h(x, t) = (x2 - t) * g(x, t), where g is the Guaussian function,
            // which dies out at the edges, so triplicating the input series left and right.
            // as done above makes the Gaussian kernels at the edges rather meaningless.

            _yScaleSpace[1] = ApplyLoG1( y, dataSeries.Length );
            _yScaleSpace[2] = ApplyLoG2( y, dataSeries.Length );
            _yScaleSpace[3] = ApplyLoG3( y, dataSeries.Length );
            _yScaleSpace[4] = ApplyLoG4( y, dataSeries.Length );
            _yScaleSpace[5] = ApplyLoG6( y, dataSeries.Length );
            _yScaleSpace[6] = ApplyLoG8( y, dataSeries.Length );

            ComputeMetrics();
        }

        /// <summary>
        /// Pads MAX_KERNEL_WIDTH copies of the first and last value on each side, so the widest
        /// kernel (half-width 29) reads valid data for every point. An empty input throws at
        /// dataSeries[0].
        /// </summary>
        private static int[] InitWorkSpace(int[] dataSeries)
        {
            int length = dataSeries.Length + 2 * MAX_KERNEL_WIDTH;
            int[] y = new int[length];
            // Repeating the edge values keeps a flat edge from looking like a step to the kernels.
            int firstYValue = dataSeries[0];
            for (int j = 0; j < MAX_KERNEL_WIDTH; j++)
            {
                y[j] = firstYValue;
            }
            Array.Copy(dataSeries, 0, y, MAX_KERNEL_WIDTH, dataSeries.Length);
            int lastYValue = dataSeries[dataSeries.Length - 1];
            for (int j = dataSeries.Length + MAX_KERNEL_WIDTH; j < length; j++)
            {
                y[j] = lastYValue;
            }
            return y;
        }

        /// <summary>
        /// Unrolled kernel 1 (half-width 4): both symmetric taps are added first, then multiplied
        /// once with shifts and adds.
        /// </summary>
        private static int[] ApplyLoG1(int[] y, int dataSeriesLength)
        {
            int[] smoothenedSeries = new int[dataSeriesLength];

            int j = 0, offsetK = MAX_KERNEL_WIDTH;
            while (j < dataSeriesLength)
            {
                //  y[i00 + 4] *  1
                int w = -(y[offsetK - 4] + y[offsetK + 4]);

                //  y[i00 + 3] * 23
                int p3 = (y[offsetK - 3] + y[offsetK + 3]);
                // 16p + 8p - p = 23p.
                w -= (p3 << 4) + (p3 << 3) - p3;

                //  y[i00 + 2] * 104
                int p2 = (y[offsetK - 2] + y[offsetK + 2]);
                // 128p - 32p + 8p = 104p.
                w -= (p2 << 7) - (p2 << 5) + (p2 << 3);

                //  y[i00] * 256
                w += (y[offsetK] << 8);

                // We first get the weighted sum above before we scale down by 1/(2^9)
                smoothenedSeries[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);

                j++;
                offsetK++;
            }

            return smoothenedSeries;
        }

        /// <summary>
        /// Unrolled kernel 2 (half-width 8); the zero weights at distance 2 are skipped.
        /// </summary>
        private static int[] ApplyLoG2(int[] y, int dataSeriesLength)
        {
            int[] smoothenedSeries = new int[dataSeriesLength];

            int j = 0, offsetK = MAX_KERNEL_WIDTH;
            while (j < dataSeriesLength)
            {

                //  y[i00 + 8] *  1
                int w = -(y[offsetK - 8] + y[offsetK + 8]);

                //  y[i00 + 7] *  3
                int p7 = (y[offsetK - 7] + y[offsetK + 7]);
                // 4p - p = 3p.
                w -= (p7 << 2) - p7;

                //  y[i00 + 6] * 11
                int p6 = (y[offsetK - 6] + y[offsetK + 6]);
                // 8p + 2p + p = 11p.
                w -= (p6 << 3) + (p6 << 1) + p6;

                //  y[i00 + 5] * 30
                int p5 = (y[offsetK - 5] + y[offsetK + 5]);
                // 32p - 2p = 30p.
                w -= (p5 << 5) - (p5 << 1);

                //  y[i00 + 4] * 52
                int p4 = (y[offsetK - 4] + y[offsetK + 4]);
                // 32p + 16p + 4p = 52p.
                w -= (p4 << 5) + (p4 << 4) + (p4 << 2);

                //  y[i00 + 3] * 52
                int p3 = (y[offsetK - 3] + y[offsetK + 3]);
                w -= (p3 << 5) + (p3 << 4) + (p3 << 2);

                //  y[i00 + 1] *  85
                int p1 = (y[offsetK - 1] + y[offsetK + 1]);
                // 64p + 16p + 4p + p = 85p.
                w += (p1 << 6) + (p1 << 4) + (p1 << 2) + p1;

                //  y[i00] * 128
                w += (y[offsetK] << 7);

                // We first get the weighted sum above before we scale down by 1/(2^9)
                smoothenedSeries[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);
                j++;
                offsetK++;
            }

            return smoothenedSeries;
        }

        /// <summary>
        /// Unrolled kernel 3 (half-width 11); the zero weights at distance 3 are skipped.
        /// </summary>
        private static int[] ApplyLoG3(int[] y, int dataSeriesLength)
        {
            int[] smoothenedSeries = new int[dataSeriesLength];

            int j = 0, offsetK = MAX_KERNEL_WIDTH;
            while (j < dataSeriesLength)
            {

                //  y[i00 + 11] * 1
                int w = -(y[offsetK - 11] + y[offsetK + 11]);

                //  y[i00 + 10] * 3
                int p10 = (y[offsetK - 10] + y[offsetK + 10]);
                w -= (p10 << 2) - p10;

                //  y[i00 + 9] * 8
                w -= (y[offsetK - 9] + y[offsetK + 9]) << 3;


                //  y[i00 + 8] * 15
                int p8 = (y[offsetK - 8] + y[offsetK + 8]);
                w -= (p8 << 4) - p8;

                //  y[i00 + 7] * 25
                int p7 = (y[offsetK - 7] + y[offsetK + 7]);
                w -= (p7 << 4) + (p7 << 3) + p7;

                //  y[i00 + 6] * 35
                int p6 = (y[offsetK - 6] + y[offsetK + 6]);
                w -= (p6 << 5) + (p6 << 1) + p6;

                //  y[i00 + 5] * 38
                int p5 = (y[offsetK - 5] + y[offsetK + 5]);
                w -= (p5 << 5) + (p5 << 2) + (p5 << 1);

                //  y[i00 + 4] * 27
                int p4 = (y[offsetK - 4] + y[offsetK + 4]);
                // 32p - 4p - p = 27p.
                w -= (p4 << 5) - (p4 << 2) - p4;

                //  y[i00 + 2] *  38
                int p2 = (y[offsetK - 2] + y[offsetK + 2]);
                w += (p2 << 5) + (p2 << 2) + (p2 << 1);

                //  y[i00 + 1] *  72
                int p1 = (y[offsetK - 1] + y[offsetK + 1]);
                // 64p + 8p = 72p.
                w += (p1 << 6) + (p1 << 3);

                //  y[i00] * 84
                w += (y[offsetK] << 6) + (y[offsetK] << 4) + (y[offsetK] << 2);

                // We first get the weighted sum above before we scale down by 1/(2^9)
                smoothenedSeries[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);

                j++;
                offsetK++;
            }

            return smoothenedSeries;
        }

        /// <summary>
        /// Unrolled kernel 4 (half-width 15); the zero weights at distance 4 are skipped.
        /// </summary>
        private static int[] ApplyLoG4(int[] y, int dataSeriesLength)
        {
            int[] smoothenedSeries = new int[dataSeriesLength];

            int j = 0, offsetK = MAX_KERNEL_WIDTH;
            while (j < dataSeriesLength)
            {

                //  y[i00 + 15] * 1
                int w = -(y[offsetK - 15] + y[offsetK + 15]);

                //  y[i00 + 14] * 2
                w -= (y[offsetK - 14] + y[offsetK + 14]) << 1;

                //  y[i00 + 13] * 3
                int p13 = (y[offsetK - 13] + y[offsetK + 13]);
                w -= (p13 << 1) + p13;

                //  y[i00 + 12] * 6
                int p12 = (y[offsetK - 12] + y[offsetK + 12]);
                w -= (p12 << 2) + (p12 << 1);

                //  y[i00 + 11] * 10
                w -= (y[offsetK - 11] + y[offsetK + 11]) << 3;
                w -= (y[offsetK - 11] + y[offsetK + 11]) << 1;

                //  y[i00 + 10] * 15
                int p10 = (y[offsetK - 10] + y[offsetK + 10]);
                w -= (p10 << 4) - p10;

                //  y[i00 + 9] * 20
                int p9 = (y[offsetK - 9] + y[offsetK + 9]);
                w -= (p9 << 4) + (p9 << 2);

                //  y[i00 + 8] * 26
                int p8 = (y[offsetK - 8] + y[offsetK + 8]);
                w -= (p8 << 4) + (p8 << 3) + (p8 << 1);

                //  y[i00 + 7] * 28
                w -= (y[offsetK - 7] + y[offsetK + 7]) << 5;
                // -32p + 4p = -28p for the tap pair at distance 7.
                w += (y[offsetK - 7] + y[offsetK + 7]) << 2;

                //  y[i00 + 6] * 26
                w -= (y[offsetK - 6] + y[offsetK + 6]) << 4;
                w -= (y[offsetK - 6] + y[offsetK + 6]) << 3;
                w -= (y[offsetK - 6] + y[offsetK + 6]) << 1;


                //  y[i00 + 5] * 16
                w -= (y[offsetK - 5] + y[offsetK + 5]) << 4;

                //  y[i00 + 3] * 21
                int p3 = (y[offsetK - 3] + y[offsetK + 3]);
                w += (p3 << 4) + (p3 << 2) + p3;

                //  y[i00 + 2] * 42
                int p2 = (y[offsetK - 2] + y[offsetK + 2]);
                w += (p2 << 5) + (p2 << 3) + (p2 << 1);

                //  y[i00 + 1] * 58
                int p1 = (y[offsetK - 1] + y[offsetK + 1]);
                // 64p - 8p + 2p = 58p.
                w += (p1 << 6) - (p1 << 3) + (p1 << 1);

                //  y[i00] * 64
                w += (y[offsetK] << 6);

                // We first get the weighted sum above before we scale down by 1/(2^9)
                smoothenedSeries[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);

                j++;
                offsetK++;
            }

            return smoothenedSeries;
        }

        /// <summary>
        /// Unrolled kernel 5 (half-width 22); the zero weights at distance 6 are skipped.
        /// </summary>
        private static int[] ApplyLoG6(int[] y, int dataSeriesLength)
        {
            int[] smoothenedSeries = new int[dataSeriesLength];

            int j = 0, offsetK = MAX_KERNEL_WIDTH;
            while (j < dataSeriesLength)
            {

                //  y[i00 + 22] *  1
                int w = -(y[offsetK - 22] + y[offsetK + 22]);

                //  y[i00 + 21] *  1
                w -= (y[offsetK - 21] + y[offsetK + 21]);

                //  y[i00 + 20] *  2
                w -= (y[offsetK - 20] + y[offsetK + 20]) << 1;

                //  y[i00 + 19] *  3
                int p19 = (y[offsetK - 19] + y[offsetK + 19]);
                w -= (p19 << 1) + p19;

                //  y[i00 + 18] *  4
                w -= (y[offsetK - 18] + y[offsetK + 18]) << 2;

                //  y[i00 + 17] *  5
                int p17 = (y[offsetK - 17] + y[offsetK + 17]);
                w -= (p17 << 2) + p17;

                //  y[i00 + 16] * 7
                w -= (y[offsetK - 16] + y[offsetK + 16]) << 3;
                // -8p + p = -7p.
                w += (y[offsetK - 16] + y[offsetK + 16]);

                //  y[i00 + 15] * 10
                int p15 = (y[offsetK - 15] + y[offsetK + 15]);
                w -= (p15 << 3) + (p15 << 1);

                //  y[i00 + 14] * 12
                int p14 = (y[offsetK - 14] + y[offsetK + 14]);
                w -= (p14 << 3) + (p14 << 2);

                //  y[i00 + 13] * 15
                int p13 = (y[offsetK - 13] + y[offsetK + 13]);
                w -= (p13 << 4) - p13;

                //  y[i00 + 12] * 17
                w -= (y[offsetK - 12] + y[offsetK + 12]) << 4;
                w -= (y[offsetK - 12] + y[offsetK + 12]);

                //  y[i00 + 11] * 19
                w -= (y[offsetK - 11] + y[offsetK + 11]) << 4;
                w -= (y[offsetK - 11] + y[offsetK + 11]) << 1;
                w -= (y[offsetK - 11] + y[offsetK + 11]);

                //  y[i00 + 10] * 19
                w -= (y[offsetK - 10] + y[offsetK + 10]) << 4;
                w -= (y[offsetK - 10] + y[offsetK + 10]) << 1;
                w -= (y[offsetK - 10] + y[offsetK + 10]);

                //  y[i00 +  9] * 17
                w -= (y[offsetK - 9] + y[offsetK + 9]) << 4;
                w -= (y[offsetK - 9] + y[offsetK + 9]);

                //  y[i00 +  8] * 14
                int p8 = (y[offsetK - 8] + y[offsetK + 8]);
                // 16p - 2p = 14p.
                w -= (p8 << 4) - (p8 << 1);

                //  y[i00 +  7] *  8
                w -= (y[offsetK - 7] + y[offsetK + 7]) << 3;

                //  y[i00 +  5] *  9
                int p5 = (y[offsetK - 5] + y[offsetK + 5]);
                w += (p5 << 3) + p5;

                //  y[i00 +  4] * 19
                int p4 = (y[offsetK - 4] + y[offsetK + 4]);
                w += (p4 << 4) + (p4 << 1) + p4;

                //  y[i00 +  3] * 28
                int p3 = (y[offsetK - 3] + y[offsetK + 3]);
                w += (p3 << 5) - (p3 << 2);

                //  y[i00 +  2] * 36
                int p2 = (y[offsetK - 2] + y[offsetK + 2]);
                w += (p2 << 5) + (p2 << 2);

                //  y[i00 +  1] * 41
                int p1 = (y[offsetK - 1] + y[offsetK + 1]);
                w += (p1 << 5) + (p1 << 3) + p1;

                //  y[i00] * 42
                w += (y[offsetK] << 5) + (y[offsetK] << 3) + (y[offsetK] << 1);


                // We first get the weighted sum above before we scale down by 1/(2^9)
                smoothenedSeries[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);

                j++;
                offsetK++;
            }

            return smoothenedSeries;
        }


        /// <summary>
        /// Unrolled kernel 6 (half-width 29 = MAX_KERNEL_WIDTH), the widest one the padding has to
        /// cover; the zero weights at distance 8 are skipped.
        /// </summary>
        private static int[] ApplyLoG8(int[] y, int dataSeriesLength)
        {
            int[] smoothenedSeries = new int[dataSeriesLength];

            int j = 0, offsetK = MAX_KERNEL_WIDTH;
            while (j < dataSeriesLength)
            {

                //  y[i00 + 29] *  1
                int w = -(y[offsetK - 29] + y[offsetK + 29]);

                //  y[i00 + 28] *  1
                w -= (y[offsetK - 28] + y[offsetK + 28]);

                //  y[i00 + 27] *  1
                w -= (y[offsetK - 27] + y[offsetK + 27]);

                //  y[i00 + 26] *  2
                w -= (y[offsetK - 26] + y[offsetK + 26]) << 1;

                //  y[i00 + 25] *  2
                w -= (y[offsetK - 25] + y[offsetK + 25]) << 1;

                //  y[i00 + 24] *  3
                int p24 = (y[offsetK - 24] + y[offsetK + 24]);
                w -= (p24 << 1) + p24;

                //  y[i00 + 23] *  4
                w -= (y[offsetK - 23] + y[offsetK + 23]) << 2;

                //  y[i00 + 22] *  5
                int p22 = (y[offsetK - 22] + y[offsetK + 22]);
                w -= (p22 << 2) + p22;

                //  y[i00 + 21] *  6
                int p21 = (y[offsetK - 21] + y[offsetK + 21]);
                w -= (p21 << 2) + (p21 << 1);

                //  y[20 + 20] * 7
                w -= (y[offsetK - 20] + y[offsetK + 20]) << 3;
                w += (y[offsetK - 20] + y[offsetK + 20]);

                //  y[19 + 19] * 9
                int p19 = (y[offsetK - 19] + y[offsetK + 19]);
                w -= (p19 << 3) + p19;

                //  y[18 + 18] * 10
                int p18 = (y[offsetK - 18] + y[offsetK + 18]);
                w -= (p18 << 3) + (p18 << 1);

                //  y[17 + 17] * 12
                int p17 = (y[offsetK - 17] + y[offsetK + 17]);
                w -= (p17 << 3) + (p17 << 2);

                //  y[16 + 16] * 13
                int p16 = (y[offsetK - 16] + y[offsetK + 16]);
                // 16p - 2p - p = 13p.
                w -= (p16 << 4) - (p16 << 1) - p16;

                //  y[15 + 15] * 14
                w -= (y[offsetK - 15] + y[offsetK + 15]) << 4;
                w += (y[offsetK - 15] + y[offsetK + 15]) << 1;

                //  y[14 + 14] * 14
                int p14 = (y[offsetK - 14] + y[offsetK + 14]);
                w -= (p14 << 4) - (p14 << 1);

                //  y[13 + 13] * 14
                int p13 = (y[offsetK - 13] + y[offsetK + 13]);
                w -= (p13 << 4) - (p13 << 1);

                //  y[12 + 12] * 13
                w -= (y[offsetK - 12] + y[offsetK + 12]) << 4;
                w += (y[offsetK - 12] + y[offsetK + 12]) << 1;
                // -16p + 2p + p = -13p.
                w += (y[offsetK - 12] + y[offsetK + 12]);

                //  y[11 + 11] * 11
                int p11 = (y[offsetK - 11] + y[offsetK + 11]);
                w -= (p11 << 3) + (p11 << 1) + p11;

                //  y[10 + 10] * 8
                w -= (y[offsetK - 10] + y[offsetK + 10]) << 3;

                //  y[ 9 +  9] * 5
                int p9 = (y[offsetK - 9] + y[offsetK + 9]);
                w -= (p9 << 2) + p9;

                //  y[ 7 +  7] * 5
                w += (y[offsetK - 7] + y[offsetK + 7]) << 2;
                w += (y[offsetK - 7] + y[offsetK + 7]);

                //  y[ 6 +  6] * 11
                int p6 = (y[offsetK - 6] + y[offsetK + 6]);
                w += (p6 << 3) + (p6 << 1) + p6;

                //  y[ 5 +  5] * 16
                w += (y[offsetK - 5] + y[offsetK + 5]) << 4;

                //  y[ 4 +  4] * 21
                w += (y[offsetK - 4] + y[offsetK + 4]) << 4;
                w += (y[offsetK - 4] + y[offsetK + 4]) << 2;
                w += (y[offsetK - 4] + y[offsetK + 4]);

                //  y[ 3 +  3] * 26
                w += (y[offsetK - 3] + y[offsetK + 3]) << 4;
                w += (y[offsetK - 3] + y[offsetK + 3]) << 3;
                w += (y[offsetK - 3] + y[offsetK + 3]) << 1;

                //  y[ 2 +  2] * 29
                w += (y[offsetK - 2] + y[offsetK + 2]) << 5;
                w -= (y[offsetK - 2] + y[offsetK + 2]) << 1;
                // 32p - 2p - p = 29p.
                w -= (y[offsetK - 2] + y[offsetK + 2]);

                //  y[1 + 1] * 31
                int p1 = (y[offsetK - 1] + y[offsetK + 1]);
                // 32p - p = 31p.
                w += (p1 << 5) - p1;

                //  y[0] * 32
                w += (y[offsetK] << 5);

                // We first get the weighted sum above before we scale down by 1/(2^9)
                smoothenedSeries[j] = (w >= 0) ? (w >> KERNEL_NORM_IN_BITS) : -(-w >> KERNEL_NORM_IN_BITS);

                j++;
                offsetK++;
            }

            return smoothenedSeries;
        }

        /// <summary>
        /// Fills the per-scale maxima and the best scale; row 0 (raw input) is scanned but never
        /// picked as the best scale.
        /// </summary>
        private void ComputeMetrics()
        {
            // For each scale, we find the point (indexOfMax) where the data is the max.
            // This is done by regular search
            _yMaxAtScale = new int[NUM_SCALES + 1];
            _pointIndexOfMaxAtScale = new int[NUM_SCALES + 1];

            int length = _yScaleSpace[0].Length;

            int maxScaleIndex = -1;
            // Starts at 0, so only a positive smoothed maximum can set the best scale; otherwise
            // _bestScaleIndex stays -1.
            int yGlobalMax = 0;

            for (int i = 0; i <= NUM_SCALES; i++)
            {
                int yMax = 0;
                int yIndexOfMax = -1;

                int[] yAtScale = _yScaleSpace[i];
                for (int j = 0; j < length; j++)
                {
                    // This is a fast implementation... LINQ would be slower
                    if (yAtScale[j] > yMax)
                    {
                        yMax = yAtScale[j];
                        yIndexOfMax = j;
                    }
                }
                // i > 0 keeps the raw input out of the best-scale choice; strict comparison makes
                // the lower scale win a tie.
                if (i > 0 && yMax > yGlobalMax)
                {
                    yGlobalMax = yMax;
                    maxScaleIndex = i;
                }

                _yMaxAtScale[i] = yMax;
                _pointIndexOfMaxAtScale[i] = yIndexOfMax;
                _bestScaleIndex = maxScaleIndex;
                _yGlobalMax = yGlobalMax;
            }

            // Dynamic range: Mac - zeroth value (or the min value of the input data series)
            int yMin = Int32.MaxValue;
            foreach (int j in _yScaleSpace[0])
            {
                if (j < yMin)
                {
                    yMin = j;
                }
            }
            // Uses the raw maximum, which is floored at 0, so for an all-negative input the range
            // is measured from 0 and not from the true maximum.
            _yInputDynamicRange = _yMaxAtScale[0] - yMin;
            // A flat input gives a range of 0, so this float division yields NaN or infinity
            // instead of throwing.
            _yRelativeGlobalMax = ((float)_yGlobalMax) / _yInputDynamicRange;

            // Needs _bestScaleIndex and _yMaxAtScale, which were set above.
            FindSecondaryMaxScaleIndex();
        }

        private void FindSecondaryMaxScaleIndex()
        {
            _secondaryMaxScaleIndex = 0;

            // Only scales 2..NUM_SCALES-1 have both neighbours; the lowest qualifying local
            // maximum (ties allowed) other than the best scale wins.
            for (int j = 2; j < NUM_SCALES; j++)
            {
                if (_yMaxAtScale[j - 1] <= _yMaxAtScale[j] &&
                    _yMaxAtScale[j] >= _yMaxAtScale[j + 1] &&
                    j != _bestScaleIndex)
                {
                    _secondaryMaxScaleIndex = j;
                    break;
                }
            }
        }

        public void DebugWrite( StreamWriter sw ) {
            DebugWrite( sw, true );
        }

        /// <summary>
        /// Needs a prior Analyze call; the rows are printed in the order input, then scales 1..6.
        /// </summary>
        public void DebugWrite(StreamWriter sw, bool includeMetrics)
        {
            string fmt = "{0,10:D}, {1,10:D}, {2,10:D}, {3,10:D}, {4,10:D}, {5,10:D}, {6,10:D}, {7,10:D}";
            sw.WriteLine(fmt, new object[] { "PointIndex", "InputData", "Scale[1]", "Scale[2]", "Scale[3]", "Scale[4]", "Scale[5]", "Scale[6]" });
            {
                int length = _yScaleSpace[0].Length;
                for (int j = 0; j < length; j++)
                {
                    sw.Write("{0,10:D}", j);
                    for (int i = 0; i <= NUM_SCALES; i++)
                    {
                        sw.Write(", {0,10:D}", _yScaleSpace[i][j]);
                    }
                    sw.WriteLine();
                }
            }

            sw.WriteLine();

            if ( includeMetrics ) {
                fmt = "{0,10:D}, {1,10:D}, {2,10:D}, {3,10:D}, {4,10:D}";
                sw.WriteLine(fmt, new object[] { "ScaleIndex", "Scale", "YMax", "MaxPtIdx", "DeltaPtIdx" });
                for (int j = 1; j <= NUM_SCALES; j++)
                {
                    // Point shift of each scale's peak from the raw peak; -1 indices from
                    // all-nonpositive rows distort it.
                    int diffInPoints = _pointIndexOfMaxAtScale[j] - _pointIndexOfMaxAtScale[0];
                    sw.WriteLine(fmt, new object[] { j, Scales[j], _yMaxAtScale[j], _pointIndexOfMaxAtScale[j], diffInPoints });
                }

                sw.WriteLine();

                fmt = "{0,10:D}, {1,10:D}, {2,10:D}, {3,10:F2}";
                sw.WriteLine(fmt, new object[] { "DynRange", "YGlobalMax", "*ScaleIdx*", "YMaxRatio" });
                sw.WriteLine(fmt, new object[] { _yInputDynamicRange, _yGlobalMax, _bestScaleIndex, _yRelativeGlobalMax });
            }
        }
    }

}
