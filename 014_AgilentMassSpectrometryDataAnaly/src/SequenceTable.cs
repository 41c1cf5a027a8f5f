/*
 * Builds a detached Batch row describing one acquired sample from the XML files in the sample
 * directory's AcqData folder. The constructor uses a stream provider to work out which of the two
 * files are present and keeps their paths, setting a path to null when its file is missing. The
 * existence properties and LoadSampleInfo depend on those stored paths. LoadSampleInfo creates the
 * row and fills it first from the last entry of the sequence file and then from the sample info
 * file, so where both write the same column, such as Completed, a parseable sample info value is
 * the one left. Failures while reading the sample info file are traced and swallowed, while errors
 * from the sequence file reach the caller.
 */
using System;
using System.Globalization;
using System.IO;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    /// <summary>
    /// Represents the sequence table for editing sample info
    /// </summary>
    public class SequenceTable
    {
        /// <summary>
        /// The acquisition data directory
        /// </summary>
        public const string ACQ_DATA_DIR = "AcqData";

        /// <summary>
        /// The file name of the sequence file
        /// </summary>
        public const string SEQUENCE_FILE = "Sequence.xml";

        /// <summary>
        /// The file name of the sample info file
        /// </summary>
        public const string SAMPLE_INFO_FILE = "sample_info.xml";

        /// <summary>
        /// The stream provider
        /// </summary>
        private IStreamProvider m_streamProvider;

        /// <summary>
        /// The directory of the batch
        /// </summary>
        private string m_batchDataDir;

        /// <summary>
        /// The directoryr name of the sample
        /// </summary>
        private string m_sampleDirName;

        /// <summary>
        /// The directory of the sample
        /// </summary>
        private string m_sampleDirPath;

        /// <summary>
        /// The sequence file
        /// </summary>
        private string m_sequenceFile;

        /// <summary>
        /// The sample info file
        /// </summary>
        private string m_sampleInfoFile;

        /// <summary>
        /// Initializes a new instance of the <see cref="SequenceTable"/> class.
        /// </summary>
        /// <param name="streamProvider">The stream provider.</param>
        /// <param name="batchDataDir">The batch data directory.</param>
        /// <param name="sampleDirName">The name of the sample directory.</param>
        public SequenceTable(IStreamProvider streamProvider, string batchDataDir, string sampleDirName)
        {
            // Both names must be non-empty, because they are combined below into the sample
            // directory path that every later lookup starts from.
            System.Diagnostics.Trace.Assert(batchDataDir != null && batchDataDir != String.Empty);
            System.Diagnostics.Trace.Assert(sampleDirName != null && sampleDirName != String.Empty);

            // A null provider is replaced with the default one, so every later file access goes
            // through a non-null provider.
            this.m_streamProvider = streamProvider ?? new DefaultStreamProvider();

            this.m_batchDataDir = batchDataDir;

            this.m_sampleDirName = sampleDirName;

            // The sample directory is the batch directory joined with the sample name; the AcqData
            // lookup and the sample info read both start from this path.
            this.m_sampleDirPath = this.m_streamProvider.Combine(batchDataDir, sampleDirName);

            // Runs last because it needs the provider and the sample path set above. It decides
            // once, at construction, which acquisition files count as present, so files created
            // afterwards are not seen by this instance.
            this.InitAcqDataFilePaths(m_sampleDirPath);
        }

        /// <summary>
        /// Gets the path to the sequence file
        /// </summary>
        /// <value>
        /// The sequence file.
        /// </value>
        public string SequenceFile
        {
            get
            {
                return this.m_sequenceFile;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the sequence file exists.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the sequence file exists; otherwise, <c>false</c>.
        /// </value>
        public bool SequenceFileExists
        {
            get
            {
                // Relies on InitAcqDataFilePaths setting the path back to null when the file was
                // absent, so a non-null path means the file existed when the object was built.
                return this.m_sequenceFile != null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the sample information file exists.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the sample information file exists; otherwise, <c>false</c>.
        /// </value>
        public bool SampleInfoFileExists
        {
            get
            {
                // Same null-means-absent rule as SequenceFileExists, applied to the sample info
                // path.
                return this.m_sampleInfoFile != null;
            }
        }

        /// <summary>
        /// Loads the sample info.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="batchId">The batch id.</param>
        /// <param name="sampleId">The sample id.</param>
        /// <returns>The Batch row representing the sample</returns>
        public QuantitationDataSet.BatchRow LoadSampleInfo(QuantitationDataSet dataSet, short batchId, short sampleId)
        {
            System.Diagnostics.Trace.Assert(dataSet != null);

            // Stays null when neither acquisition file was found, which is how callers learn that
            // no sample info is available.
            QuantitationDataSet.BatchRow sampleRow = null;

            if (this.SequenceFileExists || this.SampleInfoFileExists)
            {
                // NewBatchRow creates a row with the Batch table's schema but does not add it to
                // the table; adding it is left to the caller.
                sampleRow = dataSet.Batch.NewBatchRow();

                sampleRow.BatchID = batchId;

                sampleRow.SampleID = sampleId;

                // The sequence file is read first so that the sample info file, read next, can
                // overwrite shared columns such as Completed and InstrumentName.
                if (this.SequenceFileExists)
                {
                    // Not wrapped in a handler, so an unreadable or malformed sequence file makes
                    // LoadSampleInfo throw, unlike the sample info read below.
                    ReadItemsFromSequenceFile(dataSet, sampleRow);
                }

                if (this.SampleInfoFileExists)
                {
                    // Receives the sample directory rather than the stored file path and rebuilds
                    // the path itself, since the method is static.
                    ReadItemsFromSampleInfoFile(this.m_streamProvider, sampleRow, this.m_sampleDirPath);
                }
            }

            return sampleRow;
        }

        /// <summary>
        /// Initializes the acq data file paths.
        /// </summary>
        /// <param name="sampleDir">The sample directory path.</param>
        private void InitAcqDataFilePaths(string sampleDir)
        {
            // Both files are looked up only inside the sample's AcqData subfolder; if that folder
            // is absent, both paths stay null and LoadSampleInfo returns null.
            string acqDataDir = m_streamProvider.Combine(sampleDir, SequenceTable.ACQ_DATA_DIR);

            if (m_streamProvider.FolderExists(acqDataDir))
            {
                // The path is stored first and cleared if the file is missing, leaving the field
                // holding either a full path or null.
                this.m_sequenceFile = m_streamProvider.Combine(acqDataDir, SequenceTable.SEQUENCE_FILE);

                if (!m_streamProvider.FileExists(this.m_sequenceFile))
                {
                    this.m_sequenceFile = null;
                }

                this.m_sampleInfoFile = m_streamProvider.Combine(acqDataDir, SequenceTable.SAMPLE_INFO_FILE);

                if (!m_streamProvider.FileExists(this.m_sampleInfoFile))
                {
                    this.m_sampleInfoFile = null;
                }
            }
        }

        /// <summary>
        /// Reads the items from the sample information file.
        /// </summary>
        /// <param name="streamProvider">The stream provider.</param>
        /// <param name="sampleRow">The sample row.</param>
        /// <param name="sampleDataPath">The sample data path.</param>
        private static void ReadItemsFromSampleInfoFile(IStreamProvider streamProvider, QuantitationDataSet.BatchRow sampleRow, string sampleDataPath)
        {
            try
            {
                // Rebuilt from the sample directory; it resolves to the same AcqData and
                // sample_info.xml location that InitAcqDataFilePaths checked.
                string filename = streamProvider.Combine(sampleDataPath, SequenceTable.ACQ_DATA_DIR, SequenceTable.SAMPLE_INFO_FILE);

                XmlDocument doc = new XmlDocument();

                // FileShare.ReadWrite lets the file be read while another process still has it
                // open for writing.
                using (Stream s = streamProvider.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    doc.Load(s);
                }

                XmlElement de = doc.DocumentElement;

                // The // queries match Name and DisplayName elements at any depth, not just under
                // the root; each match's parent is expected to hold a sibling Value element with
                // the data.
                XmlNodeList nameNodes = de.SelectNodes("//Name");
                XmlNodeList displayNameNodes = de.SelectNodes("//DisplayName");

                // Entries keyed by Name are handled here and those keyed by DisplayName in the
                // loop below; if several entries share a key, the last one processed sets the
                // column.
                foreach (XmlNode n in nameNodes)
                {
                    if (n.InnerText == "AcqTime")
                    {
                        string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                        try
                        {
                            // Parsed with the current culture; on failure the warning is traced,
                            // AcqDateTime keeps its previous value, and the round-trip check below
                            // still runs.
                            sampleRow.AcqDateTime = DateTime.Parse(value);
                        }
                        catch (Exception e)
                        {
                            System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, @"Failed to parse acq date time: " + e.Message);
                        }

                        // Only values in round-trip form also fill AcqDateTimeLocal, parsed with
                        // the invariant culture and round-trip style so an offset in the text is
                        // kept with the value.
                        if (SampleInfo.IsInDateTimeOffsetRoundTripFormat(value))
                        {
                            try
                            {
                                sampleRow.AcqDateTimeLocal = DateTimeOffset.Parse(value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
                            }
                            catch (Exception e)
                            {
                                System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, @"Failed to parse acq date time to AcqDateTimeLocal: " + e.Message);
                            }
                        }
                    }
                    else if (n.InnerText == "Barcode")
                    {
                        string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                        // Empty values are skipped so they never replace an existing value with an
                        // empty string.
                        if (value != String.Empty)
                        {
                            sampleRow.Barcode = value;
                        }
                    }
                    else if (n.InnerText == "RunCompletedFlag")
                    {
                        string value = XmlUtil.GetElementText(n.ParentNode, "Value", false);

                        bool completed;

                        // bool.TryParse accepts only True or False text, ignoring case and
                        // surrounding white space; anything else, such as 1, leaves Completed
                        // unchanged.
                        if (value != String.Empty && bool.TryParse(value, out completed))
                        {
                            sampleRow.Completed = completed;
                        }
                    }
                    else if (n.InnerText.StartsWith("Inj Vol"))
                    {
                        // Reached through a prefix match on Inj Vol, so names with more text after
                        // that prefix also land here. The number is parsed with the current
                        // culture, and unparseable text leaves InjectorVolume unchanged.
                        string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                        double volume;

                        if (value != String.Empty && double.TryParse(value, out volume))
                        {
                            sampleRow.InjectorVolume = volume;
                        }
                    }
                    else if (n.InnerText == "InstrumentName")
                    {
                        string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                        if (value != String.Empty)
                        {
                            sampleRow.InstrumentName = value;
                        }
                    }
                    else if (n.InnerText == "OperatorName")
                    {
                        string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                        if (value != String.Empty)
                        {
                            sampleRow.AcqOperator = value;
                        }
                    }
                }

                // DisplayName entries cover the tune settings, the sequence path and the second
                // injector's time, volume and barcode.
                foreach (XmlNode n in displayNameNodes)
                {
                    switch (n.InnerText)
                    {
                        case "TuneName":
                            {
                                string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                                if (value != String.Empty)
                                {
                                    sampleRow.TuneFileName = value;
                                }
                            }
                            break;

                        case "TunePath":
                            {
                                string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                                if (value != String.Empty)
                                {
                                    sampleRow.TunePathName = value;
                                }
                            }
                            break;

                        case "TuneDateStamp":
                            {
                                string value = XmlUtil.GetElementText(n.ParentNode, "Value", true);

                                try
                                {
                                    // As with AcqTime, a parse failure is only traced, and
                                    // TuneFileLastTimeStamp keeps its previous value.
                                    sampleRow.TuneFileLastTimeStamp = DateTime.Parse(value);
                                }
                                catch (Exception e)
                                {
                                    System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, @"Failed to parse acq date time: " + e.Message);
                                }
                            }
                            break;

                        // Both spellings are handled alike: the DisplayName node itself is passed
                        // to SampleInfo.SetSequencePathName instead of its value being read here.
                        case "SeqPath":
                        case "SequencePath":
                            {
                                SampleInfo.SetSequencePathName(n, sampleRow);
                            }
                            break;

                        case "Acquisition Time #2":
                            {
                                // Unlike the cases above, the text is tested against null and not
                                // copied here; ElementToColumn writes the Value element into a
                                // column looked up by name in the row's table.
                                if (XmlUtil.GetElementText(n.ParentNode, "Value", false) != null)
                                {
                                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["DualInjectorAcqDateTime"],
                                        n.ParentNode, "Value");
                                }
                            }
                            break;

                        case "Dual Inj Vol":
                            {
                                if (XmlUtil.GetElementText(n.ParentNode, "Value", false) != null)
                                {
                                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["DualInjectorVolume"],
                                        n.ParentNode, "Value");
                                }
                            }
                            break;

                        case "Barcode #2":
                            {
                                if (XmlUtil.GetElementText(n.ParentNode, "Value", false) != null)
                                {
                                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["DualInjectorBarcode"],
                                        n.ParentNode, "Value");
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Any failure, including a missing file or malformed XML, ends the read here;
                // assignments already made to the row are kept, so the row can be left partly
                // filled.
                System.Diagnostics.Trace.WriteLineIf(ts.TraceWarning, @"Failed to read " + "sample_info.xml" + ": " + e.Message);
            }
        }

        /// <summary>
        /// Reads the items from the sequence file.
        /// </summary>
        /// <param name="dataSet">The data set.</param>
        /// <param name="sampleRow">The sample row.</param>
        private void ReadItemsFromSequenceFile(QuantitationDataSet dataSet, QuantitationDataSet.BatchRow sampleRow)
        {
            XmlDocument doc = new XmlDocument();

            // Opened with the same sharing mode as the sample info file, so the sequence can be
            // read while it is still open for writing elsewhere.
            using (Stream s = this.m_streamProvider.Open(this.m_sequenceFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                doc.Load(s);
            }

            // Selects the root's child elements, and the last one is taken as this sample's entry;
            // with three children, for example, the node at index 2 is used.
            XmlNodeList xmlNodeList = doc.DocumentElement.SelectNodes("*");

            if (xmlNodeList.Count > 0)
            {
                XmlNode sampleNode = xmlNodeList[xmlNodeList.Count - 1];

                // An entry whose SampleType is Keyword is skipped entirely, so this file then
                // contributes nothing beyond the batch and sample IDs already on the row.
                if (sampleNode != null && XmlUtil.GetElementText(sampleNode, "SampleType", false) != "Keyword")
                {
                    // Plain string columns are assigned directly from element text, while typed
                    // columns go through XmlUtil.ElementToColumn with the matching column of the
                    // Batch table.
                    sampleRow.AcqMethodFileName = XmlUtil.GetElementText(sampleNode, "AcqMethodFileName", false);
                    sampleRow.AcqMethodPathName = XmlUtil.GetElementText(sampleNode, "AcqMethodPathName", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.BalanceOverrideColumn, sampleNode, "BalanceOverride");
                    sampleRow.Comment = XmlUtil.GetElementText(sampleNode, "Comment", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.CompletedColumn, sampleNode, "Completed");
                    sampleRow.DAMethodFileName = XmlUtil.GetElementText(sampleNode, "DAMethodFileName", false);
                    sampleRow.DAMethodPathName = XmlUtil.GetElementText(sampleNode, "DAMethodPathName", false);
                    // The data file name and path come from the constructor arguments rather than
                    // from the XML.
                    sampleRow.DataFileName = this.m_sampleDirName;
                    // Trailing slashes and backslashes are trimmed, so a batch directory given as
                    // D:\Data\Batch1\ is stored as D:\Data\Batch1.
                    sampleRow.DataPathName = String.IsNullOrEmpty(this.m_batchDataDir) ? this.m_batchDataDir : this.m_batchDataDir.TrimEnd('/', '\\');
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DilutionColumn, sampleNode, "Dilution");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorColumn, sampleNode, "DualInjector");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorExpectedBarcodeColumn, sampleNode, "DualInjectorExpectedBarcode");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorVialColumn, sampleNode, "DualInjectorVial");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.DualInjectorVolumeColumn, sampleNode, "DualInjectorVolume");
                    // A few columns are looked up by name through Table.Columns instead of through
                    // a typed column property of the Batch table.
                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["EquilibrationTime"], sampleNode, "EquilibrationTime");
                    sampleRow.ExpectedBarcode = XmlUtil.GetElementText(sampleNode, "ExpectedBarcode", false);
                    XmlUtil.ElementToColumn(sampleRow, sampleRow.Table.Columns["InjectionsPerPosition"], sampleNode, "InjectionsPerPosition");
                    sampleRow.InstrumentType = XmlUtil.GetElementText(sampleNode, "InstrumentType", true);

                    // InstrumentName is taken from the sequence only if it is still null and the
                    // element text is non-empty; the sample info read that follows can still
                    // overwrite it.
                    if (sampleRow.IsInstrumentNameNull())
                    {
                        string instrumentName = XmlUtil.GetElementText(sampleNode, "InstrumentName", false);
                        if (!String.IsNullOrEmpty(instrumentName))
                        {
                            sampleRow.InstrumentName = instrumentName;
                        }
                    }

                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.ISTDDilutionColumn, sampleNode, "ISTDDilution");
                    sampleRow.LevelName = XmlUtil.GetElementText(sampleNode, "LevelName", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.LockedColumn, sampleNode, "Locked");
                    sampleRow.MatrixSpikeGroup = XmlUtil.GetElementText(sampleNode, "MatrixSpikeGroup", false);
                    sampleRow.PlateCode = XmlUtil.GetElementText(sampleNode, "PlateCode", false);
                    sampleRow.PlatePosition = XmlUtil.GetElementText(sampleNode, "PlatePosition", false);
                    sampleRow.RackCode = XmlUtil.GetElementText(sampleNode, "RackCode", false);
                    sampleRow.RackPosition = XmlUtil.GetElementText(sampleNode, "RackPosition", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.SampleAmountColumn, sampleNode, "SampleAmount");
                    sampleRow.SampleGroup = XmlUtil.GetElementText(sampleNode, "SampleGroup", false);
                    sampleRow.SampleInformation = XmlUtil.GetElementText(sampleNode, "SampleInformation", false);
                    sampleRow.SampleName = XmlUtil.GetElementText(sampleNode, "SampleName", false);

                    // When the sequence leaves SampleName null, the sample directory name is used
                    // so the row always ends up with a name.
                    if (sampleRow.IsSampleNameNull())
                    {
                        sampleRow.SampleName = this.m_sampleDirName;
                    }

                    sampleRow.SamplePosition = XmlUtil.GetElementText(sampleNode, "SamplePosition", false);
                    sampleRow.SamplePrepFileName = XmlUtil.GetElementText(sampleNode, "SamplePrepFileName", false);
                    sampleRow.SamplePrepPathName = XmlUtil.GetElementText(sampleNode, "SamplePrepPathName", false);
                    // The raw SampleType text is parsed and converted back to a string, so the
                    // column receives the form Enums.GetSampleTypeString produces rather than the
                    // file's own spelling.
                    SampleType sampleType = Worklist.ParseSampleType(XmlUtil.GetElementText(sampleNode, "SampleType", false));
                    sampleRow.SampleType = Enums.GetSampleTypeString(sampleType);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.SamplingDateTimeColumn, sampleNode, "SamplingDateTime");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.SamplingTimeColumn, sampleNode, "SamplingTime");
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.TotalSampleAmountColumn, sampleNode, "TotalSampleAmount");
                    sampleRow.TrayName = XmlUtil.GetElementText(sampleNode, "TrayName", false);
                    sampleRow.UserDefined = XmlUtil.GetElementText(sampleNode, "UserDefined", false);
                    sampleRow.UserDefined1 = XmlUtil.GetElementText(sampleNode, "UserDefined1", false);
                    sampleRow.UserDefined2 = XmlUtil.GetElementText(sampleNode, "UserDefined2", false);
                    sampleRow.UserDefined3 = XmlUtil.GetElementText(sampleNode, "UserDefined3", false);
                    sampleRow.UserDefined4 = XmlUtil.GetElementText(sampleNode, "UserDefined4", false);
                    sampleRow.UserDefined5 = XmlUtil.GetElementText(sampleNode, "UserDefined5", false);
                    sampleRow.UserDefined6 = XmlUtil.GetElementText(sampleNode, "UserDefined6", false);
                    sampleRow.UserDefined7 = XmlUtil.GetElementText(sampleNode, "UserDefined7", false);
                    sampleRow.UserDefined8 = XmlUtil.GetElementText(sampleNode, "UserDefined8", false);
                    sampleRow.UserDefined9 = XmlUtil.GetElementText(sampleNode, "UserDefined9", false);
                    XmlUtil.ElementToColumn(sampleRow, dataSet.Batch.VialColumn, sampleNode, "Vial");
                }
            }
        }
    }
}
