using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// The values of an object's result attributes: whether one is set, its value, its text and its value
    /// rounded to the display precision.
    /// </summary>
    public interface IResultAttributes
    {
        bool HasValue(ResultAttribute attribute);

        object Value(ResultAttribute attribute);

        string ValueString(ResultAttribute attribute);

        object RoundedValue(ResultAttribute attribute);
    }
}
