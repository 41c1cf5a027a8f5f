namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Interface implemented by the SpectralDataFileWriter .NET class
    /// </summary>
    public interface IWriteableSpectralDataFile
    {
        /// <summary>
        /// Create a new spectral data file
        /// </summary>
        /// <param name="pNewFileName">new file name</param>
        void CreateDataFile( string pNewFileName );

        /// <summary>
        /// Adds one scan at the given retention time in minutes, with m/z values in AMU alongside
        /// their intensities.
        /// </summary>
        void AppendScan(double[] dMZsAMU, double[] dIntensities, double dRetTimeValuMinutes);
    }
}
