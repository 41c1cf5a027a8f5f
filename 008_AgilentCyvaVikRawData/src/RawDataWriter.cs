#define CODE_ANALYSIS

namespace Agilent.CyvaVik.RawData
{
    using System;            
    using System.Linq;
    using System.IO;
    using System.Globalization;
    using System.Collections.Generic;

    #region Public Methods
#pragma warning disable 1591

    /// <summary>
    /// RawData writer
    /// </summary>
    public sealed class RawDataWriter : IDisposable
    {
        /// <summary>
        /// Creates data based on the information in the IWriterCreateInfo object
        /// </summary>
        /// <param name="createDataInfo">Creation info</param>
        /// <returns>Returns true if Create Datastructure was correct, false if not</returns>
        public bool CreateData(IWriterCreateInfo createDataInfo)
        {
            try
            {
                if (createDataInfo != null)
                {
                    // Check if dealing with MsCreateInfo
                    if (createDataInfo is WriterMsCreateInfo)
                    {
                        // The type test uses the concrete class, but the members are read through
                        // the interface. A type that only implements the interface does not reach
                        // this branch.
                        IWriterMsCreateInfo createInfo = createDataInfo as IWriterMsCreateInfo;

                        // Check the Container structure and initialization data
                        if (createInfo.Contents == null || createInfo.Device == null || createInfo.MsInitializationInfo == null ||
                            createInfo.MsScanBinStream == null || (createInfo.MsPeakBinStream == null && createInfo.MsProfileBinStream == null))
                        {
                            throw new ArgumentException("Invalid creation parameters");
                        }

                        // The existing MS writer is reused across calls. A second MS create
                        // re-initializes the same instance instead of creating a new one.
                        if (m_MsDataWriter == null)
                        {
                            m_MsDataWriter = new MsDataWriter();
                        }

                        // The stream-only constructor leaves rawMetadata null. In that case it is
                        // read back from the package here, because InitializeMsDataFile needs it.
                        if (this.packageWriter != null && this.rawMetadata == null)
                        {
                            this.rawMetadata = this.packageWriter.LoadMetadata();
                        }

                        // Initialize internal data-structures
                        m_MsDataWriter.InitializeMsDataFile(createInfo.TraceId, createInfo.MsScanBinStream, createInfo.MsPeakBinStream, createInfo.MsProfileBinStream, createInfo.MsMassCalBinStream, createInfo.MsInitializationInfo, this.packageWriter.RawDataPackage, this.rawMetadata);

                        // Start the saving process: the MSDataWriter object indicates that it has finished writing TraceInfo and ScanRecord XML by raising an event 
                        m_MsDataWriter.StartSavingMSData(createInfo.Contents, createInfo.Device);
                        
                        return true;
                    }
                    else if (createDataInfo is Writer2DCreateInfo)
                    {
                        IWriter2DCreateInfo createInfo = createDataInfo as IWriter2DCreateInfo;
                        return this.CreateSignal(createInfo.TraceId, createInfo.DeviceName, createInfo.DeviceNumber, createInfo.ChannelName, createInfo.SampleFrequency, createInfo.SignalUnits, createInfo.SignalDescription, createInfo.Slope, createInfo.IsIntegrable);
                    }
                    else if (createDataInfo is Writer3DCreateInfo)
                    {
                        IWriter3DCreateInfo createInfo = createDataInfo as IWriter3DCreateInfo;
                        return this.CreateSpectra(createInfo.TraceId, createInfo.DeviceName, createInfo.DeviceNumber, createInfo.SpectraDescription, createInfo.ScaleFactor, createInfo.Units);               
                    }
                    else
                    {
                        throw new ArgumentException("createDataInfo passed is not of supported type");
                    }
                }
                else
                {
                    // A null argument returns false, while an unsupported type throws
                    // ArgumentException. Callers must handle both outcomes.
                    return false;
                }
            }
            catch (Exception)
            {
                // A bare throw rethrows with the original stack trace. Callers therefore see
                // exactly the exception raised inside the try block.
                throw;
            }
        }

        public bool CreateSignal(string traceId, string deviceName, string deviceNumber, string channelName, double sampleFrequency, string signalUnits, string signalDescription, double slope, bool isIntegrable)
        {
            // check SampleFrequency
            Check2DSignalPrecondition(sampleFrequency);

            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // This creates an empty equidistant signal with zero start time, end time and
            // extremes. Data is appended later through AddTo2DSignal with the same trace id.
            SignalData signalData = new SignalData(
                SignalData.SignalInfoVersion.Chrom,
                this.rawMetadata.InjectionAcquisitionMetadata,
                0.0f,
                0.0f,
                sampleFrequency,
                signalUnits,
                signalDescription,
                slope,
                0.0,
                0.0,
                null,
                null);

            // The metadata entry is added only after the package write succeeded. A failed write
            // therefore leaves no entry for this trace id.
            if (this.packageWriter.Add2DSignal(traceId, "Agilent.CyvaVik.Rawdata/Signal179", signalData))
            {
                this.rawMetadata.AddSignal(
                    traceId, 
                    deviceName, 
                    deviceNumber,
                    channelName, 
                    signalDescription, 
                    0.0,
                    0.0,
                    0.0,
                    0.0,
                    slope,
                    signalUnits,
                    isIntegrable,
                    0);                

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write 2D signal data");
                return false;
            }
        }

        #region IWriterAddDataInfo

