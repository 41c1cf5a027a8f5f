// Stands in for the data-system data-access class MassSpecDescription (BaseDataAccess): implements IMassSpecDescription; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MassSpecDescription : SpecDescription, IMassSpecDescription
    {
        public IRange DriftTimeRange { get; set; }
        public FrameRegionShape FrameRegionShape { get; set; }
        public IMSDetails MSDetails { get; set; } = new MSDetails();
        public ICoreList<int> ScanIDs { get; set; }
    }
}
