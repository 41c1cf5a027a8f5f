using System;
using System.Collections.Generic;
using System.IO;

namespace Mathematics
{
    /// <summary>
    /// This is a class for compressing a stream of symbols with Huffman encoding. 
    /// </summary>
    /// <typeparam name="T">The type of the symbols.</typeparam>
    public class ListCompressor<T>
    {
        /// <summary>
        /// Bond a Huffman code table together into a tight data structure.
        /// </summary>
        private class HuffmanCodeStorage
        {
            /// <summary>
            /// Instantiate a code. This allocates an array which we will fill with codes incrementally.
            /// </summary>
            /// <param name="vocabularySize">The size of the vocabulary of the underlying symbols.</param>
            public HuffmanCodeStorage(int vocabularySize)
            {
                // Codes must be added in rank order; the array size fixes when Wrapup runs.
                m_codeLengths = new byte[vocabularySize];
            }

            /// <summary>
            /// A constructor so we can create a code from a Trie (see later).
            /// </summary>
            public HuffmanCodeStorage() { }

            /// <summary>
            /// Add a new code to the codebook.
            /// </summary>
            /// <param name="code">The actual code.</param>
            /// <param name="length">The number of bits in the code.</param>
            public void Add(ulong code, byte length)
            {
                m_codeLengths[m_codeCount] = length;
                ++m_codeCount;
                // Codes are grouped by width, so callers must add all codes longer than 32 bits
                // first, then 17 to 32, then up to 16, for GetCode's index ranges to hold.
                if (length > 32)
                {
                    if (m_longCode == null) { m_longCode = new List<ulong>(); }
                    m_longCode.Add(code);
                }
                else if (length > 16)
                {
                    if (m_mediumCode == null) { m_mediumCode = new List<uint>(); }
                    m_mediumCode.Add((uint)code);
                }
                else { m_shortCode.Add((ushort)code); }

                // Wrapup runs once the last expected code arrives and sets the counts GetCode
                // relies on.
                if (m_codeCount == m_codeLengths.Length) { Wrapup(); }
            }

            /// <summary>
            /// Get the code corresponding to a given symbol
            /// </summary>
            /// <param name="symbolIndex">The index of the symbol. Note that this does not refer to the symbol, but to
            /// its Huffman code rank.</param>
            /// <param name="length">Any out parameter to say how many bits the code is</param>
            /// <returns>The actual code.</returns>
            public ulong GetCode(int symbolIndex, out byte length)
            {
                length = m_codeLengths[symbolIndex];
                // Index ranges: long codes first, medium next, short last; with 1 long and 2
                // medium codes, index 3 is short code 0.
                if (symbolIndex >= m_longAndMediumCodeCount) { return m_shortCode[symbolIndex - m_longAndMediumCodeCount]; }
                if (symbolIndex >= m_longCodeCount) { return m_mediumCode[symbolIndex - m_longCodeCount]; }
                return m_longCode[symbolIndex];
            }

            /// <summary>
            /// This is the average code length in bits, weighted by frequency.
            /// </summary>
            public float AverageLength { get { return m_averageLength; } set { m_averageLength = value; } }

            /// <summary>
            /// We call this routine once we have marked all the codes we are going to. We finalize the code counts
            /// and trim the storage.
            /// </summary>
            private void Wrapup()
            {
                m_longCodeCount = 0;
                if (m_longCode != null) 
                {
                    m_longCode.TrimExcess(); 
                    m_longCodeCount = m_longCode.Count;
                }

                // The total of long and medium codes. This passes the offset for the shortcodes.
                m_longAndMediumCodeCount = m_longCodeCount;
                if (m_mediumCode != null) 
                {
                    m_mediumCode.TrimExcess(); 
                    m_longAndMediumCodeCount += m_mediumCode.Count;
                }

                m_shortCode.TrimExcess();
            }

