/*
 * Keeps DoubleRange values in an unordered list, storing a single point as a zero-width range and
 * finding a value by a linear scan over every range. Ranges stay in insertion order and may
 * overlap or repeat, because nothing merges them.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class DoubleRangeCollection
    {
        private List<DoubleRange> m_ranges;

        public DoubleRangeCollection()
        {
            m_ranges = new List<DoubleRange>();
        }
        
        public DoubleRangeCollection( int capacity )
        {
            m_ranges = new List<DoubleRange>(capacity);
        }


        public int Count { get { return m_ranges.Count; } }
        public bool IsEmpty { get { return m_ranges.Count == 0; } }


        public void Add(double point)
        {
            m_ranges.Add(new DoubleRange(point, point));
        }

        public void Add(DoubleRange range)
        {
            m_ranges.Add(range);
        }

        /// <summary>
        /// Stops at the first range that contains the value; an empty collection yields false,
        /// unlike DoubleSet.
        /// </summary>
        public bool Contains(double value)
        {
            bool containsValue = false;
            foreach (DoubleRange range in m_ranges)
            {
                if (range.Contains(value))
                {
                    containsValue = true;
                    break;
                }
            }
            return containsValue;
        }

        public DoubleRange this[int index] { get { return m_ranges[index]; } }

    }
}
