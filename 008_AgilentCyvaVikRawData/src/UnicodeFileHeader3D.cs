namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Derived class for dealing with Unicode variant typically stored in
    /// "read-only" .acaml files
    /// </summary>
    public class UnicodeFileHeader3D : UnicodeFileHeader2D
    {
        /// <summary>
        /// Defaults to 0 until set. RawDataSpectra has a ScaleFactor of the same double type, so
        /// the value can be assigned across without conversion.
        /// </summary>
        private double m_dScaleFactor;
        private string m_UnitString;
        /// <summary>
        /// Holds the enum value 0 until set, whether or not 0 is a named SpectraDetectorType
        /// member.
        /// </summary>
        private SpectraDetectorType m_Detector;
        private string m_MiscInfo;

        /// <summary>
        /// Gets or sets the scale factor.
        /// </summary>
        public double ScaleFactor
        {
            get { return m_dScaleFactor; }
            set { m_dScaleFactor = value; }
        }

        /// <summary>
        /// Gets or sets the units used for the scale factor.
        /// </summary>
        public string Units
        {
            get { return m_UnitString; }
            set { m_UnitString = value; }
        }

        /// <summary>
        /// Gets or sets the detector type.
        /// </summary>
        public SpectraDetectorType Detector
        {
            get { return m_Detector; }
            set { m_Detector = value; }
        }

        /// <summary>
        /// Gets or sets any miscellaneous info used in the file.
        /// </summary>
        public string MiscInfo
        {
            get { return m_MiscInfo; }
            set { m_MiscInfo = value; }
        }
    }
}