            private List<ushort> m_shortCode = new List<ushort>();
            private List<ulong> m_longCode;
            private List<uint> m_mediumCode;
            private byte[] m_codeLengths;
            int m_longCodeCount = -1;
            int m_codeCount;
            int m_longAndMediumCodeCount;
            float m_averageLength;
        }

        /// <summary>
        /// The symbols will be stored in order of occurrence frequency for the compressed data form.
        /// </summary>
        T[] m_frequencySortedSymbols;

        /// <summary>
        /// The codes for the symbols, both the code and the number of bits into that code.
        /// </summary>
        HuffmanCodeStorage m_HuffmanCode;

        /// <summary>
        /// The compressed data
        /// </summary>
        byte[] m_compressedData;

        /// <summary>
        /// The number of bits in the last byte of data.
        /// </summary>
        byte m_bitCountInLastByte;

        /// <summary>
        /// This is used to put an effective masking on our 64 bit codes.
        /// </summary>
        private static ulong[] Mask;

        /// <summary>
        /// The static constructor to set up our Mask.
        /// </summary>
        static ListCompressor()
        {
            Mask = new ulong[64];
            // Mask[n] keeps the low n + 1 bits, so Mask[2] is 0b111.
            Mask[63] = 0xffffffffffffffff;
            for (int i = 62; i >= 0; --i) { Mask[i] = Mask[i + 1] >> 1; }
        }

        /// <summary>
        /// A constructor using a frequency table. We use this if we are going to try to push several lists of symbols
        /// through the same algorithm. Best results, probably, when the compression is for a single series of symbols
        /// that will be compressed.
        /// </summary>
        /// <param name="frequency">An frequency occurrence map.</param>
        public ListCompressor(Dictionary<T, int> frequency)
        {
            int[] sortedFrequencies = SetUpFrequency(frequency);
            m_HuffmanCode = CreateCode(sortedFrequencies);
        }

        /// <summary>
        /// Compress the data to a Huffman encoded byte stream.
        /// </summary>
        /// <param name="symbolStream">A list of symbols.</param>
        /// <returns>A compressed stream of data to be uncompressed later.</returns>
        public byte[] GetCompressedData(IList<T> symbolStream)
        {
            Compress(symbolStream);
            byte[] data = new byte[5 + m_compressedData.Length];
            BinaryWriter writer = new BinaryWriter(new MemoryStream(data));
            writer.Write(m_compressedData.Length);
            writer.Write(m_bitCountInLastByte);
            writer.Write(m_compressedData);
            writer.Close();
            return data;
        }

        /// <summary>
        /// Convert a block of compressed data to uncompressed data. This should work fine on the twenty-bit compressed
        /// data for example.
        /// </summary>
        /// <param name="code">The stream of compressed data. We assume that only valid code is given.</param>
        /// <param name="offset">The position in the array where the compressed data starts. On output, the position
        /// after the compressed data.</param>
        /// <returns>An array of symbols that were compressed. This should always be non-empty as long as the data is
        /// well formed.</returns>
        public T[] GetUncompressedData(byte[] code, ref int offset)
        {
            Uncompress(code, ref offset);
            if (m_compressedData.Length == 0) { return new T[0]; }
            // Capacity is only an estimate to reduce list growth; the list still grows past it if
            // needed.
            List<T> data = new List<T>((int)(1.0f + 2.0f * m_HuffmanCode.AverageLength * m_compressedData.Length / 8.0f));
            Trie code2SymbolPipeline = new Trie(m_HuffmanCode, m_frequencySortedSymbols);
            int last = m_compressedData.Length - 1;
            // All bytes but the last are read in full; the last is read only for
            // m_bitCountInLastByte bits to skip padding.
            for (int i = 0; i < last; ++i)
            {
                byte value = m_compressedData[i];
                for (int bitIndex = 0; bitIndex < 8; ++bitIndex)
                {
                    // Bits are read most significant first, matching the order Encode writes them.
                    int bit = (value >> (7 - bitIndex)) & 1;
                    if (code2SymbolPipeline.TravelDown(bit)) { data.Add(code2SymbolPipeline.Symbol); }
                }
            }
            byte value1 = m_compressedData[last];
            for (int bitIndex = 0; bitIndex < m_bitCountInLastByte; ++bitIndex)
            {
                int bit = (value1 >> (7 - bitIndex)) & 1;
                if (code2SymbolPipeline.TravelDown(bit)) { data.Add(code2SymbolPipeline.Symbol); }
            }

            T[] symbolStream = new T[data.Count];
            data.CopyTo(symbolStream);
            return symbolStream;
        }

