namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// An LCDadSpectrum captures data peculiar to an LCDadSpectrum.
    /// </summary>
    /// <remarks>An LCDadSpectrum instance is designed to host any data peculiar to an LCDadSpectrum.
    /// For this release, these are limited to:
    /// <list type="bullet">
    ///     <item><term>exposure time</term></item>
    /// </list>
    /// </remarks>
    public class LCDadSpectrum : LCSpectrum
    {
        /// <summary>
        /// SpectrumRecord holds the exposure time read from a record as an int; assigning it here
        /// widens it to double without loss. The value stays 0 until set.
        /// </summary>
        private double m_ExposureTime;

        /// <summary>
        /// Gets or sets the exposure time for the LCDadSpectrum.
        /// </summary>
        public double ExposureTime
        {
            get { return m_ExposureTime; }
            set { m_ExposureTime = value; }
        }

        /// <summary>
        /// Initializes a new instance of the LCDadSpectrum class.
        /// </summary>
        public LCDadSpectrum()
            : base()
        {
        }

    }
}
