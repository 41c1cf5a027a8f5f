/*
 * Implements dense matrices whose rows and columns may start at any index, stored as jagged double
 * arrays, with a square subclass that inverts by Gauss-Jordan elimination and a symmetric one that
 * keeps only the lower triangle and solves by Cholesky factorization. The indexer subtracts
 * RowStart and ColStart and MemAlloc is virtual, so Clone and the operators rebuild results of an
 * operand's runtime type by reflection. A singular value decomposition feeds
 * PrincipalComponentAnalysis, which orders singular values descending through an index map;
 * MinSpanningTree grows a tree from a symmetric dissimilarity matrix, and RangeDouble is a closed
 * interval.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Mathematics
{

    /// <summary>
    /// Rows are held as separate arrays, so rows can be swapped by reference and subclasses may
    /// give rows different lengths; RowSize and ColSize describe the logical shape, not the
    /// storage.
    /// </summary>
    public class Matrix
    {
        /// <summary>
        /// Storage row r holds logical row r + RowStart and storage column c holds logical column c
        /// + ColStart.
        /// </summary>
        protected double[][] m_data;
        /// <summary>
        /// Offsets stay zero unless a constructor taking starts, Clone, an operator or
        /// SingularValueDecomposition sets them.
        /// </summary>
        private int _rowStart;
        private int _colStart;

        /// <summary>
        /// Leaves m_data null; Activator.CreateInstance(type, true) can reach it, and every caller
        /// here then runs MemAlloc or assigns m_data before use.
        /// </summary>
        protected Matrix()
        {
        }

        public Matrix(int rowSize, int colSize)
        {
            // MemAlloc is virtual, so when a subclass is constructed its override runs here;
            // MatrixSymmetric therefore gets triangular rows already from this base constructor.
            MemAlloc(rowSize, colSize);
        }

        public Matrix(int rowSize, int colSize, int rowStart, int colStart)
        {
            MemAlloc(rowSize, colSize);
            // Starts are set after allocation; the storage shape does not depend on them.
            _rowStart = rowStart;
            _colStart = colStart;
        }

        // proper for general purpose and Jagged array
        public Matrix(double[][] data)
        {
            // Only the first and last row lengths are compared, and the array is kept by reference
            // without copying, so later changes through either side are shared; both starts remain
            // zero.
            if (data[0].Length != data.Last().Length)
            {
                throw new Exception();
            }
            this.m_data = data;
        }

        public Int32 RowStart
        {
            get { return _rowStart; }
        }

        public Int32 ColStart
        {
            get { return _colStart; }
        }

        public Int32 RowSize
        {
            get { return m_data.Length; }
        }

        public Int32 ColSize
        {
            get
            {
                // Returns the longer of the first and last rows so triangular storage reports its
                // full width: for a 3x3 MatrixSymmetric the rows have lengths 1, 2 and 3, giving
                // 3.
                int c1 = m_data[0].Length;
                int c2 = m_data[m_data.Length - 1].Length;
                if (c1 >= c2)
                {
                    return c1;
                }
                else
                {
                    return c2;
                }
            }
        }
        // row and col are given in the same space convention with the matrix 
        // one could use int row, int col solely as computed indices;
        // but to be consistent with (for instance) Vector index convention
        // I use the given space convention
        public virtual Double this[Int32 row, Int32 col]
        {
            get
            {
                // Logical indices are shifted to storage positions: with RowStart 1 and ColStart
                // 5, this[1, 5] reads m_data[0][0].
                return m_data[row - _rowStart][col - _colStart];
            }
            set
            {
                m_data[row - _rowStart][col - _colStart] = value;
            }
        }

        public Boolean IsInSameSpace(Matrix m)
        {
            // Same space means equal sizes and equal starts in both directions, which the addition
            // operator needs so one index pair addresses matching elements of both operands.
            if (RowSize != m.RowSize)
                return false;

            if (RowStart != m.RowStart)
                return false;
            
            if (ColSize != m.ColSize)
                return false;
            
            if (ColStart != m.ColStart)
                return false;

            return true;
        }

        // In Jagged array: should swap just m_data entry pointers
        // Critical! May depend on eventual real type of this !!!
        public void SwapRow(Int32 row1, Int32 row2)
        {
            // get real run time type
            Type type = this.GetType();
            // The comparison is on the exact runtime type; swapping whole rows or columns of the
            // triangular storage would mix rows of different lengths.
            if (type == typeof(MatrixSymmetric))
            {
                throw new Exception("Cannot swap rows of symmetric matrix");
            }
            // Only row references are exchanged, so the cost does not grow with the column count;
            // indices are logical and shifted by RowStart.
            double[] rowTemp = m_data[row1 - _rowStart];
            m_data[row1 - _rowStart] = m_data[row2 - _rowStart];
            m_data[row2 - _rowStart] = rowTemp;
        }

        // In Jagged array: should swap just relevant entries in every row
        // Critical! May depend on eventual real type of this !!!
        public void SwapCol(Int32 col1, Int32 col2)
        {
            // get real run time type
            Type type = this.GetType();
            if (type == typeof(MatrixSymmetric))
            {
                throw new Exception("Cannot swap columns of symmetric matrix");
            }
            // Each row swaps the two entries in place; indices are logical and shifted by
            // ColStart.
            foreach (double[] dataRow in m_data)
            {
                double temp = dataRow[col1 - _colStart];
                dataRow[col1 - _colStart] = dataRow[col2 - _colStart];
                dataRow[col2 - _colStart] = temp;
            }
        }

        public Matrix Clone()
        {
            // The nonPublic flag lets reflection use the protected parameterless constructors, so
            // the copy has the same runtime type, and the virtual MemAlloc then gives it matching
            // storage.
            Matrix newMatrix = (Matrix)Activator.CreateInstance(GetType(), true);
            newMatrix.MemAlloc(RowSize, ColSize);
            newMatrix._colStart = ColStart;
            newMatrix._rowStart = RowStart;
            int rowIndex;
            int colIndex;
            int rowEnd = RowSize - 1 + RowStart;
            int colEnd = ColSize - 1 + ColStart;
            for (rowIndex = RowStart; rowIndex <= rowEnd; rowIndex++)
            {
                for (colIndex = ColStart; colIndex <= colEnd; colIndex++)
                {
                    // Copying through the indexer lets a subclass mapping decide where each value
                    // lands; for MatrixSymmetric both (r, c) and (c, r) write the same stored
                    // cell.
                    newMatrix[rowIndex, colIndex] = this[rowIndex, colIndex];
                }
            }
            return newMatrix;
        }

        // addition of two matrices of the same space
        public static Matrix operator +(Matrix m1, Matrix m2)
        {
            // Differing sizes or starts throw ApplicationException before any allocation.
            if (!m1.IsInSameSpace(m2))
            {
                throw new ApplicationException("incompatible matrices can not be added");
            }

            Matrix newM;
            // two matrices m1 m2 actually are objects of diffeent classes with different construction and manipulation
            // because of the pure implementation technique: we cannot make static addition represent this diffrence but should do it by brute force
            // the newM should belong to the more privileged class among m1 and m2

            // step 1: get the class type of m1 and m2          
            Type m1Type = m1.GetType();
            Type m2Type = m2.GetType();

            // step 2: decide which one is more privileged; proper when one is super and one is sub                     
            if (m1Type == m2Type)
            {
                newM = (Matrix)Activator.CreateInstance(m1Type, true);
            }
            // the newM should belong to the more privileged class among m1 and m2
            else if (m1Type.IsSubclassOf(m2Type))
            {
                newM = (Matrix)Activator.CreateInstance(m2Type, true);
            }
            // default: make m1 more privileged
            else
            {
                newM = (Matrix)Activator.CreateInstance(m1Type, true);
            }

            // Size and starts come from m1; IsInSameSpace has already made them equal to m2's.
            newM.MemAlloc(m1.RowSize, m1.ColSize);
            newM._rowStart = m1.RowStart;
            newM._colStart = m1.ColStart;
            int rowIndex;
            int colIndex;
            int rowEnd = m1.RowSize - 1 + m1.RowStart;
            int colEnd = m1.ColSize - 1 + m1.ColStart;
            for (rowIndex = m1.RowStart; rowIndex <= rowEnd; rowIndex++)
            {
                for (colIndex = m1.ColStart; colIndex <= colEnd; colIndex++)
                {
                    // Summing each logical element through the indexers lets each operand resolve
                    // its own storage, such as a mirrored triangle.
                    newM[rowIndex, colIndex] = m1[rowIndex, colIndex] + m2[rowIndex, colIndex];
                }
            }
            return newM;
        }

        // Matrix*Vector
        public static Vector operator *(Matrix m, Vector v)
        {
            int colIndex;
            int colStart = m.ColStart;
            int colEnd = colStart + m.ColSize - 1;
            // The vector must start where the matrix columns start and have ColSize elements;
            // otherwise an exception is thrown.
            if (v.IndexStart != colStart || v.Size != m.ColSize)
            {
                throw new Exception("Matrix *: m and v are not compatible");
            }
            int rowIndex;
            int rowStart = m.RowStart;
            int rowEnd = rowStart + m.RowSize - 1;
            // The result vector is indexed like the matrix rows, starting at RowStart, and each
            // entry is the dot product of one row with v.
            Vector newV = new Vector(m.RowSize, rowStart);
            for (rowIndex = rowStart; rowIndex <= rowEnd; rowIndex++)
            {
                double val = 0.0;
                for (colIndex = colStart; colIndex <= colEnd; colIndex++)
                {
                    val = val + m[rowIndex, colIndex] * v[colIndex];
                }
                newV[rowIndex] = val;
            }
            return newV;
        }

        // Matrix=Scalar*Matrix
        public static Matrix operator *(double scalor, Matrix m)
        {
            // The copy has the runtime type and storage shape of m, so the raw arrays line up
            // element by element.
            Matrix newM = (Matrix)Activator.CreateInstance(m.GetType(), true);
            newM.MemAlloc(m.RowSize, m.ColSize);
            newM._rowStart = m.RowStart;
            newM._colStart = m.ColStart;

            int i, j;
            // Looping over raw storage instead of the indexer scales a triangular MatrixSymmetric
            // once per stored value.
            for (i = 0; i < m.m_data.Length; i++)
            {
                for (j = 0; j < m.m_data[i].Length; j++)
                {
                    newM.m_data[i][j] = scalor * m.m_data[i][j];
                }
            }
            return newM;
        }

        // Vector=Transpose(Matrix)*Vector
        /// <summary>
        /// Operator: x=A^b
        ///  computes x = transpose(A)*b
        /// </summary>
        /// <param name="A">A matrix with size m*n</param>
        /// <param name="b">vector of size m</param>
        public static Vector operator ^(Matrix A, Vector b)
        {
            // b needs RowSize elements; the result has ColSize elements.
            if (b.Size != A.RowSize)
            {
                throw new Exception("Matrix *: A and b are not compatible");
            }
            Vector newVec = new Vector(A.ColSize);
            for (int i = 0; i < A.ColSize; i++)
            {
                double val = 0.0;
                for (int j = 0; j < b.Size; j++)
                {
                    // Element (i, j) of the transpose is read as A[j, i] in A's logical space,
                    // while b and the result are addressed by zero-based positions j and i.
                    val = val + A[j + A.RowStart, i + A.ColStart] * b[j];
                }
                newVec[i] = val;
            }
            return newVec;
        }

        // singular value decomposition method
        public void SingularValueDecomposition(out Matrix U, out MatrixSquare V, out Vector w)
        {
            // Decomposes this RowSize x ColSize matrix as U * diag(w) * transpose(V) on a
            // zero-based copy, so the matrix itself is unchanged; RowSize must be at least ColSize
            // or SVdecomposition throws. Singular values come back non-negative and in the order
            // the iteration leaves them; no sorting is done here.
            int i, j;

            int rowSize = this.RowSize;
            int colSize = this.ColSize;

            // A starts as a zero-based copy and is overwritten by SVdecomposition with the columns
            // of U.
            double[][] A = new double[rowSize][];

            for (i = 0; i < rowSize; i++)
            {
                A[i] = new double[colSize];
                for (j = 0; j < colSize; j++)
                {
                    A[i][j] = this[i + RowStart, j + ColStart];
                }
            }

            double[] W = new double[colSize];
            double[][] vData = new double[colSize][];
            for (j = 0; j < colSize; j++)
            {
                vData[j] = new double[colSize];
            }

            SVdecomposition(A, W, vData);

            // U takes over the array A directly, keeping this matrix's starts; V is ColSize x
            // ColSize with both starts at ColStart because its rows and columns both index the
            // original columns.
            U = new Matrix();
            U.m_data = A;
            U._rowStart = RowStart;
            U._colStart = ColStart;

            V = new MatrixSquare();
            V.m_data = vData;
            V._colStart = V._rowStart = ColStart;

            // w is indexed from ColStart, one singular value per original column.
            w = new Vector(colSize, ColStart);
            for (i = 0; i < colSize; i++)
            {
                w[i + ColStart] = W[i];
            }
        }

        /// <summary>
        /// This memory allocation method should be consistent with the constructors of Matrix
        /// </summary>
        protected virtual void MemAlloc(int rowSize, int colSize)
        {
            // Gives each row the same length; MatrixSymmetric overrides this with triangular rows,
            // and Clone and the operators rely on that override to size their results.
            m_data = new double[rowSize][];
            for (int i = 0; i < rowSize; i++)
            {
                m_data[i] = new double[colSize];
            }
        }

        private static void SVdecomposition(double[][] A, double[] W, double[][] V)
        {
            // Works in place in four phases: Householder reduction of A to bidiagonal form, with
            // the diagonal in W and the superdiagonal in rv1; accumulation of the right
            // transformations into V; accumulation of the left transformations into A, which
            // becomes U; and implicit-shift QR sweeps with Givens rotations that drive rv1 to
            // zero. W and V must be preallocated with colCount entries.
            int rowCount = A.Length;
            int colCount = A[0].Length;

            // Throws before anything changes when there are fewer rows than columns; later index
            // ranges rely on rowCount >= colCount.
            if (rowCount < colCount)
                throw new Exception("SVD: matrix row count cannot be smaller than column count");

            double c, d, f, g, h, s, x, y, z;
            // rv1 holds the superdiagonal; rv1[0] is set from y * g while both are zero, so it
            // starts at zero.
            double[] rv1 = new double[colCount];

            double dm = 0.0;
            c = dm;
            y = dm;
            g = dm;
            int l = int.MinValue;
            // Phase one: for column i, one reflection zeroes the entries below the diagonal, then
            // a second one zeroes row i to the right of the superdiagonal.
            for (int i = 0; i < colCount; i++)
            {
                l = i + 1;
                rv1[i] = y * g;
                double dm1 = 0.0;
                y = dm1;
                s = dm1;
                g = dm1;
                if (i <= rowCount - 1)
                {
                    for (int k = i; k < rowCount; k++)
                    {
                        // The column is divided by the sum of its absolute values y before
                        // squaring, so s cannot overflow or underflow, and multiplied back by y
                        // afterwards; a zero column skips the reflection and leaves g at zero.
                        y = y + Math.Abs(A[k][i]);
                    }
                    if (y != 0.0)
                    {
                        for (int k = i; k < rowCount; k++)
                        {
                            A[k][i] = A[k][i] / y;
                            s = s + A[k][i] * A[k][i];
                        }
                        f = A[i][i];
                        // g takes the sign opposite to f so that f - g adds magnitudes and avoids
                        // cancellation; h = f*g - s equals minus half the squared length of the
                        // reflection vector, so f = s / h applies the reflection to each later
                        // column.
                        g = -SIGN(Math.Sqrt(s), f);
                        h = f * g - s;
                        A[i][i] = f - g;
                        for (int j = l; j < colCount; j++)
                        {
                            s = 0.0;
                            for (int k = i; k < rowCount; k++)
                            {
                                s += A[k][i] * A[k][j];
                            }
                            f = s / h;
                            for (int k = i; k < rowCount; k++)
                            {
                                A[k][j] += f * A[k][i];
                            }
                        }
                        for (int k = i; k < rowCount; k++)
                        {
                            A[k][i] *= y;
                        }
                    }
                }
                // Diagonal element i of the bidiagonal form, restored to the original scale by y.
                W[i] = y * g;
                double dm2 = 0.0;
                y = dm2;
                s = dm2;
                g = dm2;
                // The row reflection is skipped for the last column because no entry lies beyond
                // its superdiagonal; rv1 temporarily holds the reflection vector divided by h.
                if ((i <= rowCount - 1) && (i != colCount - 1))
                {
                    for (int k = l; k < colCount; k++)
                    {
                        y = y + Math.Abs(A[i][k]);
                    }
                    if (y != 0.0)
                    {
                        for (int k = l; k < colCount; k++)
                        {
                            A[i][k] = A[i][k] / y;
                            s = s + A[i][k] * A[i][k];
                        }
                        f = A[i][l];
                        g = -SIGN(Math.Sqrt(s), f);
                        h = f * g - s;
                        A[i][l] = f - g;
                        for (int k = l; k < colCount; k++)
                        {
                            rv1[k] = A[i][k] / h;
                        }
                        for (int j = l; j < rowCount; j++)
                        {
                            s = 0.0;
                            for (int k = l; k < colCount; k++)
                            {
                                s += A[j][k] * A[i][k];
                            }
                            for (int k = l; k < colCount; k++)
                            {
                                A[j][k] += s * rv1[k];
                            }
                        }
                        for (int k = l; k < colCount; k++)
                        {
                            A[i][k] *= y;
                        }
                    }
                }
                // c tracks the largest |W[i]| + |rv1[i]|, the scale below which later entries
                // count as negligible.
                c = FMAX(c, Math.Abs(W[i]) + Math.Abs(rv1[i]));
            }
            // Phase two builds V from the last column back, using the row reflection vectors left
            // in A; g and l carry over from the previous pass of this loop.
            for (int i = colCount - 1; i >= 0; i--)
            {
                if (i < colCount - 1)
                {
                    if (g != 0.0)
                    {
                        for (int j = l; j < colCount; j++)
                        {
                            V[j][i] = A[i][j] / A[i][l] / g;
                        }
                        for (int j = l; j < colCount; j++)
                        {
                            s = 0.0;
                            for (int k = l; k < colCount; k++)
                            {
                                s = s + A[i][k] * V[k][j];
                            }
                            for (int k = l; k < colCount; k++)
                            {
                                V[k][j] += s * V[k][i];
                            }
                        }
                    }
                    for (int j = l; j < colCount; j++)
                    {
                        V[i][j] = V[j][i] = 0.0;
                    }
                }
                V[i][i] = 1.0;
                g = rv1[i];
                l = i;
            }
            // Phase three overwrites A with U from the column reflections; IMIN gives colCount
            // here because rowCount >= colCount. A zero singular value zeroes its column before
            // the diagonal 1 is added.
            for (int i = IMIN(rowCount, colCount) - 1; i >= 0; i--)
            {
                l = i + 1;
                g = W[i];
                for (int j = l; j < colCount; j++)
                {
                    A[i][j] = 0.0;
                }
                if (g != 0.0)
                {
                    g = 1.0 / g;
                    for (int j = l; j < colCount; j++)
                    {
                        s = 0.0;
                        for (int k = l; k < rowCount; k++)
                        {
                            s += A[k][i] * A[k][j];
                        }
                        f = s / A[i][i] * g;
                        for (int k = i; k < rowCount; k++)
                        {
                            A[k][j] += f * A[k][i];
                        }
                    }
                    for (int j = i; j < rowCount; j++)
                    {
                        A[j][i] *= g;
                    }
                }
                else
                {
                    for (int j = i; j < rowCount; j++)
                    {
                        A[j][i] = 0.0;
                    }
                }
                ++A[i][i];
            }
            // Phase four diagonalizes the bidiagonal form one singular value at a time from the
            // last, allowing 30 QR iterations for each before throwing.
            for (int k = colCount - 1; k >= 0; k--)
            {
                int MAXITERATIONCOUNT = 30;
                for (int its = 0; its < MAXITERATIONCOUNT; its++)
                {
                    Boolean KnownToBeWellSplitting = true;
                    int nm = int.MinValue;
                    // Finds the highest l at or below k where rv1[l] is negligible against c,
                    // stopping one earlier if W[l-1] is; since rv1[0] stays zero through every
                    // sweep, the scan stops at l = 0 before W[-1] is read.
                    for (l = k; l >= 0; l--)
                    {
                        nm = l - 1;
                        if (Math.Abs(rv1[l]) + c == c)
                        {
                            KnownToBeWellSplitting = false;
                            break;
                        }
                        if (Math.Abs(W[nm]) + c == c)
                        {
                            break;
                        }
                    }
                    // The flag stays true only when the scan stopped on a negligible W[l-1]; then
                    // rotations cancel rv1[l] through rv1[k] against the diagonal, applied to
                    // columns l-1 and i of U.
                    if (KnownToBeWellSplitting)
                    {
                        d = 0.0;
                        s = 1.0;
                        for (int i = l; i <= k; i++)
                        {
                            f = s * rv1[i];
                            rv1[i] *= d;
                            if ((float)(Math.Abs(f) + c) == c)
                            {
                                break;
                            }
                            g = W[i];
                            h = pythag(f, g);
                            W[i] = h;
                            h = 1.0 / h;
                            d = g * h;
                            s = -f * h;
                            for (int j = 0; j < rowCount; j++)
                            {
                                y = A[j][nm];
                                z = A[j][i];
                                A[j][nm] = y * d + z * s;
                                A[j][i] = z * d - y * s;
                            }
                        }
                    }
                    // When no superdiagonal entry is left above W[k] it has converged; a negative
                    // value is made positive by negating column k of V, so every returned singular
                    // value is non-negative.
                    z = W[k];
                    if (l == k)
                    {
                        if (z < 0.0)
                        {
                            W[k] = -z;
                            for (int j = 0; j < colCount; j++)
                            {
                                V[j][k] = -V[j][k];
                            }
                        }
                        break;
                    }
                    // Reaching the last allowed iteration without convergence throws.
                    if (its == MAXITERATIONCOUNT - 1)
                    {
                        throw new Exception("no convergence in " + MAXITERATIONCOUNT.ToString() + "svdcmp iterations");
                    }
                    x = W[l];
                    nm = k - 1;
                    y = W[nm];
                    g = rv1[nm];
                    h = rv1[k];
                    // The shift comes from the trailing 2x2 block of the bidiagonal form made of
                    // W[k-1], W[k], rv1[k-1] and rv1[k].
                    f = ((y - z) * (y + z) + (g - h) * (g + h)) / (2.0 * h * y);
                    g = pythag(f, 1.0);
                    f = ((x - z) * (x + z) + h * (y / (f + SIGN(g, f)) - h)) / x;
                    d = s = 1.0;
                    // Each step applies one rotation to columns j and j+1 of V, then another to
                    // columns j and j+1 of U, chasing the fill-in down the bidiagonal; if the
                    // second norm z is zero, d and s keep their previous values.
                    for (int j = l; j < nm + 1; j++)
                    {
                        int i = j + 1;
                        g = rv1[i];
                        y = W[i];
                        h = s * g;
                        g = d * g;
                        z = pythag(f, h);
                        rv1[j] = z;
                        d = f / z;
                        s = h / z;
                        f = x * d + g * s;
                        g = g * d - x * s;
                        h = y * s;
                        y *= d;
                        for (int jj = 0; jj < colCount; jj++)
                        {
                            x = V[jj][j];
                            z = V[jj][i];
                            V[jj][j] = x * d + z * s;
                            V[jj][i] = z * d - x * s;
                        }
                        z = pythag(f, h);
                        W[j] = z;
                        if (z != 0.0)
                        {
                            z = 1.0 / z;
                            d = f * z;
                            s = h * z;
                        }
                        f = d * g + s * y;
                        x = d * y - s * g;
                        for (int jj = 0; jj < rowCount; jj++)
                        {
                            y = A[jj][j];
                            z = A[jj][i];
                            A[jj][j] = y * d + z * s;
                            A[jj][i] = z * d - y * s;
                        }
                    }
                    // The sweep ends with rv1[l] cleared, the new last superdiagonal in rv1[k] and
                    // the new diagonal in W[k].
                    rv1[l] = 0.0;
                    rv1[k] = f;
                    W[k] = x;
                }
            }
        }

        // ###############
        // some definitions about functions 
        // ###############

        //  function definition "SIGN"
        private static double SIGN(double a, double b)
        {
            // Returns |a| with the sign of b, treating b = 0 as positive: SIGN(3, -2) is -3 and
            // SIGN(-3, 0) is 3.
            return b >= 0.0 ? Math.Abs(a) : -Math.Abs(a);
        }

        //  function definition "FMAX"
        private static double FMAX(double a, double b)
        {
            return a > b ? a : b;
        }

        //  function definition "IMIN"
        private static int IMIN(int a, int b)
        {
            return a < b ? a : b;
        }
        //              Computes sqrt(a^2+b^2) without destructive overflow or underflow.

        private static double pythag(double a, double b)
        {
            // Divides the smaller magnitude by the larger before squaring, so only a ratio of at
            // most 1 is squared; for a = 3 and b = 4, ct = 0.75 and the result is 4 * sqrt(1.5625)
            // = 5. Both zero returns 0 even though ct is then NaN.
            double absa, absb;
            double ct;
            absa = Math.Abs(a);
            absb = Math.Abs(b);
            if (absa > absb)
            {
                ct = absb / (absa);
                return absa * Math.Sqrt(1 + ct * ct);
            }
            else
            {
                ct = (absa) / absb;
                return (absb == 0.0 ? 0.0 : absb * Math.Sqrt(1 + ct * ct));
            }
        }
    }

    /// <summary>
    /// Adds square-specific operations; the constructors keep rows and columns the same count, but
    /// only the array constructor checks it.
    /// </summary>
    public class MatrixSquare : Matrix
    {
        public MatrixSquare()
        {
        }

        public MatrixSquare(double[][] data)
        : base(data)
        {
            // Together with the base check on the last row, this requires the first row's length
            // to equal the row count.
            int rowSize = data.Length;
            if (data[0].Length != rowSize)
            {
                throw new Exception();
            }
        }

        public MatrixSquare(int size)
            : base(size, size)
        {
        }

        public MatrixSquare(int size, int rowStart, int colStart)
            : base(size, size, rowStart, colStart)
        {
        }

        /// <summary>
        /// Row count of the storage, which for a square shape is also the column count.
        /// </summary>
        public int Size
        {
            get { return m_data.Length; }
        }

        // Matrix=1/Matrix
        public static MatrixSquare operator !(MatrixSquare input)
        {
            // Inverts by Gauss-Jordan elimination with full pivoting on a zero-based MatrixSquare
            // copy, building the inverse in place, then copies the result into a clone of input so
            // the output keeps input's runtime type and starts. Singular input throws.
            int rowstart = input.RowStart;
            int colstart = input.ColStart;
            int size = input.Size;

            // the matrix to be inversed
            MatrixSquare m = new MatrixSquare(size);
            int i, j, k;

            for (i = 0; i < size; i++)
            {
                for (j = 0; j < size; j++)
                {
                    m[i, j] = input[i + rowstart, j + colstart];
                }
            }

            //--------------------------------------------------------
            //Main Loop
            //--------------------------------------------------------

            int[] ColIndex = new int[size];
            // RowIndex and ColIndex record where each pivot was found, so the implied column
            // permutation can be undone at the end.
            int[] RowIndex = new int[size];
            // Pivoted counts how many times each column has served as pivot; only columns still at
            // zero are candidates, and any count above one means the matrix cannot be inverted.
            int[] Pivoted = new int[size];
            int Row, Col;

            Row = -1;
            Col = -1;
            double factor;

            for (int index = 0; index < size; index++)
            {
                double Pivot = 0.0;
                for (i = 0; i < size; i++)
                {
                    if (Pivoted[i] != 1)
                    {
                        for (j = 0; j < size; j++)
                        {
                            if (Pivoted[j] == 0)
                            {
                                // Using >= with Pivot starting at 0 means a candidate is always
                                // chosen, even from an all-zero remainder, and later equal
                                // magnitudes replace earlier ones; a zero pivot is then caught
                                // below.
                                if (Math.Abs(m[i, j]) >= Pivot)
                                {
                                    Pivot = Math.Abs(m[i, j]);
                                    Row = i;
                                    Col = j;
                                }
                            }
                            else if (Pivoted[j] > 1)
                            {
                                // matrix not invertable
                                throw new Exception();
                            }
                        }
                    }
                }

                Pivoted[Col] = Pivoted[Col] + 1;

                // Moving the pivot row to position Col puts the pivot on the diagonal; the column
                // swaps after the loop account for this row swap in the inverse.
                if (Row != Col)
                {
                    m.SwapRow(Row, Col);
                }

                RowIndex[index] = Row;
                ColIndex[index] = Col;

                if (m[Col, Col] == 0.0)
                {
                    // matrix not invertable
                    throw new Exception();
                }

                // Setting the pivot cell to 1 before scaling the row leaves 1/pivot there, which
                // is how the inverse builds up in the same array: a pivot of 4 leaves 0.25.
                factor = 1.0 / m[Col, Col];
                m[Col, Col] = 1.0;
                for (i = 0; i < size; i++)
                {
                    m[Col, i] *= factor;
                }

                // Every other row is reduced by its Col entry t times the pivot row; zeroing that
                // entry first leaves -t times the scaled pivot value in column Col, again storing
                // the inverse in place.
                for (i = 0; i < size; i++)
                {
                    if (i != Col)
                    {
                        double t = m[i, Col];
                        m[i, Col] = 0.0;
                        for (k = 0; k < size; k++)
                        {
                            m[i, k] -= m[Col, k] * t;
                        }
                    }
                }
            }// endfor

            // The column swaps are undone in reverse order of the pivots, which restores the
            // inverse's original column order.
            for (k = size - 1; k >= 0; k--)
            {
                if (RowIndex[k] != ColIndex[k])
                {
                    m.SwapCol(RowIndex[k], ColIndex[k]);
                }
            }

            // tranfer from m to the original matrix
            MatrixSquare output = (MatrixSquare)input.Clone();
            // The clone only supplies type and starts; every element is then overwritten with the
            // inverse.
            for (i = 0; i < size; i++)
            {
                for (j = 0; j < size; j++)
                {
                    output[i + rowstart, j + colstart] = m[i, j];
                }
            }

            return output;
        }

        // operator method: x=1/A*b solve A*x = b
        public virtual Vector InverseDot(Vector b)
        {
            // Solves A*x = b by forming the full inverse and multiplying, so b must start at
            // ColStart and have Size elements; MatrixSymmetric overrides this with a Cholesky
            // solve.
            return (!this) * b;
        }

        public double DiagonalRMS
        {
            get
            {
                // Root mean square of the diagonal read directly from storage, which also works
                // for triangular rows since row i always has an entry i: diagonal 3 and 4 gives
                // sqrt((9 + 16) / 2), about 3.54. An empty matrix gives NaN from 0 / 0.
                double diagonalRMS = 0.0;
                int n = m_data.Length;
                for (int i = 0; i < n; i++)
                {
                    diagonalRMS += m_data[i][i] * m_data[i][i];
                }
                return Math.Sqrt(diagonalRMS / n);
            }
        }

        public MatrixSquare IdentifyMatrix
        {
            get
            {
                // A new identity matrix of the same size and starts is built on each read, so
                // changing it leaves this matrix as it is.
                MatrixSquare I = new MatrixSquare(m_data.Length, RowStart, ColStart);
                for (int i = 0; i < m_data.Length; i++)
                {
                    I[i + RowStart, i + ColStart] = 1.0;
                }
                return I;
            }
        }
    }

    /// <summary>
    /// Keeps only the lower triangle; the indexer mirrors any upper index into it, and SwapRow and
    /// SwapCol refuse this exact type.
    /// </summary>
    public class MatrixSymmetric : MatrixSquare
    {
        // parameterless construction method (for reflective allocation in "+" operator) can be anything
        protected MatrixSymmetric()
            : base()
        {
        }

        public MatrixSymmetric(Int32 size)
            : base(size)
        {
        }

        /// <summary>
        /// Rows and columns share one start, which the mirrored indexer needs: after row and col
        /// are swapped, the same offset must apply to both.
        /// </summary>
        public MatrixSymmetric(Int32 size, Int32 rowStart)
            : base(size, rowStart, rowStart)
        {
        }

        public static MatrixSymmetric NormMatrix(Matrix A)
        {
            // Builds transpose(A) * A over A's columns, indexed from ColStart; only entries with k
            // <= j are computed because the mirror supplies the rest. For columns (1, 2) and (3,
            // 4) the entries are 5, 11 and 25.
            int start = A.ColStart;
            int end = A.ColSize - 1 + A.ColStart;
            MatrixSymmetric m = new MatrixSymmetric(A.ColSize, start);

            for (int j = start; j <= end; j++)
            {
                for (int k = start; k <= j; k++)
                {
                    double f = 0.0;
                    for (int i = A.RowStart; i < A.RowStart + A.RowSize; i++)
                    {
                        f += A[i, j] * A[i, k];
                    }
                    m[j, k] = f;
                }
            }
            return m;
        }

        public static MatrixSymmetric NormMatrix(Vector v)
        {
            // Builds the outer product v * transpose(v), indexed like v: for v = (2, 3) the stored
            // entries are 4, 6 and 9.
            int start = v.IndexStart;
            int end = v.Size - 1 + v.IndexStart;
            MatrixSymmetric m = new MatrixSymmetric(v.Size, v.IndexStart);

            for (int j = start; j <= end; j++)
            {
                for (int k = start; k <= j; k++)
                {
                    double f = v[j] * v[k];
                    m[j, k] = f;
                }
            }
            return m;
        }

        protected override void MemAlloc(int rowSize, int colSize)
        {
            // Row i gets i + 1 entries, so an n x n matrix stores n(n+1)/2 values; for n = 3 the
            // rows have lengths 1, 2 and 3.
            m_data = new double[rowSize][];
            for (int i = 0; i < rowSize; i++)
            {
                m_data[i] = new double[i + 1];
            }
        }

        /// <summary>
        /// For col &gt; row the indices are swapped before the base indexer applies the starts, so
        /// this[0, 2] and this[2, 0] both reach m_data[2][0] when the start is 0. Writing either
        /// cell overwrites the shared value.
        /// </summary>
        public override Double this[Int32 row, Int32 col]
        {
            get
            {
                // stores in lower triangular 
                if (col > row)
                    return base[col, row];
                else
                    return base[row, col];
            }
            set
            {
                // put lower triangular part only, discards upper triangular part
                if (col <= row)
                    base[row, col] = value;
                else
                    base[col, row] = value;
            }
        }

        public override Vector InverseDot(Vector b)
        {
            // Solves this * x = b by Cholesky factorization; l is filled as an upper factor R with
            // transpose(R) * R = this, and the mirrored storage makes l[j, i] and l[i, j] the same
            // cell. Returns null when a pivot is not positive, as happens for a matrix that is not
            // positive definite. b must be indexed from RowStart.
            Matrix m = this;
            int size = m_data.Length;
            int start = m.RowStart;
            int end = start + size - 1;

            double temp;
            // l: lower triangular matrix of this so that this = l * l'
            MatrixSymmetric l = new MatrixSymmetric(size, start);

            // r=l^b
            // after swapping rows ans columns the solving of system l*r=b is a lower-triangular solving
            // reference to "Numerical Recepies in C" Page 99: backsub
            Vector r;
            for (int i = start; i <= end; i++)
            {
                for (int j = start; j < i; j++)
                {
                    temp = 0.0;
                    for (int k = start; k < j; k++)
                    {
                        temp += l[k, i] * l[k, j];
                    }
                    // Off-diagonal entry (j, i) of R, from the already finished entries above row
                    // j in columns i and j.
                    l[j, i] = ((m[j, i] - temp) / l[j, j]);
                }
                temp = 0.0;
                for (int j = start; j < i; j++)
                {
                    temp += l[j, i] * l[j, i];
                }
                double res = m[i, i] - temp;
                // A non-positive remainder under the square root ends the solve with null instead
                // of an exception.
                if (res <= 0.0)
                {
                    return null;
                }
                l[i, i] = Math.Sqrt(res);
            }

            // Forward substitution solves transpose(R) * r = b. For this = [[4, 2], [2, 5]], R has
            // entries 2, 1 and 2, and b = (2, 3) gives r = (1, 1).
            r = new Vector(size, start);
            for (int i = start; i <= end; i++)
            {
                temp = 0.0;
                for (int j = start; j < i; j++)
                {
                    temp += l[j, i] * r[j];
                }
                r[i] = (b[i] - temp) / l[i, i];
            }

            // x solve primal system l'*x=r
            Vector x = new Vector(size, start);
            // Back substitution solves R * x = r from the last index down; the example above gives
            // x = (0.25, 0.5), and indeed 4*0.25 + 2*0.5 = 2 and 2*0.25 + 5*0.5 = 3.
            for (int i = end; i >= start; i--)
            {
                temp = 0.0;
                for (int j = i + 1; j <= end; j++)
                {
                    temp += l[i, j] * x[j];
                }
                x[i] = (r[i] - temp) / l[i, i];
            }

            return x;
        }
    }

    /// <summary>
    /// A spanning tree built by Prim-style growth from a dissimilarity matrix, or wrapped around an
    /// existing node; walks over it skip only the edge they arrived by, so they rely on the edges
    /// forming a tree.
    /// </summary>
    public class MinSpanningTree : Graph
    {
        /// <summary>
        /// Filled only by BuildTheTree; stays null for a tree made from a node.
        /// </summary>
        private List<Edge> m_lstEdges;

        /// <summary>
        /// Either filled by BuildTheTree in insertion order or collected lazily from m_handle.
        /// </summary>
        private List<Node> m_lstNodes;

        /// <summary>
        /// Builds the tree at once, so the node and edge lists are filled when construction
        /// returns.
        /// </summary>
        public MinSpanningTree(MatrixSymmetric disimilarity)
        {
            BuildTheTree(disimilarity);
        }

        /// <summary>
        /// Only the handle is stored; Nodes walks the connected tree on first use, and Edges
        /// returns null.
        /// </summary>
        public MinSpanningTree(Node n)
        {
            m_handle = n;
        }


        public List<Edge> Edges
        {
            get { if (m_lstEdges == null) return null; return m_lstEdges; }
        }

        public List<Node> Nodes
        {
            // First access collects the nodes by a depth-first walk and caches them; later changes
            // to the tree are not seen.
            get { if (m_lstNodes == null) CollectNodes(); return m_lstNodes; }
        }

        public int NumNodes
        {
            get { if (m_lstNodes == null) CollectNodes(); return m_lstNodes.Count; }
        }

        // build up two lists of list of edges that connect to both nodes of the egde
        // up to the specified max step
        // every list is a list of edges with the first list being the edges that are one step near to the specific node
        // the second list being the edges that are two steps near ......
        public static void CollectNeighbors(Edge edge, int iMaxStepsForNeighbor, List<List<Edge>> lstNeighborsInBranch1, List<List<Edge>> lstNeighborsInBranch2)
        {
            // Each endpoint starts its own walk away from the edge, so the two lists describe the
            // two subtrees that removing the edge would separate.
            CollectNeighbors(edge.m_node1, edge, iMaxStepsForNeighbor, 1, lstNeighborsInBranch1);
            CollectNeighbors(edge.m_node2, edge, iMaxStepsForNeighbor, 1, lstNeighborsInBranch2);
        }

        // collect the edges in one branch of the edge up to the specificed max step
        // a branch of the edge is defined to be one of the two sub trees induced by the edge
        private static void CollectNeighbors(Node node, Edge originalEdge, int iMaxSteps, int iStep, List<List<Edge>> lstNeigbors)
        {

            // Depth-limited walk: edges found at depth iStep go into list iStep - 1, so with
            // iMaxSteps 2, list 0 gets the edges touching the start node and list 1 the edges one
            // node further out.
            if (iStep > iMaxSteps)
            {
                return;
            }

            List<Edge> lstEdges = new List<Edge>();
            // collect the edges connecting to this node except the original edge
            foreach (Edge e in node.m_lstEdges)
            {
                if (e != originalEdge)
                {
                    lstEdges.Add(e);
                }
            }
            // A leaf adds nothing, not even an empty level.
            if (lstEdges.Count == 0)
            {
                return;
            }
            // A level is created when first reached and may already exist if a sibling branch got
            // there; since a level is only entered after the previous one was stored, Add always
            // lands at index iStep - 1.
            if (iStep <= lstNeigbors.Count)
            {
                lstNeigbors[iStep - 1].AddRange(lstEdges);
            }
            else
            {
                lstNeigbors.Add(lstEdges);
            }
            // Recursion continues from each edge's far end, passing that edge as the one to skip.
            foreach (Edge e in lstEdges)
            {
                // move to the next node that this edge connects
                if (e.m_node1 == node)
                {
                    CollectNeighbors(e.m_node2, e, iMaxSteps, iStep + 1, lstNeigbors);
                }
                else
                {
                    CollectNeighbors(e.m_node1, e, iMaxSteps, iStep + 1, lstNeigbors);
                }
            }
        }

        private void CollectNodes()
        {
            m_lstNodes = new List<Node>();
            CollectNodes(m_handle, null, m_lstNodes);
        }

        private static void CollectNodes(Node node, Edge parentEdge, List<Node> nodes)
        {
            // Depth-first collection that skips the edge it came by, so each node of a tree is
            // added once; the handle comes first.
            nodes.Add(node);
            foreach (Edge e in node.m_lstEdges)
            {
                if (e != parentEdge)
                {
                    if (e.m_node1 != node)
                    {
                        CollectNodes(e.m_node1, e, nodes);
                    }
                    else
                    {
                        CollectNodes(e.m_node2, e, nodes);
                    }
                }
            }
        }

        private void BuildTheTree(MatrixSymmetric disimilarity)
        {
            // Requires at least two nodes and reads indices 0 to n-1 directly, with distances
            // compared as float.
            int n = disimilarity.Size;

            // allocate memoery to store the nodes of this tree
            m_lstNodes = new List<Node>(n);

            // allocate memory to store edges of this tree
            m_lstEdges = new List<Edge>(n - 1);

            // create array to store a flag to know if a node is in or out fo this tree
            bool[] isInside = new bool[n];
            for (int i = 0; i < n; i++)
            {
                isInside[i] = false;
            }

            int i1, i2;
            float distance;

            // find the first min distance
            i1 = 1;
            i2 = 0;
            // Scans the lower triangle for the smallest dissimilarity, starting from pair (1, 0);
            // strict > keeps the first pair found on ties.
            distance = (float)disimilarity[1, 0];
            for (int i = 1; i < n; i++)
            {
                for (int j = 0; j < i; j++)
                {
                    if (distance > (float)disimilarity[i, j])
                    {
                        distance = (float)disimilarity[i, j];
                        i1 = i;
                        i2 = j;
                    }
                }
            }

            // create this handle node
            m_handle = new Node(i1);
            // push this node and the second node to the node collection
            m_lstNodes.Add(m_handle);
            // Node IDs are matrix indices: m_lstNodes[0] is the handle for index i1 and
            // m_lstNodes[1] holds i2; the first edge joins them.
            m_lstNodes.Add(new Node(i2));
            // create an edge to push to the edge collection
            m_lstEdges.Add(new Edge(m_lstNodes[0], m_lstNodes[1], distance));
            // set the inside flag of both nodes to be in
            isInside[i1] = true;
            isInside[i2] = true;

            // set up the tree one node at a time
            for (int n1 = 2; n1 < n; n1++)
            {
                // Each pass adds one node, so at the start of pass n1 the list holds n1 nodes,
                // exactly the inside nodes scanned below.
                distance = float.MaxValue;

                int iOutsideNodeIndex = -1; // the index of the node to be added with the minimum distance to this tree
                Node nearestNodeInside = null; // the node that is nearest to iOutsideNode from the outside
                Node newInsideNode; // the new inside Node containing iOutSideNode
                // For every inside node, all outside indices are checked, reading the triangle as
                // [larger, smaller] on both sides of the inside index; the closest outside node
                // overall wins, ties going to the first found.
                for (int n2 = 0; n2 < n1; n2++)
                {
                    int i2ndBase = m_lstNodes[n2].m_iID;
                    // for control case: i1stBase < i2ndBase
                    for (int i1stBase = 0; i1stBase < i2ndBase; i1stBase++)
                    {
                        if (!isInside[i1stBase] && distance > (float)disimilarity[i2ndBase, i1stBase])
                        {
                            distance = (float)disimilarity[i2ndBase, i1stBase];
                            iOutsideNodeIndex = i1stBase;
                            nearestNodeInside = m_lstNodes[n2];
                        }
                    }
                    // for control case i2ndBase < i1stBase
                    for (int i1stBase = i2ndBase + 1; i1stBase < n; i1stBase++)
                    {
                        if (!isInside[i1stBase] && distance > (float)disimilarity[i1stBase, i2ndBase])
                        {
                            distance = (float)disimilarity[i1stBase, i2ndBase];
                            iOutsideNodeIndex = i1stBase;
                            nearestNodeInside = m_lstNodes[n2];
                        }
                    }
                }
                // The new node is joined to the inside node it was closest to, and that distance
                // is passed to the edge.
                newInsideNode = new Node(iOutsideNodeIndex);
                m_lstNodes.Add(newInsideNode);
                m_lstEdges.Add(new Edge(nearestNodeInside, newInsideNode, distance));
                isInside[iOutsideNodeIndex] = true;
            }
            WeightStatistics(m_lstEdges);
        }
    }

    /// <summary>
    /// Runs principal component analysis through the singular value decomposition of the data
    /// matrix, laid out so rows are at least as many as columns, as SVdecomposition needs, and
    /// reports scores and loadings in order of decreasing singular value. Run must be called before
    /// any getter.
    /// </summary>
    public class PrincipalComponentAnalysis
    {
        /// <summary>
        /// Released once Run has copied it into the data matrix.
        /// </summary>
        IList<Vector> m_input;
        private double[] m_singularValues;
        /// <summary>
        /// m_sortingMap[i] is the original SVD column of the i-th largest singular value.
        /// </summary>
        private int[] m_sortingMap;

        /// <summary>
        /// True when each input vector became a column of the data matrix, so U describes variables
        /// and V observations; false swaps those roles.
        /// </summary>
        private Boolean m_dataVectorAsColomnVector;

        private Matrix U;
        private MatrixSquare V;

        public PrincipalComponentAnalysis(IList<Vector> vectors)
        {
            m_input = vectors;
        }

        public void Run()
        {
            // n observations of m variables each; every vector is read at indices 0 to m-1.
            int n = m_input.Count;
            // n >= 1 correctly assumed
            int m = m_input[0].Size;
            Matrix X = null;
            Vector w;
            int singularValueCount;

            // make the row size largest for matrix X
            // in the performance of svd function

            // when m >= n :
            // X will have m rows and n colomns
            // each input vector will be a colomn vector of X
            if (m >= n)
            {
                // With at least as many variables as observations, X is m x n and each observation
                // is a column.
                m_dataVectorAsColomnVector = true;
                X = new Matrix(m, n);
                for (int c = 0; c < n; c++)
                {
                    Vector v = m_input[c];
                    for (int r = 0; r < m; r++)
                    {
                        X[r, c] = v[r];
                    }
                }
            }
            // when m < n
            // X will have n rows and m colomns
            // each input vector will be a row of X
            else
            {
                // With fewer variables than observations, X is n x m and each observation is a
                // row.
                m_dataVectorAsColomnVector = false;
                X = new Matrix(n, m);
                for (int r = 0; r < n; r++)
                {
                    Vector v = m_input[r];
                    for (int c = 0; c < m; c++)
                    {
                        X[r, c] = v[c];
                    }
                }
            }

            // X will be destructed after SVD computation
            m_input = null;

            // X starts at 0 in both directions, so U, V and w are indexed from 0 as well.
            X.SingularValueDecomposition(out U, out V, out w);

            // define how many eigenvectors are there in the solution
            // smaller one between m and n

            singularValueCount = Math.Min(m, n);

            // min(m, n) equals the column count of X, so every singular value is kept.
            m_singularValues = new double[singularValueCount];
            m_sortingMap = new int[singularValueCount];

            for (int i = 0; i < singularValueCount; i++)
            {
                m_sortingMap[i] = i;
                m_singularValues[i] = -w[i];
            }
            // Negating, sorting ascending with the index map carried along, and negating back
            // sorts descending: w = (2, 5, 3) gives values (5, 3, 2) and map (1, 2, 0).
            Array.Sort(m_singularValues, m_sortingMap);
            for (int i = 0; i < singularValueCount; i++)
            {
                m_singularValues[i] = -m_singularValues[i];
            }
        }

        public Double[] SingularValues
        {
            get { return m_singularValues; }
        }

        /// <summary>
        /// returns the principal component scores of the given observation
        /// </summary>
        public double[] GetScores(int observationIndex)
        {
            // Row observationIndex of the observation-side factor, reordered to descending
            // singular values and multiplied by them, gives that observation's component scores.
            double[] evRow = null;
            if (m_dataVectorAsColomnVector)
            {
                evRow = GetRowVector(V, observationIndex);
            }
            else
            {
                evRow = GetRowVector(U, observationIndex);
            }
            for (int j = 0, jMax = m_singularValues.Length; j < jMax; j++)
            {
                evRow[j] *= m_singularValues[j];
            }
            return evRow;
        }

        /// <summary>
        /// the eignevector of the given component number is the linear transform of the variable of the given variable  
        /// in the original space, from which the inputs are sampled
        /// </summary>
        public double[] GetVariableLoadings(int variableIndex)
        {
            // Row variableIndex of the variable-side factor, reordered to descending singular
            // values.
            if (m_dataVectorAsColomnVector)
            {
                return GetRowVector(U, variableIndex);
            }
            else
            {
                return GetRowVector(V, variableIndex);
            }
        }

        public double[] GetLoadingVector(int componentIndex)
        {
            // Column of the variable-side factor for the componentIndex-th largest singular value,
            // so 0 is the largest; it has m entries in either layout.
            if (m_dataVectorAsColomnVector)
            {
                return GetColumnVector(U, componentIndex);
            }
            else
            {
                return GetColumnVector(V, componentIndex);
            }
        }

        private double[] GetRowVector(Matrix M, int index)
        {
            // Gathers one row in sorted component order: results[i] is M[index, original column of
            // the i-th largest singular value].
            int eigenVectorLength = m_singularValues.Length;
            double[] results = new double[eigenVectorLength];
            for (int i = 0; i < eigenVectorLength; i++)
            {
                results[i] = M[index, m_sortingMap[i]];
            }
            return results;
        }

        private double[] GetColumnVector(Matrix M, int index)
        {
            // Gathers the whole of one column, picked through the sort map.
            int eigenVectorLength = M.RowSize;
            double[] results = new double[eigenVectorLength];
            for (int i = 0; i < eigenVectorLength; i++)
            {
                results[i] = M[i, m_sortingMap[index]];
            }
            return results;
        }
    }


    /// <summary>
    /// Closed interval [Min, Max] with Min &lt;= Max enforced at construction; the default value is
    /// [0, 0].
    /// </summary>
    public struct RangeDouble
    {
        private readonly double m_min;
        private readonly double m_max;
        public RangeDouble(double iMin, double iMax)
        {
            if (iMin > iMax)
            {
                throw new Exception("min is larger than max");
            }
            m_min = iMin;
            m_max = iMax;
        }

        /// <summary>
        /// return true if the given range is completely included 
        /// in this range, else false
        /// </summary>
        public Boolean Includes(RangeDouble r)
        {
            // Endpoints count as included, so a range includes itself.
            return (r.Min >= m_min && r.Max <= m_max);
        }

        /// <summary>
        /// return true if the given value is included in this range, 
        /// else false
        /// </summary>
        public Boolean Includes(Double d)
        {
            return (d >= m_min && d <= m_max);
        }

        public static Boolean operator ==(RangeDouble r1, RangeDouble r2)
        {
            // Exact floating-point comparison of both ends.
            return (r1.m_min == r2.m_min && r1.m_max == r2.m_max);
        }

        public static Boolean operator !=(RangeDouble r1, RangeDouble r2)
        {
            return !(r1 == r2);
        }

        public override Boolean Equals(object obj)
        {
            // The argument is cast directly, so it must be a boxed RangeDouble.
            return (this == (RangeDouble)obj);
        }

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// cross result of 2 ranges
        /// </summary>
        public static RangeDouble operator &(RangeDouble r1, RangeDouble r2)
        {
            double bMin, bMax;
            // Intersection takes the larger minimum and the smaller maximum, so [1, 5] & [3, 8] is
            // [3, 5] and touching ranges give a single point; disjoint ranges give [0, 0].
            if (r1.m_min >= r2.m_min)
                bMin = r1.m_min;
            else
                bMin = r2.m_min;
            if (r1.m_max <= r2.m_max)
                bMax = r1.m_max;
            else
                bMax = r2.m_max;
            if (bMin <= bMax)
                return new RangeDouble(bMin, bMax);
            else
                return new RangeDouble(0, 0);
        }

        /// <summary>
        /// union result of 2 ranges
        /// </summary>
        public static RangeDouble operator |(RangeDouble r1, RangeDouble r2)
        {
            // Union only when the ranges overlap or touch, then the same as Expands: [1, 3] | [2,
            // 6] is [1, 6], while [1, 2] | [4, 5] is [0, 0].
            if (r1.m_max < r2.m_min || r1.m_min > r2.m_max)
            {
                return new RangeDouble(0, 0);
            }
            return Expands(r1, r2);
        }

        /// <summary>
        /// This method expands a range to include the other one, regardless they intersect or not
        /// </summary>
        public static RangeDouble Expands(RangeDouble r1, RangeDouble r2)
        {
            // Smallest minimum and largest maximum, bridging any gap: Expands([1, 2], [4, 5]) is
            // [1, 5].
            double bMin = (r1.m_min <= r2.m_min) ? r1.m_min : r2.m_min;
            double bMax = (r1.m_max >= r2.m_max) ? r1.m_max : r2.m_max;
            return new RangeDouble(bMin, bMax);
        }

        public double Span { get { return m_max - m_min; } }

        public double Min { get { return m_min; } }

        public double Max { get { return m_max; } }

        public double Mid { get { return (m_min + m_max) / 2; } }
    }

}
