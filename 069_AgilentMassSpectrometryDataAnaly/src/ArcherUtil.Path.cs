using System;
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Path-only forms of the sample probes, for callers that read the local file system; each
    /// hands on to the stream-provider form with a DefaultStreamProvider.
    /// </summary>
    public partial class ArcherUtil
    {
        public static string ReadInstrumentType(string sampleDataPath)
        {
            return ReadInstrumentType(new DefaultStreamProvider(), sampleDataPath);
        }

        public static ChromatographyType GetChromatographyType(string sampleDataPath)
        {
            return GetChromatographyType(new DefaultStreamProvider(), sampleDataPath);
        }

        public static bool IsTofData(string sampleDataPath)
        {
            return IsTofData(new DefaultStreamProvider(), sampleDataPath);
        }

        public static bool IsProfileDataPresent(string sampleDataPath)
        {
            return IsProfileDataPresent(new DefaultStreamProvider(), sampleDataPath);
        }

        public static RangeCollection ReadTimeSegments(string sampleDataPath)
        {
            return ReadTimeSegments(new DefaultStreamProvider(), sampleDataPath);
        }
    }
}
