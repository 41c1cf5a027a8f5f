/*
 * Base class for value formatters. Subclasses supply typed Format overloads for double, DateTime
 * and DateTimeOffset, and the object overload picks one by exact runtime type.
 */
#region Using Directives
using System;
#endregion
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.NumericFormat
{
    public abstract class CustomFormatBase
    {
        #region internal methods

        //
        // Format overloads
        //

        internal abstract string Format(double dval, IFormatProvider provider);
        internal abstract string Format(DateTime dt, IFormatProvider provider);
        internal abstract string Format(DateTimeOffset dto, IFormatProvider provider);

        /// <summary>
        /// Matching is by exact type, so a boxed float, int or decimal gets null, as does null
        /// input; no conversion is tried.
        /// </summary>
        internal virtual string Format(object oval, IFormatProvider provider)
        {
            if (oval == null) return null;

            Type type = oval.GetType();
            if (typeof(double) == type)
                return Format((double)oval, provider);

            if (typeof(DateTime) == type)
                return Format((DateTime)oval, provider);
            if (typeof(DateTimeOffset) == type)
                return Format((DateTimeOffset)oval, provider);

            return null;
        }

        #endregion
    }
}
