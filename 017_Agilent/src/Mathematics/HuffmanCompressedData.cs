/*
 * Compresses a list of symbols of any type with a Huffman code, restores it, and defines a byte
 * format for storing both. Frequencies are counted, symbols are sorted rarest first and indexed by
 * that rank, and a tree is built by repeatedly merging the two lowest frequencies. Each rank's
 * code is derived by walking up that tree into a HuffmanCodeStorage. Compression writes codes most
 * significant bit first into a byte array, and decoding rebuilds a trie from the same codes and
 * walks it bit by bit. The serialized form is the code table, a caller-packed symbol table, and
 * the data block with a trailing signature, read back in that order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace Mathematics
{
	public class HuffmanCompressedData<T>
	{
		// Inner Class MultipleComparer 

		private class MultipleComparer : IComparer<int>
		{
			/// <summary>
			/// Never returns zero, so the SortedList in ConstructHuffmanTree accepts several nodes
			/// with the same frequency as separate keys.
			/// </summary>
			public int Compare (int i, int j)
			{
				return (i == j) ? -1 : (i < j) ? -1 : 1;
			}
		}

		// Inner Class HuffmanCodeStorage

		private class HuffmanCodeStorage
		{
			/// <summary>
			/// Fixes how many Add calls are expected; codes are then added in rank order.
			/// </summary>
			public HuffmanCodeStorage (int vocabularySize)
			{
				m_codeLengths = new byte[vocabularySize];
			}

			public HuffmanCodeStorage ()
			{ }

			/// <summary>
			/// Stores the length by rank and the code in the narrowest list that holds it: over 32
			/// bits in ulong, 17 to 32 in uint, 16 or fewer in ushort. The last expected Add
			/// triggers Wrapup.
			/// </summary>
			public void Add (ulong code, byte length)
			{
				m_codeLengths[m_codeCount] = length;
				m_codeCount += 1;

				if (length > 32)
				{
					if (m_longCode == null)
						m_longCode = new List<ulong>();

					m_longCode.Add (code);
				}
				else if (length > 16)
				{
					if (m_mediumCode == null)
						m_mediumCode = new List<uint>();

					m_mediumCode.Add ((uint)code);
				}
				else
					m_shortCode.Add ((ushort)code);

				if (m_codeCount == m_codeLengths.Length)
					Wrapup ();
			}

			/// <summary>
			/// Records the boundary counts GetCode needs; until this runs, m_longCodeCount stays
			/// -1.
			/// </summary>
			void Wrapup ()
			{
				m_longCodeCount = 0;
				if (m_longCode != null)
				{
					m_longCode.TrimExcess ();
					m_longCodeCount = m_longCode.Count;
				}

				m_longAndMediumCodeCount = m_longCodeCount;
				if (m_mediumCode != null)
				{
					m_mediumCode.TrimExcess ();
					m_longAndMediumCodeCount += m_mediumCode.Count;
				}

				m_shortCode.TrimExcess ();
			}

			#region Serialization

			/// <summary>
			/// Layout, little-endian: the count, one length byte per symbol, then the long, medium
			/// and short codes, each list preceded by its count. The buffer is sized exactly, so
			/// three short codes take 4 + 3 + 4 + 4 + (4 + 6) = 25 bytes.
			/// </summary>
			public byte[] Pack()
			{
				int iLong = (m_longCode == null) ? 0 : m_longCode.Count;
				int iMedium = (m_mediumCode == null) ? 0 : m_mediumCode.Count;
				int iShort = (m_shortCode == null) ? 0 : m_shortCode.Count;
				
				byte[] packedData = new byte[ 4 + m_codeLengths.Length + (4 + iLong * 8) + (4 + iMedium * 4)  + (4 + iShort * 2) ];

				BinaryWriter writer = new BinaryWriter(new MemoryStream(packedData));
				
				writer.Write(m_codeLengths.Length);

				foreach (byte code in m_codeLengths)
					writer.Write(code);
				
				writer.Write(iLong);
				if (iLong > 0)
				{
					foreach (ulong code in m_longCode)
						writer.Write(code);
				}

				writer.Write(iMedium);
				if (iMedium > 0)
				{
					foreach (uint code in m_mediumCode)
						writer.Write(code);
				}

				writer.Write(iShort);
				if (iShort > 0)
				{
					foreach (ushort code in m_shortCode)
						writer.Write(code);
				}
				
				writer.Close();
				
				return packedData;
			}

			/// <summary>
			/// Reads the Pack layout and returns the offset just past it, where the caller's symbol
			/// table begins.
			/// </summary>
			public int Unpack(byte[] data)
			{
				BinaryReader reader = new BinaryReader(new MemoryStream(data));
				
				m_codeCount = reader.ReadInt32();
				m_codeLengths = reader.ReadBytes(m_codeCount);
				
				// long code
				m_longCodeCount = reader.ReadInt32();
				m_longCode = new List<ulong>(m_longCodeCount);
				for (int i = 0; i < m_longCodeCount; ++i)
					m_longCode.Add(reader.ReadUInt64());
				
				// medium code
				int mediumCodeCount = reader.ReadInt32();
				m_longAndMediumCodeCount = mediumCodeCount + m_longCodeCount;
				m_mediumCode = new List<uint>(mediumCodeCount);
				for (int i = 0; i < mediumCodeCount; ++i)
					m_mediumCode.Add(reader.ReadUInt32());

				// short code
				int shortCodeCount = reader.ReadInt32();
				m_shortCode = new List<ushort>(shortCodeCount);
				for (int i = 0; i < shortCodeCount; ++i)
					m_shortCode.Add(reader.ReadUInt16());

				int iOffset = (int)(reader.BaseStream.Position);

				reader.Close();

				return iOffset;
			}
			#endregion

			/// <summary>
			/// Selects the list by position: ranks below m_longCodeCount are long, those below
			/// m_longAndMediumCodeCount are medium, and the rest are short. This matches Add only
			/// when all codes over 32 bits were added before any 17 to 32 bit code, and those
			/// before any shorter one.
			/// </summary>
			public ulong GetCode(int symbolIndex, out byte length)
			{
				length = m_codeLengths[symbolIndex];
				if (symbolIndex >= m_longAndMediumCodeCount)
					return (ulong)(m_shortCode[symbolIndex - m_longAndMediumCodeCount]);
				if (symbolIndex >= m_longCodeCount)
					return (ulong)(m_mediumCode[symbolIndex - m_longCodeCount]);

				return m_longCode[symbolIndex];
			}

			List<ulong> m_longCode;
			List<uint> m_mediumCode;
			List<ushort> m_shortCode = new List<ushort>();
			byte[] m_codeLengths;

			int m_codeCount;
			int m_longCodeCount = -1;
			int m_longAndMediumCodeCount;
		}

		// Inner Class Trie

		private class Trie
		{
			Node m_pRoot;
			Node m_pCurrentNode;
			T m_symbol;

			/// <summary>
			/// Builds a binary trie from each rank's code: 0 goes left, 1 goes right, and the
			/// symbol sits in the node reached by the last bit.
			/// </summary>
			public Trie (HuffmanCodeStorage code, T[] frequencySortedSymols)
			{
				m_pRoot = new Node();

				int iVocabularySize = frequencySortedSymols.Length;
				for (int n = 0; n < iVocabularySize; ++n)
				{
					byte iLength;
					ulong iCode = code.GetCode(n, out iLength);
					Insert(frequencySortedSymols[n], iCode, iLength);
				}

				m_pCurrentNode = m_pRoot;
			}

			/// <summary>
			/// Follows one bit from the current node. A node without a left child is taken as a
			/// leaf: its symbol is saved, the walk restarts at the root, and true is returned.
			/// State carries over between calls, so a code may span byte boundaries.
			/// </summary>
			public bool TravelDown(int bit)
			{
				Node pNode = (bit == 0) ? m_pCurrentNode.m_pLeftChild : m_pCurrentNode.m_pRightChild;
				if (pNode.m_pLeftChild == null)
				{
					m_symbol = pNode.m_symbol;
					m_pCurrentNode = m_pRoot;
					return true;
				}
				else
					m_pCurrentNode = pNode;
				return false;
			}

			public T Symbol
			{
				get
				{
					return m_symbol;
				}
			}

			private class Node
			{
				public Node m_pLeftChild;
				public Node m_pRightChild;
				public T m_symbol;

				public Node(T symbol)
				{
					m_symbol = symbol;
				}

				public Node()
				{}
			}

			/// <summary>
			/// Walks bits from the most significant, bit iLength-1, down to bit 1, creating
			/// internal nodes, then places the leaf by bit 0. For example, code 01 of length 2 goes
			/// left then right. Zero-length codes are not inserted.
			/// </summary>
			private void Insert(T symbol, ulong iCode, int iLength)
			{
				if (iLength <= 0)
					return;

				Node pNode = m_pRoot;
				for (int k = iLength - 1; k > 0; --k)
				{
					if ((iCode >> k & 1uL) != 0uL)
					{
						if (pNode.m_pRightChild == null)
							pNode.m_pRightChild = new Node();
						pNode = pNode.m_pRightChild;
					}
					else
					{
						if (pNode.m_pLeftChild == null)
							pNode.m_pLeftChild = new Node();
						pNode = pNode.m_pLeftChild;
					}
				}

				if ((iCode & 1uL) != 0)
					pNode.m_pRightChild = new Node(symbol);
				else
					pNode.m_pLeftChild = new Node(symbol);
			}
		}


		/// <summary>
		/// One tree node addressed by index: the index of its parent, and whether it is the 1 child
		/// of that parent.
		/// </summary>
		struct HuffmonTreeNode
		{
			public int ParentNodeIndex;
			public bool IsOneBranch;
		}


		/// <summary>
		/// Builds the code from the stream's own frequencies and compresses the stream at once.
		/// </summary>
		public HuffmanCompressedData(IList<T> symbolStream)
		{
			m_originalStreamLength = symbolStream.Count;
			CreateCodeAndCompress(symbolStream);
		}

		/// <summary>
		/// Reads the sections in the order GetCompressedData writes them: code table, then the
		/// caller's symbol table, then the data block. The unpacker must read its table from offset
		/// and advance offset past it.
		/// </summary>
		public HuffmanCompressedData(byte[] compressedData, UnpackSymbols unpacker)
		{
			m_HuffmanCode = new HuffmanCodeStorage();
			int offset = m_HuffmanCode.Unpack(compressedData);
			m_frequencySortedSymbols = unpacker(compressedData, ref offset);
			UnpackData(compressedData, offset);
		}

		/// <summary>
		/// Data block layout: bit count of the last byte, original symbol count, compressed byte
		/// count, the bytes, then the signature. A signature mismatch throws.
		/// </summary>
		protected void UnpackData(byte[] compressedData, int offset)
		{
			System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.MemoryStream(compressedData, offset, compressedData.Length - offset));

			m_bitCountInLastByte = reader.ReadByte();
			m_originalStreamLength = reader.ReadInt32();

			int m_iCompressedDataLength = reader.ReadInt32();
			m_compressedData = reader.ReadBytes(m_iCompressedDataLength);

			int iSignature = reader.ReadInt32();
			reader.Close();

			if (iSignature != Signature)
				throw new Exception("corrupted compressed Huffman data");
		}

		/// <summary>
		/// Builds a code from given frequencies without compressing. CompressUsingFixedCode then
		/// encodes a stream with it, and every symbol in that stream must be a key of this
		/// dictionary.
		/// </summary>
		protected HuffmanCompressedData(Dictionary<T, int> frequency)
		{
			int[] sortedFrequency = SetUpFrequency(frequency);
			m_HuffmanCode = CreateCode(sortedFrequency);
		}


		/// <summary>
		/// Serializes the code table, the symbol table via packer, and the data block, in the order
		/// the byte-array constructor reads them.
		/// </summary>
		public byte[] GetCompressedData(PackSymbols packer)
		{
			byte[] code = m_HuffmanCode.Pack();
			byte[] symbols = packer(m_frequencySortedSymbols);

			return GetCompressedData(code, symbols);
		}

		/// <summary>
		/// 4 + (3 + 2) covers the last-byte bit count (1), the original length (4) and the data
		/// length (4), and the final 4 is the signature. So 10 data bytes give 23 bytes plus code
		/// and symbols. Arrays are written raw without length prefixes, and a null code or symbols
		/// section is omitted.
		/// </summary>
		protected byte[] GetCompressedData(byte[] code, byte[] symbols)
		{
			int iSize = 4 + (3 + 2) + m_compressedData.Length + 4;

			if (code != null)
				iSize += code.Length;
			if (symbols != null)
				iSize += symbols.Length;

			byte[] packedData = new byte[iSize];

			System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new MemoryStream(packedData));

			if (code != null)
				writer.Write(code);
			if (symbols != null)
				writer.Write(symbols);
			writer.Write(m_bitCountInLastByte);
			writer.Write(m_originalStreamLength);
			writer.Write(m_compressedData.Length);
			writer.Write(m_compressedData);
			writer.Write(Signature);
			writer.Close();

			return packedData;
		}

		/// <summary>
		/// Decodes all full bytes most significant bit first, then only m_bitCountInLastByte bits
		/// of the last byte, so padding bits are never decoded. A zero-length stream returns an
		/// empty array before the trie is built.
		/// </summary>
		public T[] RetrieveOriginalData()
		{
			T[] data = new T[m_originalStreamLength];

			if (m_originalStreamLength == 0)
				return data;

			Trie trie = new Trie(m_HuffmanCode, m_frequencySortedSymbols);

			int iByte;
			int iCompressedStreamLength = m_compressedData.Length - 1;
			int iWritePos = 0;

			for (iByte = 0; iByte < iCompressedStreamLength; ++iByte)
			{
				byte iReadByte = m_compressedData[iByte];

				for (int iBit = 0; iBit < 8; ++iBit)
				{
					if (trie.TravelDown(iReadByte >> (7 - iBit) & 1))
						data[iWritePos++] = trie.Symbol;
				}
			}

			byte iLastByte = m_compressedData[iCompressedStreamLength];
			for (int iBit = 0; iBit < m_bitCountInLastByte; ++iBit)
			{
				if (trie.TravelDown(iLastByte >> (7 - iBit) & 1))
					data[iWritePos++] = trie.Symbol;
			}

			return data;
		}

		/// <summary>
		/// Order matters: ConstructHuffmanTree sets m_frequencySortedSymbols, which CreateRank
		/// reads, and the bit count sizes the output buffer.
		/// </summary>
		private void CreateCodeAndCompress(IList<T> data)
		{
			int[] sortedFrequency;
			m_HuffmanCode = ConstructHuffmanTree(data, out sortedFrequency);
			Dictionary<T, int> rank = CreateRank();
			long huffmanCompressedDataLength = CalculateBitSizeOfCompressed(sortedFrequency);
			m_compressedData = Compress(data, rank, huffmanCompressedDataLength);
		}

		private Dictionary<T, int> CreateRank()
		{
			int vocabularySize = m_frequencySortedSymbols.Length;
			Dictionary<T, int> rank = new Dictionary<T, int>(vocabularySize);
			for (int i = 0; i < vocabularySize; ++i)
				rank.Add(m_frequencySortedSymbols[i], i);

			return rank;
		}

		/// <summary>
		/// Totals the bits as frequency times code length per rank: frequencies 1, 1 and 2 with
		/// lengths 2, 2 and 1 give 6 bits.
		/// </summary>
		private long CalculateBitSizeOfCompressed(int[] sortedFrequencies)
		{
			int vocabularySize = sortedFrequencies.Length;

			long bitSize = 0;

			for (int i = 0; i < vocabularySize; ++i)
			{
				byte size;
				m_HuffmanCode.GetCode(i, out size);
				bitSize += sortedFrequencies[i] * size;
			}

			return bitSize;
		}

		/// <summary>
		/// Computes the same total by summing code lengths over a given stream, for a code whose
		/// frequencies did not come from that stream.
		/// </summary>
		private long CalculateBitSizeOfCompressed(IList<T> symbolStream, Dictionary<T, int> frequencyRank)
		{
			long size = 0;
			foreach (T symbol in symbolStream)
			{
				byte codeLength;
				m_HuffmanCode.GetCode(frequencyRank[symbol], out codeLength);
				size += codeLength;
			}
			return size;
		}

		protected void CompressUsingFixedCode(IList<T> symbolStream)
		{
			m_originalStreamLength = symbolStream.Count;

			Dictionary<T, int> rank = CreateRank();
			long huffmanCompressedDataLength = CalculateBitSizeOfCompressed(symbolStream, rank);
			m_compressedData = Compress(symbolStream, rank, huffmanCompressedDataLength);
		}

		/// <summary>
		/// Fills m_frequencySortedSymbols as a side effect and returns the matching frequencies,
		/// both ordered by ascending frequency. Array.Sort does not fix the order among equal
		/// frequencies.
		/// </summary>
		private int[] SetUpFrequency(Dictionary<T, int> frequency)
		{
			int vocabularySize = frequency.Count;
			int[] frequencies = new int[vocabularySize];
			m_frequencySortedSymbols = new T[vocabularySize];
			int iWritePos = 0;
			foreach (T symbol in frequency.Keys)
			{
				m_frequencySortedSymbols[iWritePos] = symbol;
				frequencies[iWritePos] = frequency[symbol];
				++iWritePos;
			}

			// sort symbols in freuqency ascending order
			Array.Sort<int, T>(frequencies, m_frequencySortedSymbols);
			return frequencies;
		}

		private HuffmanCodeStorage ConstructHuffmanTree(IList<T> data, out int[] sortedFrequencies)
		{
			sortedFrequencies = CountFrequency(data);
			return CreateCode(sortedFrequencies);
		}

		/// <summary>
		/// The output is bitCount rounded up to whole bytes. For example, 19 bits give 3 bytes with
		/// 3 bits in the last, and 16 bits give 2 bytes with 8. For nonempty data,
		/// m_bitCountInLastByte is therefore between 1 and 8.
		/// </summary>
		private byte[] Compress(IList<T> data, Dictionary<T, int> frequencyRank, long bitCount)
		{
			// the last byte
			long numOfBytes = bitCount / 8;
			m_bitCountInLastByte = (byte)(bitCount % 8);
			if (m_bitCountInLastByte != 0)
				numOfBytes += 1;
			else
				m_bitCountInLastByte = 8;

			byte[] pMem = new byte[numOfBytes];
			// initialized to zero
			int iByte = 0;

			// value 0 to be packed
			int iBit = 0;

			foreach (T symbol in data)
			{
				byte codeBitCount;
				ulong code = m_HuffmanCode.GetCode(frequencyRank[symbol], out codeBitCount);
				Encode(pMem, ref iByte, ref iBit, code, codeBitCount);
			}

			return pMem;
		}

		/// <summary>
		/// Mask[i] has the low i + 1 bits set, from 1 for Mask[0] to all 64 bits for Mask[63].
		/// </summary>
		private static ulong[] Mask;

		static HuffmanCompressedData()
		{
			Mask = new ulong[64];

			Mask[63] = ulong.MaxValue;

			for (int i = 62; i >= 0; --i)
				Mask[i] = Mask[i + 1] >> 1;
		}

		// At this point, compressed bytes are saved with the most significant bit first.
		static void Encode(byte[] pMem, ref int iByte, ref int iBit, ulong code, byte codeLength)
		{
			// d is the room left in the current byte after the code. If d is 0 the code fills the
			// byte exactly, and if d is positive the code shifts up into the free bits. If d is
			// negative, the top 8 - iBit bits are written and the call recurses with the low -d
			// bits. For example, iBit 5 and code 10110 of length 5 give d = -2: 101 fills the last
			// three bits, then 10 goes to the top of the next byte.
			int d = 8 - iBit - codeLength;
			if (d == 0)
			{
				// += acts as bitwise OR because the buffer starts zeroed and the target bits are
				// still clear.
				pMem[iByte] += (byte)code;
				++iByte; iBit = 0;
				return;
			}
			else if (d > 0)
			{
				pMem[iByte] += (byte)(code << d);
				iBit += codeLength;
				return;
			}

			pMem[iByte] += (byte)(code >> -d);
			++iByte; iBit = 0;
			codeLength = (byte)-d;
			code &= Mask[codeLength - 1];
			Encode(pMem, ref iByte, ref iBit, code, codeLength);
		}

		/// <summary>
		/// Counts occurrences per distinct symbol, which also defines the vocabulary.
		/// </summary>
		private int[] CountFrequency(IList<T> data)
		{
			Dictionary<T, int> frequency = new Dictionary<T, int>();
			foreach (T item in data)
			{
				if (frequency.ContainsKey(item))
					frequency[item] += 1;
				else
					frequency.Add(item, 1);
			}

			return SetUpFrequency(frequency);
		}

		/// <summary>
		/// Leaves are indexes 0 to V-1 in rank order and merged nodes are V to 2V-3. The root would
		/// be 2V-2 and is not stored, so a parent index of 2V-2 marks a child of the root. Each of
		/// the V-1 steps removes the two lowest frequencies and makes the second one the 1 branch.
		/// Their sum is queued unless it is the root.
		/// </summary>
		private static HuffmonTreeNode[] ConstructHuffmanTree(int[] sortedFrequencies)
		{
			int vocabularySize = sortedFrequencies.Length;

			SortedList<int, int> lstTemporaryFrequencies = new SortedList<int, int>(vocabularySize, new MultipleComparer());
			for (int i = 0; i < sortedFrequencies.Length; ++i)
				lstTemporaryFrequencies.Add(sortedFrequencies[i], i);

			int HuffmanTreeNodeCount = 2 * vocabularySize - 2;
			HuffmonTreeNode[] Tree = new HuffmonTreeNode[HuffmanTreeNodeCount];
			int[] sortedFrequencies_ = new int[HuffmanTreeNodeCount];
			sortedFrequencies.CopyTo(sortedFrequencies_, 0);

			for (int i = vocabularySize; i <= HuffmanTreeNodeCount; ++i)
			{
				int iNode0 = lstTemporaryFrequencies.Values[0];
				lstTemporaryFrequencies.RemoveAt(0);
				int iNode1 = lstTemporaryFrequencies.Values[0];
				lstTemporaryFrequencies.RemoveAt(0);

				Tree[iNode0].ParentNodeIndex = i;
				Tree[iNode1].ParentNodeIndex = i;
				Tree[iNode1].IsOneBranch = true;

				if (i < HuffmanTreeNodeCount)
				{
					sortedFrequencies_[i] = sortedFrequencies_[iNode0] + sortedFrequencies_[iNode1];
					lstTemporaryFrequencies.Add(sortedFrequencies_[i], i);
				}
			}

			return Tree;
		}

		/// <summary>
		/// An empty vocabulary gets an empty table. A single symbol gets code 0 of length 1, so
		/// each occurrence costs one bit.
		/// </summary>
		private static HuffmanCodeStorage CreateCode(int[] sortedFrequencies)
		{
			int vocabularySize = sortedFrequencies.Length;
			if (vocabularySize == 0)
				return new HuffmanCodeStorage(0);
			if (vocabularySize == 1)
			{
				HuffmanCodeStorage singleCodeStorage = new HuffmanCodeStorage(1);
				singleCodeStorage.Add(0, 1);
				return singleCodeStorage;
			}

			HuffmonTreeNode[] Tree = ConstructHuffmanTree(sortedFrequencies);

			HuffmanCodeStorage code = new HuffmanCodeStorage(vocabularySize);
			int HuffmanTreeNodeCount = 2 * vocabularySize - 2;
			// Walks from a leaf up to a child of the root, setting bit h when the node at height h
			// is a 1 branch. The bit nearest the root therefore ends up most significant, the
			// order Insert and Encode use. For example, a leaf that is a 1 branch under a 0-branch
			// child of the root gets 01, length 2.
			for (int i = 0; i < vocabularySize; ++i)
			{
				int iHeight = 0;
				uint iCode = 0;
				uint iTemp = 1;
				HuffmonTreeNode node = Tree[i];
				while (true)
				{
					if (node.IsOneBranch)
						iCode += iTemp;

					iTemp <<= 1;
					iHeight += 1;

					if (iHeight > 8 * sizeof(ulong))
						throw new Exception("code length exceeds 64");

					if (node.ParentNodeIndex >= HuffmanTreeNodeCount)
						break;

					node = Tree[node.ParentNodeIndex];
				}

				code.Add(iCode, (byte)iHeight);
			}

			return code;
		}

		/// <summary>
		/// Converts the rank-ordered symbol table to bytes for GetCompressedData.
		/// </summary>
		public delegate byte[] PackSymbols(T[] data);

		/// <summary>
		/// Reads the symbol table from compressed at offset and must leave offset at the byte after
		/// it, where the data block starts.
		/// </summary>
		public delegate T[] UnpackSymbols(byte[] compressed, ref int offset);

		HuffmanCodeStorage m_HuffmanCode;
		/// <summary>
		/// Number of valid bits in the last compressed byte.
		/// </summary>
		byte m_bitCountInLastByte;
		/// <summary>
		/// Symbols indexed by rank in ascending frequency; the rank is also the index into the code
		/// table and the key of the rank dictionary.
		/// </summary>
		T[] m_frequencySortedSymbols;
		byte[] m_compressedData;
		int m_originalStreamLength;

		private const int Signature = 1234567;
	}
}
