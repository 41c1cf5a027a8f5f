// Stands in for the data-system helpers of the run-length-of-zeros encoding (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Utilities
{
    public static class RlzUtilities
    {
        public static RlzIterator RlzIterator(int firstBin, byte[] encoded, int offset)
        {
            return new RlzIterator(firstBin, encoded, offset);
        }
    }

    /// <summary>Walks an encoded array (see RlzByteCompression).</summary>
    public class RlzIterator
    {
        private readonly byte[] m_encoded;
        private readonly int m_offset;

        public RlzIterator(int firstBin, byte[] encoded, int offset)
        {
            m_encoded = encoded;
            m_offset = offset;
        }

        /// <summary>The number of values of the decoded array.</summary>
        public int FullLength()
        {
            int length = 0;
            int pos = m_offset;
            while (pos + 8 <= m_encoded.Length)
            {
                int zeros = BitConverter.ToInt32(m_encoded, pos);
                int count = BitConverter.ToInt32(m_encoded, pos + 4);
                length += zeros + count;
                pos += 8 + 4 * count;
            }
            return length;
        }
    }
}
