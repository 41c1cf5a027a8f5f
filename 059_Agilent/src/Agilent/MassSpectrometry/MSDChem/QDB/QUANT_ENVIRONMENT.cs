/*
 * Holds the database-wide settings of a quantitation database and converts them between a binary
 * stream and the older layouts. Serialize writes every field in one fixed order to a BinaryWriter
 * or, given a BinaryReader, reads them back in that order. In the stream, text fields travel as
 * QDB C-strings and level IDs as four raw ASCII bytes. The two ConvertQuantEnvironment overloads
 * copy an environment already read in an older layout, turning its fixed-width character buffers
 * into strings through the Text helpers.
 */
using System;
using System.IO;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// The quantitation database environment in the current layout: the fields of the 2002 layout,
    /// with its text fields as QDB C-strings and each calibration level ID as 4 ASCII bytes.
    /// </summary>
    public class QUANT_ENVIRONMENT
    {
        /// <summary>
        /// Sizes level_id, calStdFileName and unusedLvlConc. Serialize loops over each array's
        /// actual length in both directions, so assigning an array of another length changes how
        /// many values are written and read, and the stream goes out of step with one written at
        /// 20.
        /// </summary>
        const int QUANT_NUM_CALIB_LEVELS = 20;
        public uint refWin;
        public short refWinType;
        public uint nonRefWin;
        public short nonRefWinType;
        public uint corrWin;
        public double multiplier;
        public double defSampleAmt;
        /// <summary>
        /// Starts at the current version number; a read overwrites it with the stored value, and
        /// both conversions copy the old layout's value.
        /// </summary>
        public short internalVersionNum = QDB.QDB_CURRENT_VERSION_NUMBER;
        public short outputType;
        public ushort toScreen;
        public ushort toPrinter;
        public ushort toFile;
        public ushort runMethod;
        public string rptFileName = string.Empty;
        public short singleCpndNum;
        /// <summary>
        /// Slots may be null; the writer treats a null ID as empty.
        /// </summary>
        public string[] level_id = new string[QUANT_NUM_CALIB_LEVELS];
        public short quantByHeight;
        public string title = string.Empty;
        public string db_timestamp = string.Empty;
        public string defUnitsStr = string.Empty;
        public ushort defCurveFit;
        public string[] calStdFileName = new string[QUANT_NUM_CALIB_LEVELS];
        /// <summary>
        /// Stored as a 16-bit flag: UseRTEINT reads any nonzero value as true and writes back 1 or
        /// 0.
        /// </summary>
        public ushort rteint;
        /// <summary>True when the database integrates with the RTE integrator.</summary>
        public bool UseRTEINT { get { return rteint != 0; } set { rteint = (ushort)(value ? 1 : 0); } }
        public uint rt_radius;
        public string paramFile = string.Empty;
        public double defIstdConc;
        public double[] unusedLvlConc = new double[QUANT_NUM_CALIB_LEVELS];
        public string calStdDirName = string.Empty;

        internal void Serialize(object archive, int nVersion)
        {
            // The archive's type picks the direction; anything that is not a writer is cast to
            // BinaryReader, so a third type throws InvalidCastException. nVersion does not change
            // the layout in either branch.
            BinaryWriter bw = archive as BinaryWriter;
            if (bw != null)
            {
                // The writes must mirror the reads below one field at a time; BinaryWriter stores
                // each value little-endian at its declared width: uint 4, short 2, double 8 bytes.
                bw.Write(refWin); bw.Write(refWinType); bw.Write(nonRefWin); bw.Write(nonRefWinType); bw.Write(corrWin);
                bw.Write(multiplier); bw.Write(defSampleAmt); bw.Write(internalVersionNum); bw.Write(outputType);
                bw.Write(toScreen); bw.Write(toPrinter); bw.Write(toFile); bw.Write(runMethod);
                QDB.WriteCStringW(bw, rptFileName);
                bw.Write(singleCpndNum);
                foreach (string id in level_id)
                {
                    byte[] bytes = new byte[4];
                    // Each ID takes exactly 4 bytes: null counts as empty, longer IDs are cut to 4
                    // characters and shorter ones are padded with zero bytes. For example, "L2"
                    // becomes 'L','2',0,0 and "Lvl10" becomes "Lvl1"; Encoding.ASCII writes
                    // non-ASCII characters as '?'.
                    Encoding.ASCII.GetBytes(id ?? string.Empty, 0, Math.Min(4, (id ?? string.Empty).Length), bytes, 0);
                    bw.Write(bytes);
                }
                bw.Write(quantByHeight);
                QDB.WriteCStringW(bw, title); QDB.WriteCStringW(bw, db_timestamp); QDB.WriteCStringW(bw, defUnitsStr);
                bw.Write(defCurveFit);
                Array.ForEach(calStdFileName, name => QDB.WriteCStringW(bw, name));
                bw.Write(rteint); bw.Write(rt_radius);
                QDB.WriteCStringW(bw, paramFile);
                bw.Write(defIstdConc);
                // Each double goes through the Write(double) overload, 8 bytes per level.
                Array.ForEach(unusedLvlConc, bw.Write);
                QDB.WriteCStringW(bw, calStdDirName);
                // Returning here keeps the read branch from running after a write.
                return;
            }
            BinaryReader br = (BinaryReader)archive;
            refWin = br.ReadUInt32(); refWinType = br.ReadInt16(); nonRefWin = br.ReadUInt32(); nonRefWinType = br.ReadInt16(); corrWin = br.ReadUInt32();
            multiplier = br.ReadDouble(); defSampleAmt = br.ReadDouble(); internalVersionNum = br.ReadInt16(); outputType = br.ReadInt16();
            toScreen = br.ReadUInt16(); toPrinter = br.ReadUInt16(); toFile = br.ReadUInt16(); runMethod = br.ReadUInt16();
            rptFileName = QDB.ReadCStringW(br);
            singleCpndNum = br.ReadInt16();
            for (int i = 0; i < level_id.Length; i++)
            {
                // TrimEnd drops only trailing zero padding, so 'L','2',0,0 reads back as "L2",
                // while a zero byte between characters stays in the string.
                level_id[i] = Encoding.ASCII.GetString(br.ReadBytes(4)).TrimEnd('\0');
            }
            quantByHeight = br.ReadInt16();
            title = QDB.ReadCStringW(br); db_timestamp = QDB.ReadCStringW(br); defUnitsStr = QDB.ReadCStringW(br);
            defCurveFit = br.ReadUInt16();
            for (int i = 0; i < calStdFileName.Length; i++)
            {
                calStdFileName[i] = QDB.ReadCStringW(br);
            }
            rteint = br.ReadUInt16(); rt_radius = br.ReadUInt32();
            paramFile = QDB.ReadCStringW(br);
            defIstdConc = br.ReadDouble();
            for (int i = 0; i < unusedLvlConc.Length; i++)
            {
                unusedLvlConc[i] = br.ReadDouble();
            }
            calStdDirName = QDB.ReadCStringW(br);
        }

        /// <summary>
        /// Decodes a fixed byte buffer with Encoding.Default and keeps everything before the first
        /// NUL; a buffer with no NUL is kept whole.
        /// </summary>
        private static string Text(byte[] bytes)
        {
            return Encoding.Default.GetString(bytes).Split('\0')[0];
        }

        /// <summary>
        /// The 16-bit counterpart: the chars are taken as they are and cut at the first NUL.
        /// </summary>
        private static string Text(char[] chars)
        {
            return new string(chars).Split('\0')[0];
        }

        /// <summary>Takes over an environment read in the layout before D_00_00.</summary>
        internal void ConvertQuantEnvironment(QUANT_ENVIRONMENT_PRE_D_00_00 old)
        {
            refWin = old.refWin; refWinType = old.refWinType; nonRefWin = old.nonRefWin; nonRefWinType = old.nonRefWinType; corrWin = old.corrWin;
            multiplier = old.multiplier; defSampleAmt = old.defSampleAmt; internalVersionNum = old.internalVersionNum; outputType = old.outputType;
            toScreen = old.toScreen; toPrinter = old.toPrinter; toFile = old.toFile; runMethod = old.runMethod;
            // Text picks its overload from the old field's element type, byte or char; either way
            // the string stops at the first NUL.
            rptFileName = Text(old.rptFileName); singleCpndNum = old.singleCpndNum;
            // One loop fills all three per-level arrays, indexing the old arrays up to this
            // instance's 20 levels, so they must hold at least that many entries.
            for (int i = 0; i < level_id.Length; i++)
            {
                old.level_id[i].GetID(out level_id[i]);
                calStdFileName[i] = Text(old.calStdFileName[i]);
                unusedLvlConc[i] = old.unusedLvlConc[i];
            }
            quantByHeight = old.quantByHeight; title = Text(old.title); db_timestamp = Text(old.db_timestamp); defUnitsStr = Text(old.defUnitsStr);
            // The old defCurveFit is cast to this class's ushort; the other numeric fields are
            // assigned unchanged.
            defCurveFit = (ushort)old.defCurveFit; rteint = old.rteint; rt_radius = old.rt_radius; paramFile = Text(old.paramFile);
            defIstdConc = old.defIstdConc; calStdDirName = Text(old.calStdDirName);
        }

        /// <summary>Takes over an environment read in the 2002 layout.</summary>
        internal void ConvertQuantEnvironment(QUANT_ENVIRONMENT_2002 old)
        {
            // Maps the fields exactly as the pre-D_00_00 overload does, so a field added or
            // renamed there needs the same change here.
            refWin = old.refWin; refWinType = old.refWinType; nonRefWin = old.nonRefWin; nonRefWinType = old.nonRefWinType; corrWin = old.corrWin;
            multiplier = old.multiplier; defSampleAmt = old.defSampleAmt; internalVersionNum = old.internalVersionNum; outputType = old.outputType;
            toScreen = old.toScreen; toPrinter = old.toPrinter; toFile = old.toFile; runMethod = old.runMethod;
            rptFileName = Text(old.rptFileName); singleCpndNum = old.singleCpndNum;
            for (int i = 0; i < level_id.Length; i++)
            {
                old.level_id[i].GetID(out level_id[i]);
                calStdFileName[i] = Text(old.calStdFileName[i]);
                unusedLvlConc[i] = old.unusedLvlConc[i];
            }
            quantByHeight = old.quantByHeight; title = Text(old.title); db_timestamp = Text(old.db_timestamp); defUnitsStr = Text(old.defUnitsStr);
            defCurveFit = (ushort)old.defCurveFit; rteint = old.rteint; rt_radius = old.rt_radius; paramFile = Text(old.paramFile);
            defIstdConc = old.defIstdConc; calStdDirName = Text(old.calStdDirName);
        }
    }
}
