/*
 * Represents a closed integer interval [Min, Max] with inclusive containment tests, intersection
 * (&), a union that only joins overlapping ranges (|) and an unconditional hull (Expands). The
 * constructor rejects Min greater than Max, so ranges built through it are ordered. The & and |
 * operators report "no result" by returning InvalidValue instead of throwing.
 */
using System;

namespace Mathematics
{
    public struct RangeInt
    {
        /// <summary>
        /// Both bounds are Int32.MinValue; compare a result of &amp; or | against this with == to
        /// detect that the ranges did not overlap.
        /// </summary>
        public static RangeInt InvalidValue
        {
            get
            {
                return new RangeInt(Int32.MinValue, Int32.MinValue);
            }
        }
        /// <summary>
        /// Equal bounds are allowed and give a one-element range, e.g. [4,4] has Span 1; only iMin
        /// &gt; iMax throws.
        /// </summary>
        public RangeInt(int iMin, int iMax)
        {
            if (iMin > iMax)
                throw new Exception("min is larger than max");

            m_min = iMin;
            m_max = iMax;
        }
        /// <summary>
        /// Both ends are inclusive, so a range includes itself: [2,5] includes [2,5] and [3,4] but
        /// not [1,4].
        /// </summary>
        public bool Includes(RangeInt r)
        {
            return (r.Min >= m_min && r.Max <= m_max);
        }
        public bool Includes(int i)
        {
            return (i >= m_min && i <= m_max);
        }
        public static bool operator ==(RangeInt r1, RangeInt r2)
        {
            return (r1.m_min == r2.m_min && r1.m_max == r2.m_max);
        }
        public static bool operator != (RangeInt r1, RangeInt r2)
        {
            return !(r1 == r2);
        }
        public override bool Equals(object obj)
        {
            return this == (RangeInt)obj;
        }
        public override int  GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Takes the larger minimum and the smaller maximum: [1,5] &amp; [3,8] gives [3,5].
        /// </summary>
        public static RangeInt operator &(RangeInt r1, RangeInt r2)
        {
            int iLeft = r1.m_min >= r2.m_min ? r1.m_min : r2.m_min;
            int iRight = r1.m_max <= r2.m_max ? r1.m_max : r2.m_max;

            // Disjoint ranges give InvalidValue and not an exception, e.g. [1,3] & [5,8].
            return iLeft > iRight ? InvalidValue : new RangeInt(iLeft, iRight);
        }
        public static RangeInt operator |(RangeInt r1, RangeInt r2)
        {
            // Adjacent ranges count as disjoint here: [1,3] | [4,6] gives InvalidValue because 3 < 4.
            if (r1.m_max < r2.m_min || r1.m_min > r2.m_max)
                return InvalidValue;
            else
                return Expands(r1, r2);
        }
        /// <summary>
        /// Returns the smallest range covering both, gaps included: Expands([1,3],[5,8]) gives
        /// [1,8], where | returns InvalidValue for the same pair.
        /// </summary>
        public static RangeInt Expands(RangeInt r1, RangeInt r2)
        {
            int iLeft = r1.m_min <= r2.m_min ? r1.m_min : r2.m_min;
            int iRight = r1.m_max >= r2.m_max ? r1.m_max : r2.m_max;

            return new RangeInt(iLeft, iRight);
        }
        /// <summary>
        /// Counts the integers inclusively: [3,7] gives 5.
        /// </summary>
        public int Span
        {
            get
            {
                return m_max - m_min + 1;
            }
        }
        public int Min
        {
            get
            {
                return m_min;
            }
        }
        public int Max
        {
            get
            {
                return m_max;
            }
        }
        /// <summary>
        /// Integer division truncates toward zero: [1,4] gives 2, and [-4,-1] gives -2.
        /// </summary>
        public int Mid
        {
            get
            {
                return (m_min + m_max) / 2;
            }
        }

        readonly int m_min;
        readonly int m_max;
    }
}
