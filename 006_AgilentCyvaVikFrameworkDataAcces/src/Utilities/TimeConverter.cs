using System.Collections.Generic;

namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes.Utilities
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Provides methods to convert factors for seconds and minutes.
    /// </summary>
    public static class TimeConverter
    {
        /// <summary>
        /// Each factor is the number of seconds in one unit. Unknown has no entry.
        /// </summary>
        private static readonly Dictionary<TimeUnit, double> TimeFactors = new Dictionary<TimeUnit, double>
        {
            { TimeUnit.Milliseconds, 0.001 },
            { TimeUnit.Seconds, 1d },
            { TimeUnit.Minutes, 60d }
        };

        /// <summary>
        ///  Converts the given value.
        /// </summary>
        /// <param name="time">Time to convert.</param>
        /// <param name="sourceUnit">Unit of given time.</param>
        /// <param name="targetUnit">Target unit for conversion result.</param>
        /// <returns>Converted time.</returns>
        public static double ConvertValue(double time, TimeUnit sourceUnit, TimeUnit targetUnit)
        {
            // Unknown leaves the value unchanged. Any other unit without a factor throws
            // KeyNotFoundException on the lookup below.
            if (sourceUnit == TimeUnit.Unknown || targetUnit == TimeUnit.Unknown)
            {
                return time;
            }

            var sourceFactor = TimeFactors[sourceUnit];
            var targetFactor = TimeFactors[targetUnit];
            // The value goes through seconds. For example, 90 s to minutes is 90 * 1 / 60 = 1.5,
            // and 1500 ms to seconds is 1500 * 0.001 / 1 = 1.5.
            return time * sourceFactor / targetFactor;
        }

        /// <summary>
        /// Converts the unit.
        /// </summary>
        /// <param name="xunit">Unit to convert.</param>
        /// <returns>The converted unit.</returns>
        [SuppressMessage(
            "Microsoft.Naming",
            "CA1704:IdentifiersShouldBeSpelledCorrectly",
            MessageId = "xunit",
            Justification = "Name is easily understandable.")]
        public static TimeUnit ConvertUnit(XUnit xunit)
        {
            // Unmapped values fall back to Unknown instead of throwing, and the three units
            // round-trip through the overload below.
            switch (xunit)
            {
                case XUnit.Milliseconds:
                    return TimeUnit.Milliseconds;

                case XUnit.Seconds:
                    return TimeUnit.Seconds;

                case XUnit.Minutes:
                    return TimeUnit.Minutes;

                default:
                    return TimeUnit.Unknown;
            }
        }

        /// <summary>
        /// Converts the unit.
        /// </summary>
        /// <param name="timeUnit">Unit to convert.</param>
        /// <returns>The converted unit.</returns>
        public static XUnit ConvertUnit(TimeUnit timeUnit)
        {
            switch (timeUnit)
            {
                case TimeUnit.Milliseconds:
                    return XUnit.Milliseconds;

                case TimeUnit.Seconds:
                    return XUnit.Seconds;

                case TimeUnit.Minutes:
                    return XUnit.Minutes;

                default:
                    return XUnit.Unknown;
            }
        }
    }
}
