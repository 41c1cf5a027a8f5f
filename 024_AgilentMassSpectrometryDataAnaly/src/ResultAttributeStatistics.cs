using System;
using System.Collections.Generic;
using System.Linq;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// A set of utility extension methods to the IResultAttributes class to calculate various statatistical
    /// values over an interable collection of IResultAttributes.
    /// </summary>
    public static class ResultAttributeStatistics
    {
        /// <summary>
        /// Items with a value for attr contribute it, and every item without one contributes 0.0
        /// after the real values. For values 2 and 4 plus one item with no value, this yields 2, 4,
        /// 0.
        /// </summary>
        private static IEnumerable<double> GetValuesWithZeroes(IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            var withValues = iraList.Where(ira => ira.HasValue(attr)).Select(ira => ira.Value(attr)).Cast<double>();
            int countHasNoValues = iraList.Count(ira => !ira.HasValue(attr));
            return withValues.Concat(Enumerable.Repeat(0.0, countHasNoValues));
        }

        /// <summary>
        /// Average value of a measure in a structure of group of resultattributes
        /// </summary>
        /// <param name="iraList">Enumerable of resultattributes</param>
        /// <param name="attr">measure</param>
        /// <returns></returns>
        public static double Average(this IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            // Empty input, or no item holding a value for attr, returns 0 instead of dividing by a
            // zero count.
            if (!iraList.Any() || !iraList.Any(c => c.HasValue(attr)))
            {
                return 0;
            }
            // Items without a value are left out, so 2, 4 and one missing item average to 3.
            var values = from c in iraList
                         where c.HasValue(attr)
                         select (double)c.Value(attr);
            double sum = values.Sum();
            double average = sum / values.Count();
            return average;
        }

        /// <summary>
        /// Median value of a measure in a structure of group of resultattributes
        /// </summary>
        public static double Median(this IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            if (!iraList.Any() || !iraList.Any(c => c.HasValue(attr)))
            {
                return 0;
            }
            var values = from c in iraList
                         where c.HasValue(attr)
                         orderby c.Value(attr)
                         select c;
            // The query is lazy, so each Count and ElementAt call runs the filter and sort again.
            // Sorted values 1, 3, 5, 7 give index 2, and the even branch averages elements 2 and
            // 1: (5 + 3) / 2 = 4. For 1, 3, 5 the odd branch returns element 1, which is 3.
            int index = values.Count() / 2;
            // is the number of elements odd or even
            if (values.Count() % 2 == 0)
            {
                double d1 = (double)values.ElementAt(index).Value(attr);
                double d2 = (double)values.ElementAt(index - 1).Value(attr);
                return (d1 + d2) / 2;
            }
            else
            {
                return (double)values.ElementAt(index).Value(attr);
            }
        }

        public static double Span(this IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            if (!iraList.Any() || !iraList.Any(c => c.HasValue(attr)))
            {
                return 0;
            }
            var doubleValues = from ira in iraList
                               where ira.HasValue(attr)
                               select (double)ira.Value(attr);
            double span = doubleValues.Max() - doubleValues.Min();
            return span;
        }

        public static double Variance(this IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            if (!iraList.Any() || !iraList.Any(c => c.HasValue(attr)))
            {
                return 0;
            }
            // Unlike Average, missing values count as zeros here. For 2, 4 and one missing item
            // the mean is 2, the squared deviations 0, 4 and 4 sum to 8, and 8 / (3 - 1) gives 4.
            var dvalues = GetValuesWithZeroes(iraList, attr);
            double avg = dvalues.Average();
            double sum = dvalues.Aggregate(0.0, (total, next) => total += Math.Pow((next - avg), 2));
            // This is the sample variance, dividing by n - 1. A single item gives 0 / 0, which is
            // NaN.
            double variance = sum / (dvalues.Count() - 1);
            return variance;
        }

        public static double StandardDeviation(this IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            double std = Math.Sqrt(Variance(iraList, attr));
            return std;
        }

        public static double RSD(this IEnumerable<IResultAttributes> iraList, ResultAttribute attr)
        {
            if (!iraList.Any())
            {
                return 0;
            }
            var dvalues = GetValuesWithZeroes(iraList, attr);
            // The mean includes zeros for missing values, as in Variance. An empty list returns 0,
            // and a mean of zero yields infinity or NaN.
            return Math.Abs(iraList.StandardDeviation(attr) / dvalues.Average());
        }
    } // end of class
} // end of namespace
