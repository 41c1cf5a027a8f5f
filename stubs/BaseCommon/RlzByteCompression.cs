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

        /// <summary>
        /// Expands a compressed spectrum record back to its Int32 abundance array, returned as
        /// bytes. blockSizeKB is the expected size of the expanded data, used as a capacity hint.
        /// </summary>
        public byte[] DecompressSpecRecord(byte[] compressed, int blockSizeKB)
        {
            System.Collections.Generic.List<int> values = new System.Collections.Generic.List<int>(blockSizeKB * 256);
            using (MemoryStream ms = new MemoryStream(compressed))
            using (BinaryReader r = new BinaryReader(ms))
            {
                while (ms.Length - ms.Position >= 8)
                {
                    int zeros = r.ReadInt32();
                    int count = r.ReadInt32();
                    for (int k = 0; k < zeros; k++) values.Add(0);
                    for (int k = 0; k < count; k++) values.Add(r.ReadInt32());
                }
            }
            byte[] bytes = new byte[values.Count * 4];
            System.Buffer.BlockCopy(values.ToArray(), 0, bytes, 0, bytes.Length);
            return bytes;
        }
    }
}
