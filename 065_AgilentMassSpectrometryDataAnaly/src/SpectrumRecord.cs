/*
 * Reads one fixed-size spectrum header from a BinaryReader, field by field in file order, and
 * exposes the values as read-only properties. The record is 80 bytes: four 4-byte ints, one 8-byte
 * long and seven doubles, read little-endian as BinaryReader always does.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    // This class is a simplified version of the C++ MsSpectrumRecord class.
    public class SpectrumRecord
    {
        #region Private Variables

        private int m_scanId;
        private double m_scanTime;
        private double m_totalYValue;
        private double m_samplingPeriod;
        private int m_spectrumFormatId;
        private Int64 m_spectrumOffset;
        private int m_byteCount;
        private int m_pointCount;
        private double m_minX;
        private double m_maxX;
        private double m_minY;
        private double m_maxY;
        #endregion

        #region Public Methods

        /// <summary>
        /// The reader must sit at the start of a record and ends just past it, ready for the next
        /// one; the field order below is the file layout.
        /// </summary>
        public SpectrumRecord(BinaryReader br)
        {
            m_scanId = br.ReadInt32();
            m_scanTime = br.ReadDouble();
            m_totalYValue = br.ReadDouble();
            m_samplingPeriod = br.ReadDouble();
            m_spectrumFormatId = br.ReadInt32();
            // Only format 1 is accepted; for any other value 32 bytes have already been consumed
            // when the exception is thrown.
            if (m_spectrumFormatId != 1)
            {
                throw new ApplicationException("Invalid spectrum format ID: expected 1, got " + m_spectrumFormatId);
            }
            m_spectrumOffset = br.ReadInt64();
            m_byteCount = br.ReadInt32();
            m_pointCount = br.ReadInt32();
            m_minX = br.ReadDouble();
            m_maxX = br.ReadDouble();
            m_minY = br.ReadDouble();
            m_maxY = br.ReadDouble();
        }
        #endregion

        #region Public Properties

        public int ScanId { get { return m_scanId; } }
        public double ScanTime { get { return m_scanTime; } }
        public double TotalYValue { get { return m_totalYValue; } }
        public double SamplingPeriod { get { return m_samplingPeriod; } }
        public int SpectrumFormatId { get { return m_spectrumFormatId; } }
        public Int64 SpectrumOffset { get { return m_spectrumOffset; } }
        public int ByteCount { get { return m_byteCount; } }
        public int PointCount { get { return m_pointCount; } }
        public double MinX { get { return m_minX; } }
        public double MaxX { get { return m_maxX; } }
        public double MinY { get { return m_minY; } }
        public double MaxY { get { return m_maxY; } }
        #endregion
    }
}
