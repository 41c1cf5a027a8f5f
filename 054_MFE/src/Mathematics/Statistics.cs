using System;

namespace Mathematics
{
    public class Statistics
    {
        public Statistics()
        {
        }

        /// <summary>
        /// Ho: the mean of the first random variable is equal to the mean of the second set.
        /// </summary>
        /// <param name="v1"></param>
        /// <param name="v2"></param>
        /// <returns>the significance probability of the difference of the means</returns>
        public static float StudentTTest(float[] v1, float[] v2)
        {
            int n1 = v1.Length;
            int n2 = v2.Length;
            // Each sample needs at least one value and together they need at least three, so df is
            // at least 1.
            if (n1 + n2 <= 2 || n1 < 1 || n2 < 1)
            {
                throw new Exception("Statistics.StudentTTest: illegal input");
            }
            double dMean1 = v1[0];
            for (int i = 1; i < n1; i++)
            {
                dMean1 += v1[i];
            }
            dMean1 /= n1;
            double dMean2 = v2[0];
            for (int i = 1; i < n2; i++)
            {
                dMean2 += v2[i];
            }
            dMean2 /= n2;
            // This is the pooled sum of squared deviations from both samples, divided below by df
            // = n1+n2-2.
            double dV = 0;
            for (int i = 0; i < n1; i++)
            {
                double d = dMean1 - v1[i];
                dV += d * d;
            }
            for (int i = 0; i < n2; i++)
            {
                double d = dMean2 - v2[i];
                dV += d * d;
            }
            float df = n1 + n2 - 2;
            double dTmp = Math.Sqrt(dV / df * (1.0 / n1 + 1.0 / n2));
            // With zero spread and equal means the test returns p=1. With zero spread but
            // different means it returns 0.
            if (dTmp == 0)
            {
                return dMean1 == dMean2 ? 1.0f : 0.0f;
            }
            double dT = (dMean1 - dMean2) / dTmp;
            // The two-sided p-value is I_{df/(df+t²)}(df/2, 1/2).
            return SpecialFunction.IncompleteBetaFunction(
                df * 0.5f, 0.5f, (float)(df / (df + dT * dT)));
        }
    }
}
