namespace Agilent.CyvaVik.RawData
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// SignalData corresponds to the ChemStation DataFormat V3.4.5 specification
    /// and overrides some definitions
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", "SA1650:ElementDocumentationMustBeSpelledCorrectly", Justification = "Contains ChemStation specific terminology")]
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1126:PrefixCallsCorrectly", Justification = "ever so stupid rule")]
    [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1121:UseBuiltInTypeAlias", Justification = "not appropriate")]
    public class SignalData : HeaderData
    {
        internal const string FileType179 = "179";
        
        /// <summary>
        /// given in msec
        /// </summary>
        internal const float NonEquidistantSignalEndTimeMultiplier = 1000f;
        
        private const int EndOfUnicodeHeaderFiller = 970;
        private UnicodeFileHeader2D u2dFileHeader2DField;
        private SignalInformation2D signalInformation2DField;
        private double[] yValues;
        private double[] xValues;
        private SignalInfoVersion signalInfoVersion;

        /// <summary>
        /// Initializes a new instance of the SignalData class.
        /// </summary>
        public SignalData()
            : base()
        {
            // The standard header is not created here; the base class is expected to provide it,
            // since Read2DSignal reads into it directly.
            this.UnicodeFileHeader2D = new UnicodeFileHeader2D();
            this.SignalInfo = new SignalInformation2D();
            this.XValues = null;
            this.YValues = null;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalData"/> class for header only.
        /// </summary>
        /// <param name="signalInfoType">defines either normal equidistant chrom, chrom with non equidistant sampling or trace</param>
        /// <param name="startTime">start time in s or null</param>
        /// <param name="endTime">end time of the traces in s, for non equidistant chroms and traces in ms</param>
        /// <param name="minSignal">minimum of the y values</param>
        /// <param name="maxSignal">maximum of the y values</param>
        /// <param name="totalNumberOfValues">number of y values, in case of non equidistant chroms and traces also number of x values</param>
        /// <param name="valuesX">the x values, used for non equidistant chroms and traces, can be null</param>
        /// <param name="valuesY">the y values</param>
        internal SignalData(SignalInfoVersion signalInfoType, float? startTime, float endTime, double minSignal, double maxSignal, long totalNumberOfValues, double[] valuesX, double[] valuesY) : base()
        {
            this.signalInfoVersion = signalInfoType;
            // This constructor only fills the fields that Extend2DSignal rewrites in place: record
            // count, times, min and max. It creates no Unicode header, so it is not meant to be
            // passed to Write2DSignal.
            this.StandardFileHeader2D = new StandardFileHeader2D();
            this.SignalInfo = new SignalInformation2D();
            
            // Pair layouts store an x and a y double per point, so the byte count used for
            // NumRecords doubles.
            if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
            {
                // for non equidistant chroms and traces the y values are stored in pairs x,y
                totalNumberOfValues *= 2;
            }

            // Record count in 512-byte blocks, using 6144 header bytes plus 8 bytes per stored
            // double, minus one. The division is integer, so a partial trailing block is dropped.
            // Example: 1000 equidistant values gives (6144 + 8000) / 512 = 27, minus 1 = 26. For
            // pairs the doubled count gives (6144 + 16000) / 512 = 43, minus 1 = 42. Long
            // arithmetic keeps large counts from overflowing before the division.
            this.StandardFileHeader2D.NumRecords = Convert.ToInt32((6144L + totalNumberOfValues * 8L) / 512L) - 1;
            this.StandardFileHeader2D.StartTime = startTime;   // Start time : 32-bit floating point minutes (1.41)
            this.StandardFileHeader2D.EndTime = endTime;
            if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
            {
                // For pair layouts the end time is stored scaled by 1000, matching the x values,
                // which are also multiplied by 1000 when written.
                this.StandardFileHeader2D.EndTime = endTime * NonEquidistantSignalEndTimeMultiplier;
            }
            
            this.StandardFileHeader2D.MaxSignal = Convert.ToSingle(maxSignal);
            this.StandardFileHeader2D.MinSignal = Convert.ToSingle(minSignal);
            this.SignalInfo.Min1 = Convert.ToSingle(minSignal);
            this.SignalInfo.Max1 = Convert.ToSingle(maxSignal);

            this.XValues = valuesX;
            this.YValues = valuesY;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalData"/> class.
        /// </summary>
        /// <param name="metadata">given for quick initialization of fields</param>
        /// <param name="startTime">the start time in min</param>
        /// <param name="endTime">the end time in min</param>
        /// <param name="sampleFrequency">the sample frequency</param>
        /// <param name="signalUnits">the signal units</param>
        /// <param name="signalDescription">the signal description</param>
        /// <param name="slope">slope</param>
        /// <param name="minSignal">the minimum signal</param>
        /// <param name="maxSignal">the maximum signal</param>
        /// <param name="valuesX">the x values</param>
        /// <param name="valuesY">the y values</param>
        internal SignalData(
            SignalInfoVersion signalInfoType, 
            InjectionAcquisitionMetadata metadata, 
            float startTime,
            float endTime,
            double sampleFrequency, 
            string signalUnits, 
            string signalDescription, 
            double slope, 
            double minSignal, 
            double maxSignal, 
            double[] valuesX,
            double[] valuesY) : base(metadata.Location, metadata.SequenceLine, metadata.Replicate)
        {
            this.Create(signalInfoType, startTime, endTime, metadata.SampleName, metadata.RunOperator, metadata.Barcode, metadata.RunDateTime, metadata.AcquisitionMethod, metadata.Location, sampleFrequency, signalUnits, signalDescription, slope, minSignal, maxSignal, valuesX, valuesY);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalData"/> class.
        /// </summary>
        /// <param name="location">sample location</param>
        /// <param name="sequenceLine">sequence line</param>
        /// <param name="replicate">replicate</param>
        /// <param name="startTime">the start time in min</param>
        /// <param name="endTime">the end time in min</param>
        /// <param name="sampleName">the sample name</param>
        /// <param name="runOperator">the operator</param>
        /// <param name="barcode">the barcode</param>
        /// <param name="runDateTime">the date and time</param>
        /// <param name="acquisitionMethod">the method</param>
        /// <param name="sampleFrequency">the sample frequency</param>
        /// <param name="signalUnits">the signal units</param>
        /// <param name="signalDescription">the signal description</param>
        /// <param name="slope">slope</param>
        /// <param name="minSignal">the minimum signal</param>
        /// <param name="maxSignal">the maximum signal</param>
        /// <param name="valuesX">the x values</param>
        /// <param name="valuesY">the y values</param>
        internal SignalData(
            SignalInfoVersion signalInfoType,
            string location,
            short sequenceLine,
            short replicate,
            float startTime,
            float endTime,
            string sampleName,
            string runOperator,
            string barcode,
            DateTime runDateTime,
            string acquisitionMethod,
            double sampleFrequency, 
            string signalUnits, 
            string signalDescription, 
            double slope, 
            double minSignal, 
            double maxSignal, 
            double[] valuesX,
            double[] valuesY) : base(location, sequenceLine, replicate)
        {
            this.Create(signalInfoType, startTime, endTime, sampleName, runOperator, barcode, runDateTime, acquisitionMethod, location, sampleFrequency, signalUnits, signalDescription, slope, minSignal, maxSignal, valuesX, valuesY);
        }

        /// <summary>
        /// Used to distinguish between chromatogram and instrument trace
        /// 5 = chrom (classic)
        /// 6 = instrument trace (classic, not used anymore)
        /// 7 = chrom (new, with x data)
        /// </summary>
        internal enum SignalInfoVersion : int
        {
            Chrom = 5,
            InstrumentTrace = 6,
            NonEquidistantChrom = 7
        }

        public UnicodeFileHeader2D UnicodeFileHeader2D
        {
            get
            {
                return this.u2dFileHeader2DField;
            }

            set
            {
                this.u2dFileHeader2DField = value;
            }
        }

        public SignalInformation2D SignalInfo
        {
            get
            {
                return this.signalInformation2DField;
            }

            set
            {
                this.signalInformation2DField = value;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "keep it simple")]
        public double[] YValues
        {
            get
            {
                return this.yValues;
            }

            set
            {
                this.yValues = value;
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays", Justification = "keep it simple")]
        public double[] XValues
        {
            get
            {
                return this.xValues;
            }

            set
            {
                this.xValues = value;
            }
        }

        /// <summary>
        /// read static filed of a new instance of type SignalData (header and values)
        /// </summary>
        /// <param name="binReader">bin file</param>
        /// <param name="numberOfValues">number of values to be read</param>
        /// <returns>SignalData or null in case of failure</returns>
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", Justification = "keep it simple")]
        public static SignalData Read2DSignal(BinReader binReader, int numberOfValues)
        {
            var signalData = new SignalData();
            
            // Each section is read only if the previous one succeeded, because every reader
            // depends on the stream being at the end of the previous section. The first failure is
            // logged and null is returned.
            bool result = signalData.ReadStandardFileHeader(binReader, FileType179);
            if (result)
            {
                result = signalData.ReadUnicodeFileHeader(binReader);
                if (result)
                {
                    result = signalData.ReadSignalInfo(binReader);
                    if (result)
                    {
                        result = signalData.ReadSignalRecords(binReader, numberOfValues);
                        if (result)
                        {
                            return signalData;
                        }
                        else
                        {
                            RawDataTrace.LogError("SignalData: could not read signal records");
                        }
                    }
                    else
                    {
                        RawDataTrace.LogError("SignalData: could not read signal info");
                    }
                }
                else
                {
                    RawDataTrace.LogError("SignalData: could not read unicode file header");
                }
            }
            else
            {
                RawDataTrace.LogError("SignalData: could not read standard file header");
            }

            return null;
        }

        /// <summary>
        /// read static fields of a new instance of type SignalData (only headers)
        /// </summary>
        /// <param name="binReader">bin file</param>
        /// <returns>meta data or null in case of failure</returns>
        public static RawDataLegacyMetadata ReadLegacyMetadata(BinReader binReader)
        {
            var signalData = new SignalData();
            
            bool result = signalData.ReadStandardFileHeader(binReader, string.Empty);
            if (result)
            {
                result = signalData.ReadUnicodeFileHeader(binReader);
                if (result)
                {
                    result = signalData.ReadSignalInfo(binReader);
                    if (result)
                    {
                        var metadata = new RawDataLegacyMetadata
                        {
                            AcquisitionDateTime = signalData.UnicodeFileHeader2D.DateTime,      // e.g. "11-Oct-11, 12:29:05"
                            AcquisitionMethodName = signalData.UnicodeFileHeader2D.MethodFile,  // e.g. "C:\\CHEM32\\9\\METHODS\\ADVFORM.M"
                            Vial = ConvertClassicChemStationVialNumber(signalData.StandardFileHeader2D.AlsBottle),
                            Barcode = signalData.UnicodeFileHeader2D.Barcode,                   // e.g. "GV-VetC-5-1280 11/14/2011 09:57 AM"
                            Operator = signalData.UnicodeFileHeader2D.Operator,                 // e.g. "GC-System"
                            Replicate = signalData.StandardFileHeader2D.Replicate,
                            SampleName = signalData.UnicodeFileHeader2D.SampleName,             // e.g. "113115PPMCO2alone-b 1-1-01"
                            SeqIndex = signalData.StandardFileHeader2D.SeqIndex,                // is an index and not a line
                            SignalDescription = signalData.UnicodeFileHeader2D.InstModel != "GCI" ? signalData.SignalInfo.SignalDescription : string.Empty   // e.g. "Front Signal (C:\\CHEM32\\1\\DATA\\OL_DIRTY_SAMPLES_09312015\\09240224.D\\FID1A.CH)" or "DATA_NOT_FROM_2D_FILE"
                        };

                        return metadata;
                    }
                    else
                    {
                        RawDataTrace.LogError("SignalData: could not read signal info");
                    }
                }
                else
                {
                    RawDataTrace.LogError("SignalData: could not read unicode file header");
                }
            }
            else
            {
                RawDataTrace.LogError("SignalData: could not read standard file header");
            }

            return null;
        }

        /// <summary>
        /// write fields of this instance of type SignalData (incl. values)
        /// </summary>
        /// <param name="binWriter">already open bin file for write</param>
        /// <returns>success</returns>
        public bool Write2DSignal(BinWriter binWriter)
        {
            // Sections must be written in file order: standard header, Unicode header to 4096,
            // signal info to 6144, then values. Each step runs only after the previous one
            // succeeded.
            bool result = this.WriteStandardFileHeader(binWriter, FileType179);
            if (result)
            {
                result = this.WriteUnicodeFileHeader(binWriter);
                if (result)
                { 
                    result = this.WriteSignalInfo(binWriter);
                    if (result)
                    {
                        result = this.WriteSignalRecords(binWriter);
                        if (!result)
                        {
                            RawDataTrace.LogError("SignalData: could not write signal records");
                        }
                    }
                    else
                    {
                        RawDataTrace.LogError("SignalData: could not write signal info");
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

            return result;
        }

        /// <summary>
        /// extend fields of this instance of type SignalData (header info and signal records)
        /// </summary>
        /// <param name="binWriter">already open bin file for write</param>
        /// <returns>success</returns>
        public bool Extend2DSignal(BinWriter binWriter)
        {
            // Extending rewrites the header fields first and appends values last. The header
            // values come from this instance, so they must already describe the whole file after
            // the append, not just the new chunk.
            bool result = this.AdjustStandardFileHeader(binWriter);
            if (result)
            {
                result = this.AdjustSignalInfo(binWriter);
                if (result)
                {
                    result = this.ExtendSignalRecords(binWriter);
                    if (!result)
                    {
                        RawDataTrace.LogError("SignalData: could not extend signal records");
                    }
                }
                else
                {
                    RawDataTrace.LogError("SignalDate: could not adjust signal info");
                }
            }
            else
            {
                RawDataTrace.LogError("SignalData: could not adjust standard file header");
            }

            return result;
        }

        /// <summary>
        /// adjust the classic ChemStation vial number
        /// </summary>
        /// <param name="vial">the classic ChemStation vial number</param>
        /// <returns>the common vial number about which the result can be transformed</returns>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "that's the way Classic ChemStation does it")]
        internal static string ConvertClassicChemStationVialNumber(int vial)
        {
            string result = Convert.ToString(vial, CultureInfo.InvariantCulture);
            // Small vial numbers are returned unchanged as decimal text. Larger ones are split
            // into rack, plate letter and coordinate, and only racks 1 and 2 get the
            // "P{rack}-{plate}-{coordinate}" form with a two-digit coordinate. Other racks fall
            // back to the plain number.
            if (vial >= FileOffsetEndOfUnicodeHeader)
            {
                // vial is passed as RACK-PLATE-coordinate
                int rack = vial / FileOffsetEndOfUnicodeHeader;
                // Plate letter counts from 'A', one letter per 64 positions of the remainder. The
                // coordinate is the position within that plate, counted from 1.
                char plate = Convert.ToChar(((vial % FileOffsetEndOfUnicodeHeader) / 64) + 'A');
                int coordinate = ((vial % FileOffsetEndOfUnicodeHeader) % 64) + 1;
                if (rack > 0 && rack < 3)
                {
                    result = string.Format(
                        CultureInfo.InvariantCulture,
                        "P{0}-{1}-{2:d2}",
                        rack,
                        plate,
                        coordinate);
                }
            }

            return result;
        }

        /// <summary>
        /// needed to duplicate functionality for read and write betweem classic 2D and 179
        /// not exact replacement, exception for zero
        /// </summary>
        /// <param name="sampleFrequency">the sample frequency in Hz</param>
        /// <returns>the value for the 32 bit value of Bunchpower, where 16 bits encode a time base factor, the other 16 bits encode the sample frequency</returns>
        internal static int MakeBunchPower(double sampleFrequency)
        {
            short timeBase;

            //// this formula is used compared to classic 2D, which adapts for zero, but it also makes sense
               if (sampleFrequency < 6)
               {
                   timeBase = 10000;
               }
               else if (sampleFrequency < 65)
               {
                   timeBase = 1000;
               }
               else if (sampleFrequency < 655)
               {
                   timeBase = 100;
               }
               else if (sampleFrequency < 6553)
               {
                   timeBase = 10;
               }
               else
               {
                   timeBase = 1;
               }
               
               // The high 16 bits hold the time base and the low 16 bits hold frequency times time
               // base. Example: 20 Hz gives time base 1000 and low part 20000, so the result is
               // (1000 << 16) + 20000. Read back, 1000 * 1000 / 20000 = 50, which is the sample
               // interval in ms. The thresholds keep the low part below 65536: 6 * 10000 = 60000,
               // 65 * 1000 = 65000, 655 * 100 = 65500, 6553 * 10 = 65530. A frequency of 0 yields
               // a low part of 0.
               return (timeBase << 16) + Convert.ToInt32(sampleFrequency * timeBase);
        }

        /// <summary>
        /// create a new SignalData instance such that it can be written to a file
        /// only necessary fields are set, others are left with no or dummy values
        /// </summary>
        /// <param name="signalInfoType">defines either normal equidistant chrom, chrom with non equidistant sampling or trace</param>
        /// <param name="startTime">the start time in min</param>
        /// <param name="endTime">the end time in min</param>
        /// <param name="sampleName">the sample name</param>
        /// <param name="runOperator">the operator</param>
        /// <param name="barcode">the barcode</param>
        /// <param name="runDateTime">the date and time</param>
        /// <param name="acquisitionMethod">the method</param>
        /// <param name="location">physical location of the liquid handling system equivalent, not the 2D stage position => XYZ</param>
        /// <param name="sampleFrequency">the sample frequency</param>
        /// <param name="signalUnits">the signal units</param>
        /// <param name="signalDescription">the signal description</param>
        /// <param name="slope">slope</param>
        /// <param name="minSignal">the minimum signal</param>
        /// <param name="maxSignal">the maximum signal</param>
        /// <param name="valuesX">the x values</param>
        /// <param name="valuesY">the y values</param>
        internal void Create(
            SignalInfoVersion signalInfoType, 
            float startTime, 
            float endTime, 
            string sampleName,
            string runOperator,
            string barcode,
            DateTime runDateTime,
            string acquisitionMethod,
            string location,
            double sampleFrequency, 
            string signalUnits, 
            string signalDescription, 
            double slope, 
            double minSignal, 
            double maxSignal,
            double[] valuesX,
            double[] valuesY)
        {
            this.signalInfoVersion = signalInfoType;
            this.UnicodeFileHeader2D = new UnicodeFileHeader2D();
            this.SignalInfo = new SignalInformation2D();
            this.XValues = valuesX;
            this.YValues = valuesY;
            // The rate is encoded once here and stored in BunchPower1. WriteSignalRecords decodes
            // it again to decide whether any values are written.
            int bunchPower = MakeBunchPower(sampleFrequency);

            // standard header
            this.StandardFileHeader2D.FileType = 179;   // see spec
            this.StandardFileHeader2D.DirEntType = 0;
            this.StandardFileHeader2D.DirOffset = 0;
            this.StandardFileHeader2D.DataOffset = 13;
            int totalNumberOfValues = 0;
            // A null YValues counts as zero values. The header then describes an empty signal, and
            // WriteSignalRecords writes no records.
            if (this.YValues != null)
            {
                totalNumberOfValues = this.YValues.Length;
            }

            if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
            {
                // for non equidistant chroms and traces the y values are stored in pairs x,y
                totalNumberOfValues *= 2;
            }

            // Same block count as the header-only constructor, but computed in int, so a very
            // large value count can overflow before the division.
            this.StandardFileHeader2D.NumRecords = Convert.ToInt32((FileOffsetEndOfSignalInfo + totalNumberOfValues * 8) / 512) - 1;
            this.StandardFileHeader2D.StartTime = startTime;           // Start time : 32-bit floating point minutes (1.41)
            this.StandardFileHeader2D.EndTime = endTime;
            if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
            {
                this.StandardFileHeader2D.EndTime = endTime * NonEquidistantSignalEndTimeMultiplier;
            }

            this.StandardFileHeader2D.MaxSignal = Convert.ToSingle(maxSignal);
            this.StandardFileHeader2D.MinSignal = Convert.ToSingle(minSignal);
            this.StandardFileHeader2D.MaxY = Convert.ToSingle(maxSignal);
            this.StandardFileHeader2D.MinY = Convert.ToSingle(minSignal);

            // unicode file header
            this.UnicodeFileHeader2D.HeaderSize = FileOffsetEndOfUnicodeHeader;
            // Header version 1 is the layout with the fixed filler used in WriteUnicodeFileHeader.
            this.UnicodeFileHeader2D.HeaderVersion = 1;                             // 1: special filler of length 970 ...
            this.UnicodeFileHeader2D.FileNum = FileType179;
            this.UnicodeFileHeader2D.File = "OL DATA FILE";
            this.UnicodeFileHeader2D.SampleName = sampleName;
            this.UnicodeFileHeader2D.Barcode = barcode;
            this.UnicodeFileHeader2D.Operator = runOperator;
            // Invariant culture gives English month abbreviations, for example "11-Oct-11,
            // 12:29:05", whatever the machine locale.
            this.UnicodeFileHeader2D.DateTime = runDateTime.ToString("dd-MMM-yy, HH:mm:ss", CultureInfo.InvariantCulture);
            this.UnicodeFileHeader2D.InstModel = string.Empty;
            this.UnicodeFileHeader2D.Inlet = string.Empty;
            this.UnicodeFileHeader2D.MethodFile = acquisitionMethod;
            this.UnicodeFileHeader2D.SampleLocation = location;

            // signal info
            this.SignalInfo.HeaderSize = 2048;                              // always 2048
            this.SignalInfo.HeaderVersion = 1;                              // always 1
            this.SignalInfo.Present1 = 1;                                   // 1 or 0 = signal 1 present or not
            this.SignalInfo.WordAlign1 = 0;                                 // always 0
            this.SignalInfo.Detector1 = -1;                                 // always -1
            this.SignalInfo.Method1 = 0;                                    // always 0
            // Zero1 takes the first y value, or 0 when there are no values.
            if (valuesY != null && valuesY.Length > 0)
            {
                this.SignalInfo.Zero1 = Convert.ToSingle(valuesY[0]);       // signal1.MinY
            }
            else
            {
                this.SignalInfo.Zero1 = 0;
            }

            this.SignalInfo.Min1 = Convert.ToSingle(minSignal);             // signal1.MinY
            this.SignalInfo.Max1 = Convert.ToSingle(maxSignal);             // signal1.MaxY
            this.SignalInfo.BunchPower1 = bunchPower;                       // sample rate / 2^16
            this.SignalInfo.PeakWidth1 = 0;                                 // always 0
            // Stores the layout version that ReadSignalInfo later uses to choose between single
            // values and (x, y) pairs.
            this.SignalInfo.Version1 = Convert.ToInt32(signalInfoType, CultureInfo.InvariantCulture); // 5 = chrom (classic), 6 = instrument trace (classic, not used anymore), 7 = chrom (new, with x data)
            this.SignalInfo.Present2 = 0;                                   // 0 = no second signal data
            this.SignalInfo.WordAlign2 = 0;                                 // always 0
            this.SignalInfo.Detector2 = 0;                                  // always 0
            this.SignalInfo.Method2 = 0;                                    // always 0
            this.SignalInfo.Zero2 = 0;                                      // always 0
            this.SignalInfo.Min2 = 0;                                       // always 0
            this.SignalInfo.Max2 = 0;                                       // always 0
            this.SignalInfo.BunchPower2 = 0;                                // always 0
            this.SignalInfo.PeakWidth2 = 0;                                 // always 0
            this.SignalInfo.Version2 = 0;                                   // always 0
            // The field is written with a fixed width of 20 in WriteSignalInfo.
            this.SignalInfo.Units = signalUnits;                            // signal unit like "mAU" or "pA" maximum 10 characters
            // The field is written with a fixed width of 255 in WriteSignalInfo.
            this.SignalInfo.SignalDescription = signalDescription;          // signal description like "A; WO; Services 120214; 0" maximum 34 characters
            this.SignalInfo.Intercept = 0;                                  // 64 bit floating point
            this.SignalInfo.Slope = slope;                                  // 64 bit floating point
            this.SignalInfo.SignalDataType = 0;                             // always 0
        }

        /// <summary>
        /// Writes the Unicode header section field by field in its fixed layout. The fields are
        /// consecutive and each string has a fixed width, so the order and widths here must match
        /// ReadUnicodeFileHeader exactly.
        /// </summary>
        private bool WriteUnicodeFileHeader(BinWriter binWriter)
        {
            binWriter.WriteBigEndianInt32(this.UnicodeFileHeader2D.HeaderSize);
            binWriter.WriteBigEndianInt32(this.UnicodeFileHeader2D.HeaderVersion);
            binWriter.WriteString(this.UnicodeFileHeader2D.FileNum, 10);
            binWriter.WriteString(this.UnicodeFileHeader2D.File, 255);
            binWriter.WriteString(this.UnicodeFileHeader2D.SampleName, 255);
            binWriter.WriteString(this.UnicodeFileHeader2D.Barcode, 255);
            binWriter.WriteString(this.UnicodeFileHeader2D.Operator, 255);
            binWriter.WriteString(this.UnicodeFileHeader2D.DateTime, 50);
            binWriter.WriteString(this.UnicodeFileHeader2D.InstModel, 20);
            binWriter.WriteString(this.UnicodeFileHeader2D.Inlet, 20);
            binWriter.WriteString(this.UnicodeFileHeader2D.MethodFile, 255);
            binWriter.WriteFiller(EndOfUnicodeHeaderFiller);
            binWriter.WriteString(this.UnicodeFileHeader2D.SampleLocation, 20);
            // The section must end at byte offset 4096. Changing any width above, or the filler
            // length, makes this check fail and the whole write reports failure.
            if (binWriter.BaseStream.Position == 4096L)
            {
                return true;
            }

            return false;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed")]
        private bool WriteSignalInfo(BinWriter binWriter)
        {
            binWriter.WriteBigEndianInt32(this.SignalInfo.HeaderSize);
            binWriter.WriteBigEndianInt32(this.SignalInfo.HeaderVersion);
            binWriter.Write(this.SignalInfo.Present1);
            binWriter.Write(this.SignalInfo.WordAlign1);
            binWriter.WriteBigEndianInt16(this.SignalInfo.Detector1);
            binWriter.WriteBigEndianInt16(this.SignalInfo.Method1);
            binWriter.WriteBigEndianFloat(this.SignalInfo.Zero1);
            binWriter.WriteBigEndianFloat(this.SignalInfo.Min1);
            binWriter.WriteBigEndianFloat(this.SignalInfo.Max1);
            binWriter.WriteBigEndianInt32(this.SignalInfo.BunchPower1);
            binWriter.WriteBigEndianDouble(this.SignalInfo.PeakWidth1);
            binWriter.WriteBigEndianInt32(this.SignalInfo.Version1);
            binWriter.Write(this.SignalInfo.Present2);
            binWriter.Write(this.SignalInfo.WordAlign2);
            binWriter.WriteBigEndianInt16(this.SignalInfo.Detector2);
            binWriter.WriteBigEndianInt16(this.SignalInfo.Method2);
            // Unlike signal 1, the zero, min and max of signal 2 are written as 32-bit integers.
            // ReadSignalInfo reads them the same way, so both must change together.
            binWriter.WriteBigEndianInt32(this.SignalInfo.Zero2);
            binWriter.WriteBigEndianInt32(this.SignalInfo.Min2);
            binWriter.WriteBigEndianInt32(this.SignalInfo.Max2);
            binWriter.WriteBigEndianInt32(this.SignalInfo.BunchPower2);
            binWriter.WriteBigEndianDouble(this.SignalInfo.PeakWidth2);
            binWriter.WriteBigEndianInt32(this.SignalInfo.Version2);
            binWriter.WriteString(this.SignalInfo.Units, 20);
            binWriter.WriteString(this.SignalInfo.SignalDescription, 255);
            binWriter.WriteBigEndianDouble(this.SignalInfo.Intercept);
            binWriter.WriteBigEndianDouble(this.SignalInfo.Slope);
            binWriter.WriteFiller(784);     // reserved
            binWriter.WriteBigEndianInt16(this.SignalInfo.SignalDataType);
            binWriter.WriteFiller(618);     // reserved
            // The signal info section must end at byte offset 6144, where the value records begin.
            // Both reserved fillers count towards this total, so resizing one needs a matching
            // change to the other or to a field.
            if (binWriter.BaseStream.Position == 6144L)
            {
                return true;
            }

            return false;
        }

        private bool WriteSignalRecords(BinWriter binWriter)
        {
            if (this.YValues != null)
            {
                // BunchPower is not 2^16, but starting with ChemStation B.01.03 it
                // is 10^4, 10^3, 10^2, 10^1, 10^0 depending on the number of digits required to express the value of the entire rate in data points / min
                // C.01.01 writes zeroes if no signal data is present. Standard is writing a " ", good that it doesn't!

                // When an md file is created and saved, nothing is explicitly set for BunchPower1
                
                double bunchPowerNumerator = Convert.ToDouble(this.SignalInfo.BunchPower1 >> 16);        // shift by 16
                // Splits BunchPower1 back into time base (high bits) and scaled frequency (low
                // bits). With a low part of 0, for example from a frequency of 0, the rate stays 0
                // and no records are written at all.
                double bunchPowerDenominator = Convert.ToDouble(this.SignalInfo.BunchPower1 & 0x0000FFFF);   // take the lower 16 bits
                double sampleRate = 0;
                if (bunchPowerDenominator > 0)
                {
                    sampleRate = (1000 * bunchPowerNumerator) / bunchPowerDenominator;
                }

                // Values are only written when a positive rate can be derived from BunchPower1.
                // Otherwise the file ends after the headers even if YValues holds data.
                if (sampleRate > 0)
                {
                    for (int i = 0; i < this.YValues.Length; i++)
                    {
                        // tick size is 1 ms
                        if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
                        {
                            // For pair layouts XValues must be non-null and at least as long as
                            // YValues. The x value precedes its y value, and both are
                            // little-endian, unlike the big-endian headers.
                            binWriter.WriteLittleEndianDouble(this.XValues[i] * NonEquidistantSignalEndTimeMultiplier);
                        }

                        binWriter.WriteLittleEndianDouble(this.YValues[i]);
                    }
                }
            }

            return true;
        }

        private bool AdjustStandardFileHeader(BinWriter binWriter)
        {
            // Overwrites the header fields in place, starting at the record count. NumRecords,
            // StartTime, EndTime, MaxSignal and MinSignal are consecutive in the file, so the
            // write order here must not change.
            binWriter.Seek(FileOffsetStandardHeaderNumRecords, SeekOrigin.Begin);
            binWriter.WriteBigEndianInt32(this.StandardFileHeader2D.NumRecords);
            if (this.StandardFileHeader2D.StartTime.HasValue)
            {
                binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.StartTime.Value);
            }
            else
            {
                // A null start time leaves the value already in the file untouched. Skipping the 4
                // bytes keeps the following fields at their offsets.
                binWriter.Seek(4, SeekOrigin.Current);               // because it should not be overwritten
            }
            
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.EndTime);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.MaxSignal);
            binWriter.WriteBigEndianFloat(this.StandardFileHeader2D.MinSignal);
            return true;
        }

        private bool AdjustSignalInfo(BinWriter binWriter)
        {
            // Only Min1 and Max1 are refreshed on extend. They sit next to each other, so Max1
            // must follow Min1 directly.
            binWriter.Seek(FileOffsetSignalInfoMin1, SeekOrigin.Begin);
            binWriter.WriteBigEndianFloat(this.SignalInfo.Min1);
            binWriter.WriteBigEndianFloat(this.SignalInfo.Max1);
            return true;
        }

        private bool ExtendSignalRecords(BinWriter binWriter)
        {
            if (this.YValues != null)
            {
                // when doing direct api (create, append, append, append, appendchunked)
                binWriter.Seek(0, SeekOrigin.End);

                for (int i = 0; i < this.YValues.Length; i++)
                {
                    // tick size is 1 ms
                    if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
                    {
                        // Same record layout as WriteSignalRecords, so extended data reads back
                        // the same way. For pair layouts XValues must cover every index of
                        // YValues.
                        binWriter.WriteLittleEndianDouble(this.XValues[i] * NonEquidistantSignalEndTimeMultiplier);
                    }

                    binWriter.WriteLittleEndianDouble(this.YValues[i]);
                }
            }

            return true;
        }

        private bool ReadUnicodeFileHeader(BinReader binReader)
        {
            this.UnicodeFileHeader2D.HeaderSize = binReader.ReadBigEndianInt32();
            this.UnicodeFileHeader2D.HeaderVersion = binReader.ReadBigEndianInt32();
            this.UnicodeFileHeader2D.FileNum = binReader.ReadString(10);
            this.UnicodeFileHeader2D.File = binReader.ReadString(255);
            this.UnicodeFileHeader2D.SampleName = binReader.ReadString(255);
            this.UnicodeFileHeader2D.Barcode = binReader.ReadString(255);
            this.UnicodeFileHeader2D.Operator = binReader.ReadString(255);
            this.UnicodeFileHeader2D.DateTime = binReader.ReadString(50);
            this.UnicodeFileHeader2D.InstModel = binReader.ReadString(20);
            this.UnicodeFileHeader2D.Inlet = binReader.ReadString(20);
            this.UnicodeFileHeader2D.MethodFile = binReader.ReadString(255);
            binReader.SkipChars(EndOfUnicodeHeaderFiller);
            this.UnicodeFileHeader2D.SampleLocation = binReader.ReadString(20);
            // Mirrors the end-of-section check in WriteUnicodeFileHeader. The signal info is
            // expected to start exactly at 4096.
            if (binReader.BaseStream.Position == 4096L)
            {
                return true;
            }

            return false;
        }
     
        private bool ReadSignalInfo(BinReader binReader)
        {
            this.SignalInfo.HeaderSize = binReader.ReadBigEndianInt32();
            this.SignalInfo.HeaderVersion = binReader.ReadBigEndianInt32();
            this.SignalInfo.Present1 = binReader.ReadByte();
            this.SignalInfo.WordAlign1 = binReader.ReadByte();
            this.SignalInfo.Detector1 = binReader.ReadBigEndianInt16();
            this.SignalInfo.Method1 = binReader.ReadBigEndianInt16();
            this.SignalInfo.Zero1 = binReader.ReadBigEndianFloat();
            this.SignalInfo.Min1 = binReader.ReadBigEndianFloat();
            this.SignalInfo.Max1 = binReader.ReadBigEndianFloat();
            this.SignalInfo.BunchPower1 = binReader.ReadBigEndianInt32();
            this.SignalInfo.PeakWidth1 = binReader.ReadBigEndianDouble();
            this.SignalInfo.Version1 = binReader.ReadBigEndianInt32();
            // The version read here decides later whether each record is an (x, y) pair or a
            // single y value. That is why ReadSignalInfo must run before ReadSignalRecords.
            this.signalInfoVersion = (SignalInfoVersion)this.SignalInfo.Version1;
            this.SignalInfo.Present2 = binReader.ReadByte();
            this.SignalInfo.WordAlign2 = binReader.ReadByte();
            this.SignalInfo.Detector2 = binReader.ReadBigEndianInt16();
            this.SignalInfo.Method2 = binReader.ReadBigEndianInt16();
            this.SignalInfo.Zero2 = binReader.ReadBigEndianInt32();
            this.SignalInfo.Min2 = binReader.ReadBigEndianInt32();
            this.SignalInfo.Max2 = binReader.ReadBigEndianInt32();
            this.SignalInfo.BunchPower2 = binReader.ReadBigEndianInt32();
            this.SignalInfo.PeakWidth2 = binReader.ReadBigEndianDouble();
            this.SignalInfo.Version2 = binReader.ReadBigEndianInt32();
            this.SignalInfo.Units = binReader.ReadString(20);
            this.SignalInfo.SignalDescription = binReader.ReadString(255);
            this.SignalInfo.Intercept = binReader.ReadBigEndianDouble();
            this.SignalInfo.Slope = binReader.ReadBigEndianDouble();
            // Skips the reserved bytes by seeking instead of reading them. Their lengths must
            // match the fillers in WriteSignalInfo.
            binReader.BaseStream.Seek(784, SeekOrigin.Current); // reserved
            this.SignalInfo.SignalDataType = binReader.ReadBigEndianInt16();
            binReader.BaseStream.Seek(618, SeekOrigin.Current); // reserved
            // Mirrors the end-of-section check in WriteSignalInfo. A file whose signal info does
            // not end at 6144 is rejected before any values are read.
            if (binReader.BaseStream.Position == 6144L)
            {
                return true;
            }

            return false;
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Reviewed")]
        private bool ReadSignalRecords(BinReader binReader, int numberOfValues)
        {
            int numberToRead;
                
            // BunchPower is not 2^16, but starting with ChemStation B.01.03 it
            // is 10^4, 10^3, 10^2, 10^1, 10^0 depending on the number of digits required to express the value of the entire rate in data points / min
            // C.01.01 writes zeroes if no signal data is present. Standard is writing a " ", good that it doesn't!
            
            // When an md file is created and saved, nothing is explicitly set for BunchPower1
                
            double bunchPowerNumerator = Convert.ToDouble(this.SignalInfo.BunchPower1 >> 16);        // shift by 16
            double bunchPowerDenominator = Convert.ToDouble(this.SignalInfo.BunchPower1 & 0x0000FFFF);   // take the lower 16 bits
            double sampleRate = 0;
            if (bunchPowerDenominator > 0)
            {
                sampleRate = (1000 * bunchPowerNumerator) / bunchPowerDenominator;
            }
                
            if (sampleRate > 0)
            {
                // Expected point count is the time span divided by the derived rate. A NaN or
                // negative result is tolerated only when the caller supplies its own count.
                double numberOfPoints = (this.StandardFileHeader2D.EndTime - (this.StandardFileHeader2D.StartTime.HasValue ? this.StandardFileHeader2D.StartTime.Value : 0)) / sampleRate;
                double roundedNumberOfPoints = Math.Round(numberOfPoints, MidpointRounding.AwayFromZero);
                if (double.IsNaN(roundedNumberOfPoints) || roundedNumberOfPoints < 0)
                {
                    if (numberOfValues == 0)
                    {
                        RawDataTrace.LogError("ReadSignalRecords: invalid time range in header");
                        return false;
                    }

                    roundedNumberOfPoints = 0;
                }

                // Clamps the count so the conversion to int cannot overflow on an extreme time
                // span.
                numberToRead = (int)Math.Min(roundedNumberOfPoints, int.MaxValue);
            }
            else
            {
                if (numberOfValues == 0)
                {
                    RawDataTrace.LogError("ReadSignalRecords: numberToRead = 0");
                    return false;
                }

                numberToRead = numberOfValues;
            }
                
            // A caller-supplied nonzero count always wins over the count computed from the header.
            // A mismatch is only logged.
            if (numberOfValues != 0)
            {
                if (numberToRead != numberOfValues)
                {
                    RawDataTrace.LogVerbose(string.Format(CultureInfo.InvariantCulture, "ReadSignalRecords: number of samples calculated {0} received {1}", numberToRead, numberOfValues));
                }

                numberToRead = numberOfValues;
            }

            if (numberOfValues == 0)
            {
                // When the header count is used, it is capped by the bytes left in the stream: 16
                // bytes per pair or 8 per single value. A truncated file then yields fewer values
                // instead of an oversized array.
                long bytesPerPoint = (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom) ? 16L : 8L;
                long availablePoints = Math.Max(0L, binReader.BaseStream.Length - binReader.BaseStream.Position) / bytesPerPoint;
                if (numberToRead > availablePoints)
                {
                    RawDataTrace.LogWarning("ReadSignalRecords: not enough data found");
                    numberToRead = (int)availablePoints;
                }
            }

            // some signals deviate from specification in that point values are double (x,y) ... might be DA or UV trace
            if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
            {
                this.XValues = new double[numberToRead];
            }

            this.YValues = new double[numberToRead];

            int i;
            if (numberOfValues == 0)
            {
                // initial reading will not care to count
                // read remaining data
                i = 0;
                // Reads until end of stream. Extra records beyond the expected count are dropped
                // but still count as success. A short stream leaves trailing zeros in the arrays
                // and only logs a warning.
                while (binReader.BaseStream.Position < binReader.BaseStream.Length)
                {
                    if (i >= numberToRead)
                    {
                        RawDataTrace.LogWarning("ReadSignalRecords: more data found than expected, remaining data dropped");
                        return true;
                    }

                    // tick size is 1 ms, so transform
                    if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
                    {
                        // X values are returned as stored, still in the 1000-scaled units written
                        // by WriteSignalRecords.
                        this.XValues[i] = binReader.ReadLittleEndianDouble();
                    }

                    this.YValues[i++] = binReader.ReadLittleEndianDouble();
                }

                if (i != numberToRead)
                {
                    RawDataTrace.LogWarning("ReadSignalRecords: not enough data found");
                }
            }
            else
            {
                // read remaining data
                if (this.signalInfoVersion == SignalInfoVersion.InstrumentTrace || this.signalInfoVersion == SignalInfoVersion.NonEquidistantChrom)
                {
                    // With an explicit count, exactly that many records are read in one call, with
                    // no check against the remaining stream length.
                    binReader.ReadLittleEndianDoubles(this.XValues, this.YValues, numberToRead);
                }
                else
                {
                    binReader.ReadLittleEndianDoubles(this.YValues, numberToRead);
                }
            }

            return true;
        }
    }
}
