/*
 * Holds the standard file header of a binary data file and converts it to and from the fixed byte
 * layout at the start of the file. The location-based constructor maps a sample location to the
 * header's bottle numbers. WriteStandardFileHeader and ReadStandardFileHeader handle the same
 * fields in the same order, all big-endian, after a 244-byte preamble made of a length-prefixed
 * three-character type code and zero filler. Both report success only when the stream ends exactly
 * at FileOffsetEndOfStandardHeader.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using Agilent.CyvaVik.RawData;

namespace Agilent.CyvaVik.RawData
{
    public class HeaderData
    {
        /// <summary>
        /// Byte offsets from the start of the file. The standard header ends at 318 (244 preamble
        /// bytes plus 74 bytes of fields), and DirOffset and NumRecords start at 260 and 278 within
        /// it.
        /// </summary>
        internal const int FileOffsetEndOfStandardHeader = 318;
        internal const int FileOffsetEndOfUnicodeHeader = 4096;
        internal const int FileOffsetEndOfSignalInfo = 6144;
        internal const int FileOffsetStandardHeaderDirOffset = 260;
        internal const int FileOffsetStandardHeaderNumRecords = 278;
        internal const int FileOffsetSignalInfoMin1 = 4114;
        internal const int FileOffsetDetectorType = 3134;
        /// <summary>
        /// Stored as the bottle number when the location is not numeric.
        /// </summary>
        internal const int AlsBottleInvalidNumber29998 = -29998;

        #region Constructor
        public HeaderData()
        {
            this.StandardFileHeader2D = new StandardFileHeader2D();
        }

        /// <summary>
        /// Example: location "12" sets AlsBottleX and AlsBottle to 12; "40000" keeps 40000 in
        /// AlsBottleX but sets the 16-bit AlsBottle to 0; a non-numeric location such as "A1"
        /// stores -29998 in both.
        /// </summary>
        public HeaderData(string location, short sequenceLine, short replicate)
        {
            this.StandardFileHeader2D = new StandardFileHeader2D();

            // if location contains alphanumerics just supply a invalid bottle number
            int locNo = 0;
            if (Int32.TryParse(location, out locNo))
                locNo = Int32.Parse(location, CultureInfo.InvariantCulture);
            else
                locNo = AlsBottleInvalidNumber29998;


            this.StandardFileHeader2D.AlsBottleX = locNo;
            this.StandardFileHeader2D.SeqIndex = sequenceLine;
            // if the bottle number is too high as integer16, reset it 0
            if (Math.Abs(locNo) >= 32767)
                locNo = 0;
            // The reset above keeps values that reach the 16-bit limit out of Convert.ToInt16,
            // which would otherwise throw for them.
            this.StandardFileHeader2D.AlsBottle = Convert.ToInt16(locNo);
            this.StandardFileHeader2D.Replicate = replicate;

            // Offsets, extra records and the Z range start at zero here; fields not set in this
            // constructor keep their StandardFileHeader2D initial values.
            this.StandardFileHeader2D.RunTableOffset = 0;
            this.StandardFileHeader2D.NormOffset = 0;
            this.StandardFileHeader2D.ExtraRecords = 0;

            this.StandardFileHeader2D.MaxZ = 0;
            this.StandardFileHeader2D.MinZ = 0;
            this.StandardFileHeader2D.Mode = 0;
        }
        #endregion

        #region Properties
        public StandardFileHeader2D StandardFileHeader2D { get; set; }

        #endregion

        #region Read/Write methods

        /// <summary>
        /// fileType must have at least three characters, each converted to a single byte. The
        /// header is written from the writer's current position, so the method returns true only
        /// when writing began at offset 0 and ended at 318.
        /// </summary>
        internal bool WriteStandardFileHeader(BinWriter binWriter, string fileType)
        {
            // Length prefix for the type code; ReadStandardFileHeader rejects any file whose first
            // byte is not 3.
            byte bwrite = 3;
            binWriter.Write(bwrite);
            byte[] fTypeDef = new byte[3];
            fTypeDef[0] = Convert.ToByte(fileType[0]);
            fTypeDef[1] = Convert.ToByte(fileType[1]);
            fTypeDef[2] = Convert.ToByte(fileType[2]);
            binWriter.Write(fTypeDef);
            binWriter.WriteFiller(240);

            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.AlsBottleX);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.FileType);
            binWriter.WriteBigEndianInt16(this.StandardFileHeader2D.SeqIndex);
            binWriter.WriteBigEndianInt16(this.StandardFileHeader2D.AlsBottle);
            binWriter.WriteBigEndianInt16(this.StandardFileHeader2D.Replicate);
            binWriter.WriteBigEndianInt16(this.StandardFileHeader2D.DirEntType);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.DirOffset);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.DataOffset);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.RunTableOffset);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.NormOffset);
            binWriter.WriteBigEndianInt16(this.StandardFileHeader2D.ExtraRecords);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.NumRecords);
            // A missing StartTime is written as 0, so it reads back as 0 rather than null.
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.StartTime.HasValue?this.StandardFileHeader2D.StartTime.Value:0);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.EndTime);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.MaxSignal);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.MinSignal);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.MaxY);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.MinY);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.MaxZ);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.MinZ);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.Mode);

            if (binWriter.BaseStream.Position == FileOffsetEndOfStandardHeader)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Always seeks to offset 0 first. It returns false when the first byte is not 3 or when
        /// the type code differs from expectedFileType, ignoring case, and a null or empty
        /// expectedFileType accepts any type. FileTypeDefinition is already set when the type check
        /// fails.
        /// </summary>
        internal bool ReadStandardFileHeader(BinReader binReader, string expectedFileType)
        {
            binReader.BaseStream.Seek(0, SeekOrigin.Begin);
            byte count = binReader.ReadByte();
            if (count != 3)
                return false;
            byte[] fTypeDef = binReader.ReadBytes(count);
            char[] fType = new char[3];
            for (int i = 0; i < count; i++)
            {
                fType[i] = Convert.ToChar(fTypeDef[i]);
            }
            this.StandardFileHeader2D.FileTypeDefinition = new string(fType, 0, 3);
            if (!String.IsNullOrEmpty(expectedFileType))
            {
                if (String.Compare(this.StandardFileHeader2D.FileTypeDefinition, expectedFileType, StringComparison.OrdinalIgnoreCase) != 0)
                    return false;

            }
            
            //we can jump forward to important content
            binReader.BaseStream.Seek(244, SeekOrigin.Begin);
            // Offset 244 skips the type code and the 240 filler bytes written by
            // WriteStandardFileHeader.
            this.StandardFileHeader2D.AlsBottleX = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.FileType = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.SeqIndex = binReader.ReadBigEndianInt16();
            this.StandardFileHeader2D.AlsBottle = binReader.ReadBigEndianInt16();
            this.StandardFileHeader2D.Replicate = binReader.ReadBigEndianInt16();
            this.StandardFileHeader2D.DirEntType = binReader.ReadBigEndianInt16();
            this.StandardFileHeader2D.DirOffset = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.DataOffset = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.RunTableOffset = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.NormOffset = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.ExtraRecords = binReader.ReadBigEndianInt16();
            this.StandardFileHeader2D.NumRecords = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.StartTime = binReader.ReadBigEndianFloat();
            this.StandardFileHeader2D.EndTime = binReader.ReadBigEndianFloat();
            this.StandardFileHeader2D.MaxSignal = binReader.ReadBigEndianFloat();
            this.StandardFileHeader2D.MinSignal = binReader.ReadBigEndianFloat();
            this.StandardFileHeader2D.MaxY = binReader.ReadBigEndianFloat();
            this.StandardFileHeader2D.MinY = binReader.ReadBigEndianFloat();
            this.StandardFileHeader2D.MaxZ = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.MinZ = binReader.ReadBigEndianInt32();
            this.StandardFileHeader2D.Mode = binReader.ReadBigEndianInt32();

            // Confirms that exactly the 74 field bytes after offset 244 were consumed.
            if (binReader.BaseStream.Position == FileOffsetEndOfStandardHeader)
                return true;
            else
                return false;
        }

        #endregion 
    }
}
