using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Summary description for IUnitsConverter.
    /// </summary>
    public interface IUnitsConverter
    {
        /// <summary>
        /// Systematizes conversion between any two units.
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        double Convert(DataUnit oldUnit, DataUnit newUnit, double value);

        /// <summary>
        /// Systematizes conversion between any two units.
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="values">Value to convert.</param>
        void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values);

        /// <summary>
        /// Systematizes conversion between any two units.
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        int Convert(DataUnit oldUnit, DataUnit newUnit, int value);

        /// <summary>
        /// Systematizes conversion between any two units.
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="values">Value to convert.</param>
        void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values);

        /// <summary>
        /// Systematizes conversion between any two units.
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        long Convert(DataUnit oldUnit, DataUnit newUnit, long value);

        /// <summary>
        /// Systematizes conversion between any two units.
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="values">Value to convert.</param>
        void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values);

        /// <summary>
        /// Converts IRange instance to new units
        /// </summary>
        /// <param name="currentUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="theRange">Instance of range to convert.</param>
        void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange);

        /// <summary>
        /// Converts IRange instance to new units, i.e. RangeCollection instance to new units too.
        /// </summary>
        /// <param name="currentUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="theCollection">Instance of range contains the range collection.</param>
        void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection);
        	
        /// <summary>
        /// Systematizes converting between any two spectrum sample storage units, using interpolation
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="value">Value to convert.</param>
        /// <returns>Converted value.</returns>
        double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value);

        /// <summary>
        /// Systematizes converting between any two spectrum sample storage units.
        /// Systematizes conversion between any two spectrum sample storage units, using interpolation
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="values">Value to convert.</param>
        void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values);

        /// <summary>
        /// Converts  / Interpolates a IRange instance to new units
        /// </summary>
        /// <param name="oldUnit">Start unit.</param>
        /// <param name="newUnit">End unit.</param>
        /// <param name="rangeValue">Instance of range to convert.</param>
        void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue);
    }
}
