/*
 * Prepares an extracted ion chromatogram and measures its baseline with BaselineFinder, using
 * shooting, gap and smoothing lengths that are fixed multiples of the peak width in scans.
 * DetermineBaseline first fills near-zero drops, either by clamping the whole trace or by
 * interpolating short gaps. It then removes sharp one-point dips, smooths with a cosine kernel,
 * removes dips again, and shoots the baseline over the smoothed data. The smoothing kernel is
 * built on first use and reused by later calls, and the input array is modified in place.
 */
using System;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;

namespace CommonAlgorithms
{
    public class ConstScanRateEICProcessor : BaselineFinder
    {
        private float[] _smoothingKernel = null;
        private float[] _rts = null;
        private float _peakWidth;

        /// <summary>
        /// Values at or below this count as missing points (drops) rather than real intensities.
        /// </summary>
        private const float AlmostZero = 1.0001e-06f;
        /// <summary>
        /// Shooting length, maximum drop gap and kernel span are multiples of the peak width. The
        /// models multiply them by the scan rate to get scan counts, so peak width 0.1 at 10 scans
        /// per time unit gives 15, 1 and 0.75 scans.
        /// </summary>
        private const float ShootingLength = 15f;
        private const float MaxDropGap = 1f;
        private const float KernelSpan = 0.75f;

        private PeakWidthModel _maxDropModel;
        private PeakWidthModel _smoothingKernelFunction;

        /// <summary>
        /// Both shooting models get the same constant length, so the base class's forward and
        /// reverse passes shoot equally far; with the example above, ShootingLength halves 15 to 8
        /// points.
        /// </summary>
        public ConstScanRateEICProcessor(float rtPeakWidth, float[] rts, float scanRate)
            : base(new PeakWidthModel(rtPeakWidth * ConstScanRateEICProcessor.ShootingLength, scanRate, rts, true),
            new PeakWidthModel(rtPeakWidth * ConstScanRateEICProcessor.ShootingLength, scanRate, rts, false))
        {
            _rts = rts;
            _peakWidth = rtPeakWidth;

            _maxDropModel = new PeakWidthModel(rtPeakWidth * MaxDropGap,
                scanRate, rts, true);
            _smoothingKernelFunction = new PeakWidthModel(rtPeakWidth * KernelSpan,
                                scanRate, rts, true);
        }
        /// <summary>
        /// Returns the baseline of the smoothed trace, and dipDepth is the smoothed trace's median
        /// minus its minimum. The caller's array is altered by drop handling and the first dip
        /// removal.
        /// </summary>
        public float[] DetermineBaseline(float[] data, out float dipDepth)
        {
            bool processed = HandleDropsGlobaly(data);
            if (!processed)
            {
                FillDrops(data);
            }

            // Dips are removed before smoothing so a single sharp dip is not spread across the
            // kernel width, and again afterwards on the smoothed copy.
            RemoveSpikyDips(data);
            float[] smoothed = Smoothing(data);
            RemoveSpikyDips(smoothed);

            dipDepth = MeasureDipDepth(smoothed);

            return base.DetermineBaseline(smoothed);
        }

        private static float MeasureDipDepth(float[] data)
        {
            float[] clonedData = (float[])data.Clone();
            Array.Sort(clonedData);

            // Picks the sorted value at (int)(n / 2 + 0.5), for example index 5 of 10, and
            // subtracts the smallest value.
            float median = clonedData[(int)(data.Length*0.5f+0.5f)];
            return median - clonedData[0];
        }

        /// <summary>
        /// For traces of at least 64 points with at most 30% near-zero values, raises every point
        /// below the smallest above-zero value to that value and returns true; for example, 20
        /// drops in 100 points are all set to that minimum. Otherwise nothing changes, and false
        /// tells the caller to fill drops locally.
        /// </summary>
        private static bool HandleDropsGlobaly(float[] data)
        {
            int size = data.Length;
            if (size < 64)
            {
                return false;
            }
            float min = float.MaxValue;
            int zeroCount = 0;
            foreach (float val in data)
            {
                float y = (float)val;

                if (y <= AlmostZero)
                    ++zeroCount;
                else
                    min = min <= y ? min : y;
            }
            float zeroPercentage = (float)zeroCount / size;
            if (zeroPercentage > 0.3f)
                return false;

            for (int i = 0; i < size; ++i)
            {
                if (data[i] < min)
                    data[i] = min;
            }

            return true;
        }