        /// <summary>
        /// Compress the symbols into Huffman encoded data and put it in an appropriate byte array.
        /// </summary>
        /// <param name="symbolStream">Values that will be encoded. This parameter cannot be null and cannot be empty.</param>
        public void Compress(IList<T> symbolStream)
        {
            Dictionary<T, int> frequencyRank = CreateRank();
            long bitCount = CalculateBitSizeOfCompressed(symbolStream, frequencyRank);
            m_compressedData = Compress(symbolStream, frequencyRank, bitCount);
        }

        /// <summary>
        /// Unpack the data
        /// </summary>
        /// <param name="code">The array holding the compressed data.</param>
        /// <param name="offset">This is an in/out parameter that indicates the position in the array that the
        /// compressed data starts. On output, the array is positioned after the compressed data.The content in the
        /// code are unchanged.</param>
        private void Uncompress(byte[] code, ref int offset)
        {
            BinaryReader reader = new BinaryReader(new MemoryStream(code, offset, code.Length - offset));
            int compressedLength = reader.ReadInt32();
            m_bitCountInLastByte = reader.ReadByte();
            m_compressedData = reader.ReadBytes(compressedLength);
            // Header is a 4-byte length and a 1-byte bit count, so offset moves by 5 plus the
            // payload length.
            offset = offset + 5 + compressedLength;
            reader.Close();
        }

        /// <summary>
        /// Sort the symbols by frequency.
        /// </summary>
        /// <param name="frequency">The mapping of symbols to frequency.</param>
        /// <returns>The sorted frequencies.</returns>
        private int[] SetUpFrequency(Dictionary<T, int> frequency)
        {
            int symbolCount = frequency.Count;
            int[] sortedFrequency = new int[symbolCount];
            m_frequencySortedSymbols = new T[symbolCount];
            int i = 0;
            foreach (T symbol in frequency.Keys)
            {
                m_frequencySortedSymbols[i] = symbol;
                sortedFrequency[i] = frequency[symbol];
                ++i;
            }
            // Ascending sort puts the rarest symbols first, so low ranks get the longest codes,
            // matching the long-first order HuffmanCodeStorage needs.
            Array.Sort<int, T>(sortedFrequency, m_frequencySortedSymbols);
            // Ties in frequency are put in symbol order so encoder and decoder build the same tree
            // whatever the dictionary order; T must be comparable here.
            SortSymbolsWithSameFrequency(sortedFrequency, m_frequencySortedSymbols);   // Sort the symbols for stability
            return sortedFrequency;
        }

        /// <summary>
        /// The set up of the original algorithm ends up with two branches having the same frequency. We need to keep
        /// the branches on the same side all the time, so make sure the symbols are sort in each set of symbol pipelines.
        /// </summary>
        /// <param name="frequency">The frequency array.</param>
        /// <param name="symbols">The symbol array.</param>
        private static void SortSymbolsWithSameFrequency(int[] frequency, T[] symbols)
        {
            int count = frequency.Length;
            int blockStart = 0;
            for (int i = 1; i < count; ++i)
            {
                if (frequency[i] != frequency[i - 1])
                {
                    int numSame = i - blockStart;
                    if (numSame > 1) { Array.Sort(symbols, blockStart, numSame); }
                    blockStart = i;
                }
            }
            if (count - blockStart > 1) { Array.Sort(symbols, blockStart, count - blockStart); }
        }

