/*
 * Defines an abstract store of numeric points addressed through raw pointers, and an evenly spaced
 * variant that computes positions instead of storing them. It also defines RawData, which pairs an
 * x store with a y store for one chromatogram. Data enters through CreateExplicitData. It is read
 * back by finding the x index for a start value and then fetching count values from both stores at
 * that index.
 */
using System;
using Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures;

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator {
    public abstract class Points{
        public abstract int Count { get; }

        public abstract unsafe void SetValues(double* values, uint size);
        public abstract unsafe uint GetValues(double** values, uint start, int count);

        public abstract uint GetIndex(double value, uint startIndex);
    }

    public partial class Equidistant : Points
    {
        uint m_Count;
        double m_Spacing;
        double m_FirstValue;

        public void SetSpacing(double spacingValue){
            m_Spacing = spacingValue;
        }

        public void SetInitValue(double initValue){
            m_FirstValue = initValue;
        }

        public void SetCount(uint count){
            m_Count = count;
        }

        /// <summary>
        /// Maps a value to the index of the grid point at or below it. With first value 0, spacing
        /// 0.5 and count 10, the value 1.3 gives floor(2.6) = 2, the value 10 gives the last index
        /// 9, and -1 gives uint.MaxValue. startIndex only raises the lower cutoff, and the index is
        /// still counted from the first value.
        /// </summary>
        public override uint GetIndex(double value, uint startIndex){
            double nentry = m_Spacing;
            double v = m_FirstValue;

            if (value < startIndex * nentry + v)
                return uint.MaxValue;

            uint up = (uint)(m_Count - 1);
            if (value > up * nentry + v)
                return up;
            return (uint)Math.Floor((value - v) / nentry);
        }

        public override int Count{
            get { return (int)m_Count; }
        }
    }

    /// <summary>
    /// Represents a two dimensional chromatogram
    /// </summary>
    public class RawData {

        Points m_XValues;
        Explicit m_YValues;
        
        public RawData() {
            m_XValues = new Explicit();
            m_YValues = new Explicit();
        }

        public int Count {
            get { return m_YValues.Count; }
        }

        /// <summary>Copies count times and signal values into the point stores.</summary>
        public unsafe void CreateExplicitData(double[] time, double[] signal, int count) {
            // The arrays are pinned only for these two calls, and count must not exceed the length
            // of either array.
            fixed (double* x = time, y = signal) {
                m_XValues.SetValues(x, (uint)count);
                m_YValues.SetValues(y, (uint)count);
            }
        }

        /// <summary>
        /// The uint result is cast to int, so the below-range uint.MaxValue comes back as -1.
        /// </summary>
        public int GetPositionForX(double xPoint) {
            return (int)m_XValues.GetIndex(xPoint, 0);
        }

        public int GetPositionForY(double yPoint) {
            return (int)m_YValues.GetIndex(yPoint, 0);
        }

        public unsafe int GetValues(double** xValues, double** yValues, double xStartValue, int count) {
            int index = (int)m_XValues.GetIndex(xStartValue, 0);
            // uint.MaxValue cast to int is -1, so this test catches a start value that lies below
            // the first x.
            if (index != -1) {
                *xValues = (double*)0;
                m_XValues.GetValues(xValues, (uint)index, count);
                if (*xValues != (double*)0) {
                    // Y values are read from the same index as the x values, and the count
                    // returned by the y store becomes the result; -1 means no data.
                    return (int)m_YValues.GetValues(yValues, (uint)index, (int)count);
                }
            }
            return (-1);
        }
    }
}
