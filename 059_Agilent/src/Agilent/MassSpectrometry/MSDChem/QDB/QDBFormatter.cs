/*
 * Defines in-memory forms of a quantitation environment record as read from two binary layouts,
 * plus the four-byte level identifier both layouts use. QUANT_ENVIRONMENT_PRE_D_00_00 reads
 * single-byte text fields in one fixed order, while QUANT_ENVIRONMENT_2002 reads the same values
 * with two-byte character fields, 261-unit paths and no six-byte gap. Both hand each of their
 * twenty level ids to QUANT_LEVEL_ID to read, and each GetSize adds up the same field widths its
 * reader consumes.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;


namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    /// <summary>
    /// A level identifier kept as a byte array; token_form views its first four bytes as an
    /// unsigned integer, and that view drives equality, hashing and the empty test.
    /// </summary>
    class QUANT_LEVEL_ID
    {
        public QUANT_LEVEL_ID()
        {
            // A token of 0 marks the id as empty, so IsEmpty is true for a default-constructed id.
            this.token_form = QUANT_LEVEL_ID.FAILURE;
        }

        public QUANT_LEVEL_ID(uint u32)
        {
            this.token_form = u32;
        }
        public QUANT_LEVEL_ID(String str)
        {
            Encoding ascii = new ASCIIEncoding();
            // The constructor stores as many bytes as the string has, padded with NULs to at least
            // four, and token_form reads only the first four.
            this.string_form = ascii.GetBytes(str);
            if (this.string_form.Length < GetSize())
                Array.Resize(ref this.string_form, GetSize());
        }

        public void GetID(out string rID)
        {
            // Stops at the first NUL, so the bytes 'L', '1', 0, 0 give "L1".
            string rString = new ASCIIEncoding().GetString(string_form);
            StringBuilder sbSource = new StringBuilder(4);
            for (int i = 0; i < rString.Length; i++)
            {
                if (rString[i] == 0x00)
                    break;
                sbSource.Append(rString[i]);
            }
            rID = sbSource.ToString();
        }

        public bool IsEmpty()
        {
            return (token_form == FAILURE);
        }
        public void Empty()
        {
            token_form = FAILURE;
        }

        /// <summary>
        /// Compares only the first four bytes as a number, so ids that differ only after the fourth
        /// byte are equal.
        /// </summary>
        public static bool operator ==(QUANT_LEVEL_ID one, QUANT_LEVEL_ID two)
        {
            return (one.token_form == two.token_form);
        }

        public static bool operator !=(QUANT_LEVEL_ID one, QUANT_LEVEL_ID two)
        {
            return (!(one.token_form == two.token_form));
        }

        public static explicit operator QUANT_LEVEL_ID(UInt32 ul)
        {
            return new QUANT_LEVEL_ID(ul);
        }
        public static explicit operator QUANT_LEVEL_ID(String strLevelID)
        {
            return new QUANT_LEVEL_ID(strLevelID);
        }

        /// <summary>
        /// BitConverter follows the host's byte order; the setter replaces the array with exactly
        /// four bytes.
        /// </summary>
        private uint token_form
        {
            get
            {
                return BitConverter.ToUInt32(string_form, 0);
            }
            set
            {
                string_form = BitConverter.GetBytes(value);
            }
        }

        internal static Int32 GetSize() => 4;

        const uint FAILURE = 0;

        byte[] string_form = new Byte[4];

        /// <summary>
        /// Hashes the same value that Equals compares, so equal ids hash alike.
        /// </summary>
        public override Int32 GetHashCode() => (Int32)token_form;

        public override bool Equals(object obj)
        {
            if (obj == null || this.GetType() != obj.GetType())
                return false;

            QUANT_LEVEL_ID rqid = obj as QUANT_LEVEL_ID;
            if (rqid.token_form == this.token_form)
                return true;
            else
                return false;
        }


        internal void ReadPre_D_00_00_File(System.IO.BinaryReader br)
        {
            // Reads as many bytes as the array currently holds: 4 for a default-constructed id, or
            // more for one built from a longer string.
            string_form = br.ReadBytes(string_form.Length);
        }

        internal void Read2002File(System.IO.BinaryReader br)
        {
            // The 2002 layout stores level ids in the same four-byte form.
            this.ReadPre_D_00_00_File(br);
        }
    }

    /// <summary>
    /// Single-byte layout whose record order is the read order in ReadPre_D_00_00_File, packed with
    /// no padding between fields.
    /// </summary>
    public class QUANT_ENVIRONMENT_PRE_D_00_00
    {
        internal UInt32 refWin = 0;
        internal Int16 refWinType = 0;
        internal UInt32 nonRefWin = 0;
        internal Int16 nonRefWinType = 0;
        internal UInt32 corrWin = 0;
        internal Double multiplier = 0;
        internal Double defSampleAmt = 0;
        internal Int16 internalVersionNum = 0;
        internal byte[] unused = new byte[6];
        internal Int16 outputType = 0;
        internal UInt16 toScreen = 0;
        internal UInt16 toPrinter = 0;
        internal UInt16 toFile = 0;
        internal UInt16 runMethod = 0;
        internal Byte[] rptFileName = new Byte[80];
        internal Int16 singleCpndNum = 0;
        internal QUANT_LEVEL_ID[] level_id = new QUANT_LEVEL_ID[20];
        internal Int16 quantByHeight = 0;
        internal Byte[] title = new Byte[50];
        internal Byte[] db_timestamp = new Byte[26];
        internal Byte[] defUnitsStr = new Byte[8];
        internal Int16 defCurveFit = 0;
        internal const int QUANT_INT_PARAM_FILE_LENGTH = 12;
        internal byte[][] calStdFileName;
        internal UInt16 rteint = 0;
        internal UInt32 rt_radius = 0;
        internal Byte[] paramFile = new Byte[QUANT_INT_PARAM_FILE_LENGTH + 1];
        internal Double defIstdConc = 0;
        internal double[] unusedLvlConc = new double[20]; // obsolete - desert island exp
        internal Byte[] calStdDirName = new Byte[67];

        internal const int QUANT_UNITS_STRLEN = 8;
        internal const int QUANT_NUM_CALIB_LEVELS = 20;

        /// <summary>
        /// Adds up to 794 bytes, field for field the same widths ReadPre_D_00_00_File consumes,
        /// with no alignment padding.
        /// </summary>
        internal static Int32 GetSize() => (4 +
            sizeof(Int16) +
            sizeof(UInt32) +
            sizeof(Int16) +
            sizeof(UInt32) + sizeof(Double) +
            sizeof(Double) + sizeof(Int16) +
            6 +
            sizeof(Int16) +
            4 * sizeof(UInt16) +
            80 + sizeof(Int16) +
            QUANT_LEVEL_ID.GetSize() * QUANT_NUM_CALIB_LEVELS + sizeof(Int16) +
            50 + 26 + QUANT_UNITS_STRLEN + sizeof(Int16) +
            QUANT_INT_PARAM_FILE_LENGTH * QUANT_NUM_CALIB_LEVELS +
            sizeof(UInt16) + sizeof(UInt32) +
            QUANT_INT_PARAM_FILE_LENGTH + 1 + sizeof(Double) +
            (sizeof(Double) * QUANT_NUM_CALIB_LEVELS) +
            67);

        /// <summary>
        /// Allocates 20 file-name arrays of 12 bytes each, which the reader fills in place, and 20
        /// empty level ids.
        /// </summary>
        internal QUANT_ENVIRONMENT_PRE_D_00_00()
        {
            calStdFileName = new byte[QUANT_NUM_CALIB_LEVELS][];
            for (int i = 0; i < calStdFileName.Length; i++)
            {
                calStdFileName[i] = new byte[QUANT_INT_PARAM_FILE_LENGTH];
            }
            for (int i = 0; i < level_id.Length; i++)
            {
                level_id[i] = new QUANT_LEVEL_ID();
            }
        }

        /// <summary>
        /// Byte-array fields are replaced by the ReadBytes results, which are shorter if the stream
        /// ends early, while the numeric reads throw EndOfStreamException in that case.
        /// </summary>
        internal void ReadPre_D_00_00_File(BinaryReader br)
        {
            this.refWin = br.ReadUInt32();
            this.refWinType = br.ReadInt16();
            this.nonRefWin = br.ReadUInt32();
            this.nonRefWinType = br.ReadInt16();
            this.corrWin = br.ReadUInt32();
            this.multiplier = br.ReadDouble();
            this.defSampleAmt = br.ReadDouble();
            this.internalVersionNum = br.ReadInt16();
            this.unused = br.ReadBytes(unused.Length);
            this.outputType = br.ReadInt16();
            this.toScreen = br.ReadUInt16();
            this.toPrinter = br.ReadUInt16();
            this.toFile = br.ReadUInt16();
            this.runMethod = br.ReadUInt16();
            this.rptFileName = br.ReadBytes(rptFileName.Length);
            this.singleCpndNum = br.ReadInt16();
            for (int i = 0; i < level_id.Length; i++)
            {
                level_id[i].ReadPre_D_00_00_File(br);
            }
            this.quantByHeight = br.ReadInt16();
            this.title = br.ReadBytes(title.Length);
            this.db_timestamp = br.ReadBytes(db_timestamp.Length);
            this.defUnitsStr = br.ReadBytes(defUnitsStr.Length);
            this.defCurveFit = br.ReadInt16();
            for (int i = 0; i < calStdFileName.Length; i++)
            {
                for (int j = 0; j < calStdFileName[i].Length; j++)
                {
                    // Filled byte by byte in place, so each name keeps its 12-byte array.
                    calStdFileName[i][j] = br.ReadByte();
                }
            }
            this.rteint = br.ReadUInt16();
            this.rt_radius = br.ReadUInt32();
            this.paramFile = br.ReadBytes(paramFile.Length);
            this.defIstdConc = br.ReadDouble();
            for (int i = 0; i < unusedLvlConc.Length; i++)
            {
                unusedLvlConc[i] = br.ReadDouble();
            }
            this.calStdDirName = br.ReadBytes(calStdDirName.Length);
        }
    }


    /// <summary>
    /// Two-byte character layout: paths take MAX_PATH + 1 = 261 units, and no six-byte gap follows
    /// internalVersionNum.
    /// </summary>
    public class QUANT_ENVIRONMENT_2002
    {
        const int QUANT_NUM_CALIB_LEVELS = 20;
        const int QUANT_UNITS_STRLEN = 8;
        internal UInt32 refWin;
        internal Int16 refWinType;
        internal UInt32 nonRefWin;
        internal Int16 nonRefWinType;
        internal UInt32 corrWin;
        internal Double multiplier;
        internal Double defSampleAmt;
        internal Int16 internalVersionNum;
        internal Int16 outputType;
        internal UInt16 toScreen;
        internal UInt16 toPrinter;
        internal UInt16 toFile;
        internal UInt16 runMethod;
        internal Char[] rptFileName = new Char[MAX_PATH + 1];
        internal Int16 singleCpndNum;
        internal QUANT_LEVEL_ID[] level_id = new QUANT_LEVEL_ID[QUANT_NUM_CALIB_LEVELS];
        internal Int16 quantByHeight;
        internal Char[] title = new Char[50];
        internal Char[] db_timestamp = new Char[26];
        internal Char[] defUnitsStr = new Char[QUANT_UNITS_STRLEN];
        internal Int16 defCurveFit;
        const int MAX_PATH = 260;
        internal Char[][] calStdFileName = new Char[QUANT_NUM_CALIB_LEVELS][]; // maxpath
        internal UInt16 rteint;
        internal UInt32 rt_radius;
        internal Char[] paramFile = new Char[MAX_PATH + 1];
        internal Double defIstdConc;
        internal double[] unusedLvlConc = new double[QUANT_NUM_CALIB_LEVELS]; // obsolete - desert island exp
        internal Char[] calStdDirName = new Char[MAX_PATH + 1];

        /// <summary>
        /// Each of the 20 calibration file names gets 261 characters, and ReadFrom2002File reads
        /// exactly that many units per name.
        /// </summary>
        internal QUANT_ENVIRONMENT_2002()
        {
            for (int i = 0; i < unusedLvlConc.Length; i++)
            {
                unusedLvlConc[i] = 0.0;
            }
            for (int i = 0; i < calStdFileName.Length; i++)
            {
                calStdFileName[i] = new Char[MAX_PATH + 1];
            }
            for (int i = 0; i < level_id.Length; i++)
            {
                level_id[i] = new QUANT_LEVEL_ID();
            }
        }

        /// <summary>
        /// Each little-endian 16-bit value becomes one char with no pairing of surrogates, and
        /// characters after a NUL are kept.
        /// </summary>
        private Char[] ReadShorts(BinaryReader br, Int32 i32HowMany)
        {
            Char[] theseChars = new char[i32HowMany];
            for (int i = 0; i < i32HowMany; i++)
            {
                UInt16 c = br.ReadUInt16();
                try
                {
                    theseChars[i] = Convert.ToChar(c);
                }
                catch (ArgumentException)
                {
                    theseChars[i] = '\0';
                }
            }
            return theseChars;
        }
        internal void ReadFrom2002File(BinaryReader br)
        {
            this.refWin = br.ReadUInt32();
            this.refWinType = br.ReadInt16();
            this.nonRefWin = br.ReadUInt32();
            this.nonRefWinType = br.ReadInt16();
            this.corrWin = br.ReadUInt32();
            this.multiplier = br.ReadDouble();
            this.defSampleAmt = br.ReadDouble();
            this.internalVersionNum = br.ReadInt16();
            // Reads outputType directly after internalVersionNum, where the pre-D layout has six
            // unused bytes.
            this.outputType = br.ReadInt16();
            this.toScreen = br.ReadUInt16();
            this.toPrinter = br.ReadUInt16();
            this.toFile = br.ReadUInt16();
            this.runMethod = br.ReadUInt16();
            this.rptFileName = ReadShorts(br, rptFileName.Length);
            this.singleCpndNum = br.ReadInt16();
            for (int i = 0; i < level_id.Length; i++)
            {
                level_id[i].Read2002File(br);
            }
            this.quantByHeight = br.ReadInt16();
            this.title = ReadShorts(br, title.Length);
            this.db_timestamp = ReadShorts(br, db_timestamp.Length);
            this.defUnitsStr = ReadShorts(br, defUnitsStr.Length);
            this.defCurveFit = br.ReadInt16();
            for (int i = 0; i < calStdFileName.Length; i++)
            {
                // ReadShorts returns a new array of the same length, so the sizes stay fixed for
                // later reads.
                calStdFileName[i] = ReadShorts(br, calStdFileName[i].Length);
            }
            this.rteint = br.ReadUInt16();
            this.rt_radius = br.ReadUInt32();
            this.paramFile = ReadShorts(br, paramFile.Length);
            this.defIstdConc = br.ReadDouble();
            for (int i = 0; i < unusedLvlConc.Length; i++)
            {
                unusedLvlConc[i] = br.ReadDouble();
            }
            this.calStdDirName = ReadShorts(br, calStdDirName.Length);
        }
        /// <summary>
        /// Adds up to 12478 bytes, of which the 20 calibration paths alone take 20·261·2 = 10440.
        /// </summary>
        internal static long GetSize() => (4 +
            sizeof(Int16) +
            sizeof(UInt32) +
            sizeof(Int16) +
            sizeof(UInt32) + sizeof(Double) +
            sizeof(Double) + sizeof(Int16) +
            sizeof(Int16) +
            4 * sizeof(UInt16) +
            (MAX_PATH + 1) * sizeof(Char) +
            sizeof(Int16) +
            QUANT_LEVEL_ID.GetSize() * QUANT_NUM_CALIB_LEVELS +
            sizeof(Int16) +
            50 * sizeof(Char) +
            26 * sizeof(Char) +
            QUANT_UNITS_STRLEN * sizeof(Char) +
            sizeof(Int16) +
            ((MAX_PATH + 1) * sizeof(Char) * QUANT_NUM_CALIB_LEVELS) +
            sizeof(UInt16) +
            sizeof(UInt32) +
            ((MAX_PATH + 1) * sizeof(Char)) +
            sizeof(Double) +
            (sizeof(Double) * QUANT_NUM_CALIB_LEVELS) +
            ((MAX_PATH + 1) * sizeof(Char))
            );
    }
}
