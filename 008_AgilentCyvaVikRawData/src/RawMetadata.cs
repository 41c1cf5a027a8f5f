namespace Agilent.CyvaVik.RawData
{
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;

    /// <summary>
    /// This class handles the metadata of the new BL-flat opt packaging.
    /// </summary>
    public class RawMetadata
    {
        /// <summary>
        /// Stores the signal metadata.
        /// </summary>
        private readonly Dictionary<string, SignalMetadata> signals;

        /// <summary>
        /// Value containing the injection acquisition metadata.
        /// </summary>
        private InjectionAcquisitionMetadata injectionAcquisitionMetadata;

        /// <summary>
        /// Initializes a new instance of the RawMetadata class.
        /// </summary>
        public RawMetadata()
        {
            // The default constructor starts with empty acquisition metadata, so the property is
            // not null after it.
            this.InjectionAcquisitionMetadata = new InjectionAcquisitionMetadata();
            this.signals = new Dictionary<string, SignalMetadata>();
        }

        public RawMetadata(InjectionAcquisitionMetadata injectionAcquisitionMetadata)
        {
            // The argument is stored as passed, and a null value is accepted.
            this.InjectionAcquisitionMetadata = injectionAcquisitionMetadata;
            this.signals = new Dictionary<string, SignalMetadata>();
        }

        /// <summary>
        /// Gets or sets the injection acquisition metadata.
        /// </summary>
        public InjectionAcquisitionMetadata InjectionAcquisitionMetadata
        {
            get => this.injectionAcquisitionMetadata;
            set => this.injectionAcquisitionMetadata = value;
        }

        /// <summary>
        /// Gets the list of signals.
        /// </summary>
        public Dictionary<string, SignalMetadata> Signals
        {
            // Returns the live dictionary, not a copy. Changes made by callers change the
            // catalogue directly.
            get
            {
                return this.signals;
            }
        }

        /// <summary>
        /// Loads the metadata from a stream.
        /// </summary>
        /// <param name="stream">input stream</param>
        /// <returns>RawMetaData</returns>
        public static RawMetadata Load(Stream stream)
        {
            // Parsing is delegated entirely to AcmdDoc, and a null result from it is passed
            // through.
            return AcmdDoc.Load(stream);
        }

        /// <summary>
        /// Saves the metadata to a stream.
        /// </summary>
        /// <param name="stream">The output stream.</param>
        public void Save(Stream stream)
        {
            AcmdDoc.Save(this, stream);
        }

        /// <summary>
        /// Adds a chromatogram signal description to the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="channelName">The channel name.</param>
        /// <param name="signalDescription">A descriptive text of the signal.</param>
        /// <param name="startTime">Start time of the signal.</param>
        /// <param name="endTime">End time of the signal.</param>
        /// <param name="minSignal">Minimum value of the signal</param>
        /// <param name="maxSignal">Maximum value of the signal</param>
        /// <param name="slope">Slope of the signal (divisor to get the right unit)</param>
        /// <param name="units">Units of the signal.</param>
        /// <param name="isIntegrable">Flag indication if a signal is integrable and detectable.</param>
        /// <param name="numberOfValues">Number of values of the signal.</param>
        public void AddSignal(string traceId, string deviceName, string deviceNumber, string channelName, string signalDescription, double startTime, double endTime, double minSignal, double maxSignal, double slope, string units, bool isIntegrable, long numberOfValues)
        {
            SignalMetadata md = new SignalMetadata();
            md.TraceId = traceId;
            md.DeviceName = deviceName;
            md.DeviceNumber = deviceNumber;
            md.ChannelName = channelName;
            md.Description = signalDescription;
            md.Encoding = "Agilent.CyvaVik.Rawdata/Signal179";
            md.StartTime = startTime;
            md.EndTime = endTime;
            md.Min = minSignal;
            md.Max = maxSignal;
            md.Slope = slope;
            md.Units = units;
            md.IsIntegrable = isIntegrable;
            md.NumberOfValues = numberOfValues;

            // Dictionary.Add throws ArgumentException on a duplicate trace id. Callers can check
            // first with IsTraceIdValid. The same applies to every Add method in this class.
            this.signals.Add(traceId, md);
        }

        /// <summary>
        /// Modifies a chromatogram signal description in the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="startTime">Start time of the signal.</param>
        /// <param name="endTime">End time of the signal.</param>
        /// <param name="minSignal">Minimum value of the signal</param>
        /// <param name="maxSignal">Maximum value of the signal</param>
        /// <param name="numberOfValues">Number of values of the signal.</param>
        public void ExtendSignal(string traceId, double? startTime, double endTime, double minSignal, double maxSignal, long numberOfValues)
        {
            // An unknown trace id is ignored without any error. This holds for every Extend
            // method.
            if (this.signals.ContainsKey(traceId))
            {
                SignalMetadata md = this.signals[traceId];
                // A null start time keeps the existing start. All other fields are overwritten,
                // not merged.
                if (startTime.HasValue)
                {
                    md.StartTime = startTime.Value;
                }

                md.EndTime = endTime;
                md.Min = minSignal;
                md.Max = maxSignal;
                md.NumberOfValues = numberOfValues;
            }
        }

        /// <summary>
        /// Adds a spectra description to the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the spectra.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="spectraDescription">A descriptive text of the spectra.</param>
        /// <param name="detectorType">Type of the detector.</param>
        /// <param name="scaleFactor">Scaling factor.</param>
        /// <param name="units">Units.</param>
        /// <param name="records">Number of records.</param>
        public void AddSpectra(string traceId, string deviceName, string deviceNumber, string spectraDescription, SpectraDetectorType detectorType, double scaleFactor, string units, int records)
        {
            SignalMetadata md = new SignalMetadata();
            md.TraceId = traceId;
            md.DeviceName = deviceName;
            md.DeviceNumber = deviceNumber;
            md.Description = spectraDescription;
            // The spectra encoding differs from the 2D encodings. It must match what the reader
            // expects for spectra.
            md.Encoding = "Agilent.CyvaVik.Rawdata/Spectra131";
            md.DetectorType = detectorType;
            md.ScaleFactor = scaleFactor;
            md.Units = units;
            md.NumberOfRecords = records;

            this.signals.Add(traceId, md);
        }

        /// <summary>
        /// Modifies a spectra description in the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="records">Number of records.</param>
        /// <param name="detectorType">Type of the detector.</param>
        public void ExtendSpectra(string traceId, int records, SpectraDetectorType detectorType)
        {
            if (this.signals.ContainsKey(traceId))
            {
                SignalMetadata md = this.signals[traceId];
                // The record count accumulates across calls, unlike the value counts in the Extend
                // methods for signals, which are replaced.
                md.NumberOfRecords += records;

                // The detector type is set only once, from the first defined value passed in.
                // Later calls cannot change it.
                if (md.DetectorType == SpectraDetectorType.Undefined)
                {
                    md.DetectorType = detectorType;
                }
            }
        }

        /// <summary>
        /// Adds a Instrument Trace signal description to the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="channelName">The channel name.</param>
        /// <param name="signalDescription">A descriptive text of the signal.</param>
        /// <param name="slope">Slope of the signal (divisor to get the right unit)</param>
        /// <param name="units">Units of the signal.</param>
        /// <param name="numberOfValues">Number of values of the signal.</param>
        public void AddInstrumentTrace(string traceId, string deviceName, string deviceNumber, string channelName, string signalDescription, double slope, string units, 
            long numberOfValues = 0)
        {
            SignalMetadata md = new SignalMetadata();
            md.TraceId = traceId;
            md.DeviceName = deviceName;
            md.DeviceNumber = deviceNumber;
            md.ChannelName = channelName;
            md.Description = signalDescription;
            md.Encoding = "Agilent.CyvaVik.Rawdata/InstrumentTrace179";
            md.Slope = slope;
            md.Units = units;
            // Instrument traces are always stored as not integrable.
            md.IsIntegrable = false;
            md.NumberOfValues = numberOfValues;

            this.signals.Add(traceId, md);
        }

        /// <summary>
        /// Modifies an instrument curve description in the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="startTime">Start time of the signal.</param>
        /// <param name="endTime">End time of the signal.</param>
        /// <param name="numberOfValues">Number of values of the signal.</param>
        public void ExtendInstrumentTrace(string traceId, double? startTime, double endTime, long numberOfValues)
        {
            if (this.signals.ContainsKey(traceId))
            {
                SignalMetadata md = this.signals[traceId];
                if (startTime.HasValue)
                {
                    md.StartTime = startTime.Value;
                }

                md.EndTime = endTime;
                md.NumberOfValues = numberOfValues;
            }
        }

        /// <summary>
        /// Adds a not equidistant signal description to the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="deviceName">The device name.</param>
        /// <param name="deviceNumber">The device number.</param>
        /// <param name="channelName">The channel name.</param>
        /// <param name="signalDescription">A descriptive text of the signal.</param>
        /// <param name="slope">Slope of the signal (divisor to get the right unit)</param>
        /// <param name="units">Units of the signal.</param>
        /// <param name="isIntegrable">Flag indication if a signal is integrable and detectable.</param>
        /// <param name="numberOfValues">Number of values of the signal.</param>
        public void AddNonEquidistantSignal(string traceId, string deviceName, string deviceNumber, string channelName, string signalDescription, double slope, string units, bool isIntegrable,
            long numberOfValues = 0)
        {
            SignalMetadata md = new SignalMetadata();
            md.TraceId = traceId;
            md.DeviceName = deviceName;
            md.DeviceNumber = deviceNumber;
            md.ChannelName = channelName;
            md.Description = signalDescription;
            md.Encoding = "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179";
            md.Slope = slope;
            md.Units = units;
            md.IsIntegrable = isIntegrable;
            md.NumberOfValues = numberOfValues;

            this.signals.Add(traceId, md);
        }

        /// <summary>
        /// Modifies a not equidistant signal description in the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="startTime">Start time of the signal.</param>
        /// <param name="endTime">End time of the signal.</param>
        /// <param name="numberOfValues">Number of values of the signal.</param>
        public void ExtendNonEquidistantSignal(string traceId, double? startTime, double endTime, long numberOfValues)
        {
            if (this.signals.ContainsKey(traceId))
            {
                SignalMetadata md = this.signals[traceId];
                if (startTime.HasValue)
                {
                    md.StartTime = startTime.Value;
                }

                md.EndTime = endTime;
                md.NumberOfValues = numberOfValues;
            }
        }

        /// <summary>
        /// Adds a GenericResults signal description to the metadata.
        /// </summary>
        /// <param name="traceId">Unique name of the signal.</param>
        /// <param name="moduleId">The module id.</param>
        /// <param name="serialNumber">the serial number of the module.</param>
        /// <param name="dataChannelId">The data channel id.</param>
        /// <param name="dataChannelName">Name of the data channel.</param>
        /// <param name="dataChannelDescription">A descriptive text of the signal.</param>
        /// <param name="dataContentId">The data content id.</param>
        /// <param name="dataContentSequenceNumber">The data content sequence number.</param>
        /// <param name="dataContentType">Type of the data content.</param>
        public void AddGenericResults(
            string traceId,
            string moduleId,
            string serialNumber,
            string dataChannelId,
            string dataChannelName,
            string dataChannelDescription,
            string dataContentId,
            string dataContentSequenceNumber,
            string dataContentType)
        {
            SignalMetadata md = new SignalMetadata();
            md.TraceId = traceId;
            md.DeviceName = moduleId;
            // The serial number is stored in the Description field and the module id in
            // DeviceName.
            md.Description = serialNumber;
            md.Encoding = "Agilent.CyvaVik.Rawdata/GenericResults";
            md.DataChannelId = dataChannelId;
            md.DataChannelName = dataChannelName;
            md.DataChannelDescription = dataChannelDescription;
            md.DataContentId = dataContentId;
            md.DataContentSequenceNumber = dataContentSequenceNumber;
            md.DataContentType = dataContentType;
            md.IsIntegrable = false;

            this.signals.Add(traceId, md);
        }

        /// <summary>
        /// Return the meta data information of a requested signal.
        /// </summary>
        /// <param name="traceId">Name of the signal</param>
        /// <returns>Meta data</returns>
        [SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Signal", Justification = "Don't care.")]
        public SignalMetadata GetSignalMetadata(string traceId)
        {
            // Returns null for an unknown id. A null id makes ContainsKey throw
            // ArgumentNullException.
            if (this.signals.ContainsKey(traceId))
            {
                return this.signals[traceId];
            }

            return null;
        }

        /// <summary>
        /// Return the meta data information of the first signal of the requested type.
        /// </summary>
        /// <param name="typeOfSignal">Type of the signal.</param>
        /// <returns>Signal Meta data</returns>
        public SignalMetadata GetSignalMetadata(SignalType typeOfSignal)
        {
            // Returns the first match in dictionary enumeration order. This order is not
            // guaranteed to be insertion order once entries have been removed.
            foreach (KeyValuePair<string, SignalMetadata> entry in this.signals)
            {
                if (entry.Value.TypeOfSignal == typeOfSignal)
                {
                    return entry.Value;
                }
            }

            return null;
        }

        /// <summary>
        /// A trace id is valid only when it is non-empty and not yet in use, which means Add will
        /// not throw a duplicate-key error for it.
        /// </summary>
        internal bool IsTraceIdValid(string traceId)
        {
            if (string.IsNullOrEmpty(traceId))
            {
                return false;
            }

            if (this.signals.ContainsKey(traceId))
            {
                return false;
            }

            return true;
        }

        public void AddMsData(string name, string description, double startTime, double endTime, string externalElementPaths)
        {
            SignalMetadata md = new SignalMetadata();
            md.TraceId = name;
            md.Description = description;
            md.Encoding = "Agilent.CyvaVik.Rawdata/MSData";
            md.DetectorType = SpectraDetectorType.MS;
            md.StartTime = startTime;
            md.EndTime = endTime;
            md.ExternalElementPaths = externalElementPaths;

            // Throws ArgumentException if the name is already in use, the same as the other Add
            // methods.
            this.signals.Add(name, md);
        }
    }
}
