/*
 * Integrators turn chromatogram points into peak values; with no times given, the window spans the
 * whole double range.
 */
using System;

namespace BrilaTro
{
    public interface IIntegrator
    {
        PeakValues[] Integrate(ChromatogramPoints chromatogramPoints,
            double startTime = Double.MinValue, double endTime = Double.MaxValue);
    }
}
