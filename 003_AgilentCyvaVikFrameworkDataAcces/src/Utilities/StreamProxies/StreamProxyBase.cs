using System;
using System.IO;
using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
using Agilent.CyvaVik.Framework.Diagnostics;
using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;

namespace Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Utilities.StreamProxies
{
    /// <summary>
    /// Base for readers that buffer data in a temporary file; dispose it to close and delete that
    /// file.
    /// </summary>
    public abstract class StreamProxyBase : IDisposable
    {
        private bool disposed;

        /// <summary>
        /// Returns a file based stream
        /// </summary>
        public Stream FileBasedStream { get; private set; }

        /// <summary>
        /// Path to the temporary file which is used to hold the filebased stream
        /// </summary>
        public string TempFilePath { get; private set; }

        /// <summary>
        /// Whether to validate the Schema of the file that is being read or not.
        /// </summary>
        protected bool ValidateSchema { get; private set; }

        /// <summary>
        /// Whether to verify the Checksum of the file that is being read or not.
        /// </summary>
        protected bool VerifyChecksum { get; private set; }

        /// <summary>
        /// Reads the content from a file
        /// </summary>
        /// <param name="storageFileAccess">
        /// An IStorageFileAccess which holds the context for reading the content 
        /// from the physical path that is provided
        /// </param>
        /// <param name="path">The path of the file to read</param>
        /// <returns>
        /// True if successful, else False
        /// </returns>
        public abstract bool Read(IStorageFileAccess storageFileAccess, string path);

        /// <summary>
        /// Reads the content from a Stream
        /// </summary>
        /// <param name="stream">
        /// A stream which contains the content for reading
        /// </param>
        /// <returns>
        /// True if successful, else False
        /// </returns>
        public abstract bool Read(Stream stream);

        protected StreamProxyBase(bool verifyChecksum, bool validateSchema)
        {
            VerifyChecksum = verifyChecksum;
            ValidateSchema = validateSchema;

            this.TempFilePath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            // Each instance owns an open temporary file from construction until Dispose; a random
            // name keeps instances from sharing a file.
            this.FileBasedStream = File.Open(TempFilePath, FileMode.OpenOrCreate, FileAccess.ReadWrite);
        }

        #region IDisposable Members

        /// <summary>
        /// Disposes the stream class
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (FileBasedStream != null)
                {
                    // The stream must be closed before the delete below, since File.Open with no
                    // share mode keeps the file locked and the delete would fail.
                    FileBasedStream.Dispose();
                }
                try
                {
                    // The empty check matters because TempFilePath is set to empty after disposal,
                    // and File.Delete rejects an empty path.
                    if (!string.IsNullOrEmpty(TempFilePath) && File.Exists(TempFilePath))
                    {
                        File.Delete(TempFilePath);
                    }
                }
                catch (IOException ioException)
                {
                    Trace.Log.Error("Could not remove temporary file {0}: {1}", TempFilePath, ioException.Message);
                }
                catch (UnauthorizedAccessException authorizationException)
                {
                    Trace.Log.Error("Could not remove temporary file {0}: {1}", TempFilePath, authorizationException.Message);
                }
            }

            // Clearing the fields and setting the flag makes later Dispose calls do nothing.
            FileBasedStream = null;
            TempFilePath = string.Empty;
            disposed = true;
        }

        #endregion
    }
}
