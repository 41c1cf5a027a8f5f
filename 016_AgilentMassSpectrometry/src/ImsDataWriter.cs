using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.IO;
using System.Xml.Schema;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Utilities;
using Agilent.MassSpectrometry.DataAnalysis.IMS;

namespace Agilent.MassSpectrometry
{
    /// <summary>
    /// The "ImsDataWriter" class supports drift time profile (i.e. ion mobility MS) data streams.
    /// All specific requirements related to ImMS data are contained in this class or methods that
    /// it calls.
    /// </summary>
    [ComVisible(true), ProgId("BaseDataWriter.ImsDataWriter"), Guid("55E24EDF-C6CA-4490-A400-566EAD031D61"),
    ClassInterface(ClassInterfaceType.None)]
    public class ImsDataWriter : BaseDataWriter, IImsDataWriter, IImsDataWriterInternal
    {
        private Dictionary<int, IImsFrameMethod> m_frameMethodCache;
        private bool m_frameCacheIsDirty;
        private ImsFrameBinWriter m_frameBinWriter;
        private byte[] m_specBuffer;
        private byte[] m_bigSpecBuffer;

        // By default, profile TFS is saved to a scan record.  Consumer of API may switch 
        // this to false if data need not be stored (e.g. use-cases where the entire frame does not
        // need to be processed at once.
        private bool m_SkipWritingProfileTFS;

        // Compression settings
        private LzfCompression m_compressorLzf;
        private RlzByteCompression m_compressorRlzByte;

        public ImsDataWriter()
            : base()
        {
            m_frameMethodCache = new Dictionary<int, IImsFrameMethod>();
            // The cache starts dirty, so frame methods are written at least once even when none
            // were added.
            m_frameCacheIsDirty = true;
            m_frameBinWriter = null;
            m_specBuffer = null;
            m_bigSpecBuffer = null;
            m_compressorLzf = null;
            m_compressorRlzByte = null;
        }


        protected override void Close()
        {
            // The frame file is closed before the base closes its own streams.
            CloseImsFrameFile();

            base.Close();
        }

        /// <summary>
        /// Main API method for writing time segments, in accordance with BaseDataWriter contract.
        /// In this pass we simply write the time segments, then invoke WriteFrameMethods()
        /// to assure the frame methods are written if the cache is dirty.  This is a convenience
        /// for store-later use cases, and probably does not require additional code complexity
        /// in consuming applications.
        /// </summary>
        /// <param name="msTimeSegments"></param>
        public override void WriteTimeSegments(MSTimeSegments msTimeSegments)
        {
            base.WriteTimeSegments(msTimeSegments);
            ((IImsDataWriter)this).WriteFrameMethods();
        }

        /// <summary>
        /// Overridden for IMS-specific cleanup (handled in base)
        /// plus allowing late writing of the frame methods.
        /// </summary>
        public override void EndStoringData()
        {
            // Checked here as well as in the base so frame methods are never written after storing
            // has ended.
            if (m_CurrentStep >= C_END_STORING_DATA)
                throw new InvalidOperationException();

            ((IImsDataWriter)this).WriteFrameMethods();

            base.EndStoringData();
        }

