using System.Collections.Generic;
using System.IO;

namespace Mathematics
{
    /// <summary>
    /// This allows us to compress data with Huffman coding.
    /// </summary>
    /// <typeparam name="T">The type of the data we will be compressing. This can be anything that has a 1:1 mapping to
    /// a ushort.
    /// </typeparam>
    public class HuffmanCompressor<T>
    {
        // A pointer to the actual function that will pack the symbols
        public delegate byte[] PackSymbols(T[] data);
        // A pointer to the actual function that will unpack the symbols
        public delegate T[] UnpackSymbols(byte[] compressed, ref int offset);

        private ListCompressor<T> m_engine = null;

        /// <summary>
        ///  Default constructor.
        /// </summary>
        public HuffmanCompressor() { }

        /// <summary>
        /// Compress the list of symbols. 
        /// </summary>
        /// <param name="symbolStream">The symbols to compress.</param>
        /// <param name="packer">The packing algorithm for packing the symbol map</param>
        /// <returns>A packed byte array of the symbol list.</returns>
        public byte[] GetCompressedData(IList<T> symbolStream, PackSymbols packer)
        {
            // An empty or null input yields an empty array with no header, which
            // GetUncompressedData reads back as an empty result.
            if (symbolStream == null || symbolStream.Count == 0) { return new byte[0]; }
            Dictionary<T, int> frequency = CountFrequency(symbolStream);
            T[] symbolList = GetSymbolList(frequency);
            // The layout is packed symbol table, then frequency block, then Huffman payload;
            // GetUncompressedData reads them back in this same order.
            byte[] packedSymbols = packer(symbolList);

            // Frequencies are written in symbolList order, so the i-th frequency belongs to the
            // i-th packed symbol; the decoder pairs them by index.
            byte[] packedFrequency = PackFrequency(frequency, symbolList);
            // The decoder rebuilds the same code from the same frequencies, so the tree must
            // depend only on the frequency table and symbol ordering.
            m_engine = new ListCompressor<T>(frequency);
            byte[] packedCode = m_engine.GetCompressedData(symbolStream);

            byte[] compressedData = new byte[packedSymbols.Length + packedFrequency.Length + packedCode.Length];
            packedSymbols.CopyTo(compressedData, 0);
            packedFrequency.CopyTo(compressedData, packedSymbols.Length);
            packedCode.CopyTo(compressedData, packedSymbols.Length + packedFrequency.Length);
            return compressedData;
        }

        /// <summary>
        /// Unpack the compressed data back into the list of symbols.
        /// </summary>
        /// <param name="compressedData">The array holding the compressed data.</param>
        /// <param name="offset">The position in the array where the compressed data starts. On output, the position
        /// after the compressed data.</param>
        /// <param name="unpacker">The algorithm for unpacking the symbol map.</param>
        /// <returns>The uncompressed symbols.</returns>
        public T[] GetUncompressedData(byte[] compressedData, ref int offset, UnpackSymbols unpacker)
        {
            // An offset at or past the end of the array is treated as an empty block; otherwise the
            // input must hold all three blocks starting at offset.
            if (offset >= compressedData.Length) { return new T[0]; }

            // Unpack the mapping of symbol to ushort. We allow this to be flexible so that the same algorithm can
            // be used to pack Peak<T> or Major<T>
            T[] symbolList = unpacker(compressedData, ref offset);

            // Sync the frequency parameters. These allow us to Huffman compress/uncompress with reasonable efficiency 
            int[] freqArray = UnpackFrequency(compressedData, ref offset);
            int count = symbolList.Length;
            Dictionary<T, int> frequency = new Dictionary<T, int>(count);
            // A repeated symbol in the unpacked table would overwrite its earlier frequency and
            // give a different tree from the encoder's.
            for (int i = 0; i < count; ++i) { frequency[symbolList[i]] = freqArray[i]; }

            // Uncompress the rest of the data
            m_engine = new ListCompressor<T>(frequency);
            // Advances offset past the Huffman payload, so after return it points just beyond this
            // block.
            return m_engine.GetUncompressedData(compressedData, ref offset);

        }
        
