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

        /// <summary>True when both files exist and hold the same bytes.</summary>
        public static bool FileCompare(IStreamProvider streamProvider, string file1, string file2)
        {
            if (!streamProvider.FileExists(file1) || !streamProvider.FileExists(file2))
            {
                return false;
            }
            using (Stream s1 = streamProvider.Open(file1, FileMode.Open, FileAccess.Read, FileShare.Read))
            using (Stream s2 = streamProvider.Open(file2, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                if (s1.Length != s2.Length)
                {
                    return false;
                }
                int b1, b2;
                do
                {
                    b1 = s1.ReadByte();
                    b2 = s2.ReadByte();
                    if (b1 != b2)
                    {
                        return false;
                    }
                }
                while (b1 != -1);
                return true;
            }
        }
    }
}
