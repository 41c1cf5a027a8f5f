namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes a spectrum: its kind, the acquisition-time ranges it was taken from and the background
    /// ranges subtracted from it.
    /// </summary>
    public interface ISpecDescription : IDescription
    {
        RangeCollection AcqTimeRanges { get; set; }
        RangeCollection BackgroundTimeRanges { get; set; }
        IRange OverallAcqTimeRange { get; set; }
        int ScanMethodNumber { get; set; }
        SpecType SpecType { get; set; }
        SpecSubType SpecSubType { get; set; }
    }
}
