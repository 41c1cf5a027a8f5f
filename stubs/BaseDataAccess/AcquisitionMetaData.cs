// Stands in for the data-system data-access class AcquisitionMetaData (BaseDataAccess): implements IAcqMetaData; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Keeps parallel retention-time and base-peak m/z arrays that SetData sizes to pointCount,
    /// cutting longer inputs, zero-padding shorter ones and leaving bpm zero when it is null;
    /// FindBPM converts the time to minutes, picks the nearest stored time by linear scan and gives
    /// 0 when empty, and Clone shares both arrays.
    /// </summary>
    [Serializable]
    public class AcquisitionMetaData : IAcqMetaData, ICloneable
    {
        private double[] m_rt = new double[0];
        private double[] m_bpm = new double[0];

        public int Count { get; set; }
        public void SetData( double[] rt, double[] bpm, int pointCount )
        {
            m_rt = new double[pointCount];
            m_bpm = new double[pointCount];
            Array.Copy(rt, m_rt, Math.Min(pointCount, rt.Length));
            if (bpm != null)
                Array.Copy(bpm, m_bpm, Math.Min(pointCount, bpm.Length));
            Count = pointCount;
        }
        public void SetRT(int index, double rt) { m_rt[index] = rt; }
        public void SetBPM( int index, double bpMz) { m_bpm[index] = bpMz; }
        public double GetRT(int index) { return m_rt[index]; }
        public double GetBPM(int index) { return m_bpm[index]; }
        /// <summary>Base-peak m/z of the scan closest to rtValue (given in rtUnit; stored times are minutes).</summary>
        public double FindBPM( DataUnit rtUnit, double rtValue)
        {
            int i = GetClosestIndexAtRT(rtValue * UnitConversion.Factor(rtUnit, DataUnit.Minutes));
            return i < 0 ? 0.0 : m_bpm[i];
        }
        public int GetClosestIndexAtRT(double rt)
        {
            int best = -1;
            for (int i = 0; i < Count; i++)
                if (best < 0 || Math.Abs(m_rt[i] - rt) < Math.Abs(m_rt[best] - rt)) best = i;
            return best;
        }
        public double Convert(DataUnit oldUnit, DataUnit newUnit, double value) { return value * UnitConversion.Factor(oldUnit, newUnit); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, double[] values) { UnitConversion.Convert(oldUnit, newUnit, values); }
        public int Convert(DataUnit oldUnit, DataUnit newUnit, int value) { return (int)Math.Round(value * UnitConversion.Factor(oldUnit, newUnit)); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, int[] values) { for (int i = 0; i < values.Length; i++) values[i] = Convert(oldUnit, newUnit, values[i]); }
        public long Convert(DataUnit oldUnit, DataUnit newUnit, long value) { return (long)Math.Round(value * UnitConversion.Factor(oldUnit, newUnit)); }
        public void Convert(DataUnit oldUnit, DataUnit newUnit, long[] values) { for (int i = 0; i < values.Length; i++) values[i] = Convert(oldUnit, newUnit, values[i]); }
        public void Convert(DataUnit currentUnit, DataUnit newUnit, IRange theRange) { UnitConversion.Convert(currentUnit, newUnit, theRange); }
        public void Convert(DataUnit currentUnit, DataUnit newUnit, RangeCollection theCollection) { UnitConversion.Convert(currentUnit, newUnit, theCollection); }
        public double Interpolate(DataUnit oldUnit, DataUnit newUnit, double value) { return value * UnitConversion.Factor(oldUnit, newUnit); }
        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, double[] values) { UnitConversion.Convert(oldUnit, newUnit, values); }
        public void Interpolate(DataUnit oldUnit, DataUnit newUnit, IRange rangeValue) { UnitConversion.Convert(oldUnit, newUnit, rangeValue); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
