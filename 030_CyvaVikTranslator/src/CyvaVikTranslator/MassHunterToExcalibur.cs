/*
 * Converts a source acquisition folder into a new raw data set: an .acaml document plus a .dx
 * package, with the source's binary and XML files carried into it. CreateMsData drives the whole
 * sequence. It first calls CreateAcamlFile, which stores a fresh GUID in _traceId and writes the
 * .acaml that points at "<name>.dx". It then builds the .dx through RawDataWriter using that same
 * _traceId, reopens the .dx as a package to swap in the source XML parts, and finally replaces the
 * generated .bin files with copies from the source's AcqData subfolder. Because _traceId is
 * shared, CreateAcamlFile has to run before the MS writer info is built.
 */
namespace CyvaVikTranslator
{
    using System;
    using System.IO;
    using Agilent.MassSpectrometry.DataAnalysis;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlObjectModel;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.DataHandlers;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Interfaces;
    using Agilent.CyvaVik.Framework.DataAccess.AcamlInfrastructure.Providers;
    using Agilent.CyvaVik.Framework.Infrastructure.DefaultServices;
    using Agilent.CyvaVik.Framework.Infrastructure.Storage.Interfaces;
    using Agilent.CyvaVik.RawData;
    using System.IO.Packaging;

    public class MassHunterToExcalibur
    {
        #region private consts
        /// <summary>
        /// Taken once when the instance is constructed, so every metadata record written by this
        /// instance gets the same creation time. This differs from GetContentsInfo, which reads
        /// DateTime.Now again at the moment it is called.
        /// </summary>
        private readonly DateTime _creationdatetime = DateTime.Now;
        /// <summary>
        /// Fixed values passed positionally to InjectionAcquisitionMetadata. SAMPLENAME is used
        /// only by WriteMetaData; CreateMsData passes the output file name as the sample name
        /// instead.
        /// </summary>
        private const string LOCATION = "11";
        private const string SAMPLENAME = "mysample";
        private const short SEQUENCELINE = 14;
        private const short REPLICATE = 15;
        private const string RUNOPERATOR = "Spock";
        private const string BARCODE = "BC";
        private const string INJECTIONSOURCE = "Sampler";
        private const double INJECTIONVOLUME = 1.23;
        private const string INJECTIONUNITS = "ml";
        private const string ACQMETHOD = "theacqmethod";
        #endregion

        #region private members
        /// <summary>
        /// Replaced with a new object on each WriteMetaData call, so it only ever holds the records
        /// from the most recent save.
        /// </summary>
        private RawMetadata _rawMetadata;
        /// <summary>
        /// Set by CreateAcamlFile and read by CreateMsData when it builds WriterMsCreateInfo. Both
        /// files get the same id, so a CreateMsData call must follow its own CreateAcamlFile call.
        /// Without that call, the field is null or left over from an earlier run.
        /// </summary>
        private string _traceId;
        #endregion

        #region private methods
        /// <summary>
        /// Writes a set of metadata records to the given file
        /// </summary>
        /// <param name="fileName">The file name</param>
        private void WriteMetaData(string fileName)
        {
            // The constructor arguments are positional, so the order here has to match the
            // constructor's parameter order exactly. SEQUENCELINE and REPLICATE are shorts, and
            // the injection time comes from the instance-wide _creationdatetime.
            InjectionAcquisitionMetadata iam =
                new InjectionAcquisitionMetadata(
                                                LOCATION,
                                                SEQUENCELINE,
                                                REPLICATE,
                                                SAMPLENAME,
                                                RUNOPERATOR,
                                                BARCODE,
                                                _creationdatetime,
                                                INJECTIONSOURCE,
                                                INJECTIONVOLUME,
                                                INJECTIONUNITS,
                                                ACQMETHOD);

            _rawMetadata = new RawMetadata
            {
                InjectionAcquisitionMetadata = iam
            };

            // Adds a fixed test set with distinct ids "111" to "555": two signals, one spectra
            // entry, one instrument trace and one generic result. Save writes all of them together
            // to fileName.
            _rawMetadata.AddSignal("111", "tst", "1", "1", "test 1 A", 1, 2, 4, 5, 6, "u", true, 7);
            _rawMetadata.AddSignal("222", "tst", "1", "2", "test 1 B", 3, 4, 10000, 10000000, 7, "v", false, 8);
            _rawMetadata.AddSpectra("333", "SPC", "1", "spectra 1", SpectraDetectorType.PDA, 0.05, "units3", 4);
            _rawMetadata.AddInstrumentTrace("444", "TST", "1", "1", "pump ripple", 44, "units4", 8);
            _rawMetadata.AddGenericResults("555", "TST", "DE12345678", "ChannelId", "ChannelName", "ChannelDescription", "ContentId", "0815", "this/that");
            AcmdDoc.Save(_rawMetadata, fileName);
        }

