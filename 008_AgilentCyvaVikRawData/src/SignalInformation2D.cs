namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Older ChemStation 2D signal information header
    /// </summary>
    public class SignalInformation2D
    {
        /// <summary>
        /// Holds two parallel groups of fields, suffixed 1 and 2. Each group has its own present
        /// flag, word-align byte, detector, method, zero, range, bunch power, peak width and
        /// version. The fields after the groups apply to the whole signal.
        /// </summary>
        private int m_HeaderSize;
        private int m_HeaderVersion;
        /// <summary>
        /// The summaries name these flags PresentFlag0 and PresentFlag1, so the property suffix
        /// runs one higher than the flag number.
        /// </summary>
        private byte m_Present1;
        /// <summary>
        /// Kept as the raw byte rather than bool, so any value from 0 to 255 can be stored.
        /// </summary>
        private byte m_WordAlign1;
        /// <summary>
        /// Detector, method and SignalDataType are plain shorts, not the enum types their summaries
        /// name, so any 16-bit value is accepted, including ones outside those enums.
        /// </summary>
        private short m_Detector1;
        private short m_Method1;
        /// <summary>
        /// A float keeps about 7 significant digits, so a range value such as 1234567.8 is stored
        /// as 1234567.75.
        /// </summary>
        private float m_Zero1;
        private float m_Min1;
        private float m_Max1;
        private int m_BunchPower1;
        private double m_PeakWidth1;
        private int m_Version1;
        private byte m_Present2;
        private byte m_WordAlign2;
        private short m_Detector2;
        private short m_Method2;
        /// <summary>
        /// Zero2, Min2 and Max2 are int while Zero1, Min1 and Max1 are float. Copying from group 1
        /// to group 2 needs an explicit cast that drops the fraction (12.7f becomes 12). A float
        /// above int.MaxValue does not convert to a meaningful int.
        /// </summary>
        private int m_Zero2;
        private int m_Min2;
        private int m_Max2;
        private int m_BunchPower2;
        private double m_PeakWidth2;
        private int m_Version2;
        /// <summary>
        /// Units and SignalDescription are null, not empty, until assigned.
        /// </summary>
        private string m_Units;
        private string m_SignalDescription;
        /// <summary>
        /// Intercept and Slope are doubles while the group range fields are float or int, so mixing
        /// them in arithmetic promotes the result to double.
        /// </summary>
        private double m_Intercept;
        private double m_Slope;
        private short m_SignalDataType;

        /// <summary>
        /// Gets or sets the size of the header in bytes.
        /// </summary>
        public int HeaderSize
        {
            get { return m_HeaderSize; }
            set { m_HeaderSize = value; }
        }

        /// <summary>
        /// Gets or sets the version of the header.
        /// </summary>
        public int HeaderVersion
        {
            get { return m_HeaderVersion; }
            set { m_HeaderVersion = value; }
        }
        /// <summary>
        /// Gets or sets the PresentFlag0
        /// </summary>
        public byte Present1
        {
            get { return m_Present1; }
            set { m_Present1 = value; }
        }

        /// <summary>
        /// Gets or sets whether the file is word aligned.
        /// </summary>
        public byte WordAlign1
        {
            get { return m_WordAlign1; }
            set { m_WordAlign1 = value; }
        }

        /// <summary>
        /// Gets or sets the detector (one of RawDataDetector1).
        /// </summary>
        public short Detector1
        {
            get { return m_Detector1; }
            set { m_Detector1 = value; }
        }

        /// <summary>
        /// Gets or sets the method for the file (one of RawFileMethod1).
        /// </summary>
        public short Method1
        {
            get { return m_Method1; }
            set { m_Method1 = value; }
        }

        /// <summary>
        /// Gets or sets the zero value.
        /// </summary>
        public float Zero1
        {
            get { return m_Zero1; }
            set { m_Zero1 = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        public float Min1
        {
            get { return m_Min1; }
            set { m_Min1 = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        public float Max1
        {
            get { return m_Max1; }
            set { m_Max1 = value; }
        }

        /// <summary>
        /// Gets or sets the bunch power.
        /// </summary>
        public int BunchPower1
        {
            get { return m_BunchPower1; }
            set { m_BunchPower1 = value; }
        }

        /// <summary>
        /// Gets or sets the peak width.
        /// </summary>
        public double PeakWidth1
        {
            get { return m_PeakWidth1; }
            set { m_PeakWidth1 = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public int Version1
        {
            get { return m_Version1; }
            set { m_Version1 = value; }
        }

        /// <summary>
        /// Gets or sets the PresentFlag1
        /// </summary>
        public byte Present2
        {
            get { return m_Present2; }
            set { m_Present2 = value; }
        }

        /// <summary>
        /// Gets or sets whether the file is word aligned.
        /// </summary>
        public byte WordAlign2
        {
            get { return m_WordAlign2; }
            set { m_WordAlign2 = value; }
        }

        /// <summary>
        /// Gets or sets the detector (one of RawDataDetector1).
        /// </summary>
        public short Detector2
        {
            get { return m_Detector2; }
            set { m_Detector2 = value; }
        }

        /// <summary>
        /// Gets or sets the method for the file (one of RawFileMethod2).
        /// </summary>
        public short Method2
        {
            get { return m_Method2; }
            set { m_Method2 = value; }
        }

        /// <summary>
        /// Gets or sets the zero value.
        /// </summary>
        public int Zero2
        {
            get { return m_Zero2; }
            set { m_Zero2 = value; }
        }

        /// <summary>
        /// Gets or sets the minimum value.
        /// </summary>
        public int Min2
        {
            get { return m_Min2; }
            set { m_Min2 = value; }
        }

        /// <summary>
        /// Gets or sets the maximum value.
        /// </summary>
        public int Max2
        {
            get { return m_Max2; }
            set { m_Max2 = value; }
        }

        /// <summary>
        /// Gets or sets the bunch power.
        /// </summary>
        public int BunchPower2
        {
            get { return m_BunchPower2; }
            set { m_BunchPower2 = value; }
        }

        /// <summary>
        /// Gets or sets the peak width.
        /// </summary>
        public double PeakWidth2
        {
            get { return m_PeakWidth2; }
            set { m_PeakWidth2 = value; }
        }

        /// <summary>
        /// Gets or sets the version.
        /// </summary>
        public int Version2
        {
            get { return m_Version2; }
            set { m_Version2 = value; }
        }

        /// <summary>
        /// Gets or sets the units (if any).
        /// </summary>
        public string Units
        {
            get { return m_Units; }
            set { m_Units = value; }
        }

        /// <summary>
        /// Gets or sets a text message associated with the file.
        /// </summary>
        public string SignalDescription
        {
            get { return m_SignalDescription; }
            set { m_SignalDescription = value; }
        }

        /// <summary>
        /// Gets or sets the intercept (used for applying a conversion).
        /// </summary>
        public double Intercept
        {
            get { return m_Intercept; }
            set { m_Intercept = value; }
        }

        /// <summary>
        /// Gets or sets the slope (used for applying a conversion).
        /// </summary>
        public double Slope
        {
            get { return m_Slope; }
            set { m_Slope = value; }
        }

        /// <summary>
        /// Gets or sets the type of raw signal data in the file (one of RawDataSignalType).
        /// </summary>
        public short SignalDataType
        {
            get { return m_SignalDataType; }
            set { m_SignalDataType = value; }
        }
    }
}