        /// <summary>
        /// For each run of near-zero values, interpolates linearly from the last valid point before
        /// the run to the first valid point after it. This happens only when that distance, the run
        /// length plus one, is at most the rounded max-drop length; longer runs stay as they are. A
        /// run at the start is filled flat with the first valid value, and a run at the end flat
        /// with the last one. Example: 4 at index 10, drops at 11 and 12, and 10 at 13 give a
        /// distance of 3 and, if allowed, fill values 6 and 8.
        /// </summary>
        private void FillDrops(float[] data)
        {
            float zero = AlmostZero;
            int iStart = 0;
            int iEnd = data.Length;
            int dropStart = -1;
            float startValue = -1f;

            while (iStart < iEnd)
            {
                if (data[iStart] > zero)
                {
                    dropStart = iStart;
                    startValue = data[iStart];
                    ++iStart;
                    continue;
                }

                int dropEnd = iEnd;
                int i;
                for (i = iStart; i < iEnd; ++i)
                {
                    if (data[i] > zero)
                    {
                        dropEnd = i;
                        break;
                    }
                }

                // A trace made only of drops has nothing to interpolate from and is left
                // untouched.
                if (dropEnd == iEnd && dropStart == -1)
                    return; // no existing valid value

                if (dropStart == -1)
                    startValue = data[dropEnd];

                // Before any valid point is seen, dropStart is -1, and the model is read at index
                // 0 after rounding.
                int maxGap = (int)(0.5 + _maxDropModel.Y(dropStart));
                if (dropEnd - dropStart <= maxGap)
                {
                    float endValue = (dropEnd == iEnd ? startValue : data[dropEnd]);
                    float slope = (endValue - startValue) / (dropEnd - dropStart);
                    for (i = dropStart + 1; i < dropEnd; ++i)
                    {
                        data[i] = startValue + (i - dropStart) * slope;
                    }
                }

                // Resumes at the first valid point after the run, which the next iteration records
                // as the new drop start.
                iStart = dropEnd;
            }
        }

        /// <summary>
        /// Finds strict local minima from index 2 to size - 3 and replaces one with the mean of its
        /// neighbours when two conditions hold. Its shallower side must be at least 7 times the
        /// trace's average absolute step. It must also be at least as deep as the larger step just
        /// outside its neighbours. In a long trace with average step 1, the values 10, 10, 2, 10,
        /// 10 give a shallower side of 8, so the 2 becomes 10. Candidates are edited in order, so a
        /// replaced point can change a later candidate's outer step.
        /// </summary>
        private static void RemoveSpikyDips(float[] data)
        {
            int size = data.Length;
            double totalSlope = 0;
            List<int> candidates = new List<int>(size / 4);

            int shootingLength = 2;
            for (int i = shootingLength; i < size - shootingLength; ++i)
            {
                double slope = data[i] - data[i - 1];
                if (slope < 0)
                    slope = -slope;
                totalSlope += slope;

                if (data[i] < data[i - 1] && data[i] < data[i + 1])
                {
                    // candidate for spikes, which create valleys in EICs
                    candidates.Add(i);
                }
            }
            // Divides by the number of steps summed, which is size - 4.
            float averageDeltaY = (float)totalSlope / (size - 2 * shootingLength);
            float threhold = averageDeltaY * 7;
            foreach (int i in candidates)
            {
                float leftDelt = data[i - 1] - data[i];
                float rightDelt = data[i + 1] - data[i];
                float proposedDecrement = leftDelt < rightDelt ? leftDelt : rightDelt;
                if (proposedDecrement < threhold)
                    continue;

                float dip1 = data[i - 2] - data[i - 1];
                float dip2 = data[i + 2] - data[i + 1];
                float maxDip = dip1 > dip2 ? dip1 : dip2;
                if (proposedDecrement < 1f * maxDip)
                    continue;

                data[i] = 0.5f * (data[i - 1] + data[i + 1]);
            }
        }

        /// <summary>
        /// Convolves with a symmetric kernel, weighting k[0] at the centre and k[j] at distance j
        /// on both sides, and reflects indices at the ends. It returns a new array and leaves data
        /// unchanged.
        /// </summary>
        private float[] Smoothing(float[] data)
        {
            if (_smoothingKernel == null)
                InitializeSmoothingKernel();

            if (_smoothingKernel == null)
                return data;

            int size = data.Length;
            float[] smoothedData = new float[size];

            int kernelSize = _smoothingKernel.Length;
            for (int i = 0; i < size; ++i)
            {
                double y = _smoothingKernel[0] * data[i];
                for (int k = 1; k < kernelSize; ++k)
                {
                    y += _smoothingKernel[k] * (DataMirror(data, i - k) + DataMirror(data, i + k));
                }
                smoothedData[i] = (float)y;
            }

            return smoothedData;
        }