        /// <summary>
        /// An IMS/TOF data file is the same as a normal TOF file but includes the Frame file
        /// and a frame schema file.  This method performs the common tasks and finally invokes
        /// BaseDataWriter.CreateArcherDataFile (in which case calling base.CreateArcherDataFile
        /// directly would leave a scan schema file copied, but not an acqmethod).
        /// </summary>
        /// <param name="dataFileName"></param>
        /// <param name="frameSchemaFile"></param>
        /// <param name="scanSchemaFile"></param>
        /// <param name="bOverwrite"></param>
        void IImsDataWriter.CreateImsDataFile(string dataFileName, string frameSchemaFile,
            string scanSchemaFile, bool bOverwrite)
        {
            if (m_CurrentStep >= C_DATA_FILE_CREATED)
                throw new InvalidOperationException();

            // Validate input
            if (String.IsNullOrEmpty(dataFileName) || String.IsNullOrEmpty(frameSchemaFile)
                || String.IsNullOrEmpty(scanSchemaFile))
                throw new ArgumentException();

            try
            {
                // A frame file left open from an earlier attempt is closed before a new one is
                // created.
                if (m_frameBinWriter != null)
                {
                    m_frameBinWriter.Close();
                    m_frameBinWriter = null;
                }

                // First create and validate the scan schema(including schemaVersion)
                m_msScanSchema = new MsScanSchemaReader();
                m_msScanSchema.ReadSchema(scanSchemaFile);

                string errorMsg;
                if (!m_msScanSchema.ValidateSchema(out errorMsg))
                {
                    m_msScanSchema = null;
                    throw new Exception("Error validating MS scan schema: " + errorMsg);
                }
                // IMS scan records need fields that only MSScan.xsd version 3 or later provides.
                if (m_msScanSchema.SchemaVersion < 3)
                    throw new Exception("IMS data files require MSScan.xsd version 3 or greater");

                // Create and validate the frame schema
                m_frameBinWriter = new ImsFrameBinWriter(dataFileName);
                // The frame schema is checked before any files are created, so a bad schema fails
                // without creating the data file.
                m_frameBinWriter.ReadAndValidateSchema(frameSchemaFile);

                // Create all the files we normally create as BaseDataWriter (in contrast to
                // m_OnlyNONMS = true, which all references the client to implement)
                m_OnlyNONMS = false;
                // m_OnlyNONMS is cleared first so the base creates the full set of MS files.
                CreateArcherDataFile(dataFileName, bOverwrite);

                // Overall, we can treat path as the object path.  We validate the 
                // extension elsewhere and it is not stored separately in CommonWriter
                m_DataFilePath = dataFileName;
                // m_AcqDataPath has a trailing separator, so file names are appended to it
                // directly.
                m_AcqDataPath = m_DataFilePath + Path.DirectorySeparatorChar + "AcqData" +
                    Path.DirectorySeparatorChar;

                // Make a copy of the schema in the AcqData folder
                File.Copy(scanSchemaFile, m_AcqDataPath + "MSScan.xsd", true);
                // The schema copies are made only after the base has created the AcqData folder.
                m_frameBinWriter.CopySchema(frameSchemaFile);

                // Update step.  If the current call was ArcherStep 1, then it is now
                // Matching the state of the BaseDataWriter.CreateArcherDataFile() method
                m_CurrentStep = C_DATA_FILE_CREATED;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Defaults to false, which means the frame writing will store TFS in MS abund and 
        /// MS bin arrays (profile TFS).  Change to true to ignore and not store this data.
        /// When skipping profile TFS please still provide a valid MS abund and MS bin array,
        /// but make them zero length.
        /// </summary>
        bool IImsDataWriter.SkipWritingProfileTfs
        {
            get { return m_SkipWritingProfileTFS; }
            set { m_SkipWritingProfileTFS = value; }
        }

        /// <summary>
        /// Adds given frame method to the cache.  FrameMethod must have unique FrameMethodId.
        /// To prevent clients from modifying the object after this call, the supplied
        /// IImsFrameMethod is cloned and a new copy is added to the cache.  The FrameMethod
        /// itself must be complete and valid, or an ArgumentException is thrown.
        /// Adding a frame method that does not appear in actual data frame will cause writing
        /// to fail.
        /// </summary>
        /// <param name="frameMethod"></param>
        void IImsDataWriter.AddFrameMethod(IImsFrameMethod frameMethod)
        {
            if (frameMethod == null)
                throw new ArgumentNullException("frameMethod");

            string failMsg;
            if (!frameMethod.Validate(out failMsg))
                throw new ArgumentException(String.Format("Invalid ImsFrameMethod: {0}",
                    failMsg));

            if (m_frameMethodCache.ContainsKey(frameMethod.FrameMethId))
                throw new ArgumentException(String.Format(
                    "An ImsFrameMethod with ID {0} already exists",
                    frameMethod.FrameMethId));

            // The cache keeps a clone, so later changes by the caller to the object passed in do
            // not reach the file; duplicate ids are rejected before this.
            IImsFrameMethod fmToAdd = frameMethod.Clone();
            m_frameMethodCache.Add(fmToAdd.FrameMethId, fmToAdd);
            m_frameCacheIsDirty = true;
        }

        /// <summary>
        /// Updates a frame method in the cache.  FrameMethod ID must already exist.
        /// To prevent clients from modifying the object after this call, the supplied
        /// IImsFrameMethod is cloned and a new copy is added to the cache.  The FrameMethod
        /// itself must be complete and valid, or an ArgumentException is thrown.
        /// </summary>
        /// <param name="frameMethod"></param>
        void IImsDataWriter.UpdateFrameMethod(IImsFrameMethod frameMethod)
        {
            if (frameMethod == null)
                throw new ArgumentNullException("frameMethod");

            string failMsg;
            if (!frameMethod.Validate(out failMsg))
                throw new ArgumentException(String.Format("Invalid ImsFrameMethod: {0}",
                    failMsg));

            if (!m_frameMethodCache.ContainsKey(frameMethod.FrameMethId))
                throw new ArgumentException(String.Format(
                    "No ImsFrameMethod with ID {0} exists in the cache.",
                    frameMethod.FrameMethId));

            IImsFrameMethod fmToAdd = frameMethod.Clone();
            m_frameMethodCache[fmToAdd.FrameMethId] = fmToAdd;
            m_frameCacheIsDirty = true;
        }

        /// <summary>
        /// Writes the current cache of frame methods to the file.  If cache is not dirty
        /// does nothing.  This call is purely optional- the cache is always written at
        /// the time writing of actual data starts (via WriteTimeSegments or
        /// BeginWritingScanData, depending on the consuming application style).  It is not
        /// possible to update the method cache after this call (unless the cache becomes
        /// dirty).
        /// </summary>
        void IImsDataWriter.WriteFrameMethods()
        {
            // Nothing is written while the cache is clean, so methods added after the last write
            // are written on the next call only because Add and Update mark the cache dirty.
            if (m_frameCacheIsDirty == false)
                return;

            // Begin and end step are fairly lenient because the call is expected in
            // multiple steps and can easily come either do to normal processing jiggle
            if (m_CurrentStep < C_BEGIN_STORING_DATA || m_CurrentStep >= C_END_STORING_DATA)
                throw new InvalidOperationException(
                    "WriteFrameMethods called at wrong time");

            try
            {
                ImsFrameMethodWriter methodWriter = new ImsFrameMethodWriter();
                List<IImsFrameMethod> methodList = new List<IImsFrameMethod>(
                    m_frameMethodCache.Values);
                // The whole cache is written each time, not just the changed entries.
                methodWriter.WriteFrameMethods(m_AcqDataPath, methodList);
                m_frameCacheIsDirty = false;
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
                throw;
            }
        }

        /// <summary>
        /// This method is called to initialize the start of writing an IMS Frame data file.
        /// It writes the initial scan header and frame file header blocks to their respective
        /// previous initialized IMS files.
        /// </summary>
        /// <param name="scanheaderInfo"></param>
        void IImsDataWriter.WriteScanAndFrameHeaders(ScanHeader scanheaderInfo)
        {
            if (m_CurrentStep >= C_WRITE_SCAN_HEADER)
                throw new InvalidOperationException();

            try
            {
                DoWriteScanHeader(scanheaderInfo);

                ImsFrameBinHeader frameBinHeader = new ImsFrameBinHeader();
                // The frame bin file is only created after the scan header is written; the frame
                // writer comes from CreateImsDataFile.
                m_frameBinWriter.CreateFrameBinFile(frameBinHeader);


                // Indicate this operation is complete
                //
                m_CurrentStep = C_WRITE_SCAN_HEADER;

            }
            catch (Exception ex)
            {
                string errMsg = ex.Message;
                throw;
            }
        }

        /// <summary>
        /// This method is compatibility wrapper and deprecated in place of WriteData.
        /// </summary>
        void IImsDataWriter.WriteDataCom(FrameData frameData, MSActualInfo[] frameActuals,
            DefaultCalibCoeff defaultCalibration, RunTimeCalibCoeff runtimeMassCalibration,
            ref int nextScanId)
        {
            // Special workaround - convert from classes to COM-friendly names.  Call WriteData
            ITofCal cDefault = Util_DefaultCalibCoeffToTofCal(defaultCalibration);
            // The COM-friendly calibration classes are converted to ITofCal so both entry points
            // share one write path.
            ITofCal cRuntime = Util_RunTimeCalibCoeffToTofCal(runtimeMassCalibration);
            ((IImsDataWriter)this).WriteData(frameData, frameActuals, cDefault, 
                cRuntime, ref nextScanId);
        }

        void IImsDataWriter.WriteData(FrameData frameData, MSActualInfo[] frameActuals,
            ITofCal defaultCalibration, ITofCal runtimeMassCalibration, ref int nextScanId)
        {
            // Writing, step 2
            if ((m_CurrentStep < C_BEGIN_WRITING_SCAN_DATA
                || m_CurrentStep >= C_END_WRITING_SCAN_DATA))
                throw new InvalidOperationException();

            // Null is valid input if skipping a frame.  In this case do nothing- even 
            // persisting the nextScanId is not required
            if (frameData == null)
                return;

            // There can be zero actuals
            bool hasFrameActuals = (frameActuals != null && frameActuals.Length > 0);

            // Don't check cal coeff; can be zero length or null if not desired
            bool hasFrameCalibration = (runtimeMassCalibration != null);

            // Passed all obvious tests.  Validate object's internal data (FrameMethodId)
            try
            {
                // Finalizing assigns scan ids from nextScanId and applies the default calibration;
                // it is skipped if the frame was already finalized, so nextScanId is only advanced
                // once per frame.
                if (!frameData.IsFinalizedForStorage)
                    frameData.FinalizeForStorage(ref nextScanId, defaultCalibration);

                string errMsg;
                if (!frameData.ValidateForStorage(out errMsg))
                    throw new Exception(
                        String.Format("Can't write frame: {0}", errMsg));

                // First TFS if we have centroid (peak) or profile TFS
                IImsFrameMethod frameMethod = frameData.FrameMethod;
                short stg = frameMethod.TfsStorageMode;

                int spectrumCount = frameData.FrameScanCount;
                ImsFrameScanRec tfsScanRec = frameData.TfsScanRecord;

                short fmtId = frameMethod.TfsPeakFmtId;
                SpectrumFormat peakSpecFormat = m_ScanHeader.GetElement(fmtId);
                // These defaults are what the TFS record gets when there are no centroid arrays:
                // zero counts and offset -1. minX and maxX stay unset in that case, so the record
                // keeps its own values.
                int byteCount = 0, dataPointCount = 0;
                long specOffset = -1;
                double minX, maxX;

                //
                // Write peak TFS if we have an array of them
                //
                List<Array> specDataList = frameData.CentroidTfsSpecArrays;
                if (specDataList != null)
                {
                    // Does write if not null and y value length is > 0
                    specOffset = WritePeakTfsSpectrum(specDataList, peakSpecFormat, 
                        defaultCalibration, out byteCount, out dataPointCount, out minX, out maxX);
                    tfsScanRec.MsPeakMinX = minX;
                    tfsScanRec.MsPeakMaxX = maxX;
                }

                // Write the peak values into the record 
                tfsScanRec.MsPeakByteCount = byteCount;
                tfsScanRec.MsPeakOffset = specOffset;
                tfsScanRec.MsPeakPointCount = dataPointCount;
                tfsScanRec.MsPeakSpecFmtId = fmtId;

                // spec format for profile TFS
                fmtId = frameMethod.TfsProfileFmtId;
                SpectrumFormat profileSpecFormat = m_ScanHeader.GetElement(fmtId);
                tfsScanRec.MsProfSpecFmtId = fmtId;

                // Is profile data (TFS) to be written? We may also skip writing
                // here if the caller has already done so themselves
                byte[] profileYArray = frameData.ProfileTfsSpecYArray;
                // If the profile data was already written by the caller, or profile TFS is
                // skipped, the profile fields of the TFS record are left as they were set
                // elsewhere.
                if (ProfileDataWrittenByCaller == false && m_SkipWritingProfileTFS == false)
                    specOffset = WriteProfileTfsSpectrum(MsProfileBinWriter, 
                        frameData.XStartDeltaArray, profileYArray,
                        frameData.ProfileTfsSpecFirstBin, frameData.TfsSpecYArrayCompression,
                        tfsScanRec, profileSpecFormat);

                // Save TFS record.  This is under the assumption that either centroid or 
                // profile or both were written to the record, so the record is no longer 
                // empty due to this write
                WriteScanRecord(tfsScanRec);

                // Now write data spectra
                int dataSpecCount = frameData.FrameSpectrumCount;
                if (dataSpecCount > 0)
                {
                    int dataFmtId = frameMethod.FrameSpecFmtId;
                    SpectrumFormat dataSpecFormat = m_ScanHeader.GetElement(dataFmtId);

                    if (ProfileDataWrittenByCaller == false)
                        specOffset = WriteFrameSpectra(MsProfileBinWriter, 
                            frameData.XStartDeltaArray, frameData.FrameSpecYArrayList,
                            frameData.FrameSpecYArrayCompression, 
                            frameData.FrameSpecScanRecList, dataSpecFormat);

                    // Write per-frame-spectrum items. 
                    if (specOffset > 0 || ProfileDataWrittenByCaller == true)
                        WriteScanRecords(frameData.FrameSpecScanRecList);
                }

                // Write the Mass Cal coefficient, if present.
                //
                frameData.FrameBinRecord.MassCalOffset = 0;  // default
                if (hasFrameCalibration == true)
                {
                    RunTimeCalibCoeff coeffToWrite = Util_TofCalToRunTimeCalibCoeff(runtimeMassCalibration);
                    frameData.FrameBinRecord.MassCalOffset =
                        WriteRunTimeCalibCoeffInFile(coeffToWrite.CalibCoeff);
                }

                // Write any actuals, if present
                //
                frameData.FrameBinRecord.ActualsOffset = 0;  // default
                if (hasFrameActuals == true)
                {
                    // The actuals count must equal NumActuals in the frame method; a mismatch
                    // throws after the spectra and scan records were already written.
                    if (frameMethod.NumActuals != frameActuals.Length)
                        throw new Exception("Number of actuals does not match Frame Method");

                    frameData.FrameBinRecord.ActualsOffset =
                        WriteScanActualsInfo(frameActuals);
                }

                // Finally write the record into the frame bin
                m_frameBinWriter.AppendFrameBinRecord(frameData.FrameBinRecord);
            }
            catch (Exception)
            {
                throw;
            }

            // Indicate that the 'part2' and 'part3' writes are complete.
            //
            m_CurrentStep = C_WRITE_SCAN_DATA;
        }
        
        /// <summary>
        /// Writes a set of frame spectra into the provided MS profile bin only.  Writes them and
        /// updates the ImsFrameScanRecord for each with the offset.  Profile bin is only 
        /// comprised of these records.  No TFS records are written.  If fails, throws an exception
        /// and vends no record.
        /// </summary>
        /// <param name="profileScanWriter">A bin writer already initialized with appropriate file</param>
        /// <param name="xStartDeltaArray">1x Start, 1x Delta.  Must be length 2 and double type</param>
        /// <param name="frameSpecYArrays">Must be the same length as scanRecList</param>
        /// <param name="existingYArrayCompression">Indicates if the Y array m</param>
        /// <param name="scanRecList">A List of scan records for each y array.  Will be updated 
        /// with this volume's offsets and byte counts.</param>
        /// <param name="spectrumFormat">Format descriptor for y values in these spectra</param>
        /// <returns>The offset of the overall record provided, or -1 if this method is called
        /// with no spectra to write</returns>
        protected long WriteFrameSpectra(BinaryWriter profileScanWriter, double[] xStartDeltaArray,
            List<byte[]> frameSpecYArrays, CompressionScheme existingYArrayCompression,
            List<ImsFrameScanRec> scanRecList, SpectrumFormat spectrumFormat)
        {
            try
            {
                // The stream length is read before the null check below, so a null writer fails
                // here with an exception rather than returning 0.
                long specOffset = profileScanWriter.BaseStream.Length;

                // Validate input
                if (profileScanWriter == null ||
                    xStartDeltaArray == null || xStartDeltaArray.Length != 2 ||
                    frameSpecYArrays == null || frameSpecYArrays.Count == 0)
                    return 0;

                if (scanRecList == null || scanRecList.Count != frameSpecYArrays.Count)
                    throw new Exception("Scan record list doesn't match spectrum y-array list");

                CompressionScheme requestedScheme = spectrumFormat.CompressionScheme;

                // RlzByte only currently supported for frame spectra.
                if ((requestedScheme & CompressionScheme.RlzByte) == 0)
                    throw new Exception(
                        "Only RlzByte compression is currently supported for IMS frame spectra");

                // Assert that Y's are already in compressed format
                if (existingYArrayCompression != CompressionScheme.RlzByte)
                    throw new Exception(
                        "Frame spectra must be supplied in RlzByte encoded format");

                // Determine if x, y are in a supported format and are consistent with 
                // the requested format.  Exception is thrown if not.
                int nVal = spectrumFormat.NumOfValuesPerPoint;
                PointValueFormat xFormat = null;
                PointValueFormat yFormat = null;
                for (int j = 0; j < nVal; j++)
                {
                    PointValueFormat pt = spectrumFormat.GetElementForIndex(j);

                    if (pt.Type == DataValueType.TOF_DOUBLE_FLIGHT_TIME &&
                        pt.DataType == DataFileValueDataType.TYPE_SIZE_DOUBLE &&
                        pt.StorageScheme == PointValueStorageScheme.START_DELTA)
                        xFormat = pt;
                    else if (pt.Type == DataValueType.Y_VALUE &&
                        pt.DataType == DataFileValueDataType.TYPE_SIZE_INT &&
                        pt.StorageScheme == PointValueStorageScheme.SERIES)
                        yFormat = pt;
                }
                
                if (xFormat == null)
                    throw new Exception(
                        "X point format incorrect for IMS frame spectra (requires double flight time in start/delta)");

                if (yFormat == null)
                    throw new Exception(
                        "Y point format incorrect for IMS frame spectra (requires Int32 abundance in Series)");

                // Update each scan record with its offset and byte counts.  Each spectrum
                // is stored as the x start/delta followed by its encoded y array.
                int yLength = 0;
                long baseOffset = profileScanWriter.BaseStream.Length;
                int startDeltaSize = 16;
                for (int k = 0; k < frameSpecYArrays.Count; k++)
                {
                    ImsFrameScanRec scanRec = scanRecList[k];
                    byte[] recYArray = frameSpecYArrays[k];
                    scanRec.MsProfSpecFmtId = (short)spectrumFormat.FormatId;
                    // An empty or null y array gets zero offset and counts and takes no space in
                    // the stream, but its scan record is still written by the caller.
                    if (recYArray == null || recYArray.Length == 0)
                    {
                        scanRec.MsProfByteCount = 0;
                        scanRec.MsProfFullByteCount = 0;
                        scanRec.MsProfOffset = 0;
                    }
                    else
                    {
                        // The stored record includes the 16-byte start/delta prefix, so byte count
                        // and full byte count are equal here because the y bytes are already
                        // encoded and nothing is compressed further.
                        int recordLength = recYArray.Length + startDeltaSize;
                        scanRec.MsProfByteCount = recordLength;
                        scanRec.MsProfFullByteCount = recordLength;
                        // Offsets are assigned before anything is written: each record's offset is
                        // the stream length at entry plus the bytes of all earlier non-empty
                        // records, so the second loop must skip exactly the same empty arrays or
                        // offsets and data would disagree.
                        scanRec.MsProfOffset = baseOffset + yLength;
                        yLength += recordLength;
                    }
                }

                // All y arrays were empty, so nothing is written and the unchanged stream length
                // is returned.
                if (yLength == 0)
                    return specOffset;  // an empty stream?  No data present anyway.

                var specBuffer = BigSpecBuffer(yLength);


                // Write the records one at a time after x start/delta
                int myOffset = 0;
                for (int i = 0; i < frameSpecYArrays.Count; i++)
                {
                    var yArray = frameSpecYArrays[i];
                    if (yArray == null || yArray.Length == 0 )
                        continue;

                    // Each spectrum is laid out as 16 bytes of x start/delta (two doubles)
                    // followed by its RlzByte y bytes, matching the byte counts computed in the
                    // first pass; e.g. y arrays of 40 and 24 bytes give records of 56 and 40
                    // bytes, 96 in all.
                    Buffer.BlockCopy(xStartDeltaArray, 0, specBuffer, myOffset, 16);
                    myOffset += 16;

                    Buffer.BlockCopy(yArray, 0, specBuffer, myOffset, yArray.Length);
                    myOffset += yArray.Length;
                }

                // One write of the whole frame keeps the records contiguous, which the precomputed
                // offsets depend on.
                profileScanWriter.Write(specBuffer, 0, yLength);
                profileScanWriter.Flush();

                // The return value is the stream end after the write, not the offset of the first
                // record; WriteData only tests it for being positive.
                specOffset = profileScanWriter.BaseStream.Length;

                return specOffset;
            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw;
            }
        }

        protected long WriteProfileTfsSpectrum(BinaryWriter profileScanWriter, 
            double[] xStartDeltaArray, byte[] tfsAbundArray, int tfsFirstBin,
            CompressionScheme existingYArrayCompression, ImsFrameScanRec scanRec, 
            SpectrumFormat spectrumFormat)
        {
            try
            {
                // begining offset of the current profile bin file
                long curProfileFileOffset = profileScanWriter.BaseStream.Length;

                // Null values are acceptable and valid input.  Return 0 to indicate
                // nothing added.
                if (profileScanWriter == null ||
                    xStartDeltaArray == null || xStartDeltaArray.Length != 2 ||
                    tfsAbundArray == null || scanRec == null)
                {
                    scanRec.MsProfOffset = 0;
                    scanRec.MsProfByteCount = 0;
                    scanRec.MsProfFullByteCount = 0;
                    scanRec.MsProfPointCount = 0;
                    scanRec.MsProfNzPointCount = 0;
                    return 0;
                }


                // Resolve the requested TFS y-array compression type (which is frozen in the
                // scan format) and make sure that it is supported for IMS profile TFS.
                // Also require any previous compression matches the write goal to prevent
                // compression loss in translation
                CompressionScheme requestedScheme = spectrumFormat.CompressionScheme;
                switch (requestedScheme)
                {
                    case CompressionScheme.Lzf:
                    case CompressionScheme.RlzByte:
                        // Uncompressed input is compressed here; already compressed input is
                        // accepted only if it uses the same scheme as the format, so data is never
                        // recompressed in a different scheme.
                        bool abundanceIsUncompressed = (existingYArrayCompression == CompressionScheme.None);
                        if (!abundanceIsUncompressed && existingYArrayCompression != requestedScheme)
                            throw new Exception(
                                "Frame spectra must be supplied uncompressed or matching the desired compression scheme");

                        // Determine if x, y are in a supported format and are consistent with 
                        // the requested format.  Exception is thrown if not
                        int nVal = spectrumFormat.NumOfValuesPerPoint;
                        PointValueFormat xFormat = null;
                        PointValueFormat yFormat = null;
                        for (int j = 0; j < nVal; j++)
                        {
                            PointValueFormat pt = spectrumFormat.GetElementForIndex(j);

                            if (pt.Type == DataValueType.TOF_DOUBLE_FLIGHT_TIME &&
                                pt.DataType == DataFileValueDataType.TYPE_SIZE_DOUBLE &&
                                pt.StorageScheme == PointValueStorageScheme.START_DELTA)
                                xFormat = pt;
                            else if (pt.Type == DataValueType.Y_VALUE &&
                                pt.DataType == DataFileValueDataType.TYPE_SIZE_INT &&
                                pt.StorageScheme == PointValueStorageScheme.SERIES)
                                yFormat = pt;
                        }

                        if (xFormat == null)
                            throw new Exception(
                                "X point format incorrect for IMS frame spectra (requires double flight time in start/delta)");
                        if (yFormat == null)
                            throw new Exception(
                                "Y point format incorrect for IMS frame spectra (requires Int32 abundance in Series)");

                        // TFS has its own internal storage requirements, as described
                        //  in the IMS programming guide.
                        //  It is less flexible than the generic format We always assume
                        //  single series abundance and start/delta x-values.  Elsewhere, this class
                        //  demands the spectrumFormat match this.  It is still not very flexible.
                        int startDeltaSize = 16;

                        // Common cases- we compress the Y array and send the overall stream to file
                        if (abundanceIsUncompressed) 
                        {
                            // LZF compression of the whole x start/delta plus y-array record
                            if (requestedScheme == CompressionScheme.Lzf)
                            {
                                // LZF compresses the whole record, start/delta prefix included;
                                // e.g. 4000 abundance bytes give a 4016-byte input, stored as
                                // MsProfFullByteCount, while MsProfByteCount holds the compressed
                                // size.
                                int lzfInputLength = tfsAbundArray.Length + startDeltaSize;
                                var lzfInput = SpecBuffer(lzfInputLength);
                                Buffer.BlockCopy(xStartDeltaArray, 0, lzfInput, 0, startDeltaSize);
                                Buffer.BlockCopy(tfsAbundArray, 0, lzfInput, startDeltaSize,
                                    tfsAbundArray.Length);

                                scanRec.MsProfFullByteCount = lzfInputLength;
                                scanRec.MsProfOffset = curProfileFileOffset;
                                scanRec.MsProfSpecFmtId = (short)spectrumFormat.FormatId;
                                // Abundances are Int32, so 4 bytes per point; e.g. 4000 bytes give
                                // 1000 points. The nonzero point count is not set on this path.
                                scanRec.MsProfPointCount = tfsAbundArray.Length / 4;

                                // Allow headroom in case the data does not compress
                                var lzfOutput = BigSpecBuffer(lzfInputLength + 1000);
                                int compressedSize = LzfCompressor.CompressToBuffer(lzfInput,
                                    lzfInputLength, lzfOutput);
                                scanRec.MsProfByteCount = compressedSize;

                                profileScanWriter.Write(lzfOutput, 0, compressedSize);
                                profileScanWriter.Flush();
                                curProfileFileOffset = profileScanWriter.BaseStream.Length;
                                return curProfileFileOffset;
                            }

                            // Rlzr compression, the faster and normally better option
                            else
                            {
                                // NOTE: laziness- assume == 4 is cheaper than multiple of 4
                                int[] yArray = new int[tfsAbundArray.Length / 4];
                                Buffer.BlockCopy(tfsAbundArray, 0, yArray, 0, tfsAbundArray.Length);

                                byte[] zippedArray;
                                RlzArrayMetrics resultMetrics =
                                    RlzByteCompressor.Compress(tfsFirstBin, yArray, out zippedArray);

                                // Allow room for the x-start/delta
                                var specBuffer = SpecBuffer(
                                    zippedArray.Length + startDeltaSize);
                                Buffer.BlockCopy(xStartDeltaArray, 0, specBuffer, 0, startDeltaSize);
                                Buffer.BlockCopy(zippedArray, 0, specBuffer, startDeltaSize, zippedArray.Length);

                                scanRec.MsProfByteCount = zippedArray.Length + startDeltaSize;
                                scanRec.MsProfFullByteCount = zippedArray.Length + startDeltaSize;
                                scanRec.MsProfOffset = curProfileFileOffset;
                                scanRec.MsProfSpecFmtId = (short)spectrumFormat.FormatId;
                                scanRec.MsProfPointCount = yArray.Length;
                                scanRec.MsProfNzPointCount = resultMetrics.NumNzValues;

                                // SpecBuffer may be longer than this record because it is reused,
                                // so the write uses the explicit byte count rather than the buffer
                                // length.
                                profileScanWriter.Write(specBuffer, 0, scanRec.MsProfFullByteCount);
                                profileScanWriter.Flush();
                                curProfileFileOffset = profileScanWriter.BaseStream.Length;

                                return curProfileFileOffset;
                            }
                        }


                        // Previously compressed y-data is reused and
                        // just stamped into the standard format. 
                        else  // y-array was supplied already compressed
                        {
                            // Already encoded bytes are stored as given behind the start/delta
                            // prefix, so the stored size and the full size are the same.
                            int unzippedLength = tfsAbundArray.Length + startDeltaSize;
                            var unloadBuf = SpecBuffer(unzippedLength);

                            // Easier in Bytes, although writing files as int[] would
                            // be more desirable.
                            Buffer.BlockCopy(xStartDeltaArray, 0, unloadBuf, 0, 16);
                            Buffer.BlockCopy(tfsAbundArray, 0, unloadBuf, 16,
                                tfsAbundArray.Length);

                            scanRec.MsProfFullByteCount = unzippedLength;
                            scanRec.MsProfOffset = curProfileFileOffset;
                            scanRec.MsProfSpecFmtId = (short)spectrumFormat.FormatId;
                            scanRec.MsProfByteCount = unzippedLength;
                            // The point count comes from the full decoded length of the RLZ stream
                            // starting at tfsFirstBin, not from the byte length.
                            var iter = RlzUtilities.RlzIterator(tfsFirstBin, tfsAbundArray, 0);

                            // Do not include inpoints in count?  We do not have any inpts.
                            scanRec.MsProfPointCount = iter.FullLength();

                            profileScanWriter.Write(unloadBuf, 0, unzippedLength);
                            profileScanWriter.Flush();
                            curProfileFileOffset = profileScanWriter.BaseStream.Length;
                            return curProfileFileOffset;

                        }

                    // Currently only Lzf and Rlz supported
                    default:
                        throw new Exception(
                            "Only RlzByte or LZF compression is currently supported for TFS");
                }

            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw;
            }
        }


        protected long WritePeakTfsSpectrum(List<Array> specDataList, SpectrumFormat centroidSpecFmt,
            ITofCal defaultCalibration, out int byteCount, out int pointCount, out double minX, out double maxX)
        {
            try
            {
                // Default spectrum offset is 0, indicating lazy software or empty spectrum.
                long specOffset = 0;

                // Is data to be written? Validate input
                if (specDataList == null || specDataList.Count != 2 ||
                    specDataList[0] == null || specDataList[1] == null ||
                    specDataList[0].Length == 0)
                {
                    byteCount = 0;
                    pointCount = 0;
                    minX = 0;
                    maxX = 0;
                    return specOffset;
                }

                // Resolve the requested (should be same as actual) compression type and make
                // sure that it is supported
                CompressionScheme requestedScheme = centroidSpecFmt.CompressionScheme;
                // Peak spectra are accepted only when uncompressed.
                if (requestedScheme != CompressionScheme.None)
                    throw new Exception(
                        "No compression is yet supported for TFS peak spectra");

                // Make sure spectrum data is in the requested format.  We insist that format is
                // exactly as requested.  In other functions, we check format for xStart/Delta, but
                // do not require all the data to be in a compressible format first as occurs here.
                int nVal = centroidSpecFmt.NumOfValuesPerPoint;
                PointValueFormat xFormat = null;
                PointValueFormat yFormat = null;
                for (int j = 0; j < nVal; j++)
                {
                    PointValueFormat pt = centroidSpecFmt.GetElementForIndex(j);

                    if (pt.Type == DataValueType.TOF_DOUBLE_FLIGHT_TIME &&
                        pt.DataType == DataFileValueDataType.TYPE_SIZE_DOUBLE &&
                        pt.StorageScheme == PointValueStorageScheme.SERIES)
                        xFormat = pt;
                    else if (pt.Type == DataValueType.Y_VALUE &&
                        (pt.StorageScheme == PointValueStorageScheme.SERIES &
                        (pt.DataType == DataFileValueDataType.TYPE_SIZE_INT ||
                        pt.DataType == DataFileValueDataType.TYPE_SIZE_FLOAT)))
                        yFormat = pt;
                }

                if (xFormat == null)
                    throw new Exception(
                        "X point format incorrect for IMS frame spectra (requires double flight time in start/delta)");

                if (yFormat == null)
                    throw new Exception(
                        "Y point format incorrect for IMS frame spectra (requires Int32 abundance in Series)");

                // Assert that x and y arrays are consistent with each other and 
                // declared formats.  This gives a friendlier exception message
                // compared to what WritePeakDetectedScanData would produce.
                if (specDataList[0] as double[] == null)
                    throw new Exception("X array is not double[]");

                if ((yFormat.DataType == DataFileValueDataType.TYPE_SIZE_INT &&
                    specDataList[1] as int[] == null) ||
                    (yFormat.DataType == DataFileValueDataType.TYPE_SIZE_FLOAT &&
                    specDataList[1] as float[] == null))
                    throw new Exception("Y array type does not match type specified in point format");


                // Before sending to WritePeakDetectedScanData, do min/max calc here
                double[] xArray = (double[])specDataList[0];
                minX = xArray[0];
                maxX = xArray[xArray.Length - 1];

                // xFormat is only ever set to flight time, so this is always true and min/max are
                // converted from flight time to mass through the default calibration, which
                // therefore must not be null when peaks are present.
                if (xFormat.Type == DataValueType.TOF_DOUBLE_FLIGHT_TIME)
                {
                    minX = defaultCalibration.TimeToMass(minX);
                    maxX = defaultCalibration.TimeToMass(maxX);
                }

                // TFS storing can be performed by the standard PeakDetected method, which
                // we will do here.
                IMsSpectrumFmt fileFormat = centroidSpecFmt.MsSpectrumFmt;
                BinaryWriter peakScanWriter = MsPeakBinWriter;
                // The offset and counts come from the shared peak-detected writer, so TFS peaks
                // use the same peak bin layout as ordinary centroid scans.
                specOffset = m_msWriteUtils.WritePeakDetectedScanData(peakScanWriter,
                    specDataList.ToArray(), fileFormat, out byteCount, out pointCount);
                return specOffset;
            }
            catch (Exception e)
            {
                string msg = e.Message;
                throw;
            }
        }
        public override void EndWritingData()
        {
            base.EndWritingData();
            // The base finishes its writing first, then the frame file is closed; closing twice is
            // harmless because the writer is cleared.
            CloseImsFrameFile();
        }

        #region IImsDataWriterInternal implementation (interface only for C++ compatibility)

        void IImsDataWriterInternal.AppendFrameBinRecord(IImsFrameBinRecord record)
        {
            if (m_CurrentStep < C_BEGIN_WRITING_SCAN_DATA
                || m_CurrentStep >= C_END_WRITING_SCAN_DATA)
                throw new InvalidOperationException();

            // With no frame writer these calls do nothing and the step is not advanced.
            if (m_frameBinWriter != null)
            {
                IImsFrameRecord frameRec = new FrameDataFrameRecord(record);

                //
                // Write out the FrameRecords
                //
                m_frameBinWriter.AppendFrameBinRecord(frameRec);

                // Update step, as long as this step doesn't invalidate the previous one.
                m_CurrentStep = C_WRITE_SCAN_DATA;
            }
        }

        void IImsDataWriterInternal.AppendMsScanBinRecord(IMsScanBinRecord record)
        {
            if (m_CurrentStep < C_BEGIN_WRITING_SCAN_DATA
                || m_CurrentStep >= C_END_WRITING_SCAN_DATA)
                throw new InvalidOperationException();

            if (m_frameBinWriter != null)
            {
                // Uses the same scan record writer as WriteData, so records from C++ callers
                // follow the same schema field order.
                ImsFrameScanRec scanRec = new ImsFrameScanRec(record);

                //
                // Write out the scan records with new offsets
                //
                WriteScanRecord(scanRec);

                // Update step, as long as this step doesn't invalidate the previous one.
                m_CurrentStep = C_WRITE_SCAN_DATA;
            }
        }

        void IImsDataWriterInternal.AppendToMsPeakBin(byte[] outBytes)
        {
            if (m_CurrentStep < C_BEGIN_WRITING_SCAN_DATA
                || m_CurrentStep >= C_END_WRITING_SCAN_DATA)
                throw new InvalidOperationException();

            if (this.MsPeakBinWriter != null)
            {
                MsPeakBinWriter.Write(outBytes, 0, outBytes.Length);

                // Update step, as long as this step doesn't invalidate the previous one.
                m_CurrentStep = C_WRITE_SCAN_DATA;
            }
        }

        void IImsDataWriterInternal.AppendToMsProfileBin(byte[] outBytes)
        {
            if (m_CurrentStep < C_BEGIN_WRITING_SCAN_DATA
                || m_CurrentStep >= C_END_WRITING_SCAN_DATA)
                throw new InvalidOperationException();

            if (this.MsProfileBinWriter!= null)
            {
                MsProfileBinWriter.Write(outBytes, 0, outBytes.Length);

                // Update step, as long as this step doesn't invalidate the previous one.
                m_CurrentStep = C_WRITE_SCAN_DATA;
            }
        }

        #endregion

        // Convenience properties for compressors
        private LzfCompression LzfCompressor
        {
            get
            {
                if (m_compressorLzf == null)
                {
                    m_compressorLzf = new LzfCompression();
                }
                return m_compressorLzf;
            }
        }

        private RlzByteCompression RlzByteCompressor
        {
            get
            {
                if (m_compressorRlzByte == null)
                {
                    m_compressorRlzByte = new RlzByteCompression();
                }
                return m_compressorRlzByte;
            }

        }

        private byte[] SpecBuffer(int minSize)
        {
            // The buffer only grows and is reused across calls, so its contents beyond minSize are
            // stale and callers must always pass explicit lengths.
            if (m_specBuffer == null || m_specBuffer.Length < minSize)
            {
                m_specBuffer = new byte[minSize];
            }
            return m_specBuffer;
        }

        /// <summary>
        /// This is a separate buffer so LZF can compress from SpecBuffer into this one without the
        /// two overlapping.
        /// </summary>
        private byte[] BigSpecBuffer(int minSize)
        {
            if (m_bigSpecBuffer == null || m_bigSpecBuffer.Length < minSize)
            {
                m_bigSpecBuffer = new byte[minSize];
            }
            return m_bigSpecBuffer;
        }
        
        /// <summary>
        /// IMPORTANT: Think twice before altering this method, which is written in such a way
        /// that we are sure the CLR sees it always as a managed code and thus needs to do no interrop
        /// mashalling. This is important because we need to pass in .NET classes here but also need
        /// totally backwards-compatible COM methods in the C++ wrapper.
        /// </summary>
        /// <param name="scanRecords"></param>
        protected void WriteScanRecords(List<ImsFrameScanRec> scanRecords)
        {
            foreach (var scanRec in scanRecords)
                WriteScanRecord(scanRec);
        }

        /// <summary>
        /// IMPORTANT: Think twice before altering this method, which is written in such a way
        /// that we are sure the CLR sees it always as a managed code and thus needs to do no interrop
        /// mashalling. This is important because we need to pass in .NET classes here but also need
        /// totally backwards-compatible COM methods in the C++ wrapper.
        /// </summary>
        /// <param name="scanRecord"></param>
        protected void WriteScanRecord(ImsFrameScanRec scanRecord)
        {
            try
            {
                if (scanRecord == null)
                    throw new ArgumentNullException();

                if (this.m_MSScanWriter == null)
                {
                    // A scan record cannot be written before the scan header has opened the scan
                    // writer.
                    IUserMessage userMessage = new UserMessage(0, String.Empty, ProgramModule.DataWriter, (System.Enum)BaseDataWriterMessages.SCAN_HEADER_NOT_WRITTEN);
                    throw new MSDAApplicationException(userMessage);
                }

                //
                // write the rest of the fields
                //
                int hdrFields = 1 + m_msScanSchema.FieldNumber(MsScanHdrField.SCAN_DIRECTORY_OFFSET);
                for (int field = hdrFields; field <= m_msScanSchema.Count; field++)
                {
                    MsScanHdrField hdrEnum = m_msScanSchema.Field(field);
                    DataFileValueDataType hdrType = m_msScanSchema.FieldValueType(hdrEnum);

                    switch (hdrEnum)
                    {
                        case MsScanHdrField.BASE_ABUND:
                            WriteScanRecValue(scanRecord.BaseAbund, hdrType);
                            break;

                        case MsScanHdrField.BASE_MS_BIN:
                            WriteScanRecValue(scanRecord.BaseMsBin, hdrType);
                            break;

                        case MsScanHdrField.DETECTOR_GAIN:
                            WriteScanRecValue((short)scanRecord.DetectorGain, hdrType);
                            break;

                        case MsScanHdrField.IMS_DRIFT_BIN:
                            WriteScanRecValue((UInt16)scanRecord.ImsDriftBin, hdrType);
                            break;

                        case MsScanHdrField.MS_DATA_START_BIN:
                            WriteScanRecValue(scanRecord.FirstNonzeroMsBin, hdrType);
                            break;

                        case MsScanHdrField.FRAME_ID:
                            WriteScanRecValue((Int32)scanRecord.FrameId, hdrType);
                            break;

                        case MsScanHdrField.MS_DATA_END_BIN:
                            WriteScanRecValue(scanRecord.LastNonzeroMsBin, hdrType);
                            break;

                        case MsScanHdrField.MS_PEAK_ABUND_BYTE_COUNT:
                            WriteScanRecValue(scanRecord.MsPeakByteCount, hdrType);
                            break;

                        case MsScanHdrField.MS_PEAK_OFFSET:
                            WriteScanRecValue(scanRecord.MsPeakOffset, hdrType);
                            break;

                        case MsScanHdrField.MS_PEAK_COUNT:
                            WriteScanRecValue(scanRecord.MsPeakPointCount, hdrType);
                            break;

                        // Actual Peak spectrum format fields (None indicated)
                        case MsScanHdrField.ORIG_MS_PEAK_ABUND_BYTE_COUNT:
                            // The original peak fields repeat the stored peak values because peak
                            // spectra are never compressed.
                            WriteScanRecValue(scanRecord.MsPeakByteCount, hdrType);
                            break;

                        case MsScanHdrField.ORIG_MS_PEAK_OFFSET:
                            WriteScanRecValue(scanRecord.MsPeakOffset, hdrType);
                            break;

                        case MsScanHdrField.ORIG_MS_PEAK_COUNT:
                            WriteScanRecValue(scanRecord.MsPeakPointCount, hdrType);
                            break;

                        case MsScanHdrField.PEAK_ABUND_FORMAT_ID:
                            WriteScanRecValue((Int32)scanRecord.MsPeakSpecFmtId, hdrType);
                            break;

                        // IMS EXTENSIONS (i.e. TFS)

                        case MsScanHdrField.TFS_PEAK_ABUND_MAX:
                            WriteScanRecValue(scanRecord.MsPeakMaxX, hdrType);
                            break;

                        case MsScanHdrField.TFS_PEAK_ABUND_MIN:
                            WriteScanRecValue(scanRecord.MsPeakMinX, hdrType);
                            break;

                        case MsScanHdrField.TFS_ABUND_BYTE_COUNT:
                            WriteScanRecValue(scanRecord.MsProfByteCount, hdrType);
                            break;

                        case MsScanHdrField.TFS_ABUND_ORIG_BYTE_COUNT:
                            WriteScanRecValue(scanRecord.MsProfFullByteCount, hdrType);
                            break;

                        case MsScanHdrField.TFS_ABUND_OFFSET:
                            WriteScanRecValue(scanRecord.MsProfOffset, hdrType);
                            break;

                        case MsScanHdrField.TFS_ABUND_COUNT:
                            WriteScanRecValue(scanRecord.MsProfPointCount, hdrType);
                            break;

                        case MsScanHdrField.TFS_NONZERO_POINT_COUNT:
                            WriteScanRecValue(scanRecord.MsProfNzPointCount, hdrType);
                            break;

                        case MsScanHdrField.TFS_ABUND_FORMAT_ID:
                            WriteScanRecValue((Int32)scanRecord.MsProfSpecFmtId, hdrType);
                            break;

                        case MsScanHdrField.SCAN_ID:
                            WriteScanRecValue(scanRecord.ScanId, hdrType);
                            break;

                        case MsScanHdrField.TIC:
                            WriteScanRecValue(scanRecord.Tic, hdrType);
                            break;

                        case MsScanHdrField.TFS_BPC:
                            WriteScanRecValue((int)scanRecord.TfsBasePeakAbund, hdrType);
                            break;

                        case MsScanHdrField.TFS_BPC_MZ:
                            WriteScanRecValue(scanRecord.TfsBasePeakMz, hdrType);
                            break;

                        // It appears we have done away with TFS_BPC_BIN as well
                        case MsScanHdrField.TFS_BPC_BIN:
                            // These fields are in the schema but not held by the record, so a zero
                            // of the expected type is written to keep the record layout aligned.
                            WriteScanRecValue((int)0, hdrType);
                            break;

                        case MsScanHdrField.CAL_COEFF_A_SQRT:
                            WriteScanRecValue((double)0, hdrType);
                            break;

                        case MsScanHdrField.MIN_PROF_BIN:
                            WriteScanRecValue((Int32)0, hdrType);
                            break;

                        case MsScanHdrField.MASS_CAL_OFFSET:
                            WriteScanRecValue((Int64)0, hdrType);
                            break;

                        case MsScanHdrField.CHROM_PEAK_WIDTH_MIN:
                            WriteScanRecValue((float)0, hdrType);
                            break;

                        case MsScanHdrField.SEL_RES:
                            WriteScanRecValue((Int32)0, hdrType);
                            break;

                        default:
                            // Any schema field not listed here stops the write, so adding a field
                            // to MSScan.xsd needs a case here.
                            throw new Exception("Unexpected field for scan record section: " + hdrEnum.ToString());
                    }
                }

                //
                // Public function, so flush all of the streams each time
                //
                m_MSScanWriter.Flush();
            }
            catch (Exception)
            {
                throw;
            }
        }

        void CloseImsFrameFile()
        {
            try
            {
                if (m_frameBinWriter != null)
                {
                    // Close errors are swallowed so closing the frame file never stops the base
                    // from closing.
                    m_frameBinWriter.Close();
                    m_frameBinWriter = null;
                }
            }
            catch (Exception e)
            {
                string errMsg = e.Message;
            }
        }
    }
}
