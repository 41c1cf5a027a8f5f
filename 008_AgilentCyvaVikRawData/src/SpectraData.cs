/*
 * Reads, writes and extends a binary 3D spectra file of type 131, made of a standard header, a
 * fixed-size Unicode header ending at byte 4096, a run of spectrum records, and a directory
 * listing each record's offset, retention time and attribute. Read3DSpectraData builds an instance
 * by reading the sections in file order and returns null if any section fails. To write, a caller
 * builds an instance with the writing constructor and feeds spectra through ConvertSpectraRecords
 * or AddSpectrum, which keeps record lengths, directory offsets and header counts in step, then
 * calls Write3DSpectraData. To append, the extending constructor plus AddSpectrum and
 * ExtendSpectraData patch the header counts in place and add new records and directory entries at
 * the end. SpectraFileMode selects whether the data section, the directory, or both are handled.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Agilent.CyvaVik.RawData;

namespace Agilent.CyvaVik.RawData
{
    /// <summary>
    /// The 3D spectra data file, where each record in this file represents
    /// an absorbance data array at a specific retention time
    /// across a range of wavelengths starting at a user defined start point and stops at another.
    /// </summary>
    public class SpectraData : HeaderData
    {
        // Constants
        internal const string FileType131 = "131";
        /// <summary>
        /// Numeric form of the file type, set in the standard header by the writing constructor;
        /// the string FileType131 above is stored in the Unicode header and passed to the standard
        /// header read and write.
        /// </summary>
        internal const int FileType131Number = 131;
        /// <summary>
        /// Wavelengths from LC spectra are multiplied by this before being stored as Int16 values,
        /// so 190.5 becomes 3810; Convert.ToInt16 rounds to the nearest integer and throws
        /// OverflowException if the product exceeds 32767.
        /// </summary>
        internal const double SpectraConversionFactor = 20.0;
        /// <summary>
        /// Width of the unused gap between the misc info field and the sample location in the
        /// Unicode header; the same width is written as filler and skipped on read, so both sides
        /// stay aligned.
        /// </summary>
        private const int EndOfUnicodeHeaderFiller = 408;

        // private fields 
        private SpectrumIdentifier specIdentifier;
        /// <summary>
        /// Selects the layout of each record's 4 bytes of additional info: Dad records carry an
        /// Int32 exposure time, every other type two Int16 values for complement wavelength and
        /// scan speed.
        /// </summary>
        private SpectraDetectorType spectraDetectorType;
        /// <summary>
        /// Divisor applied to float and compressed points when writing; after a read it holds the
        /// scale factor from the Unicode header.
        /// </summary>
        private double scaleFactor;
        /// <summary>
        /// Count of records held by this instance, which bounds both write loops; unlike
        /// StandardFileHeader2D.NumRecords it never includes records already in a file being
        /// extended.
        /// </summary>
        private int numberOfRecords;
        UnicodeFileHeader3D unicodeFileHeader;
        List<SpectrumDirectory> spectrumDirectories;
        List<SpectrumRecord> spectrumRecords;
        /// <summary>
        /// Byte length of the directory section: a 6-byte header plus 10 bytes per entry.
        /// </summary>
        int directoryRecordLength;

        /// <summary>
        /// Constructor used when creating a new spectra data object for reading
        /// </summary>
        public SpectraData()
            : base()
        {
            // The record and directory lists stay null until Read3DSpectraData fills them, so
            // AddSpectrum cannot be used on an object built this way.
            this.UnicodeFileHeader3D = new UnicodeFileHeader3D();
            this.SpectrumRecords = null;
            this.SpectrumDirectories = null;
            // Float is the default encoding until ReadSpectraRecords replaces it with the first
            // record's identifier.
            this.specIdentifier = SpectrumIdentifier.SpectrumRecordIdentifierFloat;
            this.spectraDetectorType = SpectraDetectorType.Undefined;
            this.scaleFactor = 1.0;
            this.numberOfRecords = 0;
        }

        /// <summary>
        /// Constructor used when creating a new spectra data object for writing
        /// </summary>
        public SpectraData(string location, Int16 sequenceLine, Int16 replicate, string sampleName, string runOperator,
            string barcode, DateTime runDateTime, string acquisitionMethod, double scaleFactor, string units, SpectraDetectorType detectorType)
            : base(location, sequenceLine, replicate)
        {
            this.UnicodeFileHeader3D = new UnicodeFileHeader3D();
            // Starts an empty file: no records, zero times and signal bounds, and a directory
            // offset of 0 that AddSpectrum moves to the end of the data as records arrive.
            this.StandardFileHeader2D.FileType = FileType131Number;
            this.StandardFileHeader2D.DirEntType = 1;
            this.StandardFileHeader2D.DirOffset = 0;
            this.StandardFileHeader2D.DataOffset = 9;
            this.StandardFileHeader2D.NumRecords = 0;
            this.StandardFileHeader2D.StartTime = 0.0f;
            this.StandardFileHeader2D.EndTime = 0.0f;
            this.StandardFileHeader2D.MaxSignal = 0.0f;
            this.StandardFileHeader2D.MinSignal = 0.0f;
            this.StandardFileHeader2D.MaxY = 0.0f;
            this.StandardFileHeader2D.MinY = 0.0f;
            
            // The Unicode header size equals the fixed offset at which AddSpectrum places the
            // first spectrum record.
            this.UnicodeFileHeader3D.HeaderSize = FileOffsetEndOfUnicodeHeader;
            this.UnicodeFileHeader3D.HeaderVersion = 1;
            this.UnicodeFileHeader3D.FileNum = FileType131;
            this.UnicodeFileHeader3D.File = "OL DATA FILE";
            this.UnicodeFileHeader3D.SampleName = sampleName;
            this.UnicodeFileHeader3D.Barcode = barcode;
            this.UnicodeFileHeader3D.Operator = runOperator;
            // Stored as text with a two-digit year and a 24-hour clock; the invariant culture
            // keeps the month abbreviation in English whatever the machine's locale.
            this.UnicodeFileHeader3D.DateTime = runDateTime.ToString("dd-MMM-yy, HH:mm:ss", CultureInfo.InvariantCulture);
            this.UnicodeFileHeader3D.InstModel = string.Empty;
            this.UnicodeFileHeader3D.Inlet = string.Empty;
            this.UnicodeFileHeader3D.MethodFile = acquisitionMethod;
            this.UnicodeFileHeader3D.ScaleFactor = scaleFactor;
            this.UnicodeFileHeader3D.Units = units;
            this.UnicodeFileHeader3D.Detector = detectorType;
            this.UnicodeFileHeader3D.SampleLocation = location;

            this.SpectrumRecords = new List<SpectrumRecord>();
            this.SpectrumDirectories = new List<SpectrumDirectory>();

            this.specIdentifier = SpectrumIdentifier.SpectrumRecordIdentifierFloat;
            this.spectraDetectorType = detectorType;
            this.scaleFactor = scaleFactor;
            this.numberOfRecords = 0;
            // An empty directory is just its 6-byte header; AddSpectrum grows this by 10 bytes per
            // record.
            this.DirectoryRecordLength = 6;
        }

        /// <summary>
        /// Constructor used when extending an existing spectra data object for writing
        /// </summary>
        public SpectraData(int totalRecords, double scaleFactor, SpectraDetectorType detectorType, int newRecords)
            : base()
        {
            // Unlike the writing constructor, no Unicode header object is created here; the extend
            // path only patches the detector type, which it takes from the field set below.
            this.StandardFileHeader2D.DirOffset = 0;
            // totalRecords is the count already in the file; each AddSpectrum adds one, so after n
            // additions NumRecords is totalRecords + n, the value AdjustStandardFileHeader writes
            // back and the directory length is sized from.
            this.StandardFileHeader2D.NumRecords = totalRecords;

            // newRecords only presets list capacity; both lists still start empty.
            this.SpectrumRecords = new List<SpectrumRecord>(newRecords);
            this.SpectrumDirectories = new List<SpectrumDirectory>(newRecords);

            this.specIdentifier = SpectrumIdentifier.SpectrumRecordIdentifierFloat;
            this.spectraDetectorType = detectorType;
            this.scaleFactor = scaleFactor;
            this.numberOfRecords = 0;
        }

        #region Properties
        public UnicodeFileHeader3D UnicodeFileHeader3D
        {
            get { return this.unicodeFileHeader; }
            set { this.unicodeFileHeader = value; }
        }

        internal List<SpectrumDirectory> SpectrumDirectories
        {
            get { return this.spectrumDirectories; }
            // Only this class replaces the list, as MergeSpectraData does when it copies a
            // directory from another instance.
            private set { this.spectrumDirectories = value; }
        }

        internal List<SpectrumRecord> SpectrumRecords
        {
            get { return this.spectrumRecords; }
            private set { this.spectrumRecords = value; }
        }

        private int DirectoryRecordLength
        {
            get { return this.directoryRecordLength; }
            set { this.directoryRecordLength = value; }
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// Appends to sd, through AddSpectrum, each spectrum whose runtime type matches
        /// detectorType; spectra of another type are skipped without notice, and for a detector
        /// type other than Dad or Fld nothing is added. sd must have its lists created by the
        /// writing or extending constructor.
        /// </summary>
        internal static void ConvertSpectraRecords(SpectraDetectorType detectorType, List<LCSpectrum> spectrumRecords, SpectraData sd)
        {
            if (detectorType == SpectraDetectorType.Dad)
            {
                foreach (LCSpectrum spectrum in spectrumRecords)
                {
                    LCSpectrum baseSpectrum = spectrum;
                    LCDadSpectrum dadSpectrum = baseSpectrum as LCDadSpectrum;
                    if (dadSpectrum != null)
                    {
                        // Dad spectra carry an exposure time and zero for the fluorescence-only
                        // fields; wavelengths are scaled by SpectraConversionFactor, so a step of
                        // 0.5 is stored as 10.
                        sd.AddSpectrum(dadSpectrum.RetentionTime, Convert.ToInt16(dadSpectrum.WavelengthFrom * SpectraConversionFactor), 
                            Convert.ToInt16(dadSpectrum.WavelengthTo * SpectraConversionFactor), 
                            Convert.ToInt16(dadSpectrum.WavelengthStep * SpectraConversionFactor), ConvertSpectrumAttribute(dadSpectrum.SpecAttribute), 
                            dadSpectrum.ExposureTime, 0.0, 0.0, dadSpectrum.DataPoints);
                    }
                }
            }
            else if (detectorType == SpectraDetectorType.Fld)
            {
                foreach (LCSpectrum spectrum in spectrumRecords)
                {
                    LCSpectrum baseSpectrum = spectrum;
                    LCFldSpectrum fldSpectrum = baseSpectrum as LCFldSpectrum;
                    if (fldSpectrum != null)
                    {
                        // Fld spectra pass zero exposure time and supply complement wavelength and
                        // scan speed instead, which AddSpectrum rounds to Int16.
                        sd.AddSpectrum(fldSpectrum.RetentionTime, Convert.ToInt16(fldSpectrum.WavelengthFrom * SpectraConversionFactor),
                            Convert.ToInt16(fldSpectrum.WavelengthTo * SpectraConversionFactor), 
                            Convert.ToInt16(fldSpectrum.WavelengthStep * SpectraConversionFactor),
                            ConvertSpectrumAttribute(fldSpectrum.SpecAttribute), 0.0, fldSpectrum.ComplementWavelength, fldSpectrum.ScanSpeed,
                            fldSpectrum.DataPoints);
                    }
                }
            }
        }

        /// <summary>
        /// Gives data the directory list of the second instance, which fits records and directory
        /// read separately in DataOnly and DirectoryOnly modes. If either argument is null, data is
        /// returned unchanged, and it may itself be null.
        /// </summary>
        internal static SpectraData MergeSpectraData(SpectraData data, SpectraData directory)
        {
            if ((data != null) && (directory != null))
            {
                data.SpectrumDirectories = directory.SpectrumDirectories;
            }

            return data;
        }

        /// <summary>
        /// Reads each section from where the previous one left the reader: standard header, Unicode
        /// header, which must end at byte 4096, records unless DirectoryOnly, directories unless
        /// DataOnly. The first failing step is logged and the method returns null, never a partly
        /// filled object.
        /// </summary>
        internal static SpectraData Read3DSpectraData(BinReader binReader, SpectraFileMode fileMode)
        {
            SpectraData spectraData = new SpectraData();
            bool readSucceeded = false;
            bool readSucceedestep = spectraData.ReadStandardFileHeader(binReader, FileType131);
            if (readSucceedestep)
            {
                readSucceedestep = spectraData.ReadUnicodeFileHeader(binReader);
                if (readSucceedestep)
                {
                    if (fileMode != SpectraFileMode.DirectoryOnly)
                    {
                        readSucceedestep = spectraData.ReadSpectraRecords(binReader);
                    }

                    if (readSucceedestep)
                    {
                        if (fileMode != SpectraFileMode.DataOnly)
                        {
                            readSucceedestep = spectraData.ReadSpectraDirectories(binReader);
                        }

                        if (readSucceedestep)
                        {
                            readSucceeded = true;
                        }
                        else
                        {
                            RawDataTrace.LogError("SpectraData: could not read spectra directories");
                        }
                    }
                    else
                    {
                        RawDataTrace.LogError("SpectraData: could not read spectra records");
                    }
                }
                else
                {
                    RawDataTrace.LogError("SpectraData: could not read unicode file header");
                }
            }
            else
            {
                RawDataTrace.LogError("SpectraData: could not read standard file header");
            }

            if (readSucceeded)
            {
                return spectraData;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Maps the raw file attribute to the public attribute of the same name; Undefined and any
        /// value without a case, such as an arbitrary number cast from the file, become Undefined
        /// rather than throwing.
        /// </summary>
        internal static SpectrumAttribute ConvertSpectrumAttribute(RawSpectrumAttribute rawSpectrumAttribute)
        {
            SpectrumAttribute spectrumAttribute;
            switch (rawSpectrumAttribute)
            {
                case RawSpectrumAttribute.DadInflectionPointUpslopeRising:
                    spectrumAttribute = SpectrumAttribute.DadInflectionPointUpslopeRising;
                    break;
                case RawSpectrumAttribute.DadInflectionPointUpslopeFalling:
                    spectrumAttribute = SpectrumAttribute.DadInflectionPointUpslopeFalling;
                    break;
                case RawSpectrumAttribute.DadInflectionPointDownslopeRising:
                    spectrumAttribute = SpectrumAttribute.DadInflectionPointDownslopeRising;
                    break;
                case RawSpectrumAttribute.DadInflectionPointDownslopeFalling:
                    spectrumAttribute = SpectrumAttribute.DadInflectionPointDownslopeFalling;
                    break;
                case RawSpectrumAttribute.DadPeakBegin:
                    spectrumAttribute = SpectrumAttribute.DadPeakBegin;
                    break;
                case RawSpectrumAttribute.DadTopPeak:
                    spectrumAttribute = SpectrumAttribute.DadTopPeak;
                    break;
                case RawSpectrumAttribute.DadSmallPeakTop:
                    spectrumAttribute = SpectrumAttribute.DadSmallPeakTop;
                    break;
                case RawSpectrumAttribute.DadCancellationPeak:
                    spectrumAttribute = SpectrumAttribute.DadCancellationPeak;
                    break;
                case RawSpectrumAttribute.DadValley:
                    spectrumAttribute = SpectrumAttribute.DadValley;
                    break;
                case RawSpectrumAttribute.DadEndPeak:
                    spectrumAttribute = SpectrumAttribute.DadEndPeak;
                    break;
                case RawSpectrumAttribute.Unknown:
                    spectrumAttribute = SpectrumAttribute.Unknown;
                    break;
                case RawSpectrumAttribute.ForceBaseline:
                    spectrumAttribute = SpectrumAttribute.ForceBaseline;
                    break;
                case RawSpectrumAttribute.DadManuallyOrTime:
                    spectrumAttribute = SpectrumAttribute.DadManuallyOrTime;
                    break;
                case RawSpectrumAttribute.DadPeriodically:
                    spectrumAttribute = SpectrumAttribute.DadPeriodically;
                    break;
                case RawSpectrumAttribute.DadPeakAll:
                    spectrumAttribute = SpectrumAttribute.DadPeakAll;
                    break;
                case RawSpectrumAttribute.FldExcitationScan:
                    spectrumAttribute = SpectrumAttribute.FldExcitationScan;
                    break;
                case RawSpectrumAttribute.FldEmissionScan:
                    spectrumAttribute = SpectrumAttribute.FldEmissionScan;
                    break;
                case RawSpectrumAttribute.Undefined:
                default:
                    spectrumAttribute = SpectrumAttribute.Undefined;
                    break;
            }

            return spectrumAttribute;
        }

        /// <summary>
        /// Reverse of the overload above, chosen by the argument's enum type; every named attribute
        /// survives a round trip, and any unlisted value maps to Undefined.
        /// </summary>
        internal static RawSpectrumAttribute ConvertSpectrumAttribute(SpectrumAttribute spectrumAttribute)
        {
            RawSpectrumAttribute rawSpectrumAttribute;
            switch (spectrumAttribute)
            {
                case SpectrumAttribute.DadInflectionPointUpslopeRising:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadInflectionPointUpslopeRising;
                    break;
                case SpectrumAttribute.DadInflectionPointUpslopeFalling:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadInflectionPointUpslopeFalling;
                    break;
                case SpectrumAttribute.DadInflectionPointDownslopeRising:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadInflectionPointDownslopeRising;
                    break;
                case SpectrumAttribute.DadInflectionPointDownslopeFalling:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadInflectionPointDownslopeFalling;
                    break;
                case SpectrumAttribute.DadPeakBegin:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadPeakBegin;
                    break;
                case SpectrumAttribute.DadTopPeak:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadTopPeak;
                    break;
                case SpectrumAttribute.DadSmallPeakTop:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadSmallPeakTop;
                    break;
                case SpectrumAttribute.DadCancellationPeak:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadCancellationPeak;
                    break;
                case SpectrumAttribute.DadValley:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadValley;
                    break;
                case SpectrumAttribute.DadEndPeak:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadEndPeak;
                    break;
                case SpectrumAttribute.Unknown:
                    rawSpectrumAttribute = RawSpectrumAttribute.Unknown;
                    break;
                case SpectrumAttribute.ForceBaseline:
                    rawSpectrumAttribute = RawSpectrumAttribute.ForceBaseline;
                    break;
                case SpectrumAttribute.DadManuallyOrTime:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadManuallyOrTime;
                    break;
                case SpectrumAttribute.DadPeriodically:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadPeriodically;
                    break;
                case SpectrumAttribute.DadPeakAll:
                    rawSpectrumAttribute = RawSpectrumAttribute.DadPeakAll;
                    break;
                case SpectrumAttribute.FldExcitationScan:
                    rawSpectrumAttribute = RawSpectrumAttribute.FldExcitationScan;
                    break;
                case SpectrumAttribute.FldEmissionScan:
                    rawSpectrumAttribute = RawSpectrumAttribute.FldEmissionScan;
                    break;
                default:
                    rawSpectrumAttribute = RawSpectrumAttribute.Undefined;
                    break;
            }

            return rawSpectrumAttribute;
        }

        #endregion

        #region Declarations
        /// <summary>
        /// Builds one record and its matching directory entry and keeps all derived sizes in step;
        /// a null dataPoints array adds nothing. The lists must be non-null, so the instance has to
        /// come from the writing or extending constructor.
        /// </summary>
        internal void AddSpectrum(double retentionTime, Int16 wavelengthFrom, Int16 wavelengthTo, Int16 wavelengthStep,
            RawSpectrumAttribute specAttribute, double dadExposureTime, double fldComplementWavelength, double fldScanSpeed, double[] dataPoints)
        {
            if (dataPoints != null)
            {
                SpectrumRecord spectrumRecord = new SpectrumRecord();
                spectrumRecord.Identifier = this.specIdentifier;
                spectrumRecord.RetentionTime = retentionTime;
                spectrumRecord.WavelengthFrom = wavelengthFrom;
                spectrumRecord.WavelengthTo = wavelengthTo;
                spectrumRecord.WavelengthStep = wavelengthStep;
                spectrumRecord.SpecAttribute = specAttribute;
                // Convert.ToInt32 and Convert.ToInt16 round to the nearest integer, ties to even,
                // and throw OverflowException outside the target range.
                spectrumRecord.ExposureTime = Convert.ToInt32(dadExposureTime, CultureInfo.InvariantCulture);
                spectrumRecord.ComplementWavelength = Convert.ToInt16(fldComplementWavelength, CultureInfo.InvariantCulture);
                spectrumRecord.ScanSpeed = Convert.ToInt16(fldScanSpeed, CultureInfo.InvariantCulture);
                spectrumRecord.DataPoints = dataPoints;
                // Length counts the 18-byte header, the 4 bytes of additional info and the points,
                // 8 bytes each as doubles, otherwise 2 bytes each: 100 float points give 100 * 8 +
                // 22 = 822, and the reader recovers (822 - 18 - 4) / 8 = 100. Past 32767
                // Convert.ToInt16 throws, so at most 4093 float points fit in one record.
                if (this.specIdentifier == SpectrumIdentifier.SpectrumRecordIdentifierFloat)
                {
                    spectrumRecord.RecordLength = Convert.ToInt16(dataPoints.Length * 8 + 22);
                }
                else
                {
                    spectrumRecord.RecordLength = Convert.ToInt16(dataPoints.Length * 2 + 22);
                }
                spectrumRecord.AdditionalInfoLength = 4;

                this.SpectrumRecords.Add(spectrumRecord);

                SpectrumDirectory spectrumDirectory = new SpectrumDirectory();
                spectrumDirectory.RetentionTime = retentionTime;
                spectrumDirectory.SpecAttribute = specAttribute;
                // The first record starts right after the Unicode header; each later one starts at
                // the previous offset plus the previous record's length, found at the
                // second-to-last list entry because the new record is already added. With a first
                // record of 822 bytes at offset H, the second starts at H + 822.
                if (this.SpectrumDirectories.Count == 0)
                {
                    spectrumDirectory.Offset = HeaderData.FileOffsetEndOfUnicodeHeader;
                }
                else
                {
                    spectrumDirectory.Offset = this.SpectrumDirectories[this.SpectrumDirectories.Count - 1].Offset + this.SpectrumRecords[this.SpectrumRecords.Count - 2].RecordLength;
                }
                this.SpectrumDirectories.Add(spectrumDirectory);

                // The directory follows the last record, so its offset is the newest record's
                // start plus its length. With three records the directory length becomes 6 + 3 *
                // 10 = 36 bytes.
                this.StandardFileHeader2D.DirOffset = this.SpectrumDirectories[this.SpectrumDirectories.Count - 1].Offset + spectrumRecord.RecordLength;
                this.StandardFileHeader2D.NumRecords++;
                this.DirectoryRecordLength = 6 + this.StandardFileHeader2D.NumRecords * 10;
                this.numberOfRecords++;
            }
        }

        /// <summary>
        /// Writes the sections in the order Read3DSpectraData reads them, stopping at the first
        /// failure, which is logged; returns whether every attempted step succeeded. Only records
        /// added to this instance are written.
        /// </summary>
        internal bool Write3DSpectraData(BinWriter binWriter, SpectraFileMode fileMode)
        {
            bool readSucceedestep = this.WriteStandardFileHeader(binWriter, FileType131);
            if (readSucceedestep)
            {
                readSucceedestep = this.WriteUnicodeFileHeader(binWriter);
                if (readSucceedestep)
                {
                    if (fileMode != SpectraFileMode.DirectoryOnly)
                    {
                        readSucceedestep = this.WriteSpectraRecords(binWriter);
                    }

                    if (readSucceedestep)
                    {
                        if (fileMode != SpectraFileMode.DataOnly)
                        {
                            readSucceedestep = this.WriteSpectraDirectories(binWriter);
                        }

                        if (!readSucceedestep)
                        {
                            RawDataTrace.LogError("SpectraData: could not write Spectra directories");
                        }
                    }
                    else
                    {
                        RawDataTrace.LogError("SpectraData: could not write Spectra records");
                    }
                }
                else
                {
                    RawDataTrace.LogError("SignalData: could not write unicode file header");
                }
            }
            else
            {
                RawDataTrace.LogError("SignalData: could not write standard file header");
            }

            return readSucceedestep;
        }

        /// <summary>
        /// Appends to an existing file open in binWriter: patches the record count, directory
        /// offset and detector type in place, appends the new records at the end of the stream, and
        /// adds the new directory entries after the existing ones.
        /// </summary>
        internal bool ExtendSpectraData(BinWriter binWriter, SpectraFileMode fileMode)
        {
           bool readSucceedestep = this.AdjustStandardFileHeader(binWriter);
            if (readSucceedestep)
            {
                readSucceedestep = this.AdjustUnicodeFileHeader(binWriter);
                if (readSucceedestep)
                {
                    if (fileMode != SpectraFileMode.DirectoryOnly)
                    {
                        // Records go after everything already in the file.
                        binWriter.Seek(0, SeekOrigin.End);
                        readSucceedestep = this.WriteSpectraRecords(binWriter);
                    }

                    if (readSucceedestep)
                    {
                        if (fileMode != SpectraFileMode.DataOnly)
                        {
                            // In a DirectoryOnly write the directory directly follows the Unicode
                            // header, so its length field sits at a fixed position and is updated
                            // to cover the new total.
                            if (fileMode == SpectraFileMode.DirectoryOnly)
                            {
                                this.AdjustSpectraDirectoryheader(binWriter);
                            }
                            
                            // Steps back over the 4-byte filler that ends every directory, so the
                            // new entries overwrite it and ExtendSpectraDirectories writes a fresh
                            // filler after them.
                            binWriter.Seek(-4, SeekOrigin.End);
                            readSucceedestep = this.ExtendSpectraDirectories(binWriter);
                        }

                        if (!readSucceedestep)
                        {
                            RawDataTrace.LogError("SpectraData: could not extend Spectra directories");
                        }
                    }
                    else
                    {
                        RawDataTrace.LogError("SpectraData: could not extend Spectra records");
                    }
                }
                else
                {
                    RawDataTrace.LogError("SignalData: could not adjust standard file header");
                }
            }

            return readSucceedestep;
        }
        #endregion

        #region Data Access Private Functions
        /// <summary>
        /// Writes the fixed-width fields in the same order and widths ReadUnicodeFileHeader reads
        /// them; numbers here are big-endian, while records and directory use little-endian.
        /// Success means the stream ended exactly at byte 4096, which holds only if the writer
        /// started at the end of the standard header and the widths add up.
        /// </summary>
        private bool WriteUnicodeFileHeader(BinWriter binWriter)
        {
            binWriter.WriteBigEndianInt32(this.unicodeFileHeader.HeaderSize);
            binWriter.WriteBigEndianInt32(this.unicodeFileHeader.HeaderVersion);
            binWriter.WriteString(this.unicodeFileHeader.FileNum, 10);
            binWriter.WriteString(this.unicodeFileHeader.File, 255);
            binWriter.WriteString(this.unicodeFileHeader.SampleName, 255);
            binWriter.WriteString(this.unicodeFileHeader.Barcode, 255);
            binWriter.WriteString(this.unicodeFileHeader.Operator, 255);
            binWriter.WriteString(this.unicodeFileHeader.DateTime, 50);
            binWriter.WriteString(this.unicodeFileHeader.InstModel, 20);
            binWriter.WriteString(this.unicodeFileHeader.Inlet, 20);
            binWriter.WriteString(this.unicodeFileHeader.MethodFile, 255);
            binWriter.WriteBigEndianDouble(this.unicodeFileHeader.ScaleFactor);
            binWriter.WriteString(this.unicodeFileHeader.Units, 20);
            binWriter.WriteBigEndianInt16((Int16)this.unicodeFileHeader.Detector);
            binWriter.WriteString(this.unicodeFileHeader.MiscInfo, 255);
            // Same filler width the reader skips, keeping SampleLocation at the position both
            // sides expect.
            binWriter.WriteFiller(SpectraData.EndOfUnicodeHeaderFiller);
            binWriter.WriteString(this.unicodeFileHeader.SampleLocation, 20);
            if (binWriter.BaseStream.Position == 4096)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Data Record Write Functions

        /// <summary>
        /// Each record is an 18-byte header, 4 bytes of detector-specific info, then the points
        /// encoded according to the record identifier.
        /// </summary>
        private bool WriteSpectraRecords(BinWriter binWriter)
        {
            for (int iRecord = 0; iRecord < this.numberOfRecords; ++iRecord)
            {
                SpectrumRecord spectrumRecord = this.SpectrumRecords[iRecord];
                binWriter.Write(Convert.ToByte(spectrumRecord.Identifier, CultureInfo.InvariantCulture));
                binWriter.WriteFiller(1);
                binWriter.WriteLittleEndianInt16(spectrumRecord.RecordLength);
                // Retention time is written as a rounded Int32, so any fraction is lost.
                binWriter.WriteLittleEndianInt32(Convert.ToInt32(spectrumRecord.RetentionTime));
                binWriter.WriteLittleEndianInt16(spectrumRecord.WavelengthFrom);
                binWriter.WriteLittleEndianInt16(spectrumRecord.WavelengthTo);
                binWriter.WriteLittleEndianInt16(spectrumRecord.WavelengthStep);
                binWriter.WriteLittleEndianInt16(Convert.ToInt16(spectrumRecord.SpecAttribute, CultureInfo.InvariantCulture));
                binWriter.WriteLittleEndianInt16(spectrumRecord.AdditionalInfoLength);
                // Dad gets one Int32, other detectors two Int16 values; either way 4 bytes,
                // matching AdditionalInfoLength.
                if (this.spectraDetectorType == SpectraDetectorType.Dad)
                {
                    binWriter.WriteLittleEndianInt32(spectrumRecord.ExposureTime);
                }
                else
                {
                    binWriter.WriteLittleEndianInt16(spectrumRecord.ComplementWavelength);
                    binWriter.WriteLittleEndianInt16(spectrumRecord.ScanSpeed);
                }

                int arraySize = spectrumRecord.DataPoints.Length;
                // Absolute points are written as rounded Int32 values without applying the scale
                // factor.
                if (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierAbsolute)
                {
                    for (int dataPoint = 0; dataPoint < arraySize; ++dataPoint)
                    {
                        binWriter.WriteLittleEndianInt32(Convert.ToInt32(spectrumRecord.DataPoints[dataPoint]));
                    }
                }
                else if (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierFloat)
                {
                    // Float points are divided by the scale factor; with a factor of 0.001 a value
                    // of 1.5 is stored as 1500.
                    for (int dataPoint = 0; dataPoint < arraySize; ++dataPoint)
                    {
                        binWriter.WriteLittleEndianDouble(spectrumRecord.DataPoints[dataPoint] / this.scaleFactor);
                    }
                }
                else if (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierCompressed)
                {
                    // Delta encoding: each point becomes its Int16 difference from the previous
                    // point, starting from 0. A jump of 32767 or more is written as the marker
                    // -32768 followed by the full Int32, so an ordinary difference never equals
                    // the marker. With scale 1 and points 100, 150, 40000 the output is 100, 50,
                    // then -32768 and 40000.
                    int previousValue = 0;
                    for (int dataPoint = 0; dataPoint < arraySize; ++dataPoint)
                    {
                        int integerDataPoint = Convert.ToInt32(spectrumRecord.DataPoints[dataPoint] / this.scaleFactor);
                        if (Math.Abs(previousValue - integerDataPoint) >= 32767)
                        {
                            binWriter.WriteLittleEndianInt16(-32768);
                            binWriter.WriteLittleEndianInt32(integerDataPoint);
                        }
                        else
                        {
                            binWriter.WriteLittleEndianInt16((Int16)(integerDataPoint - previousValue));
                        }

                        previousValue = integerDataPoint;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Directory layout: a 'D' byte, one filler byte and the Int32 directory length, 6 bytes in
        /// all, followed by the entries.
        /// </summary>
        private bool WriteSpectraDirectories(BinWriter binWriter)
        {
            // first write the directory header
            binWriter.Write(Convert.ToByte('D'));
            binWriter.WriteFiller(1);
            binWriter.WriteLittleEndianInt32(this.directoryRecordLength);

            return this.ExtendSpectraDirectories(binWriter);
        }
        #endregion

        #region Data Record Extend Functions

        /// <summary>
        /// AddSpectrum computes DirOffset as if the new records started right after the Unicode
        /// header, so subtracting that base and adding the current file length moves it to where
        /// the appended data will end. If the file is L bytes long and the new records take 1000
        /// bytes, DirOffset becomes L + 1000. This has to run before the records are appended,
        /// while the length still excludes them.
        /// </summary>
        private bool AdjustStandardFileHeader(BinWriter binWriter)
        {
            this.StandardFileHeader2D.DirOffset = this.StandardFileHeader2D.DirOffset - HeaderData.FileOffsetEndOfUnicodeHeader + Convert.ToInt32(binWriter.BaseStream.Length);

            binWriter.Seek(HeaderData.FileOffsetStandardHeaderDirOffset, SeekOrigin.Begin);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.DirOffset);

            binWriter.Seek(HeaderData.FileOffsetStandardHeaderNumRecords, SeekOrigin.Begin);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.NumRecords);

            return true;
        }

        /// <summary>
        /// Overwrites only the detector code in the existing Unicode header, as the same big-endian
        /// Int16 WriteUnicodeFileHeader uses; all other header fields stay as they are.
        /// </summary>
        private bool AdjustUnicodeFileHeader(BinWriter binWriter)
        {
            binWriter.Seek(HeaderData.FileOffsetDetectorType, SeekOrigin.Begin);
            binWriter.WriteBigEndianInt16((Int16)this.spectraDetectorType);

            return true;
        }

        /// <summary>
        /// Skips the 'D' byte and the filler byte to reach the Int32 length field, then writes the
        /// new total length.
        /// </summary>
        private void AdjustSpectraDirectoryheader(BinWriter binWriter)
        {
            binWriter.Seek(HeaderData.FileOffsetEndOfUnicodeHeader, SeekOrigin.Begin);
            binWriter.Seek(2, SeekOrigin.Current);
            binWriter.WriteLittleEndianInt32(this.directoryRecordLength);
        }

        /// <summary>
        /// Writes 10 bytes per entry, an Int32 offset, an Int32 rounded retention time and an Int16
        /// attribute, then a 4-byte filler that ExtendSpectraData later steps back over when more
        /// entries are added. Only this instance's records are written.
        /// </summary>
        private bool ExtendSpectraDirectories(BinWriter binWriter)
        {
            for (int iRecord = 0; iRecord < this.numberOfRecords; ++iRecord)
            {
                SpectrumDirectory spectrumDirectory = this.SpectrumDirectories[iRecord];
                binWriter.WriteLittleEndianInt32(spectrumDirectory.Offset);
                binWriter.WriteLittleEndianInt32(Convert.ToInt32(spectrumDirectory.RetentionTime));
                binWriter.WriteLittleEndianInt16(Convert.ToInt16(spectrumDirectory.SpecAttribute, CultureInfo.InvariantCulture));
            }

            binWriter.WriteFiller(4);
            return true;
        }

        #endregion

        #region Data Access Private Functions

        /// <summary>
        /// Reads the fields in the order WriteUnicodeFileHeader writes them and copies the scale
        /// factor and detector into the fields that drive record parsing and later writes. Succeeds
        /// only if the reader ends exactly at byte 4096.
        /// </summary>
        private bool ReadUnicodeFileHeader(BinReader binReader)
        {
            this.unicodeFileHeader.HeaderSize = binReader.ReadBigEndianInt32();
            this.unicodeFileHeader.HeaderVersion = binReader.ReadBigEndianInt32();
            this.unicodeFileHeader.FileNum = binReader.ReadString(10);
            this.unicodeFileHeader.File = binReader.ReadString(255);
            this.unicodeFileHeader.SampleName = binReader.ReadString(255);
            this.unicodeFileHeader.Barcode = binReader.ReadString(255);
            this.unicodeFileHeader.Operator = binReader.ReadString(255);
            this.unicodeFileHeader.DateTime = binReader.ReadString(50);
            this.unicodeFileHeader.InstModel = binReader.ReadString(20);
            this.unicodeFileHeader.Inlet = binReader.ReadString(20);
            this.unicodeFileHeader.MethodFile = binReader.ReadString(255);
            this.unicodeFileHeader.ScaleFactor = binReader.ReadBigEndianDouble();
            this.unicodeFileHeader.Units = binReader.ReadString(20);
            this.unicodeFileHeader.Detector = (SpectraDetectorType)binReader.ReadBigEndianInt16();
            this.unicodeFileHeader.MiscInfo = binReader.ReadString(255);
            binReader.SkipChars(SpectraData.EndOfUnicodeHeaderFiller);
            this.unicodeFileHeader.SampleLocation = binReader.ReadString(20);

            this.scaleFactor = this.unicodeFileHeader.ScaleFactor;
            this.spectraDetectorType = this.unicodeFileHeader.Detector;

            if (binReader.BaseStream.Position == 4096)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region Data Record Read Functions
        /// <summary>
        /// Reads NumRecords records following the Unicode header. The count is checked against the
        /// remaining bytes first, so a corrupt header cannot cause a huge allocation: with 1000
        /// bytes left, at most 1000 / 18 = 55 records pass. Any failure returns false, leaving the
        /// list partly filled.
        /// </summary>
        private bool ReadSpectraRecords(BinReader binReader)
        {
            // every record takes at least its 18 byte header, so the count cannot exceed what the stream holds
            if ((this.StandardFileHeader2D.NumRecords < 0) ||
                (this.StandardFileHeader2D.NumRecords > (binReader.BaseStream.Length - binReader.BaseStream.Position) / 18))
            {
                return false;
            }

            this.SpectrumRecords = new List<SpectrumRecord>(this.StandardFileHeader2D.NumRecords);

            // for each record
            for (int iRecord = 0; iRecord < this.StandardFileHeader2D.NumRecords; ++iRecord)
            {
                // read it
                SpectrumRecord spectrumRecord = new SpectrumRecord();

                this.ReadSpectraRecordHeader(binReader, spectrumRecord);

                // The header's detector type decides how the 4 info bytes are split.
                if (this.unicodeFileHeader.Detector == SpectraDetectorType.Dad)
                {
                    spectrumRecord.ExposureTime = binReader.ReadLittleEndianInt32();
                }
                else
                {
                    spectrumRecord.ComplementWavelength = binReader.ReadLittleEndianInt16();
                    spectrumRecord.ScanSpeed = binReader.ReadLittleEndianInt16();
                }

                // read the data points
                int arraySize;
                // For integer encodings the point count comes from the wavelength range: from 3800
                // to 8000 in steps of 40 gives 4200 / 40 + 1 = 106, and integer division drops a
                // partial step. A zero step is rejected before it can divide by zero.
                if ((spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierAbsolute) ||
                    (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierCompressed))
                {
                    if (spectrumRecord.WavelengthStep == 0)
                    {
                        return false;
                    }

                    arraySize = (spectrumRecord.WavelengthTo - spectrumRecord.WavelengthFrom) / spectrumRecord.WavelengthStep + 1;
                }
                else
                {
                    // For floats the count comes from the record length instead: (822 - 18 - 4) /
                    // 8 = 100.
                    arraySize = (spectrumRecord.RecordLength - 18 - spectrumRecord.AdditionalInfoLength) / 8;
                }

                // A reversed range or a short record length gives a negative size, which new
                // double[] cannot take, so the read fails here instead.
                if (arraySize < 0)
                {
                    return false;
                }

                spectrumRecord.DataPoints = new double[arraySize];
                // Absolute points are taken as read, with no scale factor.
                if (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierAbsolute)
                {
                    for (int dataPoint = 0; dataPoint < arraySize; ++dataPoint)
                    {
                        spectrumRecord.DataPoints[dataPoint] = Convert.ToDouble(binReader.ReadLittleEndianInt32());
                    }
                }
                else if (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierFloat)
                {
                    binReader.ReadLittleEndianDoubles(spectrumRecord.DataPoints, arraySize, this.unicodeFileHeader.ScaleFactor);
                }
                else if (spectrumRecord.Identifier == SpectrumIdentifier.SpectrumRecordIdentifierCompressed)
                {
                    // Decodes the delta scheme WriteSpectraRecords produces: the marker -32768
                    // introduces an absolute Int32, otherwise the difference is added to the
                    // running value; each result is then multiplied by the scale factor.
                    int previousValue = 0;
                    for (int dataPoint = 0; dataPoint < arraySize; ++dataPoint)
                    {
                        Int16 difference = binReader.ReadLittleEndianInt16();
                        if (difference == -32768)
                        {
                            previousValue = binReader.ReadLittleEndianInt32();
                        }
                        else
                        {
                            previousValue += difference;
                        }
                        spectrumRecord.DataPoints[dataPoint] = Convert.ToDouble(previousValue) * this.unicodeFileHeader.ScaleFactor;
                    }
                }

                this.SpectrumRecords.Add(spectrumRecord);
            }

            // The first record's identifier becomes the encoding for any records added later; an
            // empty file keeps the float default.
            if (this.StandardFileHeader2D.NumRecords > 0)
            {
                this.specIdentifier = this.SpectrumRecords[0].Identifier;
            }

            this.numberOfRecords = this.SpectrumRecords.Count;
            return true;
        }

        /// <summary>
        /// Decodes the 18-byte header from one block; byte 1 is filler and is skipped. BitConverter
        /// uses the machine's byte order, which matches the little-endian file layout on
        /// little-endian hosts.
        /// </summary>
        private void ReadSpectraRecordHeader(BinReader binReader, SpectrumRecord specRec)
        {
            byte[] spectraRecordHeader = binReader.ReadRawBytes(18);
            specRec.Identifier = (SpectrumIdentifier)spectraRecordHeader[0];
            specRec.RecordLength = BitConverter.ToInt16(spectraRecordHeader, 2);
            specRec.RetentionTime = Convert.ToDouble(BitConverter.ToInt32(spectraRecordHeader, 4));
            specRec.WavelengthFrom = BitConverter.ToInt16(spectraRecordHeader, 8);
            specRec.WavelengthTo = BitConverter.ToInt16(spectraRecordHeader, 10);
            specRec.WavelengthStep = BitConverter.ToInt16(spectraRecordHeader, 12);
            specRec.SpecAttribute = (RawSpectrumAttribute)(BitConverter.ToInt16(spectraRecordHeader, 14));
            specRec.AdditionalInfoLength = BitConverter.ToInt16(spectraRecordHeader, 16);
        }
        #endregion

        #region Directory Record Read Functions
        /// <summary>
        /// Reads the directory from the reader's current position: the count is checked against the
        /// remaining bytes at 10 bytes per entry, then the 6-byte header and NumRecords entries are
        /// read. The trailing filler is not read.
        /// </summary>
        private bool ReadSpectraDirectories(BinReader binReader)
        {
            // every directory entry takes 10 bytes, so the count cannot exceed what the stream holds
            if ((this.StandardFileHeader2D.NumRecords < 0) ||
                (this.StandardFileHeader2D.NumRecords > (binReader.BaseStream.Length - binReader.BaseStream.Position) / 10))
            {
                return false;
            }

            this.SpectrumDirectories = new List<SpectrumDirectory>(this.StandardFileHeader2D.NumRecords);

            // Skips the 'D' marker and the filler byte; the marker's value is not checked.
            binReader.SkipChars(1);
            binReader.SkipChars(1);
            this.DirectoryRecordLength = binReader.ReadLittleEndianInt32();

            for (int iRecord = 0; iRecord < this.StandardFileHeader2D.NumRecords; ++iRecord)
            {
                SpectrumDirectory spectrumDirectory = new SpectrumDirectory();
                spectrumDirectory.Offset = binReader.ReadLittleEndianInt32();
                // Retention time is stored as an integer, so it comes back as a whole number.
                spectrumDirectory.RetentionTime = Convert.ToDouble(binReader.ReadLittleEndianInt32());
                spectrumDirectory.SpecAttribute = (RawSpectrumAttribute)binReader.ReadLittleEndianInt16();

                this.SpectrumDirectories.Add(spectrumDirectory);
            }

            return true;
        }
        #endregion
    }

}
