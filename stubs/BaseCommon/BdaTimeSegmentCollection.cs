// Stands in for the data-system list of time segments (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class BdaTimeSegmentCollection : IBdaTimeSegmentCollection
    {
        public IBdaTimeSegment[] TimeSegments { get; set; }
        public IRMStatus IrmStatus { get; set; }

        public IBdaTimeSegmentCollection Clone()
        {
            BdaTimeSegmentCollection copy = new BdaTimeSegmentCollection { IrmStatus = IrmStatus };
            if (TimeSegments != null)
                copy.TimeSegments = Array.ConvertAll(TimeSegments, t => t.Clone());
            return copy;
        }
    }
}
