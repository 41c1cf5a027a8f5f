using System;
using System.Windows.Data;
using System.Globalization;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Shows dates in view audit trail report in the ISO 8601 format used by the rest of
    /// the application.
    /// </summary>
    [ValueConversion(typeof(DateTime), typeof(string))]
    public class DateConverter : IValueConverter
    {
        /// <summary>
        /// value must be a boxed DateTime; null or any other type throws.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return MSDChemUtil.GetDateStampWithUTCOffset((DateTime)value, true);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Parsing uses the binding's culture, not a fixed format.
            DateTime date = DateTime.Parse((string)value, culture);
            return date;
        }
    }
}
