/*
 * Maps fractional sample indexes to m/z by linear interpolation in a supplied m/z array, extending
 * linearly past either end with the edge spacing. It also supplies a peak-width function in
 * samples: the m/z width at that point divided by the local m/z spacing, times a scale. Both
 * computations read neighbouring entries, so the array needs at least two values.
 */
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mfe
{
    /// <summary>
    /// Map between TI and M/Z
    /// </summary>
    internal class XYArrayTimeMZMapper : ITimeMzMapper
    {
        private double[] m_mzArray;
        private IFunction m_peakWidthFunctionInMZ;

        public XYArrayTimeMZMapper(double[] mzArray, IFunction peakWidthFunctionInMZ)
        {
            m_mzArray = mzArray;
            m_peakWidthFunctionInMZ = peakWidthFunctionInMZ;
        }

        public double GetMZ(double dataIndex)
        {
            return GetMZ(dataIndex, m_mzArray);
        }

        public IFunction GetScaledPeakWidthFunction(float scale)
        {
            return new ScaledPeakWidthFunction(m_mzArray, m_peakWidthFunctionInMZ, scale);
        }

        private class ScaledPeakWidthFunction : IFunction
        {
            private IFunction m_peakWidthFunctionInMZ;
            private float m_scale;
            private double[] m_mzArray;

            public ScaledPeakWidthFunction(double[] mzArray, IFunction peakWidthFunctionInMZ, float scale)
            {
                m_mzArray = mzArray;
                m_peakWidthFunctionInMZ = peakWidthFunctionInMZ;
                m_scale = scale;
            }

            #region IFunction Members

            /// <summary>
            /// The spacing used is that of the interval containing x, or the edge interval at the
            /// ends. x = 4.3 and x = 4.7 both use mz[5] − mz[4]. A width of 0.02 with spacing 0.005
            /// and scale 1 gives 4 samples.
            /// </summary>
            public double Y(double x)
            {
                double mz = GetMZ(x, m_mzArray);
                double widthInMZ = m_peakWidthFunctionInMZ.Y(mz);
                double meanInterval = 0;
                int middleIndex = (int)(0.5 + x);
                int high = m_mzArray.Length - 1;
                if (middleIndex == high)
                {
                    meanInterval = m_mzArray[high] - m_mzArray[high - 1];
                }
                else if (middleIndex == 0)
                {
                    meanInterval = m_mzArray[1] - m_mzArray[0];
                }
                else
                {
                    if (x >= middleIndex)
                    {
                        meanInterval = m_mzArray[middleIndex + 1] - m_mzArray[middleIndex];
                    }
                    else
                    {
                        meanInterval = m_mzArray[middleIndex] - m_mzArray[middleIndex - 1];
                    }
                }
                return m_scale * widthInMZ / meanInterval;
            }

            /// <summary>
            /// Not constant, because the result depends on the local m/z spacing.
            /// </summary>
            public bool IsConstant
            {
                get { return false; }
            }

            #endregion
        }

        /// <summary>
        /// Below 0 the value is extrapolated with the first spacing, so index −1 gives mz[0] −
        /// (mz[1] − mz[0]). Above the last index it uses the last spacing. Inside the range it
        /// interpolates, so 2.5 gives mz[2] + 0.5·(mz[3] − mz[2]). Exactly at the last index it
        /// returns mz[high].
        /// </summary>
        private static double GetMZ(double dataIndex, double[] mzArray)
        {
            int high = mzArray.Length - 1;
            if (dataIndex < 0)
            {
                return mzArray[0] + (mzArray[1] - mzArray[0]) * dataIndex;
            }
            else if (dataIndex > high)
            {
                return mzArray[high] + (mzArray[high] - mzArray[high - 1]) * (dataIndex - high);
            }
            else
            {
                int lower = (int)dataIndex;
                double mz = mzArray[lower];
                if (lower < high)
                {
                    mz += (mzArray[lower + 1] - mz) * (dataIndex - lower);
                }
                return mz;
            }
        }
    }
}
