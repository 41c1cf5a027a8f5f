using System;
using System.Collections.Generic;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Identifies the detector type used to acquire a spectra file
    /// </summary>
    public enum SpectraDetectorType
    {
        /// <summary>
        /// Not found in file
        /// </summary>
        Undefined,
        /// <summary>
        /// DAD detector was used for acquiring this spectra file
        /// </summary>
        Dad,

        /// <summary>
        /// FLD detector was used for acquiring this spectra file
        /// </summary>
        Fld,

        /// <summary>
        /// MS detector was used for acquiring this spectra file
        /// </summary>
        MS
    }

    /// <summary>
    /// Identifies time units used in Time command section
    /// </summary>
    public enum TimeUnitType
    {
        /// <summary>
        /// Not found in file
        /// </summary>
        Undefined,

        /// <summary>
        /// Time units are seconds 
        /// </summary>
        Seconds,

        /// <summary>
        /// Time units are milliseconds 
        /// </summary>
        Milliseconds
    }

    /// <summary>
    /// Interface that four all Spectra Rawdata
    /// </summary>
    public interface IRawDataSpectra:IRawData
    {
        /// <summary>
        /// Type of the detector that was used during acquisition
        /// </summary>
        SpectraDetectorType DetectorType { get; }

        /// <summary>
        /// scale factor for the data, e.g. "ScaleFactor 12.5"
        /// </summary>
        double ScaleFactor { get; }

        /// <summary>
        /// Units of the x axis, e.g. Minutes or nm
        /// </summary>
        XUnitType XUnits { get; }

        /// <summary>
        /// Units of the Y-Axis, e.g. mAUs
        /// </summary>
        string YUnits { get; }

        /// <summary>
        /// Time units used in Time command section
        /// </summary>
        TimeUnitType TimeUnit { get; }
        /// <summary>
        /// Provides the list of spectrum data
        /// </summary>
        List<LCSpectrum> Spectra { get; }
    }
}
