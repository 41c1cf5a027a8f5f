// Stands in for the Quant spectrum integrator (part of the Quant analysis engine, which is not here): asking it to
// integrate reports that.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public static class IntegrateSpectrum
    {
        public static IPeakList Integrate(ISpectrum spectrum, double heightAbsThreshold, double heightPctThreshold, int maximumPeakCount)
        {
            throw new NotSupportedException("The Quant spectrum integrator is not available here.");
        }
    }
}
