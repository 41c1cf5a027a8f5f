// Stands in for the data-system base type MinMaxRange (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A range given by its lower and upper limits.</summary>
    [Serializable]
    public class MinMaxRange : IMinMaxRange
    {
        private double m_min;
        private double m_max;

        public MinMaxRange()
        {
        }

        public MinMaxRange(double min, double max)
        {
            m_min = min;
            m_max = max;
        }

        public double Min { get { return m_min; } set { m_min = value; } }
        public double Max { get { return m_max; } set { m_max = value; } }
        public double Start { get { return m_min; } }
        public double End { get { return m_max; } }
        public bool IsEmpty() { return m_max < m_min; }
        public DataUnit DataUnit { get; set; }
        public DataValueType DataValueType { get; set; }

        public bool Contains(double value)
        {
            return value >= m_min && value <= m_max;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }

        public override string ToString()
        {
            return m_min.ToString(System.Globalization.CultureInfo.InvariantCulture) + "-" + m_max.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