        /// <summary>
        /// Edits the signal at signalIndex inside the first MeasData entry, so the document must
        /// already contain MeasData[0] with at least signalIndex + 1 signals. CreateAcamlFile meets
        /// this by calling it with index 0 on the document returned by the factory.
        /// </summary>
        private static void AddSignalInfo(
                IACAML acaml,
                int signalIndex,
                string traceId,
                string type)
        {
            // DetectorInstance "1" and DetectorName "Ms" are fixed values. Only the type and the
            // trace id vary between callers.
            acaml.Doc.Content.Injections.MeasData[0].Signals[signalIndex].DetectorInstance = "1";
            acaml.Doc.Content.Injections.MeasData[0].Signals[signalIndex].DetectorName = "Ms";
            acaml.Doc.Content.Injections.MeasData[0].Signals[signalIndex].Type = type;
            acaml.Doc.Content.Injections.MeasData[0].Signals[signalIndex].TraceID = traceId;
        }

        /// <summary>
        /// Writes an ACAML document as several files. The optional sequence stream goes to path
        /// itself, and each injection stream is saved next to it under the file name that its part
        /// supplies.
        /// </summary>
        private static void SaveDistributedAcaml(
                                                AcamlReaderWriter acamlReaderWriter,
                                                IStorageProvider storageProvider,
                                                IACAML acaml,
                                                string path,
                                                bool saveOnlyChangedData = false)
        {
            // Normalising to a full path guarantees that GetDirectoryName returns a folder even
            // for a bare name. For example, "run1.acaml" with current directory C:\out becomes
            // C:\out\run1.acaml, so the injection files land in C:\out.
            path = Path.GetFullPath(path);

            using (var writer = acamlReaderWriter.CreateWriter(
                                                            storageProvider,
                                                            acaml,
                                                            path,
                                                            saveOnlyChangedData,
                                                            true))
            {
                // The writer may produce no sequence-level stream; in that case only the injection
                // files are written.
                if (writer.SequenceAcamlStream != null)
                {
                    storageProvider.SaveFile(path, writer.SequenceAcamlStream);
                }

                // GetDirectoryName can return null for a root path. Falling back to an empty
                // string makes Combine produce just the injection file name.
                var directory = storageProvider.GetDirectoryName(path) ?? string.Empty;
                foreach (var injectionAcamlsPart in writer.InjectionAcamlsParts.Values)
                {
                    var injectionFileName = storageProvider.Combine(directory, injectionAcamlsPart.InjectionFileName);
                    storageProvider.SaveFile(injectionFileName, injectionAcamlsPart.InjectionAcamlStream);
                }
            }
        }

        private static void SetInjectionMeasData(IACAML acaml)
        {
            if (acaml != null)
            {
                acaml.Doc.Content.Injections.MeasData.Add(new InjectionMeasDataType());
            }
        }

