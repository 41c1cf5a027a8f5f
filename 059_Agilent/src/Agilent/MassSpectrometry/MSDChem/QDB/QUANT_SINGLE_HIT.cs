/*
 * Holds one compound's quantitation hit as a fixed binary record and sets the order in which hits
 * rank. Serialize writes every field in declaration order, little-endian with no padding (194
 * bytes). The read entry points parse that same order, and the older layout stops after
 * qValueComputed (122 bytes). Copy and MakeNull reuse this round trip, so a new field must go into
 * the write list and into Read at the same position.
 */
using System.Collections.Generic;
using System;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// One quantitation hit of a compound. The layout before D_00_00 ends after qValueComputed; later
    /// layouts add the qualifier baseline and time arrays.
    /// </summary>
    public class QUANT_SINGLE_HIT : IComparer<QUANT_SINGLE_HIT>, IComparable<QUANT_SINGLE_HIT>
    {
        public ushort identified;
        public ushort qdel;
        public uint group_rt;
        public uint tgt_rt;
        public double response;
        public double determined_amt;
        /// <summary>
        /// Each qualifier array must hold exactly three entries, because Read fills indexes 0 to 2
        /// and Serialize writes every element.
        /// </summary>
        public double[] qualifier_resp = new double[3];
        public uint[] qualifier_rt = new uint[3];
        public double amtRatio;
        public double respRatio;
        public uint starting_time;
        public uint ending_time;
        public double starting_baseline;
        public double ending_baseline;
        public ushort qValueKey;
        public uint rtDiffKey;
        public double areaCorrResp;
        public ushort groupIndex;
        public ushort qValueComputed;
        /// <summary>
        /// The four qualifier peak arrays are read only in the full layout; a pre-D_00_00 read
        /// leaves them as they were, which is zero for a new hit.
        /// </summary>
        public double[] qualifier_st_bl = new double[3];
        public double[] qualifier_end_bl = new double[3];
        public uint[] qualifier_st_time = new uint[3];
        public uint[] qualifier_end_time = new uint[3];

        /// <summary>
        /// Sums the widths in field order (ushort 2, uint 4, double 8, each array 3 × its width) to
        /// get 122 bytes.
        /// </summary>
        internal static int GetPre_D_00_00_Size() { return 2 + 2 + 4 + 4 + 8 + 8 + 3 * 8 + 3 * 4 + 8 + 8 + 4 + 4 + 8 + 8 + 2 + 4 + 8 + 2 + 2; }
        internal static int Get2002Size() { return Size; }
        /// <summary>
        /// 122 plus 24 + 24 for the baseline arrays and 12 + 12 for the time arrays gives 194; the
        /// 2002 and D_00_00 records share this size.
        /// </summary>
        internal static int Size { get { return GetPre_D_00_00_Size() + 3 * 8 + 3 * 8 + 3 * 4 + 3 * 4; } }

        /// <summary>
        /// A BinaryWriter archive gets the full record; any other archive is cast to BinaryReader
        /// and read in full, so other types throw InvalidCastException.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            BinaryWriter bw = archive as BinaryWriter;
            if (bw == null)
            {
                Read((BinaryReader)archive, true);
                return;
            }
            bw.Write(identified); bw.Write(qdel); bw.Write(group_rt); bw.Write(tgt_rt);
            bw.Write(response); bw.Write(determined_amt);
            Array.ForEach(qualifier_resp, bw.Write);
            Array.ForEach(qualifier_rt, bw.Write);
            bw.Write(amtRatio); bw.Write(respRatio); bw.Write(starting_time); bw.Write(ending_time);
            bw.Write(starting_baseline); bw.Write(ending_baseline); bw.Write(qValueKey); bw.Write(rtDiffKey);
            bw.Write(areaCorrResp); bw.Write(groupIndex); bw.Write(qValueComputed);
            Array.ForEach(qualifier_st_bl, bw.Write);
            Array.ForEach(qualifier_end_bl, bw.Write);
            Array.ForEach(qualifier_st_time, bw.Write);
            Array.ForEach(qualifier_end_time, bw.Write);
        }

        internal void Read2002Format(BinaryReader br) { Read(br, true); }
        internal void ReadD_00_00_Format(BinaryReader br) { Read(br, true); }
        internal void ReadPre_D_00_00_Format(BinaryReader br) { Read(br, false); }

        /// <summary>
        /// Reads fields in exactly the order Serialize writes them; a short stream throws
        /// EndOfStreamException partway, after earlier fields are already overwritten.
        /// </summary>
        private void Read(BinaryReader br, bool bQualifierPeaks)
        {
            identified = br.ReadUInt16(); qdel = br.ReadUInt16(); group_rt = br.ReadUInt32(); tgt_rt = br.ReadUInt32();
            response = br.ReadDouble(); determined_amt = br.ReadDouble();
            for (int i = 0; i < 3; i++) qualifier_resp[i] = br.ReadDouble();
            for (int i = 0; i < 3; i++) qualifier_rt[i] = br.ReadUInt32();
            amtRatio = br.ReadDouble(); respRatio = br.ReadDouble(); starting_time = br.ReadUInt32(); ending_time = br.ReadUInt32();
            starting_baseline = br.ReadDouble(); ending_baseline = br.ReadDouble(); qValueKey = br.ReadUInt16(); rtDiffKey = br.ReadUInt32();
            areaCorrResp = br.ReadDouble(); groupIndex = br.ReadUInt16(); qValueComputed = br.ReadUInt16();
            // When bQualifierPeaks is false the loop condition fails at once, so nothing is read.
            for (int i = 0; bQualifierPeaks && i < 3; i++) qualifier_st_bl[i] = br.ReadDouble();
            for (int i = 0; bQualifierPeaks && i < 3; i++) qualifier_end_bl[i] = br.ReadDouble();
            for (int i = 0; bQualifierPeaks && i < 3; i++) qualifier_st_time[i] = br.ReadUInt32();
            for (int i = 0; bQualifierPeaks && i < 3; i++) qualifier_end_time[i] = br.ReadUInt32();
        }

        /// <summary>
        /// Copies by value: this hit's own arrays are filled in place, so afterwards the two hits
        /// share no array.
        /// </summary>
        internal void Copy(QUANT_SINGLE_HIT source)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                source.Serialize(new BinaryWriter(stream), 0);
                // Rewinds first, otherwise the reader starts at the end and throws
                // EndOfStreamException.
                stream.Position = 0;
                Read(new BinaryReader(stream), true);
            }
        }

        internal void MakeNull()
        {
            Copy(new QUANT_SINGLE_HIT());
        }

        /// <summary>
        /// Best hit first: higher qValueKey, then smaller rtDiffKey, then larger response, then
        /// larger groupIndex. For example, qValueKey 95 against 90 returns -1 whatever the
        /// retention times are.
        /// </summary>
        public int Compare(QUANT_SINGLE_HIT key, QUANT_SINGLE_HIT test)
        {
            if (key.qValueKey != test.qValueKey) return key.qValueKey > test.qValueKey ? -1 : 1;
            if (key.rtDiffKey != test.rtDiffKey) return key.rtDiffKey < test.rtDiffKey ? -1 : 1;
            if (key.response != test.response) return key.response > test.response ? -1 : 1;
            if (key.groupIndex != test.groupIndex) return key.groupIndex > test.groupIndex ? -1 : 1;
            return 0;
        }

        public int CompareTo(QUANT_SINGLE_HIT other)
        {
            return Compare(this, other);
        }
    }
}
