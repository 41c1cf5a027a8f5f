/*
 * Describes how one value of each data point is stored: its id, value type, scale factor, on-disk
 * data type and storage scheme. It is built either from given integers or by reading a binary
 * directory record directly.
 */
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class SignalPointValueFormat
    {
        int m_pointId;
        DataValueType m_pointValueType;
        double m_scaleFactor;
        DataFileValueDataType m_dataType;
        PointValueStorageScheme m_storageScheme;

        internal SignalPointValueFormat(int pointId, int pointValueType, double scaleFactor, int dataType, int storageScheme)
        {
            m_pointId = pointId;
            m_pointValueType = (DataValueType)pointValueType;
            m_scaleFactor = scaleFactor;
            m_dataType = (DataFileValueDataType)dataType;
            m_storageScheme = (PointValueStorageScheme)storageScheme;
        }

        /// <summary>
        /// Reads fields in file order: id, value type, an extra string only for the Description
        /// value type, scale factor as a double, data type, then storage scheme. Changing this
        /// order shifts every later field and the rest of the enclosing record.
        /// </summary>
        internal SignalPointValueFormat(System.IO.BinaryReader br)
        {
            m_pointId = br.ReadInt32();
            int pointValueType = br.ReadInt32();
            m_pointValueType = (DataValueType)pointValueType;
            if (m_pointValueType == DataValueType.Description)
            {
                br.ReadString(); // the descriptor string is skipped
            }
            // The scale factor is only stored here and is not applied to any value.
            m_scaleFactor = br.ReadDouble();
            int dataType = br.ReadInt32();
            m_dataType = (DataFileValueDataType)dataType;
            int storageScheme = br.ReadInt32();
            m_storageScheme = (PointValueStorageScheme)storageScheme;
        }

        public int PointId { get { return m_pointId; } }

        public DataValueType PointValueType { get { return m_pointValueType; } }

        public double ScaleFactor { get { return m_scaleFactor; } }

        public DataFileValueDataType DataType { get { return m_dataType; } }

        public PointValueStorageScheme StorageScheme { get { return m_storageScheme; } }
    }
}