        /// <summary>
        /// This is a comparer class for the Huffman Tree. We need to do additional comparison to the frequency, or
        /// lifetime of the levels of the tree.
        /// </summary>
        private class MultipleComparer : IComparer<int>
        {
            /// <summary>
            /// We need to be able to do multiple comparisons for the levels of the Huffman Tree.
            /// </summary>
            /// <param name="i">The first value to compare.</param>
            /// <param name="j">The second value to compare.</param>
            /// <returns>-1 if the values are equal.</returns>
            public int Compare(int i, int j)
            {
                // Equal keys never compare equal, so the SortedList accepts duplicate frequencies;
                // a newly added equal key sorts before existing ones.
                if (i == j) { return -1; }
                if (i >= j) { return 1; }
                return -1;
            }
        }

        /// <summary>
        /// Code the code table with numbers by walking from each leaf of the Huffman tree up to the root.
        /// </summary>
        /// <param name="sortedFrequencies">The sorted array of frequencies of occurrence of each symbol.</param>
        /// <returns>A fully processed code table.</returns>
        private static HuffmanCodeStorage CreateCode(int[] sortedFrequencies)
        {
            int codeCount = sortedFrequencies.Length;
            // A single symbol gets a one-bit code of 0, since a tree needs at least two leaves.
            if (codeCount == 1) { HuffmanCodeStorage singleSymbol = new HuffmanCodeStorage(1); singleSymbol.Add(0, 1); return singleSymbol; }

            HuffmonTreeNode[] nodes = ConstructHuffmanTree(sortedFrequencies);
            HuffmanCodeStorage code = new HuffmanCodeStorage(codeCount);
            // A tree with n leaves has 2n - 1 nodes; the root index 2n - 2 is not stored, so
            // reaching it ends the walk.
            int treeLength = 2 * codeCount - 2;
            float averageLength = 0.0f;
            float totalCount = 0.0f;

            // Only back track to the root if we have more than one pipeline (which can easily happen with weird data)
            for (int baseIndex = 0; baseIndex < codeCount; ++baseIndex)
            {
                int length = 0;
                uint codeValue = 0;
                uint codeAccumulator = 1;
                HuffmonTreeNode pNode = nodes[baseIndex];

                while (true)
                {
                    // Bits are collected leaf to root, so the leaf's branch bit lands in bit 0 and
                    // the root's child bit is the highest bit.
                    if (pNode.IsOneBranch) { codeValue += codeAccumulator; }
                    codeAccumulator <<= 1;
                    ++length;
                    if (length > 64) { throw new Exception("code length exceeds 64"); }
                    if (pNode.ParentNodeIndex >= treeLength) { break; }
                    pNode = nodes[pNode.ParentNodeIndex];
                }
                int freq = sortedFrequencies[baseIndex];
                averageLength += length * freq;
                totalCount += freq;
                code.Add(codeValue, (byte)length);
            }
            // Frequency-weighted mean: lengths 1 and 2 with counts 3 and 1 give (3 + 2) / 4 =
            // 1.25.
            averageLength /= totalCount;
            code.AverageLength = averageLength;
            return code;
        }

        /// <summary>
        /// Convert the ordered frequent table to a frequency rank table.
        /// </summary>
        /// <returns>A mapping of each symbol to its frequency rank.</returns>
        private Dictionary<T, int> CreateRank()
        {
            int symbolCount = m_frequencySortedSymbols.Length;
            Dictionary<T, int> frequencyRank = new Dictionary<T, int>(symbolCount);
            for (int i = 0; i < symbolCount; ++i) { frequencyRank.Add(m_frequencySortedSymbols[i], i); }
            return frequencyRank;
        }

