/*
 * Provides a read-write stream over a newly created, randomly named file in the system temp
 * folder, and forwards every read, write, seek, flush and length call to that file. The copying
 * constructor fills the file from a source stream and leaves the position at the end of the copied
 * data. Disposal closes the file and then deletes it on a thread-pool task, so the file can still
 * exist briefly after Dispose returns.
 */
using System.IO;
using System.Threading.Tasks;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities
{
    public sealed class TempFileStream : Stream
    {
        private bool _disposed;
        private readonly string _tempFileName;
        private readonly Stream _stream;

        #region Stream implementation

        public override bool CanRead => _stream.CanRead;
        public override bool CanSeek => _stream.CanSeek;
        public override bool CanWrite => _stream.CanWrite;
        public override long Length => _stream.Length;
        public override long Position { get => _stream.Position; set => _stream.Position = value; }

        #endregion

        #region Construction & destruction

        public TempFileStream()
        {
            _tempFileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            _stream = File.Open(_tempFileName, FileMode.Create, FileAccess.ReadWrite);
        }

        /// <summary>
        /// The chained constructor has already created the file. Any failure here therefore has to
        /// close and delete it before the exception is passed on.
        /// </summary>
        public TempFileStream(Stream sourceStream)
            : this()
        {
            try
            {
                // Rewinding lets the whole source be copied even if it was read before. A source
                // that cannot seek throws here, and the catch below handles it.
                sourceStream.Position = 0;
                sourceStream.CopyTo(_stream);
            }
            catch (System.Exception)
            {
                // Stream.Dispose() runs the Dispose(bool) override below, so the half-filled temp
                // file is closed and scheduled for deletion before the exception is rethrown.
                base.Dispose();
                throw;
            }
        }

        #endregion

        #region Implementation

        public override void Flush() => _stream.Flush();
        public override void SetLength(long value) => _stream.SetLength(value);
        public override long Seek(long offset, SeekOrigin origin) => _stream.Seek(offset, origin);
        public override int Read(byte[] buffer, int offset, int count) => _stream.Read(buffer, offset, count);
        public override void Write(byte[] buffer, int offset, int count) => _stream.Write(buffer, offset, count);

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing more. Without it, a second call
            // would schedule a second delete for the same file.
            if (!_disposed)
            {
                // Dispose of the stream first to close it, then delete the file in an asynchronous task.
                _stream.Dispose();
                // Deletion starts only after the inner stream is disposed, because an open handle
                // would block File.Delete on Windows.
                Task.Run(() => DeleteFile(_tempFileName));
                _disposed = true;
            }

            base.Dispose(disposing);
        }

        #endregion

        private static void DeleteFile(string fileName)
        {
            if (!string.IsNullOrEmpty(fileName) && File.Exists(fileName))
                File.Delete(fileName);
        }
    }
}
