namespace Agilent.CyvaVik.RawData
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;

    /// <summary>
    /// Opens and reads a raw data file (*.dx).
    /// </summary>
    public sealed class RawDataReader : IDisposable
    {
        /// <summary>
        /// Catalogue of signals loaded once by the constructor. It is never null after construction
        /// succeeds, because the constructor throws when loading yields null.
        /// </summary>
        private readonly RawMetadata rawMetadata;

        /// <summary>
        /// represents access to raw data file.
        /// </summary>
        private readonly PackageReader packageReader;

        /// <summary>
        ///  Load metadata and Create packagereader to read raw data.
        /// </summary>
        /// <param name="fileStream">The raw data file stream which contains raw data. Must not be null.</param>
        public RawDataReader(Stream fileStream)
        {
            // A null stream is rejected with ArgumentException rather than ArgumentNullException.
            // Callers that catch by type must catch ArgumentException.
            if (fileStream != null)
            {
                this.packageReader = new PackageReader(fileStream);
                // The metadata is loaded before any signal read, because every read resolves its
                // trace id through this catalogue to find the signal type and value count.
                this.rawMetadata = this.packageReader.LoadMetadata();
                // A package without readable metadata is treated as a format error. The package
                // reader is already open at this point and is not closed before the throw.
                if (this.rawMetadata == null)
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "could not load metadata"));
                    throw new System.IO.FileFormatException("could not load metadata");
                }
            }
            else
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "fileStream is null"));
                throw new System.ArgumentException("fileStream is null");
            }
        }

        /// <summary>
        /// Gets the injection acquisition metadata of the raw data file.
        /// </summary>
        public InjectionAcquisitionMetadata InjectionAcquisitionMetadata
        {
            get
            {
                // This check never succeeds after a normal construction. It keeps the getter from
                // throwing and returns null instead.
                if (this.rawMetadata == null)
                {
                    RawDataTrace.LogWarning(string.Format(CultureInfo.InvariantCulture, "RawMetaData is null"));
                    return null;
                }

                return this.rawMetadata.InjectionAcquisitionMetadata;
            }
        }

        /// <summary>
        /// Gets the list of signals in the metadata.
        /// All signals and spectra are returned.
        /// </summary>
        public List<SignalMetadata> Signals
        {
            get
            {
                // Returns a new list on each call, so callers may change it without affecting the
                // catalogue. The order follows the dictionary enumeration and is not sorted by
                // trace id.
                return new List<SignalMetadata>(this.rawMetadata.Signals.Values);
            }
        }

        /// <summary>
        /// Open an unpackaged legacy raw data file and read meta data(legacy type).
        /// </summary>
        /// <param name="fileStream">The raw data file stream which contains raw data.Must not be null.</param>
        /// <returns>LegacyMetadata</returns>
        public static RawDataLegacyMetadata ReadLegacyMetadata(Stream fileStream)
        {
            if (fileStream == null)
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "fileStream is null"));
                throw new System.ArgumentException("fileStream is null");
            }

            // read legacy metadata, used for LC instrument controller
            BinReader binReader = new BinReader(fileStream);
            // Rewinds to the start because the caller's stream may already have been read. The
            // stream must be seekable or Seek throws.
            binReader.BaseStream.Seek(0, SeekOrigin.Begin);
            // The stream is not wrapped in a using block. It stays open and remains owned by the
            // caller.
            return SignalData.ReadLegacyMetadata(binReader);
        }
        
        /// <summary>
        /// Reads the signal metadata from the *.acm file.
        /// </summary>
        /// <param name="traceId">MUST exist.</param>
        /// <returns>Signal Metadata</returns>
        public SignalMetadata ReadSignalMetadata(string traceId)
        {
            if (this.rawMetadata == null)
            {
                RawDataTrace.LogWarning(string.Format(CultureInfo.InvariantCulture, "RawMetaData is null"));
                return null;
            }

            // Unknown trace ids give null rather than an exception, despite the documented
            // requirement that the id must exist.
            return this.rawMetadata.GetSignalMetadata(traceId);
        }

        /// <summary>
        /// Reads a signal from the data.
        /// </summary>
        /// <remarks>
        /// Sample usage:
        ///     IRawData signalData = rawDataReader.ReadSignal("uv12");
        ///     RawData2DSignal rawData2DSignal = signalData as RawData2DSignal;
        ///     RawDataSpectra rawDataSpectra = signalData as RawDataSpectra;
        /// </remarks>
        /// <param name="traceId">name of the signal</param>
        public IRawData ReadSignal(string traceId)
        {
            if (this.packageReader != null)
            {
                // Dispatch depends only on the catalogue's TypeOfSignal. A trace id missing from
                // the catalogue yields null, and so does a signal type outside the five handled
                // here.
                SignalMetadata signalMetadata = this.rawMetadata.GetSignalMetadata(traceId);
                if (signalMetadata != null)
                {
                    if (signalMetadata.TypeOfSignal == SignalType.Signal2D)
                    {
                        return this.ReadRawData2DSignal(signalMetadata);
                    }
                    else if (signalMetadata.TypeOfSignal == SignalType.Spectra3D)
                    {
                        return this.ReadRawDataSpectra(signalMetadata);
                    }
                    else if (signalMetadata.TypeOfSignal == SignalType.InstrumentTrace)
                    {
                        return this.ReadRawDataInstrumentTrace(signalMetadata);
                    }
                    else if (signalMetadata.TypeOfSignal == SignalType.SignalNonEquidistant2D)
                    {
                        return this.ReadRawDataNonEquidistantSignal(signalMetadata);
                    }
                    else if (signalMetadata.TypeOfSignal == SignalType.GenericAnalyticalResults)
                    {
                        return this.ReadRawDataGenericResults(signalMetadata);
                    }
                    else
                    {
                        RawDataTrace.LogWarning(string.Format(CultureInfo.InvariantCulture, "TypeOfSignal not recognized"));
                        return null;
                    }
                }

                RawDataTrace.LogWarning(string.Format(CultureInfo.InvariantCulture, "SignalMetadata not found"));
                return null;
            }

            RawDataTrace.LogError("RawDataReader: could not return signal, packagereader not given");
            return null;
        }

        /// <summary>
        /// Reads the AcquisitionMethod stream from the the data.
        /// </summary>
        /// <returns>Stream with the generic part</returns>
        public Stream ReadAcquisitionMethod()
        {
            // The part name is passed through unchanged to the package reader; it must match the
            // name stored in the package.
            return this.ReadGenericPart("AcquisitionMethod");
        }

        /// <summary>
        /// Reads the InstrumentConfiguration stream from the the data.
        /// </summary>
        /// <returns>Stream with the generic part</returns>
        public Stream ReadInstrumentConfiguration()
        {
            return this.ReadGenericPart("InstrumentConfiguration");
        }

        /// <summary>
        /// Dispose package reader.
        /// </summary>
        public void Dispose()
        {
            // Dispose only closes the package reader. Calling any read method after Dispose goes
            // to a closed reader.
            if (this.packageReader != null)
            {
                this.packageReader.Close();
            }
        }

        /// <summary>
        /// Reads a 2D signal from an unpackaged file.
        /// </summary>
        /// <param name="fileName">Name of the 2d signal file to open</param>
        /// <remarks>Used to open intermediate results.</remarks>
        /// <returns>An instance of SignalData.</returns>
        internal static SignalData ReadUnpackaged2DFile(string fileName)
        {
            // Null or empty file names return null instead of throwing. A name for a file that
            // does not exist still throws from File.OpenRead.
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            using (Stream fileStream = File.OpenRead(fileName))
            {
                BinReader binReader = new BinReader(fileStream);
                binReader.BaseStream.Seek(0, SeekOrigin.Begin);

                // read data
                return SignalData.Read2DSignal(binReader, 0);
            }
        }

        /// <summary>
        /// Reads a 3D file (*.UV) from an unpackaged file.
        /// </summary>
        /// <param name="fileName">Name of the 3d unpackaged file to open</param>
        /// <returns>An instance of the class SpectraData.</returns>
        internal static SpectraData ReadUnpackaged3DFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return null;
            }

            using (Stream fileStream = File.OpenRead(fileName))
            {
                BinReader binReader = new BinReader(fileStream);
                binReader.BaseStream.Seek(0, SeekOrigin.Begin);

                // read data
                SpectraData spectraData = SpectraData.Read3DSpectraData(binReader, SpectraFileMode.Complete);
                // Wavelengths are stored multiplied by 20 and are divided here in place. For
                // example, a stored value of 4000 becomes 200. If the record fields are integers,
                // any remainder is truncated.
                for (int i = 0; i < spectraData.SpectrumRecords.Count; i++)
                {
                    spectraData.SpectrumRecords[i].WavelengthFrom /= 20;
                    spectraData.SpectrumRecords[i].WavelengthTo /= 20;
                    spectraData.SpectrumRecords[i].WavelengthStep /= 20;
                } 

                return spectraData;
            }
        }

        /// <summary>
        /// Reads an instrument curve from an unpackaged file.
        /// </summary>
        /// <param name="fileName">The filename of the instrument curve file to read.</param> 
        /// <returns>Instance of SignalData</returns>
        internal static SignalData ReadUnpackagedInstrumentCurve(string fileName)
        {
            // Instrument curves share the 2D file layout, so this call delegates unchanged.
            return ReadUnpackaged2DFile(fileName);
        }

        /// <summary>
        ///  Calculate the endtime of measurement for analog and bunch access data
        /// </summary>
        /// <param name="sd">SignalData instance</param>
        /// <param name="numberofvalues">number of horitontal scans of measurem</param>
        /// <returns> calculated end time of measurement</returns>
        internal static double CalculateEndTime(SignalData sd, long numberofvalues)
        {
            // scan start Delay time ms
            double samplingStartDelay = Convert.ToDouble(sd.SignalInfo.BunchPower1 >> 16);

            // scan Interval ms
            double binInterval = Convert.ToDouble(sd.SignalInfo.BunchPower1 & 0xFFFF);

            // If any factor is zero, the end time falls back to the header end time instead of
            // dividing by zero or extrapolating from no values.
            if (binInterval > 0 && samplingStartDelay > 0 && numberofvalues > 0)
            {
                // Step in ms is 1000 * delay / interval. For example, 1000*2/5 gives 400 ms, so 11
                // values starting at 0 end at 10*400 = 4000 ms.
                double steptime = 1000.0 * samplingStartDelay / binInterval;
                // The step count is numberofvalues - 1 because the first value lies at the start
                // time.
                return ((Convert.ToDouble(numberofvalues - 1, CultureInfo.InvariantCulture)) * steptime)
                       + Convert.ToDouble(sd.StandardFileHeader2D.StartTime);
             }

            return Convert.ToDouble(sd.StandardFileHeader2D.EndTime);
        }

        /// <summary>
        ///   Calculate the timeStep between measurement scans
        /// </summary>
        /// <param name="sd">SignalData instance</param>
        /// <returns>calculated time step width</returns>
        internal static double CalculateStepWidth(SignalData sd)
        {
            // scan start Delay time ms
            double samplingStartDelay = Convert.ToDouble(sd.SignalInfo.BunchPower1 >> 16);

            // scan Interval ms
            double binInterval = Convert.ToDouble(sd.SignalInfo.BunchPower1 & 0xFFFF);

            // Returns 0 when either packed field is 0, so callers must not treat the step as a
            // divisor without checking it.
            if (binInterval > 0 && samplingStartDelay > 0)
            {
                return 1000.0 * samplingStartDelay / binInterval;
            }

            return 0;
        }

        /// <summary>
        /// Read 2D-trace from the raw data file and returns the filled SignalData class.
        /// </summary>
        /// <param name="traceId">TraceID of signal</param>
        /// <returns>Signal Data</returns>
        internal SignalData Read2DSignal(string traceId)
        {
            if (this.packageReader != null)
            {
                // The encoding string selects the decoder and must equal the Encoding written by
                // RawMetadata.AddSignal.
                return this.packageReader.Read2DSignal(traceId, 0, "Agilent.CyvaVik.Rawdata/Signal179");
            }

            RawDataTrace.LogError("RawDataReader: could not read 2D signal data, packagereader not given");
            return null;
        }

        /// <summary>
        /// Read 3D-trace (spectra) from the raw data file. The data are read and processed from *.spc file.
        /// </summary>
        /// <param name="traceId">TraceID of Spectra</param>
        /// <returns>An instance of SpectraData.</returns>
        internal SpectraData ReadSpectra(string traceId)
        {
            if (this.packageReader != null)
            {
                SpectraData spectraData = this.packageReader.ReadSpectra(traceId);
                // Divides by 20 in place, the same as for unpackaged spectra. A null result from
                // the package reader throws here.
                for (int i = 0; i < spectraData.SpectrumRecords.Count; i++)
                {
                    spectraData.SpectrumRecords[i].WavelengthFrom /= 20;
                    spectraData.SpectrumRecords[i].WavelengthTo /= 20;
                    spectraData.SpectrumRecords[i].WavelengthStep /= 20;
                }

                return spectraData;
            }

            RawDataTrace.LogError("RawDataReader: could not read spectra, packagereader not given");
            return null;
        }

        /// <summary>
        /// Read an instrument trace from the raw data file and returns the filled SignalData class.
        /// </summary>
        /// <param name="traceId">TraceID of signal</param>
        /// <returns>Signal Data</returns>
        internal SignalData ReadInstrumentTrace(string traceId)
        {
            if (this.packageReader != null)
            {
                // The encoding must match the one written by AddInstrumentTrace.
                return this.packageReader.Read2DSignal(traceId, 0, "Agilent.CyvaVik.Rawdata/InstrumentTrace179");
            }

            RawDataTrace.LogError("RawDataReader: could not read instrument trace, packagereader not given");
            return null;
        }

        /// <summary>
        /// Read not equidistant signal from the raw data file and returns the filled SignalData class.
        /// </summary>
        /// <param name="traceId">TraceID of signal</param>
        /// <returns>Signal Data</returns>
        internal SignalData ReadNonEquidistantSignal(string traceId)
        {
            if (this.packageReader != null)
            {
                // The encoding must match the one written by AddNonEquidistantSignal.
                return this.packageReader.Read2DSignal(traceId, 0, "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179");
            }

            RawDataTrace.LogError("RawDataReader: could not read NonEquidistantSignal, packagereader not given");
            return null;
        }

        /// <summary>
        /// Returns the generic content of the meta data file.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <returns>Stream</returns>
        internal Stream ReadGenericPart(string content)
        {
            if (this.packageReader != null)
            {
                return this.packageReader.ReadGenericPart(content);
            }

            return null;
        }

        /// <summary>
        /// Read 2D trace from the raw data file and returns a raw data object.
        /// </summary>
        /// <param name="signalMetadata">The signal metadata.</param>
        /// <returns>Raw data 2D signal.</returns>
        private RawData2DSignal ReadRawData2DSignal(SignalMetadata signalMetadata)
        {
            long numberOfValues = signalMetadata.NumberOfValues;
            // The value count from the catalogue limits how many values are read and also drives
            // the end time calculation.
            SignalData signal = this.packageReader.Read2DSignal(signalMetadata.TraceId, numberOfValues, "Agilent.CyvaVik.Rawdata/Signal179");
            RawData2DSignal raw2DSignal = new RawData2DSignal();
            raw2DSignal.TraceId = signalMetadata.TraceId;
            raw2DSignal.StartTime = Convert.ToDouble(signal.StandardFileHeader2D.StartTime, CultureInfo.InvariantCulture);

            // The end time is not taken from the file but calculated from the start time.
            raw2DSignal.EndTime = CalculateEndTime(signal, numberOfValues);
            // A step of 0 means the packed timing fields were missing.
            raw2DSignal.Step = CalculateStepWidth(signal);
            // The header end time is kept separately as the expected end, while EndTime comes from
            // the value count.
            raw2DSignal.ExpectedEndTime = Convert.ToDouble(signal.StandardFileHeader2D.EndTime, CultureInfo.InvariantCulture);
            raw2DSignal.Description = signal.SignalInfo.SignalDescription;
            raw2DSignal.YUnits = signal.SignalInfo.Units;
            raw2DSignal.Slope = signal.SignalInfo.Slope;
            raw2DSignal.YValues = signal.YValues;
            raw2DSignal.XUnits = XUnitType.Milliseconds;

            // the isIntegrable flag is taken from the metadata.
            raw2DSignal.IsIntegrable = signalMetadata.IsIntegrable;
            return raw2DSignal;
        }

        /// <summary>
        /// Read 3D-trace (spectra) from the raw data file. The data are read and processed from *.spc file.
        /// </summary>
        /// <param name="signalMetadata">he signal metadata.</param>
        /// <returns>Raw data spectra.</returns>
        private RawDataSpectra ReadRawDataSpectra(SignalMetadata signalMetadata)
        {
            SpectraData spectraData = this.packageReader.ReadSpectra(signalMetadata.TraceId);
            RawDataSpectra rawDataSpectra = new RawDataSpectra();
            rawDataSpectra.TraceId = signalMetadata.TraceId;
            rawDataSpectra.Description = signalMetadata.Description;
            rawDataSpectra.DetectorType = signalMetadata.DetectorType;
            rawDataSpectra.ScaleFactor = signalMetadata.ScaleFactor;
            rawDataSpectra.XUnits = XUnitType.Nanometer;
            rawDataSpectra.YUnits = signalMetadata.Units;
            rawDataSpectra.TimeUnit = TimeUnitType.Milliseconds;
            // The list is created with room for every record, but only Fld and Dad detectors fill
            // it. Other detector types return an empty spectrum list.
            rawDataSpectra.Spectra = new List<LCSpectrum>(spectraData.SpectrumRecords.Count);

            switch (signalMetadata.DetectorType)
            {
                case SpectraDetectorType.Fld:
                    for (int i = 0; i < spectraData.SpectrumRecords.Count; i++)
                    {
                        LCFldSpectrum spectrum = new LCFldSpectrum();
                        spectrum.RetentionTime = spectraData.SpectrumRecords[i].RetentionTime;
                        spectrum.SpecAttribute = SpectraData.ConvertSpectrumAttribute(spectraData.SpectrumRecords[i].SpecAttribute);
                        // The stored value is scaled by 20, and dividing by 20d gives a fractional
                        // nm value. For example, 4005 becomes 200.25.
                        spectrum.WavelengthFrom = spectraData.SpectrumRecords[i].WavelengthFrom / 20d;
                        spectrum.WavelengthTo = spectraData.SpectrumRecords[i].WavelengthTo / 20d;
                        spectrum.WavelengthStep = spectraData.SpectrumRecords[i].WavelengthStep / 20d;
                        spectrum.ComplementWavelength = spectraData.SpectrumRecords[i].ComplementWavelength;
                        spectrum.ScanSpeed = spectraData.SpectrumRecords[i].ScanSpeed;
                        spectrum.DataPoints = spectraData.SpectrumRecords[i].DataPoints;
                        rawDataSpectra.Spectra.Add(spectrum);
                    }

                    break;

                case SpectraDetectorType.Dad:
                    for (int i = 0; i < spectraData.SpectrumRecords.Count; i++)
                    {
                        LCDadSpectrum spectrum = new LCDadSpectrum();
                        spectrum.RetentionTime = spectraData.SpectrumRecords[i].RetentionTime;
                        spectrum.SpecAttribute = SpectraData.ConvertSpectrumAttribute(spectraData.SpectrumRecords[i].SpecAttribute);
                        spectrum.WavelengthFrom = spectraData.SpectrumRecords[i].WavelengthFrom / 20d;
                        spectrum.WavelengthTo = spectraData.SpectrumRecords[i].WavelengthTo / 20d;
                        spectrum.WavelengthStep = spectraData.SpectrumRecords[i].WavelengthStep / 20d;
                        spectrum.ExposureTime = spectraData.SpectrumRecords[i].ExposureTime;
                        spectrum.DataPoints = spectraData.SpectrumRecords[i].DataPoints;
                        rawDataSpectra.Spectra.Add(spectrum);
                    }

                    break;
            }

            return rawDataSpectra;
        }

        /// <summary>
        /// Read an instrument trace from the raw data file and returns a raw data instrument trace object.
        /// </summary>
        /// <param name="signalMetadata">The signal metadata.</param>
        /// <returns>Raw data instrument trace.</returns>
        private RawDataInstrumentTrace ReadRawDataInstrumentTrace(SignalMetadata signalMetadata)
        {
            long numberOfValues = signalMetadata.NumberOfValues;
            // The encoding must match the one written by AddInstrumentTrace. X values are taken
            // from the file, not computed from a step.
            SignalData signal = this.packageReader.Read2DSignal(signalMetadata.TraceId, numberOfValues, "Agilent.CyvaVik.Rawdata/InstrumentTrace179");
            RawDataInstrumentTrace raw2DInstrumentTrace = new RawDataInstrumentTrace();
            raw2DInstrumentTrace.TraceId = signalMetadata.TraceId;
            raw2DInstrumentTrace.Description = signal.SignalInfo.SignalDescription;
            raw2DInstrumentTrace.YUnits = signal.SignalInfo.Units;
            raw2DInstrumentTrace.Slope = signal.SignalInfo.Slope;
            raw2DInstrumentTrace.YValues = signal.YValues;
            raw2DInstrumentTrace.XValues = signal.XValues;
            raw2DInstrumentTrace.XUnits = XUnitType.Milliseconds;
            return raw2DInstrumentTrace;
        }

        /// <summary>
        /// Builds a non-equidistant signal with explicit X values read from the package. The value
        /// count from the catalogue limits the read.
        /// </summary>
        private RawDataNonEquidistantSignal ReadRawDataNonEquidistantSignal(SignalMetadata signalMetadata)
        {
            long numberOfValues = signalMetadata.NumberOfValues;
            SignalData signal = this.packageReader.Read2DSignal(signalMetadata.TraceId, numberOfValues, "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179");
            RawDataNonEquidistantSignal rawDataNonEquidistantSignal = new RawDataNonEquidistantSignal();
            rawDataNonEquidistantSignal.TraceId = signalMetadata.TraceId;
            rawDataNonEquidistantSignal.Description = signal.SignalInfo.SignalDescription;
            rawDataNonEquidistantSignal.YUnits = signal.SignalInfo.Units;
            rawDataNonEquidistantSignal.Slope = signal.SignalInfo.Slope;
            rawDataNonEquidistantSignal.YValues = signal.YValues;
            rawDataNonEquidistantSignal.XValues = signal.XValues;
            rawDataNonEquidistantSignal.XUnits = XUnitType.Milliseconds;
            rawDataNonEquidistantSignal.IsIntegrable = signalMetadata.IsIntegrable;
            return rawDataNonEquidistantSignal;
        }

        /// <summary>
        /// Builds a generic result without decoding it. The content is the package reader's result
        /// for this trace id, and the description comes from the catalogue.
        /// </summary>
        private RawDataGenericResults ReadRawDataGenericResults(SignalMetadata signalMetadata)
        {
            RawDataGenericResults rawDataGenericResults = new RawDataGenericResults();
            rawDataGenericResults.TraceId = signalMetadata.TraceId;
            rawDataGenericResults.Description = signalMetadata.Description;
            rawDataGenericResults.Content = this.packageReader.ReadGenericResults(signalMetadata.TraceId);
            return rawDataGenericResults;
        }
    }
}
