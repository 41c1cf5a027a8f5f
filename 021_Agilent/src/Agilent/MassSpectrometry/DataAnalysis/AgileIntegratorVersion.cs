namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Integrator version to used for peak finding and manual integration.
    /// </summary>
    public enum AgileIntegratorVersion
    {
        /// <summary>
        /// Create version 1 integrator to find peaks. i.e. LocalIntegrator.FindPeaks(xData, yData, timeSegments, smoothWidth, peakListProvider)
        /// </summary>
        V1,

        /// <summary>
        /// Create version 2 integrator to find peaks. i.e. LocalIntegrator.FindPeaks(xData, yData, new AgileConfig(timeSegments, smoothWidth, new AgilePeakShape()), peakListProvider)
        /// </summary>
        V2
    }
}