        private void CreateAcamlFile(string fileName)
        {
            // The reader/writer is created per call and used only for this save.
            var acamlReaderWriter = new AcamlReaderWriter(true, true);

            // The signal's binary data item refers to "<fileName>.dx", which CreateMsData creates
            // afterwards. For example, fileName C:\out\run1 gives C:\out\run1.dx.
            var dxFileName = fileName + ".dx";
            // A new GUID on every call. The same value is later passed to WriterMsCreateInfo in
            // CreateMsData.
            _traceId = Guid.NewGuid().ToString();
            var acaml = Utilities.AcamlFactory.CreateSiAcamlWithSignal(
                                                                    dxFileName,
                                                                    Utilities.ObjectFactory.CreateBinaryDataItem(
                                                                                                                dxFileName,
                                                                                                                dxFileName));
            // Signal 0 is marked as a "Spectra" trace carrying _traceId. This relies on the
            // factory-built document already having that signal.
            AddSignalInfo(
                        acaml,
                        0,
                        _traceId,
                        "Spectra");

            // The document is registered with the shared DataProviderFactory instance before it is
            // saved.
            DataProviderFactory.Instance.RegisterAcaml(acaml, true);

            var storageProvider = new LocalFsStorageProvider();

            // Saved next to the .dx as "<fileName>.acaml", for example C:\out\run1.acaml.
            var acamlFileName = fileName + ".acaml";
            SaveDistributedAcaml(acamlReaderWriter, storageProvider, acaml, acamlFileName);
        }

        #endregion