        /// <summary>
        /// Builds span cosine weights cos(i·π/(2·span)), where span is 1 plus half the kernel model
        /// length and at least 2, then scales them so the full symmetric window sums to 1. Example:
        /// span 2 gives 1 and 0.7071 and a denominator of 2·1.7071 - 1 = 2.4142, so the weights are
        /// 0.4142 and 0.2929, and 0.4142 + 2·0.2929 = 1.
        /// </summary>
        private void InitializeSmoothingKernel()
        {
            int span = 1 + (int)(0.5 * _smoothingKernelFunction.Y(0));
            if (span < 2)
            {
                span = 2;
            }

            _smoothingKernel = new float[span];

            double sum = 0;
            double frequency = Math.PI / (2 * span);
            for (int i = 0; i < span; ++i)
            {
                double kernelValue = Math.Cos(i * frequency);
                _smoothingKernel[i] = (float)kernelValue;
                sum += kernelValue;
            }

            float denominator = 2 * (float)sum - _smoothingKernel[0];

            // nomalize the kernel
            for (int i = 0; i < span; ++i)
            {
                _smoothingKernel[i] /= denominator;
            }
        }

        /// <summary>
        /// Reflects out-of-range indices about the end points without repeating them, so -1 reads
        /// index 1 and size reads size - 2. The kernel span must not exceed the data length, or the
        /// reflected index falls outside the array.
        /// </summary>
        private static float DataMirror(float[] data, int i)
        {
            int size = data.Length;
            if (i >= 0 && i < size)
            {
                return data[i];
            }
            if(i<0)
            {
                return data[-i];
            }

            return data[2 * size - 2 - i];
        }

        /// <summary>
        /// Length function in scans, built over the scan times, which must hold at least two
        /// entries. The constructor stores the same value, lengthInTime times scanRate, for every
        /// scan. IsConstant reports whether every scan interval exactly equals the first one.
        /// </summary>
        private class PeakWidthModel : IFunction
        {
            bool _isConstant;
            private float[] _peakWidthModel;
            private float[] _rts;

            public PeakWidthModel(float lengthInTime, float scanRate, float[] times, bool isForward)
            {
                _isConstant = true;
                _rts = times;
                float deltaT = times[1] - times[0];

                int size = times.Length;
                for (int i = 2; i < size; ++i)
                {
                    if ((times[i] - times[i - 1]) != deltaT)
                    {
                        _isConstant = false;
                        break;
                    }
                }

                _peakWidthModel = new float[size];
                for (int i = 0; i < size; ++i)
                {
                    _peakWidthModel[i] = lengthInTime * scanRate;
                }
            }

            /// <summary>
            /// Rounds x to the nearest scan index, so x must round into 0 to size - 1.
            /// </summary>
            public double Y(double x)
            {
                return _peakWidthModel[(int)(x + 0.5)];
            }

            public bool IsConstant
            {
                get { return _isConstant; }
            }
            /// <summary>
            /// Refills the model per scan from the scan times with FindLength, starting each search
            /// where the previous length reached. Once that reach passes the last scan, the
            /// remaining entries copy the current one. Only the forward direction fills entries;
            /// otherwise the new array stays at zero.
            /// </summary>
            private void CreateModel(float lengthInTime, bool isForward)
            {
                int size = _rts.Length;
                _peakWidthModel = new float[size];

                if (isForward)
                {
                    int start = 0;
                    for (int i = 0; i < size; ++i)
                    {
                        _peakWidthModel[i] = FindLength(i, start, lengthInTime, _rts);
                        start = (int)(i + _peakWidthModel[i]);

                        if (start >= size)
                        {
                            for (int j = i + 1; j < size; ++j)
                            {
                                _peakWidthModel[j] = _peakWidthModel[i];
                            }
                            break;
                        }
                    }
                }
            }

            private static float FindLength(int index, int start, float lengthInTime, float[] rts)
            {
                float rt_i = rts[index];
                int size = rts.Length;
                int end = size;

                for (int j = start; j < size; ++j)
                {
                    if (rts[j] - rt_i >= lengthInTime)
                    {
                        end = j;
                        break;
                    }
                }

                float length = end - 1 + (lengthInTime - rts[end - 1]) / (rts[end] - rts[end - 1]);
                return length - rt_i;
            }
        }
    }
}
