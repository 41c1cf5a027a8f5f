// Stands in for the data-system base type CenterWidthRange (shared BaseCommon assembly): a range given by its center and full width.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class CenterWidthRange : MinMaxRange, ICenterWidthRange
    {
        public CenterWidthRange()
        {
        }

        public CenterWidthRange(double center, double width)
            : base(center - width / 2.0, center + width / 2.0)
        {
        }

        public double Center
        {
            get { return (Min + Max) / 2.0; }
            set { double w = Width; Min = value - w / 2.0; Max = value + w / 2.0; }
        }

        public double Width
        {
            get { return Max - Min; }
            set { double c = Center; Min = c - value / 2.0; Max = c + value / 2.0; }
        }
    }
}
