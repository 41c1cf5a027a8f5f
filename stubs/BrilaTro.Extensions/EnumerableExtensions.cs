// Stands in for the sequence extensions of the BrilaTro.Extensions helper assembly.
using System;
using System.Collections.Generic;
using System.Linq;

namespace BrilaTro.Extensions
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// The elements of first whose key is not the key of any element of second; each side has
        /// its own key selector (e.g. grid rows by their Tag against the objects themselves).
        /// </summary>
        public static IEnumerable<TFirst> Except<TFirst, TSecond, TKey>(this IEnumerable<TFirst> first, IEnumerable<TSecond> second,
            Func<TFirst, TKey> firstKeySelector, Func<TSecond, TKey> secondKeySelector, IEqualityComparer<TKey> keyComparer)
        {
            var keys = new HashSet<TKey>(second.Select(secondKeySelector), keyComparer ?? EqualityComparer<TKey>.Default);
            return first.Where(f => !keys.Contains(firstKeySelector(f)));
        }

        /// <summary>The population standard deviation (divided by n); 0 for an empty sequence.</summary>
        public static double StandardDeviationPopulation(this IEnumerable<double> values)
        {
            var list = values.ToList();
            if (list.Count == 0) return 0;
            var mean = list.Average();
            return Math.Sqrt(list.Sum(v => (v - mean) * (v - mean)) / list.Count);
        }
    }
}