        /// <summary>
        /// Calculates the total bit size that the passed in symbol list will consume as coded into the codeTable.
        /// </summary>
        /// <param name="symbolStream">The symbols to code.</param>
        /// <param name="frequencyRank">The mapping of each symbol to its frequency rank.</param>
        /// <returns>The total number of bits that the passed in symbolStream will consume.</returns>
        private long CalculateBitSizeOfCompressed(IList<T> symbolStream, Dictionary<T, int> frequencyRank)
        {
            long bitCount = 0;
            byte codeLength;
            foreach (T symbol in symbolStream)
            {
                m_HuffmanCode.GetCode(frequencyRank[symbol], out codeLength); 
                bitCount += codeLength;
            }
            return bitCount;
        }

        /// <summary>
        /// Compress the data 
        /// </summary>
        /// <param name="data">The symbols to code.</param>
        /// <param name="frequencyRank">The mapping of each symbol to its frequency rank.</param>
        /// <param name="bitCount">The total number of bits the coded symbols take.</param>
        /// <returns>The coded symbols.</returns>
        private byte[] Compress(IList<T> data, Dictionary<T, int> frequencyRank, long bitCount)
        {
            // Allocate the output buffer
            long byteCount = bitCount / 8;
            // A remainder of 0 means the last byte is full, so the count is stored as 8 rather
            // than 0.
            m_bitCountInLastByte = (byte)(bitCount % 8);
            if (m_bitCountInLastByte != 0) { ++byteCount; } 
            else { m_bitCountInLastByte = 8; }
            byte[] pMem = new byte[byteCount];

            int iByte = 0;
            int iBit = 0;

            byte symbolLength;
            foreach (T symbol in data)
            {
                int rank = frequencyRank[symbol];
                ulong pCode = m_HuffmanCode.GetCode(rank, out symbolLength);
                Encode(pMem, ref iByte, ref iBit, pCode, symbolLength);
            }
            return pMem;
        }

        /// <summary>
        /// Construct the Huffman Tree.
        /// </summary>
        private static HuffmonTreeNode[] ConstructHuffmanTree(int[] sortedFrequencies)
        {
            int symbolLength = sortedFrequencies.Length;
            SortedList<int, int> frequencies = new SortedList<int, int>(symbolLength, new MultipleComparer());

            for (int i = 0; i < symbolLength; ++i) { frequencies.Add(sortedFrequencies[i], i); }

            int treeLength = 2 * symbolLength - 2;
            HuffmonTreeNode[] pNodes = new HuffmonTreeNode[treeLength];

            // These count the lifetimes of each frequency node as a means of sorting nodes with similar frequencies.
            int[] lifetimes = new int[treeLength];
            // Leaf weights start as their frequencies; inner nodes get the summed weight of their
            // two children.
            sortedFrequencies.CopyTo(lifetimes, 0);

            // Each pass merges the two lightest nodes into a new node at index iNode; the final
            // pass makes the root, which is not stored.
            for (int iNode = symbolLength; iNode <= treeLength; ++iNode)
            {
                int smallestIndex = frequencies.Values[0];
                frequencies.RemoveAt(0);    // removes the smallest node
                int nextSmallestIndex = frequencies.Values[0];
                frequencies.RemoveAt(0);    // removes the next smallest node...
                pNodes[smallestIndex].ParentNodeIndex = iNode;
                pNodes[nextSmallestIndex].ParentNodeIndex = iNode;
                // The heavier of the pair takes the 1 branch and the lighter the 0 branch; the
                // decoder's Trie depends on the same assignment.
                pNodes[nextSmallestIndex].IsOneBranch = true;
                // Don't add the root node
                if (iNode < treeLength)
                {
                    lifetimes[iNode] = lifetimes[smallestIndex] + lifetimes[nextSmallestIndex];
                    frequencies.Add(lifetimes[iNode], iNode);
                }
            }
            return pNodes;
        }

