namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Interface for the ChromatogramDataFile .NET class.
    /// </summary>
    public interface IChromatographicDataFile
    {
        /// <summary>
        /// Get the time bounds of the data, in minutes.
        /// </summary>
        /// <param name="lowTimeInMinutes">The lower bound of the time boundaries.</param>
        /// <param name="highTimeInMinutes">The higher bound of the time boundaries.</param>
        void GetTimeRange(out double lowTimeInMinutes, out double highTimeInMinutes);

        /// <summary>
        /// Returns the requested string header field value of the data file.
        /// Throws DataAccessException on error.
        /// </summary>
        /// <param name="stringCode">The code of the string header value to be returned.</param>
        /// <param name="stringValue">The string header value contained in the data file.</param>
        void GetHeaderString(HeaderStringCodes stringCode, out string stringValue);

        /// <summary>
        /// Returns the requested integer header field value of the data file.
        /// Throws DataAccessException on error.
        /// </summary>
        /// <param name="integerCode">The code of the integer value to be returned.</param>
        /// <param name="integerValue">The integer header value contained in the data file.</param>
        void GetHeaderInteger(HeaderIntegerCodes integerCode, out int integerValue);

        /// <summary>
        /// Returns the number of points contained in the ChromatogramDataFile.
        /// </summary>
        /// <param name="numberOfPoints">The number of points.</param>
        void GetNumPoints(out uint numberOfPoints);

        /// <summary>
        /// Return the chromatointensity points that fall within the
        /// range of endpoints specified by the user.
        /// </summary>
        /// <param name="dTimeRangeLowInMinutes">The low value of the time range to get.</param>
        /// <param name="dTimeRangeHighInMinutes">The high value of the time range to get.</param>
        /// <param name="timesInMinutes">The results - times in minutes.</param>
        /// <param name="intensities">The results - corresponding intensities.</param>
        void GetChromatogramByTime(double dTimeRangeLowInMinutes, double dTimeRangeHighInMinutes,
            out double[] timesInMinutes, out double[] intensities);

        // Chromatographic description format string that can be used for drawing/printing QuantResults chromatograms.
        string GetSignalDescriptionFormatString();
    }
}