        /// <summary>
        /// Adds data based on the information in the MsAddDataInfo object
        /// </summary>
        /// <param name="addDataInfo">Data info</param>
        /// <returns>Returns true if Data successfully added, false if not</returns>
        public bool AddData(IWriterAddDataInfo addDataInfo)
        {
            try
            {
                // A null argument returns false, while an unsupported type throws. The MS branch
                // also returns false when no MS create has run yet.
                if (addDataInfo != null)
                {
                    // Check if dealing with AddMsDataInfo
                    if (addDataInfo is WriterAddMsDataInfo)
                    {
                        // Check the Container structure
                        if (m_MsDataWriter == null)
                        {
                            // The MS writer only exists after CreateData received an MS create
                            // info, so MS scans cannot be added before that.
                            return false;
                        }

                        IWriterAddMsDataInfo addInfo = addDataInfo as IWriterAddMsDataInfo;

                        // Handle the actual saving of MSScanData
                        m_MsDataWriter.HandleMsScanData(addInfo.ScansData, addInfo.IsEndOfData);
                        
                        return true;
                    }
                    else if (addDataInfo is WriterAdd2DDataInfo)
                    {
                        IWriterAdd2DDataInfo addInfo = addDataInfo as IWriterAdd2DDataInfo;
                        return this.AddTo2DSignal(addInfo.TraceId, addInfo.StartTime, addInfo.EndTime, addInfo.YValues);                        
                    }
                    else if (addDataInfo is WriterAdd3DDataInfo)
                    {
                        IWriterAdd3DDataInfo addInfo = addDataInfo as IWriterAdd3DDataInfo;
                        return this.AddSpectraRecords(addInfo.TraceId, addInfo.DetectorType, addInfo.SpectrumRecords);
                    }
                    else
                    {
                        throw new ArgumentException("createDataInfo passed is not of supported type");
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion // IWriterAddDataInfo

        /// <summary>
        /// SuppressMessage is a conditional attribute. It stays in the build only because
        /// CODE_ANALYSIS is defined at the top of this file.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", MessageId = "ToMs")]
        public void AppendToMsExternalElementPaths(string elementPaths, string traceId)
        {
            // A null, empty or whitespace-only path list is ignored, and so is the whole call
            // while no metadata is held.
            if (!string.IsNullOrEmpty(elementPaths) && !string.IsNullOrWhiteSpace(elementPaths) && this.rawMetadata != null)
            {
                // Get the specified MS signal metadata
                SignalMetadata signalMetadata;
                // Without a trace id, the signal of type MS is used instead of looking up a
                // specific trace.
                if (!string.IsNullOrEmpty(traceId))
                {
                    signalMetadata = this.rawMetadata.GetSignalMetadata(traceId);
                }
                else
                {
                    signalMetadata = this.rawMetadata.GetSignalMetadata(SignalType.MS);
                }

                // Save the external element paths to the MS signal metadata
                if (signalMetadata != null)
                {
                    if (string.IsNullOrEmpty(signalMetadata.ExternalElementPaths))
                    {
                        signalMetadata.ExternalElementPaths = string.Format(CultureInfo.InvariantCulture, "{0}", elementPaths);
                    }
                    else
                    {
                        // Paths are joined with commas and duplicates are not filtered. For
                        // example, "a,b" followed by "c" gives "a,b,c".
                        signalMetadata.ExternalElementPaths = string.Format(CultureInfo.InvariantCulture, "{0},{1}", signalMetadata.ExternalElementPaths, elementPaths);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes a new instance of the RawDataWriter class
        /// Dispose should be called after saving the RawData file is completed
        /// </summary>
        /// <param name="fileStream">The stream to the file to create</param>
        public RawDataWriter(Stream fileStream, InjectionAcquisitionMetadata injectionAcquisitionMetadata)
        {
            // Both arguments are required. Either one being null is logged and thrown as
            // ArgumentException, and then no package is created.
            if (fileStream != null)
            {
                if (injectionAcquisitionMetadata != null)
                {
                    // create package container and initialize metadata
                    this.packageWriter = new PackageWriter(fileStream);
                    this.rawMetadata = new RawMetadata(injectionAcquisitionMetadata);
                }
                else
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "injectionAcquisitionMetadata is null"));
                    throw new ArgumentException("injectionAcquisitionMetadata is null");
                }
            }
            else
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "fileStream is null"));
                throw new ArgumentException("fileStream is null");
            } 
        }

        /// <summary>
        /// This constructor leaves rawMetadata null. Later calls read it from the package, or
        /// CreateFile supplies it.
        /// </summary>
        public RawDataWriter(Stream fileStream)
        {
            if (fileStream != null)
            {
                // create package container
                this.packageWriter = new PackageWriter(fileStream);
            }
            else
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "fileStream is null"));
                throw new ArgumentException("fileStream is null");
            } 
        }

        /// <summary>
        /// Close the package container, save metadata.
        /// </summary>
        public void Dispose()
        {
            // Metadata is saved before the package is closed. Saving after Close would have no
            // open package to write to.
            if (this.packageWriter != null)
            {
                // save metadata
                this.packageWriter.SaveMetadata(this.rawMetadata);

                // close package
                this.packageWriter.Close();
            }

            // The package is already closed when the MS writer is disposed.
            if (m_MsDataWriter != null)
            {
                // Dispose of the unmanaged resources everything went well.  The TraceInfo file is written
                // in the event handler.  If an error has occurred, dispose will not cause the TraceInfo to
                // be finalized, and it will not be streamed into the container which is the desired outcome
                // if an error has occurred.
                m_MsDataWriter.Dispose();
                // Clearing the field keeps a later CloseFile or Dispose from disposing the MS
                // writer a second time. The package writer is readonly and is not cleared, so a
                // repeated call saves and closes the package again.
                m_MsDataWriter = null;
            }  
        }

