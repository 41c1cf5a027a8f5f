using System;
using System.Globalization;
using System.IO;
using System.Security.Cryptography;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Common;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Class for reading and writing quantitation results
    /// </summary>
    public class BinaryBatch
    {
        #region Constants

        /// <summary>
        /// File type tag written first in every header. ReadFileHeader and ValidateFileHeader
        /// reject any other value.
        /// </summary>
        internal const int FILE_TYPE = 17;          // 0x11
        /// <summary>
        /// This is the highest format version written and accepted, and headers with a larger
        /// version are refused. Formats below 2 have no data version field, which moves the hash
        /// slot from offset 16 to 12.
        /// </summary>
        internal const int FILE_FORMAT_VERSION = 3; // 0x3
        /// <summary>
        /// Bytes reserved for the hash in the header. A longer digest is truncated to this length,
        /// and a shorter one leaves the remaining reserved bytes at zero.
        /// </summary>
        internal const int HASHCODE_LENGTH = 64;    // 512 bits / 8
        #endregion

        #region Records

        // Batch attributes, version 3
        // Format: Type:Int32, Length:Int32, attributes.
        internal const int BATCH_ATTRIBUTES_RECORD_TYPE = 1;

        // Batch, version 3
        // Format: Type:Int32, Length:Int32, record.
        internal const int BATCH_RECORD_TYPE = 2;

        // TargetCompound, version 3
        // Format: Type:Int32, Length:Int32, record.
        internal const int COMPOUND_RECORD_TYPE = 3;

        // Calibration, version 3
        // Format: Type:Int32, Length:Int32, record.
        internal const int CALIBRATION_RECORD_TYPE = 4;

        // Qualifier, version 3
        // Format: Type:Int32, Length:Int32, record.
        internal const int QUALIFIER_RECORD_TYPE = 5;

        // Peak, version 3
        // Format: Type:Int32, Length:Int32, record.
        internal const int PEAK_RECORD_TYPE = 6;

        // Peak qualifier, version 3
        // Format: Type:Int32, Length:Int32, record.
        internal const int PEAK_QUALIFIER_RECORD_TYPE = 7;

        #endregion

        /// <summary>
        /// Writes an entire given BatchDataSet when Save occurs to Quantitative Analysis Results File(.QuantResults), which is written temporarily at first and 
        /// then copied to given stream.
        /// </summary>
        public static byte[] Write(BatchDataSet ds, short batchId, System.IO.Stream s)
        {
            byte[] hashcode = null;

            // The file is built in a temp file first because record lengths and the hash are
            // patched in by seeking back. Only the finished bytes are copied to s.
            string fileName = PathUtil.GetTempFileName(PathUtil.TempFolder);
            using (System.IO.FileStream fs = new System.IO.FileStream(fileName, System.IO.FileMode.Create, System.IO.FileAccess.ReadWrite))
            using (System.IO.BinaryWriter bw = new System.IO.BinaryWriter(fs))
            {
                // WriteImpl leaves the position at the end of the file, so it is rewound before
                // copying.
                hashcode = WriteImpl(ds, batchId, bw);

                fs.Position = 0;
                fs.CopyTo(s);
                // The target stream is closed here, so the caller cannot write more to it after
                // Write returns.
                s.Flush();
                s.Close();
            } 

            // A temp file that cannot be deleted does not fail the save, and the hash is still
            // returned.
            try
            {
                 System.IO.File.Delete(fileName);
            }
            catch
            {
            }

            return hashcode;
        }
        /// <summary>
        /// Calls the methods that are able to write each table's attributes of Batch.
        /// </summary>
        private static byte[] WriteImpl(BatchDataSet ds, short batchId, BinaryWriter bw)
        {
            BatchAttributes ba = ds.BatchFiles[batchId].BatchAttributes;
            // Each save bumps the data version and stamps the running application's schema version
            // into the attributes before the header is written.
            ba.DataVersion++;
            ba.SchemaVersion = QuantitativeAnalysisApp.SchemaVersion;
            // The header must come first, because its layout fixes the hash slot position that
            // WriteHashcode fills in at the end.
            WriteFileHeader(ba, bw);

            // Batch attributes
            long batchattrpos = WriteRecordHeader(BATCH_ATTRIBUTES_RECORD_TYPE, bw);
            int reclen = BatchAttributesRecord.Write(ba, bw);
            WriteRecordLength(batchattrpos, reclen, bw);

            // Records are written nested: batch, then for each compound its peaks, calibrations
            // and qualifiers, with each qualifier followed by its peak qualifiers. Reading adds
            // rows in this same file order.
            foreach (QuantitationDataSet.BatchRow bat in (QuantitationDataSet.BatchDataTable)ds.Batch)
            {
                // Batch row
                long batchpos = WriteRecordHeader(BATCH_RECORD_TYPE, bw);
                reclen = BatchRecord.Write(bat, bw);
                WriteRecordLength(batchpos, reclen, bw);

                foreach (QuantitationDataSet.TargetCompoundRow trg in bat.GetTargetCompoundRows())
                {
                    // Target compound row
                    long trgpos = WriteRecordHeader(COMPOUND_RECORD_TYPE, bw);
                    reclen = TargetCompoundRecord.Write(trg, bw);
                    WriteRecordLength(trgpos, reclen, bw);

                    // Peak analytes row
                    foreach (QuantitationDataSet.PeakRow ptgt in trg.GetPeakRowsByFK_TargetCompound_Peak())
                    {
                        long ptgtpos = WriteRecordHeader(PEAK_RECORD_TYPE, bw);
                        reclen = PeakRecord.Write(ptgt, bw);
                        WriteRecordLength(ptgtpos, reclen, bw);
                    }

                    // Calibration row
                    foreach (QuantitationDataSet.CalibrationRow cal in trg.GetCalibrationRows())
                    {
                        long calpos = WriteRecordHeader(CALIBRATION_RECORD_TYPE, bw);
                        reclen = CalibrationRecord.Write(cal, bw);
                        WriteRecordLength(calpos, reclen, bw);
                    }

                    // Qualifier row
                    foreach (QuantitationDataSet.TargetQualifierRow qlf in trg.GetTargetQualifierRows())
                    {
                        long qlfpos = WriteRecordHeader(QUALIFIER_RECORD_TYPE, bw);
                        reclen = TargetQualifierRecord.Write(qlf, bw);
                        WriteRecordLength(qlfpos, reclen, bw);

                        // Peak qualifiers row
                        foreach(QuantitationDataSet.PeakQualifierRow pqlf in qlf.GetPeakQualifierRows())
                        {
                            long pqlfpos = WriteRecordHeader(PEAK_QUALIFIER_RECORD_TYPE, bw);
                            reclen = PeakQualifierRecord.Write(pqlf, bw);
                            WriteRecordLength(pqlfpos, reclen, bw);
                        }
                    }
                }
            }

            // The hash is computed last over the whole file with the slot zeroed, then stored in
            // the slot. Any byte written after this point would not be covered by it.
            byte[] calcHashcode = WriteHashcode(bw.BaseStream);
            bw.Flush();

            return calcHashcode;
        }

        /// <summary>
        /// Copies the whole stream from its start in buffSize chunks, then flushes and closes os.
        /// </summary>
        private static void CopyFromTempStream(Stream tempStream, Stream os, int buffSize)
        {
            byte[] buffer = new byte[buffSize];
            int read = 0;
            tempStream.Position = 0;
            while (0 < (read = tempStream.Read(buffer, 0, buffSize)))
            {
                os.Write(buffer, 0, read);
            }
            os.Flush();
            os.Close();
        }


        #region Writing file headers and records

        /// <summary>
        /// Header layout is type, format version, schema version and data version as Int32 values,
        /// followed by HASHCODE_LENGTH zero bytes. Returns the hash slot offset, which is 16 for
        /// the current format.
        /// </summary>
        private static long WriteFileHeader(BatchAttributes batchAttr, BinaryWriter bw)
        {
            bw.Write(BinaryBatch.FILE_TYPE);
            bw.Write(BinaryBatch.FILE_FORMAT_VERSION);
            bw.Write(batchAttr.SchemaVersion);
            bw.Write(batchAttr.DataVersion);

            // Reserved for hashcode
            byte[] hashcode = new byte[BinaryBatch.HASHCODE_LENGTH];
            long hashpos = bw.BaseStream.Position;
            bw.Write(hashcode);

            return hashpos;
        }

        /// <summary>
        /// Writes the type and a zero length placeholder, then returns the placeholder offset for
        /// WriteRecordLength.
        /// </summary>
        private static long WriteRecordHeader(int recordType, BinaryWriter bw)
        {
            bw.Write(recordType);

            // Placeholder for recordLength written later
            long reclenpos = bw.BaseStream.Position;
            bw.Write(0);

            return reclenpos;
        }

        /// <summary>
        /// Patches the length at atpos, then returns to the end so the next record follows. The
        /// length counts only the payload, not the 8-byte type and length header.
        /// </summary>
        private static void WriteRecordLength(long atpos, int recordLength, BinaryWriter bw)
        {
            long currPos = bw.BaseStream.Position;
            bw.BaseStream.Position = atpos;
            bw.Write(recordLength);
            bw.BaseStream.Position = currPos;
        }
        #endregion

        #region Reading

        /// <summary>
        /// Reads BatchDataSet from binary batch file.
        /// </summary>
        public static void Read(BatchDataSet ds, short batchId, Stream s)
        {
            // When the caller passes in a file stream, reading and updating the embedded dataset is extremely slow.
            // Presumably because the slow performance is an interaction among the datasets, binding sources,
            // UI refresh, etc., we take the opportunity to read the contents into a memory stream for the
            // CPU intensive part of parsing the binary file.
            using (System.IO.MemoryStream ms = new System.IO.MemoryStream())
            {
                // Falls back to reading s directly when it is longer than Int32.MaxValue bytes and
                // cannot fit in one array.
                if (ReadInputStreamIntoMemory(ms, s))
                {
                    using (BinaryReader br = new BinaryReader(ms))
                    {
                        ReadImpl(ds, batchId, br);
                    }
                }
                else
                {
                    using (BinaryReader br = new BinaryReader(s)) // unexpected case, caller should not hava a file stream that large
                    {
                        ReadImpl(ds, batchId, br);
                    }
                }
            }
        }

        /// <summary>
        /// Calls the methods that are able to read each table's attributes of Batch.
        /// </summary>
        private static void ReadImpl(BatchDataSet ds, short batchId, BinaryReader br)
        {
            try
            {
                // Column events stay off for the whole load and are turned back on in finally,
                // even when parsing fails.
                ds.ColumnEventsDisabled = true;

                int fileType, fileFormatVersion, schemaVersion, dataVersion;
                byte[] hashcode;
                BatchAttributes ba = ds.BatchFiles[batchId].BatchAttributes;
                // Save the current app schema version, since it gets read into the batch attributes
                int localAppSchemaVersion = ba.SchemaVersion;


                ReadFileHeader(out fileType, out fileFormatVersion, out schemaVersion, out dataVersion, out hashcode, br);
                // Validation hashes the whole stream, so the stream must be seekable and writable.
                // Its position is restored afterwards, so parsing resumes right after the header.
                ValidateFileHeader(br.BaseStream, fileType, fileFormatVersion, schemaVersion, localAppSchemaVersion, hashcode);
                ba.SetHashCode(XmlHashWriter.BytesToString(hashcode));

                long length = br.BaseStream.Length;
                bool haveRecord = true;
                while (haveRecord)
                {
                    int recordType = br.ReadInt32();
                    int recordLength = br.ReadInt32();

                    // The loop stops after the record whose payload reaches the end of the stream.
                    // The record readers consume the payload, so the length is used only for this
                    // end test.
                    haveRecord = (br.BaseStream.Position + recordLength < length);

                    switch (recordType)
                    {
                        case BATCH_ATTRIBUTES_RECORD_TYPE:
                            BatchAttributesRecord.Read(ba, br, schemaVersion);
                            ba.ApplyToExtendedProperties(ds);
                            break;

                        case BATCH_RECORD_TYPE:
                            ds.Batch.AddBatchRow(BatchRecord.Read(ds, br, schemaVersion));
                            break;

                        case COMPOUND_RECORD_TYPE:
                            ds.TargetCompound.AddTargetCompoundRow(TargetCompoundRecord.Read(ds, br, schemaVersion));
                            break;

                        case CALIBRATION_RECORD_TYPE:
                            ds.Calibration.AddCalibrationRow(CalibrationRecord.Read(ds, br, schemaVersion));
                            break;

                        case PEAK_RECORD_TYPE:
                            ds.Peak.AddPeakRow(PeakRecord.Read(ds, br, schemaVersion));
                            break;

                        case QUALIFIER_RECORD_TYPE:
                            ds.TargetQualifier.AddTargetQualifierRow(TargetQualifierRecord.Read(ds, br, schemaVersion));
                            break;

                        case PEAK_QUALIFIER_RECORD_TYPE:
                            ds.PeakQualifier.AddPeakQualifierRow(PeakQualifierRecord.Read(ds, br, schemaVersion));
                            break;

                        default:
                            // Any unknown record type aborts the whole load.
                            throw new ApplicationCommandException(string.Format(CultureInfo.CurrentCulture, ExceptionMessages.UnknownRecordType, recordType));
                    }
                }

            }
            catch (ApplicationCommandException)
            {
                // Command exceptions pass through unchanged, while IO errors and all other
                // failures are wrapped with distinct messages.
                throw;
            }
            catch (System.IO.IOException ex)
            {
                throw new ApplicationCommandException(ExceptionMessages.IOErrorReadBinaryBatchFile, ex);
            }
            catch (Exception ex)
            {
                throw new ApplicationCommandException(ExceptionMessages.FailedReadBinaryBatchFile, ex);
            }
            finally
            {
                ds.ColumnEventsDisabled = false;
            }
        }

        public static bool ReadFileHeader(out int fileType, out int fileFormatVersion, out int schemaVersion, out int dataVersion, out byte[] hashCode, BinaryReader br)
        {
            return ReadFileHeader(out fileType, out fileFormatVersion, out schemaVersion, out dataVersion, out hashCode, br, null);
        }

        /// <summary>
        /// Returns true only when the first Int32 equals FILE_TYPE. An empty stream or another type
        /// returns false with all outputs left at zero or null. Formats below 2 have no data
        /// version, so it reads as 0. When ba is given, the attributes record that follows is also
        /// read.
        /// </summary>
        public static bool ReadFileHeader(out int fileType, out int fileFormatVersion, out int schemaVersion, out int dataVersion, out byte[] hashCode, BinaryReader br, BatchAttributes ba)
        {
            bool formatMatches = false;
            fileType = 0;
            fileFormatVersion = 0;
            schemaVersion = 0;
            dataVersion = 0;
            hashCode = null;

            try
            {
                if (br.BaseStream.Length > 0)
                {
                    // File type
                    fileType = br.ReadInt32();

                    // Don't bother with the rest if we're certain that there is another file type
                    if (FILE_TYPE == fileType)
                    {
                        formatMatches = true;

                        // File format version
                        fileFormatVersion = br.ReadInt32();

                        // Schema version
                        schemaVersion = br.ReadInt32();

                        // Data version
                        dataVersion = 0;
                        if (fileFormatVersion >= 2)
                            dataVersion = br.ReadInt32();
                        // Hashcode
                        hashCode = br.ReadBytes(BinaryBatch.HASHCODE_LENGTH);

                        // Optionally capture the gory details of the batch attributes
                        if (null != ba)
                        {
                            ba.SchemaVersion = schemaVersion;
                            ReadBatchAttributes(br, ba);
                        }
                    }
                }
            }
            catch (Exception)
            {
                System.IO.FileStream fileStream = br.BaseStream as System.IO.FileStream;
                if (null != fileStream)
                {
                    string fileName = fileStream.Name;
                }
            }


            return formatMatches;
        }

        private static void ReadBatchAttributes(BinaryReader br, BatchAttributes ba)
        {
            long length = br.BaseStream.Length;
            int recordType = br.ReadInt32();
            int recordLength = br.ReadInt32();
            // Attributes are read only when the first record is the attributes record and its
            // length fits inside the stream. Otherwise ba keeps its current values.
            if (BATCH_ATTRIBUTES_RECORD_TYPE == recordType && (br.BaseStream.Position + recordLength <= length))
            {
                BatchAttributesRecord.Read(ba, br);
            }
        }
        #endregion

        #region File header validation
        /// <summary>
        /// Contains all the header data validation for qres files.
        /// </summary>
        public static void ValidateFileHeader(System.IO.Stream s, int fileType, int fileFormatVersion, int dataSchemaVersion, int appSchemaVersion, byte[] hashcode)
        {
            if (BinaryBatch.FILE_TYPE != fileType)
            {
                throw new ApplicationCommandException(ExceptionMessages.InvalidFileType, fileType);
            }

            // Older format versions stay readable, and only newer ones are refused.
            if (fileFormatVersion > FILE_FORMAT_VERSION)
            {
                throw new ApplicationCommandException(ExceptionMessages.UnknownFileFormatVersion, fileFormatVersion);
            }

            // A file from a newer schema than the running application is refused. Older schemas
            // are handled by the per-record readers.
            if (dataSchemaVersion > appSchemaVersion)
            {
                throw new ApplicationCommandException(string.Format(ExceptionMessages.InvalidSchemaVersion, dataSchemaVersion, appSchemaVersion));
            }

            long hashpos = GetHashPosition(fileFormatVersion);
            byte[] computedHashcode = ComputeHashcode(s, hashpos);

            // An all-zero stored hash skips the check. A mismatch is an error only for files in
            // the current format version, so older formats still load.
            if (!IsZeroHashcode(hashcode))
            {
                if (!MatchHashcode(computedHashcode, hashcode))
                {
                    if (BinaryBatch.FILE_FORMAT_VERSION <= fileFormatVersion)
                    {
                        throw new ApplicationCommandException(ExceptionMessages.HashcodeMismatch);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Read the entire contents of a stream into memory so we can do extremely fast parsing
        /// of the results in cpu-intensive operations.
        /// </summary>
        public static bool ReadInputStreamIntoMemory(MemoryStream ms, Stream s)
        {
            // Reading Length requires a seekable stream.
            long streamLengthLong = s.Length;
            if (streamLengthLong > Int32.MaxValue)
            {
                return false; // don't attempt to read, assume direct read of optimized stream is better
            }
            else
            {
                // create a local buffer equal in size to the file and do a single read into the destination memory stream
                int streamLength = (int)streamLengthLong;
                byte[] buffer = new byte[streamLength];
                s.Position = 0;
                int total = 0;
                int n;
                while (total < streamLength && (n = s.Read(buffer, total, streamLength - total)) > 0)
                {
                    total += n;
                }
                ms.Write(buffer, 0, total);
                // Rewound so the reader starts at the header.
                ms.Position = 0;
                return true;
            }
        }
        #region Copy and update partial results

        /// <summary>
        /// Copy Batch Attributes from binary source to binary destination.
        /// </summary>
        public static BatchAttributes CopyBatchAttributes(BinaryReader originalBatch, BinaryWriter destination)
        {
            int appSchemaVersion = QuantitativeAnalysisApp.SchemaVersion;
            int fileType;
            int fileFormatVersion;
            int schemaVersion;
            int dataVersion;
            byte[] hashcode;
            BatchAttributes ba = new BatchAttributes();
            // Seeded with the application's schema version, which ReadFileHeader then replaces
            // with the file's value.
            ba.SchemaVersion = appSchemaVersion;


            // This reads the header and the attributes record from the original. The destination
            // gets a fresh header with a zero hash slot plus the attributes, and the returned
            // attributes are meant for UpdateBatchAttributesAndRehash.
            ReadFileHeader(out fileType, out fileFormatVersion, out schemaVersion, out dataVersion, out hashcode, originalBatch, ba);

            // Write file header of Batch to destination stream.
            WriteFileHeader(ba, destination);

            // Copy Batch Attributes from oginalBatch binary to destination binary.
            long batchattrpos = WriteRecordHeader(BATCH_ATTRIBUTES_RECORD_TYPE, destination);
            int reclen = BatchAttributesRecord.Write(ba, destination);
            WriteRecordLength(batchattrpos, reclen, destination);

            return ba;
        }

        public static void UpdateBatchAttributesAndRehash(BatchAttributes ba, BinaryWriter destination)
        {
            // Update Batch Attributes
            ba.AnalysisTimeStamp = System.DateTime.Now;
            ba.BatchState = BatchState.Stopped;
            ba.DataVersion++;
            ba.SchemaVersion = QuantitativeAnalysisApp.SchemaVersion;

            // Write attributes of given batch to destination stream.
            destination.BaseStream.Position = 0;
            // Header and attributes are rewritten in place at the start of destination. The
            // attributes must serialize to the same length as when first written, or the records
            // after them would be shifted over.
            long hashpos = WriteFileHeader(ba, destination);
            long batchattrpos = WriteRecordHeader(BATCH_ATTRIBUTES_RECORD_TYPE, destination);
            int reclen = BatchAttributesRecord.Write(ba, destination);
            WriteRecordLength(batchattrpos, reclen, destination);
            // The position is set to the hash slot, and WriteHashcode returns to this position
            // afterwards.
            destination.BaseStream.Position = hashpos;
            WriteHashcode(destination.BaseStream);
            destination.Flush();
        }

        /// <summary>
        /// Copy peak results from partial result binary to destination binary.
        /// </summary>
        public static void CopyBatchResults(BinaryReader partialResultsBatch, BinaryWriter destination)
        {
            partialResultsBatch.BaseStream.Position = 0;
            // Reading and writing of header of original partial batch
            int fileType, fileFormatVersion, schemaVersion, dataVersion;
            byte[] hashcode;
            ReadFileHeader(out fileType, out fileFormatVersion, out schemaVersion, out dataVersion, out hashcode, partialResultsBatch);

            // Reading and writing the batch attribute record of partial batch
            int recordType = partialResultsBatch.ReadInt32();
            int recordLength = partialResultsBatch.ReadInt32();
            // Skips the partial file's own attributes record, since destination already holds the
            // merged attributes.
            long pos = partialResultsBatch.BaseStream.Seek(recordLength, SeekOrigin.Current);

            // Copy the rest of partial result record to destination stream.
            int bytesToCopy = (int)(partialResultsBatch.BaseStream.Length - pos);
            byte[] bytes = partialResultsBatch.ReadBytes(bytesToCopy);
            destination.Write(bytes);
        }
        #endregion
        #region Hashcode

        /// <summary>
        /// Flushes first so the hash covers all buffered bytes. The caller's position is restored
        /// afterwards.
        /// </summary>
        private static byte[] WriteHashcode(Stream s)
        {
            // Ensure all data up to this point has been written out
            s.Flush();
            long orig = s.Position;
            try
            {
                // Compute and write out hashcode
                int hashpos = GetHashPosition(FILE_FORMAT_VERSION);
                byte[] computedHashcode = ComputeHashcode(s, hashpos);
                s.Position = hashpos;
                s.Write(computedHashcode, 0, computedHashcode.Length);
                s.Flush();
                return computedHashcode;
            }
            finally
            {
                s.Position = orig;
            }
        }

        private static byte[] ComputeHashcode(Stream s, long hashPos)
        {
            long currPos = s.Position;
            try
            {
                // The slot is zeroed before hashing so that writer and reader hash identical
                // bytes. This overwrites the stored hash in the stream, so it must be read out
                // before this call.
                s.Position = hashPos;
                byte[] zeros = new byte[HASHCODE_LENGTH];
                s.Write(zeros, 0, zeros.Length);

                // Hash the whole stream with zeroed out hash bytes
                s.Position = 0;
                // The algorithm type comes from BatchWriter.HashAlgorithmType, and ComputeHash
                // reads from offset 0 to the end of the stream.
                byte[] computedHashcode = (Activator.CreateInstance(BatchWriter.HashAlgorithmType) as HashAlgorithm).ComputeHash(s);
                if (computedHashcode.Length > HASHCODE_LENGTH)
                {
                    byte[] truncated = new byte[HASHCODE_LENGTH];
                    Array.Copy(computedHashcode, 0, truncated, 0, HASHCODE_LENGTH);
                    computedHashcode = truncated;
                }
                return computedHashcode;
            }
            finally
            {
                s.Position = currPos;
            }
        }

        private static int GetHashPosition(int fileFormatVersion)
        {
            // For example, format 3 gives 12 + 4 = 16, and format 1 gives 12.
            int hashpos = 12;   // File type + File format version + Schema version
            if (fileFormatVersion >= 2)
                hashpos += 4;   // Data version
            return hashpos;
        }

        private static bool MatchHashcode(byte[] computedHashcode, byte[] storedHashcode)
        {
            // Only the shorter of the two lengths is compared.
            int bytestomatch = Math.Min(computedHashcode.Length, storedHashcode.Length);
            bool match = true;
            for (int ii = 0; ii < bytestomatch && match; ii++)
            {
                match = (computedHashcode[ii] == storedHashcode[ii]);
            }
            return match;
        }

        private static bool IsZeroHashcode(byte[] hashcode)
        {
            for (int ii = 0; ii < hashcode.Length; ii++)
            {
                if (0 != hashcode[ii])
                {
                    return false;
                }
            }
            return true;
        }

        #endregion
        #region Helper methods
        internal static DateTime FromBinary(Int64 lval, int schemaVersion)
        {
            // Schemas below 65568 return the stored value as is. From 65568 on, the stored UTC
            // value is converted to local time.
            if (65568 > schemaVersion)
            {
                // Previous versions did not support time zone; time was recorded according to local time zone
                return DateTime.FromBinary(lval);
            }
            else
            {
                // Calibration times are currently stored using UTC.
                // Note that when comparing dt to DateTime.MinValue, that the kind type is
                // unspecified, and the hour and min are non-zero, due to application of timezone information.
                DateTime dt = DateTime.FromBinary(lval);
                return dt.ToLocalTime();
            }
        }

        internal static Int64 ToBinary(DateTime dt)
        {
            // Always stored as UTC so that readers can convert back to local time.
            return dt.ToUniversalTime().ToBinary();
        }

        internal static string ToBinary(DateTimeOffset dto)
        {
            // The round-trip "O" format with invariant culture keeps the offset, and
            // FromBinary(string) parses it back.
            return dto.ToString("O", System.Globalization.CultureInfo.InvariantCulture);
        }

        internal static DateTimeOffset FromBinary(string info)
        {
            return DateTimeOffset.Parse(info, System.Globalization.CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
