// Stands in for the data-system base type AsymmetricRange (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>A range around Center, LeftWidth below and RightWidth above it.</summary>
    [Serializable]
    public class AsymmetricRange : IAsymmetricRange
    {
        public AsymmetricRange()
        {
        }

        public AsymmetricRange(double center, double leftWidth, double rightWidth)
        {
            Center = center;
            LeftWidth = leftWidth;
            RightWidth = rightWidth;
        }

        public double Center { get; set; }
        public double LeftWidth { get; set; }
        public double RightWidth { get; set; }
        public double Start { get { return Center - LeftWidth; } }
        public double End { get { return Center + RightWidth; } }
        public bool IsEmpty() { return End < Start; }
        public DataUnit DataUnit { get; set; }
        public DataValueType DataValueType { get; set; }

        public bool Contains(double value)
        {
            return value >= Start && value <= End;
        }

        public object Clone()
        {
            return MemberwiseClone();
        }
    }
}
