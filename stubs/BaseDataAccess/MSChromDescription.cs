// Stands in for the data-system data-access class MSChromDescription (BaseDataAccess): implements IMSChromDescription; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSChromDescription : ChromDescription, IMSChromDescription
    {
        public RangeCollection SignalRanges { get; set; }
        public IRange ReferenceRange { get; set; } = new MinMaxRange();
        public IRange DriftTimeRange { get; set; }
        public FrameRegionShape FrameRegionShape { get; set; }
        public IMSDetails MSDetails { get; set; } = new MSDetails();
        public bool MzRegionsWereExcluded { get; set; }
        public IRange ScanRange { get; set; }
        public IRange ScanSegmentNumber { get; set; }
        public IRange TimeSegmentNumber { get; set; }
    }
}
