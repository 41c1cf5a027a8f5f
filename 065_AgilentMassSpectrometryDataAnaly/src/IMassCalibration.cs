namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Identifies the scan and calibration record whose coefficients should be applied, together
    /// with the offset used to find the calibration data.
    /// </summary>
    public interface IMassCalibrationID
    {
        int ScanID { get; }
        int CalibrationID { get; }
        long MassCalOffset { get; }
    }

    ///<summary>
    /// Get the most appropriate calibration coefficients, and apply scan formatting.
    ///</summary>
    public interface IMassCalibration
    {
        string AcqDataDir { get; }
        /// <summary>
        /// Loads calibration from an acquisition folder; the bool reports success.
        /// </summary>
        bool ReadMassCalibration(string acqDataDir);
        ITimeToMassConversion GetTimeToMassConversion(IMassCalibrationID massCalID);
    }
}
