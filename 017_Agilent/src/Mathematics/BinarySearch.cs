/*
 * Finds, in a list sorted ascending, the index of the last element strictly less than a target.
 * Range checks answer the edge cases first, and a recursive halving search handles the rest. A
 * result of -1 means the target is at or before the first element, Count-1 means it lies past the
 * last element, and int.MinValue reports an empty list or an invalid range.
 */
using System;
using System.Collections.Generic;

namespace Mathematics
{


    public class BinarySearch<T> where T : IComparable
    {
        /// <returns>int.Min : error, -1 : the most left (could not find left), list.Count - 1 : the most right (could not find right)</returns>
        public static int GetIndexLeftOf(IList<T> list, T target)
        {
            // End stops at Count-2 because a target above the last element is caught separately
            // and answered with Count-1.
            return GetIndexLeftOf(list, 0, list.Count - 2, target);
        }

        public static int GetIndexLeftOf(IList<T> list, int start, int end, T target)
        {
            if (list.Count == 1)
            {
                if (list[0].CompareTo(target) < 0) return 0;
                return -1;
            }

            if (start == list.Count - 1)
            {
                if (list[start].CompareTo(target) < 0) return start;
            }

            if (start < 0) start = 0;
            if (end > list.Count - 2) end = list.Count - 2;
            // An empty list ends here: end becomes -2, so start 0 exceeds it and int.MinValue is
            // returned.
            if (start > end) return int.MinValue;

            if (list[0].CompareTo(target) >= 0) return -1;
            if (list[list.Count - 1].CompareTo(target) < 0) return list.Count - 1;

            return Search(list, target, start, end);
        }

        private static int Search(IList<T> list, T target, int start, int end)
        {
            int i;
            // The interval narrows until start and end are adjacent. For example, {1,3,5,7} with
            // target 4: mid 1 holds 3, which is below 4, so the search moves to [1,2]; list[2]=5
            // is not below 4, so the result is 1.
            if (end - start < 2)
            {
                if (list[end].CompareTo(target) < 0) i = end;
                else i = start;
            }
            else
            {
                var mid = (start + end) / 2;
                var midValue = list[mid];
                if (midValue.CompareTo(target) < 0) i = Search(list, target, mid, end);
                else if (midValue.CompareTo(target) == 0) i = mid - 1;
                else i = Search(list, target, start, mid);
            }
            return i;
        }
    }
}
