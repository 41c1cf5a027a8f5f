/*
 * Holds one spectrum record as plain settable properties: identifier, record length, retention
 * time, a wavelength range and step, an attribute, the additional-info length, detector-specific
 * extras, and the data points. Nothing is validated or derived, so any field never assigned keeps
 * its default of zero or null.
 */
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    internal class SpectrumRecord
    {
        private SpectrumIdentifier m_Identifier;
        private short m_RecordLength;
        private double m_RetentionTime;
        /// <summary>
        /// The wavelength bounds and step are 16-bit, so each is limited to -32768 through 32767.
        /// </summary>
        private short m_WavelengthFrom;
        private short m_WavelengthTo;
        private short m_WavelengthStep;
        private RawSpectrumAttribute m_SpecAttribute;
        private short m_AdditionalInfoLength;

        // LC DAD fields - start at addtlInfoLength is 38
        private int m_ExposureTime;

        // LC FLD fields - start at addtlInfoLength is 26 or 32
        private short m_ComplementWavelength;       
        /// <summary>
        /// The FLD values, like the DAD exposure time, stay zero on records where they are never
        /// assigned.
        /// </summary>
        private short m_ScanSpeed;

        private double[] m_DataPoints;

        public SpectrumIdentifier Identifier
        {
            get { return m_Identifier; }
            set { m_Identifier = value; }
        }

        /// <summary>
        /// A short kept apart from DataPoints, so nothing here keeps it consistent with
        /// DataPoints.Length.
        /// </summary>
        public short RecordLength
        {
            get { return m_RecordLength; }
            set { m_RecordLength = value; }
        }

        public double RetentionTime
        {
            get { return m_RetentionTime; }
            set { m_RetentionTime = value; }
        }

        public short WavelengthFrom
        {
            get { return m_WavelengthFrom; }
            set { m_WavelengthFrom = value; }
        }

        public short WavelengthTo
        {
            get { return m_WavelengthTo; }
            set { m_WavelengthTo = value; }
        }

        public short WavelengthStep
        {
            get { return m_WavelengthStep; }
            set { m_WavelengthStep = value; }
        }

        public RawSpectrumAttribute SpecAttribute
        {
            get { return m_SpecAttribute; }
            set { m_SpecAttribute = value; }
        }

        public short AdditionalInfoLength
        {
            get { return m_AdditionalInfoLength; }
            set { m_AdditionalInfoLength = value; }
        }

        /// <summary>
        /// Stored as an int here, whereas LCDadSpectrum.ExposureTime is a double.
        /// </summary>
        public int ExposureTime
        {
            get { return m_ExposureTime; }
            set { m_ExposureTime = value; }
        }

        public short ComplementWavelength
        {
            get { return m_ComplementWavelength; }
            set { m_ComplementWavelength = value; }
        }

        public short ScanSpeed
        {
            get { return m_ScanSpeed; }
            set { m_ScanSpeed = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself rather than a copy, so a caller that edits it
        /// changes this record; the attribute silences the CA1819 analyzer warning about properties
        /// that return arrays.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "Kiss")]
        public double[] DataPoints
        {
            get { return m_DataPoints; }
            set { m_DataPoints = value; }
        }
    }
}
