using System;
using System.IO;
using System.IO.MemoryMappedFiles;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Implementation of the ISpectrumReader interface to access a spectrum file using memory-mapped virtual memory
    /// </summary>
    internal class MappedSpectrumReader : ISpectrumReader, IDisposable
    {
        private const long DEFAULT_OFFSET = 0;
        /// <summary>
        /// Only this much of the file is mapped at once; the constructor caps it at the file
        /// length.
        /// </summary>
        private const long DEFAULT_VIEW_SIZE = 1024 * 1024 * 128; // 128MB

        private string _spectrumFilePath;
        private MemoryMappedFile _mappedFile;
        private MemoryMappedViewAccessor _view;
        private long _fileSize;
        private long _viewOffset;
        private long _viewSize;
        private long _requestedViewSize;
        private long _viewEndOffset;
        private long _currentOffset;

        internal MappedSpectrumReader(string spectrumFilePath) 
            : this(spectrumFilePath, DEFAULT_OFFSET, DEFAULT_VIEW_SIZE) { }

        internal MappedSpectrumReader(string spectrumFilePath, long viewOffset) 
            : this(spectrumFilePath, viewOffset, DEFAULT_VIEW_SIZE) { }

        /// <summary>
        /// _currentOffset is relative to the start of the view; the absolute position is
        /// _viewOffset + _currentOffset. The file is opened with FileShare.Read so other readers
        /// can open it too.
        /// </summary>
        internal MappedSpectrumReader(string spectrumFilePath, long viewOffset, long viewSize)
        {
            _spectrumFilePath = spectrumFilePath;
            _fileSize = new FileInfo(spectrumFilePath).Length;
            _viewOffset = viewOffset;
            _requestedViewSize = viewSize;
            _viewSize = Math.Min(viewSize, _fileSize - viewOffset);
            _viewEndOffset = viewOffset + viewSize;
            _currentOffset = 0;

            // leaveOpen is false, so disposing the mapped file also closes the FileStream.
            _mappedFile = MemoryMappedFile.CreateFromFile(
                new FileStream(spectrumFilePath, FileMode.Open, FileAccess.Read, FileShare.Read),
                null,
                _fileSize,
                MemoryMappedFileAccess.Read,
                null,
                HandleInheritability.None,
                false);

            _view = _mappedFile.CreateViewAccessor(_viewOffset, _viewSize, MemoryMappedFileAccess.Read);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The view is released before the mapping it was created from.
                _view.Dispose();
                _mappedFile.Dispose();
            }
        }

        #region ISpectrumReader Members

        /// <summary>
        /// Reads a 4-byte signed integer from the current file position and advances the position by four bytes.
        /// </summary>
        /// <returns>A 4-byte signed integer read from the current file position.</returns>
        public int ReadInt32()
        {
            EnsureDataIsMapped(4);

            int value = _view.ReadInt32(_currentOffset);

            _currentOffset += 4;

            return value;
        }

        /// <summary>
        /// Reads a 4-byte floating point value from the current file position and advances the position by four bytes.
        /// </summary>
        /// <returns>A 4-byte floating point value read from the current file position.</returns>
        public float ReadSingle()
        {
            EnsureDataIsMapped(4);

            float value = _view.ReadSingle(_currentOffset);

            _currentOffset += 4;

            return value;
        }

        /// <summary>
        /// Reads an 8-byte floating point value from the current file position and advances the position by eight bytes.
        /// </summary>
        /// <returns>An 8-byte floating point value read from the current file position.</returns>
        public double ReadDouble()
        {
            EnsureDataIsMapped(8);

            double value = _view.ReadDouble(_currentOffset);

            _currentOffset += 8;

            return value;
        }

        /// <summary>
        /// Reads an array of bytes from the current file position and advances the position by <<i>count</i>>.
        /// </summary>
        /// <returns>An array of bytes read from the current file position.</returns>
        public byte[] ReadBytes(int count)
        {
            EnsureDataIsMapped(count);

            byte[] buffer = new byte[count];

            _view.ReadArray(_currentOffset, buffer, 0, count);

            _currentOffset += count;

            return buffer;
        }

        /// <summary>
        /// Reads a block of memory from the current file position.
        /// </summary>
        /// <param name="array">An array of bytes to read from the current file position.</param>
        public void Read(byte[] array)
        {
            int count = array.Length;

            EnsureDataIsMapped(count);

            _view.ReadArray(_currentOffset, array, 0, count);

            _currentOffset += count;
        }

        /// <summary>
        /// Reads a block of memory from the current file position.
        /// </summary>
        /// <param name="array">An array of signed integers to read from the current file position.</param>
        public void Read(int[] array)
        {
            // ReadArray takes an element count, while the position advances in bytes. Example: 10
            // ints means 10 elements and 40 bytes.
            int byteCount = array.Length * sizeof(Int32);

            EnsureDataIsMapped(byteCount);

            _view.ReadArray(_currentOffset, array, 0, array.Length);

            _currentOffset += byteCount;
        }

        /// <summary>
        /// Reads a block of memory from the current file position.
        /// </summary>
        /// <param name="array">An array of floating point values to read from the current file position.</param>
        public void Read(float[] array)
        {
            int byteCount = array.Length * sizeof(Single);

            EnsureDataIsMapped(byteCount);

            _view.ReadArray(_currentOffset, array, 0, array.Length);

            _currentOffset += byteCount;
        }

        /// <summary>
        /// Reads a block of memory from the current file position.
        /// </summary>
        /// <param name="array">An array of double precision floating point values to read from the current file position.</param>
        public void Read(double[] array)
        {
            int byteCount = array.Length * sizeof(double);

            EnsureDataIsMapped(byteCount);

            _view.ReadArray(_currentOffset, array, 0, array.Length);

            _currentOffset += byteCount;
        }

        /// <summary>
        /// Sets the absolute file position.
        /// </summary>
        public long FileOffset
        {
            // Setting a position outside the current view leaves _currentOffset negative or past
            // the view size. The next read then remaps at that position.
            get { return _currentOffset + _viewOffset; }
            set { _currentOffset = value - _viewOffset; }
        }

        /// <summary>
        /// Sets the most recently read buffer compressed byte count.
        /// </summary>
        public int CompressedByteCount
        {
            // This reader reads raw mapped bytes, so the value is accepted and ignored.
            set { } // NO-OP
        }

        #endregion

        /// <summary>
        /// If the requested bytes are not fully inside the current view, a new view is mapped
        /// starting at the current absolute position. Example: with a 128 MB view at 0 and a 4-byte
        /// read at 134,217,726, the end 134,217,730 exceeds 134,217,728, so the new view starts at
        /// absolute 134,217,726.
        /// </summary>
        private void EnsureDataIsMapped(int lengthInBytes)
        {
            if (_currentOffset + lengthInBytes > _viewSize || _currentOffset < 0)
            {
                _viewOffset += _currentOffset;
                _currentOffset = 0;
                // Capped to what remains of the file so the view never extends past its end.
                // The requested size is the other bound, so the view size grows back after
                // shrinking.
                _viewSize = Math.Min(_requestedViewSize, _fileSize - _viewOffset);
                _view.Dispose();
                _view = _mappedFile.CreateViewAccessor(_viewOffset, _viewSize, MemoryMappedFileAccess.Read);
            }
        }
    }
}
