// Stands in for the BaseDataAccess raw-data reader's chromatogram filter (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class BDAChromFilter : IBDAChromFilter
    {
        public ChromType ChromatogramType { get; set; }
        public ChromSubType ChromatogramSubType { get; set; }
        public bool ExtractOneChromatogramPerScanSegment { get; set; }
        public IRange[] IncludeMassRanges { get; set; }
        public IonPolarity IonPolarityFilter { get; set; }
        public MSLevel MSLevelFilter { get; set; }
        public MSScanType MSScanTypeFilter { get; set; }
        public IRange[] MzOfInterestFilter { get; set; }
        public IRange ReferenceWavelength { get; set; }
        public IRange ScanRange { get; set; }
        public IRange ScanSegmentNumber { get; set; }
        public IRange SignalWavelength { get; set; }
        public bool UseReference { get; set; }
        public bool YValueInCounts { get; set; }
        public string DeviceName { get; set; }
        public int OrdinalNumber { get; set; }
        public string SignalName { get; set; }
        /// <summary>Whether the chromatogram read with this filter was smoothed.</summary>
        public bool Smoothed { get; set; }

        public IBDAChromFilter Clone()
        {
            return (IBDAChromFilter)MemberwiseClone();
        }
    }
}
