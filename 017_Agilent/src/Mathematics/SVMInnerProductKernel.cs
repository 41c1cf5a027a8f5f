using System;

namespace Mathematics
{
    class SVMInnerProductKernel:ISVMKernelProvider
    {
        /// <summary>
        /// Computed once per vector array: a later call with the same array returns early, one with
        /// another array rebuilds the matrix.
        /// </summary>
        public void Initialize(Vector[] aVectors)
        { 
        // K(i,j)=vi*vj=(v1i*v1j+...+vpi*vpj)
            if (m_matrix != null && m_vectors == aVectors)
                return; // the matrix need to be calculated once per vector array
            m_vectors = aVectors;
            int count = aVectors.Length;
            m_matrix = new MatrixSymmetric(count);
            for (int i = 0; i < count; ++i)
            {
                for (int j = 0; j <= i; ++j)
                {
                    // Only the lower triangle is filled; the matrix is symmetric.
                    m_matrix[i, j] = aVectors[i] * aVectors[j];
                }
            }
            double sum = 0;
            for (int i = 0; i < count; ++i)
            {
                sum += m_matrix[i, i];
            }
            // Scales the vectors so that the mean of K(i,i) becomes 1. The entries are scaled by
            // the factor squared because each is a product of two vectors: diagonals 4 and 16 give
            // a factor of 1/sqrt(10) and divide the matrix by 10.
            m_normalizationFactor = 1.0 / Math.Sqrt(sum/count);
            double normalizationFactor2 = m_normalizationFactor * m_normalizationFactor;
            m_matrix = (MatrixSymmetric)(normalizationFactor2 * m_matrix);
        }
        public double NormalizationFactor
        {
            get
            {
                return m_normalizationFactor; 
            }
        }
        public double K(int i, int j)
        {
            return m_matrix[i,j];
        }
        MatrixSymmetric m_matrix;
        Vector[] m_vectors;
        double m_normalizationFactor;
    }
}
