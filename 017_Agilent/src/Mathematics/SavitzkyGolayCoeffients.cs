using System;
using System.Collections.Generic;

namespace Mathematics
{
    /// <summary>
    /// this class is used for generating filter coefficients for the Savitzky-Golay filter
    /// </summary>
    public class SavitzkyGolayCoeffients
    {
        /// <summary>
        /// the returned array holds nL+nR+1 coefficients, element k+nL is the coefficient for the offset k in [-nL, nR]
        /// </summary>
        /// <param name="polynomialDegree">fitting polynomial degree(2,4,6...)</param>
        /// <param name="pointCountOnLeft"></param>
        /// <param name="pointCountOnRight"></param>
        /// <returns></returns>
        public static float[] GetCoefficients(byte polynomialDegree, short pointCountOnLeft, short pointCountOnRight)
        {
            // A window of nL+nR+1 points needs at least degree+1 points to fix the polynomial.
            if (pointCountOnLeft + pointCountOnRight < polynomialDegree)
                throw new Exception();
            CoefficientID id = new CoefficientID(polynomialDegree, pointCountOnLeft, pointCountOnRight);
            float[] coeffVector = null;
            // The lock makes the lookup and the insertion atomic. Cached arrays are shared by all
            // callers, so a caller changing a returned array changes it for everyone.
            lock(m_table)
            {
                if (m_table.ContainsKey(id))
                {
                    coeffVector = m_table[id];
                }
                else
                {
                    coeffVector = CalculateCoefficients(polynomialDegree, pointCountOnLeft, pointCountOnRight);
                    m_table.Add(id, coeffVector);
                }
            }
            return coeffVector;
        }

        /// <summary>
        /// The coefficient(C[]) will be returned from this method.
        /// </summary>
        /// <param name="M"></param>
        /// <param name="nL"></param>
        /// <param name="nR"></param>
        /// <returns></returns>
        private static float[] CalculateCoefficients(byte M, short nL, short nR)
        {
            // Entry (j, i-j) depends only on i: it is the sum of k^i over offsets k from -nL to
            // nR.
            MatrixSymmetric matrix = new MatrixSymmetric(M + 1);
            int convolutionLength = nL + nR + 1;
            double[] u_k_powerSum = new double[convolutionLength];
            for (int i = 0; i < convolutionLength; ++i)
            {
                // u_k_powerSum[n] holds (n-nL)^i for the current i.
                u_k_powerSum[i] = 1.0; // 1^0
            }
            for (int i = 0; i <= 2 * M; ++i)
            {
                double powerSum = 0.0; // S
                for (int n = 0; n < convolutionLength; ++n)
                {
                    powerSum += u_k_powerSum[n];
                }
                int upLimit = M < i ? M : i;
                // Only entries with j >= i-j are set, which covers one triangle of the symmetric
                // matrix.
                int lowLimit = (i + 1) / 2;
                for (int j = lowLimit; j <= upLimit; ++j)
                {
                    matrix[j, i - j] = powerSum;
                }
                // Skips the power 2M+1, which would never be used.
                if (i == 2 * M) break; // final calculation
                for (int n = 0; n < convolutionLength; ++n) // next u^(i+1)
                {
                    u_k_powerSum[n] *= (n - nL);
                }
            }
            MatrixSquare inverse = !matrix;
            double[] aVector = new double[M + 1];
            for (int j = 0; j <= M; ++j)
            {
                // Row 0 of the inverse gives the smoothing weights; the weight at offset k is sum
                // a_j*k^j. With M=0 and nL=nR=2, all five weights are 0.2, a moving average.
                aVector[j] = inverse[0, j];
            }
            float[] coefficients = new float[convolutionLength]; // note that the index is reverted, that is, index[k] corresponds to power -(k-nL). Anyway,
            // the coeffiencts are symmetrical. This is for the sake of convenience
            for (int k = -nL; k <= nR; ++k) // smooth polynomial
            {
                double sum = 0.0;
                double power = 1.0; // k^ii
                for (int ii = 0; ii <= M; ++ii)
                {
                    sum += aVector[ii] * power;
                    power *= k;
                }
                coefficients[k + nL] = (float)sum;

            }
            return coefficients;
        }
        /// <summary>
        /// Cache key. The hash is a sum, so (2,3,4) and (2,4,3) collide, but Equals still tells
        /// them apart.
        /// </summary>
        private struct CoefficientID
        {
            public CoefficientID(byte m, short nL, short nR)
            {
                m_m = m;
                m_nL = nL;
                m_nR = nR;
            }
            public override bool Equals(object obj)
            {
                if (!(obj is CoefficientID))
                    return false;
                return this.Equals((CoefficientID)obj);
            }
            public bool Equals(CoefficientID id)
            {
                return m_m == id.m_m && m_nL == id.m_nL && m_nR == id.m_nR;
            }
            public override int GetHashCode()
            {
                return m_m.GetHashCode() + m_nL.GetHashCode() + m_nR.GetHashCode();
            }

            byte m_m;
            short m_nL;
            short m_nR;
        }
        /// <summary>
        /// Shared across threads and guarded by lock(m_table).
        /// </summary>
        static Dictionary<CoefficientID, float[]> m_table = new Dictionary<CoefficientID, float[]>();
    }
}
