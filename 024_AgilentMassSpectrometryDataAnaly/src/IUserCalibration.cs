namespace Agilent.MassSpectrometry.DataAnalysis
{

    /// <summary>
    /// The interface used to apply User Calibration values.
    /// </summary>
    public interface IUserCalibration
    {
        /// <summary>
        /// Determines whether UserCalibration is present.
        /// </summary>
        bool IsUserCalibrationPresent();

        /// <summary>
        /// Saves the fully derived TofCalibrationGroup for the specified spectrum.
        /// </summary>
        void SaveUserCalibration(IPSetTofCalibration psetTofCalib);

        /// <summary>
        ///  Saves the TofCalibrationGroup values for the Sample Spectrum only,
        ///  with the remaining TofCalibrationGroups set to the un-calibrated value.
        /// </summary>
        void SaveUserCalibration(ISpectrum[] specArray, IPSetTofCalibration psetTofCalib);

        /// <summary>
        ///  Clears the User Calibreation.
        /// </summary>
        void ClearUserCalibration();
    }
}
