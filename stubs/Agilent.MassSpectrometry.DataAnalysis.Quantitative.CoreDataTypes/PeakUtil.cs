// Stands in for the Quant peak utilities' time-segment cache: the acquisition time segments of the sample in use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.CoreDataTypes
{
    public static class PeakUtil
    {
        [ThreadStatic]
        private static RangeCollection timeSegments;

        public static RangeCollection TimeSegments
        {
            get { return timeSegments; }
        }

        public static void CacheTimeSegments(RangeCollection segments)
        {
            timeSegments = segments;
        }

        public static void CacheTimeSegments(string sampleDataPath)
        {
            timeSegments = ArcherUtil.ReadTimeSegments(sampleDataPath);
        }
    }
}
