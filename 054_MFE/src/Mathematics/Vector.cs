/*
 * Provides a dense vector of doubles whose valid indices run from IndexStart to IndexStart + Size
 * - 1, with arithmetic, norms, distances and cosine similarity. Storage is a zero-based array, and
 * the indexer subtracts IndexStart to reach it. Binary operations first check with IsInSameSpace
 * that both vectors share start and size, and throw ApplicationException otherwise. Each of them
 * returns a new vector, while Normalize and AllElements change the vector in place.
 */
#region Using directives

using System;
using Agilent.MassSpectrometry.DataAnalysis;


using BasicTypes;

#endregion

namespace Mathematics
{
    #region Vector class

    /// <summary>
    /// Vector whose index may start at a value other than 0
    /// </summary>
    public sealed class Vector
    {
        private double[] _data;
        private int _indexStart;

        /// <summary>
        /// The index start defaults to 0.
        /// </summary>
        public Vector(int size)
        {
            _data = new double[size];
        }

        public Vector(int size, int indexStart)
        {
            _data = new double[size];
            _indexStart = indexStart;
        }

        public int IndexStart { get { return _indexStart; } }
        public int Size { get { return _data.Length; } }

        /// <summary>
        /// Maps a logical index to storage. With start 5 and size 3, valid indices are 5 to 7 and
        /// this[6] reads _data[1]. Indices outside that range throw from the array.
        /// </summary>
        public double this[int index]
        {
            get { return _data[index - _indexStart]; }
            set { _data[index - _indexStart] = value; }
        }

       
	    public Vector Clone()
		{
			Vector cloneVector = new Vector(_data.Length, _indexStart);
			for (int i=0; i<_data.Length; i++)
			{
				cloneVector._data[i] = _data[i];
			}
			return cloneVector;
		}

		/// <summary>
		/// Divides each element by the Euclidean norm, in place. For example, (3, 4) has norm 5 and
		/// becomes (0.6, 0.8).
		/// </summary>
		public void Normalize()
		{
			double sum=0;
			foreach (double value in _data)
			{
				double f2 = value*value;
				sum += f2;
			}
			sum = System.Math.Sqrt(sum);
			
			for (int i=0, count =_data.Length; i< count; ++i)
			{
				_data[i] /= sum;
			}

		}
				
		/// <summary>
		/// Returns a new scaled vector with the same start and size, leaving v0 unchanged.
		/// </summary>
		public static Vector operator*(double factor, Vector v0)
		{
			Vector v1 = new Vector(v0.Size, v0.IndexStart);
			for (int i=v0.IndexStart, end = v0.IndexStart + v0.Size -1;  i<= end; ++i)
			{
				v1[i] = v0[i]* factor;
			}
			return v1;
		}
	

		/// <summary>
		/// Checks only start and size; element values play no part.
		/// </summary>
		public bool IsInSameSpace(Vector v)
		{
			return this._indexStart == v._indexStart && this.Size == v.Size; 
		}

		/// <summary>
		/// Inner product
		/// </summary>
		public static double operator*(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2))
				throw new System.ApplicationException("incompatible vectors can not be multilied");

			double sum = 0;
			for (int i=v1.IndexStart, iEnd = v1.IndexStart + v1.Size-1; i<= iEnd; ++i)
			{
				sum += v1[i]* v2[i];
			}

			return sum;
		}

		/// <summary>
		/// If all elements of either vector are 0 returns 0,
		/// else returns Cos(theta) in terms of the two vectors.
		/// Does not assume that the vectors are normalized.
		/// </summary>
		/// <param name="v"></param>
		/// <returns></returns>
        public double CorelationCoefficient(Vector v)
        {
            if (!IsInSameSpace(v))
                throw new System.ApplicationException("incompatible vectors");

            double _sum = 0;
            double vSum = 0;
            double vThis = 0;
            for (int i = v.IndexStart, iEnd = v.IndexStart + v.Size - 1; i <= iEnd; ++i)
            {
                double a = this[i];
                double b = v[i];
                _sum += a * a;
                vSum += b * b;
                vThis += a * b;
            }

            // Example: (1, 0) and (1, 1) give 1 / sqrt(1 * 2), about 0.707.
            if (_sum == 0 || vSum == 0)
                return 0;

            return vThis / System.Math.Sqrt(_sum * vSum);
        }

        public static Vector operator+(Vector v1, Vector v2)
		{
			if (!v1.IsInSameSpace(v2))
				throw new System.ApplicationException("incompatible vectors can not be added"); 

			Vector summ = new Vector(v1.Size, v1.IndexStart);
			for (int i=v1.IndexStart, iEnd = v1.Size -1+ v1.IndexStart; i<= iEnd; ++i)
			{
				summ[i] = v1[i] + v2[i];
			}

			return summ;
		}

        public static Vector operator -(Vector v1, Vector v2)
        {
            if (!v1.IsInSameSpace(v2))
                throw new System.ApplicationException("incompatible vectors can not be added");

            Vector summ = new Vector(v1.Size, v1.IndexStart);
            for (int i = v1.IndexStart, iEnd = v1.Size - 1 + v1.IndexStart; i <= iEnd; ++i)
            {
                summ[i] = v1[i] - v2[i];
            }

            return summ;
        }

        /// <summary>
        /// Element-wise quotient. Zero divisors follow ordinary double division and yield infinity
        /// or NaN rather than throwing.
        /// </summary>
        public static Vector MemberwiseDivide(Vector v1, Vector v2)
        {
            if (!v1.IsInSameSpace(v2))
                throw new System.ApplicationException("incompitable vectors");
            Vector vRet = new Vector(v1.Size, v1.IndexStart);
            for (int i = v1.IndexStart, iEnd = v1.Size - 1 + v1.IndexStart; i <= iEnd; ++i)
            {
                vRet[i] = v1[i] / v2[i];
            }

            return vRet;
        }

        /// <summary>
        /// Euclidean distance: for example, (0, 0) and (3, 4) give 5.
        /// </summary>
        public static double Distance(Vector v1, Vector v2)
        {
            if (!v1.IsInSameSpace(v2))
                throw new System.ApplicationException("incompatible vectors");

            double sum = 0;
            for (int i = v1.IndexStart, iEnd = v1.Size - 1 + v1.IndexStart; i <= iEnd; ++i)
            {
                double diff = v1[i] - v2[i];
                sum += diff * diff;
            }

            return System.Math.Sqrt(sum);
        }

        /// <summary>
        /// Applies mapper[i] to the i-th stored element, by storage position rather than logical
        /// index. The mapper count must equal the size, and the result keeps the input's start.
        /// </summary>
        public static Vector Mapping(Vector input, IFunction[] mapper)
        {
            int iStart = input.Size;
            if (iStart != mapper.Length)
            {
                throw new Exception("Vector.Mapping: wrong parameters");
            }

            Vector outputV = new Vector(iStart, input.IndexStart);

            for (int i = 0; i < iStart; i++)
            {
                outputV._data[i] = mapper[i].Y(input._data[i]);
            }

            return outputV;
        }

        /// <summary>
        /// Write-only: assigning a value fills every element with it.
        /// </summary>
        public double AllElements
        {
            set
            {
                for (int i = _data.Length, j = 0; j < i; ++j)
                {
                    _data[j] = value;
                }
            }
        }
    }
    #endregion

}
