/*
 * Holds one detected event: its own copy of a contiguous slice of a spectrum and the global sample
 * indexes of the apexes inside it. Apexes can then be located and measured in the event's local
 * coordinates.
 */
using System;
using System.Collections.Generic;

namespace Mfe
{
    public class Event
    {
        private int m_startIndex;
        private float[] m_data;
        private int[] m_apexGlobalIndexes;
        internal Event(float[] spectrum, int start, int end, IList<CommonAlgorithms.Apex> apexes, int firstApex, int lastApex)
        {
            m_startIndex = start;
            // end is inclusive, so a start of 100 and an end of 104 copy five samples.
            int length = end - start + 1;
            m_data = new float[length];
            int i;
            for (i = 0; i < length; ++i)
            {
                m_data[i] = spectrum[i + start];
            }

            // firstApex and lastApex are inclusive positions in the apex list. Each apex Index
            // must fall within start..end, or the local lookups below go outside m_data.
            int apexCount = lastApex - firstApex + 1;
            m_apexGlobalIndexes = new int[apexCount];
            for (int j = 0; j < apexCount; j++)
            {
                m_apexGlobalIndexes[j] = apexes[firstApex + j].Index;
            }
        }
        internal float[] DataArray
        {
            get { return m_data; }
        }
        public int ApexCount
        {
            get { return m_apexGlobalIndexes.Length; }
        }
        public float GetApexHeight(int apexIndex)
        {
            // The height is read from the copied samples, not from the apex object. Example: with
            // a start of 100, an apex at 105 reads local sample 5.
            return m_data[m_apexGlobalIndexes[apexIndex] - m_startIndex];
        }
        public int GetApexLocalLocation(int apexIndex)
        {
            return m_apexGlobalIndexes[apexIndex] - m_startIndex;
        }
        public int StartIndex
        {
            get
            {
                return m_startIndex;
            }
        }
        public int Length
        {
            get
            {
                return m_data.Length;
            }
        }
        public float this[int localIndex]
        {
            get
            {
                return m_data[localIndex];
            }
        }
    }
}
