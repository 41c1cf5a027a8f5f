/*
 * Holds a pair of double bounds, Min and Max, that callers read and set freely; no check keeps Min
 * at or below Max.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.DataStructures
{
    using System;

    /// <summary>
    /// class Range 
    /// Helper attributes to simplify 12 tone operation
    /// </summary>

    [Serializable]
    public class Range
    {
        private double m_Min;
        private double m_Max;
        public Range(Range range)
        {
            this.m_Min = range.m_Min;
            this.m_Max = range.m_Max;
        }
        public Range(double min, double max)
        {
            this.m_Min = min;
            this.m_Max = max;
        }
        /// <summary>
        /// Min keeps its default of 0, so the default range runs from 0.0 to 1.0.
        /// </summary>
        public Range()
        {
            this.m_Max = 1.0;
        }
        /// <summary>
        /// Copies both bounds into a new instance, so later changes to the clone do not touch this
        /// range.
        /// </summary>
        public Range Clone()
        {
            return new Range(this);
        }
        public double Min
        {
            get
            {
                return m_Min;
            }
            set
            {
                m_Min = value;
            }
        }

        public double Max
        {
            get
            {
                return m_Max;
            }
            set
            {
                m_Max = value;
            }
        }
    }
}
