/*
 * Serializes mass-spectrometry scan data into a binary stream as a file header followed by any
 * number of scan records appended at the end. The header holds the spectrum and point-value
 * formats. Once the header's fields are written, the header pass seeks back and patches in the
 * byte offset where scan records begin. Each scan record is laid out field by field in the order
 * given by a schema reader, which also gives the on-disk numeric type of every field. Typed
 * overloads of WriteScanRecValue narrow or widen each value to that type, with range checks. The
 * header must be written first, because the spectrum-parameter section reads the per-scan spectrum
 * count saved from it.
 */
using System;
using System.IO;
using Agilent.MassSpectrometry.DataAnalysis;
using System.Diagnostics.CodeAnalysis;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// Holds one stream for its whole life. Dispose closes the writer, which also closes the stream
    /// it wraps, and disposes the schema reader, so the caller hands both over on construction and
    /// must not use them after disposal.
    /// </summary>
    internal class MsScanBinWriter : IDisposable
    {
        /// <summary>
        /// Class name passed to every LogWriter start, end and error entry made by this class.
        /// </summary>
        private const string CLASSNAME = "MsScanBinWriter";

        /// <summary>
        /// Used only to build the writer. After construction all output goes through
        /// m_MsScanBinWriter, whose BaseStream is this same stream.
        /// </summary>
        private System.IO.Stream m_MsScanBinStream = null;
        private BinaryWriter m_MsScanBinWriter = null;

        /// <summary>
        /// Supplies field order, section markers and per-field storage types for scan records, and
        /// is disposed together with this writer.
        /// </summary>
        private MsSchemaReader m_MsSchemaReader = null;
        /// <summary>
        /// Null until WriteMsScanBinHeader succeeds. WriteScanRecSpectrumParams reads its
        /// NumOfSpectraPerScan, so writing a record whose schema has a spectrum section before the
        /// header has been written dereferences null.
        /// </summary>
        private ScanHeader m_ScanHeader = null;

        #region IDisposable
        public void Dispose()
        {
            if (m_MsScanBinWriter != null)
            {
                // this calls Flush internally too which ensures that all the
                // bytes are written to the '.msscan.bin' file and there
                // should not be any pending writes left in its buffer
                m_MsScanBinWriter.Close();
                // Nulling the references makes a second Dispose call do nothing instead of closing
                // or disposing twice.
                m_MsScanBinWriter = null;
            }
            if (m_MsSchemaReader != null)
            {
                m_MsSchemaReader.Dispose();
                m_MsSchemaReader = null;
            }
        }
        #endregion

        /// <summary>
        /// Creates the BinaryWriter at once over the given stream; nothing is written until a Write
        /// method is called. The stream must be writable, and seekable for the offset patch done by
        /// the header write.
        /// </summary>
        internal MsScanBinWriter(Stream msScanBinStream,
                                    MsSchemaReader msSchemaReader)
        {
            m_MsScanBinStream = msScanBinStream;
            m_MsScanBinWriter = new BinaryWriter(m_MsScanBinStream);
            m_MsSchemaReader = msSchemaReader;
        }

        /// <summary>
        /// Writes the file header at the stream's current position, before any scan record. On any
        /// exception the error is logged and rethrown, so the stream may be left holding a partly
        /// written header.
        /// </summary>
        internal void WriteMsScanBinHeader(ScanHeader scanheaderInfo)
        {
            // Name of this method for the log entries, looked up through reflection on each call.
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                // File type detection
                m_MsScanBinWriter.Write((int)scanheaderInfo.FileType);

                m_MsScanBinWriter.Write(scanheaderInfo.CheckSum);
                m_MsScanBinWriter.Write(scanheaderInfo.FileVersion);
                // Enum values are cast to Int32 so each is stored as four bytes, matching the
                // other Int32 fields a reader expects here.
                m_MsScanBinWriter.Write((Int32)scanheaderInfo.DeviceType);

                m_MsScanBinWriter.Write(scanheaderInfo.NumOfSpectraPerScan);
                m_MsScanBinWriter.Write(scanheaderInfo.NumOfSpectraFormats);

                m_MsScanBinWriter.Write(scanheaderInfo.ScanRecordPadding);

                // The stream length, taken before the offset is written, is the byte position
                // where the ScanRecordOffset value lands. This equals the write position only
                // while every write so far has appended to the end of the stream.
                int nHdrRecOffsetOffsetAt = (Int32)m_MsScanBinWriter.BaseStream.Length;
                // The value written here is a placeholder that is overwritten once the length of
                // the format section is known.
                m_MsScanBinWriter.Write(scanheaderInfo.ScanRecordOffset);

                //
                // write info needed to interpret the scan record binary info...
                //
                SpectrumFormat spFmt = null;
                PointValueFormat pointValFmt = null;
                // One block per spectrum format: the format id, three enum values cast to int, the
                // point value count, then one five-field entry per point value. A reader must walk
                // the same nesting to find where the header ends.
                for (int spIndex = 0;
                     spIndex < scanheaderInfo.NumOfSpectraFormats;
                     spIndex++)
                {
                    spFmt = scanheaderInfo.GetElementForIndex(spIndex);

                    m_MsScanBinWriter.Write(spFmt.FormatId);
                    m_MsScanBinWriter.Write((int)spFmt.MSStorageMode);
                    m_MsScanBinWriter.Write((int)spFmt.CompressionScheme);                    
                    m_MsScanBinWriter.Write((int)spFmt.XSamplingType);

                    //Stores PointValueCount on Disk file at runtime.
                    m_MsScanBinWriter.Write(spFmt.NumOfValuesPerPoint);                     

                    // The count just written also drives the inner loop, so the number of point
                    // entries on disk always matches the stored count.
                    int nPointValuesCount = spFmt.NumOfValuesPerPoint;
                    for (int pointIndex = 0; pointIndex < nPointValuesCount; pointIndex++)
                    {
                        // Called with indexes 0 through count minus 1. With a count of zero, no
                        // point entries follow the count field.
                        pointValFmt = spFmt.GetElementForIndex(pointIndex);

                        m_MsScanBinWriter.Write(pointValFmt.PointValueID);
                        m_MsScanBinWriter.Write((Int32)pointValFmt.Type);
                        m_MsScanBinWriter.Write(pointValFmt.ScaleFactor);
                        m_MsScanBinWriter.Write((Int32)pointValFmt.DataType);
                        m_MsScanBinWriter.Write((Int32)pointValFmt.StorageScheme);
                    }
                }

                // Total header length after the format blocks, which is the offset where the first
                // scan record will start.
                int nPaddingOffsetDelta = (Int32)m_MsScanBinWriter.BaseStream.Length;

                //Seek to the location of m_nHdrRecOffsetOffsetAt
                m_MsScanBinWriter.Seek(nHdrRecOffsetOffsetAt, System.IO.SeekOrigin.Begin);

                // Overwrites the placeholder with an Int32. For example, if the placeholder sat at
                // byte 28 and the header ends at byte 100, the value 100 is written into bytes 28
                // to 31.
                m_MsScanBinWriter.Write(nPaddingOffsetDelta);
                // Returns to the end of the header so later writes append instead of overwriting
                // format data.
                m_MsScanBinWriter.Seek(nPaddingOffsetDelta, System.IO.SeekOrigin.Begin);

                // flush all the buffered writes
                m_MsScanBinWriter.Flush();

                // remember these params for later use
                this.m_ScanHeader = scanheaderInfo;
            }
            catch(Exception e)
            {
                // A shared message text is prefixed to the exception message before logging; the
                // original exception is rethrown unchanged.
                LogWriter.WriteError(CLASSNAME, methodName, (BaseDataWriterMessages.ExceptionMsg + e.Message));
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Appends one scan record in three parts. First come the plain fields that follow the
        /// MsScanHdr marker, in schema order. Then come the DDParams, SpectrumOffset and XSpecific
        /// sections, in the order the schema lists them. Last come any raw padding bytes. A null
        /// record throws ArgumentException, which is logged and rethrown like any other failure.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Required and logically makes sense")]
        internal void WriteScanRecordHeader(ScanDetails scanRecord)
        {
            string methodName = System.Reflection.MethodBase.GetCurrentMethod().Name;

            try
            {
                LogWriter.WriteFuncStart(CLASSNAME, methodName);

                if (scanRecord == null)
                {
                    throw new ArgumentException("ScanRecord is null");
                }

                // Make sure we're appending to the end, not writing someplace in the middle
                m_MsScanBinWriter.Seek(0, SeekOrigin.End);

                // Plain fields begin just after the MsScanHdr marker field. The loop bound
                // includes Count, so schema field numbers are read up to and including Count.
                int nStart = 1 + m_MsSchemaReader.FieldNumber(MsScanHdrField.MsScanHdr);
                for (int idxScanRecFields = nStart; idxScanRecFields <= m_MsSchemaReader.Count; idxScanRecFields++)
                {
                    // Identify field
                    MsScanHdrField msScanHdrField = m_MsSchemaReader.Field(idxScanRecFields);

                    // skip sections....
                    if (msScanHdrField == MsScanHdrField.DDParams
                        || msScanHdrField == MsScanHdrField.SpectrumOffset
                        || msScanHdrField == MsScanHdrField.XSpecific
                        || msScanHdrField == MsScanHdrField.PaddingBytes)
                    {
                        // The first section marker ends the plain fields. Plain fields the schema
                        // places after a section marker are not written by this loop; the sections
                        // themselves are written later from ComplexFieldsInOrder.
                        break;
                    }

                    // The schema, not the property's type, decides how many bytes a field takes.
                    // The overload chosen by the property's type converts the value to that size
                    // or throws.
                    DataFileValueDataType msScanFileDataType = m_MsSchemaReader.FieldValueType(msScanHdrField);

                    switch (msScanHdrField)
                    {
                        // Int32
                        case MsScanHdrField.ScanID:
                            WriteScanRecValue(scanRecord.ScanID, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.MethodID:
                            WriteScanRecValue(scanRecord.MethodID, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.TimeSegmentID:
                            WriteScanRecValue(scanRecord.TimeSegmentID, msScanFileDataType);
                            break;

                        // Int64
                        case MsScanHdrField.ScanTime:
                            WriteScanRecValue(scanRecord.ScanTime, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.MSLevel:
                            // Enum values are cast to Int32 so the Int32 overload handles them. A
                            // schema type of int16 then narrows them after a range check.
                            WriteScanRecValue((Int32)scanRecord.MSLevel, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.ScanType:
                            WriteScanRecValue((Int32)scanRecord.MSScanType, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.TIC:
                            WriteScanRecValue(scanRecord.TIC, msScanFileDataType);
                            break;

                        // Double
                        case MsScanHdrField.BasePeakMZ:
                            WriteScanRecValue(scanRecord.BasePeakMZ, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.BasePeakValue:
                            WriteScanRecValue(scanRecord.BasePeakValue, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.CalibrationID:
                            WriteScanRecValue(scanRecord.CalibrationID, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.CycleNumber:
                            WriteScanRecValue(scanRecord.CycleNumber, msScanFileDataType);
                            break;

                        // TimeSegmentScanStatus, new enum, stored as Int32
                        case MsScanHdrField.Status:
                            WriteScanRecValue(scanRecord.Status, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.IonMode:
                            WriteScanRecValue((Int32)scanRecord.IonMode, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.Polarity:
                            WriteScanRecValue((Int32)scanRecord.IonPolarity, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.CompensationField:
                            WriteScanRecValue(scanRecord.CompensationField, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.DispersionField:
                            WriteScanRecValue(scanRecord.DispersionField, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.Fragmentor:
                            WriteScanRecValue(scanRecord.Fragmentor, msScanFileDataType);
                            break;

                        // Float
                        case MsScanHdrField.CollisionEnergy:
                            WriteScanRecValue(scanRecord.CollisionEnergy, msScanFileDataType);
                            break;

                        // Double
                        case MsScanHdrField.ParentMz:
                            WriteScanRecValue(scanRecord.MZOfInterest, msScanFileDataType);
                            break;

                        // Float
                        case MsScanHdrField.MzIsolationWidth:
                            WriteScanRecValue(scanRecord.MzIsolationWidth, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.AbundanceLimit:
                            WriteScanRecValue(scanRecord.AbundanceLimit, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.SamplingPeriod:
                            WriteScanRecValue(scanRecord.SamplingPeriod, msScanFileDataType);
                            break;

                        // Float
                        case MsScanHdrField.DwellTime:
                            WriteScanRecValue(scanRecord.DwellTime, msScanFileDataType);
                            break;

                        // Double
                        case MsScanHdrField.MeasuredMassRangeMin:
                            WriteScanRecValue(scanRecord.MeasuredMassRangeMin, msScanFileDataType);
                            break;

                        // Double
                        case MsScanHdrField.MeasuredMassRangeMax:
                            WriteScanRecValue(scanRecord.MeasuredMassRangeMax, msScanFileDataType);
                            break;

                        // Float
                        case MsScanHdrField.Threshold:
                            WriteScanRecValue(scanRecord.Threshold, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.ChargeState:
                            WriteScanRecValue(scanRecord.ChargeState, msScanFileDataType);
                            break;

                        // Int16
                        case MsScanHdrField.FragmentationMode:
                            WriteScanRecValue((Int32)scanRecord.FragmentationMode, msScanFileDataType);
                            break;

                        // bool flag, written out as Int32 0 or 1
                        case MsScanHdrField.IsFragmentorDynamic:
                            WriteScanRecValue((Convert.ToInt32(scanRecord.IsFragmentorDynamic)), msScanFileDataType);
                            break;

                        // bool flag, written out as Int32 0 or 1
                        case MsScanHdrField.IsCollisionEnergyDynamic:
                            WriteScanRecValue((Convert.ToInt32(scanRecord.IsCollisionEnergyDynamic)), msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.ChromScaleFactor:
                            WriteScanRecValue(scanRecord.ChromScaleFactor, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.MassCalOffset:
                            WriteScanRecValue(scanRecord.MassCalOffset, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.ActualsOffset:
                            WriteScanRecValue(scanRecord.ActualsOffset, msScanFileDataType);
                            break;

                        // Int32
                        case MsScanHdrField.NumOfActuals:
                            WriteScanRecValue(scanRecord.NumOfActuals, msScanFileDataType);
                            break;

                        default:
                            // A field in this part of the schema that has no case here stops the
                            // record with InvalidDataException, and the fields before it remain
                            // written in the stream.
                            throw new InvalidDataException("Unexpected field for scan record section: " + msScanHdrField.ToString());
                    }
                }

                // all the fields seem to be written in the file in the order defined in
                // the file schema - need to walk through again for the sections...
                System.Collections.Generic.List<MsScanHdrField> complexFields = m_MsSchemaReader.ComplexFieldsInOrder;
                // Entries in this list other than the three cases fall through the switch without
                // writing anything. Each section writer also checks on its own that the schema
                // contains its marker.
                foreach (MsScanHdrField msScanHdrField in complexFields)
                {
                    // Identify field
                    switch (msScanHdrField)
                    {
                        case MsScanHdrField.DDParams:
                            WriteScanRecDdParams(scanRecord);
                            break;

                        case MsScanHdrField.SpectrumOffset:
                            WriteScanRecSpectrumParams(scanRecord);
                            break;

                        case MsScanHdrField.XSpecific:
                            WriteScanRecXSpecificValues(scanRecord);
                            break;
                    }
                }

                // Padding is written only when the schema declares it and the record carries a
                // non-empty array; otherwise the record ends after its sections.
                if (m_MsSchemaReader.ContainsKey(MsScanHdrField.PaddingBytes))
                {
                    // Write in padding bytes which may have been read
                    // from old data and attached to the scanrecord
                    if (scanRecord.PaddingBytes != null
                        && scanRecord.PaddingBytes.Length > 0)
                    {
                        // The bytes are written as they are, with no length prefix, so nothing in
                        // the record itself states how many there are.
                        m_MsScanBinWriter.Write(scanRecord.PaddingBytes);
                    }
                }

                // Pushes the finished record to the underlying stream once every record is
                // complete, instead of leaving it buffered until Dispose.
                m_MsScanBinWriter.Flush();
            }
            catch(Exception e)
            {
                // Unlike the header method, this logs only the raw exception message.
                LogWriter.WriteError(CLASSNAME, methodName, e.Message);
                throw;
            }
            finally
            {
                LogWriter.WriteFuncEnd(CLASSNAME, methodName);
            }
        }

        /// <summary>
        /// Writes the data-dependent fields that follow the DDParams marker, and does nothing when
        /// the schema has no such marker. A record without DataDependentParams throws
        /// ArgumentException only when the schema asks for this section.
        /// </summary>
        private void WriteScanRecDdParams(ScanDetails scanRecord)
        {
            if (m_MsSchemaReader.ContainsKey(MsScanHdrField.DDParams))
            {
                int fieldStart = 1 + m_MsSchemaReader.FieldNumber(MsScanHdrField.DDParams);

                DataDependentParams dataDependentParams = scanRecord.DataDependentParams;
                if (dataDependentParams == null)
                {
                    throw new ArgumentException(BaseUtilities.GetResourceString("NullDDParams", true));
                }

                // The loop stops at the next section marker or at the end of the schema, so this
                // section takes every field between DDParams and whatever marker comes next.
                for (int idxDDParamFields = fieldStart; idxDDParamFields <= m_MsSchemaReader.Count; idxDDParamFields++)
                {
                    // Identify field
                    MsScanHdrField msScanHdrField = m_MsSchemaReader.Field(idxDDParamFields);

                    // Possible end? Just double check
                    if (msScanHdrField == MsScanHdrField.MsScanHdr
                        || msScanHdrField == MsScanHdrField.SpectrumOffset
                        || msScanHdrField == MsScanHdrField.XSpecific
                        || msScanHdrField == MsScanHdrField.PaddingBytes)
                    {
                        break;
                    }

                    DataFileValueDataType dataType = m_MsSchemaReader.FieldValueType(msScanHdrField);

                    switch (msScanHdrField)
                    {
                        // UInt32
                        case MsScanHdrField.DDScanID1:
                            WriteScanRecValue(dataDependentParams.DdScanID1, dataType);
                            break;

                        // UInt32
                        case MsScanHdrField.DDScanID2:
                            WriteScanRecValue(dataDependentParams.DdScanID2, dataType);
                            break;

                        // UInt32
                        case MsScanHdrField.DDScanID3:
                            WriteScanRecValue(dataDependentParams.DdScanID3, dataType);
                            break;

                        // UInt32
                        case MsScanHdrField.DDParentMzOfInterest:
                            WriteScanRecValue(dataDependentParams.ParentMzOfInterest, dataType);
                            break;

                        default:
                            throw new InvalidDataException("Unexpected use of DDOtherParams: " + msScanHdrField.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Writes the SpectrumOffset section once per spectrum, repeating the same run of schema
        /// fields for each of m_ScanHeader.NumOfSpectraPerScan spectra. For example, with two
        /// spectra and five fields before the next marker, ten values are written: all five for
        /// spectrum 0, then all five for spectrum 1.
        /// </summary>
        private void WriteScanRecSpectrumParams(ScanDetails scanRecord)
        {
            if (m_MsSchemaReader.ContainsKey(MsScanHdrField.SpectrumOffset))
            {
                int fieldStart = 1 + m_MsSchemaReader.FieldNumber(MsScanHdrField.SpectrumOffset);


                // The count comes from the saved file header, not from the record. Each record
                // therefore gets as many spectrum blocks as the header declares.
                for (int idxSpecParams = 0; idxSpecParams < m_ScanHeader.NumOfSpectraPerScan; idxSpecParams++)
                {
                    // Grab the point values data reference for the actual
                    // values we're trying to build if the SpecParams are
                    // present

                    SpectrumParams specParams = scanRecord.GetElementByIndex(idxSpecParams);

                    // The field run is read again from the schema for every spectrum, so field
                    // order and storage types are the same in each block.
                    for (int idxSpecParam = fieldStart; idxSpecParam <= m_MsSchemaReader.Count; idxSpecParam++)
                    {
                        // Identify newfield
                        MsScanHdrField msScanHdrField = m_MsSchemaReader.Field(idxSpecParam);

                        // Possible end? Just double check
                        if (msScanHdrField == MsScanHdrField.MsScanHdr
                            || msScanHdrField == MsScanHdrField.DDParams
                            || msScanHdrField == MsScanHdrField.XSpecific
                            || msScanHdrField == MsScanHdrField.PaddingBytes)
                        {
                            break;
                        }

                        DataFileValueDataType dataType = m_MsSchemaReader.FieldValueType(msScanHdrField);

                        switch (msScanHdrField)
                        {
                            // UInt16
                            case MsScanHdrField.SpecFmtID:
                                WriteScanRecValue(specParams.SpectrumFmtId, dataType);
                                break;

                            // Int32
                            case MsScanHdrField.SpecOffset:
                                WriteScanRecValue(specParams.SpectrumOffset, dataType);
                                break;

                            // Int32
                            case MsScanHdrField.SpecPointCount:
                                WriteScanRecValue(specParams.PointCount, dataType);
                                break;

                            // Int32
                            case MsScanHdrField.SpecByteCount:
                                WriteScanRecValue(specParams.ByteCount, dataType);
                                break;

                            // Double
                            case MsScanHdrField.SpecMinY:
                                WriteScanRecValue(specParams.MinY, dataType);
                                break;

                            // Double
                            case MsScanHdrField.SpecMaxY:
                                WriteScanRecValue(specParams.MaxY, dataType);
                                break;

                            // Float
                            case MsScanHdrField.SpecMeasuredNoise:
                                WriteScanRecValue(specParams.MeasuredNoise, dataType);
                                break;

                            // Float (used to be double, fixed in record changed A)
                            case MsScanHdrField.SpecMinX:
                                WriteScanRecValue(specParams.MinX, dataType);
                                break;

                            // Float (used to be double, fixed in record changed A)
                            case MsScanHdrField.SpecMaxX:
                                WriteScanRecValue(specParams.MaxX, dataType);
                                break;

                            // UInt32 - bytes
                            case MsScanHdrField.SpecUncompressedByteCount:
                                WriteScanRecValue(specParams.UncompressedByteCount, dataType);
                                break;

                            // Int32 - offset
                            case MsScanHdrField.SpecOneDataRangeDeltaYOffset:
                                WriteScanRecValue(specParams.OneDataRangeDeltaYOffset, dataType);
                                break;

                            default:
                                throw new InvalidDataException("unexpected field for spectrum parameter section" + msScanHdrField.ToString());
                        } // switch
                    } // for spec param the fields
                } // for each spec param set
            }
        }

        /// <summary>
        /// Writes the offset and byte count of the record's X-specific block in schema order, only
        /// when the schema has an XSpecific marker. Any other field in that run throws
        /// InvalidDataException.
        /// </summary>
        private void WriteScanRecXSpecificValues(ScanDetails scanRecord)
        {
            if (m_MsSchemaReader.ContainsKey(MsScanHdrField.XSpecific))
            {
                int fieldStart = 1 + m_MsSchemaReader.FieldNumber(MsScanHdrField.XSpecific);

                for (int idxXSpecFields = fieldStart; idxXSpecFields <= m_MsSchemaReader.Count; idxXSpecFields++)
                {
                    // Identify field
                    MsScanHdrField msScanHdrField = m_MsSchemaReader.Field(idxXSpecFields);

                    // Possible end? Just double check
                    if (msScanHdrField == MsScanHdrField.MsScanHdr
                        || msScanHdrField == MsScanHdrField.DDParams
                        || msScanHdrField == MsScanHdrField.SpectrumOffset
                        || msScanHdrField == MsScanHdrField.PaddingBytes)
                    {
                        break;
                    }

                    DataFileValueDataType dataType = m_MsSchemaReader.FieldValueType(msScanHdrField);

                    switch (msScanHdrField)
                    {
                        // UInt32
                        case MsScanHdrField.XSpecificOffset:
                            WriteScanRecValue(scanRecord.XSpecificParamType.Offset, dataType);
                            break;

                        // UInt32
                        case MsScanHdrField.XSpecificByteCount:
                            WriteScanRecValue(scanRecord.XSpecificParamType.ByteCount, dataType);
                            break;

                        default:
                            throw new InvalidDataException("unexpected field for x-specific section" + msScanHdrField.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Stores a 32-bit integer at the schema's integer width: narrowed to two bytes after a
        /// range check, kept at four, or widened to eight. For example, 40000 exceeds
        /// Int16.MaxValue (32767) and throws instead of wrapping to a negative value. A
        /// floating-point schema type throws, since integers are never converted to floats here.
        /// </summary>
        private void WriteScanRecValue(Int32 value,
                                DataFileValueDataType valType)
        {
            switch (valType)
            {
                case DataFileValueDataType.int16:
                {
                    if (value < Int16.MinValue || value > Int16.MaxValue)
                        throw new InvalidDataException("Value is out of range for an Int16");
                    m_MsScanBinWriter.Write((Int16)value);
                    break;
                }
                case DataFileValueDataType.int32:
                {
                    m_MsScanBinWriter.Write(value);
                    break;
                }
                case DataFileValueDataType.int64:
                {
                    // Widening to 64 bits is exact, so no check is needed.
                    m_MsScanBinWriter.Write((Int64)value);
                    break;
                }
                default:
                {
                    throw new InvalidDataException("Attempt to write integer as different type");
                }
            }
        }

        /// <summary>
        /// Follows the same rules for 64-bit values, with a range check for both narrower widths.
        /// For example, 3000000000 fits int64 but exceeds Int32.MaxValue (2147483647), so it throws
        /// when the schema says int32.
        /// </summary>
        private void WriteScanRecValue(Int64 value,
                                DataFileValueDataType valType)
        {
            switch (valType)
            {
                case DataFileValueDataType.int16:
                {
                    if (value < Int16.MinValue || value > Int16.MaxValue)
                        throw new InvalidDataException("Value is out of range for an Int16");
                    m_MsScanBinWriter.Write((Int16)value);
                    break;
                }
                case DataFileValueDataType.int32:
                {
                    if (value < Int32.MinValue || value > Int32.MaxValue)
                        throw new InvalidDataException("Value is out of range for an Int32");
                    m_MsScanBinWriter.Write((Int32)value);
                    break;
                }
                case DataFileValueDataType.int64:
                {
                    m_MsScanBinWriter.Write(value);
                    break;
                }
                default:
                {
                    throw new InvalidDataException("Attempt to write integer as different type");
                }
            }
        }

        /// <summary>
        /// Stores a double as eight bytes, or as four after checking that it lies within the float
        /// range. Precision beyond float is lost by rounding without any report. Infinities fail
        /// the check and throw. NaN passes, because both comparisons are false, and is stored as
        /// float NaN. An integer schema type throws.
        /// </summary>
        private void WriteScanRecValue(Double value,
                                DataFileValueDataType valType)
        {
            switch (valType)
            {
                case DataFileValueDataType.doublePrecision:
                {
                    m_MsScanBinWriter.Write(value);
                    break;
                }
                case DataFileValueDataType.singlePrecisionFloat:
                {
                    if (value < float.MinValue || value > float.MaxValue)
                        throw new InvalidDataException("Value is out of range for a Single");
                    m_MsScanBinWriter.Write((float)value);
                    break;
                }
                default:
                {
                    throw new InvalidDataException("Attempt to write floating point value as different type");
                }
            }
        }

        /// <summary>
        /// Float values need no check: widening to double is exact, and storing as float writes the
        /// value unchanged. An integer schema type throws.
        /// </summary>
        private void WriteScanRecValue(float value,
                                DataFileValueDataType valType)
        {
            switch (valType)
            {
                case DataFileValueDataType.doublePrecision:
                {
                    m_MsScanBinWriter.Write((double)value);
                    break;
                }
                case DataFileValueDataType.singlePrecisionFloat:
                {
                    m_MsScanBinWriter.Write(value);
                    break;
                }
                default:
                {
                    throw new InvalidDataException("Attempt to write floating point value as different type");
                }
            }
        }
    }
}
