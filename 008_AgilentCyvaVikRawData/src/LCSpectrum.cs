using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Represents a Spectrum of an LC instrument.
    /// </summary>
    public abstract class LCSpectrum
    {
        /// <summary>
        /// All fields keep their defaults (0.0 for the numbers, null for the attribute and data
        /// points) until a setter runs.
        /// </summary>
        private double retentionTime;
        private double wavelengthFrom;
        private double wavelengthTo;
        private double wavelengthStep;
        private SpectrumAttribute specAttribute;
        private double[] dataPoints;

        /// <summary>
        /// The time point of this spectrum (minutes).
        /// </summary>
        public double RetentionTime
        {
            get
            {
                return this.retentionTime;
            }
            set
            {
                this.retentionTime = value;
            }
        }

        /// <summary>
        /// The starting wavelength of the data points (nanometer).
        /// </summary>
        public double WavelengthFrom
        {
            get
            {
                return this.wavelengthFrom;
            }
            set
            {
                // Values are stored as given, so WavelengthFrom may exceed WavelengthTo and
                // WavelengthStep may be zero or negative.
                this.wavelengthFrom = value;
            }
        }

        /// <summary>
        /// The ending wavelength of the data points (nanometer).
        /// </summary>
        public double WavelengthTo
        {
            get
            {
                return this.wavelengthTo;
            }
            set
            {
                this.wavelengthTo = value;
            }
        }

        /// <summary>
        /// The wavelength step between data points (nanometer).
        /// </summary>
        public double WavelengthStep
        {
            get
            {
                return this.wavelengthStep;
            }
            set
            {
                this.wavelengthStep = value;
            }
        }

        /// <summary>
        /// Contains attributes of current spectrum.
        /// </summary>
        public SpectrumAttribute SpecAttribute
        {
            get
            {
                return this.specAttribute;
            }
            set
            {
                this.specAttribute = value;
            }
        }

        /// <summary>
        /// The data points of this spectrum (arbitrary unit).
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Kiss")]
        public double[] DataPoints
        {
            get
            {
                // Returns the stored array itself, not a copy, so writes by a caller change this
                // spectrum's data.
                return this.dataPoints;
            }
            set
            {
                // Keeps the caller's array reference as given, including null; its length is not
                // checked against the wavelength range and step.
                this.dataPoints = value;
            }
        }

        /// <summary>
        /// Creates a new LCSpectrum instance.
        /// </summary>
        protected LCSpectrum()
        {
        }
    }
}
