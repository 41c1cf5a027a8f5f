using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// Limit of a IXYStore.
    /// </summary>
    public interface IXYLimits :IConsistency, System.ICloneable
    {
        /// <summary>
        /// Get or set the current XYData points count.
        /// </summary>
        int Count { get; set; }

        /// <summary>
        /// Get or set the current XYData points capacity.
        /// </summary>
        int Capacity { get; set; }

        /// <summary>
        /// Get or set the X axis minimum value.
        /// </summary>
        double XMin { get; set; }

        /// <summary>
        /// Get or set the X axis maximum value.
        /// </summary>
        double XMax { get; set; }

        /// <summary>
        /// Get or set the Y axis minimum value.
        /// </summary>
        double YMin { get; set; }

        /// <summary>
        /// Get or set the Y axis maximum value.
        /// </summary>
        double YMax { get; set; }

        /// <summary>
        /// Creates a IXYLimits instance with the same content as the current one.
        /// </summary>
        IXYLimits Clone();
    }
}
