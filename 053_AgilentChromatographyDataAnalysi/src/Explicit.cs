/*
 * Holds a pointer to a native vector of doubles next to the Points data, compares doubles within a
 * tolerance, and frees that vector through the standard dispose pattern.
 */
namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    using System;
    using System.Runtime.InteropServices;

    public unsafe partial class Explicit : Points, IDisposable
    {
        private unsafe std.VectorOfDouble* m_Values;

        [return: MarshalAs(UnmanagedType.U1)]
        public bool AreEqual(double element, double value)
        {
            double tolerance = 2.220446049250313E-15;
            double smallest = Math.Abs(element);
            double absoluteValue = Math.Abs(value);
            if (absoluteValue < smallest)
            {
                smallest = absoluteValue;
            }
            double difference = Math.Abs(element - value);
            // Near zero a relative test would divide by almost nothing, so the absolute difference
            // is used instead; element 0 and value 1e-16 count as equal.
            if (smallest < tolerance)
            {
                return difference < tolerance;
            }
            return difference / smallest < tolerance;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseValues();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
