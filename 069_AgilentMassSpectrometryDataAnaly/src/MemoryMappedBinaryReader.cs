/*
 * Reads typed values in sequence from a file through a read-only memory-mapped view, advancing a
 * cursor held relative to the view's start. When the view covers only part of the file, each read
 * first calls EnsureDataIsMapped, which remaps a window of the first view's size at the cursor
 * whenever the requested bytes fall outside the current view. FileOffset converts between absolute
 * file positions and that cursor, so a seek only sets the cursor and the next read remaps if
 * needed.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.Text;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    public class MemoryMappedBinaryReader : IQuantBinaryReader, IDisposable
    {
        private FileStream _stream;
        private MemoryMappedFile _mappedFile;
        private MemoryMappedViewAccessor _view;

        private long _fileSize;
        private long _viewOffset;
        private long _viewSize;
        private long _windowSize;
        private long _viewEndOffset;
        /// <summary>
        /// Relative to _viewOffset, not to the file start; it becomes negative when FileOffset is
        /// set to a position before the view.
        /// </summary>
        private long _currentOffset;
        /// <summary>
        /// Fixed in the constructor; when false the whole file is mapped and reads skip the remap
        /// check.
        /// </summary>
        private bool _mapLessThanFileSize;

        public MemoryMappedBinaryReader(FileStream stream)
            :this(stream, 0, stream.Length)
        { }

        public MemoryMappedBinaryReader(FileStream stream, long viewOffset, long viewSize)
        {
            _stream = stream;
            _fileSize = stream.Length;
            _viewOffset = viewOffset; 
            // A requested size larger than the file is cut to the file length.
            _viewSize = Math.Min(viewSize, _fileSize);
            _windowSize = _viewSize;
            _viewEndOffset = viewOffset + viewSize;
            _currentOffset = 0;
            // The mapping spans the whole file so later views can start anywhere in it; with
            // leaveOpen false, disposing the mapping also closes the stream.
            _mappedFile = MemoryMappedFile.CreateFromFile(stream, null, _fileSize, MemoryMappedFileAccess.Read,
                                                          null, HandleInheritability.None, false);
            _view = _mappedFile.CreateViewAccessor(_viewOffset, _viewSize, MemoryMappedFileAccess.Read);
            _mapLessThanFileSize = _viewOffset != 0 || viewSize != stream.Length;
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
                _view.Dispose();
                _mappedFile.Dispose();
            }
        }

        public byte ReadByte()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(1);

            byte b = _view.ReadByte(_currentOffset);
            _currentOffset += 1;
            return b;
        }

        public short ReadInt16()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(2);

            short s = _view.ReadInt16(_currentOffset);
            _currentOffset += 2;
            return s;
        }

        public int ReadInt32()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(4);

            int i = _view.ReadInt32(_currentOffset);
            _currentOffset += 4;
            return i;
        }

        public long ReadInt64()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(8);

            long l = _view.ReadInt64(_currentOffset);
            _currentOffset += 8;
            return l;
        }

        public Single ReadSingle()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(4);

            Single s = _view.ReadSingle(_currentOffset);
            _currentOffset += 4;
            return s;
        }

        public double ReadDouble()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(8);

            double d = _view.ReadDouble(_currentOffset);
            _currentOffset += 8;
            return d;
        }

        public bool ReadBoolean()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(1);

            bool b = _view.ReadBoolean(_currentOffset);
            _currentOffset += 1;
            return b;
        }

        /// <summary>
        /// Reads a one-byte length (0 to 255) and then that many bytes as UTF-8; a length byte of 3
        /// consumes the next three bytes.
        /// </summary>
        public string ReadString()
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(1);

            int count = _view.ReadByte(_currentOffset);
            _currentOffset++;

            byte[] bytes = ReadBytes(count);
            return Encoding.UTF8.GetString(bytes, 0, count);
        }

        /// <summary>
        /// Remapping happens before the copy so the whole block lies in one view, which holds only
        /// while count is no larger than the window size.
        /// </summary>
        public byte[] ReadBytes(int count)
        {
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(count);

            byte[] bytes = new byte[count];
            _view.ReadArray<byte>(_currentOffset, bytes, 0, count);
            _currentOffset += count;

            return bytes;
        }

        public void ReadBytes(byte[] array)
        {
            int count = array.Length;
            if (_mapLessThanFileSize)
                EnsureDataIsMapped(count);

            _view.ReadArray<byte>(_currentOffset, array, 0, count);
            _currentOffset += count;
        }

        /// <summary>
        /// The getter adds the view start to the cursor and the setter subtracts it: with the view
        /// at 4096, setting 5000 puts the cursor at 904.
        /// </summary>
        public long FileOffset
        {
            get { return _currentOffset + _viewOffset; }
            set { _currentOffset = value - _viewOffset; }
        }

        /// <summary>
        /// Remaps when the read would run past the view's end or the cursor lies before its start;
        /// afterwards the cursor is 0 at the new view start.
        /// </summary>
        private void EnsureDataIsMapped(int lengthInBytes)
        {
            if ((_currentOffset + lengthInBytes) > _viewSize || _currentOffset < 0)
            {
                // Adjust the view to map the data that is needed - start at the currrent offset in the
                // file and map the desired length (of course, the amount actually mapped may be more because
                // the mapping is likely aligned to a block size).
                _viewOffset += _currentOffset;
                _currentOffset = 0;
                // The new view takes the first window's size but is cut so it ends at or before the end of
                // the file. For example, with a 100-byte file, a 40-byte view and a new start of
                // 80, only 20 bytes are mapped.
                _viewSize = Math.Min(_windowSize, _fileSize - _viewOffset); // ensure new view fits within the file

                // The old accessor is released before its replacement is created, so only one view
                // is open at a time.
                _view.Dispose();
                _view = _mappedFile.CreateViewAccessor(_viewOffset, _viewSize, MemoryMappedFileAccess.Read);
            }
        }
    }
}
