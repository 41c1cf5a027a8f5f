/*
 * Two dense double vectors with arithmetic operators. Vector addresses its elements through an
 * offset, so logical indices run from IndexStart to IndexStart+Size-1; its binary operations first
 * require both operands to share that offset and size. Vector2 is always zero-based and checks
 * only lengths. Several of its element loops, and the division step of Normalize, run through
 * Parallelizer.For. Every operator returns a new vector and leaves its operands unchanged.
 */
using System;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Mathematics {
    /// <summary>
    /// Example: with IndexStart 5 and size 3, the valid indices are 5, 6 and 7, and v[5] reads the
    /// first stored element.
    /// </summary>
    public sealed class Vector {
        /// <summary>
        /// The offset stays 0, so logical and stored indices coincide.
        /// </summary>
        public Vector(int size) {
            _data = new double[size];
        }

        public Vector(int size, int indexStart) {
            _data = new double[size];
            _indexStart = indexStart;
        }

        public int IndexStart {
            get {
                return _indexStart;
            }
        }

        public int Size {
            get {
                return _data.GetLength(0);
            }
        }

        /// <summary>
        /// Subtracts the offset before touching storage, so an index outside
        /// IndexStart..IndexStart+Size-1 throws IndexOutOfRangeException from the array.
        /// </summary>
        public double this[int index] {
            get {
                return _data[index - _indexStart];
            }

            set {
                _data[index - _indexStart] = value;
            }
        }

        /// <summary>
        /// A write-only setter that assigns the same value to every element, e.g. AllElements = 0
        /// clears the vector.
        /// </summary>
        public double AllElements {
            set {
                int iSize = _data.Length;
                for (int i = 0; i < iSize; ++i)
                {
                    _data[i] = value;
                }
            }
        }

        /// <summary>
        /// Copies the offset and every element into new storage, so later writes to either vector
        /// do not affect the other.
        /// </summary>
        public Vector Clone() {
            Vector re = new Vector(_data.GetLength(0), _indexStart);
            for (int i = 0; i < _data.GetLength(0); ++i)
                re._data[i] = _data[i];

            return re;
        }

        /// <summary>
        /// Divides in place by the Euclidean norm; for (3,4) the norm is 5, giving (0.6,0.8). An
        /// all-zero vector becomes all NaN because 0/0 is NaN.
        /// </summary>
        public void Normalize() {
            double norm = 0.0;
            foreach (var e in _data)
            {
                norm += e * e;
            }
            norm = System.Math.Sqrt(norm);
            var iSize = _data.Length;
            for (int i = 0; i < iSize; ++i)
            {
                _data[i] /= norm;
            }
        }

        /// <summary>
        /// Walks logical indices from IndexStart, so the result keeps the same offset as the input.
        /// </summary>
        public static Vector operator *(double factor, Vector v0) {
            Vector v = new Vector(v0.Size, v0.IndexStart);
            int n = v0.IndexStart + v0.Size;
            for (int i = v0.IndexStart; i < n; ++i) {
                v[i] = v0[i] * factor;
            }
            return v;
        }

        /// <summary>
        /// Same space means equal offset and equal size; the dot product, correlation, addition,
        /// subtraction, division and distance all throw ApplicationException when this is false.
        /// </summary>
        public bool IsInSameSpace( Vector v) {
            return _indexStart == v._indexStart && Size == v.Size;
        }

        /// <summary>
        /// Dot product over the shared index range, e.g. (1,2)·(3,4) = 3+8 = 11.
        /// </summary>
        public static double operator *(Vector v1, Vector v2) {
            if ( !v1.IsInSameSpace(v2) ) {
                throw new System.ApplicationException("incompatible vectors can not be multilied");
            }
            double re = 0.0;
            int n = v1._indexStart + v1.Size;
            for (int i = v1._indexStart; i < n; ++i) {
                re += v1[i] * v2[i];
            }
            return re;
        }

        /// <summary>
        /// No means are subtracted, so this is the cosine of the angle between the vectors: (1,0)
        /// and (1,1) give 1/√2 ≈ 0.707. If either vector is all zero it returns 0 instead of
        /// dividing by zero.
        /// </summary>
        public double CorelationCoefficient(Vector v) {
            if ( !IsInSameSpace(v) ) {
                throw new System.ApplicationException("incompatible vectors");
            }
            double xSquareSum = 0.0, ySquareSum = 0.0, xySum = 0.0;
            int n = v._indexStart + v.Size;
            for (int i = v._indexStart; i < n; ++i) {
                double x = this[i];
                double y = v[i];
                xSquareSum += x * x;
                ySquareSum += y * y;
                xySum += x * y;
            }
            if (xSquareSum == 0.0 || ySquareSum == 0.0) {
                return 0.0;
            }
            return xySum / System.Math.Sqrt(xSquareSum * ySquareSum);
        }

        /// <summary>
        /// Element-wise sum into a new vector with the operands' offset.
        /// </summary>
        public static Vector operator +(Vector v1, Vector v2) {
            if ( !v1.IsInSameSpace(v2) ) {
                throw new System.ApplicationException("incompatible vectors can not be added");
            }
            Vector re = new Vector(v1.Size, v1.IndexStart);
            int n = v1.Size + v1.IndexStart;
            for (int i = v1.IndexStart; i < n; ++i) {
                re[i] = v1[i] + v2[i];
            }
            return re;
        }

        /// <summary>
        /// Element-wise difference, v1 minus v2, with the same space check and offset handling as
        /// addition.
        /// </summary>
        public static Vector operator -(Vector v1, Vector v2) {
            if ( !v1.IsInSameSpace(v2) ) {
                throw new System.ApplicationException("incompatible vectors can not be added");
            }
            Vector re = new Vector(v1.Size, v1.IndexStart);
            int n = v1.Size + v1.IndexStart;
            for (int i = v1.IndexStart; i < n; ++i) {
                re[i] = v1[i] - v2[i];
            }
            return re;
        }

        /// <summary>
        /// Element-wise quotient. A zero divisor gives ±Infinity, or NaN for 0/0, under IEEE double
        /// rules rather than an exception.
        /// </summary>
        public static Vector MemberwiseDivide(Vector v1, Vector v2) {
            if (!v1.IsInSameSpace(v2))
                throw new System.ApplicationException("incompitable vectors");
            Vector re = new Vector(v1.Size, v1.IndexStart);
            int n = v1.Size + v1.IndexStart;
            for (int i = v1.IndexStart; i < n; ++i) {
                re[i] = v1[i] / v2[i];
            }
            return re;
        }

        /// <summary>
        /// Euclidean distance, e.g. (0,0) and (3,4) are 5 apart.
        /// </summary>
        public static double Distance(Vector v1, Vector v2) {
            if (!v1.IsInSameSpace(v2))
                throw new System.ApplicationException("incompatible vectors");
            double d = 0.0;
            int n = v1.Size + v1.IndexStart;
            for (int i = v1.IndexStart; i < n; ++i) {
                double dd = v1[i] - v2[i];
                d += dd * dd;
            }
            return System.Math.Sqrt(d);
        }

        /// <summary>
        /// Applies mapper[i].Y to the i-th stored element, counted by position rather than by
        /// logical index, and keeps the input's offset. The mapper count must equal the vector
        /// size.
        /// </summary>
        public static Vector Mapping(Vector input, IFunction[] mapper) {
            int iVectorSize = input.Size;
            if (iVectorSize != mapper.Length) {
                throw (new System.Exception("Vector.Mapping: wrong parameters"));
            }
            Vector vRe = new Vector(iVectorSize, input.IndexStart);
            for (int i = 0; i < iVectorSize; ++i) {
                vRe._data[i] = mapper[i].Y(input._data[i]);
            }
            return vRe;
        }

        /// <summary>
        /// Backing storage; position 0 holds the element at logical index IndexStart, which
        /// defaults to 0.
        /// </summary>
        private double[] _data;
        private int _indexStart;
    }

    /// <summary>
    /// Zero-based counterpart of Vector with no offset; binary operators compare only Size.
    /// </summary>
    public class Vector2
    {
        #region External methods

        public Vector2(int size)
        {
            m_data = new double[size];
        }

        public int Size
        {
            get
            {
                return m_data.Length;
            }
        }

        public double this[int index]
        {
            get
            {
                return m_data[index];
            }
            set
            {
                m_data[index] = value;
            }
        }

        /// <summary>
        /// Copies element by element into a new instance, so the clone shares no storage.
        /// </summary>
        public Vector2 Clone()
        {
            Vector2 re = new Vector2(m_data.Length);
            for (int i = 0; i < m_data.Length; ++i)
                re[i] = this[i];

            return re;
        }

        /// <summary>
        /// The norm is summed sequentially before any element is divided, so each division uses the
        /// finished norm; an all-zero vector becomes all NaN.
        /// </summary>
        public void Normalize()
        {
            double norm = 0.0;
            foreach (var e in m_data)
            {
                norm += e * e;
            }
            norm = Math.Sqrt(norm);
            var iSize = m_data.Length;
            Parallelizer.For(0, iSize, i =>
             {
                 m_data[i] /= norm;
             });
        }

        #endregion

        #region Operator override

        /// <summary>
        /// Unary negation into a new vector, e.g. (1,-2) becomes (-1,2).
        /// </summary>
        public static Vector2 operator -(Vector2 v)
        {
            int iSize = v.m_data.Length;
            var vOut = new Vector2(iSize);
            for (int i = 0; i < iSize; ++i)
            {
                vOut[i] = -v.m_data[i];
            }
            return vOut;
        }

        public static Vector2 operator *(double factor, Vector2 v0)
        {
            var iSize = v0.Size;
            Vector2 v = new Vector2(iSize);
            Parallelizer.For(0, iSize, i =>
            {
                v[i] = v0[i] * factor;
            });
            return v;
        }

        /// <summary>
        /// Sequential dot product; throws ApplicationException when the sizes differ.
        /// </summary>
        public static double operator *(Vector2 v1, Vector2 v2)
        {
            int iSize = v1.Size;
            if (iSize != v2.Size)
            {
                throw new System.ApplicationException("incompatible vectors can not be multilied");
            }
            double re = 0.0;
            for (int i = 0; i < iSize; ++i)
            {
                re += v1[i] * v2[i];
            }
            return re;
        }

        /// <summary>
        /// Uncentered correlation as in Vector: returns 0 when either vector is all zero, otherwise
        /// xy/√(xx·yy).
        /// </summary>
        public double CorelationCoefficient(Vector2 v)
        {
            int iSize = m_data.Length;
            if (iSize != v.Size)
                throw new System.ApplicationException("incompatible vectors");

            double xSquareSum = 0.0, ySquareSum = 0.0, xySum = 0.0;
            for (int i = 0; i < iSize; ++i)
            {
                double x = this[i];
                double y = v[i];
                xSquareSum += x * x;
                ySquareSum += y * y;
                xySum += x * y;
            }

            if (xSquareSum == 0.0 || ySquareSum == 0.0)
                return 0.0;

            return xySum / System.Math.Sqrt(xSquareSum * ySquareSum);
        }

        public static Vector2 operator +(Vector2 v1, Vector2 v2)
        {
            int iSize = v1.Size;
            if (iSize != v2.Size)
                throw new System.ApplicationException("incompatible vectors can not be added");

            Vector2 re = new Vector2(iSize);
            Parallelizer.For(0, iSize, i =>
            {
                re[i] = v1[i] + v2[i];
            });
            return re;
        }

        public static Vector2 operator -(Vector2 v1, Vector2 v2)
        {
            int iSize = v1.Size;
            if (iSize != v2.Size)
                throw new System.ApplicationException("incompatible vectors can not be subtracted");

            Vector2 re = new Vector2(iSize);
            Parallelizer.For(0, iSize, i =>
            {
                re[i] = v1[i] - v2[i];
            });
            return re;
        }

        /// <summary>
        /// Element-wise quotient; a zero divisor yields Infinity or NaN instead of an exception.
        /// </summary>
        public static Vector2 MemberwiseDivide(Vector2 v1, Vector2 v2)
        {
            var iSize = v1.Size;
            if (iSize != v2.Size)
                throw new System.ApplicationException("incompatible vectors can not be divided");

            Vector2 re = new Vector2(iSize);
            Parallelizer.For(0, iSize, i =>
            {
                re[i] = v1[i] / v2[i];
            });

            return re;
        }

        /// <summary>
        /// Performs no size check; it compares the first v1.Size elements, so a shorter v2 throws
        /// IndexOutOfRangeException and extra elements of a longer v2 are ignored.
        /// </summary>
        public static double Distance(Vector2 v1, Vector2 v2)
        {
            double d = 0.0;
            int iSize = v1.Size;
            for (int i = 0; i < iSize; ++i)
            {
                double dd = v1[i] - v2[i];
                d += dd * dd;
            }
            return Math.Sqrt(d);
        }
        #endregion

        #region Data

        private double[] m_data;

        #endregion
    }
}
