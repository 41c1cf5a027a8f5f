/*
 * Holds the header of a 5890 signal file, filled by GC5890DataFile: ReadCommon5890Header stores
 * the byte-swapped fixed fields, and for subtypes 108 and 130 ReadUnicodeHeader then overwrites
 * the strings and sets the header size and version.
 */
using System; 

namespace Agilent.MassSpectrometry.MSDChem
{
    class DataFileHeader5890U
    {
        /// <summary>
        /// Byte widths of the fixed fields ReadCommon5890Header reads in turn, such as 4 for the
        /// file number and 62 for the sample name.
        /// </summary>
        public const int FILENUMBERLEN      =  4;
        public const int FILESTRINGLEN      = 20;
        public const int DATANAMELEN        = 62;
        public const int BARCODELEN         = 62;
        public const int MISCINFOLEN        = 62;
        public const int OPERATORLEN        = 30;
        public const int DATETIMELEN        = 30;
        public const int INSTMODELLEN       = 10;
        public const int INLETLEN           = 10;
        public const int METHODFILELEN      = 20;
        public const int FILTERLEN          = 10;

        /// <summary>
        /// Each is twice a character count ReadUnicodeHeader reads, plus one: 255 chars gives 511,
        /// 50 gives 101.
        /// </summary>
        public const int FILENUMBERULEN     = 21;
        public const int FILESTRINGULEN     = 511;
        public const int SAMPLENAMEULEN     = 511;
        public const int BARCODEULEN        = 511;
        public const int OPERATORULEN       = 511;
        public const int DATETIMEULEN       = 101;
        public const int INSTMODELULEN      = 41;
        public const int INLETULEN          = 41;
        public const int METHODFILEULEN     = 511;

        public string FileNumStr;
        public string FileStr;
        public string SampleName;
        public string Barcode;
        public string Operator;
        public string DateTime;
        public string InstModel;
        public string Inlet;
        public string MethodFile;

        public UInt32 FileType;
        public UInt16 SeqIndex;
        public UInt16 AlsBottle;
        public UInt16 Replicate;
        public UInt16 DirEntType;
        public UInt32 DirOffset;
        public UInt32 DataOffset;
        public UInt32 RunTableOffset;
        public UInt32 NormOffset;
        public UInt16 ExtraRecords;
        public UInt32 NumRecords;
        /// <summary>
        /// OpenRead treats both times as milliseconds. It skips points before StartTime and stops
        /// after EndTime.
        /// </summary>
        public Int32 StartTime;
        public Int32 EndTime;
        public UInt32 MaxSignal;
        public UInt32 MinSignal;
        public UInt32 MaxY;
        public UInt32 MinY;
        public UInt32 MaxZ;
        public UInt32 MinZ;
        public UInt32 Mode;
        /// <summary>
        /// Only ReadUnicodeHeader sets these, so other subtypes leave them 0.
        /// </summary>
        public UInt32 HeaderSize;
        public UInt32 HeaderVersion;
    }

}
