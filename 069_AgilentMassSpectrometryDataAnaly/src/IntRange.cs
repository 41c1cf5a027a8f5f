/*
 * Closed integer interval, inclusive at both ends, with tests for containment and overlap,
 * clipping to an overlap, a spanning union, and comparers that order ranges by their minimum or
 * their maximum. Overlap and union choose a branch by comparing the other range's start with this
 * range's Min and Max. They may return this instance or the argument itself rather than a new
 * range.
 */
using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class IntRange
    {
        private int m_min;
        private int m_max;

        public IntRange( int min, int max )
        {
            m_min = min;
            m_max = max;
        }

        public int Min { get { return m_min; } }
        public int Max { get { return m_max; } }
        /// <summary>
        /// Counts both ends: 3..7 gives 5, and a single-point range gives 1.
        /// </summary>
        public int NumberOfPoints { get { return m_max - m_min + 1; } }

        public bool Contains( int value )
        {
            return value >= m_min && value <= m_max;
        }
        /// <summary>
        /// Uses the same test as the bounds overload, so ranges that share only an endpoint, such
        /// as 1..5 and 5..9, overlap.
        /// </summary>
        public bool Overlaps( IntRange range )
        {
            bool overlaps = false;
            if ( range.m_min < m_min )
                overlaps = range.m_max >= m_min;
            else
                overlaps = range.m_min <= m_max;
            return overlaps;
        }
        public bool Overlaps( int min, int max )
        {
            bool overlaps = false;
            if ( min < m_min )
                overlaps = max >= m_min;
            else
                overlaps = min <= m_max;
            return overlaps;
        }

        public IntRange GetOverlap( IntRange range )
        {
            if ( range == null )
                return null;
            else
                return GetOverlap( range.Min, range.Max );
        }
        /// <summary>
        /// Returns null when the bounds miss this range. For this 10..20, (5, 15) gives 10..15,
        /// (12, 30) gives 12..20 and (21, 25) gives null.
        /// </summary>
        public IntRange GetOverlap( int start, int end )
        {
            // assumption: start < end in argument i.e.  start <= end

            IntRange overlap = null;
            if ( start < m_min )
            {
                if ( end >= m_min )
                {
                    if ( end > m_max )
                        end = m_max;
                    overlap = new IntRange( m_min, end );
                }
            }
            else
            {
                if ( start <= m_max )
                {
                    if ( end > m_max )
                        end = m_max;
                    overlap = new IntRange( start, end );
                }
            }
            return overlap;
        }

        /// <summary>
        /// Returns the smallest range covering both, even when they are disjoint: for this 1..5 and
        /// 8..9 the result is 1..9. When one range already covers the other, that instance itself
        /// is returned.
        /// </summary>
        public IntRange GetUnion( IntRange range )
        {
            if ( range == null )
                return null;
            if ( range.m_min <= m_min )
            {
                if ( range.m_max <= m_max )
                    return new IntRange( range.m_min, m_max );
                else
                    return range;
            }
            else if ( range.m_min <= m_max )
            {
                if ( range.m_max <= m_max )
                    return this;
                else
                    return new IntRange( m_min, range.m_max );
            }
            else
            {
                return new IntRange( m_min, range.m_max );
            }
        }
        /// <summary>
        /// Covers the same cases as the range overload but takes bounds, returning this instance
        /// when the bounds lie inside it.
        /// </summary>
        public IntRange GetUnion( int start, int end )
        {
            if ( start <= m_min )
            {
                if ( end <= m_max )
                    return new IntRange( start, m_max );
                else
                    return new IntRange( start, end );
            }
            else if ( start <= m_max )
            {
                if ( end <= m_max )
                    return this;
                else
                    return new IntRange( m_min, end );
            }
            else
            {
                return new IntRange( m_min, end );
            }
        }

        /// <summary>
        /// Compares Min only, so ranges with equal Min but different Max sort as equal.
        /// </summary>
        public class MinComparer : IComparer<IntRange>
        {
            public int Compare( IntRange a, IntRange b )
            {
                if ( a.m_min == b.m_min )
                    return 0;
                else if ( a.m_min < b.m_min )
                    return -1;
                else
                    return 1;
            }
        }

        /// <summary>
        /// Compares Max only; ranges with equal Max compare as 0.
        /// </summary>
        public class MaxComparer : IComparer<IntRange>
        {
            public int Compare( IntRange a, IntRange b )
            {
                if ( a.m_max == b.m_max )
                    return 0;
                else if ( a.m_max < b.m_max )
                    return -1;
                else
                    return 1;
            }
        }
    }
}
