// Stands in for the data-system LZF compression (shared BaseCommon assembly), in the usual LZF block format:
// a control byte below 32 starts a run of control+1 literal bytes; otherwise its top three bits are the match
// length - 2 (7 means an extra length byte follows) and with the next byte give the back distance - 1.
namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class LzfCompression
    {
        private const int HashBits = 14;
        private const int MaxLiteral = 32;
        private const int MaxOffset = 8192;
        private const int MaxRef = 264;

        /// <summary>Compresses input[0..length) into output; returns the compressed size, or 0 if output is too small.</summary>
        public int CompressToBuffer(byte[] input, int length, byte[] output)
        {
            int[] table = new int[1 << HashBits];
            for (int t = 0; t < table.Length; t++) table[t] = -1;
            int ip = 0, op = 0, lit = 0;
            op++; // place for the first literal control byte
            while (ip < length - 2)
            {
                int h = (int)((((uint)input[ip] << 16 | (uint)input[ip + 1] << 8 | input[ip + 2]) * 2654435761u) >> (32 - HashBits));
                int reference = table[h];
                table[h] = ip;
                int off = ip - reference - 1;
                if (reference >= 0 && off < MaxOffset && input[reference] == input[ip] && input[reference + 1] == input[ip + 1] && input[reference + 2] == input[ip + 2])
                {
                    int len = 2;
                    int maxLen = System.Math.Min(MaxRef, length - ip);
                    while (len + 1 < maxLen && input[reference + len + 1] == input[ip + len + 1]) len++;
                    len++;
                    if (op + 3 + 1 >= output.Length) return 0;
                    // close the literal run
                    if (lit > 0) output[op - lit - 1] = (byte)(lit - 1); else op--;
                    lit = 0;
                    int l = len - 2;
                    if (l < 7) output[op++] = (byte)((l << 5) | (off >> 8));
                    else { output[op++] = (byte)((7 << 5) | (off >> 8)); output[op++] = (byte)(l - 7); }
                    output[op++] = (byte)off;
                    op++; // place for the next literal control byte
                    ip += len;
                }
                else
                {
                    if (op + 1 >= output.Length) return 0;
                    output[op++] = input[ip++];
                    if (++lit == MaxLiteral)
                    {
                        output[op - lit - 1] = (byte)(lit - 1);
                        lit = 0;
                        op++;
                    }
                }
            }
            while (ip < length)
            {
                if (op + 1 >= output.Length) return 0;
                output[op++] = input[ip++];
                if (++lit == MaxLiteral)
                {
                    output[op - lit - 1] = (byte)(lit - 1);
                    lit = 0;
                    op++;
                }
            }
            if (lit > 0) output[op - lit - 1] = (byte)(lit - 1); else op--;
            return op;
        }

        /// <summary>
        /// Decompresses input[0..length) into output; returns the number of bytes written. Throws
        /// when the data is corrupt or output is too small.
        /// </summary>
        public int DecompressToBuffer(byte[] input, int length, byte[] output)
        {
            int ip = 0, op = 0;
            while (ip < length)
            {
                int ctrl = input[ip++];
                if (ctrl < MaxLiteral)
                {
                    int run = ctrl + 1;
                    if (op + run > output.Length || ip + run > length)
                        throw new System.IO.InvalidDataException("LZF literal run past the end");
                    System.Buffer.BlockCopy(input, ip, output, op, run);
                    ip += run;
                    op += run;
                }
                else
                {
                    int len = ctrl >> 5;
                    if (len == 7)
                        len += input[ip++];
                    len += 2;
                    int reference = op - ((ctrl & 0x1f) << 8) - input[ip++] - 1;
                    if (reference < 0 || op + len > output.Length)
                        throw new System.IO.InvalidDataException("LZF back reference out of range");
                    for (int k = 0; k < len; k++)
                        output[op++] = output[reference++];
                }
            }
            return op;
        }
    }
}
