using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// The 2d signal datastream, hich comes from  a GC, MSD, 740 LCxLCxLC or similar 
    /// and associated metadata as generally seen in a raw data folders.
    /// </summary>
    public interface IRawData2DSignal:IRawData
    {
        /// <summary>
        /// the start time of the signal in ms or sec
        /// </summary>
        double StartTime { get; }

       
        /// <summary>
        /// end time of the signal in seconds or milliseconds
        /// </summary>
        double EndTime { get; set; }

        /// <summary>
        /// expected time of acquisition in seconds or milliseconds
        /// </summary>
        double ExpectedEndTime { get; set; }

        /// <summary>
        /// step in milliseconds or seconds between two samples
        /// </summary>
        double Step { get; set; }

        /// <summary>
        /// the units of y values as found in sg file.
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
        /// type of XUnit: Could be Seconds Nanometers... 
        /// </summary>
        XUnitType XUnits { get; }

        /// <summary>
        /// Tells whether the signal is integrable.<br />
        /// A 2d signal might be marked as not integrable if it was generated
        /// from a spectrum or from a trace or some other source. 
        /// It typically is integrable otherwise.
        /// </summary>
        bool IsIntegrable { get; }

    }

}
