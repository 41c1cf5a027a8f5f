// Stands in for the data-system spectrum format (shared BaseCommon assembly).
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class MsSpecFmt : IMsSpectrumFmt, IMsSpectrumFmtInternal
    {
        private readonly List<IMsValueFmt> m_values = new List<IMsValueFmt>();

        public short ID { get; set; }
        public MSStorageMode MsStorageMode { get; set; }
        public XSamplingType XSamplingType { get; set; }
        public CompressionScheme CompressionScheme { get; set; }

        public int NumValuesPerPoint { get { return m_values.Count; } }

        public IMsValueFmt PointValueFmt(short key)
        {
            return m_values.Find(v => v.ID == key);
        }

        public IMsValueFmt PointValueFmt(int index)
        {
            return m_values[index];
        }

        public void AddValueFmt(IMsValueFmt valueFmt) { m_values.Add(valueFmt); }

        public void ClearPointFormats() { m_values.Clear(); }
    }
}
