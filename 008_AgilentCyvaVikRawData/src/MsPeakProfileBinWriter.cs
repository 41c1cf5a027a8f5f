using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Reflection;
using Agilent.MassSpectrometry;
using Agilent.MassSpectrometry.DataAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Class handling binary writing of profile and/or peak scan data.
    /// </summary>
    internal class MsPeakProfileBinWriter : IDisposable
    {
        #region Constants
        /// <summary>
        /// Used as the class name in every log entry written by this writer.
        /// </summary>
        private const string CLASSNAME = "MsPeakProfileBinWriter";
        #endregion

        #region Public Implementation
        /// <summary>
        /// The peak and profile writers each close their own stream. A stream that was never
        /// written to is not closed here, because no writer wraps it.
        /// </summary>
        public void Dispose()
        {
            if (m_PeakScanWriter != null)
            {
                m_PeakScanWriter.Close();
                m_PeakScanWriter = null;
            }
            if (m_ProfileScanWriter != null)
            {
                m_ProfileScanWriter.Close();
                m_ProfileScanWriter = null;
            }
        }
        #endregion

        #region Private Member Data
        // Binary writers for each type of data
        private System.IO.BinaryWriter m_PeakScanWriter = null;
        /// <summary>
        /// Created lazily on the first profile write, so the profile header appears only when
        /// profile writing starts.
        /// </summary>
        private System.IO.BinaryWriter m_ProfileScanWriter = null;

        // Streams for each type of data
        private System.IO.Stream m_MsPeakBinStream = null;
        /// <summary>
        /// The peak stream and the profile stream are kept separate. Each gets its own header and
        /// its own running offsets.
        /// </summary>
        private System.IO.Stream m_MsProfileBinStream = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Only constructor
        /// </summary>
        /// <param name="msPeakBinStream">Peak data storage stream</param>
        /// <param name="msProfileBinStream">Profile data storage stream</param>
        internal MsPeakProfileBinWriter(Stream msPeakBinStream, Stream msProfileBinStream)
        {
            // Either stream may go unused. Nothing touches a stream until its matching write
            // method is first called.
            m_MsPeakBinStream = msPeakBinStream;
            m_MsProfileBinStream = msProfileBinStream;
        }

        #endregion
        #region Write Data

        /// <summary>
        /// Write a peak scan
        /// </summary>
        /// <param name="pointArrays">Arrays to be written</param>
        /// <param name="spectrumFormat">The scan arrays format spec</param>
        /// <param name="byteCountWritten">Byte count of the data written</param>
        /// <param name="pointCountWritten">Points count for the data written. For some formats this is the
        /// number of points of the data or array, for other formats this may be different (larger by 2 maybe).</param>
        /// <returns>The offset of the start of data written. If no data was written, returns 0</returns>
        internal long WritePeakScanData(System.Array[] pointArrays, IMsSpectrumFmt spectrumFormat, out int byteCountWritten, out int pointCountWritten)
        {
            // The out values and the offset are set before the try, so they have defined values
            // even if logging throws.
            string methodName = MethodBase.GetCurrentMethod().Name;
            long startOfDataOffset = 0;
            byteCountWritten = 0;
            pointCountWritten = 0;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                // One time initialization - write the peak scan header
                if (m_PeakScanWriter == null)
                {
                    // Peak header: an int 259 followed by 64 zero bytes, 68 bytes in all. The
                    // first scan therefore starts at offset 68.
                    m_PeakScanWriter = new BinaryWriter(m_MsPeakBinStream);

                    // CUSTOM_HEADER_MAGIC_BYTE_COUNT hard coded - this is never going to change!
                    m_PeakScanWriter.Write((int)259);

                    // CUSTOM_HEADER_USER_BYTE_COUNT. Hard coded - this is NEVER going to change!
                    byte[] customHeaderDummy = new byte[64];
                    // The reserved user area must stay exactly 64 bytes, or every stored offset
                    // would shift.
                    m_PeakScanWriter.Write(customHeaderDummy);
                }

                // The start-of-data offset depends on how much data we have written so far - including the header
                startOfDataOffset = m_PeakScanWriter.BaseStream.Length;

                // A null pointArrays throws here. Unlike the profile path, there is no early
                // return for empty input.
                int dataArrayCount = pointArrays.Length;

                // Write each data array
                for (int i = 0; i < dataArrayCount; i += 1)
                {
                    // Get data
                    IMsValueFmt valueFmt = spectrumFormat.PointValueFmt(i);
                    // A null entry is skipped, so that point type gets no bytes in the scan. A
                    // reader has to know from the format which arrays are present.
                    object theArrayValues = pointArrays[i];

                    // Write the array
                    if (theArrayValues != null)
                    {
                        // Points to the array which has to be written
                        System.Array dataArray = null;

                        // get the array to write - Note that we may reduce array size by storing start and
                        // delta in header, in which case we need to write only start and delta, and nothing else.
                        // This is refrred to as compacted storage.
                        dataArray = GetDataArrayForStartAndDelta(theArrayValues,
                            valueFmt.FileValueDataType, valueFmt.StorageScheme);

                        // write uncompressed data
                        int pointCountWrittenLocal = 0;
                        // Arrays are written one after another with no separators or lengths. A
                        // reader splits them using the point count and the byte size of each type.
                        WriteDataIntoBinaryFile(m_PeakScanWriter, dataArray, valueFmt.FileValueDataType,
                            valueFmt.StorageScheme, out pointCountWrittenLocal);

                        // For mixed formats the point count can be different - It may be larger by 2 per point value if
                        // the data was compressed for that point type
                        if (pointCountWrittenLocal > pointCountWritten)
                            pointCountWritten = pointCountWrittenLocal;
                    }
                }

                //Get data length
                byteCountWritten = (int)(m_PeakScanWriter.BaseStream.Length - startOfDataOffset);

                //Write data to file
                m_PeakScanWriter.Flush();

                // If nothing was written, 0 is returned rather than the current stream end. The
                // header makes 0 impossible as a real data offset.
                if (byteCountWritten == 0 && pointCountWritten == 0)
                {
                    startOfDataOffset = 0;
                }
                return startOfDataOffset;
            }
            catch (Exception ex)
            {
                LogWriter.WriteError(CLASSNAME, methodName, ex.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Write a profile scan format
        /// </summary>
        /// <param name="pointArrays">Point arrays to be written</param>
        /// <param name="spectrumFormat">Core format of the scan arrays</param>
        /// <param name="byteCountWritten">Byte count of the data written</param>
        /// <param name="pointCountWritten">Points count for the data written. For some formats this is the
        /// number of points of the data or array, for other formats this may be different (larger by 2 maybe).</param>
        /// <param name="uncompressedByteCount">Actual bytes written FOR THIS scan. This helps us verify
        /// that the bytes written is the number of bytes that the reader expects</param>
        /// <returns>The offset of the start of data written. If no data was written, returns 0</returns>
        internal long WriteProfileScanData(System.Array[] pointArrays, IMsSpectrumFmt spectrumFormat,
                                            out int byteCountWritten, out int pointCountWritten, out int uncompressedByteCount)
        {
            // Name captured once so the start, error and end log entries match.
            string methodName = MethodBase.GetCurrentMethod().Name;

            long startOfDataOffset = 0;
            byteCountWritten = 0;
            pointCountWritten = 0;
            uncompressedByteCount = 0;
            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                // One time initalization - write custom format header
                if (m_ProfileScanWriter == null)
                {
                    // Profile header: an int 258 followed by 64 zero bytes, 68 bytes, written even
                    // if the first call has no data.
                    m_ProfileScanWriter = new BinaryWriter(m_MsProfileBinStream);

                    // CUSTOM_HEADER_MAGIC_BYTE_COUNT hard coded - this is never going to change!
                    m_ProfileScanWriter.Write((int)258);

                    // CUSTOM_HEADER_USER_BYTE_COUNT. Hard coded - this is NEVER going to change!
                    byte[] customHeaderDummy = new byte[64];
                    // The reserved area has a fixed size, and data offsets are measured from the
                    // start of the stream, so this area counts in them.
                    m_ProfileScanWriter.Write(customHeaderDummy);
                }

                //Do nothing if we have no data to write
                if (pointArrays == null || pointArrays.Length == 0 || pointArrays[0] == null || pointArrays[0].Length == 0)
                    return startOfDataOffset;

                // The start-of-data offset depends on how much data we have written so far - including the header
                startOfDataOffset = m_ProfileScanWriter.BaseStream.Length;

                // Get compression scheme for this format if any
                CompressionScheme compressionScheme = spectrumFormat.CompressionScheme;

                // Collect all the arrays into a compressed memory buffer.
                // Count total number of bytes so as to allocate a buffer big enough to hold all the data
                int totalBufferSize = 0;

                // Collect the arrays here and convert each array into a
                // blob with 1/2 point header and real data
                List<Array> arrayList = new List<Array>();

                // List of sizes of the actual data
                List<int> arraySizes = new List<int>();

                // Collect each array and total the bufferized data sizes
                for (int i = 0; i < pointArrays.Length; i ++)
                {
                    // Each array index must have its own value format in spectrumFormat. Index i
                    // picks its data type and storage scheme.
                    IMsValueFmt valueFmt = spectrumFormat.PointValueFmt(i);

                    // Points to the array which has to be written
                    object theArrayValues = pointArrays[i];
                    // Unlike the peak path, a null array after index 0 is an error here. Profile
                    // scans require every array to be present.
                    if (theArrayValues != null)
                    {
                        // With StartAndDelta and more than 2 values, this returns only {first,
                        // second minus first}. For example, {100.0, 100.5, 101.0} becomes {100.0,
                        // 0.5}.
                        Array theArray = GetDataArrayForStartAndDelta(theArrayValues,
                                                valueFmt.FileValueDataType, valueFmt.StorageScheme);
                        // Reached when the value is not a System.Array and no StartAndDelta
                        // conversion was attempted.
                        if (theArray == null)
                            throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));

                        // Number of points * bytes per point of the data type
                        int byteCount = GetByteCount(theArray.Length, valueFmt.FileValueDataType);

                        // Arrays and their byte sizes are kept in parallel lists. Index i in one
                        // matches index i in the other when they are copied.
                        arrayList.Add(theArray);
                        arraySizes.Add(byteCount);
                        totalBufferSize += byteCount;

                        // The reported point count is the largest across all arrays. Each
                        // StartAndDelta array counts 2 fewer than its length, and never below 0.
                        int pointCountLocal = GetPointCount(theArray, valueFmt.StorageScheme);
                        if (pointCountLocal > pointCountWritten)
                            pointCountWritten = pointCountLocal;
                    }
                    else
                    {
                        throw new InvalidDataException(BaseUtilities.GetResourceString("MissingScanData", true));
                    }
                }

                // Now collect all the data - headers and real data for each array - into one giant bufferized
                // profile scan
                if (totalBufferSize > 0)
                {
                    // All arrays are merged into one buffer so that compression covers the whole
                    // scan as a single block.
                    byte[] totalScanBuffer = new byte[totalBufferSize];

                    int startOffsetForBlit = 0;
                    for (int i = 0; i < arrayList.Count; i ++)
                    {
                        int thisArraySize = arraySizes[i];

                        // BlockCopy works in bytes and needs arrays of primitive types. Each
                        // array's size is its length times the type width, so the sizes add up
                        // exactly to totalBufferSize.
                        Buffer.BlockCopy(arrayList[i], 0, totalScanBuffer, startOffsetForBlit, thisArraySize);
                        startOffsetForBlit += thisArraySize;
                    }

                    // Write the formatted and merged scan out to the stream
                    {
                        // With no compression, uncompressedByteCount stays 0. Only compressed
                        // scans report the original size.
                        if (compressionScheme == CompressionScheme.None)
                        {
                            m_ProfileScanWriter.Write(totalScanBuffer, 0, totalBufferSize);
                        }
                        else
                        {
                            int compressedBufferSize = 0;
                            MemoryStream memoryStream = new MemoryStream();
                            byte[] compressedScanBuffer = null;

                            //Write the scan arrays here
                            if (compressionScheme == CompressionScheme.Zlib)
                            {
                                // leaveOpen is true so that closing the deflate stream flushes its
                                // last block without disposing memoryStream, which is still read
                                // by ToArray.
                                System.IO.Compression.DeflateStream compressionStream = new System.IO.Compression.DeflateStream(memoryStream, System.IO.Compression.CompressionMode.Compress, true);

                                //Write the scan arrays here
                                compressionStream.Write(totalScanBuffer, 0, totalBufferSize);
                                // Close must come before ToArray, or the final compressed block
                                // would be missing from the output.
                                compressionStream.Close();

                                // How big is the newly compressed buffer?
                                compressedScanBuffer = memoryStream.ToArray();
                                compressedBufferSize = compressedScanBuffer.Length;
                            }
                            else if (compressionScheme == CompressionScheme.GZip)
                            {
                                // Same leaveOpen reasoning as for Deflate. GZip also adds its own
                                // header and trailer to the output.
                                System.IO.Compression.GZipStream compressionStream = new System.IO.Compression.GZipStream(memoryStream, System.IO.Compression.CompressionMode.Compress, true);

                                //Write the scan arrays here
                                compressionStream.Write(totalScanBuffer, 0, totalBufferSize);
                                // Close flushes the GZip trailer before the buffer is read.
                                compressionStream.Close();

                                // How big is the newly compressed buffer?
                                compressedScanBuffer = memoryStream.ToArray();
                                compressedBufferSize = compressedScanBuffer.Length;
                            }
                            else if (compressionScheme == CompressionScheme.Lzf)
                            {
                                // Allocate an ouput buffer to be sure that the algorithm will compress the
                                // original buffer. If the output is longer than the input, CompressToBuffer()
                                // might fail, thus the extra 100 bytes as a safety margin.
                                int outputBufferSize = totalScanBuffer.Length + 100;
                                // Data that cannot be compressed can come out larger than the
                                // input. The extra 100 bytes give room for that.
                                byte[] compressedOutputBuffer = new byte[outputBufferSize];

                                // Do the compression
                                LzfCompression lzfScheme = new LzfCompression();
                                // Only the first compressedBufferSize bytes of the output buffer
                                // are valid. The rest of the allocated buffer is not written to
                                // the stream.
                                compressedBufferSize = lzfScheme.CompressToBuffer(totalScanBuffer, totalBufferSize, compressedOutputBuffer);
                                // This buffer is oversized, so the length written to the stream
                                // comes from compressedBufferSize and not from the array length.
                                compressedScanBuffer = compressedOutputBuffer;
                            }
                            else
                            {
                                // An unknown scheme fails before anything of this scan reaches the
                                // stream, so the stream is left at the previous scan's end.
                                throw new NotSupportedException(compressionScheme.ToString());
                            }

                            // Write it all out
                            m_ProfileScanWriter.Write(compressedScanBuffer, 0, compressedBufferSize);
                            // A reader needs this size to allocate the buffer for decompression
                            // and to check the result.
                            uncompressedByteCount = totalBufferSize;
                        }
                    }
                }

                //Get data length
                byteCountWritten = (int)(m_ProfileScanWriter.BaseStream.Length - startOfDataOffset);

                //Write data to file
                m_ProfileScanWriter.Flush();

                // If nothing was written, 0 is returned. Zero is never a real offset because of
                // the 68-byte header.
                if (byteCountWritten == 0 && pointCountWritten == 0)
                {
                    startOfDataOffset = 0;
                }
                return startOfDataOffset;
            }
            catch (Exception ex)
            {
                // Only the message is logged. The original exception is rethrown.
                LogWriter.WriteError(CLASSNAME, methodName, ex.Message);
                throw;
            }
            finally
            {
                // Runs on both success and failure, so every start entry gets an end entry.
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Write the data given the array and data type, and the storage scheme
        /// </summary>
        /// <param name="writer">Writer to used - wraps a stream</param>
        /// <param name="array">The array whose data has to be written</param>
        /// <param name="dataType">Data type of the array - implicitly determines marshalling and bytes per point</param>
        /// <param name="storageScheme">Scheme to be used for writing the points. This affects how many points are written</param>
        /// <param name="pointCountWritten">Points count of the data from the array. For some formats this is the
        /// number of points of the array, for other formats this may be different (larger by 2 maybe).</param>
        private static void WriteDataIntoBinaryFile(System.IO.BinaryWriter writer, System.Array array,
                    DataFileValueDataType dataType, PointValueStorageScheme storageScheme, out int pointCountWritten)
        {
            // Initialize
            pointCountWritten = 0;

            // Protect against hitting null arrays
            if (array == null)
                throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));

            // Array has no points to write - still, legal!
            if (array.Length == 0)
                return;

            // Total bytes to be written
            int byteCount = GetByteCount(array.Length, dataType);

            // Allocate the buffer we actually write out
            byte[] buffer = new byte[byteCount];

            // Get each array into the buffer and write it out
            Buffer.BlockCopy(array, 0, buffer, 0, byteCount);
            // The bytes are written in machine order, as BlockCopy lays them out, with no
            // conversion of byte order.
            writer.Write(buffer, 0, byteCount);

            // Now its safe to figure out how many points we wrote
            pointCountWritten = GetPointCount(array, storageScheme);
        }

        /// <summary>
        /// Get total byte count from a given array and its type
        /// </summary>
        /// <param name="totalPoints">Size of the array whose bytes we have to compute</param>
        /// <param name="dataType">Data type - implicitly determines marshalling and number of bytes per point</param>
        /// <returns>Byte count</returns>
        private static int GetByteCount(int totalPoints, DataFileValueDataType dataType)
        {
            // The width per type must match the real element type of the array. If it is larger,
            // BlockCopy goes past the end of the source and throws.
            int byteCount = 0;

            switch (dataType)
            {
                case DataFileValueDataType.Int16:
                    // For example, 1000 Int16 points take 2000 bytes. Very large counts overflow
                    // int without any check.
                    byteCount = totalPoints * 2;
                    break;

                case DataFileValueDataType.Int32:
                    byteCount = totalPoints * 4;
                    break;

                case DataFileValueDataType.Int64:
                    byteCount = totalPoints * 8;
                    break;

                case DataFileValueDataType.Float:
                    byteCount = totalPoints * 4;
                    break;

                case DataFileValueDataType.Double:
                    byteCount = totalPoints * 8;
                    break;

                default:
                    // Any data type other than the five handled here is rejected before a buffer
                    // is allocated.
                    throw new InvalidDataException("Invalid DataFileValueDataType");
            }
            return byteCount;
        }

        /// <summary>
        /// Get point count given an array and its storage scheme
        /// </summary>
        /// <param name="array">Array whose point count we need to compute</param>
        /// <param name="storageScheme">Storage scheme which tells us whether to include the header bytes or not</param>
        /// <returns>Point count</returns>
        private static int GetPointCount(System.Array array, PointValueStorageScheme storageScheme)
        {
            // Initialize
            int pointCountWritten = array.Length;

            // StartAndDelta arrays hold two header values, start and delta, which are not counted
            // as points.
            if (storageScheme == PointValueStorageScheme.StartAndDelta)
            {
                pointCountWritten -= 2;
            }

            // Say we have a array with just 1 empty value, the array length is one, the storage scheme is startanddelta.
            // Which means we actually reduced the number of points to zero and increased the header to two. So we must be meticulous
            // about our computation - This reduced data is still legit!
            if (pointCountWritten < 0)
            {
                // Arrays of length 0 or 1 stored as StartAndDelta give a negative count, which is
                // clamped to 0 here.
                pointCountWritten = 0;
            }
            return pointCountWritten;
        }

        /// <summary>
        /// Get data array given an object, data type, and a storage scheme
        /// Scheme StartAndDelta implies the first two entries represent start and delta of a linearly increasing series
        /// in such cases we throw away the entire array, and return just the two element array
        /// The caller has to be careful with the real array length, since this has to be handled a little differently
        /// for mixed format - the computations do not include the start-and-delta bytes which are in the header
        /// </summary>
        /// <param name="dataArray">Data array to look at</param>
        /// <param name="dataType">Data type - implicitly determines marshalling and bytes per point</param>
        /// <param name="storageScheme">Storage scheme used</param>
        /// <returns>The array to be written</returns>
        private static System.Array GetDataArrayForStartAndDelta(Object dataArray, DataFileValueDataType dataType, PointValueStorageScheme storageScheme)
        {
            // The null check comes after the scheme test. Formats other than StartAndDelta may
            // pass a null through to the caller.
            System.Array retArray = dataArray as System.Array;
            // Other schemes store every value, so the array is returned as it is.
            if (storageScheme != PointValueStorageScheme.StartAndDelta)
            {
                return retArray;
            }

            if (retArray == null)
            {
                throw new ArgumentException(BaseUtilities.GetResourceString("ValueNotAnArray", true));
            }

            // More than 2 values are needed in the array to reduce it to start and delta
            if (retArray.Length <= 2)
            {
                // Caller has to be careful with array length
                return retArray;
            }

            // Only the first two elements are used. Later values are assumed to follow the same
            // step and are not checked.
            switch (dataType)
            {
                case DataFileValueDataType.Float:
                    float[] floatStartAndDelta = new float[2];
                    // A direct cast is used here, so an array of the wrong element type throws
                    // InvalidCastException and never reaches the else branch.
                    float[] arrayFloat = (float[])dataArray;
                    if (arrayFloat != null)
                    {
                        floatStartAndDelta[0] = arrayFloat[0];
                        floatStartAndDelta[1] = arrayFloat[1] - arrayFloat[0];
                        retArray = floatStartAndDelta;
                    }
                    else
                    {
                        throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                    }
                    break;

                case DataFileValueDataType.Double:
                    double[] doubleStartAndDelta = new double[2];
                    double[] arrayDouble = (double[])dataArray;
                    if (arrayDouble != null)
                    {
                        doubleStartAndDelta[0] = arrayDouble[0];
                        doubleStartAndDelta[1] = arrayDouble[1] - arrayDouble[0];
                        retArray = doubleStartAndDelta;
                    }
                    else
                    {
                        throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                    }
                    break;

                case DataFileValueDataType.Int16:
                    short[] arrayInt16 = (short[])dataArray;
                    short[] int16StartAndDelta = new short[2];
                    if (arrayInt16 != null)
                    {
                        int16StartAndDelta[0] = arrayInt16[0];
                        // The Int16 delta is truncated to short. For example, 30000 minus -30000
                        // wraps to a negative value.
                        int16StartAndDelta[1] = (short)(arrayInt16[1] - arrayInt16[0]);
                        retArray = int16StartAndDelta;
                    }
                    else
                    {
                        throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                    }
                    break;

                case DataFileValueDataType.Int32:
                    int[] arrayInt32 = (int[])dataArray;
                    int[] int32StartAndDelta = new int[2];
                    if (arrayInt32 != null)
                    {
                        int32StartAndDelta[0] = arrayInt32[0];
                        int32StartAndDelta[1] = arrayInt32[1] - arrayInt32[0];
                        retArray = int32StartAndDelta;
                    }
                    else
                    {
                        throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                    }
                    break;

                case DataFileValueDataType.Int64:
                    long[] arrayInt64 = (long[])dataArray;
                    long[] int64StartAndDelta = new long[2];
                    if (arrayInt64 != null)
                    {
                        int64StartAndDelta[0] = arrayInt64[0];
                        // The Int64 subtraction runs unchecked and can wrap in the same way for
                        // extreme values.
                        int64StartAndDelta[1] = arrayInt64[1] - arrayInt64[0];
                        retArray = int64StartAndDelta;
                    }
                    else
                    {
                        throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
                    }
                    break;

                default:
                    // Rejected before any bytes are written, so the stream stays unchanged for
                    // this array.
                    throw new ArgumentException(BaseUtilities.GetResourceString("InvalidArrayType", true));
            }

            // The result always has exactly 2 elements, whatever the original length.
            return retArray;
        }
        #endregion
    }
}
