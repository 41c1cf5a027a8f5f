/*
 * Holds a lower and an upper bound, each applied inclusively, exclusively or not at all, for
 * IsWithin to test values against. The two-argument constructor makes both bounds inclusive.
 */
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The lower and upper limit a double value must keep, each inclusive, exclusive or not applied.
    /// </summary>
    [Serializable]
    public class DoubleParameterLimit
    {
        public DoubleParameterLimit(double min, double max)
            : this(min, max, LimitType.Inclusive, LimitType.Inclusive)
        {
        }

        public DoubleParameterLimit(double min, double max, LimitType minType, LimitType maxType)
        {
            Min = min;
            Max = max;
            MinType = minType;
            MaxType = maxType;
        }

        public double Min { get; private set; }

        public double Max { get; private set; }

        public LimitType MinType { get; private set; }

        public LimitType MaxType { get; private set; }

        public bool IsWithin(double value)
        {
            // A NoLimit side always passes. With Min 0 Exclusive and Max 5 Inclusive, 0 fails, 5
            // passes and 5.1 fails.
            bool aboveMin = MinType == LimitType.NoLimit || (MinType == LimitType.Inclusive ? value >= Min : value > Min);
            bool belowMax = MaxType == LimitType.NoLimit || (MaxType == LimitType.Inclusive ? value <= Max : value < Max);
            return aboveMin && belowMax;
        }
    }
}
