namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// The adjust delay time interface.
    /// </summary>
    public interface IAdjustDelayTime {
        /// <summary>
        /// Adjust the delay time as needed.
        /// </summary>
        /// <param name="oldDelay">The old delay.</param>
        /// <param name="newDelay">The new delay.</param>
        void AdjustDelayTime( double oldDelay, double newDelay );
    }
}
