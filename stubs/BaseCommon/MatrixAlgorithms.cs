// Stands in for the data-system base type MatrixAlgorithms (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class MatrixAlgorithms
    {
        /// <summary>
        /// Gauss-Jordan elimination with full pivoting: a (n x n) is replaced by its inverse and
        /// b (n x m) by the solutions of a x = b.
        /// </summary>
        public static void GaussJordan(double[][] a, double[][] b)
        {
            int n = a.Length;
            int m = (b != null && b.Length > 0) ? b[0].Length : 0;
            int[] indxc = new int[n];
            int[] indxr = new int[n];
            int[] ipiv = new int[n];
            int irow = 0, icol = 0;
            for (int i = 0; i < n; i++)
            {
                double big = 0.0;
                for (int j = 0; j < n; j++)
                {
                    if (ipiv[j] != 1)
                    {
                        for (int k = 0; k < n; k++)
                        {
                            if (ipiv[k] == 0 && Math.Abs(a[j][k]) >= big)
                            {
                                big = Math.Abs(a[j][k]);
                                irow = j;
                                icol = k;
                            }
                        }
                    }
                }
                ++ipiv[icol];
                if (irow != icol)
                {
                    double[] t = a[irow]; a[irow] = a[icol]; a[icol] = t;
                    if (m > 0) { t = b[irow]; b[irow] = b[icol]; b[icol] = t; }
                }
                indxr[i] = irow;
                indxc[i] = icol;
                if (a[icol][icol] == 0.0)
                {
                    throw new ArithmeticException("GaussJordan: singular matrix");
                }
                double pivinv = 1.0 / a[icol][icol];
                a[icol][icol] = 1.0;
                for (int l = 0; l < n; l++) a[icol][l] *= pivinv;
                for (int l = 0; l < m; l++) b[icol][l] *= pivinv;
                for (int ll = 0; ll < n; ll++)
                {
                    if (ll != icol)
                    {
                        double dum = a[ll][icol];
                        a[ll][icol] = 0.0;
                        for (int l = 0; l < n; l++) a[ll][l] -= a[icol][l] * dum;
                        for (int l = 0; l < m; l++) b[ll][l] -= b[icol][l] * dum;
                    }
                }
            }
            for (int l = n - 1; l >= 0; l--)
            {
                if (indxr[l] != indxc[l])
                {
                    for (int k = 0; k < n; k++)
                    {
                        double t = a[k][indxr[l]]; a[k][indxr[l]] = a[k][indxc[l]]; a[k][indxc[l]] = t;
                    }
                }
            }
        }
    }
}
