/*
 * Reads and writes the header at the start of a scan file: a type code, a 64-byte checksum, six
 * Int32 fields and a list of spectrum formats. Read parses these in order from offset 0. It
 * derives the file type and the centroid and profile formats, checks that the header ends before
 * the scan record offset, and leaves the stream at the first scan record. Write emits the same
 * fields in the same order. AddCentroidSpectrumFormat replaces or appends the peak-detected
 * format, so a later Write includes it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative.Properties;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    class ScanHeader
    {
        private const int NUM_CHECKSUM_BYTES = 64; // 64-byte checksum
        /// <summary>
        /// The fixed part before the spectrum formats is 4 + 64 + 6 × 4 = 92 bytes.
        /// </summary>
        internal const int SIZE_IN_BYTES = 92;

        private int fileTypeCode;
        private byte[] checkSum;
        private int fileVersion;
        private int deviceType;
        private int numSpectraPerScan;
        private int numSpectrumFormats;
        private int scanRecordPadding;
        private int scanRecordOffset;
        private List<SpectrumFormat> spectrumFormats;

        // derived fields
        private FileType fileType;
        private SpectrumFormat centroidSpectrumFormat;
        private SpectrumFormat profileSpectrumFormat;
        private bool accurateMass;

        internal ScanHeader()
            {
            checkSum = new byte[NUM_CHECKSUM_BYTES];
            }

        internal FileType FileType
            {
            get { return fileType; }
            }
        internal byte[] CheckSum
            {
            get {
                // A copy is returned so callers cannot change the stored checksum.
                byte[] checkSumCopy = new byte[NUM_CHECKSUM_BYTES];
                Array.Copy(checkSum, checkSumCopy, NUM_CHECKSUM_BYTES);
                return checkSumCopy; }
            }

        internal int FileVersion
            {
            get { return fileVersion; }
            }
        internal int DeviceType
            {
            get { return deviceType; }
            }
        internal int NumSpectraPerScan
            {
            get { return numSpectraPerScan; }
            }
        internal int NumSpectrumFormats
            {
            get { return numSpectrumFormats; }
            }
        internal int ScanRecordPadding
            {
            get { return scanRecordPadding; }
            }
        internal int ScanRecordOffset
            {
            get { return scanRecordOffset; }
            }

        internal bool IsCentroidDataPresent
            {
            get { return centroidSpectrumFormat != null; }
            }

        internal bool IsProfileSpectrumFormat
            {
            get { return profileSpectrumFormat != null; }
            }
        internal SpectrumFormat CentroidSpectrumFormat
            {
            get { return centroidSpectrumFormat; }
            }
        internal SpectrumFormat ProfileSpectrumFormat
            {
            get { return profileSpectrumFormat; }
            }
        internal bool IsAccurateMass
            {
            get { return accurateMass; }
            }

        internal void Read(BinaryReader reader, String sampleDataDir)
            {
            reader.BaseStream.Seek(0, SeekOrigin.Begin);
            fileTypeCode = reader.ReadInt32();
            checkSum = reader.ReadBytes(NUM_CHECKSUM_BYTES);
            fileVersion = reader.ReadInt32();
            deviceType = reader.ReadInt32();
            numSpectraPerScan = reader.ReadInt32();
            numSpectrumFormats = reader.ReadInt32();
            scanRecordPadding = reader.ReadInt32();
            scanRecordOffset = reader.ReadInt32();
            // The count field read just above fixes how many formats follow.
            spectrumFormats = new List<SpectrumFormat>(numSpectrumFormats);
            for(int i=0; i < numSpectrumFormats; i++)
                {
                SpectrumFormat spectrumFormat = new SpectrumFormat();
                spectrumFormat.Read(reader);
                spectrumFormats.Add(spectrumFormat);
                // Each match overwrites the previous one, so the last profile format in the list
                // wins.
                if(spectrumFormat.MSStorageMode == MSStorageMode.ProfileSpectrum)
                    {
                    profileSpectrumFormat = spectrumFormat;
                    }
                }
            // This runs after the loop because it needs the full format list and throws if that
            // list is empty.
            InitDerivedFields();    
            // Accurate-mass status comes from the sample directory, not from the header bytes.
            accurateMass = ArcherUtil.IsTofData(sampleDataDir);
            long headerBytesRead = reader.BaseStream.Position;
            // For example, an offset of 200 with 180 bytes read passes and the seek skips 20 bytes
            // of gap; 220 bytes read would throw.
            if (headerBytesRead > scanRecordOffset)
            {
                throw new ApplicationException(String.Format(CultureInfo.CurrentUICulture, Resources.Msg_BadScanRecordOffset, headerBytesRead, scanRecordOffset));
            }
            reader.BaseStream.Seek(scanRecordOffset, SeekOrigin.Begin); // Move the read head to start of scan record.
            }

        internal void Write(BinaryWriter writer)
            {
            writer.Write(fileTypeCode);
            writer.Write(checkSum);
            writer.Write(fileVersion);
            writer.Write(deviceType);
            writer.Write(numSpectraPerScan);
            writer.Write(numSpectrumFormats);
            writer.Write(scanRecordPadding);
            writer.Write(scanRecordOffset);
            foreach(SpectrumFormat sf in spectrumFormats)
                {
                sf.Write(writer);
                }
            } 

        internal SpectrumFormat AddCentroidSpectrumFormat()
            {
            int specFmtID = 0;
            int index = -1;
            // An existing centroid format keeps its ID and list position, so only its definition
            // is replaced.
            if (centroidSpectrumFormat != null)
                {
                specFmtID = centroidSpectrumFormat.SpectrumID;
                index = spectrumFormats.LastIndexOf(centroidSpectrumFormat);
                spectrumFormats.Remove(centroidSpectrumFormat);
                }
            else
                {
                List<int> idList = new List<int>();
                foreach (SpectrumFormat sf in spectrumFormats)
                    {
                    idList.Add(sf.SpectrumID);
                    }
                idList.Sort();
                // With IDs 1 and 3, the sorted list ends at 3 and the new ID is 4; Read guarantees
                // that the list is not empty.
                specFmtID = idList[idList.Count - 1] + 1;
                }
            List<PointValueFormat> pvfList = new List<PointValueFormat>(2);
            // Centroid X values are stored as Float64 and Y values as Int32.
            pvfList.Add(new PointValueFormat(1, DataValueType.ArrayXValues, DataFileValueDataType.Float64, 1, PointValueStorageScheme.StorageMethodByVariableDifferenceScheme));
            pvfList.Add(new PointValueFormat(2, DataValueType.ArrayYValues, DataFileValueDataType.Integer32, 1, PointValueStorageScheme.StorageMethodByVariableDifferenceScheme));
            centroidSpectrumFormat = new SpectrumFormat(specFmtID, MSStorageMode.PeakDetectedSpectrum, CompressionScheme.CompressionNone, XSamplingType.XSamplingTypeArbitrary, pvfList);
            // After the removal, index equals Count when the old format was last, so Add puts it
            // back in the same place.
            if (index >= 0 && index < spectrumFormats.Count)
                {
                spectrumFormats.Insert(index, centroidSpectrumFormat);
                }
            else
                {
                spectrumFormats.Add(centroidSpectrumFormat);
                }
            // Keeps the count field in step with the list so that Write emits a consistent header.
            numSpectrumFormats = spectrumFormats.Count;
            return centroidSpectrumFormat;
            }

        ///////////////////////
        //  helper methods

        private void InitDerivedFields()
            {
            fileType = (Agilent.MassSpectrometry.DataAnalysis.FileType)fileTypeCode;
            if(spectrumFormats.Count == 0)
                {
                throw new ApplicationException(Resources.Msg_NoSpectrumFormatsFound);
                }
            // assume only one centroid format
            centroidSpectrumFormat = null;
            // Only the first peak-detected format is taken.
            foreach(SpectrumFormat sf in spectrumFormats)
                {
                if(sf.MSStorageMode == MSStorageMode.PeakDetectedSpectrum)
                    {
                    centroidSpectrumFormat = sf;
                    break;
                    }
                }
            }

        internal SpectrumFormat GetSpectrumFormat(int index)
            {
            // The index is a position in the list, not a SpectrumID.
            return spectrumFormats[index];
            }        
        }
    }
