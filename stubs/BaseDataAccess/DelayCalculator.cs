// Stands in for the data-system helper DelayCalculator (BaseDataAccess): moves retention times from one
// device delay to another. A time read at delay d1 is t - d1 + d2 at delay d2; values are changed in place
// (ranges, arrays) or returned (a single value). The unit names the time unit of the values; both delays
// are in that unit.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public static class DelayCalculator
    {
        public static double Adjust(double currentDelay, double newDelay, DataUnit unit, double value)
        {
            return value - currentDelay + newDelay;
        }

        public static void Adjust(double currentDelay, double newDelay, DataUnit unit, double[] values)
        {
            if (values == null)
                return;
            for (int i = 0; i < values.Length; i++)
                values[i] = Adjust(currentDelay, newDelay, unit, values[i]);
        }

        public static void Adjust(double currentDelay, double newDelay, DataUnit unit, IRange range)
        {
            Adjust(currentDelay, newDelay, range);
        }

        public static void Adjust(double currentDelay, double newDelay, IRange range)
        {
            if (range == null || range.IsEmpty())
                return;
            double shift = newDelay - currentDelay;
            range.Start += shift;
            range.End += shift;
        }

        public static void Adjust(double currentDelay, double newDelay, DataUnit unit, RangeCollection ranges)
        {
            if (ranges == null)
                return;
            for (int i = 0; i < ranges.Count; i++)
                Adjust(currentDelay, newDelay, ranges[i]);
        }
    }
}
