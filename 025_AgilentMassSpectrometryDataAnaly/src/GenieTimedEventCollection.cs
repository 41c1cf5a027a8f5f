/*
 * Wraps a list of timed events with indexing, sorting by time then code, binary search in that
 * same order, element-wise equality and a deep clone. BinarySearch gives meaningful results only
 * after Sort(), or after a Sort(comparison) that uses the same order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>The Genie integrator timed events, kept in time order by Sort; duplicates are accepted.</summary>
    [Serializable]
    public class GenieTimedEventCollection : IGenieTimedEventCollection
    {
        private readonly List<IGenieTimedEvent> m_events = new List<IGenieTimedEvent>();

        public int Count
        {
            get { return m_events.Count; }
        }

        public void Add(IGenieTimedEvent te)
        {
            m_events.Add(te);
        }

        public void RemoveAt(int index)
        {
            m_events.RemoveAt(index);
        }

        public IGenieTimedEvent this[int index]
        {
            get { return m_events[index]; }
            set { m_events[index] = value; }
        }

        public void Clear()
        {
            m_events.Clear();
        }

        public void Sort()
        {
            // List.Sort is not stable, so events with equal time and code may change places.
            m_events.Sort(Compare);
        }

        public void Sort(Comparison<IGenieTimedEvent> comparison)
        {
            m_events.Sort(comparison);
        }

        public int BinarySearch(IGenieTimedEvent te)
        {
            // Follows List.BinarySearch: a miss returns the complement of the insertion index.
            // With times 1.0 and 3.0, a search for 2.0 gives ~1, which is -2.
            return m_events.BinarySearch(te, Comparer<IGenieTimedEvent>.Create(Compare));
        }

        public int BinarySearch(GenieTimedEventCode code, double time)
        {
            // The order ignores Value, so the event built here matches any stored event with the
            // same code and time, whatever its value.
            return BinarySearch(new GenieTimedEvent(code, time, 0.0));
        }

        public bool Equals(IGenieTimedEventCollection other)
        {
            if (other == null || other.Count != Count)
                return false;
            for (int i = 0; i < Count; i++)
            {
                // Equality depends on order: the same events in another order are unequal.
                if (!m_events[i].Equals(other[i]))
                    return false;
            }
            return true;
        }

        public IGenieTimedEventCollection Clone()
        {
            var copy = new GenieTimedEventCollection();
            foreach (var te in m_events)
                copy.Add(te.Clone());
            return copy;
        }

        object ICloneable.Clone()
        {
            return Clone();
        }

        public IEnumerator<IGenieTimedEvent> GetEnumerator()
        {
            return m_events.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return m_events.GetEnumerator();
        }

        // By time, then by code.
        private static int Compare(IGenieTimedEvent a, IGenieTimedEvent b)
        {
            int result = a.Time.CompareTo(b.Time);
            return result != 0 ? result : a.Code.CompareTo(b.Code);
        }
    }
}
