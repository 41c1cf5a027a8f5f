/*
 * Two point stores for the integrator that hand out values as pointers into unmanaged memory.
 * Explicit copies the given values into an unmanaged vector it owns, while Equidistant keeps only
 * the count, first value and spacing, and builds the values on each read. Both GetValues methods
 * return how many entries are available from startIndex, capped at count.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>Points held one by one in an unmanaged vector (times or signal values).</summary>
    public unsafe partial class Explicit
    {
        ~Explicit()
        {
            this.Dispose(false);
            this.ReleaseValues();
        }

        public override int Count
        {
            get { return m_Values == null ? 0 : (int)m_Values->size; }
        }

        public override void SetValues(double* values, uint size)
        {
            // Frees any earlier vector and its data first, so SetValues can be called again
            // without leaking.
            this.ReleaseValues();
            m_Values = (std.VectorOfDouble*)Marshal.AllocHGlobal(sizeof(std.VectorOfDouble));
            m_Values->size = size;
            m_Values->data = (double*)Marshal.AllocHGlobal((int)(size * sizeof(double)));
            // The values are copied, so the caller's array need not outlive this object.
            Buffer.MemoryCopy(values, m_Values->data, size * sizeof(double), size * sizeof(double));
        }

        /// <summary>Points *values at the entry startIndex; returns how many of count entries are there.</summary>
        public override uint GetValues(double** values, uint startIndex, int count)
        {
            if (m_Values == null || startIndex >= m_Values->size)
            {
                *values = (double*)0;
                return 0;
            }
            *values = m_Values->data + startIndex;
            // Example: with 10 entries, startIndex 7 and count 5, this returns Math.Min(5, 3) = 3.
            return (uint)Math.Min((long)count, m_Values->size - startIndex);
        }

        /// <summary>The index of the first entry at or after value (uint.MaxValue when value is past the last one).</summary>
        public override uint GetIndex(double value, uint startIndex)
        {
            for (uint i = startIndex; i < Count; i++)
            {
                // This reads as "at or after" only when the entries are ascending; with 1, 2, 3
                // and value 2.5 it returns 2.
                if (m_Values->data[i] >= value || AreEqual(m_Values->data[i], value))
                {
                    return i;
                }
            }
            return uint.MaxValue;
        }

        public void ReleaseValues()
        {
            if (m_Values != null)
            {
                Marshal.FreeHGlobal((IntPtr)m_Values->data);
                Marshal.FreeHGlobal((IntPtr)m_Values);
                // Clearing the pointer makes a second call do nothing, so the finalizer and
                // SetValues cannot free the same memory twice.
                m_Values = null;
            }
        }
    }

    /// <summary>Equally spaced points: they are computed from the first value and the spacing.</summary>
    public unsafe partial class Equidistant
    {
        private double* m_Buffer;

        ~Equidistant()
        {
            Marshal.FreeHGlobal((IntPtr)m_Buffer);
        }

        public override void SetValues(double* values, uint size)
        {
            m_Count = size;
            m_FirstValue = size > 0 ? values[0] : 0.0;
            // Only the first two values are kept: 0.5 and 0.7 give a spacing of 0.2, and a single
            // value gives a spacing of 0.
            m_Spacing = size > 1 ? values[1] - values[0] : 0.0;
        }

        public override uint GetValues(double** values, uint startIndex, int count)
        {
            if (startIndex >= m_Count)
            {
                *values = (double*)0;
                return 0;
            }
            // The buffer is freed and rebuilt on every call, so a pointer from an earlier call
            // stays valid only until the next one.
            Marshal.FreeHGlobal((IntPtr)m_Buffer);
            m_Buffer = (double*)Marshal.AllocHGlobal((int)(m_Count * sizeof(double)));
            for (uint i = 0; i < m_Count; i++)
            {
                // With first value 0.5 and spacing 0.2, entry 3 is 0.5 + 3 × 0.2 = 1.1.
                m_Buffer[i] = m_FirstValue + i * m_Spacing;
            }
            *values = m_Buffer + startIndex;
            return (uint)Math.Min((long)count, m_Count - startIndex);
        }
    }
}
