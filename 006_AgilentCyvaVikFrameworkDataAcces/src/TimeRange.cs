using System;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    /// <summary>
    /// This class stores the begintime and endtime of a time range that can be used to retrieve data
    /// within this time range. So "EndTime" has to be greater than "BeginTime", no check done in this class.
    /// 
    /// Instances of this class are often crated and then passed on through different layers of the framework.
    /// For the consumer(s) of layer using this class this class provides access to:
    /// -	"BeginTime" and "EndTime" are double values relative to 0 (empty or "undefined" values are not allowed,
    ///     set it to zero instead)
    /// </summary>
    [Serializable]
    public struct TimeRange
    {
        /// <summary>
        /// Constructor of struct
        /// </summary>
        public TimeRange(double beginTime, double endTime)
            : this()
        {
            // Begin is not checked against end here; callers must pass end greater than begin.
            this.BeginTime = beginTime;
            this.EndTime = endTime;
        }

        /// <summary>
        /// Get or sets the begin time.
        /// </summary>
        /// <value>
        /// The begin time.
        /// </value>
        public double BeginTime { get; set; }

        /// <summary>
        /// Gets or sets the end time.
        /// </summary>
        /// <value>
        /// The end time.
        /// </value>
        public double EndTime { get; set; }

        public static bool operator ==(TimeRange first, TimeRange second)
        {
            // The difference is compared against zero, so only exact matches count; +0 and -0 are
            // equal, and a NaN in either field makes the ranges unequal, even to themselves.
            return System.Math.Abs(first.BeginTime-second.BeginTime) <= 0 && System.Math.Abs(first.EndTime - second.EndTime) <= 0;
        }

        public static bool operator !=(TimeRange first, TimeRange second)
        {
            return !(first == second);
        }

        public override bool Equals(object obj)
        {
            // Null or any other boxed type gives false.
            return obj is TimeRange && this == (TimeRange)obj;
        }

        public override int GetHashCode()
        {
            // XOR is order-blind, so (1, 2) and (2, 1) share a hash, and any range with equal
            // begin and end hashes to 0.
            return BeginTime.GetHashCode() ^ EndTime.GetHashCode();
        }
    }
}
