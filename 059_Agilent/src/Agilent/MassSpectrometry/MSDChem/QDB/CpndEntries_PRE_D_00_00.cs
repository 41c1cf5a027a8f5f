/*
 * Reads an older fixed-layout quantitation database from a BinaryReader, and defines the
 * per-compound record types that read or write themselves field by field. PRE_D_00_00_QDB_MEMMAP
 * reads the file in this order: the environment block, padding up to byte 1024, an entry count, a
 * fixed 250-slot compound index, and padding up to byte 2048. It then reads the compound entries
 * only if the caller asks for them. Each smaller record class has a Serialize that writes when
 * given a BinaryWriter and reads otherwise, plus Copy or MakeNull helpers and a static Size. The
 * read order and the write order must stay the same for files to round-trip.
 */
using System;
using System.IO;

namespace Agilent.MassSpectrometry.MSDChem.QDB
{
    class PRE_D_00_00_QDB_MEMMAP
    {
        /// <summary>
        /// The index area starts 1024 bytes in and the main records start at 2048, both counted
        /// from where ReadPre_D_00_00_File begins reading.
        /// </summary>
        internal const short PRE_D_00_00_DBFILE_ATTR_OFFSET = 1024;
        internal const short PRE_D_00_00_DBFILE_MAIN_REC_OFFSET = (PRE_D_00_00_DBFILE_ATTR_OFFSET + 1024);
        internal const short PRE_D_00_00_MAX_NUMBER_OF_COMPOUNDS = 250;

        /// <summary>
        /// Count of compound records stored after the index. Only this many dbRec slots are read,
        /// and it must not exceed 250 because dbRec has 250 slots.
        /// </summary>
        internal ushort size_in_entries;

        internal QUANT_ENVIRONMENT_PRE_D_00_00 env = new QUANT_ENVIRONMENT_PRE_D_00_00(); // will now contain unpacked data from disk
        /// <summary>
        /// Sized so that the environment block plus this padding ends at byte 1024. For example, if
        /// GetSize returned 600, this would be 424 bytes.
        /// </summary>
        internal byte[] filler1 = new byte[PRE_D_00_00_DBFILE_ATTR_OFFSET - QUANT_ENVIRONMENT_PRE_D_00_00.GetSize()];

        internal PRE_D_00_00_INDEXENTRY[] compound_index = new PRE_D_00_00_INDEXENTRY[PRE_D_00_00_MAX_NUMBER_OF_COMPOUNDS];

        /// <summary>
        /// The +2 accounts for the ushort size_in_entries that sits before the index, so the
        /// padding ends at byte 2048. For example, with a 4-byte index entry this would be 2048 -
        /// 1026 - 1000 = 22 bytes.
        /// </summary>
        internal byte[] filler2 = new byte[PRE_D_00_00_DBFILE_MAIN_REC_OFFSET - (PRE_D_00_00_DBFILE_ATTR_OFFSET + 2) - PRE_D_00_00_INDEXENTRY.GetSize() * PRE_D_00_00_MAX_NUMBER_OF_COMPOUNDS];

        /// <summary>
        /// Slots from size_in_entries up to 249 stay null, and all slots stay null when entries are
        /// not requested.
        /// </summary>
        internal QUANT_CPNDENTRY_PRE_D_00_00[] dbRec = new QUANT_CPNDENTRY_PRE_D_00_00[PRE_D_00_00_MAX_NUMBER_OF_COMPOUNDS];

        /// <summary>
        /// The steps must run in file order because each read advances the stream past the previous
        /// block. Skipping a filler read would misalign every later field.
        /// </summary>
        internal void ReadPre_D_00_00_File(BinaryReader br, bool bReadDBEntries)
        {
            env.ReadPre_D_00_00_File(br);

            // The padding length comes from the preallocated array. ReadBytes may return fewer
            // bytes at end of stream, which would leave a shorter array here.
            filler1 = br.ReadBytes(filler1.Length);

            size_in_entries = br.ReadUInt16();

            // All 250 index slots are read whatever size_in_entries says, because the index
            // occupies a fixed span on disk.
            for (int i = 0; i < compound_index.Length; i++)
            {
                compound_index[i] = new PRE_D_00_00_INDEXENTRY();
                compound_index[i].ReadPre_D_00_00_File(br);
            }
            filler2 = br.ReadBytes(filler2.Length);

            // Often, we need only the environ block and the compound index. Let the user control whether we read in the database entries
            // That can take a lot more space.
            if (bReadDBEntries)
            {
                // Entries are read back to back starting right after filler2, that is, at byte
                // 2048.
                for (int i = 0; i < (int)size_in_entries; i++)
                {
                    dbRec[i] = new QUANT_CPNDENTRY_PRE_D_00_00();
                    dbRec[i].ReadPre_D_00_00_Format(br);
                }
            }
        }
    }

