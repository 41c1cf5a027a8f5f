using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IXYStore.
    /// </summary>
    public interface IXYStore: IConsistency, System.ICloneable, IConvertibleValueContainer
    {
        /// <summary>
        /// Stores the XSampling format type of the XYData.
        /// </summary>
        XSamplingType XSamplingType { get; set; }

        /// <summary>
        /// Limits object.
        /// </summary>
        IXYLimits Limits { get; }

        /// <summary>
        /// X value of the point at index, in the store's current X units.
        /// </summary>
        double GetX(int index);

        /// <summary>
        /// Y value of the point at index, in the store's current Y units.
        /// </summary>
        double GetY(int index);

        /// <summary>
        /// Gets the acquisition time of the point at the provided index.
        /// </summary>
        /// <param name="index">Point index.</param>
        /// <returns>Accumulation time in milliseconds.</returns>
        double GetAccumulationTime(int index);

        /// <summary>
        /// Returns an x,y data pair at the specified index where the pair
        /// forms an x,y coordinates.  This method is the more general way
        /// to retrieve individual coordinates regardless of how the data
        /// is stored.  (Whether the data is stored as x, y, width or x, y or
        /// x arrays and value (y) arrays.
        /// </summary>
        /// <param name="index">The point index to return the x, y pair for.</param>
        void GetPoint(int index, out double x, out double y);

        /// <summary>
        /// Returns the absolute maximum x or x, width value within the
        /// specified range.  This method returns the maximum x or x, width y
        /// value pair within the range.  X,Y value can used interchangeably
        /// with X, Width value since in both cases it's the X that's being
        /// compared across the range.
        /// </summary>
        /// <param name="xMin">Smallest value of the range.</param>
        /// <param name="xMax">Largest value of the range.</param>
        /// <returns>Index of point.</returns>
        /// <remarks>
        /// This method is useful for finding the maximum y in a spectrum (within an
        /// x range for example finding the highest peak in a spectrum that is zoomed
        /// on 300-350 m/z) or for finding the maximum y (or height) that is within the
        /// width of your range (a time or mass window for example).
        /// </remarks>
        int IndexOfMaximumY(double xMin, double xMax);

        /// <summary>
        /// Creates an IXYStore instance with the same content as the current one.
        /// </summary>
        IXYStore Clone();
       
        /// <summary>
        /// Gets reference to the data units interface
        /// </summary>
        IDataUnits DataUnits { get; set; }

        /// <summary>
        /// Gets reference to the X units and precision interface.
        /// </summary>
        IUnitsAndPrecision XUnitsAndPrecision { get; }

        /// <summary>
        /// Gets reference to the Y units and precision interface.
        /// </summary>
        IUnitsAndPrecision YUnitsAndPrecision { get; }

        /// <summary>
        /// Get or set the precion type that will be used to calculate the key for
        /// a data point (double to long).
        /// </summary>
        DisplayPrecisionType PrecisionType { get; set; }

        /// <summary>
        /// Number of digits used with PrecisionType when a double point value is made into a long
        /// key.
        /// </summary>
        long PrecisionDigits { get; set; }
    }
}
