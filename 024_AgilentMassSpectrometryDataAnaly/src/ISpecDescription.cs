namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Describes a spectrum: the acquisition-time ranges it was taken from.
    /// </summary>
    public interface ISpecDescription
    {
        RangeCollection AcqTimeRanges { get; set; }
    }
}
