/*
 * A closed numeric interval with helpers to test membership, shift it, merge a set of intervals
 * into disjoint strips and cut one interval out of a list. Both constructors keep Min no greater
 * than Max. Being a mutable struct, it is copied on assignment, so Offset or a field change
 * affects only the copy it is made on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaTro
{
    public struct DataRange
    {
        /// <summary>
        /// Never assigned, so it stays at the default 0 to 0, which is both IsZero and IsEmpty.
        /// </summary>
        public static readonly DataRange ZeroAndEmpty;

        public double Min, Max;

        /// <summary>
        /// Swaps bounds given in reverse; for example (5, 2) gives 2 to 5.
        /// </summary>
        public DataRange(double min, double max)
        {
            Min = Math.Min(min, max);
            Max = Math.Max(min, max);
        }

        public DataRange(double singleValue) : this(singleValue, singleValue) { }

        public double Size { get { return Max - Min; } }

        public double Center { get { return (Max + Min) / 2; } }

        /// <summary>
        /// A single value counts as empty because its size is 0; ToString then prints only Min.
        /// </summary>
        public bool IsEmpty { get { return Max - Min <= 0; } }

        public bool IsZero { get { return Max == Min && Min == 0; } }

        public override string ToString()
        {
            return IsEmpty ? $"{Min:F2}" : $"{Min:F2}-{Max:F2}";
        }

        /// <summary>
        /// Spans every finite double, so Include and Contains hold for any finite value.
        /// </summary>
        public static DataRange Full = new DataRange(double.MinValue, double.MaxValue);

        public bool Include(double value)
        {
            return value >= Min && value <= Max;
        }

        public void Offset(double value)
        {
            Min += value;
            Max += value;
        }

        /// <summary>
        /// Merge separate ranges into non-overlapping strips.
        /// </summary>
        /// <param name="ranges"></param>
        /// <returns></returns>
        public static IEnumerable<DataRange> Merge(IEnumerable<DataRange> ranges)
        {
            // Sorting by Min lets one pass grow the current strip while the next range starts
            // inside it; for example 1-3, 2-5 and 6-7 give 1-5 and 6-7.
            using (var enumerator = ranges.OrderBy(r => r.Min).GetEnumerator())
            {
                bool recordsRemain = enumerator.MoveNext();
                while (recordsRemain)
                {
                    double min = enumerator.Current.Min;
                    double max = enumerator.Current.Max;

                    // The test is strict, so ranges that only touch, like 1-3 and 3-4, stay
                    // separate. The loop also leaves the enumerator on the first range of the next
                    // strip.
                    while ((recordsRemain = enumerator.MoveNext()) && enumerator.Current.Min < max)
                    {
                        if (enumerator.Current.Max > max)
                        {
                            max = enumerator.Current.Max;
                        }
                    }

                    yield return new DataRange(min, max);
                }
            }
        }

        /// <summary>
        /// Remove ranges that are completely within the specified range.
        /// If a range overlaps a specified range, break it into two ranges - excluding the overlapping portion.
        /// </summary>
        /// <param name="ranges"></param>
        /// <param name="exclude"></param>
        public static void Exclude(List<DataRange> ranges, DataRange exclude)
        {
            // Drops the ranges that lie wholly inside exclude, with both ends included.
            ranges.RemoveAll(r => exclude.Contains(r.Min) && exclude.Contains(r.Max));
            var indexOfMin = ranges.FindIndex(r => r.Contains(exclude.Min));
            var indexOfMax = ranges.FindIndex(r => r.Contains(exclude.Max));
            // Splits a range that holds both ends of exclude; for example 0-10 with exclude 4-6
            // becomes 0-4 and 6-10 at the same position in the list.
            if (indexOfMin >= 0 && indexOfMin == indexOfMax)
            {
                var range = ranges[indexOfMin];
                var originalMax = range.Max;
                ranges.RemoveAt(indexOfMin);
                // range is a copy, so changing it after the first Insert leaves the inserted
                // element untouched, and the same variable can build the second half.
                range.Max = exclude.Min;
                ranges.Insert(indexOfMin, range);
                range.Min = exclude.Max;
                range.Max = originalMax;
                ranges.Insert(indexOfMin + 1, range);
            }
        }

        public bool Contains(double value)
        {
            return value >= Min && value <= Max;
        }
    }
}
