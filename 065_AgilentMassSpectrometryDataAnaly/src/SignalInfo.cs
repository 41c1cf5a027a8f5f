/*
 * Holds one entry of a signal directory: title, description, chromatogram type, byte offset of its
 * data, point count, x sampling type and one format per point value. Integer codes from the file
 * are cast to enums without range checks.
 */
using System.Collections.Generic;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SignalInfo
    {
        string m_signalName;
        string m_description;
        ChromType m_signalType;
        long m_signalDataOffset;
        int m_numDataPoints;
        XSamplingType m_xSamplingType;
        SignalPointValueFormat[] m_pointDataFormat;

        internal SignalInfo(string signalName, string description, int signalType, long offset, int numDataPoints,
            int samplingType, List<SignalPointValueFormat> pointDataFormats)
        {
            m_signalName = signalName;
            m_description = description;
            m_signalType = (ChromType)signalType;
            m_signalDataOffset = offset;
            m_numDataPoints = numDataPoints;
            m_xSamplingType = (XSamplingType)samplingType;
            m_pointDataFormat = pointDataFormats.ToArray();
        }

        public string SignalName { get { return m_signalName; } }

        public long SignalDataOffset { get { return m_signalDataOffset; } }

        public string Description { get { return m_description; } }

        public ChromType SignalType { get { return m_signalType; } }

        public int NumDataPoints { get { return m_numDataPoints; } }

        public XSamplingType XSamplingType { get { return m_xSamplingType; } }

        public int NumPointValueFormats { get { return m_pointDataFormat.Length; } }

        /// <summary>
        /// Returns the stored array itself, so a change made by one caller is seen by every user of
        /// this entry.
        /// </summary>
        public SignalPointValueFormat[] PointValueFormats { get { return m_pointDataFormat; } }

        /// <summary>
        /// An index outside 0 to NumPointValueFormats minus one throws IndexOutOfRangeException.
        /// </summary>
        public SignalPointValueFormat GetPointValueFormat(int pointId)
        {
            return m_pointDataFormat[pointId];
        }
    }
}