        #region public methods
        /// <summary>
        /// Writes the ms data and metadata
        /// </summary>
        /// <param name="dxFileName">The dx file name</param>
        /// <param name="massHunterFileName">The MassHunter data folder</param>
        public void CreateMsData(string dxFileName, string massHunterFileName)
        {
            // Must run first because it sets _traceId, which mswInfo uses below.
            CreateAcamlFile(dxFileName);

            // FileMode.Create truncates any existing .dx. This stream stays open through
            // RawDataWriter.CloseFile and the package edit below, and it is closed only after the
            // package has been disposed.
            var fileStream = File.Open(dxFileName + ".dx", FileMode.Create);
            // The bare name becomes the sample name. For example, C:\out\run1 gives "run1".
            var fileNameOnly = Path.GetFileName(dxFileName);
            var rdw = new RawDataWriter(fileStream);

            var injectionInfo = new InjectionAcquisitionMetadata(
                                                                LOCATION,
                                                                SEQUENCELINE,
                                                                REPLICATE,
                                                                fileNameOnly,
                                                                RUNOPERATOR,
                                                                BARCODE,
                                                                _creationdatetime,
                                                                INJECTIONSOURCE,
                                                                INJECTIONVOLUME,
                                                                INJECTIONUNITS,
                                                                ACQMETHOD);

            // The injection metadata is written first; CreateData and the external path list are
            // added to the same file afterwards.
            rdw.CreateFile(injectionInfo);

            // Writer descriptor passed verbatim to WriterMsCreateInfo. It must stay a single
            // well-formed XML string, with the embedded schema kept entity-escaped.
            var MSTsXmlData =
                "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n<MSDataWriterInfo>\r\n  <SpectrumFormat>\r\n    <FormatId>1</FormatId>\r\n    <MSStorageMode>3</MSStorageMode>\r\n    <XSamplingType>8</XSamplingType>\r\n    <CompressionScheme>0</CompressionScheme>\r\n    <PointValueFormat>\r\n      <Type>5</Type>\r\n      <ScaleFactor>1.0</ScaleFactor>\r\n      <DataType>5</DataType>\r\n      <StorageScheme>2</StorageScheme>\r\n      <PointValueID>1</PointValueID>\r\n    </PointValueFormat>\r\n    <PointValueFormat>\r\n      <Type>15</Type>\r\n      <ScaleFactor>1.0</ScaleFactor>\r\n      <DataType>5</DataType>\r\n      <StorageScheme>2</StorageScheme>\r\n      <PointValueID>2</PointValueID>\r\n    </PointValueFormat>\r\n  </SpectrumFormat>\r\n  <SpectrumFormat>\r\n    <FormatId>2</FormatId>\r\n    <MSStorageMode>2</MSStorageMode>\r\n    <XSamplingType>1</XSamplingType>\r\n    <CompressionScheme>0</CompressionScheme>\r\n    <PointValueFormat>\r\n      <Type>5</Type>\r\n      <ScaleFactor>1.0</ScaleFactor>\r\n      <DataType>5</DataType>\r\n      <StorageScheme>3</StorageScheme>\r\n      <PointValueID>1</PointValueID>\r\n    </PointValueFormat>\r\n    <PointValueFormat>\r\n      <Type>15</Type>\r\n      <ScaleFactor>1.0</ScaleFactor>\r\n      <DataType>5</DataType>\r\n      <StorageScheme>2</StorageScheme>\r\n      <PointValueID>2</PointValueID>\r\n    </PointValueFormat>\r\n  </SpectrumFormat>\r\n  <SpectrumFormat>\r\n    <FormatId>3</FormatId>\r\n    <MSStorageMode>3</MSStorageMode>\r\n    <XSamplingType>4</XSamplingType>\r\n    <CompressionScheme>0</CompressionScheme>\r\n    <PointValueFormat>\r\n      <Type>5</Type>\r\n      <ScaleFactor>1.0</ScaleFactor>\r\n      <DataType>5</DataType>\r\n      <StorageScheme>2</StorageScheme>\r\n      <PointValueID>1</PointValueID>\r\n    </PointValueFormat>\r\n    <PointValueFormat>\r\n      <Type>15</Type>\r\n      <ScaleFactor>1.0</ScaleFactor>\r\n      <DataType>5</DataType>\r\n      <StorageScheme>2</StorageScheme>\r\n      <PointValueID>2</PointValueID>\r\n    </PointValueFormat>\r\n  </SpectrumFormat>\r\n  <SpectraPerRecord>1</SpectraPerRecord>\r\n  <MSScanSchema>&lt;?xml version=\"1.0\" encoding=\"utf-8\"?&gt;\r\n&lt;xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\" xmlns:mstns=\"http://tempuri.org/XMLSchema.xsd\" xmlns=\"http://tempuri.org/XMLSchema.xsd\" targetNamespace=\"http://tempuri.org/XMLSchema.xsd\" elementFormDefault=\"qualified\" version=\"1.0\"&gt;\r\n\t&lt;xs:element name=\"MSScanBin\"&gt;\r\n\t\t&lt;xs:annotation&gt;\r\n\t\t\t&lt;xs:documentation&gt;MSScan binary file index record details&lt;/xs:documentation&gt;\r\n\t\t&lt;/xs:annotation&gt;\r\n\t\t&lt;xs:complexType&gt;\r\n\t\t\t&lt;xs:sequence&gt;\r\n\t\t\t\t&lt;xs:element name=\"ScanRecord\" type=\"ScanRecordType\" minOccurs=\"0\" maxOccurs=\"unbounded\"/&gt;\r\n\t\t\t&lt;/xs:sequence&gt;\r\n\t\t&lt;/xs:complexType&gt;\r\n\t&lt;/xs:element&gt;\r\n\t&lt;xs:complexType name=\"ScanRecordType\"&gt;\r\n\t\t&lt;xs:sequence&gt;\r\n\t\t\t&lt;xs:element name=\"ScanID\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"ScanMethodID\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"TimeSegmentID\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"ScanTime\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MSLevel\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"ScanType\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"TIC\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"BasePeakMZ\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"BasePeakValue\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"CycleNumber\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"Status\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"IonMode\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"IonPolarity\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"Fragmentor\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"CollisionEnergy\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MzOfInterest\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;!-- \t\t\t\r\n\t\t\t&lt;xs:element name=\"AbundanceLimit\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t--&gt;\r\n\t\t\t&lt;xs:element name=\"SamplingPeriod\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MeasuredMassRangeMin\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MeasuredMassRangeMax\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"Threshold\" type=\"xs:double\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;!--\t\r\n\t\t\t&lt;xs:element name=\"ChargeState\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"FragmentationMode\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t--&gt;\r\n\t\t\t&lt;xs:element name=\"IsFragmentorDynamic\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"IsCollisionEnergyDynamic\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;!--\t\t\t\r\n\t\t\t&lt;xs:element name=\"MassCalOffset\" type=\"xs:long\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"ActualsOffset\" type=\"xs:long\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"NumOfAcutalsPerScan\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t&lt;xs:element name=\"DataDependentScanParamType\" type=\"DataDependentScanParamType\" minOccurs=\"0\"/&gt;\r\n\t\t\t--&gt;\r\n\t\t\t&lt;xs:element name=\"SpectrumParamValues\" type=\"SpectrumParamsType\" maxOccurs=\"unbounded\"/&gt;\r\n\t\t\t&lt;!--\t\t\t\r\n\t\t\t&lt;xs:element name=\"Padding\" minOccurs=\"0\"&gt;\r\n\t\t\t\t&lt;xs:complexType&gt;\r\n\t\t\t\t\t&lt;xs:sequence&gt;\r\n\t\t\t\t\t\t&lt;xs:element name=\"PadBytes\" type=\"xs:byte\" minOccurs=\"0\" maxOccurs=\"unbounded\"/&gt;\r\n\t\t\t\t\t&lt;/xs:sequence&gt;\r\n\t\t\t\t&lt;/xs:complexType&gt;\r\n\t\t\t&lt;/xs:element&gt;\r\n\t\t\t--&gt;\r\n\t\t&lt;/xs:sequence&gt;\r\n\t&lt;/xs:complexType&gt;\r\n\t&lt;xs:complexType name=\"SpectrumParamsType\"&gt;\r\n\t\t&lt;xs:sequence&gt;\r\n\t\t\t&lt;xs:element name=\"SpectrumFormatID\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"SpectrumOffset\" type=\"xs:long\"/&gt;\r\n\t\t\t&lt;xs:element name=\"ByteCount\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"PointCount\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;!--\r\n\t\t\t&lt;xs:element name=\"UncompressedByteCount\" type=\"xs:int\" minOccurs=\"0\"/&gt;\r\n\t\t\t--&gt;\r\n\t\t\t&lt;xs:element name=\"MinY\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MaxY\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MinX\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"MaxX\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;!--\r\n\t\t\t&lt;xs:element name=\"MeasuredNoise\" type=\"xs:double\" minOccurs=\"0\"/&gt;\t\t\r\n\t\t\t--&gt;\r\n\t\t&lt;/xs:sequence&gt;\r\n\t&lt;/xs:complexType&gt;\r\n\t&lt;!--\t\r\n\t&lt;xs:complexType name=\"DataDependentScanParamType\"&gt;\r\n\t\t&lt;xs:sequence&gt;\r\n\t\t\t&lt;xs:element name=\"DDScanID\" type=\"xs:int\"/&gt;\r\n\t\t\t&lt;xs:element name=\"DDScanParamMz\" type=\"xs:double\"/&gt;\r\n\t\t\t&lt;xs:element name=\"DDScanParamN\" type=\"xs:double\" minOccurs=\"0\" maxOccurs=\"unbounded\"/&gt;\r\n\t\t&lt;/xs:sequence&gt;\r\n\t&lt;/xs:complexType&gt;\r\n\t--&gt;\r\n&lt;/xs:schema&gt;\r\n</MSScanSchema>\r\n</MSDataWriterInfo>";

            // Sidecar names are formed by appending to dxFileName. For example, C:\out\run1 gives
            // C:\out\run1.MSScan.bin.
            var msScanFileName = dxFileName + ".MSScan.bin";
            var msPeakFileName = dxFileName + ".MSPeak.bin";
            var msProfileFileName = dxFileName + ".MSProfile.bin";
            var msMassCalFileName = dxFileName + ".MSMassCal.bin";
            // Created empty or truncated and handed to the writer. They stay open until after the
            // package edit, and UpdateFiles then overwrites them from the source.
            var msScanFile = File.Open(msScanFileName, FileMode.Create);
            var msPeakFile = File.Open(msPeakFileName, FileMode.Create);
            var msProfileFile = File.Open(msProfileFileName, FileMode.Create);
            var msMassCalFile = File.Open(msMassCalFileName, FileMode.Create);
            var mswInfo = new WriterMsCreateInfo(
                                                _traceId,
                                                msScanFile,
                                                msPeakFile,
                                                msProfileFile,
                                                msMassCalFile,
                                                MSTsXmlData,
                                                GetContentsInfo(),
                                                GetDeviceInfo());

            rdw.CreateData(mswInfo);

            // Builds a comma-separated list of sidecar file names, one for each source .bin that
            // exists. For example, if only MSScan.bin and MSProfile.bin exist, the list is
            // "run1.MSScan.bin,run1.MSProfile.bin". Only the MSScan entry is added without a
            // leading comma.
            var tempInMassHunterFileName = string.Empty;
            // The separator is a literal backslash, so massHunterFileName is expected without a
            // trailing separator. For example, D:\src.d gives D:\src.d\AcqData\.
            var dataPath = massHunterFileName + @"\AcqData\";
            var msScanPath = dataPath + "MSScan.bin";
            var msPeakPath = dataPath + "MSPeak.bin";
            var msProfilePath = dataPath + "MSProfile.bin";
            var msMassCalPath = dataPath + "MSMassCal.bin";
            if (File.Exists(msScanPath))
            {
                tempInMassHunterFileName += Path.GetFileName(msScanFileName);
            }

            if (File.Exists(msPeakPath))
            {
                tempInMassHunterFileName += "," + Path.GetFileName(msPeakFileName);
            }

            if (File.Exists(msProfilePath))
            {
                tempInMassHunterFileName += "," + Path.GetFileName(msProfileFileName);
            }

            if (File.Exists(msMassCalPath))
            {
                tempInMassHunterFileName += "," + Path.GetFileName(msMassCalFileName);
            }

            // Records the list built above in the .dx, with an empty string as the second
            // argument.
            rdw.AppendToMsExternalElementPaths(tempInMassHunterFileName, string.Empty);
            // The writer is closed before the same stream is reopened as a package below.
            rdw.CloseFile();

            // Opens the package that RawDataWriter just wrote, using the same still-open stream.
            using (var package = Package.Open(fileStream, FileMode.Open))
            {
                // MSTS.xml is created as a new part and linked from the package root by a
                // relationship. The other three parts below already exist and are replaced
                // instead.
                var fullPartUri = PackUriHelper.CreatePartUri(new Uri("/MSData/MSTS.xml", UriKind.Relative));
                package.CreateRelationship(fullPartUri, TargetMode.Internal, "Agilent.CyvaVik.Rawdata/MSTSXml");
                var part = package.CreatePart(fullPartUri, "Agilent.CyvaVik.Rawdata/MSTSXml", CompressionOption.NotCompressed);
                // The new part's content is the source folder's AcqData\MSTS.xml copied byte for
                // byte.
                UpdatePart(part, dataPath + "MSTS.xml");

                // Package.CreatePart rejects a URI that is already in use, so the existing part is
                // deleted first and then recreated with the source file's bytes. GetPart throws if
                // the part is missing, so the writer must have produced Contents.xml.
                part = package.GetPart(new Uri("/MSData/Contents.xml", UriKind.Relative));
                package.DeletePart(part.Uri);
                fullPartUri = PackUriHelper.CreatePartUri(new Uri("/MSData/Contents.xml", UriKind.Relative));
                part = package.CreatePart(fullPartUri, "Agilent.CyvaVik.Rawdata/MSContentsXml", CompressionOption.NotCompressed);
                UpdatePart(part, dataPath + "Contents.xml");

                // Devices.xml is replaced in the same delete-then-recreate way, so the writer must
                // have produced this part.
                part = package.GetPart(new Uri("/MSData/Devices.xml", UriKind.Relative));
                package.DeletePart(part.Uri);
                fullPartUri = PackUriHelper.CreatePartUri(new Uri("/MSData/Devices.xml", UriKind.Relative));
                part = package.CreatePart(fullPartUri, "Agilent.CyvaVik.Rawdata/MSDevicesXml", CompressionOption.NotCompressed);
                UpdatePart(part, dataPath + "Devices.xml");

                // MSScan.xsd is replaced the same way, so the source folder must contain
                // AcqData\MSScan.xsd for UpdatePart to read.
                part = package.GetPart(new Uri("/MSData/MSScan.xsd", UriKind.Relative));
                package.DeletePart(part.Uri);
                fullPartUri = PackUriHelper.CreatePartUri(new Uri("/MSData/MSScan.xsd", UriKind.Relative));
                part = package.CreatePart(fullPartUri, "Agilent.CyvaVik.Rawdata/MSScanXsd", CompressionOption.NotCompressed);
                UpdatePart(part, dataPath + "MSScan.xsd");

                package.Flush();
            }

            // All handles are closed before UpdateFiles runs, because File.Delete on a file still
            // held open by File.Open fails.
            msScanFile.Close();
            msPeakFile.Close();
            msProfileFile.Close();
            msMassCalFile.Close();
            fileStream.Close();

            // Each sidecar is replaced with the matching source file, or removed if that source
            // file is absent.
            UpdateFiles(msScanFileName, msScanPath);
            UpdateFiles(msPeakFileName, msPeakPath);
            UpdateFiles(msProfileFileName, msProfilePath);
            UpdateFiles(msMassCalFileName, msMassCalPath);
        }

