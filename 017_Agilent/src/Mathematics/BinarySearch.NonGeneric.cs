using System;
using System.Collections;

namespace Mathematics
{
    /// <summary>
    /// Recursive divide-and-conquer method to identify the index of the value in a sorted list that is immediately
    /// less than the provided target value. Assumes the list is sorted in ascending order.
    /// </summary>
    public class BinarySearch
    {
        #region Constructors


        #endregion

        #region Static Methods

        /// <summary>
        ///  Initiates a binary search of the list, using the target value to determine where to place the returned
        /// index.
        /// </summary>
        public static int GetIndexLeftOf(IList list, IComparable target)
        {
            // The last index is left out of the range because values beyond the last entry are
            // handled separately in the overload. An empty list gives end -2 and ends at the
            // invalid-range result.
            return GetIndexLeftOf(list, 0, list.Count - 2, target);
        }

        /// <summary>
        /// Does the bulk of the work of the binary search. Returns the index of the value in the provided
        /// list that is immediately less than the target value. Because of this, no values in the list can
        /// be the same as the provided target value.
        /// </summary>
        public static int GetIndexLeftOf(IList list, int start, int end, IComparable target)
        {
            // A single entry would clamp end to -1, so it is answered directly as before-start
            // (-1) or index 0.
            if (list.Count == 1)
            {
                if (((IComparable)list[0]).CompareTo(target) < 0)
                    return 0;
                else
                    return -1;
            }
            // A start on the last index is answered here only when that entry is below the target.
            // Otherwise it falls through to the range checks.
            if (start == list.Count - 1)
                if (((IComparable)list[start]).CompareTo(target) < 0)
                    return start;

            //if limits are bad, adjust them
            if (start < 0)
                start = 0;
            if (end > list.Count - 2)
                end = list.Count - 2;

            // Int32.MinValue marks an invalid range, kept apart from -1 (before start) and Count-1
            // (after end).
            if (start > end)
                return Int32.MinValue;

            // A target equal to the first entry also counts as before-start, since the result must
            // be strictly less.
            if (((IComparable)list[0]).CompareTo(target) >= 0)  //if the target value comes before any value in the list
                return -1;
            if (((IComparable)list[list.Count - 1]).CompareTo(target) < 0)
                return list.Count - 1;

            return Search(list, target, start, end);
        }

        /// <summary>
        ///  Recursive function to divide the provided list by target comparisons, narrowing in on the point
        ///  between which the target value should exist.
        /// </summary>
        private static int Search(IList list, IComparable target, int start, int end)
        {
            int idx = -2;
            // Stops once start and end are adjacent or equal, for example 3 and 4.
            if (end - start < 2)
            {
                if (((IComparable)list[end]).CompareTo(target) < 0)
                    idx = end;
                else
                    idx = start;
            }
            else
            {
                // For start 2 and end 7, middleIdx is 4. Each recursion keeps the middle index in
                // its range so the pair around the target is never skipped.
                int middleIdx = (start + end) / 2;
                IComparable middle = (IComparable)list[middleIdx];

                if (middle.CompareTo(target) < 0)
                    idx = Search(list, target, middleIdx, end);
                else if (middle.CompareTo(target) == 0)     //Even if the values match, we still need the one just left of that value
                    idx = middleIdx - 1;
                else
                    idx = Search(list, target, start, middleIdx);
            }

            return idx;
        }

        #endregion
    }
}