        /// <summary>
        /// Writes a equidistant signal including data to the package. Creation and adding data in one step
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="channelName"></param>
        /// <param name="startTime">Retention time of the first point, in minutes</param>
        /// <param name="endTime">Retention time of the last point, in minutes</param>
        /// <param name="sampleFrequency">Sample frequency, in Hz</param>
        /// <param name="signalUnits"></param>
        /// <param name="signalDescription"></param>
        /// <param name="slope">Factor to convert values into physical units, related to signalUnits</param>
        /// <param name="isIntegrable"></param>
        /// <param name="valuesY">Detector output, unitless</param>
        /// <returns>true on success, otherwise false</returns>
        public bool Add2DSignal(
            string traceId,
            string deviceName,
            string deviceNumber,
            string channelName,
            float startTime,
            float endTime,
            double sampleFrequency,
            string signalUnits,
            string signalDescription,
            double slope,
            bool isIntegrable,
            double[] valuesY)
        {
            // check SampleFrequency
            Check2DSignalPrecondition(sampleFrequency);

            // The sample frequency is checked first and throws. Writer state problems come after
            // it and only return false.
            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // calculate minimum and maximum
            double minYValue = 0.0;
            double maxYValue = 0.0;
            long numberOfValues = 0;
            // Null or empty input leaves both extremes at 0.0 and the count at 0, so LINQ Min and
            // Max never see an empty array here.
            if (valuesY != null && valuesY.Length > 0)
            {
                minYValue = valuesY.Min();
                maxYValue = valuesY.Max();
                numberOfValues = valuesY.Length;
            }

            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.Chrom, this.rawMetadata.InjectionAcquisitionMetadata, startTime, endTime, sampleFrequency, signalUnits, signalDescription, slope, minYValue, maxYValue, null, valuesY);
            if (this.packageWriter.Add2DSignal(traceId, "Agilent.CyvaVik.Rawdata/Signal179", signalData))
            {
                // transform min/max values using slope
                 
                this.rawMetadata.AddSignal(
                    traceId,
                    deviceName,
                    deviceNumber,
                    channelName,
                    signalDescription,
                    startTime,
                    endTime,
                    minYValue * slope,
                    maxYValue * slope,
                    slope, 
                    signalUnits,
                    isIntegrable,
                    numberOfValues);                            

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write 2D signal data");
                return false;
            }
        }

        /// <summary>
        /// Writes a spectra file including data to the package. Creation and adding data in one step
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="signalDescription"></param>
        /// <param name="scaleFactor"></param>
        /// <param name="units"></param>
        /// <param name="detectorType"></param>
        /// <param name="spectrumRecords">All information regarding the spectra</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddSpectraFile(
            string traceId,
            string deviceName,
            string deviceNumber,
            string signalDescription,
            double scaleFactor,
            string units,
            SpectraDetectorType detectorType,
            List<LCSpectrum> spectrumRecords)
        {
            // The null spectra check comes before the writer check, and both return false rather
            // than throwing.
            if (!CheckSpectraPrecondition(spectrumRecords))
            {
                return false;
            }

            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            SpectraData spectraData = new SpectraData(
                this.rawMetadata.InjectionAcquisitionMetadata.Location,
                this.rawMetadata.InjectionAcquisitionMetadata.SequenceLine,
                this.rawMetadata.InjectionAcquisitionMetadata.Replicate,
                this.rawMetadata.InjectionAcquisitionMetadata.SampleName,
                this.rawMetadata.InjectionAcquisitionMetadata.RunOperator,
                this.rawMetadata.InjectionAcquisitionMetadata.Barcode,
                this.rawMetadata.InjectionAcquisitionMetadata.RunDateTime,
                this.rawMetadata.InjectionAcquisitionMetadata.AcquisitionMethod,
                scaleFactor,
                units,
                detectorType);

            // The records are converted into spectraData before the package write, so the package
            // receives them in detector-specific form.
            SpectraData.ConvertSpectraRecords(detectorType, spectrumRecords, spectraData);

            // The trace is recorded in the metadata only after the package accepted the spectra,
            // and the count recorded is the number of records passed in.
            if (this.packageWriter.AddSpectra(traceId, spectraData))
            {
                this.rawMetadata.AddSpectra(traceId, deviceName, deviceNumber, signalDescription, detectorType, scaleFactor, units, spectrumRecords.Count);

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write spectra data");
                return false;
            }
        }

        /// <summary>
        /// Writes an instrument log file including data to the package. Creation and adding data in one step
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="channelName"></param>
        /// <param name="axisTitleY"></param>
        /// <param name="description"></param>
        /// <param name="axisMultiplierY"></param>
        /// <param name="valuesX"></param>
        /// <param name="valuesY"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddInstrumentTrace(
            string traceId,
            string deviceName,
            string deviceNumber,
            string channelName,
            string axisTitleY,
            string description,                       
            double axisMultiplierY,
            double[] valuesX,
            double[] valuesY)
        {
            // Null or unequal-length arrays throw before any writer state is checked. Equal-length
            // empty arrays pass.
            CheckNonEquidistantDataPrecondition(valuesX, valuesY);

            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // Instrument traces start at 0 and are sampled at 1, so the end time equals the point
            // count. For example, 250 values give endTime 250.0f. The conversion to float is exact
            // up to 2^24 points.
            float endTime = valuesY.Length;
            long numberOfValues = valuesY.Length;

            // Instrument traces carry explicit X values, so their extremes are written as 0.0
            // instead of being computed.
            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.InstrumentTrace, this.rawMetadata.InjectionAcquisitionMetadata, InstrumentTraceStartTime, endTime, InstrumentTraceSampleFrequency, axisTitleY, description,axisMultiplierY, 0.0, 0.0, valuesX, valuesY);
            if (this.packageWriter.Add2DSignal(traceId, "Agilent.CyvaVik.Rawdata/InstrumentTrace179", signalData))
            {
                this.rawMetadata.AddInstrumentTrace(
                    traceId,
                    deviceName,
                    deviceNumber,
                    channelName,
                    description,
                    axisMultiplierY,
                    axisTitleY,
                    numberOfValues);

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write instrument curve");
                return false;
            }
        }

        /// <summary>
        /// Writes a non equidistant signal including data to the package. Creation and adding data in one step
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="channelName"></param>
        /// <param name="signalUnits"></param>
        /// <param name="signalDescription">bzw: Method Name </param>
        /// <param name="slope"></param>
        /// <param name="isIntegrable"></param>
        /// <param name="valuesX"></param>
        /// <param name="valuesY"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool Add2DNonEquidistantSignal(
            string traceId,
            string deviceName,
            string deviceNumber,
            string channelName,
             string signalUnits,
            string signalDescription, // bzw: Method Name
            double slope,
            bool isIntegrable,
            double[] valuesX,
            double[] valuesY)
        {
            CheckNonEquidistantDataPrecondition(valuesX, valuesY);

            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // With start time 0 and frequency 1, the end time is the point count. For example,
            // 1200 values give endTime 1200.0f. The real positions travel in valuesX.
            float endTime = valuesY.Length;
            long numberOfValues = valuesY.Length;

            // The signal is written with fixed start 0 and frequency 1. The real sampling
            // positions come from valuesX.
            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.NonEquidistantChrom, this.rawMetadata.InjectionAcquisitionMetadata, NonEquidistantStartTime, endTime, NonEquidistantSampleFrequency, signalUnits, signalDescription, slope, 0.0, 0.0, valuesX, valuesY);
            if (this.packageWriter.Add2DSignal(traceId, "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179", signalData))
            {
                this.rawMetadata.AddNonEquidistantSignal(
                    traceId,
                    deviceName,
                    deviceNumber,
                    channelName,
                    signalDescription,
                    slope,
                    signalUnits,
                    isIntegrable,
                    numberOfValues);

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write 2DNonEquidistantSignal");
                return false;
            }
        }

        /// <summary>
        /// Writes generic content with content type and version information to the package. 
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="moduleId"></param>
        /// <param name="serialNumber"></param>
        /// <param name="dataChannelId"></param>
        /// <param name="dataChannelName"></param>
        /// <param name="dataChannelDescription"></param>
        /// <param name="dataContentId"></param>
        /// <param name="dataContentSequenceNumber"></param>
        /// <param name="dataContentType"></param>
        /// <param name="content">The generic content as byte array</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddGenericResults(
            string traceId,
            string moduleId,
            string serialNumber,
            string dataChannelId,
            string dataChannelName,
            string dataChannelDescription,                        
            string dataContentId,
            string dataContentSequenceNumber,
            string dataContentType,               
             byte[] content)
        {
            // Only null content is rejected. An empty byte array is written as a part.
            if (content == null)
            {
                string errorString = string.Format(CultureInfo.InvariantCulture, "AddGenericResults content must not be null");
                RawDataTrace.LogError(errorString);
                throw new ArgumentException(errorString);
            }

            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // The metadata entry is added only when the package stored the content.
            if (this.packageWriter.AddGenericResults(traceId, content))
            {
                this.rawMetadata.AddGenericResults(traceId, moduleId, serialNumber, dataChannelId, dataChannelName, dataChannelDescription, dataContentId, dataContentSequenceNumber, dataContentType);    

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write generic results");
                return false;
            }
        }

        /// <summary>
        /// Add an acquisition method to the package.
        /// </summary>
        /// <param name="methodStream">stream containing the acquisition method</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddAcquisitionMethod(Stream methodStream)
        {
           // The content name is the only thing that separates this from
           // AddInstrumentConfiguration. Both go through AddGenericPart.
           return this.AddGenericPart(methodStream, "AcquisitionMethod");
        }

        /// <summary>
        /// Add an instrument configuration to the package.
        /// </summary>
        /// <param name="configurationStream">stream containing the instrument configuration</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddInstrumentConfiguration(Stream configurationStream)
        {
           return this.AddGenericPart(configurationStream, "InstrumentConfiguration");
        }

        /// <summary>
        /// Initializes the metadata of the package.
        /// </summary>
        /// <param name="injectionAcquisitionMetadata">Acquisition metadata of the injection</param>
        public void CreateFile(InjectionAcquisitionMetadata injectionAcquisitionMetadata)
        {
            // A null package writer also ends up in this branch and gets the same message as a
            // null metadata argument.
            if (this.packageWriter != null && injectionAcquisitionMetadata != null)
            {
                // This replaces any metadata loaded or set earlier. Trace entries added before the
                // call are not carried over, so it belongs before the first create.
                this.rawMetadata = new RawMetadata(injectionAcquisitionMetadata);
            }
            else
            {
                RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "injectionAcquisitionMetadata is null"));
                throw new ArgumentException("injectionAcquisitionMetadata is null");
            }
        }

        /// <summary>
        /// Close the package container, save metadata.
        /// </summary>
        public void CloseFile()
        {
            // This does the same as Dispose: metadata is saved first, then the package is closed,
            // then the MS writer is released.
            if (this.packageWriter != null)
            {
                // save metadata
                this.packageWriter.SaveMetadata(this.rawMetadata);

                // close package
                this.packageWriter.Close();
            }

            if (m_MsDataWriter != null)
            {
                m_MsDataWriter.Dispose();
                m_MsDataWriter = null;
            }
        }

        /// <summary>
        /// Appends values to an existing equidistant signal.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to extend</param>
        /// <param name="startTime">Retention time of the first point, in minutes</param>
        /// <param name="endTime">Retention time of the last point, in minutes</param>
        /// <param name="valuesY">Detector output, unitless</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddTo2DSignal(string traceId, float? startTime, float endTime, double[] valuesY)
        {
            // The steps below repeat CheckWriterPrecondition without its trace id validation,
            // because the trace must already exist.
            if (this.packageWriter == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data, packagewriter not given");
                return false;
            }

            if (this.rawMetadata == null)
            {
                this.rawMetadata = this.packageWriter.LoadMetadata();
            }

            if (this.rawMetadata == null || this.rawMetadata.InjectionAcquisitionMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data, no metadata found");
                return false;
            }

            // Extending requires an existing metadata entry for the trace id. IsTraceIdValid is
            // not called here, unlike in the create methods.
            SignalMetadata signalMetadata = this.rawMetadata.GetSignalMetadata(traceId);
            if (signalMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data, no signal metadata found");
                return false;
            }

            // combine minimum and maximum with the values already written
            double minYValue = 0.0;
            double maxYValue = 0.0;
            long numberOfValues = signalMetadata.NumberOfValues;
            // A null valuesY leaves min and max at 0.0 and the stored count unchanged. An empty
            // array makes Enumerable.Min throw InvalidOperationException, because Min has no value
            // to return for an empty sequence.
            if (valuesY != null)
            {
                double newMin = valuesY.Min();
                double newMax = valuesY.Max();
                // The new extremes are merged with the ones held in the signal metadata, so the
                // range only ever widens.
                // The stored extremes are slope-scaled, so they are brought back to raw values
                // before the comparison.
                double storedMin = signalMetadata.Slope != 0.0 ? signalMetadata.Min / signalMetadata.Slope : newMin;
                double storedMax = signalMetadata.Slope != 0.0 ? signalMetadata.Max / signalMetadata.Slope : newMax;
                minYValue = newMin < storedMin ? newMin : storedMin;
                maxYValue = newMax > storedMax ? newMax : storedMax;
                numberOfValues += valuesY.Length;
            }

            // A null startTime is passed through as is, so the start can be left unspecified when
            // appending.
            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.Chrom, startTime, endTime, minYValue, maxYValue, numberOfValues, null, valuesY);
            if (!this.packageWriter.Extend2DSignal(traceId, "Agilent.CyvaVik.Rawdata/Signal179", signalData))
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data");
                return false;
            }

            // transform min/max values using slope
            double slope = signalMetadata.Slope;
            // Metadata is updated only after the package accepted the appended block, so a failed
            // extend leaves the stored range and count as they were.
            this.rawMetadata.ExtendSignal(traceId, startTime, endTime, minYValue * slope, maxYValue * slope, numberOfValues);
            return true;
        }

        /// <summary>
        /// Creates an empty spectra file in the package.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="spectraDescription"></param>
        /// <param name="scaleFactor"></param>
        /// <param name="units"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool CreateSpectra(string traceId, string deviceName, string deviceNumber, string spectraDescription, double scaleFactor, string units)
        {
            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            SpectraData spectraData = new SpectraData(
                this.rawMetadata.InjectionAcquisitionMetadata.Location,
                this.rawMetadata.InjectionAcquisitionMetadata.SequenceLine,
                this.rawMetadata.InjectionAcquisitionMetadata.Replicate,
                this.rawMetadata.InjectionAcquisitionMetadata.SampleName,
                this.rawMetadata.InjectionAcquisitionMetadata.RunOperator,
                this.rawMetadata.InjectionAcquisitionMetadata.Barcode,
                this.rawMetadata.InjectionAcquisitionMetadata.RunDateTime,
                this.rawMetadata.InjectionAcquisitionMetadata.AcquisitionMethod,
                scaleFactor,
                units,
                SpectraDetectorType.Undefined);

            // The spectra file starts empty with detector type Undefined and zero records.
            // AddSpectraRecords fills it later.
            if (this.packageWriter.AddSpectra(traceId, spectraData))
            {
                this.rawMetadata.AddSpectra(traceId, deviceName, deviceNumber, spectraDescription, SpectraDetectorType.Undefined, scaleFactor, units, 0);

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write spectra data");
                return false;
            }
        }

        /// <summary>
        /// Appends spectra to an existing spectra file.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to extend</param>
        /// <param name="detectorType"></param>
        /// <param name="spectrumRecords">The spectra to append</param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddSpectraRecords(string traceId, SpectraDetectorType detectorType, List<LCSpectrum> spectrumRecords)
        {
            // The null spectra check runs before the package and metadata lookups, so nothing is
            // loaded for a null list.
            if (!CheckSpectraPrecondition(spectrumRecords))
            {
                return false;
            }

            if (this.packageWriter == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend spectra data, packagewriter not given");
                return false;
            }

            if (this.rawMetadata == null)
            {
                this.rawMetadata = this.packageWriter.LoadMetadata();
            }

            if (this.rawMetadata == null || this.rawMetadata.InjectionAcquisitionMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend spectra data, no metadata found");
                return false;
            }

            SignalMetadata signalMetadata = this.rawMetadata.GetSignalMetadata(traceId);
            if (signalMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend spectra data, no signal metadata found");
                return false;
            }

            // The extension is built from the stored record count and scale factor, not from the
            // injection metadata. The trace must have been created earlier with CreateSpectra or
            // AddSpectraFile.
            SpectraData spectraData = new SpectraData(signalMetadata.NumberOfRecords, signalMetadata.ScaleFactor, detectorType, spectrumRecords.Count);
            SpectraData.ConvertSpectraRecords(detectorType, spectrumRecords, spectraData);

            if (!this.packageWriter.ExtendSpectra(traceId, spectraData))
            {
                RawDataTrace.LogError("RawDataWriter: could not extend spectra data");
                return false;
            }

            // The detector type is given with each appended block. This is how a spectra file
            // created with Undefined gets its type.
            this.rawMetadata.ExtendSpectra(traceId, spectrumRecords.Count, detectorType);
            return true;
        }

        /// <summary>
        /// Creates an empty instrument trace in the package.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="channelName"></param>
        /// <param name="axisTitleY"></param>
        /// <param name="description"></param>
        /// <param name="axisMultiplierY"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool CreateInstrumentTrace(string traceId, string deviceName, string deviceNumber, string channelName, string axisTitleY, string description, double axisMultiplierY)
        {
            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // The instrument trace starts empty with end time 0 and count 0. AddToInstrumentTrace
            // appends to it.
            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.InstrumentTrace, this.rawMetadata.InjectionAcquisitionMetadata, InstrumentTraceStartTime, 0.0f, InstrumentTraceSampleFrequency, axisTitleY, description, axisMultiplierY, 0.0, 0.0, null, null);
            if (this.packageWriter.Add2DSignal(traceId, "Agilent.CyvaVik.Rawdata/InstrumentTrace179", signalData))
            {
                this.rawMetadata.AddInstrumentTrace(traceId, deviceName, deviceNumber, channelName, description, axisMultiplierY, axisTitleY, 0);

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not create instrument curve");
                return false;
            }
        }

        /// <summary>
        /// Appends values to an existing instrument trace.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to extend</param>
        /// <param name="valuesX"></param>
        /// <param name="valuesY"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddToInstrumentTrace(string traceId, double[] valuesX, double[] valuesY)
        {
            CheckNonEquidistantDataPrecondition(valuesX, valuesY);

            // The extend path needs a package and either held or stored metadata. Nothing is
            // created here.
            if (this.packageWriter == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data, packagewriter not given");
                return false;
            }

            if (this.rawMetadata == null)
            {
                this.rawMetadata = this.packageWriter.LoadMetadata();
            }

            if (this.rawMetadata == null || this.rawMetadata.InjectionAcquisitionMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data, no metadata found");
                return false;
            }

            SignalMetadata signalMetadata = this.rawMetadata.GetSignalMetadata(traceId);
            if (signalMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data, no signal metadata found");
                return false;
            }

            // CheckNonEquidistantDataPrecondition at the top guarantees valuesY is not null here.
            // The running total becomes the new end time: 100 stored values plus 50 new ones give
            // numberOfValues 150 and endTime 150.0f.
            long numberOfValues = signalMetadata.NumberOfValues + valuesY.Length;
            float endTime = numberOfValues;

            // The start is always the fixed instrument-trace start, and the running count doubles
            // as end time.
            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.InstrumentTrace, (float?)InstrumentTraceStartTime, endTime, 0.0, 0.0, numberOfValues, valuesX, valuesY);
            if (!this.packageWriter.Extend2DSignal(traceId, "Agilent.CyvaVik.Rawdata/InstrumentTrace179", signalData))
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D signal data");
                return false;
            }

            this.rawMetadata.ExtendInstrumentTrace(traceId, (double?)InstrumentTraceStartTime, endTime, numberOfValues);
            return true;
        }

        /// <summary>
        /// Creates an empty non equidistant signal in the package.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to add </param>
        /// <param name="deviceName"></param>
        /// <param name="deviceNumber"></param>
        /// <param name="channelName"></param>
        /// <param name="signalUnits"></param>
        /// <param name="signalDescription"></param>
        /// <param name="slope"></param>
        /// <param name="isIntegrable"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool CreateNonEquidistantSignal(string traceId, string deviceName, string deviceNumber, string channelName, string signalUnits, string signalDescription, double slope, bool isIntegrable)
        {
            if (!this.CheckWriterPrecondition(traceId))
            {
                return false;
            }

            // The non-equidistant signal starts empty. AddToNonEquidistantSignal appends X/Y pairs
            // to it.
            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.NonEquidistantChrom, this.rawMetadata.InjectionAcquisitionMetadata, NonEquidistantStartTime, 0.0f, NonEquidistantSampleFrequency, signalUnits, signalDescription, slope, 0.0, 0.0, null, null);
            if (this.packageWriter.Add2DSignal(traceId, "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179", signalData))
            {
                this.rawMetadata.AddNonEquidistantSignal(traceId, deviceName, deviceNumber, channelName, signalDescription, slope, signalUnits, isIntegrable, 0);

                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not create NonEquidistantsignal");
                return false;
            }
        }

        /// <summary>
        /// Appends values to an existing non equidistant signal.
        /// </summary>
        /// <param name="traceId">The unique identifier of the trace to extend</param>
        /// <param name="valuesX"></param>
        /// <param name="valuesY"></param>
        /// <returns>true on success, otherwise false</returns>
        public bool AddToNonEquidistantSignal(string traceId, double[] valuesX, double[] valuesY)
        {
            CheckNonEquidistantDataPrecondition(valuesX, valuesY);

            // This uses the same lookup order as the other extend methods: package, then metadata
            // (loaded on demand), then the signal entry.
            if (this.packageWriter == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend nonequidistant 2D signal data, packagewriter not given");
                return false;
            }

            if (this.rawMetadata == null)
            {
                this.rawMetadata = this.packageWriter.LoadMetadata();
            }

            if (this.rawMetadata == null || this.rawMetadata.InjectionAcquisitionMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend nonequidistant 2D signal data, no metadata found");
                return false;
            }

            SignalMetadata signalMetadata = this.rawMetadata.GetSignalMetadata(traceId);
            if (signalMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: could not extend nonequidistant 2D signal data, no signal metadata found");
                return false;
            }

            // valuesY is known to be non-null from the precondition check. The running total is
            // also the end time: 40 stored values plus 10 new ones give 50 and endTime 50.0f.
            long numberOfValues = signalMetadata.NumberOfValues + valuesY.Length;
            float endTime = numberOfValues;

            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.NonEquidistantChrom, (float?)NonEquidistantStartTime, endTime, 0.0, 0.0, numberOfValues, valuesX, valuesY);
            if (!this.packageWriter.Extend2DSignal(traceId, "Agilent.CyvaVik.Rawdata/SignalNonEquidistant179", signalData))
            {
                RawDataTrace.LogError("RawDataWriter: could not extend 2D nonequidistant signal data");
                return false;
            }

            this.rawMetadata.ExtendNonEquidistantSignal(traceId, (double?)NonEquidistantStartTime, endTime, numberOfValues);
            return true;
        }

