using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Standard ChemStation 2D signal header
    /// </summary>
    public class StandardFileHeader2D
    {
        /// <summary>
        /// Byte ranges in the trailing comments are positions in the file header. A field's C# type
        /// can be wider than its slot: AlsBottleX and FileType are ints over two-byte ranges, so
        /// values needing more than 16 bits cannot have come from those slots.
        /// </summary>
        private string ms_strTypeDefinition;       // type definition (bytes 0-9) is string representation of file type
        private int m_iAlsBottleX;                  // ALS vial position (bytes 14-15)
        private int m_iFileType;                    // type of file (read/write access, network access)(bytes 16-17)
        /// <summary>
        /// SeqIndex, AlsBottle and Replicate are shorts over two-byte slots, so each holds −32768
        /// to 32767.
        /// </summary>
        private short m_i16SeqIndex;                // run number within sequence (bytes 18-19)
        private short m_i16AlsBottle;               // ALS vial position (bytes 20-21)
        private short m_i16Replicate;               // replicate in sequence(bytes 22-23)
        private short m_i16DirEntType;              // type of directory entry (bytes 26-27)
        /// <summary>
        /// The offsets are signed 32-bit, matching their four-byte slots. A slot value above
        /// int.MaxValue shows up here as a negative number when read as a signed int.
        /// </summary>
        private int m_iDirOffset;                   // offset of directory structure (bytes 28-31)
        private int m_iDataOffset;                  // offset of data structure(bytes 32-35)
        private int m_iRunTableOffset;              // offset of runtable structure (bytes 36-39)
        private int m_iNormOffset;                  // offset of normalization structure (bytes 40-43)
        /// <summary>
        /// A short, so at most 32767 extra records can be counted. NumRecords below is an int over
        /// four bytes.
        /// </summary>
        private short m_i16ExtraRecords;            // number of extra records (bytes 44-45)
        private int m_i32NumRecords;                // number of spectra (bytes 54-57)
        /// <summary>
        /// Null when the file has no start time, so callers must test HasValue before reading
        /// Value. EndTime, by contrast, is never null and reads 0 when unset.
        /// </summary>
        private float? m_f32StartTime;              // start time in minutes (bytes 64-67), null if non-existent
        /// <summary>
        /// A float keeps about 7 significant digits, so a time of 12.3456789 minutes is held as
        /// about 12.34568.
        /// </summary>
        private float m_f32EndTime;                 // end time in minutes (bytes 68-71)
        private float m_f32MaxSignal;               // maximum (bytes 72-75)
        private float m_f32MinSignal;               // minimum (bytes 76-79)
        /// <summary>
        /// MaxY and MinY are float, unlike MaxZ and MinZ which are int, so moving a value between
        /// the pairs needs a cast that drops any fraction.
        /// </summary>
        private float m_iMaxY;                      // wavelength position of most intense peak (bytes 176-179) in nm
        private float m_iMinY;                      // wavelength position of smallest peak (bytes 180-183) in nm
        private int m_iMaxZ;
        private int m_iMinZ;
        private int m_iMode;


        /// <summary>
        /// Gets or sets the 10-byte string representation of the file type. 
        /// </summary>
        public string FileTypeDefinition
        {
            get { return ms_strTypeDefinition; }
            // Only code in this assembly can set the type string; other callers can only read it.
            internal set { ms_strTypeDefinition = value; }
        }

        /// <summary>
        /// The position of the sample in the autosampler.
        /// </summary>
        /// <remarks>
        /// Only set on 2D signals from a 2-dimensional chromatography methods.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Als", Justification = "Stick with ChemStation identifiers")]
        public int AlsBottleX
        {
            get { return m_iAlsBottleX; }
            set { m_iAlsBottleX = value; }
        }

        /// <summary>
        /// Gets or sets the type of file (8-bit value).
        /// </summary>
        /// <remarks>
        /// Used to denote network access status (local or remote drive)
        /// as well as read/write status (read-only, write-only or read/write)
        /// </remarks>
        public int FileType
        {
            get { return m_iFileType; }
            set { m_iFileType = value; }
        }

        /// <summary>
        /// Gets or sets the sequence index.
        /// </summary>
        /// <remarks>
        /// Not used for 2D data; valid only for 3D data.
        /// </remarks>
        public short SeqIndex
        {
            get { return m_i16SeqIndex; }
            set { m_i16SeqIndex = value; }
        }

        /// <summary>
        /// Gets or sets the ALS bottle.
        /// </summary>
        /// <remarks>
        /// Used instead of AlsBottleX for non-2D analyses.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Als", Justification = "Stick with ChemStation identifiers")]
        public short AlsBottle
        {
            get { return m_i16AlsBottle; }
            set { m_i16AlsBottle = value; }
        }

        /// <summary>
        /// Gets or sets the replicate value.
        /// </summary>
        /// <remarks>
        /// This was set for 3D rev_a files only. File reader implementations are
        /// optionally permitted ignore this value.
        /// </remarks>
        public short Replicate
        {
            get { return m_i16Replicate; }
            set { m_i16Replicate = value; }
        }

        /// <summary>
        /// Gets or sets the directory entry type.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dir", Justification = "Stick with ChemStation identifiers")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Ent")]
        public short DirEntType
        {
            get { return m_i16DirEntType; }
            set { m_i16DirEntType = value; }
        }

        /// <summary>
        /// Gets or sets the offset of the directory structure (at >=512)
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Dir", Justification = "Stick with ChemStation identifiers")]
        public int DirOffset
        {
            get { return m_iDirOffset; }
            set { m_iDirOffset = value; }
        }

        /// <summary>
        /// Gets or sets the offset of the data structure.
        /// </summary>
        public int DataOffset
        {
            get { return m_iDataOffset; }
            set { m_iDataOffset = value; }
        }

        /// <summary>
        /// Gets or sets the offset of the run table structure.
        /// </summary>
        /// <remarks>
        /// Not used for 2D data; valid only for 3D data sets.
        /// </remarks>
        public int RunTableOffset
        {
            get { return m_iRunTableOffset; }
            set { m_iRunTableOffset = value; }
        }

        /// <summary>
        /// Gets or sets the offset of the normalization structure.
        /// </summary>
        public int NormOffset
        {
            get { return m_iNormOffset; }
            set { m_iNormOffset = value; }
        }

        /// <summary>
        /// Gets or sets the number of extra records after the start of the data structure
        /// </summary>
        public short ExtraRecords
        {
            get { return m_i16ExtraRecords; }
            set { m_i16ExtraRecords = value; }
        }

        /// <summary>
        /// Gets or sets the number of spectra.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Num")]
        public int NumRecords
        {
            get { return m_i32NumRecords; }
            set { m_i32NumRecords = value; }
        }

        /// <summary>
        /// Gets or sets the start time for the trace in minutes.
        /// </summary>
        /// <remarks>
        /// Not used for 2D data; valid only for 3D data sets.
        /// </remarks>
        public float? StartTime
        {
            get { return m_f32StartTime; }
            set { m_f32StartTime = value; }
        }

        /// <summary>
        /// Gets or sets the end time for the trace in minutes.
        /// </summary>
        public float EndTime
        {
            get { return m_f32EndTime; }
            set { m_f32EndTime = value; }
        }

        /// <summary>
        /// Gets or sets the max signal value.
        /// </summary>
        public float MaxSignal
        {
            get { return m_f32MaxSignal; }
            set { m_f32MaxSignal = value; }
        }

        /// <summary>
        /// Gets or sets the min signal value.
        /// </summary>
        public float MinSignal
        {
            get { return m_f32MinSignal; }
            set { m_f32MinSignal = value; }
        }

        /// <summary>
        /// Gets or sets the wavelength value of the highest Y value in the trace.
        /// </summary>
        public float MaxY
        {
            get { return m_iMaxY; }
            set { m_iMaxY = value; }
        }

        /// <summary>
        /// Gets or sets the wavelength value of the lowest Y value in the trace.
        /// </summary>
        public float MinY
        {
            get { return m_iMinY; }
            set { m_iMinY = value; }
        }

        /// <summary>
        /// Gets or sets the maximum Z.
        /// </summary>
        public int MaxZ
        {
            get { return m_iMaxZ; }
            set { m_iMaxZ = value; }
        }

        /// <summary>
        /// Gets or sets the minimum Z.
        /// </summary>
        public int MinZ
        {
            get { return m_iMinZ; }
            set { m_iMinZ = value; }
        }

        /// <summary>
        /// Gets or sets the acquisition mode.
        /// </summary>
        public int Mode
        {
            get { return m_iMode; }
            set { m_iMode = value; }
        }
    }
}
