using System;

namespace Mathematics
{
    public class Statistics
    {
        /// <summary>
        /// T-Test 画 51 页
        /// </summary>
        /// <param name="v1">sample 1</param>
        /// <param name="v2">sample 2</param>
        /// <returns>two-sided significance probability</returns>
        public static float StudentTTest(float[] v1, float[] v2)
        {
            int iN1 = v1.Length;
            int iN2 = v2.Length;
            // Each sample must be nonempty and the total above 2, so the degrees of freedom are at
            // least 1.
            if (iN1 + iN2 <= 2 || iN1 < 1 || iN2 < 1)
                throw new Exception("Statistics.StudentTTest: illegal input");

            double dSum = v1[0];
            for (int i = 1; i < iN1; i++)
                dSum += v1[i];
            double dMean1 = dSum / iN1;

            dSum = v2[0];
            for (int i = 1; i < iN2; i++)
                dSum += v2[i];
            double dMean2 = dSum / iN2;
            dSum = 0;
            foreach(float thisV in v1)
            {
                double dDif = dMean1 - thisV;
                dSum += dDif * dDif;
            }
            foreach (float thisV in v2)
            {
                double dDif = dMean2 - thisV;
                dSum += dDif * dDif;
            }
            float v = iN1 + iN2 - 2;
            // Pooled variance of both samples times (1/n1 + 1/n2).
            double dSigma = Math.Sqrt(dSum / v * (1.0 / iN1 + 1.0 / iN2));
            // A zero pooled spread returns 1 for equal means and 0 for different constant samples
            // such as {1,1} and {2,2}.
            if (dSigma == 0) // exact the same among all set, useful in the variables test
                return dMean1 == dMean2 ? 1f : 0f;
            // Two-sided p = I_(v/(v+t^2))(v/2, 1/2); t = 0 gives 1.
            double dT = (dMean1 - dMean2) / dSigma; // Student's t-distribution, for every sample set
            // p=I[v/2,1/2](v/(v+T^2))
            
            return SpecialFunction.IncompleteBetaFunction(.5f * v, .5f, (float)(v / (v + dT * dT)));
        }
    }
}
