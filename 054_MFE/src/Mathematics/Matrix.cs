/*
 * Dense matrices of doubles whose row and column indices can start at any offset, stored as
 * zero-based jagged arrays, with a general, a square and a lower-triangle symmetric variant. Each
 * element access subtracts the stored start offsets, and the virtual MemAlloc and indexer let the
 * symmetric subclass keep only its lower triangle while sharing the base algorithms. Clone,
 * addition and scaling create results with Activator.CreateInstance on a runtime type, so the
 * storage shape follows the subclass. Solving goes through Gauss-Jordan inversion for square
 * matrices or a Cholesky factorisation for symmetric ones, and a Householder reduction followed by
 * shifted QR sweeps gives the singular value decomposition.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{
    public class Matrix
    {
        /// <summary>
        /// Rows of storage indexed from zero; the base layout is rectangular, while MatrixSymmetric
        /// gives row i only i+1 entries.
        /// </summary>
        protected double[][] _data = null;
        /// <summary>
        /// Offsets subtracted on every indexed access, so logical indices run from the start to
        /// start plus size minus one.
        /// </summary>
        private int _rowStart;
        private int _colStart;

        /// <summary>
        /// Leaves _data null; callers such as Clone and the operators must call MemAlloc and set
        /// the offsets before use.
        /// </summary>
        protected Matrix() { }
        public Matrix( int rowSize , int colSize ) {
            MemAlloc( rowSize , colSize );
        }

        /// <summary>
        /// Example: Matrix(2, 3, 1, 1) accepts rows 1..2 and columns 1..3, and this[1, 1] reads
        /// _data[0][0].
        /// </summary>
        public Matrix( int rowSize , int colSize , int rowStart , int colStart ) {
            MemAlloc( rowSize , colSize );
            _rowStart = rowStart;
            _colStart = colStart;
        }

        public int RowStart { get { return _rowStart; } }
        public int ColStart { get { return _colStart; } }
        public int RowSize { get { return _data.Length; } }
        /// <summary>
        /// Takes the longer of the first and last stored rows so triangular storage, whose last row
        /// is the full width, still reports the true column count; a 3x3 symmetric matrix has row
        /// lengths 1, 2, 3 and reports 3. Needs at least one row.
        /// </summary>
        public int ColSize {
            get {
                int inner1 = _data[0].Length;
                int inner2 = _data[_data.Length - 1].Length;
                if ( inner1 < inner2 )
                    return inner2;
                return inner1;
            }
        }

        /// <summary>
        /// Virtual so MatrixSymmetric can fold upper-triangle indices onto its stored lower
        /// triangle.
        /// </summary>
        public virtual double this[int row , int col] {
            get { return _data[row - _rowStart][col - _colStart]; }
            set { _data[row - _rowStart][col - _colStart] = value; }
        }

        /// <summary>
        /// Compares sizes and start offsets only, not the runtime type, so a square and a symmetric
        /// matrix of the same shape count as compatible.
        /// </summary>
        public bool IsInSameSpace( Matrix m ) {
            return ( RowSize == m.RowSize ) && ( RowStart == m.RowStart )
                && ( ColSize == m.ColSize ) && ( ColStart == m.ColStart );
        }

        /// <summary>
        /// Swaps whole row arrays by reference, which only keeps the layout intact when all rows
        /// have the same length; the check rejects the exact MatrixSymmetric type, whose rows
        /// differ in length.
        /// </summary>
        public void SwapRow( int row1 , int row2 ) {
            if ( GetType() == typeof( MatrixSymmetric ) )
                throw new Exception( "Cannot swap rows of symmetric matrix" );
            double[] tmp = _data[row1 - _rowStart];
            _data[row1 - _rowStart] = _data[row2 - _rowStart];
            _data[row2 - _rowStart] = tmp;
        }

        /// <summary>
        /// Swaps the two entries inside every stored row, using the column offset to reach
        /// zero-based positions.
        /// </summary>
        public void SwapCol( int col1 , int col2 ) {
            if ( GetType() == typeof( MatrixSymmetric ) )
                throw new Exception( "Cannot swap columns of symmetric matrix" );
            double tmp;
            foreach ( double[] row in _data ) {
                tmp = row[col1 - _colStart];
                row[col1 - _colStart] = row[col2 - _colStart];
                row[col2 - _colStart] = tmp;
            }
        }

        /// <summary>
        /// Passing true lets CreateInstance reach non-public parameterless constructors such as
        /// MatrixSymmetric's, and the virtual MemAlloc then gives the copy the same storage shape.
        /// For symmetric matrices each off-diagonal slot is written twice with the same value.
        /// </summary>
        public Matrix Clone() {
            Matrix m = Activator.CreateInstance( GetType() , true ) as Matrix;
            m.MemAlloc( this.RowSize , this.ColSize );
            m._rowStart = this.RowStart;
            m._colStart = this.ColStart;
            int rowUpper = this.RowSize - 1 + this.RowStart;
            int colUpper = this.ColSize - 1 + this.ColStart;
            for ( int row = this.RowStart; row <= rowUpper; row++ ) {
                for ( int col = this.ColStart; col <= colUpper; col++ ) {
                    m[row , col] = this[row , col];
                }
            }
            return m;
        }

        /// <summary>
        /// The result takes the less derived of the two runtime types: MatrixSymmetric plus
        /// MatrixSquare gives MatrixSquare in either order, since when neither is a subclass of the
        /// other the first type is used, and when the types match the result keeps it.
        /// </summary>
        public static Matrix operator +( Matrix m1 , Matrix m2 ) {
            // m1 and m2 must have identical space
            if ( !m1.IsInSameSpace( m2 ) )
                throw new ApplicationException( "incompatible matrices can not be added" );
            Matrix resultM;
            Type t1 = m1.GetType(), t2 = m2.GetType();
            if ( t1 == t2 )
                resultM = Activator.CreateInstance( t1 , true ) as Matrix;
            else {
                if ( t1.IsSubclassOf( t2 ) )
                    resultM = Activator.CreateInstance( t2 , true ) as Matrix;
                else
                    resultM = Activator.CreateInstance( t1 , true ) as Matrix;
            }
            // Result storage and offsets copy m1, and m2 is read through its own indexer, so the
            // sum works across storage layouts.
            resultM.MemAlloc( m1.RowSize , m1.ColSize );
            resultM._rowStart = m1.RowStart;
            resultM._colStart = m1.ColStart;
            int rowUpper = m1.RowSize - 1 + m1.RowStart;
            int colUpper = m1.ColSize - 1 + m1.ColStart;
            for ( int row = m1.RowStart; row <= rowUpper; row++ ) {
                for ( int col = m1.ColStart; col <= colUpper; col++ ) {
                    resultM[row , col] = m1[row , col] + m2[row , col];
                }
            }
            return resultM;
        }

        /// <summary>
        /// The vector must start at the matrix's column start and have ColSize entries; the result
        /// is indexed from RowStart with RowSize entries, each the dot product of one matrix row
        /// with v.
        /// </summary>
        public static Vector operator *( Matrix m , Vector v ) {
            // error checking
            int colStart_local = m.ColStart;
            int colEnd_local = colStart_local + m.ColSize - 1;
            if ( v.IndexStart != colStart_local || v.Size != m.ColSize )
                throw new Exception( "Matrix *: m and v are not compatible" );
            int rowStart_local = m.RowStart;
            int rowEnd_local = rowStart_local + m.RowSize - 1;
            Vector vOut = new Vector( m.RowSize , rowStart_local );
            double elementValue;
            int colIndex;
            for ( int rowIndex = rowStart_local; rowIndex <= rowEnd_local; rowIndex++ ) {
                elementValue = 0;
                for ( colIndex = colStart_local; colIndex <= colEnd_local; colIndex++ ) {
                    elementValue += ( m[rowIndex , colIndex] * v[colIndex] );
                }
                vOut[rowIndex] = elementValue;
            }
            return vOut;
        }

        /// <summary>
        /// Scales the raw stored entries rather than going through the indexer, so symmetric
        /// storage is handled one stored entry at a time; the result has the same runtime type and
        /// offsets as m.
        /// </summary>
        public static Matrix operator *( double scalor , Matrix m ) {
            Matrix output = Activator.CreateInstance( m.GetType() , true ) as Matrix;
            output.MemAlloc( m.RowSize , m.ColSize );
            output._rowStart = m.RowStart;
            output._colStart = m.ColStart;
            int rows = m._data.Length;
            int cols;
            for ( int rowIndex = 0; rowIndex < rows; rowIndex++ ) {
                cols = m._data[rowIndex].Length;
                for ( int colIndex = 0; colIndex < cols; colIndex++ ) {
                    output._data[rowIndex][colIndex] = (double)( scalor * m._data[rowIndex][colIndex] );
                }
            }
            return output;
        }

        /// <summary>
        /// Needs RowSize &gt;= ColSize, otherwise SVdecomposition throws. The matrix is copied into
        /// a zero-based array that SVdecomposition overwrites with U, so this matrix is left
        /// unchanged.
        /// </summary>
        public void SingularValueDecomposition( out Matrix U , out MatrixSquare V , out Vector w ) {
            // 初始化m x n的包矩阵U
            int rowSize = this.RowSize;
            int colSize = this.ColSize;
            double[][] inputMatrix = new double[rowSize][];
            int i;
            for ( i = 0; i < rowSize; i++ ) {
                inputMatrix[i] = new double[colSize];
                for ( int j = 0; j < colSize; j++ ) {
                    inputMatrix[i][j] = this[i + this.RowStart , j + this.ColStart];
                }
            }
            // The calculation can only be performed in the coordinate scale during computing 
            // startRow and startcol regard as zero
            double[] sigular = new double[colSize];
            double[][] V_SVD = new double[colSize][];
            int j1;
            for ( j1 = 0; j1 < colSize; j1++ ) {
                V_SVD[j1] = new double[colSize];
            }
            SVdecomposition( inputMatrix , sigular , V_SVD );
            int rowStart = this.RowStart;
            int colStart = this.ColStart;
            // U takes the row and column offsets of this matrix, while V and w are indexed from
            // the column start on both axes because they live in column space.
            U = new Matrix();
            U._data = inputMatrix;
            U._rowStart = rowStart;
            U._colStart = colStart;
            V = new MatrixSquare();
            V._data = V_SVD;
            V._colStart = V._rowStart = colStart;
            w = new Vector( colSize , colStart );
            for ( int k = 0; k < colSize; k++ ) {
                w[k + colStart] = sigular[k];
            }
            // At last the vector w must be use as d = diag( w ) 
            // and we get A = U * d * V^T, the rows of V^T is the orthogonal base of A
            // the orthogonal basis of R^n as a column vector is v.List[i] dot V^T ( i = 0"n-1 )
        }

        /// <summary>
        /// Allocates a full rowSize x colSize rectangle; subclasses override it to change the
        /// shape, and Clone and the operators rely on that.
        /// </summary>
        protected virtual void MemAlloc( int rowSize , int colSize ) {
            _data = new double[rowSize][];
            for ( int i = 0; i < rowSize; i++ ) {
                _data[i] = new double[colSize];
            }
        }
        #region 奇异值分解
        /// <summary>
        /// Reduces A to bidiagonal form with alternating column and row Householder reflections,
        /// accumulates the right transforms into V and the left ones into A in place, then
        /// diagonalises the bidiagonal with shifted QR sweeps. On return A holds U (m x n), W the
        /// singular values and V the n x n right factor.
        /// </summary>
        private static void SVdecomposition( double[][] A , double[] W , double[][] V ) {
            // 确定矩阵行列数量 m行n列
            int m = A.Length;
            int n = A[0].Length;
            // 确保m>=n
            if ( m < n )
                throw new Exception( "SVD: matrix row count cannot be smaller than column count" );
            // rv1 holds the superdiagonal of the bidiagonal form, W its diagonal, and anorm the
            // largest |W[i]| + |rv1[i]|, used later as the scale for negligibility tests.
            double anorm, c, f, g, h, s, scale, x, y, z;
            double[] rv1;
            rv1 = new double[n];
            anorm = g = scale = 0;
            int l = int.MinValue , nm = int.MinValue;

            for ( int i = 0; i < n; i++ ) {
                l = i + 1;
                // For i = 0 scale and g are still zero, so rv1[0] is always 0; the split test in
                // the QR loop relies on this to stop at l = 0 and never read W[-1].
                rv1[i] = scale * g;
                scale = g = s = 0;
                // Column reflection: scaling by the column's absolute sum before squaring guards
                // against overflow and underflow, and the reflection zeroes entries below the
                // diagonal in column i.
                if ( i <= m - 1 ) {
                    for ( int k = i; k < m; k++ )
                        scale += Math.Abs( A[k][i] );
                    if ( scale != 0.0 ) {
                        for ( int k = i; k < m; k++ ) {
                            A[k][i] /= scale;
                            s += A[k][i] * A[k][i];
                        }
                        f = A[i][i];
                        // Choosing g with the opposite sign of f keeps f - g from cancelling.
                        g = -SIGN( Math.Sqrt( s ) , f );
                        h = f * g - s;
                        A[i][i] = f - g;
                        for ( int j = l; j < n; j++ ) {
                            s = 0;
                            for ( int k = i; k < m; k++ )
                                s += A[k][i] * A[k][j];
                            f = s / h;
                            for ( int k = i; k < m; k++ )
                                A[k][j] += f * A[k][i];
                        }
                        for ( int k = i; k < m; k++ ) A[k][i] *= scale;
                    }
                }
                W[i] = scale * g; g = s = scale = 0;
                // Row reflection zeroes entries to the right of the superdiagonal in row i, using
                // the same scaling; rv1 temporarily holds the reflection vector.
                if ( i <= m - 1 && i != n - 1 ) {
                    for ( int k = l; k < n; k++ ) scale += Math.Abs( A[i][k] );
                    if ( scale != 0 ) {
                        for ( int k = l; k < n; k++ ) {
                            A[i][k] /= scale;
                            s += A[i][k] * A[i][k];
                        }
                        f = A[i][l];
                        g = -SIGN( Math.Sqrt( s ) , f );
                        h = f * g - s;
                        A[i][l] = f - g;
                        for ( int k = l; k < n; k++ ) rv1[k] = A[i][k] / h;
                        for ( int j = l; j < m; j++ ) {
                            s = 0;
                            for ( int k = l; k < n; k++ ) s += A[j][k] * A[i][k];
                            for ( int k = l; k < n; k++ ) A[j][k] += s * rv1[k];
                        }
                        for ( int k = l; k < n; k++ ) A[i][k] *= scale;
                    }
                }
                anorm = FMAX( anorm , ( Math.Abs( W[i] ) + Math.Abs( rv1[i] ) ) );
            }
            // Walks backwards so each right reflection is applied on top of those already
            // accumulated; l and g carry over from the previous step, and the last index only gets
            // the identity entry.
            for ( int i = n - 1; i >= 0; i-- ) {
                if ( i < n - 1 ) {
                    if ( g != 0 ) {
                        for ( int j = l; j < n; j++ ) {
                            // Dividing in two steps avoids possible underflow of the product
                            // A[i][l] * g.
                            V[j][i] = ( A[i][j] / A[i][l] ) / g;
                        }
                        for ( int j = l; j < n; j++ ) {
                            s = 0;
                            for ( int k = l; k < n; k++ ) s += A[i][k] * V[k][j];
                            for ( int k = l; k < n; k++ ) V[k][j] += s * V[k][i];
                        }
                    }
                    for ( int j = l; j < n; j++ ) V[i][j] = V[j][i] = 0.0;
                }
                V[i][i] = 1.0;
                g = rv1[i];
                l = i;
            }
            // Builds U in place in A from the stored left reflections, again from the last column
            // back; a zero singular value gives a zeroed column plus the unit diagonal entry.
            for ( int i = IMIN( m , n ) - 1; i >= 0; i-- ) {
                l = i + 1; g = W[i];
                for ( int j = l; j < n; j++ ) A[i][j] = 0;
                if ( g != 0 ) {
                    g = 1 / g;
                    for ( int j = l; j < n; j++ ) {
                        s = 0;
                        for ( int k = l; k < m; k++ ) s += A[k][i] * A[k][j];
                        f = ( s / A[i][i] ) * g;
                        for ( int k = i; k < m; k++ ) A[k][j] += f * A[k][i];
                    }
                    for ( int j = i; j < m; j++ ) A[j][i] *= g;
                } else {
                    for ( int j = i; j < m; j++ ) A[j][i] = 0.0;
                }
                A[i][i]++;
            }
            // Diagonalises one singular value at a time from the bottom, with at most 30 QR sweeps
            // for each before throwing.
            for ( int k = n - 1; k >= 0; k-- ) {
                for ( int its = 0; its < 30; its++ ) {
                    bool needsCancellation = true;
                    // Searches upward for the start l of an unreduced block: a negligible rv1[l]
                    // splits the matrix there, and a negligible W[nm] means rv1[l] must first be
                    // cancelled by rotations.
                    for ( l = k; l >= 0; l-- ) {
                        nm = l - 1;
                        if ( Math.Abs( rv1[l] ) + anorm == anorm ) {
                            needsCancellation = false;
                            break;
                        }
                        if ( Math.Abs( W[nm] ) + anorm == anorm ) break;
                    }
                    // Givens rotations chase the unwanted superdiagonal entry out, updating
                    // columns nm and i of U.
                    if ( needsCancellation ) {
                        c = 0; s = 1;
                        for ( int i = l; i <= k; i++ ) {
                            f = s * rv1[i];
                            rv1[i] *= c;
                            if ( (float)( Math.Abs( f ) + anorm ) == anorm ) break;
                            g = W[i];
                            h = pythag( f , g );
                            W[i] = h;
                            h = 1 / h;
                            c = g * h;
                            s = -f * h;
                            for ( int j = 0; j < m; j++ ) {
                                y = A[j][nm];
                                z = A[j][i];
                                A[j][nm] = y * c + z * s;
                                A[j][i] = z * c - y * s;
                            }
                        }
                    }
                    z = W[k];
                    // Converged when no superdiagonal remains above k; a negative value is made
                    // positive by negating the matching column of V, so all singular values end
                    // non-negative.
                    if ( l == k ) {
                        if ( z < 0.0 ) {
                            W[k] = -z;
                            for ( int j = 0; j < n; j++ ) V[j][k] = -V[j][k];
                        }
                        break;
                    }
                    if ( its == 29 )
                        throw new Exception( "no convergence in " + 30 + "svdcmp iterations" );
                    // Computes the shift from the bottom 2x2 block so the sweep converges toward
                    // W[k].
                    x = W[l];
                    nm = k - 1;
                    y = W[nm];
                    g = rv1[nm];
                    h = rv1[k];
                    f = ( ( y - z ) * ( y + z ) + ( g - h ) * ( g + h ) ) / ( 2.0 * h * y );
                    g = pythag( f , 1.0 );
                    f = ( ( x - z ) * ( x + z ) + h * ( ( y / ( f + SIGN( g , f ) ) ) - h ) ) / x;
                    c = s = 1;
                    // One implicit QR sweep: each pair of rotations updates V columns, then U
                    // columns, pushing the bulge down the bidiagonal.
                    for ( int j = l; j < nm + 1; j++ ) {
                        int i = j + 1;
                        g = rv1[i];
                        y = W[i];
                        h = s * g;
                        g = c * g;
                        z = pythag( f , h );
                        rv1[j] = z;
                        c = f / z;
                        s = h / z;
                        f = x * c + g * s;
                        g = g * c - x * s;
                        h = y * s;
                        y *= c;
                        for ( int jj = 0; jj < n; jj++ ) {
                            x = V[jj][j];
                            z = V[jj][i];
                            V[jj][j] = x * c + z * s;
                            V[jj][i] = z * c - x * s;
                        }
                        z = pythag( f , h );
                        W[j] = z;
                        // When z is zero the rotation angle is arbitrary, so the previous c and s
                        // are kept.
                        if ( z != 0 ) {
                            z = 1 / z;
                            c = f * z;
                            s = h * z;
                        }
                        f = c * g + s * y;
                        x = c * y - s * g;
                        for ( int jj = 0; jj < m; jj++ ) {
                            y = A[jj][j];
                            z = A[jj][i];
                            A[jj][j] = y * c + z * s;
                            A[jj][i] = z * c - y * s;
                        }
                    }
                    rv1[l] = 0;
                    rv1[k] = f;
                    W[k] = x;
                }
            }
        }
        /// <summary>
        /// Returns |a| with the sign of b, treating b = 0 as positive.
        /// </summary>
        private static double SIGN( double a , double b ) { return ( b >= 0.0 ? Math.Abs( a ) : -Math.Abs( a ) ); }
        private static double FMAX( double a , double b ) { return ( a > b ? a : b ); }
        private static int IMIN( int a , int b ) { return ( a < b ? a : b ); }
        /// <summary>
        /// Computes sqrt(a^2 + b^2) by factoring out the larger magnitude so the squares cannot
        /// overflow; pythag(3, 4) gives fn = 0.75 and 4 * sqrt(1.5625) = 5. Both zero returns 0
        /// instead of dividing by zero.
        /// </summary>
        private static double pythag( double a , double b ) {
            double amIlargerb = Math.Abs( a ) , bigger = Math.Abs( b );
            double fn;
            if ( amIlargerb > bigger ) {
                fn = bigger / amIlargerb;
                return amIlargerb * Math.Sqrt( 1 + fn * fn );
            }
            fn = amIlargerb / bigger;
            return bigger != 0.0 ? bigger * Math.Sqrt( 1 + fn * fn ) : 0.0;
        }
        #endregion
    }

    public class MatrixSquare : Matrix
    {
        /// <summary>
        /// Leaves storage unallocated; it exists for Activator.CreateInstance, which then calls
        /// MemAlloc.
        /// </summary>
        public MatrixSquare() {
        }
        public MatrixSquare( int size )
            : base( size , size ) {
        }
        public MatrixSquare( int size , int rowStart , int colStart )
            : base( size , size , rowStart , colStart ) {
        }

        public int Size { get { return _data.Length; } }

        /// <summary>
        /// Gauss-Jordan elimination with full pivoting on a zero-based copy; the inverse is built
        /// in place in that copy and then written into a clone of the input at the original
        /// offsets. Throws when a zero pivot shows the matrix is singular.
        /// </summary>
        public static MatrixSquare operator !( MatrixSquare input ) {
            int rowStart = input.RowStart;
            int colStart = input.ColStart;
            int size = input.Size;
            // simple copy of the input
            // to makeshift start index passed to matrix by giving zero
            MatrixSquare copy = new MatrixSquare( size );
            int i, j;
            for ( i = 0; i < size; i++ ) {
                for ( j = 0; j < size; j++ ) {
                    copy[i , j] = input[i + rowStart , j + colStart];
                }
            }
            //index record and calculation
            #region
            int[] colMove = new int[size] , rowMove = new int[size] , pivotUseCount = new int[size];
            int pivotRow = -1 , pivotCol = -1 , mm;
            double pivotV;
            int index;
            double dug;
            // every step copy
            for ( mm = 0; mm < size; mm++ ) {
                // The largest remaining |entry| among unused rows and columns becomes the pivot;
                // if all are zero the >= comparison still picks one and the zero check below
                // throws.
                pivotV = 0;
                for ( j = 0; j < size; j++ ) {
                    // pivotUseCount marks columns already used as pivots; a count above 1 is a
                    // singular matrix and throws.
                    if ( pivotUseCount[j] != 1 ) {
                        for ( int k = 0; k < size; k++ ) {
                            if ( pivotUseCount[k] == 0 ) {
                                if ( Math.Abs( copy[j , k] ) >= pivotV ) {
                                    pivotV = Math.Abs( copy[j , k] );
                                    pivotRow = j;
                                    pivotCol = k;
                                }
                            } else if ( pivotUseCount[k] > 1 )
                                throw new Exception();
                        }
                    }
                }
                pivotUseCount[pivotCol]++;
                // Row swaps put the pivot on the diagonal; rowMove and colMove record each swap so
                // it can be undone as a column swap at the end.
                if ( pivotRow != pivotCol )
                    copy.SwapRow( pivotRow , pivotCol );
                rowMove[mm] = pivotRow;
                colMove[mm] = pivotCol;
                if ( copy[pivotCol , pivotCol] == 0 )
                    throw new Exception();

                // Setting the pivot slot to 1 before scaling the row leaves 1/pivot there, which
                // is how the inverse column is built without separate storage.
                dug = 1 / copy[pivotCol , pivotCol];
                copy[pivotCol , pivotCol] = 1;
                for ( int ii = 0; ii < size; ii++ ) {
                    copy[pivotCol , ii] *= dug;
                }
                // Clearing the pivot-column entry before subtracting leaves -dug / pivot in that
                // slot, again storing the inverse column in place.
                for ( int ii = 0; ii < size; ii++ )
                    if ( ii != pivotCol ) {
                        dug = copy[ii , pivotCol];
                        copy[ii , pivotCol] = 0;
                        for ( int jj = 0; jj < size; jj++ )
                            copy[ii , jj] = copy[ii , jj] - copy[pivotCol , jj] * dug;
                    }
            }
            // Undoes the row interchanges as column swaps in reverse order, which puts the
            // inverse's columns back in their original order.
            for ( index = size - 1; index >= 0; index-- )
                if ( rowMove[index] != colMove[index] )
                    copy.SwapCol( rowMove[index] , colMove[index] );
            #endregion
            MatrixSquare output = input.Clone() as MatrixSquare;
            for ( i = 0; i < size; i++ ) {
                for ( j = 0; j < size; j++ )
                    output[i + rowStart , j + colStart] = copy[i , j];
            }
            return output;
        }

        /// <summary>
        /// Forms the full inverse and multiplies, so b must start at ColStart and have Size
        /// entries.
        /// </summary>
        public virtual Vector InverseDot( Vector b ) {
            Matrix A_Inverse = !this;
            return A_Inverse * b;
        }

        /// <summary>
        /// Root mean square of the diagonal; diagonal 3, 4 gives sqrt((9 + 16) / 2), about 3.54.
        /// Reads _data directly, which works for symmetric storage since each row's diagonal is
        /// stored. An empty matrix yields NaN.
        /// </summary>
        public double DiagonalRMS {
            get {
                double sum = 0;
                int size = this._data.Length;
                for ( int i = 0; i < size; i++ ) {
                    sum += _data[i][i] * _data[i][i];
                }
                return Math.Sqrt( sum / size );
            }
        }

        /// <summary>
        /// Builds an identity of the same size and offsets as this matrix.
        /// </summary>
        public MatrixSquare IdentifyMatrix {
            get {
                MatrixSquare m = new MatrixSquare( this._data.Length , this.RowStart , this.ColStart );
                for ( int i = 0; i < this._data.Length; i++ ) {
                    // Indices are shifted by the offsets, so the writes land on the stored
                    // diagonal.
                    m[i + this.RowStart , i + this.ColStart] = 1;
                }
                return m;
            }
        }
    }

    public class MatrixSymmetric : MatrixSquare
    {
        protected MatrixSymmetric() {
        }
        /// <summary>
        /// 构建对称矩阵
        /// </summary>
        /// <param name="size">大小</param>
        public MatrixSymmetric( int size )
            : base( size ) { }
        /// <summary>
        /// One start serves both axes, so rows and columns share the same index range.
        /// </summary>
        public MatrixSymmetric( int size , int rowStart )
            : base( size , rowStart , rowStart ) { }

        /// <summary>
        /// Forms A^T A, of size ColSize and indexed from A's column start; only the lower triangle
        /// is computed since the indexer mirrors the rest.
        /// </summary>
        public static MatrixSymmetric NormMatrix( Matrix A ) {
            int colStart = A.ColStart;
            int colEnd = A.ColSize - 1 + A.ColStart;
            MatrixSymmetric nm = new MatrixSymmetric( A.ColSize , colStart );
            for ( int col1 = colStart; col1 <= colEnd; col1++ ) {
                for ( int col2 = colStart; col2 <= col1; col2++ ) {
                    double sum = 0;
                    for ( int row = A.RowStart; row < A.RowStart + A.RowSize; row++ ) {
                        sum += ( A[row , col1] * A[row , col2] );
                    }
                    nm[col1 , col2] = sum;
                }
            }
            return nm;
        }

        /// <summary>
        /// Forms the outer product v v^T, indexed from v's start.
        /// </summary>
        public static MatrixSymmetric NormMatrix( Vector v ) {
            int indexStart = v.IndexStart;
            int indexEnd = v.Size - 1 + indexStart;
            MatrixSymmetric nm = new MatrixSymmetric( v.Size , v.IndexStart );
            for ( int index1 = indexStart; index1 <= indexEnd; index1++ ) {
                for ( int index2 = indexStart; index2 <= index1; index2++ ) {
                    nm[index1 , index2] = v[index1] * v[index2];
                }
            }
            return nm;
        }

        /// <summary>
        /// Row i holds i+1 entries, columns 0..i, so only the lower triangle and diagonal are
        /// stored.
        /// </summary>
        protected override void MemAlloc( int rowSize , int colSize ) {
            _data = new double[rowSize][];
            for ( int i = 0; i < rowSize; i++ ) {
                _data[i] = new double[i + 1];
            }
        }
        /// <summary>
        /// Any column above the row is swapped to the mirrored lower-triangle position, so reads
        /// and writes on either side reach the same stored value.
        /// </summary>
        public override double this[int row , int col] {
            get {
                if ( col > row )
                    return base[col , row];
                return base[row , col];
            }
            set {
                if ( col <= row )
                    base[row , col] = value;
                else
                    base[col , row] = value;
            }
        }

        /// <summary>
        /// Solves A x = b by Cholesky: builds an upper factor R with R^T R = A (stored in symmetric
        /// storage and read as L[row, col] with row &lt;= col), then does a forward and a back
        /// substitution. Returns null when A is not positive definite. Example: A = [[4,2],[2,3]],
        /// b = [2,1] gives R = [[2,1],[0,sqrt 2]], y = [1,0], x = [0.5,0].
        /// </summary>
        public override Vector InverseDot( Vector b ) {
            Matrix A = this;
            int size = _data.Length;
            int indexStart = A.RowStart;
            int indexEnd = indexStart + size - 1;
            double tmpV;
            MatrixSymmetric L = new MatrixSymmetric( size , indexStart );
            int col, row, index, ii;
            double power;
            for ( col = indexStart; col <= indexEnd; col++ ) {
                for ( row = indexStart; row < col; row++ ) {
                    tmpV = 0;
                    for ( index = indexStart; index < row; index++ ) {
                        tmpV += L[index , col] * L[index , row];
                    }
                    L[row , col] = ( A[row , col] - tmpV ) / L[row , row];
                }
                tmpV = 0;
                for ( ii = indexStart; ii < col; ii++ ) {
                    tmpV += L[ii , col] * L[ii , col];
                }
                power = A[col , col] - tmpV;
                // A non-positive value under the square root means A is not positive definite, so
                // no factor exists.
                if ( power <= 0 )
                    return null;
                L[col , col] = Math.Sqrt( power );
            }
            // Forward substitution solves R^T y = b from the first index down.
            Vector y = new Vector( size , indexStart );
            for ( col = indexStart; col <= indexEnd; col++ ) {
                tmpV = 0;
                for ( row = indexStart; row < col; row++ ) {
                    tmpV += L[row , col] * y[row];
                }
                y[col] = ( b[col] - tmpV ) / L[col , col];
            }
            // Back substitution solves R x = y from the last index up.
            Vector re = new Vector( size , indexStart );
            for ( col = indexEnd; col >= indexStart; col-- ) {
                tmpV = 0;
                for ( row = col + 1; row <= indexEnd; row++ ) {
                    tmpV += L[col , row] * re[row];
                }
                re[col] = ( y[col] - tmpV ) / L[col , col];
            }
            return re;
        }
    }

}
