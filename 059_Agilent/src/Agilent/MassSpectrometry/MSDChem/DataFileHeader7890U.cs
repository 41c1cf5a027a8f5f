/*
 * Holds a fixed-layout binary file header as public fields and moves it to and from a stream. The
 * constructor seeds the identifying defaults. The set_ methods fill the Unicode text slots and the
 * numeric fields. Write then emits a single-byte string block, a numeric block, a Unicode string
 * block, a pad word, a stamp and filler. Read walks the first three blocks in the same order,
 * using the byte widths of the constants. The setters, the constructor and Read all pass numbers
 * through Swab16 or Swab32 before storing them, and Write outputs them unchanged.
 */
using System;
using System.Text;
using System.IO;





namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// Each text field is a length byte followed by characters, with the string and its length held
    /// in separate fields so that the length byte is written exactly as stored.
    /// </summary>
    public class DataFileHeader7890U
    {
        #region constants
        // These are used in DataFileHeader7890U struct
        public const int FILENUMBERLEN = 4;
        /// <summary>
        /// Single-byte slot widths in bytes, length byte included. Read consumes exactly this many
        /// bytes per field, and Write passes LEN − 1 as the character count after the length byte;
        /// for example 20 gives 1 + 19.
        /// </summary>
        public const int FILESTRINGLEN = 20;
        public const int DATANAMELEN = 62;
        public const int BARCODELEN = 62;
        public const int MISCINFOLEN = 62;
        public const int OPERATORLEN = 30;
        public const int DATETIMELEN = 30;
        public const int INSTMODELLEN = 10;
        public const int INLETLEN = 10;
        public const int METHODFILELEN = 20;
        public const int FILTERLEN = 10;
        /// <summary>
        /// Unicode slot widths in bytes, as Read consumes them. Each is one length byte plus an
        /// even count, and Write passes (ULEN − 1) / 2 as the character count: 511 − 256 = 255 and
        /// 21 − 11 = 10.
        /// </summary>
        public const int FILENUMBERULEN = 21;
        public const int FILESTRINGULEN = 511;
        public const int SAMPLENAMEULEN = 511;
        public const int BARCODEULEN = 511;
        public const int OPERATORULEN = 511;
        public const int DATETIMEULEN = 101;
        public const int INSTMODELULEN = 41;
        public const int INLETULEN = 41;
        public const int METHODFILEULEN = 511;
   
        #endregion

        // Header for GC file
        protected Byte FileNumStrLen;
        /// <summary>
        /// Write emits each length byte as stored rather than measuring its string, so whoever sets
        /// a string must keep its length byte in step.
        /// </summary>
        public string FileNumStr;
        protected Byte FileStrLen;
        public string FileStr = string.Empty;
        protected Byte SampleNameLen;
        public string SampleName = string.Empty;
        protected Byte BarcodeLen;
        public string Barcode = string.Empty;
        protected Byte OperatorLen;
        public string Operator = string.Empty;
        protected Byte DateTimeLen;
        public string DateTime = string.Empty;
        protected Byte InstModelLen;
        public string InstModel = string.Empty;
        protected Byte InletLen;
        public string Inlet = string.Empty;
        protected Byte MethodFileLen;
        public string MethodFile = string.Empty;
        // Part 2
        internal UInt32 FileType;
        /// <summary>
        /// Write writes these numeric fields in exactly this order, and Read reads them in the same
        /// order; inserting or reordering one shifts every later field in the file.
        /// </summary>
        internal UInt16 SeqIndex;
        internal UInt16 AlsBottle;
        internal UInt16 Replicate;
        internal UInt16 DirEntType;
        internal UInt32 DirOffset;
        internal UInt32 DataOffset;
        internal UInt32 RunTableOffset;
        internal UInt32 NormOffset;
        internal UInt16 ExtraRecords;
        internal UInt32 NumRecords;
        /// <summary>
        /// StartTime has default private access, so outside code reaches it only through
        /// set_StartTime and StartTimeInMilliseconds.
        /// </summary>
        UInt32 StartTime;
        internal UInt32 EndTime;
        internal UInt32 MaxSignal;
        internal UInt32 MinSignal;
        internal UInt32 MaxY;
        internal UInt32 MinY;
        internal UInt32 MaxZ;
        internal UInt32 MinZ;
        internal UInt32 Mode;
        internal UInt32 HeaderSize;
        internal UInt32 HeaderVersion;
        // Header for the Unicode File
        protected Byte MustangStampLen;
        protected string MustangStamp = string.Empty;

        // Header for the Unicode File
        protected Byte FileNumUStrLen;
        public string FileNumUStr = string.Empty;
        protected Byte FileUStrLen;
        public string FileUStr = string.Empty;
        protected Byte SampleNameUStrLen;
        public string SampleNameUStr = string.Empty;
        protected Byte BarcodeUStrLen;
        public string BarcodeUStr = string.Empty;
        protected Byte OperatorUStrLen;
        /// <summary>
        /// OperatorUStr and DateTimeUStr are internal while the other Unicode strings are public;
        /// outside the assembly they are set through set_Operator and set_DateTime.
        /// </summary>
        internal string OperatorUStr = string.Empty;
        protected Byte DateTimeUStrLen;
        internal string DateTimeUStr = string.Empty;
        protected Byte InstModelUStrLen;
        public string InstModelUStr = string.Empty;
        protected Byte InletUStrLen;
        public string InletUStr = string.Empty;
        protected Byte MethodFileUStrLen;
        public string MethodFileUStr = string.Empty;
        /// <summary>
        /// Nothing in this class assigns BadPad, so Write outputs it as 0 unless a subclass sets
        /// it.
        /// </summary>
        protected UInt32 BadPad;

        // Unused space to end of 4k header
        protected string UnusedFiller = string.Empty;

        #region Properties
        /// <summary>
        /// Reinterprets the 32 bits of StartTime exactly as stored as an IEEE single and widens the
        /// result to double; for example, stored bits 0x3F800000 give 1.0.
        /// </summary>
        internal double StartTimeInMilliseconds
        {
            get
            {
                return BitConverter.ToSingle(BitConverter.GetBytes(StartTime), 0);
            }
        }



        #endregion
        /// <summary>
        /// Seeds the identifying fields so that a new header can be written with no other calls.
        /// The file number goes into both the single-byte and Unicode slots, while the file string
        /// and the stamp go only to their own slots. Each length byte equals the length of its
        /// literal (3, 12, 19), and the numbers pass through Swab32 to match the form the setters
        /// store.
        /// </summary>
        public DataFileHeader7890U()
        {
            this.HeaderVersion = ByteDanceUtils.Swab32(1u);
            this.HeaderSize = ByteDanceUtils.Swab32(4096u);
            this.MinZ = ByteDanceUtils.Swab32(0u);
            this.MaxZ = ByteDanceUtils.Swab32(0u);
            this.Mode = ByteDanceUtils.Swab32(1u);
            FileNumStrLen = 3;
            FileNumStr = "179";
            DataOffset = ByteDanceUtils.Swab32(9u);

            FileNumUStrLen = 3;
            FileNumUStr = "179";

            FileUStrLen = 12;
            FileUStr = "GC DATA FILE";
            FileType = ByteDanceUtils.Swab32(179u);

            MustangStampLen = 19;
            MustangStamp = "Mustang ChemStation";
        }
        /// <summary>
        /// Emits the whole header to bw in file order, writing each length byte first and then the
        /// characters through the helper with the slot's character count. Numbers go out exactly as
        /// stored, with no byte swap at this point.
        /// </summary>
        public void Write(BinaryWriter bw)
        {
            bw.Write(FileNumStrLen);
            ByteDanceUtils.WriteSingleByteChars(bw, FileNumStr, FILENUMBERLEN-1);
            bw.Write(FileStrLen);
            ByteDanceUtils.WriteSingleByteChars(bw, FileStr, FILESTRINGLEN-1);
            bw.Write(SampleNameLen);
            ByteDanceUtils.WriteSingleByteChars(bw, SampleName, DATANAMELEN-1);
            bw.Write(BarcodeLen);
            ByteDanceUtils.WriteSingleByteChars(bw, Barcode, BARCODELEN-1);
            bw.Write(OperatorLen);
            ByteDanceUtils.WriteSingleByteChars(bw, Operator, OPERATORLEN-1);
            bw.Write(DateTimeLen);
            ByteDanceUtils.WriteSingleByteChars(bw, DateTime, DATETIMELEN-1);
            bw.Write(InstModelLen);
            ByteDanceUtils.WriteSingleByteChars(bw, InstModel, INSTMODELLEN-1);
            bw.Write(InletLen);
            ByteDanceUtils.WriteSingleByteChars(bw, Inlet, INLETLEN-1);
            bw.Write(MethodFileLen);
            ByteDanceUtils.WriteSingleByteChars(bw, MethodFile, METHODFILELEN-1);

            // BinaryWriter picks the overload from each field's declared type, so UInt16 fields
            // take two bytes and UInt32 fields take four; changing a field's type changes the
            // width of its slot.
            bw.Write(FileType);
            bw.Write(SeqIndex);
            bw.Write(AlsBottle);
            bw.Write(Replicate);
            bw.Write(DirEntType);
            bw.Write(DirOffset);
            bw.Write(DataOffset);
            bw.Write(RunTableOffset);
            bw.Write(NormOffset);
            bw.Write(ExtraRecords);
            bw.Write(NumRecords);
            bw.Write(StartTime);
            bw.Write(EndTime);
            bw.Write(MaxSignal);
            bw.Write(MinSignal);
            bw.Write(MaxY);
            bw.Write(MinY);
            bw.Write(MaxZ);
            bw.Write(MinZ);
            bw.Write(Mode);
            bw.Write(HeaderSize);
            bw.Write(HeaderVersion);


            // The counts in this block are (ULEN − 1) / 2. If the helper writes two bytes per
            // character, a length byte plus that many characters fills the ULEN bytes Read takes
            // for the same field; for example 1 + 2 × 50 = 101 for the date.
            bw.Write(FileNumUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, FileNumUStr, FILENUMBERULEN-11);

            bw.Write(FileUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, FileUStr, FILESTRINGULEN-256);

            bw.Write(SampleNameUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, SampleNameUStr, SAMPLENAMEULEN-256);

            bw.Write(BarcodeUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, BarcodeUStr, BARCODEULEN-256);

            bw.Write(OperatorUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, OperatorUStr, OPERATORULEN-256);

            bw.Write(DateTimeUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, DateTimeUStr, DATETIMEULEN-51);

            bw.Write(InstModelUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, InstModelUStr, INSTMODELULEN-21);

            bw.Write(InletUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, InletUStr, INLETULEN-21);

            bw.Write(MethodFileUStrLen);
            ByteDanceUtils.WriteUnicodeChars(bw, MethodFileUStr, METHODFILEULEN-256);

            // BadPad goes out as four bytes between the method file slot and the stamp.
            bw.Write(BadPad);

            // The 7890 header was further modified to replace the 6890 reserved stuff in the middle
            // of the pascal string with a "Mustang Chemstation" string to indicate that it was made on
            // a MSD ChemStation
            bw.Write(MustangStampLen);
            // The stamp's stored length byte (19) is written first, then the string with a fixed
            // count of 32.
            ByteDanceUtils.WriteUnicodeChars(bw, MustangStamp, 32);

            // The filler count is 4096 − 3154 = 942; UnusedFiller is empty by default, so the
            // helper receives an empty string with that count.
            ByteDanceUtils.WriteSingleByteChars(bw, UnusedFiller, 4096 - 3154);

        }


        #region Setters
        /// <summary>
        /// Each string setter fills only a Unicode slot and its length byte through
        /// SetPascalString. The matching single-byte field keeps its old value, and Write outputs
        /// both as they stand.
        /// </summary>
        internal void set_FileNum(string pwcFileNum)
        {
            ByteDanceUtils.SetPascalString(pwcFileNum, out FileNumUStrLen, out FileNumUStr); ;
        }

        internal void set_File(string pwcFile)
        {
            ByteDanceUtils.SetPascalString(pwcFile, out FileUStrLen, out FileUStr); ;
        }
        public void set_SampleName(string pwcSampleName)

        {
            ByteDanceUtils.SetPascalString(pwcSampleName, out SampleNameUStrLen, out SampleNameUStr); ;
        }

        public void set_Barcode(string pwcBarcode)
        {
            ByteDanceUtils.SetPascalString(pwcBarcode, out BarcodeUStrLen, out BarcodeUStr); ;
        }

        public void set_Operator(string pwcOperator)
        {
            ByteDanceUtils.SetPascalString(pwcOperator, out OperatorUStrLen, out OperatorUStr); ;
        }
        public void set_DateTime(string pwcDateTime)
        {
            ByteDanceUtils.SetPascalString(pwcDateTime, out DateTimeUStrLen, out DateTimeUStr); ;
        }

        public void set_InstrumentModel(string pwcInstrumentModel)
        {
            ByteDanceUtils.SetPascalString(pwcInstrumentModel, out InstModelUStrLen, out InstModelUStr); ;
        }

        public void set_Inlet(string pwcInlet)
        {
            ByteDanceUtils.SetPascalString(pwcInlet, out InletUStrLen, out InletUStr); ;
        }
        public void set_MethodFile(string pwcMethodFile)
        {
            ByteDanceUtils.SetPascalString(pwcMethodFile, out MethodFileUStrLen, out MethodFileUStr); ;
        }

        /// <summary>
        /// The int is narrowed to UInt16 before Swab16. In the default unchecked context, values
        /// outside 0..65535 keep only their low 16 bits, so 70000 becomes 4464 and −1 becomes
        /// 65535.
        /// </summary>
        public void set_ALSBottle(int iALSBottle)
        {
            UInt16 intalsBottle = (UInt16)iALSBottle;
            AlsBottle = ByteDanceUtils.Swab16(intalsBottle);
        }

        public void set_SequenceIndex(int iSequenceIndex)
        {
            UInt16 intreplicate = (UInt16)iSequenceIndex;
            SeqIndex = ByteDanceUtils.Swab16(intreplicate);
        }

        public void set_Replicate(int iReplicate)
        {
            UInt16 intreplicate = (UInt16)iReplicate;
            Replicate = ByteDanceUtils.Swab16(intreplicate);
        }

        /// <summary>
        /// The float setters copy the float's IEEE bit pattern into a UInt32 with BitConverter,
        /// with no numeric conversion, and then swap it; 1.0f has bits 0x3F800000 before Swab32.
        /// </summary>
        public void set_StartTime(float fStartTimeMsec)
        {
            UInt32 ui32 = BitConverter.ToUInt32(BitConverter.GetBytes(fStartTimeMsec), 0);
            StartTime = ByteDanceUtils.Swab32(ui32);
        }

        public void set_EndTime(float fEndTimeMsec)
        {
            UInt32 ui32 = BitConverter.ToUInt32(BitConverter.GetBytes(fEndTimeMsec), 0);
            EndTime = ByteDanceUtils.Swab32(ui32);
        }

        public void set_MaxY(float fMaxX)
        {
            UInt32 ui32 = BitConverter.ToUInt32(BitConverter.GetBytes(fMaxX), 0);
            MaxY = ByteDanceUtils.Swab32(ui32);
        }

        public void set_MinY(float fMinY)
        {
            UInt32 ui32 = BitConverter.ToUInt32(BitConverter.GetBytes(fMinY), 0);
            MinY = ByteDanceUtils.Swab32(ui32);
        }
        public void set_MaxSignal(float fMaxSignal)
        {
            UInt32 ui32 = BitConverter.ToUInt32(BitConverter.GetBytes(fMaxSignal), 0);
            MaxSignal = ByteDanceUtils.Swab32(ui32);
        }

        public void set_MinSignal(float fMinSignal)
        {
            UInt32 ui32 = BitConverter.ToUInt32(BitConverter.GetBytes(fMinSignal), 0);
            MinSignal = ByteDanceUtils.Swab32(ui32);
        }

        /// <summary>
        /// The count is already an unsigned 32-bit value, so it goes straight through Swab32 with
        /// no cast or bit copy.
        /// </summary>
        public void set_NumRecords(uint dwNumRecords)
        {
            NumRecords = ByteDanceUtils.Swab32(dwNumRecords);
        }




        #endregion

        /// <summary>
        /// Consumes the single-byte block (4, 20, 62, 62, 30, 30, 10, 10, 20 bytes), the numeric
        /// block and the Unicode block, in that order. It stops after the method file slot, leaving
        /// the stream before the pad word. It assigns only the strings and numbers, never the
        /// length-byte fields.
        /// </summary>
        internal void Read(System.IO.BinaryReader binaryReader)
        {
            System.Byte[] bInBuffer = new System.Byte[256];

            // Read part 1 of header
            bInBuffer = binaryReader.ReadBytes(4);
            // ReadBytes returns a shorter array at end of stream instead of throwing, so a
            // truncated file gets as far as the numeric reads, where ReadUInt32 and ReadUInt16
            // throw EndOfStreamException.
            FileNumStr = ByteDanceUtils.PascalToCString(bInBuffer);
            bInBuffer = binaryReader.ReadBytes(20);
            FileStr = ByteDanceUtils.PascalToCString(bInBuffer);


            //SampleName is used to label the sample.  Possible to store an alias here.
            bInBuffer = binaryReader.ReadBytes(62);
            SampleName = ByteDanceUtils.PascalToCString(bInBuffer);

            // The barcode is a unique identifier, possibly embedded by a
            // barcode reader on the auto sampler.  Usually blank.
            bInBuffer = binaryReader.ReadBytes(62);
            Barcode = ByteDanceUtils.PascalToCString(bInBuffer);

            // The OperatorName isn't filled in.  But the name of the person logged into the instrument is
            // filled in.
            bInBuffer = binaryReader.ReadBytes(30);
            Operator = ByteDanceUtils.PascalToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(30);
            DateTime = ByteDanceUtils.PascalToCString(bInBuffer);

            // 6890 or 7890, etc.
            bInBuffer = binaryReader.ReadBytes(10);
            InstModel = ByteDanceUtils.PascalToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(10);
            Inlet = ByteDanceUtils.PascalToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(20);
            MethodFile = ByteDanceUtils.PascalToCString(bInBuffer);

            // Each number passes through Swab32 or Swab16 before storage, so StartTime and EndTime
            // hold bit patterns here, not float values.
            FileType = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());

            // These are supposed be 16bit ints even on a 32-bit system
            SeqIndex = ByteDanceUtils.Swab16(binaryReader.ReadUInt16()); // 1-based sequence index
            AlsBottle = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            Replicate = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            DirEntType = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            DirOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32()); // byte file offset
            DataOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32()); // byte file offset
            RunTableOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32()); // byte file offset
            NormOffset = ByteDanceUtils.Swab32(binaryReader.ReadUInt32()); // byte file offset
            ExtraRecords = ByteDanceUtils.Swab16(binaryReader.ReadUInt16());
            NumRecords = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());


            StartTime = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            EndTime = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());


            MaxSignal = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            MinSignal = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            MaxY = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            MinY = ByteDanceUtils.Swab32(binaryReader.ReadUInt32()); // 32bit swapped integer
            MaxZ = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            MinZ = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            Mode = ByteDanceUtils.Swab32(binaryReader.ReadUInt32()); // 1 for profiled 
            HeaderSize = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());
            HeaderVersion = ByteDanceUtils.Swab32(binaryReader.ReadUInt32());


            // Read part 2 of header (many unused fields)
            bInBuffer = binaryReader.ReadBytes(FILENUMBERULEN);
            // The Unicode slots are read by byte width straight after HeaderVersion with no seek,
            // so their position depends on the earlier blocks being read in full.
            FileNumUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(FILESTRINGULEN);
            FileUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(SAMPLENAMEULEN);
            SampleNameUStr = ByteDanceUtils.PascalUToCString(bInBuffer);


            bInBuffer = binaryReader.ReadBytes(BARCODEULEN);
            BarcodeUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(OPERATORULEN);
            OperatorUStr = ByteDanceUtils.PascalUToCString(bInBuffer);


            bInBuffer = binaryReader.ReadBytes(DATETIMEULEN);

            DateTimeUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(INSTMODELULEN);
            InstModelUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(INLETULEN);
            InletUStr = ByteDanceUtils.PascalUToCString(bInBuffer);

            bInBuffer = binaryReader.ReadBytes(METHODFILEULEN);
            MethodFileUStr = ByteDanceUtils.PascalUToCString(bInBuffer);
        }

    }

}
