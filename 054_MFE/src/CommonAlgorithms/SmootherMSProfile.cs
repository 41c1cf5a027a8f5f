/*
 * Smooths a profile intensity array with Savitzky–Golay passes whose window width varies along the
 * array. The nested provider turns a width function of data index and a pass strength into a
 * kernel, and KernelVaringSmoother applies that kernel at each point. Each strength in the list
 * gives one pass over the previous pass's output, and negative results are then set to zero.
 */
using Agilent.MassSpectrometry.DataAnalysis;
using BasicTypes;
using Mathematics;

namespace CommonAlgorithms
{
    public class SmootherMSProfile
    {
        public static readonly float SmoothingLength = 0.3f;

        private class SavitzkyGolayKernelProvider : KernelVaringSmoother.IKernelProvider
        {
            private const byte MaxPolynomialDegree = 4;

            /// <summary>
            /// Maps a data index to the number of points on each side of the kernel centre.
            /// </summary>
            private IFunction m_smoothingLenth = null;

            public SavitzkyGolayKernelProvider(IFunction oneWaySmoothingLenth)
            {
                m_smoothingLenth = oneWaySmoothingLenth;
            }

            public float[] GetKernel(int dataIndex, float strength, out ushort kernelStartOffset)
            {
                // Rounded one-way width; for example, a width of 2.4 at strength 1 gives 2.9,
                // truncated to 2 points on each side.
                short oneWaySize = (short)((m_smoothingLenth.Y(dataIndex) * strength) + 0.5);

                byte polynomDegree = MaxPolynomialDegree;
                if (oneWaySize == 1)
                {
                    polynomDegree = 2;
                }

                // The offset equals the one-way width, which centres the kernel on the point being
                // smoothed.
                kernelStartOffset = (ushort)oneWaySize;
                if (oneWaySize == 0)
                {
                    // A width of 0 gives a single unit weight, so the point is left unchanged.
                    return new float[1] { 1.0f };
                }
                else
                    if (oneWaySize == 1)
                    {
                        // A width of 1 gives only three points, so a degree-2 fit is used instead
                        // of degree 4.
                        return SavitzkyGolayCoeffients.GetCoefficients(2, 1, 1);
                    }
                    return SavitzkyGolayCoeffients.GetCoefficients(polynomDegree, oneWaySize, oneWaySize);
            }
        }

        private KernelVaringSmoother.IKernelProvider m_kernelProvider = null;
        private float[] m_strengths = null;

        public SmootherMSProfile(IFunction smoothingLenth, float[] strengths)
        {
            m_kernelProvider = new SavitzkyGolayKernelProvider(smoothingLenth);
            m_strengths      = strengths;
        }

        public MSProfile Smooth(MSProfile raw)
        {
            float[] newIntensities = this.Smooth(raw.DataArray);
            MSProfile smoothedProfile = raw.Clone(newIntensities);

            return smoothedProfile;
        }

        public float[] Smooth(float[] raw)
        {
            // With no strengths, vals is the caller's own array, so the clamp below writes into
            // it.
            float[] vals = raw;

            foreach (float strength in m_strengths)
            {
                float strengthCurrent = (float)strength;
                vals = KernelVaringSmoother.Smooth(vals, m_kernelProvider, strengthCurrent);
            }

            // Negative intensity is nonphysical. It may be reported, though, if we AFT smoothing to peaks
            // close to the spectrum edges. Have never observed negative peaks. Cheking for the case when
            // one happen just for extra safety.
            int count = vals.Length;
            for (int i = 0; i < count; i++)
            {
                if (vals[i] < 0.0f)
                {
                    vals[i] = 0.0f;
                }
            }

            return vals;
        }
    }
}
