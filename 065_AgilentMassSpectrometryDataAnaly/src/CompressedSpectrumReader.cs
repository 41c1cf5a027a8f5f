using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Diagnostics.CodeAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;
using System.IO.Compression;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{  
    /// <summary>
    /// Reads one compressed spectrum record at a time through a sliding read-only view of a
    /// memory-mapped file. Set CompressedByteCount and FileOffset before each Read or ReadBytes
    /// call.
    /// </summary>
    internal class CompressedSpectrumReader : ISpectrumReader, IDisposable
    {
        private const long DEFAULT_OFFSET = 0;

        // lower this if Out-Of-Memory occurs because that is probably the default view size for Memory-mapped Files!!
        private const long DEFAULT_VIEW_SIZE = 128L * 1024 * 1024;
        private string _spectrumFilePath;
        private MemoryMappedFile _mappedFile;

        private MemoryMappedViewStream _memoryStream;
        private DeflateStream _reader;
        private long _fileSize;            // File size in bytes.
        private long _viewOffset;          // View offset in bytes.
        private long _viewSize;            // View size in bytes.
        private long _requestedViewSize;   // Requested view size in bytes.

        private int _compressedByteCount;

        private CompressionScheme _compressionType;

        // compression algorithms
        private LzfCompression _lzfCompression;
        private RlzByteCompression _rlzCompression;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedSpectrumReader"/> class.
        /// </summary>
        /// <param name="spectrumFilePath">Path of the souce spectrum file.</param>
        /// <param name="compressionType">Compression scheme of the spectrum file.</param>
        internal CompressedSpectrumReader(string spectrumFilePath, CompressionScheme compressionType)
            : this(spectrumFilePath, DEFAULT_OFFSET, DEFAULT_VIEW_SIZE, compressionType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompressedSpectrumReader"/> class.
        /// </summary>
        /// <param name="spectrumFilePath">Path of the souce spectrum file.</param>
        /// <param name="viewOffset">Offset for the view into the file.</param>
        /// <param name="viewSize">Size of the view into the file.</param>
        /// <param name="compressionType">Compression scheme of the spectrum file.</param>
        internal CompressedSpectrumReader(string spectrumFilePath, long viewOffset, long viewSize, CompressionScheme compressionType)
        {
            this._spectrumFilePath = spectrumFilePath;

            // initially open the memory mapped view with the entire file
            this._mappedFile = MemoryMappedFile.CreateFromFile(
                    fileStream: new FileStream(spectrumFilePath, FileMode.Open, FileAccess.Read, FileShare.Read),
                    mapName: null,
                    capacity: this._fileSize,
                    access: MemoryMappedFileAccess.Read,
                    memoryMappedFileSecurity: null,
                    inheritability: HandleInheritability.None,
                    leaveOpen: false
            );
            // Example: with a 300 MiB file and a default 128 MiB view, _requestedViewSize is 128
            // MiB. At offset 250 MiB, _viewSize is clipped to 50 MiB. An offset past the end gives
            // a negative size, and CreateViewStream throws.
            this._fileSize = new FileInfo(spectrumFilePath).Length;
            this._viewOffset = viewOffset;
            this._requestedViewSize = Math.Min(viewSize, this._fileSize);
            this._viewSize = Math.Min(viewSize, this._fileSize - viewOffset);
            this._memoryStream = this._mappedFile.CreateViewStream(this._viewOffset, this._viewSize, MemoryMappedFileAccess.Read);

            this._compressionType = compressionType;

            // prepare the appropriate compression algorithm
            switch (compressionType)
            {
                case CompressionScheme.LZF:
                    _lzfCompression = new LzfCompression();
                    break;
                case CompressionScheme.RLZ:
                    _rlzCompression = new RlzByteCompression();
                    break;
                case CompressionScheme.DEFLATE:
                    break;
                default:
                    // Any other scheme fails at construction, so the read methods never reach a
                    // scheme with no decompressor.
                    throw new ApplicationException(string.Format(Resources.Msg_UnsupportedCompressionScheme, compressionType.ToString()));
            }
        }

        #region IDisposable

        /// <summary>
        /// Free any resources currently allocated to this instance
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification = "This won't be derived from by design")]
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        /// <summary>
        /// Free any resources currently allocated to this instance
        /// </summary>
        /// <param name="disposing">True if called Dispose, False if called by the finalizer</param>
        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_reader != null)
                {
                    _reader.Close();
                    _reader.Dispose();
                }

                this._memoryStream.Dispose();
                this._mappedFile.Dispose();
            }
        }
        #endregion


        public int ReadInt32()
        {
            throw new NotSupportedException();
        }

        public float ReadSingle()
        {
            throw new NotSupportedException();
        }

        public double ReadDouble()
        {
            throw new NotSupportedException();
        }

        public byte[] ReadBytes(int count)
        {
            // Remaps only when the next _compressedByteCount bytes would run past the current
            // view.
            this.EnsureDataIsMapped(this._compressedByteCount);

            byte[] outbuf = new byte[count];
            byte[] inbuf;

            switch (_compressionType)
            {
                case CompressionScheme.LZF:
                    inbuf = new byte[this._compressedByteCount];
                    this._memoryStream.Read(inbuf, 0, this._compressedByteCount);
                    // For LZF the length of outbuf, taken from count, is the expected decompressed
                    // size.
                    this._lzfCompression.DecompressToBuffer(inbuf, this._compressedByteCount, outbuf);
                    break;
                case CompressionScheme.RLZ:

                    inbuf = new byte[this._compressedByteCount];
                    this._memoryStream.Read(inbuf, 0, this._compressedByteCount);

                    // 16KB block size for the decompressed RLZ data
                    outbuf = this._rlzCompression.DecompressSpecRecord(inbuf, 16);
                    
                    break;
                case CompressionScheme.DEFLATE:
                    // For DEFLATE a new stream is created over the view at its current position on
                    // every call. _compressedByteCount affects only the mapping check.
                    this._reader = new DeflateStream(this._memoryStream, CompressionMode.Decompress);
                    int total = 0, n;
                    while (total < count && (n = this._reader.Read(outbuf, total, count - total)) > 0)
                    {
                        total += n;
                    }
                    break;
            }
            return outbuf;
        }

        public void Read(byte[] array)
        {
            this.EnsureDataIsMapped(this._compressedByteCount);
            byte[] inbuf;

            switch (_compressionType)
            {
                case CompressionScheme.LZF:
                    inbuf = new byte[this._compressedByteCount];
                    this._memoryStream.Read(inbuf, 0, this._compressedByteCount);
                    this._lzfCompression.DecompressToBuffer(inbuf, this._compressedByteCount, array);
                    break;
                case CompressionScheme.RLZ:

                    inbuf = new byte[this._compressedByteCount];
                    this._memoryStream.Read(inbuf, 0, this._compressedByteCount);

                    // 16KB block size for the decompressed RLZ data
                    byte[] outbuf = this._rlzCompression.DecompressSpecRecord(inbuf, 16);
                    // array must hold at least outbuf.Length bytes; otherwise BlockCopy throws
                    // ArgumentException.
                    Buffer.BlockCopy(outbuf, 0, array, 0, outbuf.Length);
                    
                    break;
                case CompressionScheme.DEFLATE:
                    this._reader = new DeflateStream(this._memoryStream, CompressionMode.Decompress);
                    int total = 0, n;
                    while (total < array.Length && (n = this._reader.Read(array, total, array.Length - total)) > 0)
                    {
                        total += n;
                    }
                    break;
            } }

        public void Read(int[] array)
        {
            throw new NotSupportedException();
        }

        public void Read(float[] array)
        {
            throw new NotSupportedException();
        }

        public void Read(double[] array)
        {
            throw new NotSupportedException();
        }

        public long FileOffset
        {
            get
            {
                // Converts the view-relative position into an absolute file offset.
                return this._memoryStream.Position + this._viewOffset;
            }
            set
            {
                // The target offset relative to the current view. Outside the range 0 to
                // _viewSize, the file is remapped.
                long newOffset = value - this._viewOffset;

                // mapped region breach
                if (newOffset < 0 || newOffset >= this._viewSize)
                {
                    // reset the new view offset
                    this._viewOffset = value;

                    if (this._reader != null)
                    {
                        this._reader.Close();
                        this._reader.Dispose();
                    }

                    // Seeking backwards restores the requested size, because remapping otherwise
                    // only shrinks the view. Example: a 50 MiB tail view grows back to 128 MiB
                    // when moved to offset 0.
                    if (newOffset < 0)
                    {
                        this._viewSize = this._requestedViewSize;
                    }

                    // ensure viewSize does not breach the file size
                    this._viewSize = Math.Min(this._viewSize, this._fileSize - this._viewOffset);  // viewSize can only go down

                    // map newly viewSize into memory
                    this._memoryStream.Dispose();
                    this._memoryStream = this._mappedFile.CreateViewStream(this._viewOffset, this._viewSize, MemoryMappedFileAccess.Read);

                    // set file offset
                    this._memoryStream.Position = 0;
                }
                else
                {
                    // set file offset
                    this._memoryStream.Position = newOffset;
                }

            }
        }

        /// <summary>
        /// Must be set before each Read or ReadBytes call. It is the stored (compressed) length of
        /// the next record.
        /// </summary>
        public int CompressedByteCount
        {
            set { this._compressedByteCount = value; }
        }

        private void EnsureDataIsMapped(int lengthInBytes)
        {
            if (this._memoryStream.Position + lengthInBytes > this._viewSize)
            {

                // The new view starts at the current absolute position, so Position 0 of the new
                // stream is the same file byte as before.
                this._viewOffset = this._viewOffset + this._memoryStream.Position;

                if (this._reader != null)
                {
                    this._reader.Close();
                    this._reader.Dispose();
                }

                // The size is clipped to the bytes that remain in the file from the new offset.
                this._memoryStream.Dispose();
                this._viewSize = Math.Min(this._viewSize, this._fileSize - this._viewOffset);  // viewSize can only go down
                this._memoryStream = this._mappedFile.CreateViewStream(this._viewOffset, this._viewSize, MemoryMappedFileAccess.Read);
            }
        }
    }
}
