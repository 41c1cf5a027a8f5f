using System;
using System.Collections.Generic;
namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// This class represents a range between a lower and an upper bound.
    /// This range is mutable.
    /// </summary>
    public class Range<T> where T : struct, IComparable
    {
        /// <summary>
        /// Rule: m_min never compares greater than m_max. Set enforces it, and UpdateRange only
        /// widens.
        /// </summary>
        private T m_min, m_max;
        /// <summary>
        /// Covers both ranges and any gap between them, so [1,2] and [5,6] give [1,6]. On ties the
        /// bound from r1 is taken.
        /// </summary>
        public static Range<T> GetSuperRange(Range<T> r1, Range<T> r2)
        {
            T min = (r1.Min.CompareTo(r2.Min) <= 0) ? r1.Min : r2.Min;
            T max = (r1.Max.CompareTo(r2.Max) >= 0) ? r1.Max : r2.Max;
            return new Range<T>(min, max);
        }
        /// <summary>
        /// Returns null for a null collection, an empty one, or one whose elements are all null.
        /// Null elements are skipped.
        /// </summary>
        public static Range<T> GetSuperRange(ICollection<Range<T>> ranges)
        {
            if (ranges == null)
            {
                return null;
            }
            T min = new T();
            T max = new T();
            bool oneRangeFound = false;
            foreach (Range<T> r in ranges)
            {
                // ranges, probably from different files or scans, can have missing elements.
                if (r == null)
                {
                    continue;
                }
                // The first non-null range seeds both bounds, so the default(T) placeholders never
                // reach the result. For example, [5,8] and [6,9] give [5,9], not [0,9].
                if (!oneRangeFound)
                {
                    min = r.Min;
                    max = r.Max;
                    oneRangeFound = true;
                    continue;
                }
                if (min.CompareTo(r.Min) > 0)
                {
                    min = r.Min;
                }
                if (max.CompareTo(r.Max) < 0)
                {
                    max = r.Max;
                }
            }
            if (!oneRangeFound)
            {
                // The input collection either is empty or has all null elements
                return null;
            }
            return new Range<T>(min, max);
        }

        /// <summary>
        /// initialise by two object implementing IComparable interface.
        /// we suggest you use numeric data type to instantiate this class.
        /// An exception is thrown when min is greater than max.
        /// </summary>
        public Range(T min, T max)
        {
            // Equal bounds are allowed and make a single-point range.
            Set(min, max);
        }
        /// <summary>
        /// Clones the current instance.
        /// </summary>
        public Range<T> Clone()
        {
            return new Range<T>(m_min, m_max);
        }

        /// <summary>
        /// Determines whether an object is a range and is equivalent to the current instance.
        /// </summary>
        public override bool Equals(Object obj)
        {
            Range<T> rangeObj = obj as Range<T>;
            return Equals(rangeObj);
        }
        /// <summary>
        /// Determines whether two ranges are equal so that two null ranges are also considered
        /// equal.
        /// </summary>
        public static bool operator ==(Range<T> object1, Range<T> object2)
        {
            // Object.Equals covers both-null and same-reference. Otherwise it calls the virtual
            // Equals. The object casts below keep this operator from calling itself.
            if (Object.Equals(object1, object2))
                return true;

            else if (((object)object1 == null) || ((object)object2 == null))
                return false;

            else
                return object1.Equals(object2);
        }
        /// <summary>
        /// Determines whether two ranges are unequal
        /// </summary>
        public static bool operator !=(Range<T> object1, Range<T> object2)
        {
            return !(object1 == object2);
        }
        /// <summary>
        /// Generates a hash code for this instance
        /// </summary>
        public override int GetHashCode()
        {
            // Only equal ranges must share a hash. Different ones may collide; for int, [0,3] and
            // [1,2] both give 3.
            return m_min.GetHashCode() + m_max.GetHashCode();
        }
        /// <summary>
        /// Determines whether this instance equals a range of the same type
        /// </summary>
        public bool Equals(Range<T> other)
        {
            if (ReferenceEquals(this, other))
                return true;

            if (ReferenceEquals(other, null))
                return false;

            // This is correct for both numeric and struct types
            return m_min.Equals(other.m_min) && m_max.Equals(other.m_max);
        }

        /// <summary>
        /// Changes the upper and lower bounds of this Range instance with new values.
        /// </summary>
        public void Set(T min, T max)
        {
            // The check runs before any assignment, so a throwing Set leaves the old bounds
            // unchanged.
            if (min.CompareTo(max) > 0)
                throw new ApplicationException("min cannot be greator than max");

            this.m_min = min; this.m_max = max;
        }
        /// <summary>
        /// determines whether the provided number is within the range set by
        /// the current object. The range is inclusive.Which means [0, 10].Includes(10) will return true.
        /// </summary>
        public bool Includes(T number)
        {
            if ((number.CompareTo(m_min) >= 0) && (number.CompareTo(m_max) <= 0))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        /// <summary>
        /// returns the lower bound.
        /// </summary>
        public T Min { get { return this.m_min; } }
        /// <summary>
        /// returns the upper bound.
        /// </summary>
        public T Max { get { return this.m_max; } }
        /// <summary>
        /// returns the intersect of two range objects or null when they do not overlap.
        /// </summary>
        public static Range<T> operator &(Range<T> r1, Range<T> r2)
        {
            // The max of mins cannot be greater than the min of maxs.
            // If the max of mins is equal to the min of maxs (or [3,5] and [5,7]),
            // we will allow that as a valid range and return it.
            T intersectionMin = (r1.m_min.CompareTo(r2.m_min) >= 0) ? r1.m_min : r2.m_min;
            // Overlapping ranges give the common part: [1,4] & [2,9] gives [2,4]. Disjoint ones
            // such as [1,2] & [5,7] give null, which callers must check.
            T intersectionMax = (r1.m_max.CompareTo(r2.m_max) <= 0) ? r1.m_max : r2.m_max;
            if (intersectionMin.CompareTo(intersectionMax) <= 0)
            {
                return new Range<T>(intersectionMin, intersectionMax);
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Adjust the range by comparing the new value to the current min/mac values.
        /// </summary>
        public void UpdateRange(T value)
        {
            // The else-if is enough because min <= max: a value below min cannot also be above
            // max. A value inside the range changes nothing.
            if (value.CompareTo(m_min) < 0)
            {
                m_min = value;
            }
            else if (value.CompareTo(m_max) > 0)
            {
                m_max = value;
            }
        }
        /// <returns>out representaion in stirng type only works for numeric types</returns>
        public override string ToString()
        {
            return "[" + this.m_min.ToString() + "," + this.m_max.ToString() + "]";
        }

        /// <param name="text">"["+min+","+max+"]"</param>
        public static void Parse(string text, out string min, out string max)
        {
            // Only splits the text and converts nothing. Spaces are not trimmed, so "[1, 2]" gives
            // max " 2". Parts after the second are ignored. Text without a comma has one part, so
            // reading index 1 throws.
            System.Collections.Generic.IList<string> minMax = text.TrimStart('[').TrimEnd(']').Split(',');
            min = minMax[0]; max = minMax[1];
        }

    }
}
