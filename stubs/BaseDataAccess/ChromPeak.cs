// Stands in for the data-system data-access class ChromPeak (BaseDataAccess): implements IChromPeak; members the callers
// do not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class ChromPeak : IChromPeak, ICloneable
    {
        public void AdjustPeakDelay(double oldDelay, double newDelay) { throw new NotSupportedException(); }
        private readonly Dictionary<DataValueType, IUnitsAndPrecision> m_unitsAndPrecision = new Dictionary<DataValueType, IUnitsAndPrecision>();

        /// <summary>The unit of the peak's values of the type; times are in minutes unless set otherwise.</summary>
        public IUnitsAndPrecision UnitsAndPrecision(DataValueType dvType)
        {
            IUnitsAndPrecision up;
            if (!m_unitsAndPrecision.TryGetValue(dvType, out up))
            {
                up = new UnitsAndPrecision(dvType, dvType == DataValueType.Time ? DataUnit.Minutes : DataUnit.Unknown);
                m_unitsAndPrecision[dvType] = up;
            }
            return up;
        }
        public double Area { get; set; }
        public double AreaPercent { get; set; }
        public double AreaSumPercent { get; set; }
        public double BasePeakMz { get; set; }
        public double[] BaselineCoefficients { get; set; }
        public bool BaselineIsLinear { get; set; }
        public string BaselineType { get; set; }
        /// <summary>Straight baseline from (StartX, StartBaselineY) to (EndX, EndBaselineY).</summary>
        public double BaselineYAtX(double x)
        {
            if (EndX == StartX)
                return StartBaselineY;
            return StartBaselineY + (EndBaselineY - StartBaselineY) * (x - StartX) / (EndX - StartX);
        }
        public double CapacityFactor { get; set; }
        public string CompoundName { get; set; }
        public int CompoundNumber { get; set; }
        public double EndBaselineY { get; set; }
        public double EndX { get; set; }
        public double EndY { get; set; }
        public double NormalizedHeightPct { get; set; }
        public string Notes { get; set; }
        public PeakFlags PeakType { get; set; }
        public double Plates { get; set; }
        public double PlatesPerMeter { get; set; }
        public double Resolution { get; set; }
        public double SignalToNoise { get; set; }
        public double StartBaselineY { get; set; }
        public double StartX { get; set; }
        public double StartY { get; set; }
        public double Symmetry { get; set; }
        public double TailingFactor { get; set; }
        public double Width { get; set; }
        public double WidthInMinutes { get; set; }
        public double FullWidthAtHalfMaximum { get; set; }
        public int ID { get; set; }
        public double CenterX { get; set; }
        public double BaselineAtCenterX { get { return BaselineYAtX(CenterX); } }
        public double Height { get; set; }
        public int StartIndex { get; set; }
        public int EndIndex { get; set; }
        public double InitialWidthInMinutes { get; set; }
        public double MaxY { get; set; }
        public bool SaturationWarning { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>The peak holds no values beyond its properties.</summary>
        public bool HasValue(ResultAttribute attribute) { return false; }
        public object Value(ResultAttribute attribute) { throw new NotSupportedException(); }
        public string ValueString(ResultAttribute attribute) { throw new NotSupportedException(); }
        public object RoundedValue(ResultAttribute attribute) { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
        /// <summary>The light-weight copy of this peak: apex, start and end points and area.</summary>
        public ILwChromPeak MakeLwPeak()
        {
            return new LwChromPeak
            {
                CenterX = CenterX, ApexY = Height, StartX = StartX, StartY = StartY, StartIndex = StartIndex,
                EndX = EndX, EndY = EndY, EndIndex = EndIndex, Area = Area
            };
        }
    }
}
