// Stands in for the data-system base type AsymmetricRange (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A range around Center, LeftWidth below and RightWidth above it (held as its min and max).</summary>
    [Serializable]
    public class AsymmetricRange : MinMaxRange, IAsymmetricRange
    {
        private double m_center;

        public AsymmetricRange()
        {
        }

        public AsymmetricRange(double center, double leftWidth, double rightWidth)
            : base(center - leftWidth, center + rightWidth)
        {
            m_center = center;
        }

        public double Center
        {
            get { return m_center; }
            set { double l = LeftWidth, r = RightWidth; m_center = value; Min = value - l; Max = value + r; }
        }

        private double LeftWidth
        {
            get { return m_center - Min; }
            set { Min = m_center - value; }
        }

        private double RightWidth
        {
            get { return Max - m_center; }
            set { Max = m_center + value; }
        }
    }
}