        /// <summary>
        /// Write a code into the byte array, starting at the given byte and bit position.
        /// </summary>
        /// <param name="pMem">The array the codes are written into.</param>
        /// <param name="iByte">The current byte position, advanced as bytes fill up.</param>
        /// <param name="iBit">The number of bits already used in the current byte.</param>
        /// <param name="code">The code to write.</param>
        /// <param name="codeLength">The number of bits in the code.</param>
        private static void Encode(byte[] pMem, ref int iByte, ref int iBit, ulong code, byte codeLength)
        {
            // Positive shift leaves room in this byte, zero fills it exactly, negative means
            // |shift| bits spill into the next byte.
            int shift = 8 - iBit - codeLength;
            if (shift == 0)
            {
                pMem[iByte] += (byte)code;
                ++iByte;
                iBit = 0;
                return;
            }
            if (shift > 0)
            {
                pMem[iByte] += (byte)(code << shift);
                iBit += codeLength;
                return;
            }

            // The code spills over into the next byte
            pMem[iByte] += (byte)(code >> -shift);
            ++iByte;
            iBit = 0;
            codeLength = (byte)(-shift);
            code &= Mask[codeLength - 1];
            Encode(pMem, ref iByte, ref iBit, code, codeLength);
        }

        /// <summary>
        /// A node of the Huffman tree.
        /// </summary>
        private struct HuffmonTreeNode
        {
            public int ParentNodeIndex;
            public bool IsOneBranch;
        };

        private class Trie
        {
            private Node m_pRoot;
            private Node m_pCurrentNode;
            private T m_symbol;

            public Trie(HuffmanCodeStorage code, T[] frequencySortedSymols)
            {
                m_pRoot = new Node();

                int AlphabetSize = frequencySortedSymols.Length;
                byte length;

                for (int i = 0; i < AlphabetSize; ++i)
                {
                    ulong code1 = code.GetCode(i, out length);
                    Insert(frequencySortedSymols[i], code1, length);
                }
                m_pCurrentNode = m_pRoot;
            }

            public bool TravelDown(int bit)
            {
                // Assumes well-formed input; a bit leading to a missing child fails here.
                Node pParent = (bit == 0)
                    ? m_pCurrentNode.m_pLeftChild
                    : m_pCurrentNode.m_pRightChild;
                // A node without a left child is a leaf, since inner nodes built by Insert always
                // get both children in a full code.
                if (pParent.m_pLeftChild == null)
                {
                    m_symbol = pParent.m_symbol;
                    m_pCurrentNode = m_pRoot;
                    return true;
                }
                m_pCurrentNode = pParent;
                return false;
            }

            public T Symbol { get { return m_symbol; } }

            /// <summary>
            /// Inserts a new child into the Huffman Tree.
            /// </summary>
            /// <param name="symbol">The symbol to insert</param>
            /// <param name="code">The code associated with the symbol.</param>
            /// <param name="length">The number of bits the code takes.</param>
            private void Insert(T symbol, ulong code, int length)
            {
                if (length <= 0) { return; }

                Node pNode = m_pRoot;

                int bits = length;
                // Walks the code from its highest bit down to bit 1; bit 0 decides which child
                // becomes the leaf.
                for (int i = bits - 1; i > 0; --i)
                {
                    if (((code >> i) & 1) != 0)
                    {
                        if (pNode.m_pRightChild == null) { pNode.m_pRightChild = new Node(); }
                        pNode = pNode.m_pRightChild;
                    }
                    else
                    {
                        if (pNode.m_pLeftChild == null) { pNode.m_pLeftChild = new Node(); }
                        pNode = pNode.m_pLeftChild;
                    }
                }
                if ((code & 1) != 0) { pNode.m_pRightChild = new Node(symbol); }
                else { pNode.m_pLeftChild = new Node(symbol); }
            }

            private class Node
            {
                public Node m_pLeftChild;
                public Node m_pRightChild;
                public T m_symbol;

                public Node(T symbol) { m_symbol = symbol; }
                public Node() { }
            }

        }
    }
}