        /// <summary>
        /// Always deletes an existing binPath, then copies the source only if it exists. A missing
        /// source therefore leaves no sidecar at all, which matches its omission from the list
        /// built in CreateMsData.
        /// </summary>
        private void UpdateFiles(string binPath, string massHunterFilePath)
        {
            if (File.Exists(binPath))
            {
                File.Delete(binPath);
            }

            if (File.Exists(massHunterFilePath))
            {
                File.Copy(massHunterFilePath, binPath);
            }
        }

        /// <summary>
        /// Does nothing for a null part or an empty path. Otherwise it reads the whole source file
        /// into one buffer and writes it into the part's stream. File.Open throws if the source
        /// file does not exist.
        /// </summary>
        private void UpdatePart(PackagePart part, string filePath)
        {
            if (part != null && !string.IsNullOrEmpty(filePath))
            {
                var fileStream = File.Open(filePath, FileMode.Open);
                var bytes = new byte[fileStream.Length];
                // The cast to int limits the buffer to files whose length fits in an int.
                var numBytesToRead = fileStream.Read(bytes, 0, (int)fileStream.Length);

                // The part was just created, so its stream is empty and the bytes are written
                // starting at offset 0.
                var stream = part.GetStream(FileMode.OpenOrCreate, FileAccess.ReadWrite);
                stream.Write(bytes, 0, numBytesToRead);
                stream.Close();

                fileStream.Close();
            }
        }

        /// <summary>
        /// Fixed content description passed to WriterMsCreateInfo. AcquiredTime is taken at call
        /// time, not from _creationdatetime.
        /// </summary>
        private Contents GetContentsInfo()
        {
            var contentsInfo = new Contents
            {
                InstrumentName = "LCMS",
                AcquiredTime = DateTime.Now,
                AcqSoftwareVersion = string.Empty,
                SeparationTechnique = SeparationTechnique.LC,
                MeasurementType = MeasurementType.MassSpectrometry
            };

            return contentsInfo;
        }

        /// <summary>
        /// Fixed device description passed to WriterMsCreateInfo alongside the content description.
        /// </summary>
        private Device GetDeviceInfo()
        {
            var deviceInfo = new Device
            {
                DeviceID = 1,
                DeviceName = "SQ",
                DeviceType = DeviceType.Quadrupole,
                DeviceVendor = DeviceVendor.Agilent,
                DriverVersion = "1",
                FirmwareVersion = "1",
                Delay = 0.0,
                OrdinalNumber = 1,
                SerialNumber = "US12345678",
                StoredDataType = StoredDataType.MassSpectra,
            };

            return deviceInfo;
        }

        #endregion    
    }
}
