namespace Agilent.CyvaVik.Framework.DataAccess.CoreTypes
{
    using System;
    using System.Globalization;
    using Utilities;

    /// <summary>
    /// Holds chromatogram extraction settings.
    /// </summary>
    [Serializable]
    public class UvChromatogramExtractionParameters : BaseExtractionParameters
    {
        /// <summary>
        /// Used for serialization.
        /// </summary>
        private string serializedParameters;

        /// <summary>
        /// Initializes a new instance of the <see cref="UvChromatogramExtractionParameters" /> class.
        /// </summary>
        public UvChromatogramExtractionParameters()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UvChromatogramExtractionParameters" /> class.
        /// if <see cref="ExtractionType"/> is not <see cref="UvChromatogramExtractionType.ExtractedWavelengthChromatogram"/>
        /// </summary>
        /// <param name="extractionType">Selected extraction type.</param>
        /// <param name="minWavelength">The minimum wave length.</param>
        /// <param name="maxWavelength">The maximum wave length.</param>
        /// <param name="spectraDetectorName">Name of the spectra data set.</param>
        /// <param name="spectraDetectorInstance">Spectra data set instance.</param>
        public UvChromatogramExtractionParameters(UvChromatogramExtractionType extractionType, double minWavelength, double maxWavelength, string spectraDetectorName, short spectraDetectorInstance)
        {
            // The extracted-wavelength type needs a wavelength and a bandwidth, which this
            // constructor does not take.
            if (extractionType == UvChromatogramExtractionType.ExtractedWavelengthChromatogram)
            {
                throw new ArgumentException("ExtractedWavelenghtChromatogram needs different constructor", "extractionType");
            }

            this.ExtractionType = extractionType;
            this.MinWavelength = minWavelength;
            this.MaxWavelength = maxWavelength;
            this.SpectraDetectorName = spectraDetectorName;
            this.SpectraDetectorInstance = spectraDetectorInstance;
            // Only the constructor that takes a reference wavelength turns the reference on.
            this.UseReference = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UvChromatogramExtractionParameters" /> class.
        /// </summary>
        /// <param name="extractionType">Selected extraction type.</param>
        /// <param name="spectraDetectorName">Name of the spectra data set.</param>
        /// <param name="spectraDetectorInstance">Spectra data set instance.</param>
        public UvChromatogramExtractionParameters(UvChromatogramExtractionType extractionType, string spectraDetectorName, short spectraDetectorInstance)
        {
            this.ExtractionType = extractionType;
            this.SpectraDetectorName = spectraDetectorName;
            this.SpectraDetectorInstance = spectraDetectorInstance;
            this.UseReference = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UvChromatogramExtractionParameters" /> class.
        /// Constructor for a single wavelength chromatogram.
        /// </summary>
        /// <param name="wavelength">The wave length.</param>
        /// <param name="bandwidth">The bandwidth.</param>
        /// <param name="spectraDetectorName">Name of the spectra data set.</param>
        /// <param name="spectraDetectorInstance">Spectra data set instance.</param>
        public UvChromatogramExtractionParameters(double wavelength, double bandwidth, string spectraDetectorName, short spectraDetectorInstance)
        {
            this.ExtractionType = UvChromatogramExtractionType.ExtractedWavelengthChromatogram;

            this.Wavelength = wavelength;
            this.Bandwidth = bandwidth;

            this.SpectraDetectorName = spectraDetectorName;
            this.SpectraDetectorInstance = spectraDetectorInstance;
            this.UseReference = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UvChromatogramExtractionParameters" /> class.
        /// Constructor for a single wavelength chromatogram with reference wavelength.
        /// </summary>
        /// <param name="wavelength">The wave length.</param>
        /// <param name="bandwidth">The bandwidth.</param>
        /// <param name="referenceWavelength">The reference wavelength.</param>
        /// <param name="referenceBandwidth">The reference bandwidth.</param>
        /// <param name="spectraDetectorName">Name of the spectra data set.</param>
        /// <param name="spectraDetectorInstance">Spectra data set instance.</param>
        public UvChromatogramExtractionParameters(double wavelength, double bandwidth, double referenceWavelength, double referenceBandwidth, string spectraDetectorName, short spectraDetectorInstance)
        {
            this.ExtractionType = UvChromatogramExtractionType.ExtractedWavelengthChromatogram;

            this.Wavelength = wavelength;
            this.Bandwidth = bandwidth;

            this.RefWavelength = referenceWavelength;
            this.RefBandwidth = referenceBandwidth;

            this.SpectraDetectorName = spectraDetectorName;
            this.SpectraDetectorInstance = spectraDetectorInstance;
            this.UseReference = true;
        }

        /// <summary>
        /// Gets or sets the extraction type.
        /// </summary>
        public UvChromatogramExtractionType ExtractionType { get; set; }

        /// <summary>
        /// Gets or sets the min wavelength.
        /// </summary>
        public double MinWavelength { get; set; }

        /// <summary>
        /// Gets or sets the max wavelength.
        /// </summary>
        public double MaxWavelength { get; set; }

        /// <summary>
        /// Gets or sets the wavelength.
        /// </summary>
        public double Wavelength { get; set; }

        /// <summary>
        /// Gets or sets the bandwidth.
        /// </summary>
        public double Bandwidth { get; set; }

        /// <summary>
        /// Gets or sets the name of the spectra data set.
        /// </summary>
        public string SpectraDetectorName { get; set; }

        /// <summary>
        /// Gets or sets the spectra data set instance.
        /// </summary>
        public short SpectraDetectorInstance { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether use reference.
        /// </summary>
        public bool UseReference { get; set; }

        /// <summary>
        /// Gets or sets the ref wavelength.
        /// </summary>
        public double RefWavelength { get; set; }

        /// <summary>
        /// Gets or sets the ref bandwidth.
        /// </summary>
        public double RefBandwidth { get; set; }

        /// <summary>
        /// Returns a long string that indicates which data has been extracted.
        /// </summary>
        public override string LongDisplayString
        {
            get
            {
                switch (this.ExtractionType)
                {
                    case UvChromatogramExtractionType.ExtractedWavelengthChromatogram:
                        if (this.UseReference)
                        {
                            // Values are rounded to one decimal and use the invariant culture.
                            // Example: 254, 4, 360, 100 give "254.0,4.0 Ref 360.0,100.0".
                            return string.Format(CultureInfo.InvariantCulture, "{0:F1},{1:F1} Ref {2:F1},{3:F1}", System.Math.Round(this.Wavelength, 1),  System.Math.Round(this.Bandwidth, 1), System.Math.Round(this.RefWavelength, 1), System.Math.Round(this.RefBandwidth, 1));
                        }

                        return string.Format(CultureInfo.InvariantCulture, "{0:F1},{1:F1} Ref off", System.Math.Round(this.Wavelength, 1), System.Math.Round(this.Bandwidth, 1));
                    case UvChromatogramExtractionType.MaxWavelengthChromatogram:
                        // A max wavelength of zero means no range was set, so the range is left
                        // out of the text.
                        if (this.MaxWavelength == 0)
                        {
                            return string.Format(CultureInfo.InvariantCulture, "Max WL");
                        }

                        // Example: 190 and 400 give "Max WL (190:400)".
                        return string.Format(CultureInfo.InvariantCulture, "Max WL ({0:F0}:{1:F0})", System.Math.Round(this.MinWavelength, 0), System.Math.Round(this.MaxWavelength, 0));
                    case UvChromatogramExtractionType.TotalWavelengthChromatogram:
                        if (this.MaxWavelength == 0)
                        {
                            return string.Format(CultureInfo.InvariantCulture, "Total WL");
                        }

                        return string.Format(CultureInfo.InvariantCulture, "Total WL ({0:F0}:{1:F0})", System.Math.Round(this.MinWavelength, 0), System.Math.Round(this.MaxWavelength, 0));
                    default:
                        return "Undefined ExtractionMode";
                }
            }
        }

        /// <summary>
        /// Returns a string that indicates which data has been extracted in short form
        /// for example in the footer of a chromatogram plot.
        /// </summary>
        public override string ShortDisplayString
        {
            get
            {
                switch (this.ExtractionType)
                {
                    case UvChromatogramExtractionType.ExtractedWavelengthChromatogram:
                        return string.Format(CultureInfo.InvariantCulture, "{0:F1}", System.Math.Round(this.Wavelength, 1));
                    case UvChromatogramExtractionType.MaxWavelengthChromatogram:
                        return string.Format(CultureInfo.InvariantCulture, "Max WL");
                    case UvChromatogramExtractionType.TotalWavelengthChromatogram:
                        return string.Format(CultureInfo.InvariantCulture, "Total WL");
                    default:
                        return "Undefined ExtractionMode";
                }
            }
        }

        /// <summary>
        /// Converts the extraction parameters to a string representation.
        /// </summary>
        /// <returns>
        /// A XML-serialized string representing the extraction parameters.
        /// </returns>
        public override string Serialize()
        {
            // The XML is rebuilt on each call, so properties changed after the first call are
            // reflected in later results.
            var parameterSerializer = new ObjectXmlSerializer<UvChromatogramExtractionParameters>();
            this.serializedParameters = parameterSerializer.Serialize(this);
             
            return this.serializedParameters;
        }

        /// <summary>
        /// Converts the time delta to another time unit if Channel TimeUnit is different from the
        /// shift actions time unit.
        /// </summary>
        /// <param name="delta"> The delta.</param>
        /// <param name="timeUnit">The time unit.</param>
        /// <returns>The unchanged delta.</returns>
        protected override double DoConvert(double delta, TimeUnit timeUnit)
        {
            // The delta is returned unchanged, whatever the time unit.
            return delta;
        }

        /// <summary>
        /// Does special Shift action for a single channel.
        /// </summary>
        /// <param name="delta"> The delta.</param>
        protected override void DoShift(double delta)
        {
        }
    }
}