    public class QUANT_TARGET_SIGNAL
    {
        public short mz;		/* mass to charge of target/qualifier signal */
        public UInt32 actual_rt;	/* actual retention time of target or qualifier signal (internal units) */

        /// <summary>
        /// 6 bytes: a 2-byte short mz plus a 4-byte UInt32 actual_rt, matching the order Serialize
        /// uses.
        /// </summary>
        internal static int Size { get { return 2 + 4; } }

        internal QUANT_TARGET_SIGNAL()
        {
        }

        internal QUANT_TARGET_SIGNAL(QUANT_TARGET_SIGNAL source)
        {
            mz = source.mz;
            actual_rt = source.actual_rt;
        }

        /// <summary>
        /// The archive must be a BinaryWriter or a BinaryReader. Any other object becomes null
        /// through the as cast and fails on the first read.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            if (archive is BinaryWriter)
            {
                (archive as BinaryWriter).Write(this.mz);
                (archive as BinaryWriter).Write(this.actual_rt);
            }
            else
            {
                BinaryReader br = (archive as BinaryReader);
                this.mz = br.ReadInt16();
                this.actual_rt = br.ReadUInt32();
            }
        }
        /// <summary>
        /// Field-by-field copy into an existing instance, used where the target object must be kept
        /// rather than replaced.
        /// </summary>
        internal void Copy(QUANT_TARGET_SIGNAL source)
        {
            this.mz = source.mz;
            this.actual_rt = source.actual_rt;
        }
        internal void MakeNull()
        {
            mz = 0;
            actual_rt = 0;
        }
    }

    public class QUANT_QUALIFIER_ION
    {
        UInt16 mz20ths;	/* mass to charge of target/qualifier signal */
        UInt16 rel_response;	/* response relative to the target in 1 ppm */

        /// <summary>
        /// 4 bytes: two UInt16 fields, written mz20ths first and rel_response second.
        /// </summary>
        internal static int Size { get { return 2 + 2; } }

        /// <summary>
        /// The casts truncate toward zero and skip the clamping the property setters apply. For
        /// example, 123.9 becomes 123, and a value above 60000 is kept as cast.
        /// </summary>
        public QUANT_QUALIFIER_ION(double dMZ, double dRelResponse)
        {
            mz20ths = (UInt16)dMZ;
            rel_response = (UInt16)dRelResponse;
        }

        public QUANT_QUALIFIER_ION(QUANT_QUALIFIER_ION source)
        {
            mz20ths = source.mz20ths;
            rel_response = source.rel_response;
        }

        public QUANT_QUALIFIER_ION()
        {
        }

        public UInt16 MZ20ths
        {
            get { return mz20ths; }
            set
            {
                // Values above 60000 are clamped. For example, setting 65000 stores 60000.
                UInt16 max = 60 * 1000;
                if (value > max)
                    value = max;
                mz20ths = value;
            }
        }

        public UInt16 Rel_Response
        {
            get { return rel_response; }
            set
            {
                // Same 60000 upper limit as MZ20ths.
                UInt16 max = 60 * 1000;
                if (value > max)
                    value = max;
                if (value < 0)
                    value = 0;
                rel_response = value;
            }
        }

        /// <summary>
        /// Field order is mz20ths then rel_response on both write and read. Changing one branch
        /// without the other breaks round-tripping.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            if (archive is BinaryWriter)
            {
                (archive as BinaryWriter).Write(this.mz20ths);
                (archive as BinaryWriter).Write(this.rel_response);
            }
            else
            {
                BinaryReader br = (archive as BinaryReader);
                this.mz20ths = br.ReadUInt16();
                this.rel_response = br.ReadUInt16();
            }
        }
        internal void Copy(QUANT_QUALIFIER_ION source)
        {
            this.mz20ths = source.mz20ths;
            this.rel_response = source.rel_response;
        }
        /// <summary>
        /// Zeroing both fields marks the qualifier as empty.
        /// </summary>
        internal void MakeNull()
        {
            // Emulate the Nulltarget member.
            mz20ths = 0;
            rel_response = 0;
        }
    }

    public class QUANT_TARGET_ADDITIONAL_INFO
    {
        public string paramFile = System.String.Empty;	/* file name of the parameter file that was used to AutoTarget this compound */

        /// <summary>
        /// Fixed size reported to callers. It is a constant and is not computed from the length of
        /// paramFile.
        /// </summary>
        internal static int Size { get { return 522; } }

        internal QUANT_TARGET_ADDITIONAL_INFO()
        {
        }

        internal QUANT_TARGET_ADDITIONAL_INFO(QUANT_TARGET_ADDITIONAL_INFO source)
        {
            Clone(source);
        }

        /// <summary>
        /// Only paramFile is stored. Its on-disk form is whatever QDB.WriteCStringW and
        /// QDB.ReadCStringW produce.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            if (archive is BinaryWriter)
            {
                QDB.WriteCStringW((archive as BinaryWriter), paramFile);
            }
            else
            {
                BinaryReader br = (archive as BinaryReader);
                paramFile = QDB.ReadCStringW(br);
            }
        }
        private void Clone(QUANT_TARGET_ADDITIONAL_INFO source)
        {
            paramFile = source.paramFile;
        }
        internal void Copy(QUANT_TARGET_ADDITIONAL_INFO source)
        {
            paramFile = source.paramFile;
        }
    }

    public class QUANT_QUALIFIER_ADDITIONAL_INFO
    {
        /// <summary>
        /// Stored as a 16-bit number rather than bool so the on-disk width is fixed. Any non-zero
        /// value reads back as true through IsSummed.
        /// </summary>
        UInt16 areaSum;	/* (bool) sum all area that is above threshold */
        string paramFile = System.String.Empty;			/* file name of the parameter file that was used to AutoTarget this compound */
        UInt16 pct_uncertain;		/* the percent uncertainty in the area and rt measurement */

        /// <summary>
        /// 526 is the 522 used for the parameter-file record plus 4 bytes for the two UInt16
        /// fields.
        /// </summary>
        internal static int Size { get { return 526; } }

        /// <summary>
        /// The percentage is truncated to a whole UInt16, so 2.7 stores 2. The flag is stored as 1
        /// or 0.
        /// </summary>
        public QUANT_QUALIFIER_ADDITIONAL_INFO(double dPercentUncertainty, bool bAreaSum, string strParamFile)
        {
            pct_uncertain = (UInt16)dPercentUncertainty;
            areaSum = (UInt16)(bAreaSum ? 1 : 0);
            paramFile = strParamFile;
        }

        public QUANT_QUALIFIER_ADDITIONAL_INFO(QUANT_QUALIFIER_ADDITIONAL_INFO source)
        {
            areaSum = source.areaSum;
            paramFile = source.paramFile;
            pct_uncertain = source.pct_uncertain;
        }

        public QUANT_QUALIFIER_ADDITIONAL_INFO()
        {
        }

        public bool IsSummed
        {
            get { return (areaSum != 0); }
            set { areaSum = (UInt16)(value ? 1 : 0); }
        }

        public string ParameterFileName
        {
            get { return paramFile; }
            set { paramFile = value; }
        }
        public UInt16 PercentUncertainty
        {
            get { return pct_uncertain; }
            set { pct_uncertain = value; }
        }
        /// <summary>
        /// Order on disk is areaSum, then paramFile, then pct_uncertain, and the read branch
        /// mirrors it exactly.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            if (archive is BinaryWriter)
            {
                (archive as BinaryWriter).Write(areaSum);
                QDB.WriteCStringW((archive as BinaryWriter), paramFile);
                (archive as BinaryWriter).Write(pct_uncertain);
            }
            else
            {
                BinaryReader br = (archive as BinaryReader);
                areaSum = br.ReadUInt16();
                paramFile = QDB.ReadCStringW(br);
                pct_uncertain = br.ReadUInt16();
            }
        }
        internal void Copy(QUANT_QUALIFIER_ADDITIONAL_INFO source)
        {
            areaSum = source.areaSum;
            paramFile = source.paramFile;
            pct_uncertain = source.pct_uncertain;
        }
        /// <summary>
        /// Resets to the unsummed state with an empty file name and zero uncertainty.
        /// </summary>
        internal void MakeNull()
        {
            areaSum = 0;
            paramFile = System.String.Empty;
            pct_uncertain = 0;
        }
    }

    public class QUANT_CALIB_LEVEL_INFO
    {
        internal double conc;		/* concentration associated with this response */
        internal double response;		/* response that was measured/attained during calibration. */

        internal UInt16 avg_counter;       /* internal counter for averaging. */

        /// <summary>
        /// 18 bytes: two 8-byte doubles plus a 2-byte UInt16.
        /// </summary>
        internal static int Size { get { return 8 * 2 + 2; } }

        /// <summary>
        /// Starts from the null sentinels rather than 0.0, so a new level reports IsValid false
        /// until real values are set.
        /// </summary>
        internal QUANT_CALIB_LEVEL_INFO()
        {
            MakeNull();
        }

        /// <summary>
        /// The averaging counter starts at zero whatever values are passed.
        /// </summary>
        public QUANT_CALIB_LEVEL_INFO(double dConcentration, double dResponse)
        {
            conc = dConcentration;
            response = dResponse;

            avg_counter = 0;
        }

        public double Concentration
        {
            get { return conc; }
            set { conc = value; }
        }
        public double Response
        {
            get { return response; }
            set { response = value; }
        }

        public UInt16 AverageCounter
        {
            get { return avg_counter; }
            set { avg_counter = value; }
        }

        /// <summary>
        /// Order is conc, response, then avg_counter, for both writing and reading.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            if (archive is BinaryWriter)
            {
                (archive as BinaryWriter).Write(conc);
                (archive as BinaryWriter).Write(response);
                (archive as BinaryWriter).Write(avg_counter);
            }
            else
            {
                BinaryReader br = (archive as BinaryReader);
                conc = br.ReadDouble();
                response = br.ReadDouble();
                avg_counter = br.ReadUInt16();
            }
        }
        internal void MakeNull()
        {
            conc = QUANT_CPNDENTRY.QUANT_NULL_CONC;
            response = QUANT_CPNDENTRY.QUANT_NULL_RESPONSE;
            avg_counter = 0;
        }
        /// <summary>
        /// A level is usable only if neither value is a sentinel and the response is non-zero. For
        /// example, conc 5.0 with response 0.0 gives false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (QUANT_CPNDENTRY.QUANT_NULL_CONC == conc || QUANT_CPNDENTRY.QUANT_NULL_RESPONSE == response)
                    return false;

                // We use response to compute Concentration, so Response must be non-zero.
                if (0.0 == response)
                    return false;
                
                return true;
            }
        }
        internal void Copy(QUANT_CALIB_LEVEL_INFO other)
        {
            conc = other.conc;
            response = other.response;
            avg_counter = other.avg_counter;
        }
        
        /// <summary>
        /// Exact equality with the sentinel, so only a value set through MakeNull or read back
        /// unchanged matches.
        /// </summary>
        public bool HasNullConcentration
        {
            get { return (QUANT_CPNDENTRY.QUANT_NULL_CONC == this.conc); }
        }
        public bool HasNullResponse
        {
            get { return (QUANT_CPNDENTRY.QUANT_NULL_RESPONSE == this.response); }
        }

        /// <summary>
        /// Clears only the response. The concentration is kept, and IsValid becomes false.
        /// </summary>
        internal void MakeNullResponse()
        {
            response = QUANT_CPNDENTRY.QUANT_NULL_RESPONSE;
        }

        /// <summary>
        /// Lets callers test a raw response against the same sentinel without building an instance.
        /// </summary>
        public static bool IsNullResponse(double dResponse)
        {
            return (QUANT_CPNDENTRY.QUANT_NULL_RESPONSE == dResponse);
        }

        public static bool IsNullConcentration(double dConcentration)
        {
            return (QUANT_CPNDENTRY.QUANT_NULL_CONC == dConcentration);
        }
    }

    public class QUANT_AUX_REPORTING_INFO
    {
        /// <summary>
        /// Fixed 18 numeric slots, all written on Serialize, so the array length is part of the
        /// on-disk layout.
        /// </summary>
        internal double[] auxRep = new double[18]; /* additional numeric reporting parameters */ 
        public string cpndType = System.String.Empty;	/* label displayed in compound type column in the DOS version, and reported by some macros/reports. */
        internal string casNo = System.String.Empty;			/* CAS No as character string. */
        internal string msDBname = System.String.Empty;			/* name and path ot MS database used for library search with confirmation */
        internal int entryNo = 0;			/* database entry found during library search with confirmation */
        /// <summary>
        /// Entries start as null until Serialize reads them, or Copy, Clone or MakeNull fills them.
        /// </summary>
        internal string[] userDefString = new string[3]; /* additional user-defined strings */ 

        /// <summary>
        /// Constant record size reported to callers. It is not derived from the current string
        /// contents.
        /// </summary>
        internal static int Size
        {
            get
            {
                return 1188;
            }
        }

        internal QUANT_AUX_REPORTING_INFO()
        {
        }

        internal QUANT_AUX_REPORTING_INFO(QUANT_AUX_REPORTING_INFO other)
        {
            Clone(other);
        }

        /// <summary>
        /// Layout order: the 18 doubles, cpndType, casNo, msDBname, the Int32 entryNo, then the
        /// three user strings. The read branch must follow the same order.
        /// </summary>
        internal void Serialize(object archive, int nVersion)
        {
            int i;
            if (archive is BinaryWriter)
            {
                BinaryWriter bw = (archive as BinaryWriter);
                for (i = 0; i < auxRep.Length; i++)
                {
                    bw.Write(auxRep[i]);
                }
                QDB.WriteCStringW(bw, cpndType);
                QDB.WriteCStringW(bw, casNo);
                QDB.WriteCStringW(bw, msDBname);
                bw.Write(entryNo);
                for (i = 0; i < userDefString.Length; i++)
                {
                    QDB.WriteCStringW(bw, userDefString[i]);
                }
            }
            else
            {
                BinaryReader br = (archive as BinaryReader);
                for (i = 0; i < auxRep.Length; i++)
                {
                    auxRep[i] = br.ReadDouble();
                }
                cpndType = QDB.ReadCStringW(br);
                casNo = QDB.ReadCStringW(br);
                msDBname = QDB.ReadCStringW(br);
                entryNo = br.ReadInt32();
                for (i = 0; i < userDefString.Length; i++)
                {
                    userDefString[i] = QDB.ReadCStringW(br);
                }
            }
        }

        /// <summary>
        /// Copies element by element into this instance's own arrays, so the copy does not share
        /// array objects with the source. Later edits to one do not show in the other.
        /// </summary>
        private void Clone(QUANT_AUX_REPORTING_INFO source)
        {
            int i;
            for (i = 0; i < auxRep.Length; i++)
            {
                auxRep[i] = source.auxRep[i];
            }
            cpndType = source.cpndType;
            casNo = source.casNo;
            msDBname = source.msDBname;
            entryNo = source.entryNo;
            for (i = 0; i < userDefString.Length; i++)
            {
                userDefString[i] = source.userDefString[i];
            }
        }
        /// <summary>
        /// Same element-wise copy as Clone, but callable on an existing instance.
        /// </summary>
        internal void Copy(QUANT_AUX_REPORTING_INFO source)
        {
            int i;
            for (i = 0; i < auxRep.Length; i++)
            {
                auxRep[i] = source.auxRep[i];
            }
            cpndType = source.cpndType;
            casNo = source.casNo;
            msDBname = source.msDBname;
            entryNo = source.entryNo;
            for (i = 0; i < userDefString.Length; i++)
            {
                userDefString[i] = source.userDefString[i];
            }
        }

        /// <summary>
        /// Resets every numeric slot to 0.0 and every string to empty. This also replaces any null
        /// user strings left from construction.
        /// </summary>
        internal void MakeNull()
        {
            int i;
            for (i = 0; i < auxRep.Length; i++)
            {
                auxRep[i] = 0.0;
            }
            cpndType = System.String.Empty;
            casNo = System.String.Empty;
            msDBname = System.String.Empty;
            entryNo = 0;
            for (i = 0; i < userDefString.Length; i++)
            {
                userDefString[i] = System.String.Empty;
            }
        }
    }
}
