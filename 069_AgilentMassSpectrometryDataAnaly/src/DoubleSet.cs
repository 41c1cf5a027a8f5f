/*
 * Acts as a filter of double intervals that converts to and from RangeCollection, with membership
 * tests that accept every value while the set is empty. Points are stored as zero-width ranges.
 * The conversion back copies each range's bounds into a MinMaxRange tagged with the given unit and
 * value type.
 */
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class DoubleSet
    {
        private List<DoubleRange> ranges;

        public DoubleSet()
        {
            this.ranges = new List<DoubleRange>();
        }

        /// <summary>
        /// Copies each IRange's Start and End into a new DoubleRange, keeping the collection's
        /// order.
        /// </summary>
        public DoubleSet(RangeCollection rangeCollection)
        {
            this.ranges = new List<DoubleRange>();
            foreach (IRange range in rangeCollection)
            {
                this.ranges.Add(new DoubleRange(range));
            }
        }


        public int Count { get { return ranges.Count; } }
        public bool IsEmpty { get { return ranges.Count == 0; } }


        public void Add(double point)
        {
            ranges.Add(new DoubleRange(point, point));
        }

        public void Add(DoubleRange range)
        {
            ranges.Add(range);
        }

        /// <summary>
        /// Once the set has a range, a value matches only if some range contains it; for ranges
        /// 1..2 and 5..5, the value 5 matches and 3 does not.
        /// </summary>
        public bool Contains(double value)
        {
            bool containsValue = true; // for an empty set utilize default policy
            if ( ranges.Count > 0)
            {
                containsValue = false;
                foreach (DoubleRange range in ranges)
                {
                    if (range.Contains(value))
                    {
                        containsValue = true;
                        break;
                    }
                }
            }   
            return containsValue;
        }

        public DoubleRange this[int index] { get { return ranges[index]; } }

        /// <summary>
        /// The collection and every range in it receive the same unit and value type.
        /// </summary>
        public RangeCollection ToRangeCollection(DataUnit units, DataValueType type)
        {
            RangeCollection coll = new RangeCollection();
            coll.DataUnit = units;
            coll.DataValueType = type;
            foreach (DoubleRange range in this.ranges)
            {
                IRange r = new MinMaxRange(range.Min, range.Max);
                r.DataUnit = units;
                r.DataValueType = type;
                coll.Add(r);
            }

            return coll;
        }
    }
}
