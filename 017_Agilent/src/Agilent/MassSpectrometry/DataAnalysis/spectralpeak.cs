using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Basic (Centroid) spectral peak characteristics.
    /// Used at several places in data analysis software.
    /// </summary>
    [Serializable()]
    public struct SpectralPeak
    {
        /// <summary>
        /// A value type, so copies are independent; default is m/z 0 with height 0.
        /// </summary>
        public double CentroidMZ;
        public float Height;

        public SpectralPeak(double mz, float height)
        {
            CentroidMZ = mz;
            Height = height;
        }

        public override string ToString()
        {
            // Four decimals for m/z and one for height, e.g. "500.1234 1500.0".
            return string.Format("{0:F4} {1:F1}", this.CentroidMZ, this.Height);
        }
    }
}
