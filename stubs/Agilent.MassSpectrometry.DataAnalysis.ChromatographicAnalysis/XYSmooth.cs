// Stands in for the chromatographic-analysis smoothing: Gaussian and Savitzky-Golay filters over Y arrays.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>Polynomial order of a Savitzky-Golay filter: quadratic/cubic or quartic/quintic.</summary>
    public enum SGOrd
    {
        Cub = 3,
        Quint = 5,
    }

    public interface IXYSmooth
    {
        void GaussianSmooth(float[] y, int functionWidth, double gaussianWidth, ref float[] smoothed);
        void SGSmooth(double[] x, float[] y, int functionWidth, int order, int derivative, ref float[] smoothed);
    }

    public class XYSmooth : IXYSmooth
    {
        /// <summary>
        /// Weighted moving average over functionWidth points with Gaussian weights of standard
        /// deviation gaussianWidth (in points); near the ends the weights of the points present are
        /// renormalised.
        /// </summary>
        public void GaussianSmooth(float[] y, int functionWidth, double gaussianWidth, ref float[] smoothed)
        {
            int half = Math.Max(functionWidth, 1) / 2;
            double sigma = gaussianWidth > 0.0 ? gaussianWidth : Math.Max(half, 1) / 2.0;
            double[] w = new double[2 * half + 1];
            for (int k = -half; k <= half; k++)
                w[k + half] = Math.Exp(-0.5 * (k / sigma) * (k / sigma));
            smoothed = Convolve(y, w);
        }

        /// <summary>
        /// Savitzky-Golay smoothing: each point is the value at its centre of the least-squares
        /// polynomial (order 2 for Cub, 4 for Quint, the even order with the same smoothing
        /// weights) over functionWidth points; near the ends the window is shortened symmetrically.
        /// </summary>
        public void SGSmooth(double[] x, float[] y, int functionWidth, int order, int derivative, ref float[] smoothed)
        {
            int degree = order >= (int)SGOrd.Quint ? 4 : 2;
            int half = Math.Max(functionWidth, 1) / 2;
            int n = y.Length;
            smoothed = new float[n];
            for (int i = 0; i < n; i++)
            {
                int h = Math.Min(half, Math.Min(i, n - 1 - i));
                int d = Math.Min(degree, 2 * h);
                double[] c = Coefficients(h, d);
                double s = 0.0;
                for (int k = -h; k <= h; k++)
                    s += c[k + h] * y[i + k];
                smoothed[i] = (float)s;
            }
        }

        private static float[] Convolve(float[] y, double[] w)
        {
            int half = w.Length / 2;
            float[] result = new float[y.Length];
            for (int i = 0; i < y.Length; i++)
            {
                double s = 0.0, sw = 0.0;
                for (int k = -half; k <= half; k++)
                {
                    int j = i + k;
                    if (j < 0 || j >= y.Length)
                        continue;
                    s += w[k + half] * y[j];
                    sw += w[k + half];
                }
                result[i] = (float)(s / sw);
            }
            return result;
        }

        /// <summary>Smoothing weights of a window of 2h+1 points for a polynomial of the given degree.</summary>
        private static double[] Coefficients(int h, int degree)
        {
            int m = degree + 1;
            double[][] ata = new double[m][];
            for (int r = 0; r < m; r++)
            {
                ata[r] = new double[m];
                for (int c = 0; c < m; c++)
                    for (int k = -h; k <= h; k++)
                        ata[r][c] += Math.Pow(k, r + c);
            }
            double[][] rhs = new double[m][];
            for (int r = 0; r < m; r++)
                rhs[r] = new double[] { r == 0 ? 1.0 : 0.0 };
            MatrixAlgorithms.GaussJordan(ata, rhs);
            double[] coeff = new double[2 * h + 1];
            for (int k = -h; k <= h; k++)
                for (int r = 0; r < m; r++)
                    coeff[k + h] += rhs[r][0] * Math.Pow(k, r);
            return coeff;
        }
    }
}
