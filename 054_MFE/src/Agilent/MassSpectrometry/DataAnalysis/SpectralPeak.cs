using Mfe;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// this struct holds a single spectral peak: its centroid m/z and its height.
    /// </summary>
    public struct SpectralPeak
    {
        /// <summary>
        /// Position is held as a double and height as a float.
        /// </summary>
        public double CentroidMZ;
        public float Height;

        public SpectralPeak( double mz, float height )
        {
            CentroidMZ = mz;
            Height = height;
        }
    }
}
