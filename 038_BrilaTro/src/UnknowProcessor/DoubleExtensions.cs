/*
 * Compares two nullable doubles within a tolerance. Two nulls are equal and a single null is
 * unequal. Two values match only when their difference is strictly below the tolerance, so a
 * tolerance of 0 never matches.
 */
using System;

namespace UnknowProcessor
{
    public static class DoubleExtensions
    {
        public static bool Equals(double? d1, double? d2, double tolerance)
        {
            if (!d1.HasValue && !d2.HasValue)
            {
                return true;
            }
            if (!d1.HasValue)
            {
                return false;
            }
            if (!d2.HasValue)
            {
                return false;
            }
            return Math.Abs(d1.Value - d2.Value) < tolerance;
        }
    }
}