        /// <summary>
        /// Compress the series of symbols. This is very experimental and I don't understand yet when it behaves well and
        /// when it behaves poorly.
        /// </summary>
        /// <param name="symbolStream">The list of symbols, in the order in which they occur.</param>
        public void Compress(IList<T> symbolStream)
        {
            // Builds the code table only; nothing is encoded or returned here.
            Dictionary<T, int> frequency = CountFrequency(symbolStream);
            m_engine = new ListCompressor<T>(frequency);
        }

        /// <summary>
        /// Create a list of all the symbols that occur in the data
        /// </summary>
        /// <param name="frequency">A mapping of symbols to frequency</param>
        /// <returns>A list of all the symbols that occur in the data</returns>
        private static T[] GetSymbolList(Dictionary<T, int> frequency)
        {
            T[] symbols = new T[frequency.Count];
            int i = 0;
            // Order follows the dictionary's enumeration, which PackFrequency reuses, so symbols
            // and frequencies stay index-aligned.
            foreach (T sym in frequency.Keys) { symbols[i++] = sym; }

            return symbols;
        }

        /// <summary>
        /// Count the frequency of occurrence of each of the symbols.
        /// </summary>
        /// <param name="symbolList">The list of symbols that occur.</param>
        /// <returns>A dictionary mapping a symbol to the number of occurrences of that symbol.</returns>
        private static Dictionary<T, int> CountFrequency(IList<T> symbolList)
        {
            Dictionary<T, int> frequency = new Dictionary<T, int>();
            foreach (T sym in symbolList)
            {
                // Duplicates accumulate a count; the result holds one entry per distinct symbol.
                if (frequency.ContainsKey(sym)) { ++frequency[sym]; }
                else { frequency.Add(sym, 1); }
            }
            return frequency;
        }

        /// <summary>
        /// Code the frequencies (which we need to the decompressor) into an array of bytes
        /// </summary>
        /// <param name="frequency">A mapping of each symbol to the number of occurrences of that symbol</param>
        /// <param name="symbols">A list of all the unique symbols that occur in the data</param>
        /// <returns>The frequency data packed into an array of bytes.</returns>
        private static byte[] PackFrequency(Dictionary<T, int> frequency, T[] symbols)
        {
            int symbolCount = frequency.Count;
            // Layout is a 4-byte count followed by one 4-byte int per symbol; three symbols take 4
            // + 3 * 4 = 16 bytes.
            byte[] packedFrequency = new byte[4 + symbolCount * 4];
            BinaryWriter writer = new BinaryWriter(new MemoryStream(packedFrequency));
            writer.Write(symbolCount);
            foreach (T symbol in symbols)
            {
                int freq = frequency[symbol];
                writer.Write(freq);
            }
            writer.Close();

            return packedFrequency;

        }

        /// <summary>
        /// Unpack the frequency data.
        /// </summary>
        /// <param name="compressedData">An array of bytes containing the packed frequency data.</param>
        /// <returns>The frequency data enclosed by the compressed data array.</returns>
        private static int[] UnpackFrequency(byte[] compressedData, ref int offset)
        {
            // The stream is a window starting at offset, so the reads below are relative to it
            // rather than to the array start.
            BinaryReader reader = new BinaryReader(new MemoryStream(compressedData, offset, compressedData.Length - offset));
            int count = reader.ReadInt32();
            int[] freq = new int[count];
            for (int i = 0; i < count; ++i) { freq[i] = reader.ReadInt32(); }
            reader.Close();
            // Advances past the count and entries; with count 3 offset moves by 4 + 12 = 16.
            offset = offset + 4 + 4 * count;
            return freq;
        }

    }
}
