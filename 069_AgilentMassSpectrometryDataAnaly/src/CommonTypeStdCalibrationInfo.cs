namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Declares the batch lifecycle states, numbered Initial = 0 to Stopped = 5, and a bit-flag
    /// record of what a method defines.
    /// </summary>
    public enum BatchState
    {
        Initial,
        Processed,
        ResultsCleaned,
        ResultsDirty,
        // States the batch file code (014) also sets.
        NeedToSave,
        Stopped
    }

    /// <summary>
    /// Flags combine by OR; for example, CompoundsDefined | CalibrationDefined gives 9. The aliases
    /// reuse bits 0, 2 and 3 instead of adding new ones, and None equals CreatedEmpty, which is
    /// zero.
    /// </summary>
    [System.Flags]
    public enum MethodState : uint
    {
        CreatedEmpty = 0,
        CompoundsDefined = 1 << 0,
        ISTDsDefined = 1 << 1,
        QualifiersDefined = 1 << 2,
        CalibrationDefined = 1 << 3,
        // Names the method data set (014) uses.
        None = CreatedEmpty,
        TargetCompounds = CompoundsDefined,
        QualifierCompounds = QualifiersDefined,
        CalibrationLevels = CalibrationDefined,
        TargetHasNulls = 1 << 4,
        TargetHasISTDIds = 1 << 5,
        QualifierHasNulls = 1 << 6,
        CalibrationHasNulls = 1 << 7
    }
}
