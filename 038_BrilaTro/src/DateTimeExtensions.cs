/*
 * Formats dates as digits only, in year, month, day, hour, minute, second order, and parses that
 * exact form back, with the format patterns shared as constants.
 */
using System;
using System.Globalization;


namespace BrilaTro
{
    public static class DateTimeExtensions
    {
        
        public const string DateTimeFormatOnlyNumbers = "yyyyMMddHHmmss";
        public const string GeneralFormat = "yyyy-MM-dd HH:mm:ss";
        public const string GeneralDateFormat = "yyyy-MM-dd";


        public static string ToNumbers(this DateTime? value)
        {
            // A null date gives null instead of text.
            return value?.ToString(DateTimeFormatOnlyNumbers);
        }
        
        public static string ToNumbers(this DateTime value)
        {
            return value.ToString(DateTimeFormatOnlyNumbers);
        }

        public static bool TryParse(string value, out DateTime result)
        {
            // Parsing uses the invariant culture and the exact digits-only pattern, so any other
            // layout, including one with separators, fails and leaves result at its default.
            return DateTime.TryParseExact(value, DateTimeFormatOnlyNumbers, CultureInfo.InvariantCulture,
                DateTimeStyles.None, out result);
        }
    }
}
