// Stands in for the BaseDataAccess raw-data reader's chromatogram filter contract (shared BaseCommon assembly); members are those the callers use.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IBDAChromFilter
    {
        ChromType ChromatogramType { get; set; }
        ChromSubType ChromatogramSubType { get; set; }
        bool ExtractOneChromatogramPerScanSegment { get; set; }
        IRange[] IncludeMassRanges { get; set; }
        IonPolarity IonPolarityFilter { get; set; }
        MSLevel MSLevelFilter { get; set; }
        MSScanType MSScanTypeFilter { get; set; }
        IRange[] MzOfInterestFilter { get; set; }
        IRange ReferenceWavelength { get; set; }
        IRange ScanRange { get; set; }
        IRange ScanSegmentNumber { get; set; }
        IRange SignalWavelength { get; set; }
        bool UseReference { get; set; }
        bool YValueInCounts { get; set; }
        /// <summary>For a signal chromatogram: the device, its ordinal and the signal name (e.g. "GC", 1, "A").</summary>
        string DeviceName { get; set; }
        int OrdinalNumber { get; set; }
        string SignalName { get; set; }
        IBDAChromFilter Clone();
    }
}
