namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// An LCFldSpectrum captures data peculiar to an LCFldSpectrum.
    /// </summary>
    /// <remarks>An LCFldSpectrum instance is designed to host any data peculiar to an LCFldSpectrum.
    /// For this release, these are limited to:
    /// <list type="bullet">
    ///     <item><term>complement wavelength</term></item>
    ///     <item><term>scan speed</term></item>
    /// </list>
    /// </remarks>
    public class LCFldSpectrum : LCSpectrum
    {
        /// <summary>
        /// SpectrumRecord holds complement wavelength and scan speed as shorts, and both widen to
        /// these doubles exactly. Each stays 0 until a reader assigns it, so an unset value reads
        /// as 0.
        /// </summary>
        private double m_ComplementWavelength;
        private double m_ScanSpeed;

        /// <summary>
        /// Gets or sets the complement wavelength for the LCFldSpectrum.
        /// </summary>
        public double ComplementWavelength
        {
            get { return m_ComplementWavelength; }
            set { m_ComplementWavelength = value; }
        }

        /// <summary>
        /// Gets or sets the scan speed for the LCFldSpectrum.
        /// </summary>
        public double ScanSpeed
        {
            get { return m_ScanSpeed; }
            set { m_ScanSpeed = value; }
        }

        /// <summary>
        /// Initializes a new instance of the LCFldSpectrum class.
        /// </summary>
        public LCFldSpectrum()
            : base()
        {
        }

    }
}
