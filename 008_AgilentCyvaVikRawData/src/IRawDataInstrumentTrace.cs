using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// The trace datastream, hich comes from  a GC, MSD, 740 LCxLCxLC or similar 
    /// and associated metadata as generally seen in a raw data folders.
    /// </summary>
    public interface IRawDataInstrumentTrace:IRawData
    {
        /// <summary>
        /// the units of y values as found ins sg file.
        /// </summary>
        string YUnits { get; }

        /// <summary>
        /// the slope of the signal
        /// </summary>
        double Slope { get; }

        /// <summary>
        /// provides the raw y-values, scaled by the slope.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "keep it simple")]
        double[] YValues { get; }
        /// <summary>
        /// time stamps array for the instrument trace
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "keep it simple")]
        double[] XValues { get; }
                
        /// <summary>
        /// type of XUnit: Microseconds, milliseconds or Seconds... 
        /// </summary>
        XUnitType XUnits { get; }

    }
}
