namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// ITofSpectrum interface.
    /// </summary>
    public interface ITofSpectrum : IMassSpectrum
    {
        /// <summary>
        /// Calibration used to map flight times to masses for this spectrum; Recalibrate replaces
        /// it and updates time references.
        /// </summary>
        IPSetTofCalibration Calibration { get; set; }

        /// <summary>
        /// Creates a new spectrum the same as this one. 
        /// </summary>
        ITofSpectrum Clone();

        /// <summary>
        /// Recalibrates Spectrum along with compound time references
        /// </summary> 
        void Recalibrate(IPSetTofCalibration newCalibration);

        /// <summary> Make a zero-filled replacement for this Spectrum instance. </summary>
        void ZeroFill();
    }
}
