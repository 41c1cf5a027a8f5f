namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Interface implemented by the SpectralDataFile .NET class
    /// </summary>
    public interface ISpectralDataFile
    {
        /// <summary>
        /// Returns the spectrum and retention time for the input scan index.
        /// </summary>
        /// <param name="ulIndex">Scan index in the binary file; one-based</param>
        /// <param name="dMZs">Mass to charge ratios, in AMU</param>
        /// <param name="dIntensities">Intensities at each mass to charge ratio, unitless</param>
        /// <param name="pdRetentionTimeMin">Retention time for the scan index</param>
        /// <param name="pulScanDataIntegrityStatus">Integrity status for the scan index</param>
        void GetScanByIndex(uint ulIndex, out double[] dMZs, out double[] dIntensities, out double pdRetentionTimeMin, out uint pulScanDataIntegrityStatus);

        /// <summary>
        /// Returns the number of ions per spectrum
        /// </summary>
        /// <param name="ulIndex">Scan index in the data file; one-based</param>
        /// <param name="pulNumberOfPoints">Number of points per spectrum</param>
        void GetScanNumberOfPoints(uint ulIndex, out uint pulNumberOfPoints);

        /// <summary>
        /// Returns the scan index corresponding to the input retention time; 1 based index returned.
        /// </summary>
        void ScanRetentionTimeToIndex(double dRetentionTimeMin, out uint pulScanIndex1Based);

        /// <summary>
        /// Returns the retention time corresponding to the input scan index
        /// </summary>
        void ScanIndexToRetentionTime(out double pdRetentionTimeMin, uint ulScanIndex1Based);

        /// <summary>
        /// Returns the average spectrum between the input synchronized endpoints
        /// </summary>
        /// <param name="dBoundsLowMinutes">the low time for bounds</param>
        /// <param name="dBoundsHighMinutes">the high time for bounds</param>
        /// <param name="ulMassWindow">mass wind in amu</param>
        /// <param name="dMZs">the array of low mass to charge ratios after averaging, in AMU</param>
        /// <param name="dIntensities">the intensities after averaging, unitless</param>
        /// <param name="pdwCorrupt">non-zero when any one spectrum was corrupt</param>
        void GetAverageSpectrum(
            ref double dBoundsLowMinutes, ref double dBoundsHighMinutes,
            uint ulMassWindow, out double[] dMZs, out double[] dIntensities,
            out uint pdwCorrupt);
        
        /// <summary>
        /// As of PolyApp 3.3, returns the X-axis values of the m/z chart. This is used to
        /// facilitate export of AMD data files to non-MSD applications (like MatLAB) which need
        /// to associate an m/z value with each intensity for each spectrum in an AMD data file.
        /// </summary>
        /// <param name="pdMzValues">Array of m/z values</param>
        /// <param name="ulNumPoints">number of items to be returned</param>
        void GetMzValues( out double[] pdMzValues, uint ulNumPoints );

        /// <summary>
        /// Returns a set of extracted ion time traces.
        /// </summary>
        /// <param name="pdTimeRangeMinutesLow">the retention time low limit in minutes</param>
        /// <param name="pdTimeRangeMinutesHigh">the retention time high limit in minutes</param>
        /// <param name="usNumTraces">number of traces to be returned</param>
        /// <param name="pdMzLowAmu">array of low mass to charge ratios in AMU, one for each trace</param>
        /// <param name="pdMzCenterAmu">array of center mass to charge ratios in AMU, one for each trace</param>
        /// <param name="pdMzHighAmu">array of high mass to charge ratios in AMU, one for each trace</param>
        /// <param name="dMZs">the mass to charge ratios for the trace, arranged just like in a regular spectrum, in AMU</param>
        /// <param name="dIntensities">the intensities for the traces</param>
        void GetExtractedIonsByTime(
            double pdTimeRangeMinutesLow,
            double pdTimeRangeMinutesHigh,
            ushort usNumTraces,
            double[] pdMzLowAmu,
            double[] pdMzCenterAmu,
            double[] pdMzHighAmu,
            out double[] dMZs,
            out double[] dIntensities );

        /// <summary>
        /// Performs background subctraction from a selected range of spectra
        /// </summary>
        /// <param name="pdRetTimeRangeMinutesLow">the retention time low limit in minutes</param>
        /// <param name="pdRetTimeRangeMinutesHigh">the retention time high limit in minutes</param>
        /// <param name="dMassWindow">the mass window in which no background correction is done, in AMU</param>
        /// <param name="dMZs">the mass to charges for the background, arranged just like in a regular spectrum, in AMU</param>
        /// <param name="dIntensities">the intensities for the background</param>
        /// <param name="pOutFileName">output file name, might not be supported</param>
        /// <param name="usQueryOverwrite">whether to query before overwriting output file, might not be supported</param>
        void BackgroundSubtractByTime(
            double pdRetTimeRangeMinutesLow,
            double pdRetTimeRangeMinutesHigh,
            double dMassWindow,
            double[] dMZs,
            double[] dIntensities,
            string pOutFileName,
            bool usQueryOverwrite );

    }
}
