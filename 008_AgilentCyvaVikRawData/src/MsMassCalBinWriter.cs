using System;
using System.IO;
using System.Reflection;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Class handling binary writing of mass calibration coefficients.
    /// </summary>

    internal class MsMassCalBinWriter : IDisposable
    {
        #region Constants
        /// <summary>
        /// Used as the class name in every log entry written by this writer.
        /// </summary>
        private const string CLASSNAME = "MsMassCalBinWriter";
		#endregion

        #region Public Implementation
        /// <summary>
        /// Closing the writer also closes the stream passed to the constructor, because
        /// BinaryWriter owns its base stream. Calling Dispose twice does nothing the second time.
        /// </summary>
        public void Dispose()
        {
            if (m_MsMassCalBinWriter != null)
            {
                m_MsMassCalBinWriter.Close();
                m_MsMassCalBinWriter = null;
            }
        }
        #endregion

        #region Private Member Data
        private System.IO.Stream m_MsMassCalStream = null;
        private System.IO.BinaryWriter m_MsMassCalBinWriter = null;
        #endregion

        #region Constructor
        /// <summary>
        /// Only constructor
        /// </summary>
        /// <param name="msMassCalBinStream">The mass cal storage stream</param>
        internal MsMassCalBinWriter(Stream msMassCalBinStream)
        {
            // The stream is only wrapped on the first write with data, so a writer that never gets
            // coefficients leaves the stream untouched and headerless.
            m_MsMassCalStream = msMassCalBinStream;
        }
        #endregion

        #region Write Implementation

        /// <summary>
        /// Write the mass calib coefficients
        /// </summary>
        /// <param name="calibData">byte buffer containing the coefficients</param>
        /// <param name="pointCount">Point count for the MS values</param>
        /// <returns>Points to the start of the written data. Caller must save this offset.</returns>
        internal long WriteMassCalibCoefficients(byte[] calibData, int pointCount)
        {
            // The method name is read once so that the start, error and end log entries all match.
            string methodName = MethodBase.GetCurrentMethod().Name;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                // Stays 0 when calibData is empty. Zero can never be a real offset, since data
                // always follows a header of at least 72 bytes.
                long startOfDataOffset = 0;

                // A null calibData throws here and is logged and rethrown. An empty one writes
                // nothing, not even the header.
                if (calibData.Length > 0)
                {
                    // One time initialization
                    if (m_MsMassCalBinWriter == null)
                    {
                        // The header is written once per writer: an int 260, then 64 zero bytes,
                        // then an int 1. That is 72 bytes, so the first coefficient block starts
                        // at offset 72.
                        m_MsMassCalBinWriter = new BinaryWriter(m_MsMassCalStream);

                        // CUSTOM_HEADER_MAGIC_BYTE_COUNT hard coded since this cannot ever change
                        m_MsMassCalBinWriter.Write((int)260);

                        // CUSTOM_HEADER_USER_BYTE_COUNT hard coded since this cannot ever change
                        byte[] customHeaderDummy = new byte[64];
                        // The 64 zero bytes reserve the user area of the header, and readers
                        // expect its fixed size.
                        m_MsMassCalBinWriter.Write(customHeaderDummy);

                        // Now the calib points
                        m_MsMassCalBinWriter.Write((int)1);
                    }

                    // The start-of-data offset depends on how much data we have written so far
                    startOfDataOffset = m_MsMassCalBinWriter.BaseStream.Length;

                    // Write point count
                    m_MsMassCalBinWriter.Write((int)pointCount);

                    // Write cal coeffs
                    m_MsMassCalBinWriter.Write(calibData);
                }

                // The caller stores this offset. The coefficient block is the point count as an
                // int, followed by calibData unchanged.
                return startOfDataOffset;
            }
            catch (Exception ex)
            {
                // Only the message is logged. The original exception is rethrown with its stack
                // intact.
                LogWriter.WriteError(CLASSNAME, methodName, ex.Message);
                throw;
            }
            finally
            {
                // Runs on both success and failure, so every start entry in the log gets an end
                // entry.
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }
        #endregion
    }
}
