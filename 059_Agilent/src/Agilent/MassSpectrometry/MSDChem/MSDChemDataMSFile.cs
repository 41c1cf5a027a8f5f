using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace Agilent.MassSpectrometry.MSDChem
{
    /// <summary>
    /// This class is used to read chemstation data files.
    /// 
    /// "data.ms" is a binary file that is used to store mass spectrometry spectra.
    /// 
    /// Each spectrum has a status word associated with it that tells if any error
    /// occurred while it was being collected.
    /// </summary>
    public class MSDChemDataMSFile : IChemStationDataFile, IDisposable
    {
        /// <summary>
        /// bit masks indicating spectral record status
        /// </summary>
        public enum SpectralStatusCodes : ushort
        {
            /// <summary>
            /// Status= OK
            /// </summary>
            STATUS_OK = 0x000,
            /// <summary>
            /// Record overflow
            /// </summary>
            STATUS_RECORD_OVERFLOW = 0x001,
            /// <summary>
            /// Value OVERFLOW
            /// </summary>
            STATUS_VALUE_OVERFLOW = 0x002,
            /// <summary>
            /// MS Fault
            /// </summary>
            STATUS_MS_FAULT = 0x004,
            /// <summary>
            /// TIC overflow
            /// </summary>
            STATUS_TIC_OVERFLOW = 0x008,
            /// <summary>
            /// MS IO error
            /// </summary>
            STATUS_MS_IOERROR = 0x010,
        }


#region BEGIN   Private fields
        /// <summary>
        /// One instance holds one file, opened either for reading (OpenRead) or for writing (an
        /// OpenWrite overload); Close and Dispose check the reader first. While writing, directory
        /// records collect in m_Dir and reach the file only in Close.
        /// </summary>
        private string m_strFileName;
        private FILEHEADER1 m_FH1;
        private FILEHEADER2 m_FH2;
        private FILEHEADER3 m_FH3;
        private bool m_bUsesExtendedHeaderFormat;
        private FileStream m_fileStream;
        private BinaryReader m_binaryReader;
        private BinaryWriter m_binaryWriter;

        //
        // The offsets are only read on Open.
        // They are only written if this file is opened for 'CreateNew'.
        // The offset are not appended on a close or a snap.
        //
        private int m_iDirOffsetInBytesZeroBased;
        /// <summary>
        /// Both zero-based byte offsets are set only by OpenRead; writers leave them 0 and work
        /// from the header words.
        /// </summary>
        private int m_iDataOffsetInBytesZeroBased;

        /// <summary>
        /// FH1 takes 248 bytes (its nine field lengths summed) and FH2 50 bytes, so the extended
        /// header starts at 248 + 50 = 298.
        /// </summary>
        private const long FH3_BEGINNING_BYTE_OFFSET = 298;

        //
        // This is where we save the files to be written before closing
        // Currently at Close(), they really get written to the file and then
        // the file is closed.
        //
        private List<DirectoryRecord> m_Dir;

        //
        // Abundance packing limits
        //
        private const int MAXPACKABLE = 8388352;
        /// <summary>
        /// MAXPACK is the saturated word returned for any value above MAXPACKABLE.
        /// </summary>
        private const int MAXPACK = 65535;
        /// <summary>
        /// MAXEXP0, MAXEXP1 and MAXEXP2 are the largest values that still fit the 14-bit mantissa
        /// after a shift of 0, 3 or 6 bits (131064 &gt;&gt; 3 = 16383). EXP1 to EXP3 are exponents
        /// 1 to 3 placed in the top two bits.
        /// </summary>
        private const int MAXEXP2 = 1048512;
        private const int MAXEXP1 = 131064;
        private const int MAXEXP0 = 16383;
        private const int EXP3 = 49152;
        private const int EXP2 = 32768;
        private const int EXP1 = 16384;

        /// <summary>
        /// One exponent step in the top two bits of a packed abundance; UnpackAbundance subtracts
        /// it once per factor of 8.
        /// </summary>
        private static ushort MSFHG_EXPINC = 1 << 14;

        /// <summary>
        /// Seeds that let the first appended spectrum set both retention-time limits.
        /// </summary>
        private double m_MinimumSpectralRetentionTime = double.MaxValue;
        private double m_MaximumSpectralRetentionTime = double.MinValue;
        private string saveFileName = string.Empty;
        /// <summary>
        /// snapPosition is the end of the last spectrum at snapshot time; snapping keeps the
        /// directory list alive through the Close inside Snapshot.
        /// </summary>
        private long snapPosition;
        private bool snapping = false;
        private bool m_bDisposed = false;
#endregion END     Private fields

        /// <summary>
        /// Indicate if the file uses extended header format
        /// </summary>
        public bool UsesExtendedHeaderFormat
        {
            get
            {
                return m_bUsesExtendedHeaderFormat;
            }
        }


        /// <summary>
        /// initialize empty data file structure
        /// </summary>
        public MSDChemDataMSFile()
        {
            // No extended header: this instance can read and serve as a guide, but
            // OpenWrite(string), TimeZone, the AcqDateTime setter, GetExtendedHeaderTime and the
            // Set... methods need m_FH3.
            m_FH1 = new FILEHEADER1();
            m_FH2 = new FILEHEADER2();
        }

        /// <summary>
        /// initialize data file structure for reading and writing .ms data files
        /// </summary>
        /// <param name="bUseExtendedHeader"></param>
        public MSDChemDataMSFile(bool bUseExtendedHeader)
        {
            // With true, FH3 starts with file type 100, so written files carry the extended-header
            // marker.
            m_FH1 = new FILEHEADER1();
            m_FH2 = new FILEHEADER2();
            if (bUseExtendedHeader)
            {
                m_FH3 = new FILEHEADER3();
            }
        }

        private bool Has5976ExtendedHeaderFormat()
        {
            // Peeks at the first 32-bit value at byte 298 and restores the position, so FH3.Read
            // later starts there. FILEHEADER3 writes m_wHiFileType then m_wLoFileType as native
            // little-endian words, so Hi = 0 and Lo = 100 read as 100 << 16, the value compared
            // below. A file shorter than 302 bytes raises EndOfStreamException, an IOException,
            // and counts as no extended header.
            long position = m_binaryReader.BaseStream.Position;
            try
            {
                m_binaryReader.BaseStream.Seek(FH3_BEGINNING_BYTE_OFFSET, SeekOrigin.Begin);
                uint marker = m_binaryReader.ReadUInt32();
                return (0x064 << 16) == marker;
            }
            catch (IOException)
            {
                return false;
            }
            finally
            {
                m_binaryReader.BaseStream.Seek(position, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Open the file in read mode, on failure return false
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool OpenRead(string filename)
        {

            //
            // Open the file
            //
            try
            {
                // Only IOException, which includes file and directory not found, becomes false;
                // other exceptions such as access denial propagate.
                m_fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.Read);
            }
            catch (IOException)
            {
                return false;
            }
            m_strFileName = filename;
            m_binaryReader = new BinaryReader(m_fileStream);

            //
            //  Read file header 1
            //
            m_binaryReader.BaseStream.Seek(0, SeekOrigin.Begin);
            try
            {
                // A short file gives EndOfStreamException and false here; the stream and reader
                // stay open until Close or Dispose releases them.
                m_FH1.Read(m_binaryReader);
            }
            catch (EndOfStreamException)
            {
                // return a failure
                return false;
            }

            //
            //  Read file header 2
            //
            try
            {
                m_FH2.Read(m_binaryReader);
            }
            catch (EndOfStreamException)
            {
                // return a failure
                return false;
            }

            //
            // Peek to see if we use 5976 extended headers
            //
            m_bUsesExtendedHeaderFormat = Has5976ExtendedHeaderFormat();
            // FH3.Read starts at the current position, byte 298, because the peek above restored
            // it.
            if (m_bUsesExtendedHeaderFormat)
            {
                //
                // Read file header 3 - these extra headers are peculiar
                // to the 5976.
                //
                m_FH3 = new FILEHEADER3();
                try
                {
                    m_FH3.Read(m_binaryReader);
                }
                catch (EndOfStreamException)
                {
                    // return a failure
                    return false;
                }

                // When the extended header exists, its offsets are used instead of FH2's; both are
                // 1-based word offsets split into 16-bit halves.
                m_iDirOffsetInBytesZeroBased  = m_FH3.m_wLoDirOffset  | (m_FH3.m_wHiDirOffset  << 16);
                m_iDataOffsetInBytesZeroBased = m_FH3.m_wLoDataOffset | (m_FH3.m_wHiDataOffset << 16);
            }
            else
            {
                m_iDirOffsetInBytesZeroBased  = m_FH2.m_wLoDirOffset  | (m_FH2.m_wHiDirOffset  << 16);
                m_iDataOffsetInBytesZeroBased = m_FH2.m_wLoDataOffset | (m_FH2.m_wHiDataOffset << 16);
            }

            //
            // The offsets are stored as 1-based word offsets:
            // subtract one and double them to get 0-based byte offsets.
            //
            m_iDirOffsetInBytesZeroBased  -= 1;
            // Example: a stored word offset of 5001 becomes (5001 - 1) * 2 = 10000 bytes.
            m_iDirOffsetInBytesZeroBased  += m_iDirOffsetInBytesZeroBased;
            m_iDataOffsetInBytesZeroBased -= 1;
            m_iDataOffsetInBytesZeroBased += m_iDataOffsetInBytesZeroBased;

            //
            // This just primes the pump so that a later call can use the new data
            // and give the same result.
            //
            double dRetentionTimeMinutes;
            // With a record count of zero, this call throws IndexOutOfRangeException out of
            // OpenRead instead of returning false.
            GetSpectrumByIndex1Based(1, out dRetentionTimeMinutes);

            //
            // PASS!
            //
            return true;
        }


        /// <summary>
        /// Append the extended header to the file
        /// </summary>
        /// <param name="guideFile"></param>
        private void AddExtendedHeader(MSDChemDataMSFile guideFile)
        {
            // Builds an extended header from the guide's FH1 strings and FH2 words when the guide
            // has none. Fields not copied (paths, user names, hashes, bar codes) stay null and are
            // written as zero-filled fields.
            FILEHEADER3 Commingled = new FILEHEADER3();

            // Hi = 0 and Lo = 100 form the marker the extended-header peek looks for, so files
            // written from here are read back with FH3.
            Commingled.m_wLoFileType = 100;
            Commingled.m_wHiFileType = 0;
            //	The Data Records and Directory offsets need to be updated
            Commingled.m_nAlsBottle = guideFile.m_FH2.m_nAlsBottle;
            Commingled.m_nReplicate = guideFile.m_FH2.m_nReplicate;
            Commingled.m_nSeqIndex = guideFile.m_FH2.m_nSeqIndex;
            Commingled.m_wHiDataOffset = guideFile.m_FH2.m_wHiDataOffset;
            Commingled.m_wHiDataRecords = guideFile.m_FH2.m_wHiDataRecords;
            Commingled.m_wHiDirOffset = guideFile.m_FH2.m_wHiDirOffset;
            Commingled.m_wHiEndRetTime = guideFile.m_FH2.m_wHiEndRetTime;
            Commingled.m_wHiMaxSignal = guideFile.m_FH2.m_wHiMaxSignal;
            Commingled.m_wHiMinSignal = guideFile.m_FH2.m_wHiMinSignal;
            Commingled.m_wHiStartRetTime = guideFile.m_FH2.m_wHiStartRetTime;
            Commingled.m_wLoDataOffset = guideFile.m_FH2.m_wLoDataOffset;
            Commingled.m_wLoDataRecords = guideFile.m_FH2.m_wLoDataRecords;
            Commingled.m_wLoDirOffset = guideFile.m_FH2.m_wLoDirOffset;
            Commingled.m_wLoEndRetTime = guideFile.m_FH2.m_wLoEndRetTime;
            Commingled.m_wLoMaxSignal = guideFile.m_FH2.m_wLoMaxSignal;
            Commingled.m_wLoMinSignal = guideFile.m_FH2.m_wLoMinSignal;
            Commingled.m_wLoStartRetTime = guideFile.m_FH2.m_wLoStartRetTime;
            Commingled.m_wstrDataName = guideFile.m_FH1.m_strDataName;
            Commingled.m_wstrFileString = guideFile.m_FH1.m_strFileString;
            Commingled.m_wstrInlet = guideFile.m_FH1.m_strInlet;
            Commingled.m_wstrInstModel = guideFile.m_FH1.m_strInstModel;
            Commingled.m_wstrMethName = guideFile.m_FH1.m_strMethodFile;
            Commingled.m_wstrMiscInfo = guideFile.m_FH1.m_strMiscInfo;
            Commingled.m_wstrOperator = guideFile.m_FH1.m_strOperator;
            //This changes the time stamp time of this file to the time the commingle happened
            //  for other MS vendors, this depends on how they interface with CDS and who does
            //  the commingle.
            Commingled.m_stDateTime = new SYSTEMTIME(DateTime.Now);

            // m_FH3 must be set before the offset adjustment, which reads and writes it.
            m_FH3 = Commingled;

            AdjustOffsetsForNewExtendedHeader();
        }

        /// <summary>
        /// Joins two 16-bit halves, e.g. lo 5001 and hi 1 give 5001 + 65536 = 70537.
        /// </summary>
        private static uint MAKELONG(uint lo, uint hi)
        {
            return (lo | (hi << 16));
        }

        /// <summary>
        /// LOWORD and HIWORD split a 32-bit value back, e.g. 70537 gives 5001 and 1.
        /// </summary>
        private static ushort LOWORD(uint dword)
        {
            return ((ushort)(dword & 0x0000ffff));
        }

        private static ushort HIWORD(uint dword)
        {
            return ((ushort)((dword & 0xffff0000) >> 16));
        }


        /// <summary>
        /// Re-calculates offsets to directory records and spectral records based on new offsets induced by extended header
        /// </summary>
        void AdjustOffsetsForNewExtendedHeader()
        {
            //
            // Adjust the offsets for the directory and the records
            //
            uint xx = (uint)(MAKELONG(m_FH3.m_wLoDirOffset, m_FH3.m_wHiDirOffset)) + (m_FH3.PersistedSizeInBytes / 2);
            // xx above is the directory offset moved past the extended header by its size in words
            // (5470 / 2 = 2735); the data offset moves the same way, e.g. 2885
            // becomes 5620. FH2 was already written by OpenWrite, so its new values reach the file
            // only when WriteAllHeaders runs again from Close(true).
            m_FH3.m_wLoDirOffset = m_FH2.m_wLoDirOffset = LOWORD(xx);
            m_FH3.m_wHiDirOffset = m_FH2.m_wHiDirOffset = HIWORD(xx);

            xx = (uint)(MAKELONG(m_FH3.m_wLoDataOffset, m_FH3.m_wHiDataOffset));
            xx += (m_FH3.PersistedSizeInBytes / 2);
            m_FH3.m_wLoDataOffset = m_FH2.m_wLoDataOffset = LOWORD(xx);
            m_FH3.m_wHiDataOffset = m_FH2.m_wHiDataOffset = HIWORD(xx);

        } //AdjustOffsetsForNewExtendedHeader


        /// <summary>
        /// Open the file for writing from scratch
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public bool OpenWrite(string filename)
        {
            try
            {
                // CreateNew turns an existing file into an IOException and false, so this overload
                // never overwrites.
                m_fileStream = new FileStream(filename, FileMode.CreateNew);
            }
            catch (IOException)
            {
                return false;
            }
            m_strFileName = filename;
            // WriteAllHeaders writes m_FH3 unconditionally, so this overload needs an instance
            // built with the extended header; the default constructor leaves m_FH3 null.
            m_binaryWriter = new BinaryWriter(m_fileStream);

            //
            // Collect the two or three header files
            //
            WriteAllHeaders();

            return true;
        } // OpenWrite

        void WriteAllHeaders()
        {
            // Headers are rewritten in place from byte 0 in the order FH1, FH2, FH3, leaving the
            // stream just after FH3; callers needing another position must restore it.
            m_binaryWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            m_FH1.Write(m_binaryWriter);
            m_FH2.Write(m_binaryWriter); // extended version of the FILEHEADER2
            m_FH3.Write(m_binaryWriter);
        } // WriteAllHeaders

        /// <summary>
        /// Open the file, save all the headers from a guideFile, that will become the data header for the new .ms file.
        /// </summary>
        /// <param name="newFileName">path to a new .ms file file</param>
        /// <param name="guideFile">path and name of source .ms file</param>
        /// <returns></returns>
        public bool OpenWrite(string newFileName, MSDChemDataMSFile guideFile)
        {
            try
            {
                // Create, unlike the other overload, truncates an existing file.
                m_fileStream = new FileStream(newFileName, FileMode.Create);
            }
            catch (IOException)
            {
                return false;
            }
            m_strFileName = newFileName;
            m_binaryWriter = new BinaryWriter(m_fileStream);

            //
            // Collect the two required headers
            //
            m_binaryWriter.BaseStream.Seek(0, SeekOrigin.Begin);
            // guideFile must already have its headers loaded, normally by OpenRead; its headers
            // are copied, so later changes here leave it untouched.
            m_FH1 = new FILEHEADER1(guideFile.m_FH1);
            m_FH2 = new FILEHEADER2(guideFile.m_FH2);
            m_FH1.Write(m_binaryWriter);
            m_FH2.Write(m_binaryWriter); // extended version of the FILEHEADER2
            // A guide without an extended header gets one synthesized, with offsets moved past the
            // new header.
            if (guideFile.m_FH3 == null)
            {
                //
                // First generation commingle from non-5976 to 5976 - Synthesize header
                //
                AddExtendedHeader(guideFile);
            }
            else
            {
                //
                // Create an extended header for a second generation commingle file from 5976
                //
                m_FH3 = new FILEHEADER3(guideFile.m_FH3);
            }
            m_FH3.Write(m_binaryWriter);

            return true;
        } // OpenWrite


        /// <summary>
        /// Append a normal scan spectrum to the .ms file.
        /// </summary>
        /// <param name="mz">array of mz values</param>
        /// <param name="intensity">array of intensity values</param>
        /// <param name="retentionTimeMinutes">retention time to which the spectrum corresponds</param>
        public void AppendSpectrum(double[] mz, double[] intensity, double retentionTimeMinutes)
        {
            AppendSpectrum(mz, intensity, retentionTimeMinutes, SpectralRecordType.NormalScanSpectrum, 0);
        }

        /// <summary>
        /// Append a spectrum to the .ms file.
        /// </summary>
        /// <param name="mz">array of mz values</param>
        /// <param name="intensity">array of intensity values</param>
        /// <param name="retentionTimeMinutes">retention time to which the spectrum corresponds</param>
        /// <param name="specType">spectral record type</param>
        /// <param name="status">status word, integer value formed from StatusBits</param>
        public void AppendSpectrum(double[] mz, double[] intensity, double retentionTimeMinutes, SpectralRecordType specType, ushort status)
        {
            // In read mode, or with null or unequal arrays, the call returns without writing,
            // adding a directory record or changing the count.
            if (m_binaryWriter == null)
            {
                // We can't do this because the file is opened in 'Read' mode!
                return;
            }

            if (mz == null || intensity == null || mz.Length != intensity.Length) return;

            int numMZIntensity = Math.Min(mz.Length, intensity.Length);

            double totalIon, basePeakMZ, basePeakIntensity;

            CalculateSpectralStats(mz, intensity, out totalIon, out basePeakMZ, out basePeakIntensity);

            // The directory record points at the start of the record header, so the position must
            // be taken before any part of this record is written.
            long offsetOfSpectralDataRecord = m_binaryWriter.BaseStream.Position;

            GenerateDirectoryRecord(offsetOfSpectralDataRecord, retentionTimeMinutes, totalIon);

            WriteSpectralHeader(m_binaryWriter, numMZIntensity, retentionTimeMinutes, basePeakMZ, basePeakIntensity, (ushort)specType, status);

            WriteSpectralData(m_binaryWriter, mz, intensity);


            // The double.MinValue and double.MaxValue seeds let the first spectrum set both
            // limits; header values keep whole milliseconds.
            if (m_MaximumSpectralRetentionTime < retentionTimeMinutes)
            {
                m_MaximumSpectralRetentionTime = retentionTimeMinutes;
                MaximumRetentionTime = retentionTimeMinutes;
            }

            if (m_MinimumSpectralRetentionTime > retentionTimeMinutes)
            {
                m_MinimumSpectralRetentionTime = retentionTimeMinutes;
                MinimumRetentionTime = retentionTimeMinutes;
            }

            // The count changes only in the in-memory headers; it reaches the file when
            // WriteAllHeaders runs from Close(true).
            NumberOfSpectra++;

        }

        /// <summary>
        /// Append a spectrum to the existing ER file. Using the raw, at magnification response, eg. before converting to Extra Normal Response 
        /// </summary>
        /// <param name="mz"></param>
        /// <param name="intensity"></param>
        /// <param name="retentionTimeMinutes"></param>
        public void AppendSpectrum(double[] mz, float[] intensity, double retentionTimeMinutes)
        {
            AppendSpectrum(mz, intensity, retentionTimeMinutes, SpectralRecordType.NormalScanSpectrum, 0);
        }

        /// <summary>
        /// Corrects an observed M/Z value with a piecewise linear correction
        /// against three calibration reference masses.
        /// </summary>
        /// <param name="mass">observed M/Z to be corrected</param>
        /// <param name="dObservedMZ1">observed M/Z of the first calibration feature</param>
        /// <param name="dObservedMZ2">observed M/Z of the second calibration feature</param>
        /// <param name="dObservedMZ3">observed M/Z of the third calibration feature</param>
        /// <returns>corrected M/Z</returns>
        static double CorrectObservedMassToCharge(double mass, double dObservedMZ1, double dObservedMZ2, double dObservedMZ3)
        {
            double correctMass;
            // A mass that falls in no window below returns this 0, e.g. 1.0 or 1100. The windows
            // assume dObservedMZ1 < dObservedMZ2 < dObservedMZ3.
            double retval = 0.0;

            double dExactMZ1 = 68.9952090;
            double dExactMZ2 = 218.985627;
            double dExactMZ3 = 501.9711340;

            double xx = dObservedMZ1;
            double yy = dObservedMZ2;
            double zz = dObservedMZ3;

            string outStr = "{0:F3} is correct to be {1:F3}";

            //Here are a few "exact" values for convenience.
            //perfluorotributlyamine at 69 = 68.9952090
            //perfluorotributlyamine at 219= 218.9856270
            //perfluorotributlyamine at 502= 501.9711340

            //This correction function is called with a M/Z value that
            //	must be adjusted to be approximately right.
            //All corrections modify only the M/Z value... they do not change
            //	the Intensity value.
            //This correction function uses three reference pairs to make
            //	a piecewise linear correction on the M/Z value given.

            //	Taking into account using noninteger M/Z values...
            //	we must correct all features "up" to 1050 compensating
            //	for the offset of the reference peaks.
            {
                // Zero throws, so a 32-bit buffer holding an m/z of 0 stops the write when
                // correction is enabled.
                if (mass == 0)
                {
                    throw new System.ApplicationException("Enter observed precise M/Z other than zero");
                }

                correctMass = mass;

                // Below the first reference, the whole offset seen at it is subtracted, e.g. with
                // dObservedMZ1 = 69.1, mass 50 becomes 50 - (69.1 - 68.995209) = 49.895209.
                if (1.6 < correctMass && correctMass < 1050)
                {
                    if (1.6 <= correctMass && correctMass < xx)
                    {
                        //We use a single-point "piecewise" correction below the first reference.
                        retval = correctMass - (xx - dExactMZ1); // use the retvalue as a working variable
                    }
                }
                // Between two references the subtracted offset is interpolated linearly, so each
                // observed reference maps exactly onto its exact mass. With observed 69.1 and
                // 219.1, mass 144.1 loses 0.104791 + (0.114373 - 0.104791) * 75 / 150 = 0.109582
                // and becomes 143.990418.
                if (xx <= correctMass && correctMass < yy)
                {
                    correctline(correctMass, ref retval, dExactMZ1, dExactMZ2, xx, yy); //PIECEWISE
                }

                if (yy <= correctMass && correctMass < zz)
                {
                    correctline(correctMass, ref retval, dExactMZ2, dExactMZ3, yy, zz); //PIECEWISE
                }

                // From the third reference up to 1050 inclusive, the offset seen at that reference
                // is subtracted unchanged.
                if (zz <= correctMass && correctMass <= 1050)
                {
                    //We use a single-point "piecewise" correction above the third reference.
                    retval = correctMass - (zz - dExactMZ3);
                }
            }

            correctMass = retval;
            outStr = string.Format(outStr, mass, correctMass);
            // Every corrected point is also written to the console.
            Console.WriteLine(outStr);

            return correctMass;
        } // CorrectObservedMassToCharge

        static void correctline(double a, ref double b, double exact1, double exact2, double x1, double x2)
        {
            // Builds the offset line through (x1, x1 - exact1) and (x2, x2 - exact2) and returns
            // in b the mass a minus the offset at a; x1 and x2 must differ.
            double distance = x1 - exact1;
            double slope = ((x2 - exact2) - distance) / (x2 - x1);
            double intercept = distance - (slope * x1);

            double xx = slope * a + intercept;

            b = a - xx;
        } // correctline

        /// <summary>
        /// Return the spectral record retention time in minutes from the bytes in the buffer.
        /// </summary>
        /// <param name="smartCardDataBuffer"></param>
        /// <returns></returns>
        public static double DetermineSpectralRecordRetentionTime(byte[] smartCardDataBuffer)
        {
            double rtInMinutes;
            SpectralHeader.RawBufferExtractRetentionTime(smartCardDataBuffer, out rtInMinutes);
            return rtInMinutes;
        } // DetermineSpectralRecordRetentionTime

        /// <summary>
        /// Append the spectrum from the smart card buffer to a data.ms file
        /// </summary>
        /// <param name="smartCardDataBuffer">the binary raw data from the card</param>
        /// <param name="i32NumberOfBytesToWrite"></param>
        /// <param name="i32AbundanceBits">16 or 32 bit abundance data</param>
        /// <param name="bSIMData">SIM data is neither corrected nor binned</param>
        /// <param name="dObservedMZ1">coefficient for mass recalibration</param>
        /// <param name="dObservedMZ2">...</param>
        /// <param name="dObservedMZ3">...</param>
        /// <param name="dStartMZInThompsons">where the bins start</param>
        /// <param name="dStepSizeInThompsons">how large are the bins</param>
        public void AppendSpectrum(byte[] smartCardDataBuffer,
            int i32NumberOfBytesToWrite,
            int i32AbundanceBits,
            bool bSIMData,
            // These three masses are read by the ER file writer from the Component Table End/Module Settings Section for
            // each spectral record that is going into the ER file
            double dObservedMZ1, double dObservedMZ2, double dObservedMZ3,
            // These masses are read by the ER file writer from the Component Table Start/Module Settings Section for
            // each spectral record that is going into the ER file
            // They are the roughed up markers that allow spectral binning to "work"
            double dStartMZInThompsons, double dStepSizeInThompsons)
        {
            // Requires the file opened for writing; in read mode m_binaryWriter is null.
            double rtInMinutes;
            SpectralHeader.RawBufferExtractRetentionTime(smartCardDataBuffer, out rtInMinutes);

            SpectralRecordType type;
            SpectralHeader.RawBufferExtractDataType(smartCardDataBuffer, out type);

            //
            //	To simplify filtering, only accept known spectral data types
            //
            double totalIon;
            double basePeakMZ, basePeakIntensity;
            // Capture and Rawscan pass this filter. SimRamp and unknown types throw before
            // anything is written, so they leave no directory record.
            if (SpectralRecordType.Capture == type ||
                SpectralRecordType.SIMspectrum == type ||
                SpectralRecordType.Rawscan == type ||
                SpectralRecordType.NormalScanSpectrum == type ||
                SpectralRecordType.SIMPlusScan_Scan == type ||
                SpectralRecordType.SIMPlusScan_SIM == type)
            {
                SpectralHeader.RawBufferExtractTotalIon(smartCardDataBuffer, out totalIon);
                SpectralHeader.RawBufferExtractBasePeak(smartCardDataBuffer, out basePeakMZ, out basePeakIntensity);
            }
            else
            {
                throw new InvalidDataException("Unsupported Spectral Record Type for Data File Writing");
            }

            // As in the double-array overload, the directory record points at the start of this
            // record.
            long offsetOfSpectralDataRecord = m_binaryWriter.BaseStream.Position;

            GenerateDirectoryRecord(offsetOfSpectralDataRecord, rtInMinutes, totalIon);

            ushort numberOfPoints;
            SpectralHeader.RawBufferExtractNumberOfPoints(smartCardDataBuffer, out numberOfPoints);

            WriteSpectralDataRaw(m_binaryWriter, smartCardDataBuffer, numberOfPoints, i32AbundanceBits, bSIMData
                , dObservedMZ1, dObservedMZ2, dObservedMZ3
                , dStartMZInThompsons, dStepSizeInThompsons);

            if (m_MaximumSpectralRetentionTime < rtInMinutes)
            {
                m_MaximumSpectralRetentionTime = rtInMinutes;
                MaximumRetentionTime = rtInMinutes;
            }

            if (m_MinimumSpectralRetentionTime > rtInMinutes)
            {
                m_MinimumSpectralRetentionTime = rtInMinutes;
                MinimumRetentionTime = rtInMinutes;
            }

            NumberOfSpectra++;

        }

        /// <summary>
        ///  Copies the spectral data from the incoming buffers into the output file.
        /// The incoming data is capable of having a 16-bit or 32-bit Abundance value
        /// depending upon whether it is old or new data.  If the data is
        /// new 32-bit data, the Abundance is converted to the proper form for
        /// the output file.
        /// </summary>
        /// <param name="m_binaryWriter">gets the output data</param>
        /// <param name="smartCardDataBuffer">gets the 16-bit or 32-bit Abundance data</param>
        /// <param name="u16NumberOfMZIntensityPoints">gets the number of MZ/Intensity pairs in a scan result</param>
        /// <param name="i32AbundanceBits">gets bit count as 16-bit or 32-bit</param>
        /// <param name="bSIMData"></param>
        /// <param name="dObservedMZ1"></param>
        /// <param name="dObservedMZ2"></param>
        /// <param name="dObservedMZ3"></param>
        /// <param name="dStartMZInThompsons">must be bigger to smallest m/z number to "work" on the map table </param>
        /// <param name="dStepSizeInThompsons">must be a small and finite step to "work" on the map table</param>
        void WriteSpectralDataRaw(BinaryWriter m_binaryWriter, byte[] smartCardDataBuffer,
            ushort u16NumberOfMZIntensityPoints, int i32AbundanceBits,
            bool bSIMData,
            double dObservedMZ1, double dObservedMZ2, double dObservedMZ3,
            double dStartMZInThompsons, double dStepSizeInThompsons)
        {

            //
            // Make some words
            //
            ushort u16NumberOf16BitWordsExcludingWordsField = (ushort)(6 + (u16NumberOfMZIntensityPoints * 2));
            // The record is 9 header words, 2 per pair and a 5-word trailer. For 100 pairs the
            // words-following value is 6 + 200 = 206 and the total 214; more than 32760 pairs do
            // not fit the 16-bit total.
            ushort u16NumberOfWordsIncludingWordsField = ByteDanceUtils.Swab16(u16NumberOf16BitWordsExcludingWordsField);
            ushort totalWordCount = ByteDanceUtils.Swab16((ushort)(u16NumberOf16BitWordsExcludingWordsField + 8));
            ushort RecordType = ByteDanceUtils.Swab16((ushort)5);
            ushort u16Length2 = ByteDanceUtils.Swab16((ushort)4);	// Hard coding ... HARD CODING ... HARDCODING
            // 4 words; 8 bytes; the time again

            //
            // Copy the first part of header
            //
            m_binaryWriter.Write(totalWordCount);
            // Buffer bytes 2-5 already hold the retention time big-endian, so they are copied
            // without swapping.
            m_binaryWriter.Write(smartCardDataBuffer, 2, 4);

            // Copy the second part of header
            m_binaryWriter.Write(u16NumberOfWordsIncludingWordsField);
            // Bytes 8-17 (data type, status, pair count, base peak m/z and abundance) are copied
            // as they are; in 32-bit mode the base peak is not recomputed from the converted
            // pairs.
            m_binaryWriter.Write(smartCardDataBuffer, 8, 2);
            m_binaryWriter.Write(smartCardDataBuffer, 10, 2);
            m_binaryWriter.Write(smartCardDataBuffer, 12, 2);
            m_binaryWriter.Write(smartCardDataBuffer, 14, 2);
            m_binaryWriter.Write(smartCardDataBuffer, 16, 2);


            if (0 < u16NumberOfMZIntensityPoints)
            {
                //
                // Copy or convert MZ/Abundance pairs
                //
                int i32In;
                // Pairs start at buffer byte 28; bytes 18-27 are not carried into the record.
                i32In = 28; // Hard coding ... HARD CODING ... HARDCODING
                if (32 == i32AbundanceBits)
                {
                    byte[] float4_byte_array = new byte[4];

                    // 32-bit output data (spectra)
                    for (ushort i = 0; i < u16NumberOfMZIntensityPoints; i++)
                    {
                        float fMZ, fABUND;

                        //
                        // Read and convert the floating point M/Z
                        //
                        Array.Copy(smartCardDataBuffer, i32In, float4_byte_array, 0, 4);
                        // Reversing the four bytes turns the big-endian float into the layout
                        // BitConverter expects on a little-endian machine.
                        byte temp;
                        temp = float4_byte_array[0];
                        float4_byte_array[0] = float4_byte_array[3];
                        float4_byte_array[3] = temp;
                        temp = float4_byte_array[1];
                        float4_byte_array[1] = float4_byte_array[2];
                        float4_byte_array[2] = temp;
                        fMZ = BitConverter.ToSingle(float4_byte_array, 0);

                        // Correction runs only for non-SIM data with all three observed references
                        // non-zero, and always before binning.
                        if (!bSIMData && 0 != dObservedMZ1 && 0 != dObservedMZ2 && 0 != dObservedMZ3)
                        // NOTE: Do NOT correct SIM data!
                        {
                            fMZ = (float)CorrectObservedMassToCharge(fMZ, dObservedMZ1, dObservedMZ2, dObservedMZ3);
                        }

                        //At this point, we have either corrected or not corrected the
                        //	scan mass axis... always BEFORE binning.
                        //Further we have preserved the SIM data mass values so that
                        //	future users of the ER file can "back correct" the response
                        //	values because all response (both SIM and Scan) is
                        //	binned together.
                        if (!bSIMData)
                        {
                            // only do binning for non-SIM data
                            fMZ = BinBasedOnStartTimeAndStepSize(fMZ, dStartMZInThompsons, dStepSizeInThompsons);
                        }

                        i32In += 4; // 32-bit integer;  // Hard coding ... HARD CODING ... HARDCODING

                        //
                        // Read and convert the floating point abundance
                        //
                        Array.Copy(smartCardDataBuffer, i32In, float4_byte_array, 0, 4);
                        temp = float4_byte_array[0];
                        float4_byte_array[0] = float4_byte_array[3];
                        float4_byte_array[3] = temp;
                        temp = float4_byte_array[1];
                        float4_byte_array[1] = float4_byte_array[2];
                        float4_byte_array[2] = temp;
                        fABUND = BitConverter.ToSingle(float4_byte_array, 0);
                        i32In += 4; // 32-bit integer;  // Hard coding ... HARD CODING ... HARDCODING


                        //
                        // Write some spectral data
                        //
                        ushort tempUShort = ByteDanceUtils.Swab16((ushort)Math.Round(fMZ * 20));
                        m_binaryWriter.Write(tempUShort);
                        tempUShort = Swab16(PackAbundance((int)Math.Round(fABUND)));
                        m_binaryWriter.Write(tempUShort);

                    } // for

                } // if 32-bit
                else
                {
                    // 16-bit output data
                    // just duplicate the memory

                    // Hard coding ... HARD CODING ... HARDCODING
                    m_binaryWriter.Write(smartCardDataBuffer, i32In, 4 * u16NumberOfMZIntensityPoints);

                } // else 16-bit

            } // 0 < u16NumberOfMZIntensityPoints

            //
            // Copy the end-of-record information
            //
            m_binaryWriter.Write(RecordType);
            m_binaryWriter.Write(u16Length2);
            m_binaryWriter.Write(smartCardDataBuffer, 10, 2); // again retention time

            // the last word is the total ion...
            // after conversion from the 32-bit data
            // on the smart card.

            double dTIC;
            SpectralHeader.RawBufferExtractTotalIon(smartCardDataBuffer, out dTIC);

            // The total ion is rounded to a whole count; data types outside
            // RawBufferExtractTotalIon's list store 0.
            uint temporaryTotalIonTemporaryVariable = (uint)ByteDanceUtils.Swab32((uint)Math.Round(dTIC));
            m_binaryWriter.Write(temporaryTotalIonTemporaryVariable);

        } // WriteSpectralDataRaw

        private float BinBasedOnStartTimeAndStepSize(float f32MZ, double dStartMZInThompsons, double dStepSizeInThompsons)
        {
            return (float)MSDChemDataFile.MassSpectralScanMZBinner.DoRound(f32MZ, dStartMZInThompsons, dStepSizeInThompsons);
        }

        /// <summary>
        /// Append a spectrum with single precision intensities to the .ms file.
        /// </summary>
        /// <param name="mz">len(intensity)</param>
        /// <param name="retentionTimeMinutes"></param>
        /// <param name="specType"></param>
        /// <param name="intensity">len(mz)</param>
        /// <param name="status"></param>
        public void AppendSpectrum(double[] mz, float[] intensity, double retentionTimeMinutes, SpectralRecordType specType, ushort status)
        {

            // A null intensity returns here; a null mz or a length mismatch is rejected by the
            // double overload after the copy.
            if (intensity == null)
            {
                return;
            }

            double[] dIntensity = new double[intensity.Length];
            for (int i = 0; i < dIntensity.Length; i++)
            {
                dIntensity[i] = intensity[i];
            }

            AppendSpectrum(mz, dIntensity, retentionTimeMinutes, specType, status);

        } // AppendSpectrum

        /// <summary> 
        /// Save a directory record in the internal list
        /// </summary>
        /// <param name="fileOffsetOfSpectralRecord">where is that record</param>
        /// <param name="retentionTimeMinutes">gets the retention time of the spectral record</param>
        /// <param name="dTotalIon">gets the total ion in the spectral record</param>
        void GenerateDirectoryRecord(long fileOffsetOfSpectralRecord, double retentionTimeMinutes, double dTotalIon)
        {
            // The list is created on first use and dropped by a Close that is not part of a
            // snapshot.
            if (m_Dir == null)
            {
                m_Dir = new List<DirectoryRecord>();
            }

            // DirectoryRecord turns the byte offset into a 1-based word offset, e.g. byte 5768
            // becomes word 2885; the offset is narrowed to int first.
            DirectoryRecord nextDirectoryRecord = new DirectoryRecord((int)fileOffsetOfSpectralRecord, retentionTimeMinutes, dTotalIon);

            m_Dir.Add(nextDirectoryRecord);

        } // GenerateDirectoryRecord

        /// <summary>
        /// gather stats of the record
        /// </summary>
        /// <param name="mz"></param>
        /// <param name="intensity"></param>
        /// <param name="dTotalIon"></param>
        /// <param name="dBasePeakMZ"></param>
        /// <param name="dBasePeakIntensity"></param>
        void CalculateSpectralStats(
            double[] mz,
            double[] intensity,

            out double dTotalIon,
            out double dBasePeakMZ,
            out double dBasePeakIntensity)
        {
            // The base peak is the first strictly largest intensity. The -1 seed means an empty
            // spectrum gives total 0, base m/z 0 and intensity -1, which PackAbundance stores as
            // 0.
            dTotalIon = 0;
            dBasePeakMZ = 0;
            dBasePeakIntensity = -1;

            // Loops over mz.Length; callers pass arrays of equal length.
            for (int i = 0; i < mz.Length; i++)
            {
                double fIntensity = intensity[i];

                if (fIntensity > dBasePeakIntensity)
                {
                    dBasePeakIntensity = fIntensity;
                    dBasePeakMZ = mz[i];
                }

                dTotalIon += intensity[i];
            }

        } // CalculateSpectralStats


        /// <summary>
        /// Take mz/abundance(intensity) arrays of doubles, converts
        /// them to 16-bit integers and writes them to a file.
        /// </summary>
        /// <param name="bw">BinaryWriter</param>
        /// <param name="mz"> array of mz values</param>
        /// <param name="intensity"> array of intensity values</param>
        void WriteSpectralData(BinaryWriter bw, double[] mz, double[] intensity)
        {
            // Pairs are written last to first. The readers fill their arrays from the last slot
            // backwards, so the order read back matches the order passed in.
            for (int i = mz.Length - 1; i >= 0; i--)
            {
                ushort tempUShort = Swab16((ushort)Math.Round(mz[i] * 20));
                bw.Write(tempUShort);
                tempUShort = Swab16(PackAbundance((int)Math.Round(intensity[i])));
                bw.Write(tempUShort);
            }
        }

        /// <summary>
        /// create a spectral data record header
        /// </summary>
        /// <param name="bw"></param>
        /// <param name="nPeaks"></param>
        /// <param name="retentionTimeMinutes"></param>
        /// <param name="dBasePeakMZ"></param>
        /// <param name="dBasePeakIntensity"></param>
        /// <param name="dataType"></param>
        /// <param name="statusWord"></param>
        void WriteSpectralHeader(BinaryWriter bw, int nPeaks, double retentionTimeMinutes, double dBasePeakMZ, double dBasePeakIntensity, ushort dataType, ushort statusWord)
        {
            // Milliseconds go out as two big-endian words, high first, e.g. 12.5 min = 750000 ms
            // gives high 11 and low 29104.
            uint retentionTimeMillisec = (uint)Math.Round(retentionTimeMinutes * 60 * 1000);

            ushort temp;

            // A record is 9 header words plus 2 per pair, e.g. 100 pairs give 209; words following
            // is that total minus 3 (206). This path writes no trailer.
            temp = Swab16((ushort)(nPeaks * 2 + 9));
            bw.Write(temp);	// Words in block
            temp = Swab16(HIWORD(retentionTimeMillisec));
            bw.Write(temp);	// High word of retention time (reversed)
            temp = Swab16(LOWORD(retentionTimeMillisec));
            bw.Write(temp);	// Low word of retention time (reversed)
            temp = Swab16((ushort)(nPeaks * 2 + 6));
            bw.Write(temp);	// Words following
            temp = Swab16(dataType);
            bw.Write(temp);	// Data Type
            temp = Swab16(statusWord);
            bw.Write(temp);	// Status word
            temp = Swab16((ushort)nPeaks);
            bw.Write(temp);	// Number of m/z-intensity pairs
            // m/z is stored in twentieths, e.g. 69.0 as 1380; values above 3276.75 do not fit the
            // 16-bit word.
            temp = Swab16((ushort)Math.Round(dBasePeakMZ * 20));
            bw.Write(temp);	// m/z of largest peak
            temp = Swab16(PackAbundance((int)Math.Round(dBasePeakIntensity)));
            bw.Write(temp);	// Abundance of largest peak

        } // WriteSpectralHeader


        /// <summary>
        /// Convert a Pascal-style string to C-style for output.
        /// </summary>
        /// <param name="strIn"></param>
        /// <returns></returns>
        protected static string PascalToCString(byte[] strIn)
        {
            StringBuilder sb = new StringBuilder();

            Char c;
            int i;
            // Byte 0 is the length; characters start at byte 1 and stop early at a NUL, e.g. {3,
            // 'a', 'b', 'c'} gives "abc". Each byte maps to the char with the same code.
            int len = 0xFF & strIn[0];

            for (i = 0; i < len; i++)
            {
                c = Convert.ToChar(strIn[i + 1]);

                // operate on the character
                if (c == '\0') // null break
                {
                    break;
                }

                sb.Append(c);
            }

            return sb.ToString();
        }


        /// <summary>
        /// Produce a short (16-bit) value with swapped bytes
        /// </summary>
        /// <param name="i">value to be swapped</param>
        /// <returns>swapped value</returns>
        protected static short Swab16(short i)
        {
            return (short)((0xFF & i) << 8 | ((i >> 8) & 0xFF));
        }

        protected static ushort Swab16(ushort u)
        {
            // Swaps the two bytes, e.g. 0x1234 becomes 0x3412. The file stores words big-endian
            // while BinaryReader and BinaryWriter use little-endian, so stored words pass through
            // here both ways.
            return (ushort)((0xFF & u) << 8 | (u >> 8));
        }

        /// <summary>
        /// Expand an abundance value from 16 packed bit to 32 bits.
        /// 
        /// The value must be swapped to get the correct number.
        /// 
        /// unpack an Abundance value that takes the form of an intensity, or
        /// a quantity that is related by spectral interpretation to an intensity.
        /// </summary>
        /// <param name="packed">swapped abundance</param>
        /// <returns></returns>
        protected static uint UnpackAbundance(short packed)
        {
            // The top two bits (mask 0xC000) count how often the low 14-bit mantissa was shifted
            // right by 3; each step multiplies it by 8 again. Example: 28884 has exponent 1 and
            // mantissa 12500, giving 100000; 0xFFFF gives 16383 << 9 = 8388096.
            int exponent = packed & EXP3;
            int implied = packed & MAXEXP0;

            while (exponent != 0)
            {
                implied = implied << 3;
                exponent -= MSFHG_EXPINC;
            }

            return ((uint)implied);
        } // UnpackAbundance

        /// <summary>
        /// pack an abundance integer value into a short value
        /// </summary>
        /// <param name="unpacked">int value to pack into a short value for the data.ms file</param>
        public static ushort PackAbundance(int unpacked)
        {
            // Negative values become 0 and values above MAXPACKABLE become 0xFFFF. Otherwise the
            // value is shifted right by 3, 6 or 9 bits until it fits 14 bits, the shift count
            // going into the top two bits and the low bits being dropped. 100000 becomes 12500 |
            // 0x4000 = 28884; 2000000 becomes 3906 | 0xC000 = 53058, which unpacks to 1999872.
            if (unpacked < 0)
                return 0;
            if (unpacked > MAXPACKABLE)
                return MAXPACK;

            if (unpacked > MAXEXP2)
                return ((ushort)((unpacked >> 9) | EXP3));
            if (unpacked > MAXEXP1)
                return ((ushort)((unpacked >> 6) | EXP2));
            if (unpacked > MAXEXP0)
                return ((ushort)((unpacked >> 3) | EXP1));

            // else
            return ((ushort)unpacked);

        } // PackAbundance

        /// <summary>
        /// returns value of s with the bytes swapped end to end
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        protected static int Swab32(int s)
        {
            // Reverses the four bytes, e.g. 0x11223344 becomes 0x44332211; used for big-endian
            // 32-bit directory and retention-time values.
            byte b = (byte)(s & 0xFF);
            byte a = (byte)(((s & 0x0000FF00) >> 8));
            byte f = (byte)((s & 0x00FF0000) >> 16);
            byte z = (byte)((s & unchecked((int)0xFF000000)) >> 24);

            return (b << 24 | a << 16 | f << 8 | z);
        } // Swap32


        //_________________________________________________________________________________________
        //
        //  client-facility data retrieval algorithms
        //_________________________________________________________________________________________

        
        /// <summary>
        /// Populate array with spectrum read from .ms file;
        /// 
        /// The caller needs to know how many memory spectra were expected.
        /// Using the ::SpectrumIndex as the argument for iSpectrumNumber1Based
        /// </summary>
        /// <param name="iSpectrumNumber1Based">1-based spectrum number </param>
        /// <param name="dRetentionTime">gets the retention time</param>
        /// <param name="u16Status">gets the spectral record status from when the data was collected</param>
        /// <param name="u16DataType">gets the data type of the spectral record</param>
        /// <returns></returns>
        public float[] GetSpectrumByIndex1Based(int iSpectrumNumber1Based
            , out double dRetentionTime
            , out ushort u16Status
            , out ushort u16DataType)
        {
            // The record holds 9 big-endian header words (words in block, retention time high and
            // low, words following, data type, status, pair count, base peak m/z and packed
            // abundance), then the pairs. The retention time returned is the directory's; the
            // record's own time words are skipped.
            int spectrumOffset;
            int totalIon;
            GetDirectoryRecord1Based(iSpectrumNumber1Based, out spectrumOffset, out dRetentionTime, out totalIon);

            // skip over the directory record
            m_fileStream.Seek(spectrumOffset, SeekOrigin.Begin);
            // number of words in the record
            Swab16(m_binaryReader.ReadUInt16());
            // retention time, high and low word
            Swab16(m_binaryReader.ReadUInt16());
            Swab16(m_binaryReader.ReadUInt16());
            // words following
            Swab16(m_binaryReader.ReadUInt16());

            short SpectralRecordType = Swab16(m_binaryReader.ReadInt16());
            short StatusWord = Swab16(m_binaryReader.ReadInt16());
            ushort NumberPeaks = Swab16(m_binaryReader.ReadUInt16());
            // m/z and abundance of the largest peak
            Swab16(m_binaryReader.ReadUInt16());
            UnpackAbundance(Swab16(m_binaryReader.ReadInt16()));

            // The result interleaves m/z and abundance as [mz0, ab0, mz1, ab1, ...], filled from
            // the last slot backwards; m/z comes back in steps of 0.05.
            float[] v = new float[NumberPeaks * 2];

            for (ushort i = (ushort)(NumberPeaks * 2); i > 0; i -= 2)
            {
                float fMZ = Swab16(m_binaryReader.ReadUInt16());
                // account for 0.05 resolution
                fMZ /= 20f;
                v[i - 2] = fMZ;

                uint iAbund = UnpackAbundance((short)Swab16(m_binaryReader.ReadUInt16()));
                v[i - 1] = (float)iAbund;
            }
            u16Status = (ushort)StatusWord;
            u16DataType = (ushort)SpectralRecordType;
            return v;
        } // GetSpectrumByIndex1Based

        /// <summary>
        /// Populate array with spectrum read from .ms file
        /// 
        /// This method reads the spectral record at the current position of the file.
        /// In this situation no Status word,
        /// DataType data is collected for use
        /// </summary>
        /// <param name="iSpectrumNumber1Based">::SpectrumIndex is 1-based access to the directory records
        /// </param>
        /// <param name="dRetentionTimeMinutes">Gets the value for the read-spectrum</param>
        /// <returns></returns>
        public float[] RecoverSpectrumByIndex1Based(int iSpectrumNumber1Based
            , out double dRetentionTimeMinutes)
        {
            // word count
            Swab16(m_binaryReader.ReadUInt16());

            // The index argument is not used: reading starts at the current stream position, which
            // must be a record start, and ends just after the last pair. The two time words read
            // as one big-endian value, e.g. 750000 ms gives 12.5 min.
            dRetentionTimeMinutes = Swab32(m_binaryReader.ReadInt32()) / (1000.0 * 60.0);

            // words following, data type, status word
            Swab16(m_binaryReader.ReadUInt16());
            Swab16(m_binaryReader.ReadInt16());
            Swab16(m_binaryReader.ReadInt16());
            ushort NumberPeaks = Swab16(m_binaryReader.ReadUInt16());
            // m/z and abundance of the largest peak
            Swab16(m_binaryReader.ReadUInt16());
            UnpackAbundance(Swab16(m_binaryReader.ReadInt16()));

            float[] v = new float[NumberPeaks + NumberPeaks];

            for (ushort i = (ushort)(NumberPeaks + NumberPeaks); i > 0; i -= 2)
            {
                float fMZ = Swab16(m_binaryReader.ReadUInt16());
                // account for 0.05 resolution
                fMZ /= 20;
                v[i - 2] = fMZ;

                uint iAbund = UnpackAbundance((short)Swab16(m_binaryReader.ReadUInt16()));
                v[i - 1] = (float)iAbund;
            }
            return v;
        } //RecoverSpectrumByIndex

        /// <summary>
        /// Tells whether the status word has the given status code set
        /// </summary>
        /// <param name="u16Status"></param>
        /// <param name="code"></param>
        /// <returns></returns>
        public static bool HasStatusIndicator(ushort u16Status, SpectralStatusCodes code)
        {
            // STATUS_OK is 0 and never reports true; a status of 0x0006 reports both
            // STATUS_VALUE_OVERFLOW and STATUS_MS_FAULT.
            return (0 != (u16Status & (ushort)code));
        }


        /// <summary>
        /// Populate array of m/z, and intensity values with spectrum read from .ms file 
        /// 
        /// 1-based access to the directory records
        /// The caller needs to know how many memory spectra were expected.
        /// Using the ::SpectrumIndex as the argument for iSpectrumNumber1Based
        /// </summary>
        /// <param name="iSpectrumNumber1Based">1-based spectrum number </param>
        /// <param name="dRetentionTime">retention time minutes</param>
        /// <param name="u16Status">spectrum processing status - detector full</param>
        /// <param name="dMZs">M/z values</param>
        /// <param name="dIntensities">intensity values</param>
        /// <returns></returns>
        public void GetSpectrumByIndex1Based(int iSpectrumNumber1Based
            , out double dRetentionTime
            , out ushort u16Status
            , out double[] dMZs
            , out double[] dIntensities)
        {
            // Same record walk as the float[] overload, but m/z and abundance come back in
            // separate arrays of the pair count, again filled from the end.
            int spectrumOffset;
            int totalIon;
            GetDirectoryRecord1Based(iSpectrumNumber1Based, out spectrumOffset, out dRetentionTime, out totalIon);

            // skip over the directory record
            m_fileStream.Seek(spectrumOffset, SeekOrigin.Begin);
            // number of words in the record
            Swab16(m_binaryReader.ReadUInt16());
            // retention time, high and low word
            Swab16(m_binaryReader.ReadUInt16());
            Swab16(m_binaryReader.ReadUInt16());
            // words following
            Swab16(m_binaryReader.ReadUInt16());

            // data type
            Swab16(m_binaryReader.ReadInt16());
            short StatusWord = Swab16(m_binaryReader.ReadInt16());
            ushort NumberPeaks = Swab16(m_binaryReader.ReadUInt16());
            // m/z and abundance of the largest peak
            Swab16(m_binaryReader.ReadUInt16());
            UnpackAbundance(Swab16(m_binaryReader.ReadInt16()));


            // Allocate each bin.
            dMZs = new double[NumberPeaks];
            dIntensities = new double[NumberPeaks];

            // For each bin, read 2 16-bit unsigned integers and convert them using the
            // appropriate scaling.

            for (ushort i = NumberPeaks; i > 0; i--)
            {
                double dMZ = Swab16(m_binaryReader.ReadUInt16());
                // account for 0.05 resolution
                dMZ /= 20.0;
                dMZs[i - 1] = dMZ;

                double dIntensity = UnpackAbundance((short)Swab16(m_binaryReader.ReadUInt16()));
                dIntensities[i - 1] = dIntensity;
            }
            u16Status = (ushort)StatusWord;
        } //GetSpectrumByIndex1Based

        /// <summary>
        /// Given a smart card data buffer of data for a spectrum and its abundance bit count,
        /// get all the possible information...
        /// </summary>
        /// <param name="smartCardDataBuffer"></param>
        /// <param name="i32AbundanceBits"></param>
        /// <param name="dObservedMZ1"></param>
        /// <param name="dObservedMZ2"></param>
        /// <param name="dObservedMZ3"></param>
        /// <param name="dIntensityCap"></param>
        /// <param name="dRetentionTimeMinutes"></param>
        /// <param name="dMZs"></param>
        /// <param name="dIntensities"></param>
        /// <param name="dMinX"></param>
        /// <param name="dMaxX"></param>
        /// <param name="dMaxY"></param>
        /// <param name="dBasePeakMZ"></param>
        /// <param name="dBasePeakIntensity"></param>
        /// <param name="dTIC"></param>
        /// <param name="spectralRecordType"></param>
        /// <param name="u16AcquisitionGroupIdentifier"></param>
        public static void GetSpectrumFromSmartcardBuffer(
            byte[] smartCardDataBuffer, int i32AbundanceBits,
            double dObservedMZ1, double dObservedMZ2, double dObservedMZ3, // these default to 0
            double dIntensityCap,                       // caps 32-bit abundances when positive
            out double dRetentionTimeMinutes, // Gets the value for the read-spectrum

            out double[] dMZs,
            out double[] dIntensities,

            out double dMinX,               // to be stored in file header ...
            out double dMaxX,               // into file header...
            out double dMaxY,               // into file header...

            out double dBasePeakMZ,         // into file header...
            out double dBasePeakIntensity,  // into file header...
            out double dTIC,                // into file header...

            out SpectralRecordType spectralRecordType,
            out ushort u16AcquisitionGroupIdentifier
        )
        {
            //
            // Parse the header
            //
            SpectralHeader.RawBufferExtractRetentionTime(smartCardDataBuffer, out dRetentionTimeMinutes);
            // Buffer layout, big-endian: bytes 0-1 words, 2-5 retention time in ms, 6-7 words
            // following, 8-9 data type, 10-11 status, 12-13 pair count, 14-15 base peak m/z in
            // twentieths, 16-17 packed base abundance, 18-19 acquisition group identifier, 20-23
            // total ion, pairs from byte 28.
            SpectralHeader.RawBufferExtractTotalIon(smartCardDataBuffer, out dTIC);
            // dTIC is 0 for data types outside RawBufferExtractTotalIon's list.
            SpectralHeader.RawBufferExtractDataType(smartCardDataBuffer, out spectralRecordType);


            // number of words, retention time, words following
            Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 0));
            Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 2));
            Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 4));
            Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 6));
            short DataTypeWord = (short)Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 8));
            // status word
            Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 10));
            ushort NumberPeaks = Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 12));
            ushort MZLargestPeak = Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 14));
            uint AbundLargestPeak = UnpackAbundance((short)Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 16)));
            u16AcquisitionGroupIdentifier = Swab16(BitConverter.ToUInt16(smartCardDataBuffer, 18));

            dMZs = new double[NumberPeaks];
            dIntensities = new double[NumberPeaks];
            byte[] float4_byte_array = null;

            // i32AbundanceBits must be 16 or 32. 16-bit pairs take 4 bytes (m/z in twentieths,
            // packed abundance); 32-bit pairs take 8 bytes (two big-endian floats, m/z in
            // Thompsons).
            if (32 == i32AbundanceBits)
            {
                float4_byte_array = new byte[4];
            }

            int i32BufferOffset = 28; // size of the spectral header in bytes

            //
            //  Calculate statistics that the calling function needs
            //
            float fMinMZ, fMaxMZ, fMaxAbund;
            fMinMZ = float.MaxValue;
            fMaxMZ = float.MinValue;
            fMaxAbund = float.MinValue;

            int intensityCap = MSDChemDataFile.Properties.Settings.Default.SIMAbundanceCap;
            // A positive argument replaces the configured SIMAbundanceCap; if the chosen cap is
            // zero or negative, nothing is capped. Only 32-bit abundances are capped.
            if (dIntensityCap > 0)
            {
                intensityCap = (int)Math.Round(dIntensityCap);
            }
            // When this value is set, we use it.
            bool honorIntensityCap = (0 < intensityCap);

            // For each bin, read the m/z and abundance values and convert them using the
            // appropriate scaling.
            for (ushort i = NumberPeaks; i > 0; i--)
            {
                // The buffer is walked forwards but slots are filled from the last one, so the
                // first pair in the buffer ends at index NumberPeaks - 1.
                float fMZ;
                if (16 == i32AbundanceBits)
                {
                    fMZ = Swab16(BitConverter.ToUInt16(smartCardDataBuffer, i32BufferOffset));
                    // account for 0.05 resolution
                    fMZ /= 20.0f;
                    i32BufferOffset += sizeof(short); // 16-bit integer
                }
                else
                {
                    Array.Copy(smartCardDataBuffer, i32BufferOffset, float4_byte_array, 0, sizeof(float));
                    byte temp;
                    temp = float4_byte_array[0];
                    float4_byte_array[0] = float4_byte_array[3];
                    float4_byte_array[3] = temp;
                    temp = float4_byte_array[1];
                    float4_byte_array[1] = float4_byte_array[2];
                    float4_byte_array[2] = temp;
                    fMZ = BitConverter.ToSingle(float4_byte_array, 0);

                    var st = (SpectralRecordType)DataTypeWord;
                    // Only non-SIM data with all three observed references non-zero is
                    // recalibrated; SIM and ramped SIM keep their masses.
                    if ((SpectralRecordType.SIMPlusScan_SIM != st)
                        && (SpectralRecordType.SIMspectrum != st)
                        && (SpectralRecordType.SimRamp != st)
                        && (0 != dObservedMZ1)
                        && (0 != dObservedMZ2)
                        && (0 != dObservedMZ3))
                    // NOTE: Do NOT correct Sim (ramped or non-ramped) data!
                    {
                        fMZ = (float)CorrectObservedMassToCharge(fMZ, dObservedMZ1, dObservedMZ2, dObservedMZ3);
                    }
                    i32BufferOffset += sizeof(float); // 32-bit single precision floating point data
                }
                // HobblePrecision 2 rounds each m/z to hundredths after any correction, e.g.
                // 218.9856 becomes 218.99.
                if (MSDChemDataFile.Properties.Settings.Default.HobblePrecision == 2) // round to 2 decimal points
                {
                    fMZ = (float)(Math.Round(100 * fMZ) / 100);
                }
                if (fMZ > fMaxMZ)
                {
                    fMaxMZ = fMZ;
                }
                if (fMZ < fMinMZ)
                {
                    fMinMZ = fMZ;
                }
                dMZs[i - 1] = fMZ;

                //Now similarly for this mz-intensity pair.
                float fAbund;
                if (16 == i32AbundanceBits)
                {
                    fAbund = UnpackAbundance((short)Swab16(BitConverter.ToUInt16(smartCardDataBuffer, i32BufferOffset)));
                    i32BufferOffset += sizeof(short); // 16-bit integer
                }
                else
                {
                    System.Array.Copy(smartCardDataBuffer, i32BufferOffset, float4_byte_array, 0, sizeof(float));
                    byte temp;
                    temp = float4_byte_array[0];
                    float4_byte_array[0] = float4_byte_array[3];
                    float4_byte_array[3] = temp;
                    temp = float4_byte_array[1];
                    float4_byte_array[1] = float4_byte_array[2];
                    float4_byte_array[2] = temp;
                    fAbund = System.BitConverter.ToSingle(float4_byte_array, 0);

                    if (honorIntensityCap)
                    {
                        if (fAbund > intensityCap)
                            fAbund = intensityCap;
                    }
                    i32BufferOffset += sizeof(float); // 32-bit single precision floating point data
                }
                if (fAbund > fMaxAbund)
                {
                    fMaxAbund = fAbund;
                }
                dIntensities[i - 1] = fAbund;
            } // for

            dMinX = fMinMZ;
            dMaxX = fMaxMZ;
            // With zero pairs the loop never runs and dMaxY stays float.MinValue.
            dMaxY = fMaxAbund;

            // Base peak values come from the header words, so the cap, correction and rounding
            // above do not affect them.
            dBasePeakMZ = MZLargestPeak / 20.0;
            dBasePeakIntensity = AbundLargestPeak;
        } // GetSpectrumFromSmartcardBuffer


        /// <summary>
        /// user friendly access to directory records
        /// 1-based access to the directory records
        /// The caller needs to know how many memory spectra were expected.
        /// Using the ::SpectrumIndex as the argument for iSpectrumNumber1Based
        /// </summary>
        /// <param name="iSpectrumNumber1Based"></param>
        /// <param name="dRetentionTime"></param>
        /// <returns></returns>
        public float[] GetSpectrumByIndex1Based(int iSpectrumNumber1Based
            , out double dRetentionTime)
        {
            ushort u16Status, u16DataType;
            return GetSpectrumByIndex1Based(iSpectrumNumber1Based, out dRetentionTime, out u16Status, out u16DataType);
        } // GetSpectrumByIndex1Based


        /// <summary>
        /// user friendly access to directory records
        /// 1-based access to the directory records
        /// The caller needs to know how many memory spectra were expected.
        /// Using the ::SpectrumIndex as the argument for iSpectrumNumber1Based
        /// Can be used to determine what side of the instrument the information came from when
        /// making API calls to determine the acquisition group identifier or the Spectral record type
        /// </summary>
        /// <param name="iSpectrumNumber1Based">spectrum index used	</param>
        /// <param name="dRetentionTime"></param>
        /// <param name="u16DataType">spectral record type </param>
        /// <returns></returns>
        public float[] GetSpectrumByIndex1Based(int iSpectrumNumber1Based
            , out double dRetentionTime, out ushort u16DataType)
        {
            ushort u16Status;
            return GetSpectrumByIndex1Based(iSpectrumNumber1Based, out dRetentionTime, out u16Status, out u16DataType);
        } // GetSpectrumByIndex1Based


        /// <summary>
        /// Can be used to determine what side of the instrument the information came from when
        /// making API calls to determine the acquisition group identifier or the Spectral record type
        /// </summary>
        /// <param name="iSpectrumNumber1Based">index to read</param>
        /// <returns></returns>
        public SpectralRecordType GetSpectrumDataTypeByIndex1Based(int iSpectrumNumber1Based)
        {
            // Reads only the fifth word of the record, after the word count, the two time words
            // and words following.
            int spectrumOffset;
            int totalIon;
            double dRetentionTime;
            GetDirectoryRecord1Based(iSpectrumNumber1Based, out spectrumOffset, out dRetentionTime, out totalIon);
            // skip over the directory record
            m_fileStream.Seek(spectrumOffset, SeekOrigin.Begin);
            Swab16(m_binaryReader.ReadUInt16());
            Swab16(m_binaryReader.ReadUInt16());
            Swab16(m_binaryReader.ReadUInt16());
            Swab16(m_binaryReader.ReadUInt16());
            return (SpectralRecordType)Swab16(m_binaryReader.ReadInt16());
        } // GetSpectrumDataTypeByIndex1Based


        /// <summary>
        /// Get directory record by one based index
        /// </summary>
        /// <param name="iIndexOneBased">index into a table that keeps offsets</param>
        /// <param name="iDataOffsetInBytesZeroBased">byte offset of the spectral record</param>
        /// <param name="dRetentionTimeMinutes">retention time in minutes</param>
        /// <param name="iTotalResponse">sum of all abundances</param>
        public void GetDirectoryRecord1Based(int iIndexOneBased
            , out int iDataOffsetInBytesZeroBased
            , out double dRetentionTimeMinutes
            , out int iTotalResponse)
        {
            // The bound uses FH2's record count. Each entry is 12 bytes, so index 3 seeks to the
            // directory start + 24.
            int nDataRecords = (m_FH2.m_wHiDataRecords << 16) | m_FH2.m_wLoDataRecords;
            if (1 > iIndexOneBased || iIndexOneBased > nDataRecords)
            {
                // complain
                throw new IndexOutOfRangeException("no such directory record in this file");
            }

            // skip to it ...
            m_fileStream.Seek(m_iDirOffsetInBytesZeroBased
                + (iIndexOneBased - 1) * 12,
                SeekOrigin.Begin);

            // NOTE:
            //      because the offset value is stored on disk as a 1-based word offset,
            //      readers need to read the value, subtract one and double it to find the actual offset.
            //
            uint preIndexOneBasedInBytes = (uint)Swab32(m_binaryReader.ReadInt32());
            // Example: a stored 2885 gives byte (2885 - 1) * 2 = 5768.
            iDataOffsetInBytesZeroBased = (int)((preIndexOneBasedInBytes - 1) * 2);

            double spectrumTime = Swab32(m_binaryReader.ReadInt32());
            // Times are whole milliseconds, e.g. 90000 gives 1.5 min.
            dRetentionTimeMinutes = spectrumTime / (1000.0 * 60d);

            iTotalResponse = Swab32(m_binaryReader.ReadInt32());

        } // GetDirectoryRecord1Based
        
        /// <summary>
        /// Close - view Close as closing something that was left open by the matching 
        /// open in whatever mode.
        /// Snap is a feature that lets people keep their options open by not really closing an output file.
        /// A real close can occur after a snap.
        /// In write mode the directory records are written before the file is closed.
        /// </summary>
        public void Close()
        {
            // The reader branch wins; closing a reader never writes anything.
            if (null != m_binaryReader)
            {
                m_binaryReader.Close();
                if (null != m_fileStream)
                {
                    m_fileStream.Close();
                    m_fileStream = null;
                }
                m_binaryReader = null;
            }
            else if (null != m_binaryWriter)
            {
                // The directory goes wherever the stream stands, normally right after the last
                // spectrum. Only Close(true) also stores that position in the headers; a plain
                // Close leaves the header's directory offset as it was.
                WriteDirectoryRecords(m_binaryWriter);
                m_binaryWriter.Close();
                if (null != m_fileStream)
                {
                    m_fileStream.Close();
                    m_fileStream = null;
                }
                m_binaryWriter = null;
            }
        } // Close

        /// <summary>
        /// This method overrides the Close mechanism by allowing the optional
        /// update of the directory offset as the first thing in closing, since the
        /// headers were skeletons to begin with being either read from another
        /// file, else set to being skeletons.
        /// </summary>
        /// <param name="updateHeader">bool; since we are open for writing</param>
        public void Close(bool updateHeader)
        {
            //
            // Are we even opened for writing?
            //
            if (null != m_binaryWriter && updateHeader)
            {
                // Order matters here. The current position is the end of the last spectrum, and
                // Close() will write the directory there. So the header offset is taken from it
                // first, the headers are rewritten from byte 0, and the position is restored so
                // the directory lands exactly where the headers now point.
                long position = m_binaryWriter.BaseStream.Position;
                EstablishDirectoryOffset((int)position);
                WriteAllHeaders();
                // return to the end of the file
                m_binaryWriter.BaseStream.Position = position;
            }
            // else we would be writing, but this is not write mode
            // or we don't want to update the directory offset in the header.

            Close();

        } // Close

        /// <summary>
        /// Make a snapshot of the .ms file and continue writing on the original file.
        /// </summary>
        /// <param name="snapshotFileName"></param>
        public void Snapshot(string snapshotFileName)
        {
            // Does nothing in read mode. The file is closed through Close(true) with snapping set,
            // so headers and directory reach the file while the directory list is kept. The closed
            // file is then copied, reopened and positioned at snapPosition, the end of the last
            // spectrum, so the next spectrum overwrites the directory the snap wrote.
            if (null != m_binaryWriter)
            {
                saveFileName = m_fileStream.Name;

                snapPosition = m_binaryWriter.BaseStream.Position;

                snapping = true;
                Close(true); // identify that we are snapping and not closing
                snapping = false;

                if (File.Exists(snapshotFileName))
                {
                    // cleanup
                    try
                    {
                        File.Delete(snapshotFileName);
                    }
                    catch (IOException)
                    {
                        // If the old snapshot cannot be deleted, the error reaches the caller;
                        // this object is left closed by Close, with headers and directory written.
                        throw;
                    }
                }
                // File.Copy without overwrite needs the target gone, which the delete above
                // ensures; copying after Close(true) means the copy holds current headers and
                // directory.
                File.Copy(saveFileName, snapshotFileName);

                //
                // Reopen the file for writing
                //
                try
                {
                    m_fileStream = new FileStream(saveFileName, FileMode.Open, FileAccess.Write);
                }
                catch (IOException)
                {
                    // The same applies when reopening fails: the error reaches the caller, as the
                    // object stays closed and later double-array appends would not write.
                    throw;
                }
                m_binaryWriter = new BinaryWriter(m_fileStream);
                // Writing resumes at the end of the last spectrum, not the end of the file. The
                // directory bytes the snap appended stay in place until new spectra overwrite
                // them, and the next Close writes the full directory after those spectra.
                m_binaryWriter.BaseStream.Position = snapPosition;
            }
        } //Snapshot

        /// <summary>
        /// set directory offset in the headers
        /// </summary>
        /// <param name="i32FilePositionInBytes"></param>
        void EstablishDirectoryOffset(int i32FilePositionInBytes)
        {
            // because of the way the bitfields are packed and aliased in the file header,
            // we have to use a pair of temporaries to hold low-word and hi-word.
            int i32RealNoCheck = (i32FilePositionInBytes / 2) + 1;

            // Example: position 200000 becomes word 100001, stored as high 1 and low 34465. An odd
            // byte position rounds down to the word below.
            ushort uiLoByte = (ushort)(i32RealNoCheck % 65536);
            ushort uiHiByte = (ushort)(i32RealNoCheck / 65536);

            m_FH2.m_wLoDirOffset = uiLoByte;
            m_FH2.m_wHiDirOffset = uiHiByte;

            // FH3 takes the same offset when present, so both headers agree when written.
            if (null != m_FH3)
            {
                m_FH3.m_wLoDirOffset = uiLoByte;
                m_FH3.m_wHiDirOffset = uiHiByte;
            }

        } //SetDirectoryOffset

        /// <summary>
        /// Write the collected directory records
        /// </summary>
        /// <param name="bw">file to which the data is written</param>
        void WriteDirectoryRecords(BinaryWriter bw)
        {
            if (m_Dir == null)
            {
                return;
            }

            // Records are written in append order at the current position, 12 bytes each. During a
            // snapshot the list is kept, so the real Close writes every record again, followed by
            // those added later.
            for (int iDir = 0; iDir < m_Dir.Count; iDir++)
            {
                m_Dir[iDir].Write(bw);
            }

            //
            // This is still in the new style.
            //
            if (!snapping)
            {
                //
                // free them up.
                m_Dir.Clear();
                m_Dir = null;
            }
        } //WriteDirectoryRecords


        /// <summary></summary>
        public string DataName
        {
            get
            {
                // Getters prefer FH3 when present and trim. Setters always write FH1 and also FH3
                // when present, a pattern the other header properties follow.
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrDataName.Trim();
                }
                return m_FH1.m_strDataName.Trim();
            }
            set
            {
                m_FH1.m_strDataName = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrDataName = value;
                }
            }
        }

        /// <summary></summary>
        public string Operator
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrOperator.Trim();
                }
                return m_FH1.m_strOperator.Trim();
            }
            set
            {
                m_FH1.m_strOperator = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrOperator = value;
                }
            }
        }

        /// <summary></summary>
        public string MiscInfo
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrMiscInfo.Trim();
                }
                return m_FH1.m_strMiscInfo.Trim();
            }
            set
            {
                m_FH1.m_strMiscInfo = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrMiscInfo = value;
                }
            }
        }

        /// <summary>
        /// Number of spectral records
        /// </summary>
        public int NumberOfSpectra
        {
            get
            {
                if (null != m_FH3)
                {
                    // Read from FH3 when present; the setter keeps FH2 and FH3 equal.
                    return ((m_FH3.m_wHiDataRecords << 16) | m_FH3.m_wLoDataRecords);
                }
                else
                {
                    return ((m_FH2.m_wHiDataRecords << 16) | m_FH2.m_wLoDataRecords);
                }
            }
            set
            {
                //
                // The count is kept redundantly in the headers; for output data
                // streams it is incremented only when a spectrum was
                // properly inserted into the .ms file.
                //
                int x = value;
                // Example: 70000 is stored as high 1, low 4464.
                ushort lo16 = (ushort)(x % 65536);
                ushort hi16 = (ushort)(x / 65536);

                m_FH2.m_wLoDataRecords = lo16;
                m_FH2.m_wHiDataRecords = hi16;

                if (null != m_FH3)
                {
                    m_FH3.m_wLoDataRecords = lo16;
                    m_FH3.m_wHiDataRecords = hi16;
                }
            }
        }


        /// <summary>
        /// 
        /// </summary>
        public double MaximumRetentionTime
        {
            get
            {
                // Stored in milliseconds; 1800000 ms reads as 30.0 min.
                int i32RetentionTimeMillisec = null != m_FH3
                    ? (m_FH3.m_wLoEndRetTime | (m_FH3.m_wHiEndRetTime << 16))
                    : (m_FH2.m_wLoEndRetTime | (m_FH2.m_wHiEndRetTime << 16));
                return i32RetentionTimeMillisec / (1000.0 * 60.0);
            }
            set
            {
                // Example: 30 min becomes 1800000 ms, high 27 and low 30528.
                int x = (int)Math.Round(value * 1000.0 * 60.0);

                ushort lo16 = (ushort)(x % 65536);
                ushort hi16 = (ushort)(x / 65536);

                m_FH2.m_wLoEndRetTime = lo16;
                m_FH2.m_wHiEndRetTime = hi16;
                if (null != m_FH3)
                {
                    m_FH3.m_wLoEndRetTime = lo16;
                    m_FH3.m_wHiEndRetTime = hi16;
                }

            }
        }


        /// <summary></summary>
        public double MinimumRetentionTime
        {
            get
            {
                int i32RetentionTimeMillisec = null != m_FH3
                    ? (m_FH3.m_wLoStartRetTime | (m_FH3.m_wHiStartRetTime << 16))
                    : (m_FH2.m_wLoStartRetTime | (m_FH2.m_wHiStartRetTime << 16));
                return i32RetentionTimeMillisec / (1000.0 * 60.0);
            }
            set
            {
                int x = (int)Math.Round(value * 1000.0 * 60.0);

                ushort lo16 = (ushort)(x % 65536);
                ushort hi16 = (ushort)(x / 65536);

                m_FH2.m_wLoStartRetTime = lo16;
                m_FH2.m_wHiStartRetTime = hi16;
                if (null != m_FH3)
                {
                    m_FH3.m_wLoStartRetTime = lo16;
                    m_FH3.m_wHiStartRetTime = hi16;
                }

            }
        }

        /// <summary></summary>
        public string FileFullPathName { get { return m_strFileName; } }


        /// <summary>
        /// The folder of the file, as the full path without the file name.
        /// </summary>
        public string FilePath
        {
            get
            {
                // Gives the full folder path with its trailing separator; a relative name is
                // resolved against the current directory.
                string path = Path.GetFullPath(m_strFileName);
                string name = Path.GetFileName(m_strFileName);
                return path.Remove(path.Length - name.Length);
            }
        }

        /// <summary></summary>
        public string FileName { get { return Path.GetFileName(m_strFileName); } }

        /// <summary></summary>
        public string InstName
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrInstModel;
                }
                else
                {
                    return m_FH1.m_strInstModel;
                }
            }
            set
            {
                m_FH1.m_strInstModel = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrInstModel = value;
                }
            }
        }

        /// <summary></summary>
        public string ALSBottle
        {
            get
            {
                return (null != m_FH3 ? m_FH3.m_nAlsBottle : m_FH2.m_nAlsBottle).ToString();
            }
            set
            {
                // Text that does not parse as a 16-bit integer stores 0.
                Int16 value16;
                Int16.TryParse(value, out value16);
                m_FH2.m_nAlsBottle = value16;
                if (null != m_FH3)
                {
                    m_FH3.m_nAlsBottle = value16;
                }
            }
        }

        /// <summary></summary>
        public short Replicate
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_nReplicate;
                }
                return m_FH2.m_nReplicate;
            }
            set
            {
                m_FH2.m_nReplicate = value;
                if (null != m_FH3)
                {
                    m_FH3.m_nReplicate = value;
                }
            }
        }

        /// <summary></summary>
        public short SequenceIndex
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_nSeqIndex;
                }
                return m_FH2.m_nSeqIndex;
            }
            set
            {
                m_FH2.m_nSeqIndex = value;
                if (null != m_FH3)
                {
                    m_FH3.m_nSeqIndex = value;
                }
            }
        }

        /// <summary></summary>
        public string AcquisitionMethod
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrMethName;
                }
                else
                {
                    return m_FH1.m_strMethodFile;
                }
            }
            set
            {
                m_FH1.m_strMethodFile = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrMethName = value;
                }
            }
        }

        /// <summary></summary>
        public string Inlet
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrInlet;
                }
                return m_FH1.m_strInlet;
            }
            set
            {
                m_FH1.m_strInlet = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrInlet = value;
                }
            }
        }

        /// <summary></summary>
        public int MaximumSignal
        {
            get
            {
                // Both signal getters read FH2 only; the setters still mirror to FH3.
                return ((m_FH2.m_wHiMaxSignal << 16) | m_FH2.m_wLoMaxSignal);
            }
            set
            {
                int x = value;

                ushort lo16 = (ushort)(x % 65536);
                ushort hi16 = (ushort)(x / 65536);

                m_FH2.m_wLoMaxSignal = lo16;
                m_FH2.m_wHiMaxSignal = hi16;
                if (null != m_FH3)
                {
                    m_FH3.m_wLoMaxSignal = lo16;
                    m_FH3.m_wHiMaxSignal = hi16;
                }
            }
        }

        /// <summary></summary>
        public int MinimumSignal
        {
            get
            {
                return ((m_FH2.m_wHiMinSignal << 16) | m_FH2.m_wLoMinSignal);
            }
            set
            {
                int x = value;

                ushort lo16 = (ushort)(x % 65536);
                ushort hi16 = (ushort)(x / 65536);
                m_FH2.m_wLoMinSignal = lo16;
                m_FH2.m_wHiMinSignal = hi16;
                if (null != m_FH3)
                {
                    m_FH3.m_wLoMinSignal = lo16;
                    m_FH3.m_wHiMinSignal = hi16;
                }
            }
        }

        /// <summary></summary>
        public int BasePeakOffset
        {
            get
            {
                // Without FH3 the getter returns 0 and the setter stores nothing.
                return (null != m_FH3) ? (m_FH3.m_wHiBasePeakOffset << 16) | m_FH3.m_wLoBasePeakOffset : 0;
            }
            set
            {
                int x = value;

                ushort lo16 = (ushort)(x % 65536);
                ushort hi16 = (ushort)(x / 65536);

                if (null != m_FH3)
                {
                    m_FH3.m_wLoBasePeakOffset = lo16;
                    m_FH3.m_wHiBasePeakOffset = hi16;
                }
            }
        }

        /// <summary></summary>
        public string ExpectedBarcode
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrExpBarCode;
                }
                return m_FH1.m_strExpectedBarCode;
            }
            set
            {
                m_FH1.m_strExpectedBarCode = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrExpBarCode = value;
                }
            }
        }

        /// <summary></summary>
        public string ActualBarcode
        {
            get
            {
                if (null != m_FH3)
                {
                    return m_FH3.m_wstrActBarCode;
                }
                return m_FH1.m_strActualBarCode;
            }
            set
            {
                m_FH1.m_strActualBarCode = value;
                if (null != m_FH3)
                {
                    m_FH3.m_wstrActBarCode = value;
                }
            }
        }


        /// <summary>
        /// Returns the retention times and total ion values of the spectra
        /// between dTimeRangeLowMin and dTimeRangeHighMin inclusively.
        /// Equal limits select all spectra.</summary>
        /// <param name="dTimeRangeLowMin"></param> 
        /// <param name="dTimeRangeHighMin"></param> 
        /// <param name="times"></param> 
        /// <param name="intensities"></param>
        public void GetTotalIonByTime(double dTimeRangeLowMin,
            double dTimeRangeHighMin,
            out List<double> times,
            out List<double> intensities)
        {
            uint uSpectraIndex;
            // Reads directory entries from index 1 and stops at the first one later than the upper
            // limit, so it relies on time order. Limits are inclusive and compared in
            // milliseconds, e.g. 1.0 to 2.5 min covers 60000 to 150000 ms.
            uint[] aTimeValues = new uint[2];

            uint numSpectra = (uint)NumberOfSpectra;

            // Equal limits, including the 0 and 0 passed by ToCHFile, select every spectrum.
            if (dTimeRangeLowMin == dTimeRangeHighMin)
            {
                // unconstrained range
                aTimeValues[0] = 0;
                aTimeValues[1] = UInt32.MaxValue;
            }
            else
            {
                aTimeValues[0] = (uint)Math.Round(dTimeRangeLowMin * 1000 * 60);
                aTimeValues[1] = (uint)Math.Round(dTimeRangeHighMin * 1000 * 60);
            }

            times = new List<double>((int)numSpectra);
            intensities = new List<double>((int)numSpectra);

            // for each spectra in the data file
            for (uSpectraIndex = 1; uSpectraIndex <= numSpectra; uSpectraIndex++)
            {
                //
                //  If the retention time is in between the 
                //  specified low and high retention times, we need the responses.
                //
                double dRetentionTimeMinutes;
                int totalIon;
                int iSpectrumOffset;

                // read the record
                GetDirectoryRecord1Based((int)uSpectraIndex, out iSpectrumOffset, out dRetentionTimeMinutes, out totalIon);

                double dRetentionTimeMillisec = dRetentionTimeMinutes * 1000 * 60;

                if (dRetentionTimeMillisec < aTimeValues[0])
                {
                    // too early
                    // try the next data point...
                    continue;
                }
                if (dRetentionTimeMillisec > aTimeValues[1])
                {
                    // done with the range
                    break;
                }

                // save the time into the times array
                times.Add(dRetentionTimeMinutes);
                intensities.Add(totalIon);

            } // for (uSpectraIndex
        } // GetTotalIonByTime

        /// ***** Time-keeping methods *****


        /// <summary></summary>
        /// <returns></returns>
        public DateTime GetExtendedHeaderTime()
        {
            // Needs FH3; invalid stored fields make the DateTime constructor throw
            // ArgumentOutOfRangeException. The result is marked UTC, and m_iTimeZone is not
            // applied.
            return new DateTime(m_FH3.m_stDateTime.wYear,
                m_FH3.m_stDateTime.wMonth,
                m_FH3.m_stDateTime.wDay,
                m_FH3.m_stDateTime.wHour,
                m_FH3.m_stDateTime.wMinute,
                m_FH3.m_stDateTime.wSecond,
                DateTimeKind.Utc);
        }

        /// <summary></summary>
        /// <returns></returns>
        public string GetStandardHeaderTime()
        {
            return m_FH1.m_strDateTime;
        }

        /// <summary></summary>
        public int TimeZone
        {
            get
            {
                return m_FH3.m_iTimeZone;
            }
            set
            {
                // Offsets beyond ±12 hours are rejected; the property needs FH3.
                if (Math.Abs(value) > 12)
                {
                    throw new System.ArgumentException();
                }

                m_FH3.m_iTimeZone = value;
            }
        }

        /// <summary></summary>
        public DateTime AcqDateTime
        {
            get
            {
                // prefer to get the extended header time.
                if (null != m_FH3)
                {
                    return m_FH3.m_stDateTime.ToDateTime();
                }

                // no extended header... fall back on using the standard
                // file header.
                DateTime dtRetval;
                // The FH1 text is parsed with the invariant culture; text that does not parse
                // gives DateTime.MinValue.
                if (!DateTime.TryParse(m_FH1.m_strDateTime, CultureInfo.InvariantCulture,
                                                    DateTimeStyles.AllowWhiteSpaces, out dtRetval))
                {
                    return DateTime.MinValue;
                }
                else
                {
                    return dtRetval;
                }
            }
            set
            {
                // format the DateTime to string to be written to the standard header as the acquisition time
                string standardHeaderTime = value.ToString("dd MMM yy  hh:mm ", DateTimeFormatInfo.InvariantInfo)
                    + value.ToString("tt", DateTimeFormatInfo.InvariantInfo).ToLower();

                // The text uses a 12-hour clock with lowercase am/pm and two spaces after the
                // year, e.g. a 2:05 PM time ends in "02:05 pm". The next line needs FH3.
                m_FH1.m_strDateTime = standardHeaderTime;
                m_FH3.m_stDateTime = new SYSTEMTIME(value);
            }
        }


        /// <summary>
        /// ***** GC/MS Extended Header Setters *****
        ///***** These setters do not have any effect on the commingling process
        ///***** for existing data*.ms files.  They are used only for new files.
        ///***** Do not use them when appending data to an existing file.
        /// </summary>
        /// <param name="methodPath"></param>
        /// <param name="methodFileName"></param>
        public void SetMethodPath(string methodPath, string methodFileName)
        {
            // The method name also goes to FH1, which keeps at most 19 characters of it.
            m_FH3.m_wstrMethPath = methodPath;
            m_FH3.m_wstrMethName = methodFileName;
            m_FH1.m_strMethodFile = methodFileName;
        }

        /// <summary>
        /// Set data file path and data file name
        /// </summary>
        /// <param name="dataFilePath"></param>
        /// <param name="dataFileName"></param>
        public void SetDataFilePath(string dataFilePath, string dataFileName)
        {
            m_FH3.m_wstrDataFilePath = dataFilePath;
            m_FH3.m_wstrDataFileName = dataFileName;
        }

        /// <summary>
        /// Set tune file path and file name
        /// </summary>
        /// <param name="tuneFilePath"></param>
        /// <param name="tuneFileName"></param>
        public void SetTuneFilePath(string tuneFilePath, string tuneFileName)
        {
            m_FH3.m_wstrTuneFilePath = tuneFilePath;
            m_FH3.m_wstrTuneFileName = tuneFileName;
        }

        /// <summary>
        /// Save the LanguageID
        /// </summary>
        public int LanguageID
        {
            set
            {
                m_FH3.m_dwLanguageID = (uint)value;
            }
        }

        /// <summary></summary>
        public string ComputerName
        {
            set
            {
                m_FH3.m_wstrComputerName = value;
            }
        }

        /// <summary></summary>
        public string UserAccountName
        {
            set
            {
                m_FH3.m_wstrUserAcctName = value;
            }
        }

        /// <summary></summary>
        public string UserName
        {
            set
            {
                m_FH3.m_wstrUserName = value;
            }
        }

        /// <summary></summary>
        public string HashForAcquisition
        {
            set
            {
                m_FH3.m_wstrHashAcq = value;
            }
        }

        /// <summary></summary>
        public string HashForTune
        {
            set
            {
                m_FH3.m_wstrHashTune = value;
            }
        }

        /// <summary></summary>
        public string HashExtra1
        {
            set
            {
                m_FH3.m_wstrHashExtra1 = value;
            }
        }

        /// <summary></summary>
        public string HashExtra2
        {
            set
            {
                m_FH3.m_wstrHashExtra2 = value;
            }
        }

        /// <summary></summary>
        public int SpectralRecordsOffset
        {
            get
            {
                return m_iDataOffsetInBytesZeroBased * 2;
            }
        }

        /// <summary>
        /// This api is used during data recovery to preserve existing information in a recovered data*.ms file
        /// </summary>
        public void InitRecover()
        {
            // try to preserve any existing file header content
            uint HeaderSizeInBytes = (m_FH1.PersistedSizeInBytes + m_FH2.PersistedSizeInBytes + m_FH3.PersistedSizeInBytes);
            // Seeks back only when the writer is already past the summed header sizes; otherwise
            // the position stays. Needs FH3.
            if (null != m_binaryWriter && m_binaryWriter.BaseStream.Position > (long)HeaderSizeInBytes)
            {
                // position right after the end of the ORIGINAL MS FILE HEADER
                m_binaryWriter.BaseStream.Seek(HeaderSizeInBytes, SeekOrigin.Begin);
            }
        }

        /// <summary>
        /// Fills the header of the chromatogram file from the .ms file.
        /// </summary>
        /// <param name="pRDF">the chromatogram file</param>
        /// <param name="dataMSFile">the source .ms file</param>
        /// <param name="iNum">1-based signal number</param>
        /// <param name="dAverageTimeIntervalInSeconds"></param>
        /// <param name="dFirstTimeMin"></param>
        /// <returns>always true</returns>
        static bool FillHeader(RawdataFile7890 pRDF, MSDChemDataMSFile dataMSFile,
            int iNum, double dAverageTimeIntervalInSeconds, double dFirstTimeMin)
        {
            // Always returns true; the data rate is the only computed field.
            bool retVal = true;
            //
            // Fill in the result file header
            //

            // String Length Limited To FileHeader::INSTMODELLENGTH Characters
            pRDF.set_InstrumentModel("7890");

            pRDF.set_Operator(dataMSFile.Operator);

            // String Length Limited To FileHeader::METHODLENGTH Characters
            pRDF.set_MethodName(dataMSFile.AcquisitionMethod);

            // String Length Limited To FileHeader::SIGNALDESCRLENGTH Characters
            pRDF.set_SignalDescription("translated from data.ms");

            // The Units For Reporting
            pRDF.set_Units("mAU");

            // String Length Limited To FileHeader::DATANAMELEN Characters
            pRDF.set_DataName(dataMSFile.DataName);

            // String Length Limited To FileHeader::DATETIMELEN Characters
            string strDateTime = dataMSFile.GetStandardHeaderTime();

            // Use it (without ever checking it)
            pRDF.set_RunStartTimeA(strDateTime);

            // String Length Limited To FileHeader::PATHFNAMELEN Characters
            string path = Path.GetDirectoryName(dataMSFile.FileFullPathName);
            pRDF.set_FilePathA(path);

            // String Length Limited To FileHeader::RAWFNAMELEN Characters
            string fileName = string.Format("indeterminate-detector-type-{0}.ch", iNum - 1);
            // Signal number 1 gives "indeterminate-detector-type-0.ch".
            pRDF.set_FileNameA(fileName);

            // Defines instance of the "analog-to-digital" converter being used
            pRDF.set_InstanceA("1");

            pRDF.set_Slope(1.0e0);
            pRDF.set_YIntercept(0.0e0);

            int i32ALSBottleValue;
            // An ALSBottle text that does not parse stores 0.
            Int32.TryParse(dataMSFile.ALSBottle, out i32ALSBottleValue);
            pRDF.set_ALSBottle(i32ALSBottleValue);

            // not present in GC/MS
            pRDF.set_SequenceIndex(dataMSFile.SequenceIndex);

            pRDF.set_Replicate(dataMSFile.Replicate);

            // Set The Actual (Non-Zero) Sampling Rate That Is in Use
            pRDF.set_StartTime(dFirstTimeMin);

            ushort usDataRate;
            ushort usMeasurements;

            // The rate goes out as a 16-bit value and a divisor, using the largest scale that fits
            // 65535. 0.5 s per sample is 2 Hz, stored as 20000 with 10000; 0.01 s is 100 Hz,
            // stored as 10000 with 100; a zero interval stores 1 with 0xffff.
            if (0.0e0 == dAverageTimeIntervalInSeconds)
            {
                usDataRate = 1;
                usMeasurements = 0xffff;
            }
            else
            {
                double dDataRateHz = 1.0e0 / dAverageTimeIntervalInSeconds;
                if (dDataRateHz > 65535.0)
                {
                    usDataRate = MAXPACK;
                    usMeasurements = 1;
                }
                else if (dDataRateHz > 6553.5)
                {
                    usDataRate = (ushort)Math.Round(dDataRateHz);
                    usMeasurements = 1;
                }
                else if (dDataRateHz > 655.35)
                {
                    usDataRate = (ushort)Math.Round(dDataRateHz * 10.0e0);
                    usMeasurements = 10;
                }
                else if (dDataRateHz > 65.535)
                {
                    usDataRate = (ushort)Math.Round(dDataRateHz * 100.0e0);
                    usMeasurements = 100;
                }
                else if (dDataRateHz > 6.5535)
                {
                    usDataRate = (ushort)Math.Round(dDataRateHz * 1000.0e0);
                    usMeasurements = 1000;
                }
                else
                {
                    usDataRate = (ushort)Math.Round(dDataRateHz * 10000.0e0);
                    usMeasurements = 10000;
                }
            }

            // Set the Data Rate to Hz (HERTZ)
            // and Set the Measurements Included in Each Sample
            pRDF.set_DataRateHz(usDataRate, usMeasurements);

            return retVal;
        }

        /// <summary>
        /// Writes the total ion chromatogram of the data.ms file in the given folder
        /// to a chromatogram file. The timings are best guesses except for the start time and the data rate.
        /// </summary>
        /// <param name="dotDFolderName"></param>
        public static void ToCHFile(string dotDFolderName)
        {
            // When OpenRead returns false nothing is written; the finally block still closes
            // whatever OpenRead opened, also when it throws.
            string dataMSFilename = Path.Combine(dotDFolderName, File.Exists(Path.Combine(dotDFolderName, "DATA.MS")) ? "DATA.MS" : "data.ms"); // either case on a case-sensitive file system

            MSDChemDataMSFile dataMSFile = new MSDChemDataMSFile();
            try
            {
                if (!dataMSFile.OpenRead(dataMSFilename))
                {
                    return;
                }

                List<double> totalIonTimes;
                List<double> totalIonIntensities;

                // the spectra are in time order
                dataMSFile.GetTotalIonByTime(0, 0, out totalIonTimes, out totalIonIntensities);

                //
                // Determine the sampling rate:
                // the total time / number of samples
                //
                int nSamples = totalIonTimes.Count;
                // With no directory entries, the first and last times fall back to the header's
                // minimum and maximum retention times.
                bool firstTimeIsExtended = (0 == nSamples);

                double dFirstTime = (0 == nSamples) ? dataMSFile.MinimumRetentionTime : totalIonTimes[0];
                double dLastTime = firstTimeIsExtended ? dataMSFile.MaximumRetentionTime : totalIonTimes[nSamples - 1];
                double dStartTime = dFirstTime;
                //
                // Duration (of the run in seconds) / (Number of spectra in the data): (seconds per row)
                //
                double dAverageTimeIntervalInSeconds;
                // The span is divided by the intervals between the samples, e.g. spectra at 1.0, 1.5
                // and 2.0 min give 1.0 / 2 * 60 = 30 s; no spectra give 1 s.
                if (1 > totalIonTimes.Count)
                {
                    dAverageTimeIntervalInSeconds = 1.0;
                }
                else
                {
                    // the "times" recorded in data.ms are in minutes
                    dAverageTimeIntervalInSeconds = (dLastTime - dStartTime) / Math.Max(1, totalIonTimes.Count - 1) * 60;
                }

                RawdataFile7890 rdf = new RawdataFile7890();

                // The first directory time becomes the chromatogram's start time.
                FillHeader(rdf, dataMSFile, 1, dAverageTimeIntervalInSeconds, dFirstTime);

                // Create the file
                rdf.CreateDataFile();

                // Prepare to write some stuff
                rdf.BeginStoringData();

                //
                // Write the header
                //
                rdf.WriteHeader();

                //
                // Write the data
                //
                rdf.BeginWritingData();

                //
                //  write data to results file
                //
                double[] data = new double[totalIonIntensities.Count];
                for (int j = 0; j < data.Length; j++)
                {
                    data[j] = totalIonIntensities[j];
                }
                rdf.WriteData(data, data.Length, 0.0, 0.0);

                rdf.EndWritingData();

                //
                // Update its trailer information
                //
                rdf.EndStoringData(dLastTime);
            }
            finally
            {
                dataMSFile.Close();
            }
        } // ToCHFile

        /// <summary>
        /// Simply returns name of the instrument (from the header)
        /// </summary>
        public string InstrumentName
        {
            get
            {
                return InstName;
            }
        }




        #region Destructors, Dispose and Close methods

        /// <summary>
        /// Destroy unmanaged resources
        /// </summary>
        ~MSDChemDataMSFile()
        {
            Dispose(false);
        }

        /// <summary>
        /// Release the file
        /// </summary>
        public void Dispose()
        {
            Dispose(true); // This calls the virtual Dispose method
            GC.SuppressFinalize(this);
        }



        /// <summary>
        /// Closes the reader or writer and the underlying file stream.
        ///</summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            // Dispose closes without writing the collected directory records, so a writer must go
            // through Close or Close(true) first for its spectra to be listed. A second call does
            // nothing.
            if (!m_bDisposed)
            {
                if (m_binaryReader != null)
                {
                    m_binaryReader.Close();
                    if (null != m_fileStream)
                    {
                        m_fileStream.Close();
                        m_fileStream = null;
                    }
                    m_binaryReader = null;
                }
                else if (m_binaryWriter != null)
                {
                    m_binaryWriter.Close();
                    if (null != m_fileStream)
                    {
                        m_fileStream.Close();
                        m_fileStream = null;
                    }
                    m_binaryWriter = null;
                }
            }
            m_bDisposed = true;
        }

        #endregion Destructors, Dispose and Close methods


        #region File structures

        /// <summary>
        /// Standard file header: single byte pascal strings
        /// </summary>
        internal class FILEHEADER1
        {
            /// <summary>
            /// Nine single-byte Pascal strings in file order (248 bytes in all). The bar codes and
            /// filter are never read back from their own fields.
            /// </summary>
            internal string m_strFileNumber;
            internal string m_strFileString;
            internal string m_strDataName;
            internal string m_strMiscInfo;
            internal string m_strOperator;
            internal string m_strDateTime;
            internal string m_strInstModel;
            internal string m_strInlet;
            internal string m_strMethodFile;
            internal string m_strExpectedBarCode;
            internal string m_strActualBarCode;
            internal string m_strFilter;

            /// <summary>
            /// Each length covers the whole field including its length byte, so a field holds at
            /// most length - 1 characters, e.g. 61 for the data name.
            /// </summary>
            private const int FILENUMBERLEN = 4;
            private const int FILESTRINGLEN = 20;
            private const int DATANAMELEN = 62;
            private const int MISCINFOLEN = 62;
            private const int OPERATORLEN = 30;
            private const int DATETIMELEN = 30;
            private const int INSTMODELLEN = 10;
            private const int INLETLEN = 10;
            private const int METHODFILELEN = 20;
            private const int BARCODELEN = 16;
            private const int FILTERLEN = 10;

            internal FILEHEADER1()
            {
                // New files default to file number "2" and the file string below.
                m_strFileNumber = "2";
                m_strFileString = "GC / MS Data File";
            }

            internal FILEHEADER1(FILEHEADER1 other)
            {
                m_strFileNumber = other.m_strFileNumber;
                m_strFileString = other.m_strFileString;
                m_strDataName = other.m_strDataName;
                m_strMiscInfo = other.m_strMiscInfo;
                m_strOperator = other.m_strOperator;
                m_strDateTime = other.m_strDateTime;
                m_strInstModel = other.m_strInstModel;
                m_strInlet = other.m_strInlet;
                m_strMethodFile = other.m_strMethodFile;
                m_strExpectedBarCode = other.m_strExpectedBarCode;
                m_strActualBarCode = other.m_strActualBarCode;
                m_strFilter = other.m_strFilter;
            }

            internal void Write(BinaryWriter bw, int iOffset)
            {
                bw.BaseStream.Seek(iOffset, SeekOrigin.Begin);
                Write(bw);
            }

            internal void Write(BinaryWriter bw)
            {
                WriteSingleBytePascalString(bw, m_strFileNumber, FILENUMBERLEN);
                WriteSingleBytePascalString(bw, m_strFileString, FILESTRINGLEN);
                // A non-empty bar code is padded or cut to 16 characters and placed before the
                // data name, e.g. "AB12" and "Sample" become "AB12", 12 spaces, "Sample". The
                // combined text is then cut to 61 characters.
                if (string.IsNullOrEmpty(m_strExpectedBarCode))
                {
                    WriteSingleBytePascalString(bw, m_strDataName, DATANAMELEN);
                }
                else
                {
                    // the expected bar code is stored in front of the data name
                    string dataNameField = m_strExpectedBarCode;
                    if (BARCODELEN < dataNameField.Length)
                    {
                        dataNameField = dataNameField.Substring(0, BARCODELEN);
                    }
                    dataNameField = dataNameField.PadRight(BARCODELEN);
                    dataNameField += m_strDataName;
                    WriteSingleBytePascalString(bw, dataNameField, DATANAMELEN);
                }
                if (string.IsNullOrEmpty(m_strActualBarCode))
                {
                    WriteSingleBytePascalString(bw, m_strMiscInfo, MISCINFOLEN);
                }
                else
                {
                    // the actual bar code is stored in front of the misc info
                    string miscInfoField = m_strActualBarCode;
                    if (BARCODELEN < miscInfoField.Length)
                    {
                        miscInfoField = miscInfoField.Substring(0, BARCODELEN);
                    }
                    miscInfoField = miscInfoField.PadRight(BARCODELEN);
                    miscInfoField += m_strMiscInfo;
                    WriteSingleBytePascalString(bw, miscInfoField, MISCINFOLEN);
                }
                WriteSingleBytePascalString(bw, m_strOperator, OPERATORLEN);
                WriteSingleBytePascalString(bw, m_strDateTime, DATETIMELEN);
                WriteSingleBytePascalString(bw, m_strInstModel, INSTMODELLEN);
                WriteSingleBytePascalString(bw, m_strInlet, INLETLEN);
                WriteSingleBytePascalString(bw, m_strMethodFile, METHODFILELEN);
            }

            private void WriteSingleBytePascalString(BinaryWriter bw, string strInput, byte iTotalNumFieldBytes)
            {
                // Writes exactly iTotalNumFieldBytes bytes: a length byte, up to
                // iTotalNumFieldBytes - 1 characters, then zero padding, e.g. "Data" in a 62-byte
                // field is 1 + 4 + 57 bytes. Casting each char to byte keeps only its low 8 bits.
                if (0 >= iTotalNumFieldBytes)
                {
                    return;
                }
                int i;
                int length = string.IsNullOrEmpty(strInput) ? 0 : strInput.Length;
                if (length >= iTotalNumFieldBytes)
                {
                    length = iTotalNumFieldBytes - 1;
                }
                if (length < 0)
                {
                    return;
                }
                byte b = (byte)length;
                bw.Write(b);
                for (i = 0; i < length; i++)
                {
                    b = (byte)strInput[i];
                    bw.Write(b);
                }
                // pad the field
                b = 0;
                for (; i < iTotalNumFieldBytes - 1; i++)
                {
                    bw.Write(b);
                }
            }

            internal void Read(BinaryReader m_binaryReader)
            {
                // Reads exactly the 248 bytes Write produces, leaving the stream at the start of
                // FH2.
                byte[] field = m_binaryReader.ReadBytes(FILENUMBERLEN);
                m_strFileNumber = PascalToCString(field);
                field = m_binaryReader.ReadBytes(FILESTRINGLEN);
                m_strFileString = PascalToCString(field);
                field = m_binaryReader.ReadBytes(DATANAMELEN);
                m_strDataName = PascalToCString(field);
                field = m_binaryReader.ReadBytes(MISCINFOLEN);
                m_strMiscInfo = PascalToCString(field);
                field = m_binaryReader.ReadBytes(OPERATORLEN);
                m_strOperator = PascalToCString(field);
                field = m_binaryReader.ReadBytes(DATETIMELEN);
                m_strDateTime = PascalToCString(field);
                field = m_binaryReader.ReadBytes(INSTMODELLEN);
                m_strInstModel = PascalToCString(field);
                field = m_binaryReader.ReadBytes(INLETLEN);
                m_strInlet = PascalToCString(field);
                field = m_binaryReader.ReadBytes(METHODFILELEN);
                m_strMethodFile = PascalToCString(field);
                // Bar codes written in front of the data name and misc info stay inside those
                // strings; the separate bar-code fields come back empty.
                m_strActualBarCode = string.Empty;
                m_strExpectedBarCode = string.Empty;
                m_strFilter = string.Empty;
            }

            internal void Read(BinaryReader br, int iOffset)
            {
                br.BaseStream.Seek(iOffset, SeekOrigin.Begin);
                Read(br);
            }

            internal uint PersistedSizeInBytes
            {
                get
                {
                    return 248;
                }
            }
        }

        /// <summary>
        /// Standard file header: byte swapped words
        /// </summary>
        internal class FILEHEADER2
        {
            private const int STD_DIRID = 1;

            /// <summary>
            /// Twenty-five 16-bit words in this order, each big-endian on disk (50 bytes); 32-bit
            /// values are split into high word then low word.
            /// </summary>
            internal ushort m_wHiFileType;
            internal ushort m_wLoFileType;
            internal short m_nSeqIndex;
            internal short m_nAlsBottle;
            internal short m_nReplicate;
            internal short m_nDirEntryType;
            internal ushort m_wHiDirOffset;
            internal ushort m_wLoDirOffset;
            internal ushort m_wHiDataOffset;
            internal ushort m_wLoDataOffset;
            internal ushort m_wHiRunTableOffset;
            internal ushort m_wLoRunTableOffset;
            internal ushort m_wHiNormOffset;
            internal ushort m_wLoNormOffset;
            internal short m_nExtraRecords;
            internal ushort m_wHiDataRecords;
            internal ushort m_wLoDataRecords;
            internal ushort m_wHiStartRetTime;
            internal ushort m_wLoStartRetTime;
            internal ushort m_wHiEndRetTime;
            internal ushort m_wLoEndRetTime;
            internal ushort m_wHiMaxSignal;
            internal ushort m_wLoMaxSignal;
            internal ushort m_wHiMinSignal;
            internal ushort m_wLoMinSignal;

            /// <summary>
            /// Defaults for new files; the data offset 2885 is a 1-based word offset, i.e. byte
            /// 5768.
            /// </summary>
            internal FILEHEADER2()
            {
                m_wHiFileType = 0;
                m_wLoFileType = 2;
                m_nDirEntryType = STD_DIRID;
                m_wHiRunTableOffset = 0;
                m_wLoRunTableOffset = 0;
                m_nExtraRecords = 0;
                m_wHiNormOffset = 0;
                m_wLoNormOffset = 257;
                m_wHiDataOffset = 0;
                m_wLoDataOffset = 2885;
            }

            internal FILEHEADER2(FILEHEADER2 other)
            {
                m_wHiFileType = other.m_wHiFileType;
                m_wLoFileType = other.m_wLoFileType;
                m_nSeqIndex = other.m_nSeqIndex;
                m_nAlsBottle = other.m_nAlsBottle;
                m_nReplicate = other.m_nReplicate;
                m_nDirEntryType = other.m_nDirEntryType;
                m_wHiDirOffset = other.m_wHiDirOffset;
                m_wLoDirOffset = other.m_wLoDirOffset;
                m_wHiDataOffset = other.m_wHiDataOffset;
                m_wLoDataOffset = other.m_wLoDataOffset;
                m_wHiRunTableOffset = other.m_wHiRunTableOffset;
                m_wLoRunTableOffset = other.m_wLoRunTableOffset;
                m_wHiNormOffset = other.m_wHiNormOffset;
                m_wLoNormOffset = other.m_wLoNormOffset;
                m_nExtraRecords = other.m_nExtraRecords;
                m_wHiDataRecords = other.m_wHiDataRecords;
                m_wLoDataRecords = other.m_wLoDataRecords;
                m_wHiStartRetTime = other.m_wHiStartRetTime;
                m_wLoStartRetTime = other.m_wLoStartRetTime;
                m_wHiEndRetTime = other.m_wHiEndRetTime;
                m_wLoEndRetTime = other.m_wLoEndRetTime;
                m_wHiMaxSignal = other.m_wHiMaxSignal;
                m_wLoMaxSignal = other.m_wLoMaxSignal;
                m_wHiMinSignal = other.m_wHiMinSignal;
                m_wLoMinSignal = other.m_wLoMinSignal;
            }

            internal void Write(BinaryWriter bw)
            {
                // Write and Read must keep the same field order.
                bw.Write(Swab16(m_wHiFileType));
                bw.Write(Swab16(m_wLoFileType));
                bw.Write(Swab16(m_nSeqIndex));
                bw.Write(Swab16(m_nAlsBottle));
                bw.Write(Swab16(m_nReplicate));
                bw.Write(Swab16(m_nDirEntryType));
                bw.Write(Swab16(m_wHiDirOffset));
                bw.Write(Swab16(m_wLoDirOffset));
                bw.Write(Swab16(m_wHiDataOffset));
                bw.Write(Swab16(m_wLoDataOffset));
                bw.Write(Swab16(m_wHiRunTableOffset));
                bw.Write(Swab16(m_wLoRunTableOffset));
                bw.Write(Swab16(m_wHiNormOffset));
                bw.Write(Swab16(m_wLoNormOffset));
                bw.Write(Swab16(m_nExtraRecords));
                bw.Write(Swab16(m_wHiDataRecords));
                bw.Write(Swab16(m_wLoDataRecords));
                bw.Write(Swab16(m_wHiStartRetTime));
                bw.Write(Swab16(m_wLoStartRetTime));
                bw.Write(Swab16(m_wHiEndRetTime));
                bw.Write(Swab16(m_wLoEndRetTime));
                bw.Write(Swab16(m_wHiMaxSignal));
                bw.Write(Swab16(m_wLoMaxSignal));
                bw.Write(Swab16(m_wHiMinSignal));
                bw.Write(Swab16(m_wLoMinSignal));
            }

            internal void Write(BinaryWriter bw, int iByteOffset)
            {
                bw.BaseStream.Seek(iByteOffset, SeekOrigin.Begin);
                Write(bw);
            }

            internal void Read(BinaryReader m_binaryReader)
            {
                m_wHiFileType = Swab16(m_binaryReader.ReadUInt16());
                m_wLoFileType = Swab16(m_binaryReader.ReadUInt16());
                m_nSeqIndex = Swab16(m_binaryReader.ReadInt16());
                m_nAlsBottle = Swab16(m_binaryReader.ReadInt16());
                m_nReplicate = Swab16(m_binaryReader.ReadInt16());
                m_nDirEntryType = Swab16(m_binaryReader.ReadInt16());
                m_wHiDirOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wLoDirOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wHiDataOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wLoDataOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wHiRunTableOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wLoRunTableOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wHiNormOffset = Swab16(m_binaryReader.ReadUInt16());
                m_wLoNormOffset = Swab16(m_binaryReader.ReadUInt16());
                m_nExtraRecords = Swab16(m_binaryReader.ReadInt16());
                m_wHiDataRecords = Swab16(m_binaryReader.ReadUInt16());
                m_wLoDataRecords = Swab16(m_binaryReader.ReadUInt16());
                m_wHiStartRetTime = Swab16(m_binaryReader.ReadUInt16());
                m_wLoStartRetTime = Swab16(m_binaryReader.ReadUInt16());
                m_wHiEndRetTime = Swab16(m_binaryReader.ReadUInt16());
                m_wLoEndRetTime = Swab16(m_binaryReader.ReadUInt16());
                m_wHiMaxSignal = Swab16(m_binaryReader.ReadUInt16());
                m_wLoMaxSignal = Swab16(m_binaryReader.ReadUInt16());
                m_wHiMinSignal = Swab16(m_binaryReader.ReadUInt16());
                m_wLoMinSignal = Swab16(m_binaryReader.ReadUInt16());
            }

            internal void Read(BinaryReader br, int i32Offset)
            {
                br.BaseStream.Seek(i32Offset, SeekOrigin.Begin);
                Read(br);
            }

            internal uint PersistedSizeInBytes
            {
                get
                {
                    return 50;
                }
            }
        }

        /// <summary>
        /// Extended (5976) file header: native words and unicode strings
        /// </summary>
        internal class FILEHEADER3
        {
            /// <summary>
            /// Native little-endian words with no swapping, then fixed-length UTF-16 strings.
            /// m_wHiFileType and m_wLoFileType must stay first, because the extended-header peek
            /// reads them as one 32-bit value.
            /// </summary>
            internal ushort m_wHiFileType;
            internal short m_nSeqIndex;
            internal short m_nAlsBottle;
            internal short m_nReplicate;
            internal ushort m_wHiDirOffset;
            internal ushort m_wLoDirOffset;
            internal ushort m_wHiDataOffset;
            internal ushort m_wLoDataOffset;
            internal ushort m_wHiExtraRecordsOffset;
            internal ushort m_wLoExtraRecordsOffset;
            internal ushort m_wHiDataRecords;
            internal ushort m_wLoDataRecords;
            internal ushort m_wHiStartRetTime;
            internal ushort m_wLoStartRetTime;
            internal ushort m_wHiEndRetTime;
            internal ushort m_wLoEndRetTime;
            internal ushort m_wHiMaxSignal;
            internal ushort m_wLoMaxSignal;
            internal ushort m_wHiMinSignal;
            internal ushort m_wLoMinSignal;
            internal ushort m_wHiBasePeakOffset;
            internal ushort m_wLoBasePeakOffset;
            internal SYSTEMTIME m_stDateTime;
            internal int m_iTimeZone;
            internal uint m_dwLanguageID;
            internal string m_wstrFileString;
            internal string m_wstrInstModel;
            internal string m_wstrInlet;
            internal string m_wstrMethPath;
            internal string m_wstrMethName;
            internal string m_wstrTuneFilePath;
            internal string m_wstrTuneFileName;
            internal string m_wstrDataFilePath;
            internal string m_wstrDataFileName;
            internal string m_wstrComputerName;
            internal string m_wstrUserAcctName;
            internal string m_wstrUserName;
            internal string m_wstrOperator;
            internal string m_wstrExpBarCode;
            internal string m_wstrActBarCode;
            internal string m_wstrDataName;
            internal string m_wstrMiscInfo;
            internal string m_wstrHashAcq;
            internal string m_wstrHashTune;
            internal string m_wstrHashExtra1;
            internal string m_wstrHashExtra2;

            /// <summary>
            /// Lengths count UTF-16 characters, so each field takes twice as many bytes, e.g.
            /// INLETLEN 20 is 40 bytes.
            /// </summary>
            internal const int FILESTRINGLEN = 40;
            internal const int INSTMODELLEN = 64;
            internal const int INLETLEN = 20;
            internal const int METHPATHLEN = 255;
            internal const int METHNAMELEN = 255;
            internal const int TUNEFILEPATHLEN = 255;
            internal const int TUNEFILENAMELEN = 255;
            internal const int DATAFILEPATHLEN = 255;
            internal const int DATAFILENAMELEN = 255;
            internal const int COMPUTERNAMELEN = 20;
            internal const int USERACCTNAMELEN = 20;
            internal const int USERNAMELEN = 40;
            internal const int OPERATORLEN = 40;
            internal const int EXPBARCODELEN = 80;
            internal const int ACTBARCODELEN = 80;
            internal const int DATANAMELEN = 255;
            internal const int MISCINFOLEN = 255;
            internal const int HASHACQLEN = 64;
            internal const int HASHTUNELEN = 64;
            internal const int HASHEXTRA1LEN = 64;
            internal const int HASHEXTRA2LEN = 64;

            /// <summary>
            /// 100, together with m_wHiFileType 0, is the value the extended-header peek compares
            /// against.
            /// </summary>
            internal ushort m_wLoFileType = 100;

            internal FILEHEADER3()
            {
                m_stDateTime = new SYSTEMTIME();
            }

            internal FILEHEADER3(FILEHEADER3 other)
            {
                m_wHiFileType = other.m_wHiFileType;
                m_wLoFileType = other.m_wLoFileType;
                m_nSeqIndex = other.m_nSeqIndex;
                m_nAlsBottle = other.m_nAlsBottle;
                m_nReplicate = other.m_nReplicate;
                m_wHiDirOffset = other.m_wHiDirOffset;
                m_wLoDirOffset = other.m_wLoDirOffset;
                m_wHiDataOffset = other.m_wHiDataOffset;
                m_wLoDataOffset = other.m_wLoDataOffset;
                m_wHiExtraRecordsOffset = other.m_wHiExtraRecordsOffset;
                m_wLoExtraRecordsOffset = other.m_wLoExtraRecordsOffset;
                m_wHiDataRecords = other.m_wHiDataRecords;
                m_wLoDataRecords = other.m_wLoDataRecords;
                m_wHiStartRetTime = other.m_wHiStartRetTime;
                m_wLoStartRetTime = other.m_wLoStartRetTime;
                m_wHiEndRetTime = other.m_wHiEndRetTime;
                m_wLoEndRetTime = other.m_wLoEndRetTime;
                m_wHiMaxSignal = other.m_wHiMaxSignal;
                m_wLoMaxSignal = other.m_wLoMaxSignal;
                m_wHiMinSignal = other.m_wHiMinSignal;
                m_wLoMinSignal = other.m_wLoMinSignal;
                m_wHiBasePeakOffset = other.m_wHiBasePeakOffset;
                m_wLoBasePeakOffset = other.m_wLoBasePeakOffset;
                m_stDateTime = new SYSTEMTIME(other.m_stDateTime);
                m_iTimeZone = other.m_iTimeZone;
                m_dwLanguageID = other.m_dwLanguageID;
                m_wstrFileString = other.m_wstrFileString;
                m_wstrInstModel = other.m_wstrInstModel;
                m_wstrInlet = other.m_wstrInlet;
                m_wstrMethPath = other.m_wstrMethPath;
                m_wstrMethName = other.m_wstrMethName;
                m_wstrTuneFilePath = other.m_wstrTuneFilePath;
                m_wstrTuneFileName = other.m_wstrTuneFileName;
                m_wstrDataFilePath = other.m_wstrDataFilePath;
                m_wstrDataFileName = other.m_wstrDataFileName;
                m_wstrComputerName = other.m_wstrComputerName;
                m_wstrUserAcctName = other.m_wstrUserAcctName;
                m_wstrUserName = other.m_wstrUserName;
                m_wstrOperator = other.m_wstrOperator;
                m_wstrExpBarCode = other.m_wstrExpBarCode;
                m_wstrActBarCode = other.m_wstrActBarCode;
                m_wstrDataName = other.m_wstrDataName;
                m_wstrMiscInfo = other.m_wstrMiscInfo;
                m_wstrHashAcq = other.m_wstrHashAcq;
                m_wstrHashTune = other.m_wstrHashTune;
                m_wstrHashExtra1 = other.m_wstrHashExtra1;
                m_wstrHashExtra2 = other.m_wstrHashExtra2;
            }

            internal void Write(BinaryWriter bw)
            {
                // Write and Read must keep the same field order and sizes.
                bw.Write(m_wHiFileType);
                bw.Write(m_wLoFileType);
                bw.Write(m_nSeqIndex);
                bw.Write(m_nAlsBottle);
                bw.Write(m_nReplicate);
                bw.Write(m_wHiDirOffset);
                bw.Write(m_wLoDirOffset);
                bw.Write(m_wHiDataOffset);
                bw.Write(m_wLoDataOffset);
                bw.Write(m_wHiExtraRecordsOffset);
                bw.Write(m_wLoExtraRecordsOffset);
                bw.Write(m_wHiDataRecords);
                bw.Write(m_wLoDataRecords);
                bw.Write(m_wHiStartRetTime);
                bw.Write(m_wLoStartRetTime);
                bw.Write(m_wHiEndRetTime);
                bw.Write(m_wLoEndRetTime);
                bw.Write(m_wHiMaxSignal);
                bw.Write(m_wLoMaxSignal);
                bw.Write(m_wHiMinSignal);
                bw.Write(m_wLoMinSignal);
                bw.Write(m_wHiBasePeakOffset);
                bw.Write(m_wLoBasePeakOffset);
                m_stDateTime.Write(bw);
                bw.Write(m_iTimeZone);
                bw.Write(m_dwLanguageID);
                WriteFixedLengthString(bw, m_wstrFileString, FILESTRINGLEN);
                WriteFixedLengthString(bw, m_wstrInstModel, INSTMODELLEN);
                WriteFixedLengthString(bw, m_wstrInlet, INLETLEN);
                WriteFixedLengthString(bw, m_wstrMethPath, METHPATHLEN);
                WriteFixedLengthString(bw, m_wstrMethName, METHNAMELEN);
                WriteFixedLengthString(bw, m_wstrTuneFilePath, TUNEFILEPATHLEN);
                WriteFixedLengthString(bw, m_wstrTuneFileName, TUNEFILENAMELEN);
                WriteFixedLengthString(bw, m_wstrDataFilePath, DATAFILEPATHLEN);
                WriteFixedLengthString(bw, m_wstrDataFileName, DATAFILENAMELEN);
                WriteFixedLengthString(bw, m_wstrComputerName, COMPUTERNAMELEN);
                WriteFixedLengthString(bw, m_wstrUserAcctName, USERACCTNAMELEN);
                WriteFixedLengthString(bw, m_wstrUserName, USERNAMELEN);
                WriteFixedLengthString(bw, m_wstrOperator, OPERATORLEN);
                WriteFixedLengthString(bw, m_wstrExpBarCode, EXPBARCODELEN);
                WriteFixedLengthString(bw, m_wstrActBarCode, ACTBARCODELEN);
                WriteFixedLengthString(bw, m_wstrDataName, DATANAMELEN);
                WriteFixedLengthString(bw, m_wstrMiscInfo, MISCINFOLEN);
                WriteFixedLengthString(bw, m_wstrHashAcq, HASHACQLEN);
                WriteFixedLengthString(bw, m_wstrHashTune, HASHTUNELEN);
                WriteFixedLengthString(bw, m_wstrHashExtra1, HASHEXTRA1LEN);
                WriteFixedLengthString(bw, m_wstrHashExtra2, HASHEXTRA2LEN);
            }

            private void WriteFixedLengthString(BinaryWriter bw, string str, int numChars)
            {
                int i;
                // Longer strings are cut, with no terminator when the field is full; shorter ones
                // and null are zero-padded to numChars characters.
                int length = Math.Min(string.IsNullOrEmpty(str) ? 0 : str.Length, numChars);
                ushort ch = 0;
                for (i = 0; i < length; i++)
                {
                    ch = str[i];
                    bw.Write(ch);
                }
                // pad the field
                ch = 0;
                for (; i < numChars; i++)
                {
                    bw.Write(ch);
                }
            }

            internal void Write(BinaryWriter bw, int iByteOffset)
            {
                bw.BaseStream.Seek(iByteOffset, SeekOrigin.Begin);
                Write(bw);
            }

            private static string ReadUnicodeString(BinaryReader br, int fieldLength)
            {
                // All fieldLength characters are read even after the NUL, keeping the stream
                // aligned with the next field; only characters before the first NUL are kept.
                bool beforeTerminator = true;
                StringBuilder sb = new StringBuilder(fieldLength);
                for (int i = 0; i < fieldLength; i++)
                {
                    char c = (char)br.ReadUInt16();
                    if (c == '\0')
                    {
                        beforeTerminator = false;
                    }
                    if (beforeTerminator)
                    {
                        sb.Append(c);
                    }
                }
                return sb.ToString();
            }

            internal void Read(BinaryReader m_binaryReader)
            {
                m_wHiFileType = m_binaryReader.ReadUInt16();
                m_wLoFileType = m_binaryReader.ReadUInt16();
                m_nSeqIndex = m_binaryReader.ReadInt16();
                m_nAlsBottle = m_binaryReader.ReadInt16();
                m_nReplicate = m_binaryReader.ReadInt16();
                m_wHiDirOffset = m_binaryReader.ReadUInt16();
                m_wLoDirOffset = m_binaryReader.ReadUInt16();
                m_wHiDataOffset = m_binaryReader.ReadUInt16();
                m_wLoDataOffset = m_binaryReader.ReadUInt16();
                m_wHiExtraRecordsOffset = m_binaryReader.ReadUInt16();
                m_wLoExtraRecordsOffset = m_binaryReader.ReadUInt16();
                m_wHiDataRecords = m_binaryReader.ReadUInt16();
                m_wLoDataRecords = m_binaryReader.ReadUInt16();
                m_wHiStartRetTime = m_binaryReader.ReadUInt16();
                m_wLoStartRetTime = m_binaryReader.ReadUInt16();
                m_wHiEndRetTime = m_binaryReader.ReadUInt16();
                m_wLoEndRetTime = m_binaryReader.ReadUInt16();
                m_wHiMaxSignal = m_binaryReader.ReadUInt16();
                m_wLoMaxSignal = m_binaryReader.ReadUInt16();
                m_wHiMinSignal = m_binaryReader.ReadUInt16();
                m_wLoMinSignal = m_binaryReader.ReadUInt16();
                m_wHiBasePeakOffset = m_binaryReader.ReadUInt16();
                m_wLoBasePeakOffset = m_binaryReader.ReadUInt16();
                m_stDateTime = new SYSTEMTIME();
                m_stDateTime.Read(m_binaryReader);
                m_iTimeZone = m_binaryReader.ReadInt32();
                m_dwLanguageID = m_binaryReader.ReadUInt32();
                m_wstrFileString = ReadUnicodeString(m_binaryReader, FILESTRINGLEN);
                m_wstrInstModel = ReadUnicodeString(m_binaryReader, INSTMODELLEN);
                m_wstrInlet = ReadUnicodeString(m_binaryReader, INLETLEN);
                m_wstrMethPath = ReadUnicodeString(m_binaryReader, METHPATHLEN);
                m_wstrMethName = ReadUnicodeString(m_binaryReader, METHNAMELEN);
                m_wstrTuneFilePath = ReadUnicodeString(m_binaryReader, TUNEFILEPATHLEN);
                m_wstrTuneFileName = ReadUnicodeString(m_binaryReader, TUNEFILENAMELEN);
                m_wstrDataFilePath = ReadUnicodeString(m_binaryReader, DATAFILEPATHLEN);
                m_wstrDataFileName = ReadUnicodeString(m_binaryReader, DATAFILENAMELEN);
                m_wstrComputerName = ReadUnicodeString(m_binaryReader, COMPUTERNAMELEN);
                m_wstrUserAcctName = ReadUnicodeString(m_binaryReader, USERACCTNAMELEN);
                m_wstrUserName = ReadUnicodeString(m_binaryReader, USERNAMELEN);
                m_wstrOperator = ReadUnicodeString(m_binaryReader, OPERATORLEN);
                m_wstrExpBarCode = ReadUnicodeString(m_binaryReader, EXPBARCODELEN);
                m_wstrActBarCode = ReadUnicodeString(m_binaryReader, ACTBARCODELEN);
                m_wstrDataName = ReadUnicodeString(m_binaryReader, DATANAMELEN);
                m_wstrMiscInfo = ReadUnicodeString(m_binaryReader, MISCINFOLEN);
                m_wstrHashAcq = ReadUnicodeString(m_binaryReader, HASHACQLEN);
                m_wstrHashTune = ReadUnicodeString(m_binaryReader, HASHTUNELEN);
                m_wstrHashExtra1 = ReadUnicodeString(m_binaryReader, HASHEXTRA1LEN);
                m_wstrHashExtra2 = ReadUnicodeString(m_binaryReader, HASHEXTRA2LEN);
            }

            internal void Read(BinaryReader br, int i32Offset)
            {
                br.BaseStream.Seek(i32Offset, SeekOrigin.Begin);
                Read(br);
            }

            internal uint PersistedSizeInBytes
            {
                get
                {
                    return 5470;
                }
            }
        }

        /// <summary>
        /// A directory record: offset, retention time and total ion of a spectral record
        /// </summary>
        internal class DirectoryRecord
        {
            /// <summary>
            /// Twelve bytes on disk: 1-based word offset, retention time in milliseconds and total
            /// ion, each a big-endian 32-bit value; GetDirectoryRecord1Based relies on that stride.
            /// </summary>
            private uint offsetInWords1Based;
            private uint retentionTimeMsec;
            private uint totalIon;

            internal DirectoryRecord(int offsetInBytesZeroBased, double retentionTimeMinutes, double dTotalIon)
            {
                // Example: byte 5768 becomes word 2885, and 1.5 min becomes 90000 ms.
                offsetInWords1Based = (uint)(offsetInBytesZeroBased / 2 + 1);
                retentionTimeMsec = (uint)Math.Round(retentionTimeMinutes * 60000.0);
                totalIon = (uint)Math.Round(dTotalIon);
            }

            internal void Write(BinaryWriter bw)
            {
                uint value = (uint)Swab32((int)offsetInWords1Based);
                bw.Write(value);
                value = (uint)Swab32((int)retentionTimeMsec);
                bw.Write(value);
                value = (uint)Swab32((int)totalIon);
                bw.Write(value);
            }
        }

        /// <summary>
        /// The header of a spectral record
        /// </summary>
        internal class SpectralHeader
        {
            /// <summary>
            /// On-disk spectral record header: 9 big-endian words, the retention time taking two of
            /// them as one 32-bit value.
            /// </summary>
            private ushort m_Words;
            private int m_RetentionTime;
            private ushort m_NumberWords;
            private ushort m_DataType;
            private ushort m_StatusWord;
            private ushort m_NumberPeaks;
            private ushort m_BasePeak;
            private ushort m_BaseAbund;

            internal ushort GetWords() { return m_Words; }
            internal void PutWords(ushort usWords) { m_Words = usWords; }
            internal int GetRetentionTime() { return m_RetentionTime; }
            internal void PutRetentionTime(int lRetentionTime) { m_RetentionTime = lRetentionTime; }
            internal ushort GetNumberWords() { return m_NumberWords; }
            internal void PutNumberWords(ushort usNumberWords) { m_NumberWords = usNumberWords; }
            internal ushort GetDataType() { return m_DataType; }
            internal void PutDataType(ushort usDataType) { m_DataType = usDataType; }
            internal ushort GetStatusWord() { return m_StatusWord; }
            internal void PutStatusWord(ushort usStatusWord) { m_StatusWord = usStatusWord; }
            internal ushort GetNumberPeaks() { return m_NumberPeaks; }
            internal void PutNumberPeaks(ushort usNumberPeaks) { m_NumberPeaks = usNumberPeaks; }
            internal ushort GetBasePeak() { return m_BasePeak; }
            internal void PutBasePeak(ushort usBasePeak) { m_BasePeak = usBasePeak; }
            internal ushort GetBaseAbund() { return m_BaseAbund; }
            internal void PutBaseAbund(ushort usBaseAbund) { m_BaseAbund = usBaseAbund; }

            internal void Write(BinaryWriter bw, long offset)
            {
                bw.BaseStream.Seek(offset, SeekOrigin.Begin);
                Write(bw);
            }

            internal void Write(BinaryWriter bw)
            {
                ushort word = ByteDanceUtils.Swab16(m_Words);
                bw.Write(word);
                int retentionTime = ByteDanceUtils.Swab32(m_RetentionTime);
                bw.Write(retentionTime);
                word = ByteDanceUtils.Swab16(m_NumberWords);
                bw.Write(word);
                word = ByteDanceUtils.Swab16(m_DataType);
                bw.Write(word);
                word = ByteDanceUtils.Swab16(m_StatusWord);
                bw.Write(word);
                word = ByteDanceUtils.Swab16(m_NumberPeaks);
                bw.Write(word);
                word = ByteDanceUtils.Swab16(m_BasePeak);
                bw.Write(word);
                word = ByteDanceUtils.Swab16(m_BaseAbund);
                bw.Write(word);
            }

            internal void Read(BinaryReader br, long offset)
            {
                br.BaseStream.Seek(offset, SeekOrigin.Begin);
                Read(br);
            }

            internal void Read(BinaryReader br)
            {
                ushort word = br.ReadUInt16();
                m_Words = ByteDanceUtils.Swab16(word);
                int retentionTime = br.ReadInt32();
                m_RetentionTime = ByteDanceUtils.Swab32(retentionTime);
                word = br.ReadUInt16();
                m_NumberWords = ByteDanceUtils.Swab16(word);
                word = br.ReadUInt16();
                m_DataType = ByteDanceUtils.Swab16(word);
                word = br.ReadUInt16();
                m_StatusWord = ByteDanceUtils.Swab16(word);
                word = br.ReadUInt16();
                m_NumberPeaks = ByteDanceUtils.Swab16(word);
                word = br.ReadUInt16();
                m_BasePeak = ByteDanceUtils.Swab16(word);
                word = br.ReadUInt16();
                m_BaseAbund = ByteDanceUtils.Swab16(word);
            }

            internal void PutWordsFields(int nSpectralPoints)
            {
                // Example: 100 points give 209 words in block and 206 words following.
                m_Words = (ushort)(9 + 2 * nSpectralPoints);
                m_NumberWords = (ushort)(m_Words - 3);
            }

            internal static void RawBufferExtractRetentionTime(byte[] byteBuffer, out double rtInMinutes)
            {
                // The raw buffer holds the retention time in milliseconds, big-endian, at bytes
                // 2-5, e.g. 750000 gives 12.5 min.
                uint rtMillisec = ByteDanceUtils.Swab32(BitConverter.ToUInt32(byteBuffer, 2));
                rtInMinutes = rtMillisec / 60000.0;
            }

            internal static void RawBufferExtractDataType(byte[] byteBuffer, out SpectralRecordType srt)
            {
                ushort dataType = ByteDanceUtils.Swab16(BitConverter.ToUInt16(byteBuffer, 8));
                srt = (SpectralRecordType)dataType;
            }

            internal static void RawBufferExtractTotalIon(byte[] byteBuffer, out double ti)
            {
                SpectralRecordType type;
                RawBufferExtractDataType(byteBuffer, out type);
                // Capture and Rawscan are not in this list, so their records appended from a raw
                // buffer carry a total ion of 0.
                if (!(SpectralRecordType.NormalScanSpectrum == type ||
                      SpectralRecordType.SIMspectrum == type ||
                      SpectralRecordType.SimRamp == type ||
                      SpectralRecordType.SIMPlusScan_Scan == type ||
                      SpectralRecordType.SIMPlusScan_SIM == type))
                {
                    ti = 0;
                    return;
                }
                uint totalIon = ByteDanceUtils.Swab32(BitConverter.ToUInt32(byteBuffer, 20));
                ti = totalIon;
            }

            internal static void RawBufferExtractBasePeak(byte[] byteBuffer, out double bpMZ, out double bpAbund)
            {
                // Base peak m/z in twentieths sits at bytes 14-15 and its packed abundance at
                // 16-17.
                ushort mz = ByteDanceUtils.Swab16(BitConverter.ToUInt16(byteBuffer, 14));
                bpMZ = mz / 20.0;
                uint abund = UnpackAbundance((short)ByteDanceUtils.Swab16(BitConverter.ToUInt16(byteBuffer, 16)));
                bpAbund = abund;
            }

            internal static void RawBufferExtractAcquisitionGroupIdentifier(byte[] byteBuffer, out ushort id)
            {
                ushort word = BitConverter.ToUInt16(byteBuffer, 18);
                id = ByteDanceUtils.Swab16(word);
            }

            internal static void RawBufferExtractNumberOfPoints(byte[] byteBuffer, out ushort u16NumberOfPoints)
            {
                ushort word = BitConverter.ToUInt16(byteBuffer, 12);
                u16NumberOfPoints = ByteDanceUtils.Swab16(word);
            }
        }

        /// <summary>
        /// A spectral record: header and mz/abundance pairs
        /// </summary>
        internal class SpectralRecord
        {
            private double[] mz;
            private double[] abund;

            internal SpectralHeader header = new SpectralHeader();

            internal void SetData(double[] mz, double[] abund, double retTimeMinutes)
            {
                int i;
                // The base peak is the first strictly largest abundance among the shorter array's
                // count of pairs, and the word counts use the same count.
                int count = Math.Min(mz.Length, abund.Length);
                double maxAbund = double.MinValue;
                double basePeakMZ = 0;
                for (i = 0; i < count; i++)
                {
                    if (abund[i] > maxAbund)
                    {
                        basePeakMZ = mz[i];
                        maxAbund = abund[i];
                    }
                }
                ushort packedAbund = PackAbundance((int)Math.Round(maxAbund));
                header.PutBaseAbund(packedAbund);
                ushort basePeak = (ushort)(int)Math.Round(basePeakMZ * 20);
                header.PutBasePeak(basePeak);
                header.PutWordsFields(count);
                int retentionTime = (int)Math.Round(retTimeMinutes * 60000.0);
                header.PutRetentionTime(retentionTime);
            }

            internal void Read(BinaryReader br, long offset)
            {
                br.BaseStream.Seek(offset, SeekOrigin.Begin);
                Read(br);
            }

            internal void Read(BinaryReader br)
            {
                header.Read(br);
                int i;
                int count = header.GetNumberPeaks();
                mz = new double[count];
                abund = new double[count];
                for (i = 0; i < count; i++)
                {
                    ushort mzWord = br.ReadUInt16();
                    mz[i] = (ushort)Math.Round(mzWord / 20.0);
                    short abundWord = br.ReadInt16();
                    abund[i] = UnpackAbundance(abundWord);
                }
            }

            internal void Write(BinaryWriter bw, long offset)
            {
                bw.BaseStream.Seek(offset, SeekOrigin.Begin);
                Write(bw);
            }

            internal void Write(BinaryWriter bw)
            {
                int count = header.GetNumberPeaks();
                header.Write(bw);
                for (int i = 0; i < count; i++)
                {
                    ushort word = (ushort)Math.Round(mz[i] * 20);
                    bw.Write(word);
                    word = PackAbundance((int)Math.Round(abund[i]));
                    bw.Write(word);
                }
            }
        }

        #endregion File structures

    }
}
