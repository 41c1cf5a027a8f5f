namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// Summary description for IMsPeakExtractParamters.
    /// </summary>
    public interface IMsPeakExtractParamters
    {
        /// <summary>
        /// Sets the minimum valley between profile peaks.
        /// </summary>
        double MinProfilePeakValley { get; set; }

        /// <summary>
        /// factor to be used to expand mz window to extract raw compounds
        /// </summary>
        double KeyPeakMzRangeExpansion { get; set; }

        /// <summary>
        /// absolute mz tolerance to be used for key-ion matching
        /// </summary>
        double KeyPeakAbsMzTolerance { get; set; }
        /// <summary>
        /// Sets the absolute abundance threshold for key peaks.
        /// </summary>
        double KeyPeakAbsThreshold { get; set; }
    }
}
