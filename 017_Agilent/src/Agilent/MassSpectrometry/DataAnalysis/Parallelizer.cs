using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Runs loops in parallel using shared parallel options.
    /// </summary>
    public class Parallelizer
    {
        #region Constructor / Static

        
        static Parallelizer()
        {
            // Default options place no limit on parallelism and carry no cancellation token; all
            // loops share this single instance.
            Option = new ParallelOptions();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Runs body for each index from fromInclusive up to toExclusive in parallel.
        /// </summary>
        public static ParallelLoopResult For(int fromInclusive, int toExclusive, Action<int> body)
        {
            // Returns only after every iteration has finished; an exception from body comes back
            // as an AggregateException.
            return Parallel.For(
                fromInclusive,
                toExclusive,
                Option,
                body);
        }

        /// <summary>
        /// Runs body for each element of source in parallel.
        /// </summary>
        public static ParallelLoopResult ForEach<TSource>(IEnumerable<TSource> source, Action<TSource> body)
        {
            // The body may run on many threads at once, so whatever it shares must tolerate
            // concurrent calls.
            return Parallel.ForEach(source, Option, body);
        }

        #endregion

        #region public static data

        /// <summary>
        /// All calls to Parallelizer control the Degree of parallelization and
        /// CancellationToken to use via this static instance.
        /// </summary>
        private static ParallelOptions Option;

        #endregion
    }
}
