/*
 * Checks a long against a lower and an upper bound whose kinds are fixed at construction.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The lower and upper limit a long value must keep, each inclusive, exclusive or not applied.
    /// </summary>
    [Serializable]
    public class LongParameterLimit
    {
        /// <summary>
        /// Both bounds are inclusive, so (0, 10) accepts 0 through 10.
        /// </summary>
        public LongParameterLimit(long min, long max)
            : this(min, max, LimitType.Inclusive, LimitType.Inclusive)
        {
        }

        public LongParameterLimit(long min, long max, LimitType minType, LimitType maxType)
        {
            Min = min;
            Max = max;
            MinType = minType;
            MaxType = maxType;
        }

        public long Min { get; private set; }

        public long Max { get; private set; }

        public LimitType MinType { get; private set; }

        public LimitType MaxType { get; private set; }

        public bool IsWithin(long value)
        {
            // Any kind other than NoLimit and Inclusive compares strictly: Min 0 exclusive rejects
            // 0 and accepts 1. With NoLimit the bound's number is ignored.
            bool aboveMin = MinType == LimitType.NoLimit || (MinType == LimitType.Inclusive ? value >= Min : value > Min);
            bool belowMax = MaxType == LimitType.NoLimit || (MaxType == LimitType.Inclusive ? value <= Max : value < Max);
            return aboveMin && belowMax;
        }
    }
}
