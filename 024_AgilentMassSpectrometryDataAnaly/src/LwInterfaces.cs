/*
 * Peak finding on ILwXyData: MS peaks from a spectrum, and chromatographic and manual peaks from a
 * chromatogram.
 */
using System;
using Agilent.CyvaVik.Framework.DataAnalysis.SpectralData;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface ILwMsPeakFinder
    {
        ILwMsPeakList FindMsPeaks(IFindPeaksParameters parameters, ILwXyData msSpectrum);
    }
    public interface ILwIntegrator
    {
        Boolean SupportsManualIntegration { get; }
        ILwChromPeakList FindChromPeaks(IFindPeaksParameters parameters, ILwXyData chromatogram);
        /// <summary>
        /// The baseline ends arrive as two X/Y pairs; peakList is by ref, so the callee may replace
        /// the caller's list.
        /// </summary>
        ILwChromPeak ManualPeak(ILwXyData chromatogram, IFindPeaksParameters parameters, double base1X, double base2X, double base1Y, double base2Y, ref ILwChromPeakList peakList);
    }
}
