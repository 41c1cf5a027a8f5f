/*
 * Holds one spectrum directory entry as plain settable properties: an integer offset, a retention
 * time and a spectrum attribute, with no validation or derived values.
 */
namespace Agilent.CyvaVik.RawData
{
    internal class SpectrumDirectory
    {
        private int m_Offset;
        private double m_RetentionTime;
        private RawSpectrumAttribute m_SpecAttribute;

        /// <summary>
        /// A 32-bit signed int, so offsets above int.MaxValue cannot be held.
        /// </summary>
        public int Offset
        {
            get { return m_Offset; }
            set { m_Offset = value; }
        }

        public double RetentionTime
        {
            get { return m_RetentionTime; }
            set { m_RetentionTime = value; }
        }

        public RawSpectrumAttribute SpecAttribute
        {
            get { return m_SpecAttribute; }
            set { m_SpecAttribute = value; }
        }
    }
}
