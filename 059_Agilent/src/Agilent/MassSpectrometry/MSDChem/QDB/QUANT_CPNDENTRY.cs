/*
 * Holds one compound record and moves it between its binary form and its fields. Serialize writes
 * every field in a fixed order to a BinaryWriter. Given a BinaryReader instead, it reads the
 * fields back in that same order through Read and then reads the partial class's extra fields.
 * Read alone serves the older layouts: they differ only in how text is stored, so Read takes the
 * text reader as a parameter. Copy and both ConvertQuantCmpdEntry overloads reuse this path by
 * writing an entry to memory and reading it back.
 */
using System;
using System.IO;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// One compound of the quantitation database: name, expected retention time, target signal,
    /// three qualifiers, 20 calibration levels and the reporting fields, stored in that order.
    /// Text is a QDB C-string in the current layout and a fixed-width field in the older ones.
    /// </summary>
    public partial class QUANT_CPNDENTRY
    {
        /// <summary>Marks a calibration concentration or response that has no value.</summary>
        public const double QUANT_NULL_CONC = -1.0E+32;
        /// <summary>
        /// Shares its value with QUANT_NULL_CONC, so a comparison against either constant matches
        /// both.
        /// </summary>
        public const double QUANT_NULL_RESPONSE = -1.0E+32;
        /// <summary>
        /// The qualifier and level counts fix the array lengths below and how many records
        /// Serialize and Read walk; OLD_TEXT_LENGTH is the character count of each fixed-width text
        /// field in the older layouts.
        /// </summary>
        internal const int QUANT_NUM_QUALIFIERS = 3, QUANT_NUM_CALIB_LEVELS = 20, OLD_TEXT_LENGTH = 32;

        public string compoundName = string.Empty;
        public uint expectedRetTime;
        public QUANT_TARGET_SIGNAL target_signal = new QUANT_TARGET_SIGNAL();
        public QUANT_QUALIFIER_ION[] qualifier_ion = new QUANT_QUALIFIER_ION[QUANT_NUM_QUALIFIERS];
        public QUANT_TARGET_ADDITIONAL_INFO tgt_addl_info = new QUANT_TARGET_ADDITIONAL_INFO();
        public QUANT_QUALIFIER_ADDITIONAL_INFO[] qual_addl_info = new QUANT_QUALIFIER_ADDITIONAL_INFO[QUANT_NUM_QUALIFIERS];
        public QUANT_CALIB_LEVEL_INFO[] calib_level_info = new QUANT_CALIB_LEVEL_INFO[QUANT_NUM_CALIB_LEVELS];
        public ushort curvefit_type;
        public double istdConc;
        public string unitsStr = string.Empty;
        public QUANT_AUX_REPORTING_INFO aux = new QUANT_AUX_REPORTING_INFO();

        public QUANT_CPNDENTRY()
        {
            // Must run before any Serialize or Read: the arrays start with null slots, and the
            // serializing lambdas would otherwise throw a NullReferenceException on them.
            MakeNull();
        }

        internal static int Size
        {
            get
            {
                return QUANT_TARGET_ADDITIONAL_INFO.Size + 4 + QUANT_TARGET_SIGNAL.Size + QUANT_NUM_QUALIFIERS * QUANT_QUALIFIER_ION.Size
                    + QUANT_TARGET_ADDITIONAL_INFO.Size + QUANT_NUM_QUALIFIERS * QUANT_QUALIFIER_ADDITIONAL_INFO.Size
                    + QUANT_NUM_CALIB_LEVELS * QUANT_CALIB_LEVEL_INFO.Size + 2 + 8 + QUANT_TARGET_ADDITIONAL_INFO.Size + QUANT_AUX_REPORTING_INFO.Size + ExtraSize;
            }
        }

        /// <summary>
        /// The archive's type picks the direction: a BinaryWriter writes, and anything else is cast
        /// to BinaryReader, so a third type throws InvalidCastException. Only this read branch
        /// reads the extra fields; entries read through Read alone keep whatever those fields held
        /// before.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            BinaryWriter bw = archive as BinaryWriter;
            if (bw == null)
            {
                Read((BinaryReader)archive, QDB.ReadCStringW, nVersion);
                ReadExtra((BinaryReader)archive);
                return;
            }
            // This order must match Read field for field; the stream carries no tags, so inserting
            // or reordering a field on one side misreads every entry.
            QDB.WriteCStringW(bw, compoundName);
            bw.Write(expectedRetTime);
            target_signal.Serialize(bw, nVersion);
            Array.ForEach(qualifier_ion, q => q.Serialize(bw, nVersion));
            tgt_addl_info.Serialize(bw, nVersion);
            Array.ForEach(qual_addl_info, q => q.Serialize(bw, nVersion));
            Array.ForEach(calib_level_info, c => c.Serialize(bw, nVersion));
            bw.Write(curvefit_type);
            bw.Write(istdConc);
            QDB.WriteCStringW(bw, unitsStr);
            aux.Serialize(bw, nVersion);
            SerializeExtra(bw);
        }

        /// <summary>Reads the fields in Serialize order, the text fields through readText.</summary>
        internal void Read(BinaryReader br, Func<BinaryReader, string> readText, int nVersion)
        {
            // readText decides only how text is decoded: QDB.ReadCStringW for the current layout,
            // ReadOldText or Read2002Text for the older ones. The plain numbers are read
            // identically, and the sub-objects receive nVersion.
            compoundName = readText(br);
            expectedRetTime = br.ReadUInt32();
            target_signal.Serialize(br, nVersion);
            Array.ForEach(qualifier_ion, q => q.Serialize(br, nVersion));
            tgt_addl_info.Serialize(br, nVersion);
            Array.ForEach(qual_addl_info, q => q.Serialize(br, nVersion));
            Array.ForEach(calib_level_info, c => c.Serialize(br, nVersion));
            curvefit_type = br.ReadUInt16();
            istdConc = br.ReadDouble();
            unitsStr = readText(br);
            aux.Serialize(br, nVersion);
        }

        /// <summary>A fixed-width ANSI text field of the layout before D_00_00.</summary>
        internal static string ReadOldText(BinaryReader br)
        {
            // Always consumes 32 bytes and keeps the text before the first NUL, e.g.
            // 'A','B','C',0,… gives "ABC"; with no NUL all 32 characters stay. At stream end
            // ReadBytes returns fewer bytes rather than throwing.
            return Encoding.Default.GetString(br.ReadBytes(OLD_TEXT_LENGTH)).Split('\0')[0];
        }

        /// <summary>A fixed-width 16-bit text field of the 2002 layout.</summary>
        internal static string Read2002Text(BinaryReader br)
        {
            StringBuilder text = new StringBuilder();
            // Reads 32 UInt16 values, 64 bytes, whatever the text length, so the stream stays
            // aligned for the next field; each value becomes one char with no further decoding.
            for (int i = 0; i < OLD_TEXT_LENGTH; i++)
            {
                text.Append((char)br.ReadUInt16());
            }
            return text.ToString().Split('\0')[0];
        }

        internal void ConvertQuantCmpdEntry(QUANT_CPNDENTRY_2002 old)
        {
            // The old entry was already read into a QUANT_CPNDENTRY with its text as strings, so
            // converting is a plain Copy.
            Copy(old.entry);
        }

        internal void ConvertQuantCmpdEntry(QUANT_CPNDENTRY_PRE_D_00_00 old, short internalVersionNumber, object unused, int index)
        {
            Copy(old.entry);
        }

        internal void Copy(QUANT_CPNDENTRY source)
        {
            // Copies by a round trip through memory at the current version, so every field, the
            // extra ones included, passes through the same Serialize code and this entry fills its
            // own sub-objects.
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryWriter bw = new BinaryWriter(stream, Encoding.Unicode);
                source.Serialize(bw, QDB.QDB_CURRENT_VERSION_NUMBER);
                bw.Flush();
                // Flush pushes buffered bytes into the stream and rewinding lets the reader start
                // at the first field; without either, the read runs into end of stream.
                stream.Position = 0;
                Serialize(new BinaryReader(stream, Encoding.Unicode), QDB.QDB_CURRENT_VERSION_NUMBER);
            }
        }

        /// <summary>
        /// Resets text to empty and numbers to zero, and gives each sub-object and array slot a
        /// fresh instance, so no earlier reference survives; aux additionally gets its own
        /// MakeNull.
        /// </summary>
        internal void MakeNull()
        {
            compoundName = string.Empty;
            expectedRetTime = 0;
            target_signal = new QUANT_TARGET_SIGNAL();
            for (int i = 0; i < QUANT_NUM_QUALIFIERS; i++)
            {
                qualifier_ion[i] = new QUANT_QUALIFIER_ION();
                qual_addl_info[i] = new QUANT_QUALIFIER_ADDITIONAL_INFO();
            }
            for (int i = 0; i < QUANT_NUM_CALIB_LEVELS; i++)
            {
                calib_level_info[i] = new QUANT_CALIB_LEVEL_INFO();
            }
            tgt_addl_info = new QUANT_TARGET_ADDITIONAL_INFO();
            curvefit_type = 0;
            istdConc = 0;
            unitsStr = string.Empty;
            aux = new QUANT_AUX_REPORTING_INFO();
            aux.MakeNull();
            MakeNullExtra();
        }
    }
}