#pragma warning restore 1591
        #endregion // Public Methods

      #region Internal Methods

        /// <summary>
        /// Creates a raw data spectra file using the .net framework
        /// </summary>
        /// <param name="fileName">The name of the file to create</param>
        /// <param name="spectraData">The data to be written</param>
        /// <returns>true on success, otherwise false</returns>
        internal static bool CreateSingleUnpackaged3DFile(string fileName,SpectraData spectraData)
        {
            bool returnValue = false;

            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (File.Exists(fileName))
            {
                // File.OpenWrite does not truncate an existing file. Without this delete, a
                // shorter write would leave the old file's trailing bytes behind the new data. The
                // delete happens before the null check on spectraData, so a null argument still
                // removes an existing file and returns false.
                File.Delete(fileName);
            }

            if (spectraData != null)
            {
                // The using block closes the file stream even when the write throws.
                using (FileStream fileStream = File.OpenWrite(fileName))
                {
                    BinWriter binWriter = new BinWriter(fileStream);

                    // compatability (temp) 
                    for (int idx = 0; idx < spectraData.SpectrumRecords.Count; idx++)
                    {
                        // The records are scaled in place, so the caller's SpectraData holds the
                        // multiplied wavelengths after this call. A second call on the same object
                        // multiplies them by 20 again, for example 200 becomes 4000 and then
                        // 80000.
                        spectraData.SpectrumRecords[idx].WavelengthFrom *= 20;
                        spectraData.SpectrumRecords[idx].WavelengthTo *= 20;
                        spectraData.SpectrumRecords[idx].WavelengthStep *= 20;
                    }

                    // write complete RAW file
                    returnValue = spectraData.Write3DSpectraData(binWriter, SpectraFileMode.Complete);
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Creates a raw data signal file using the .net framework
        /// </summary>
        /// <param name="fileName">The name of the file to create</param>
        /// <param name="valuesY">The data to be written</param>
        /// <returns>true on success, otherwise false</returns>
        internal static bool CreateSingleUnpackaged2DFile(string fileName,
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
            double[] valuesY)
        {
            // calculate minimum and maximum
            double minYValue = 0.0;
            double maxYValue = 0.0;
            // Null or empty input yields 0.0 extremes, and no slope is applied in this file-only
            // path.
            if (valuesY != null && valuesY.Length > 0)
            {
                minYValue = valuesY.Min();
                maxYValue = valuesY.Max();
            }

            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.Chrom, location, sequenceLine, replicate, startTime, endTime, sampleName, runOperator, barcode, runDateTime, acquisitionMethod, sampleFrequency, signalUnits, signalDescription, slope, minYValue, maxYValue, null, valuesY);
           
            return CreateUnpackagedFile(fileName, signalData);
        }

        /// <summary>
        /// Creates a raw data instrument trace file using the .net framework
        /// </summary>
        /// <param name="fileName">The name of the file to create</param>
        /// <param name="valuesX">The x values to be written</param>
        /// <param name="valuesY">The y values to be written</param>
        /// <returns>true on success, otherwise false</returns>
        internal static bool CreateSingleUnpackagedInstrumentTrace(string fileName,
            string location,
            short sequenceLine,
            short replicate,
            string sampleName,
            string runOperator,
            string barcode,
            DateTime runDateTime,
            string acquisitionMethod,
             string signalUnits,
            string signalDescription,
            double slope,
            double[] valuesX,
            double[] valuesY)
        {
            // The end time is the point count because the start is 0 and the frequency is 1.
            float endTime = valuesY.Length;

            SignalData signalData = new SignalData(SignalData.SignalInfoVersion.InstrumentTrace, location, sequenceLine, replicate, InstrumentTraceStartTime, endTime, sampleName, runOperator, barcode, runDateTime, acquisitionMethod, InstrumentTraceSampleFrequency, signalUnits, signalDescription, slope, 0.0, 0.0, valuesX, valuesY);
            return CreateUnpackagedFile(fileName, signalData);
        }

        /// <summary>
        /// Add a generic part to the package.
        /// </summary>
        /// <param name="genericStream"></param>
        /// <param name="content"></param>
        /// <returns>true on success, otherwise false</returns>
        internal bool AddGenericPart(Stream genericStream, string content)
        {
            if (genericStream == null)
            {
                string errorString = string.Format(CultureInfo.InvariantCulture, "AddGenericPart stream must not be null");
                RawDataTrace.LogError(errorString);
                throw new ArgumentException(errorString);
            }

            // The content name must be non-empty, because it names the part in the package.
            if (string.IsNullOrEmpty(content))
            {
                string errorString = string.Format(CultureInfo.InvariantCulture, "AddGenericPart content must not be empty");
                RawDataTrace.LogError(errorString);
                throw new ArgumentException(errorString);
            }

            // Generic parts are not bound to a trace, so only the package and metadata are checked
            // here and the trace id is skipped.
            if (!this.CheckWriterPrecondition(string.Empty, false))
            {
                return false;
            }

            if (this.packageWriter.AddGenericPart(genericStream, content))
            {
                return true;
            }
            else
            {
                RawDataTrace.LogError("RawDataWriter: could not write generic part");
                return false;
            }
            
        }

        #endregion // Internal Methods

        #region PrivateMethods

        /// <summary>
        /// Creates a raw data file using the .net framework
        /// </summary>
        /// <param name="fileName">The name of the file to create</param>
        /// <param name="signalData">The data to be written</param>
        /// <returns>true on success, otherwise false</returns>
        private static bool CreateUnpackagedFile(string fileName, SignalData signalData)
        {
            // An empty file name returns false before any file is touched.
            if (string.IsNullOrEmpty(fileName))
            {
                return false;
            }

            if (File.Exists(fileName))
            {
                // File.OpenWrite does not truncate an existing file. The delete ensures that no
                // bytes from an earlier, longer file remain after Write2DSignal.
                File.Delete(fileName);
            }

            bool retVal;
            using (FileStream fileStream = File.OpenWrite(fileName))
            {
                BinWriter binWriter = new BinWriter(fileStream);
                retVal = signalData.Write2DSignal(binWriter);
            }

            return retVal;
        }

        private static void Check2DSignalPrecondition(double sampleFrequency)
        {
            // This test fails for 0.0, -0.0 and NaN, because any comparison with NaN is false.
            // Negative and positive frequencies pass.
            if (!(Math.Abs(sampleFrequency - 0.0) > 0))
            {
                string errorString = string.Format(CultureInfo.InvariantCulture, "sample frequency is 0");
                RawDataTrace.LogError(errorString);
                throw new ArgumentException(errorString);
            }
        }

        private static void CheckNonEquidistantDataPrecondition(double[] valuesX, double[] valuesY)
        {
            // Both arrays are required. Equal-length empty arrays pass this check.
            if (valuesX == null || valuesY == null)
            {
                string errorString = string.Format(CultureInfo.InvariantCulture, "x and y must not be null");
                RawDataTrace.LogError(errorString);
                throw new ArgumentException(errorString);
            }

            if (valuesX.Length != valuesY.Length)
            {
                string errorString = string.Format(CultureInfo.InvariantCulture, "Length of X and Y values needs to be equal");
                RawDataTrace.LogError(errorString);
                throw new ArgumentException(errorString);
            }
        }

        private static bool CheckSpectraPrecondition(List<LCSpectrum> spectrumRecords)
        {
            // Null returns false instead of throwing, unlike the X/Y and frequency checks. An
            // empty list is accepted.
            if (spectrumRecords == null)
            {
                RawDataTrace.LogError("RawDataWriter: spectrumRecords  must not be null");
                return false;
            }

            return true;
        }

        /// <summary>
        /// This has a side effect: if no metadata is held, it is loaded from the package and kept,
        /// even when the trace id check that follows fails.
        /// </summary>
        private bool CheckWriterPrecondition(string traceId, bool checkTraceId = true)
        {
            if (this.packageWriter == null)
            {
                RawDataTrace.LogError("RawDataWriter: CheckWriterPrecondition, packagewriter not given");
                return false;
            }

            if (this.rawMetadata == null)
            {
                this.rawMetadata = this.packageWriter.LoadMetadata();
            }

            if (this.rawMetadata == null || this.rawMetadata.InjectionAcquisitionMetadata == null)
            {
                RawDataTrace.LogError("RawDataWriter: CheckWriterPrecondition, no metadata found");
                return false;
            }
            
            if (checkTraceId)
            {
                // Validation of the trace id is delegated to the metadata. A false result makes
                // every create method return false without writing to the package.
                if (!rawMetadata.IsTraceIdValid(traceId))
                {
                    RawDataTrace.LogError(string.Format(CultureInfo.InvariantCulture, "RawDataWriter: CheckWriterPrecondition invalid traceId <{0}>", traceId));
                    return false;
                }
            }

            return true;
        }                               
        #endregion // private methods

        #region Private variables

        /// <summary>
        /// Start time of instrument traces
        /// </summary>
        private const float InstrumentTraceStartTime = 0.0f;

        /// <summary>
        /// Start time of non equidistant signals
        /// </summary>
        private const float NonEquidistantStartTime = 0.0f;

        /// <summary>
        /// Sample frequency of instrument traces
        /// </summary>
        private const float InstrumentTraceSampleFrequency = 1.0f;

        /// <summary>
        /// Sample frequency of non equidistant signals
        /// </summary>
        private const float NonEquidistantSampleFrequency = 1.0f;

        /// <summary>
        /// MS data writer object
        /// </summary>
        private MsDataWriter m_MsDataWriter;

        /// <summary>
        /// package container
        /// </summary>
        private readonly PackageWriter packageWriter;

        /// <summary>
        /// metadata container
        /// </summary>
        private RawMetadata rawMetadata;
        #endregion // Private variables
    }
}
