namespace Agilent.MassSpectrometry.DataAnalysis.MassHunter
{
    /// <summary>
    /// Acquisition-wide metadata, held in public fields with no validation.
    /// </summary>
    public class SpectrumSetMetadata
    {
        /// <summary>
        /// Values are fixed explicitly, with zero meaning unknown, so stored numbers keep their
        /// meaning.
        /// </summary>
        public enum MSInstrumentType
        {
            /// <summary>
            ///No instrument type specified
            /// </summary>
            Unknown = 0x00,	   
            /// <summary>
            /// Time-of-flight mass spectrometer
            /// </summary>
            TOF = 0x01,		   
            /// <summary>
            /// Quadrapole time-of-flight mass spectrometer
            /// </summary>
            QTOF = 0x02,		   
            /// <summary>
            /// Ion trap mass spectrometer
            /// </summary>
            IonTrap = 0x03,	   
            /// <summary>
            /// Quadrapole mass spectrometer
            /// </summary>
            QUAD = 0x04,		   
            /// <summary>
            /// Triple quadrapole mass spectrometer
            /// </summary>
            QQQ = 0x05		   
        }


        /// <summary>
        /// Values are fixed explicitly, with zero meaning unknown.
        /// </summary>
        public enum MSSourceType
        {
            /// <summary>
            /// No ion source specified
            /// </summary>
            Unkonwn = 0x00,
            /// <summary>
            /// Matrix assisted laser desorption/ionization
            /// </summary>
            MALDI = 0x01,
            /// <summary>
            /// Electro spray
            /// </summary>
            ESI = 0x02,
            /// <summary>
            /// Electro ionization
            /// </summary>
            EI = 0x03
        }

        /// <summary>
        /// Values are fixed explicitly, with zero meaning unknown.
        /// </summary>
        public enum MSPolarity
        {
            /// <summary>
            /// Polarity status unknown
            /// </summary>
            Unknown = 0x00,
            Positive = 0x01,
            Negative = 0x02
        }

        /// <summary>
        /// The calibrated time range, given in nanoseconds.
        /// </summary>
        public double MinCalibratedTimeRangeInNS;
        public double MaxCalibratedTimeRangeInNS;

        /// <summary>
        /// The acquired m/z range.
        /// </summary>
        public double MinAcqMZ;
        public double MaxAcqMZ;

        /// <summary>
        /// Width of one m/z bin, given in nanoseconds.
        /// </summary>
        public float MZBinWidthInNS;

        public MSInstrumentType InstrumentType;

        public MSSourceType SourceType;

        public MSPolarity Polarity;

        public string InstrumentVersion;

        /// <summary>
        /// Number of calibration coefficients.
        /// </summary>
        public int CalibCoeffecientCount;
    }
}
