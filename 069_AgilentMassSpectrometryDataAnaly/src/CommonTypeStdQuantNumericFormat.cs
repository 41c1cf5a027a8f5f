using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <remarks>This interface is not intended for third-party use and may be removed at any time.</remarks>
    [SDKVisible(SDKVisibility.InternalOnly)]
    public interface INumericCustomFormat
    {
        /// <summary>
        /// The format string and provider are meant to be passed together to a ToString(format,
        /// provider) call.
        /// </summary>
        string FormatString { get; }
        IFormatProvider FormatProvider { get; }
    }

    /// <remarks>This interface is not intended for third-party use and may be removed at any time.</remarks>
    [SDKVisible(SDKVisibility.InternalOnly)]
    public interface INumericFormat
    {
        /// <summary>
        /// Call Contains first; GetFormat is keyed by column name for columns that have a custom
        /// format.
        /// </summary>
        bool Contains(string columnName);
        INumericCustomFormat GetFormat(string columnName);
    }
}
