namespace Agilent.MassSpectrometry.DataAnalysis {
    /// <summary>
    /// Key code of an application feature configuration.
    /// </summary>
    public interface IAppFeatureConfigKeyCode {
        /// <summary>
        /// Determines whether the specified key code is equal to this one.
        /// </summary>
        /// <param name="other">The other key code.</param>
        /// <returns>true if equal.</returns>
        bool Equals( IAppFeatureConfigKeyCode other );
    }
}
