// Stands in for the data-system run-length-of-zeros compression of abundance arrays (shared BaseCommon assembly).
// Encoding: a sequence of runs, each an Int32 count of zeros, an Int32 count of values and those Int32 values.
using System.IO;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class RlzByteCompression
    {
        public RlzArrayMetrics Compress(int firstBin, int[] values, out byte[] compressed)
        {
            RlzArrayMetrics metrics = new RlzArrayMetrics { NumValues = values.Length };
            using (MemoryStream ms = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(ms))
            {
                int i = 0;
                while (i < values.Length)
                {
                    int zeros = 0;
                    while (i < values.Length && values[i] == 0) { zeros++; i++; }
                    int start = i;
                    while (i < values.Length && values[i] != 0) i++;
                    w.Write(zeros);
                    w.Write(i - start);
                    for (int k = start; k < i; k++)
                        w.Write(values[k]);
                    metrics.NumNzValues += i - start;
                    metrics.NumRuns++;
                }
                w.Flush();
                compressed = ms.ToArray();
            }
            return metrics;
        }
    }
}
