/*
 * Describes one acquired data folder as a grid row. The constructor wraps the path in a DataFile
 * and a BatchInfo for its results, and ImportSampleInfo fills the row's properties by reading four
 * sources in a fixed order: sample_info.xml, sequence.xml, the batch result file, and the
 * injection.acmd entry of a zip archive. Later sources overwrite fields that earlier ones set, so
 * that order decides which value is shown. The Grid attributes pick the columns, headers, tooltips
 * and display formats. The result columns read through the BatchInfo and are null when none was
 * created.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Data;

using BrilaTro;
using BrilaTro.Grid;
using BrilaTro.Logging;

namespace BrilaTro
{
    /// <summary>
    /// One instance per data file path; the import runs only when ImportSampleInfo is called, so
    /// the grid properties hold defaults until then.
    /// </summary>
    public class DataFileInfo
    {
        private string _fileName;
        /// <summary>
        /// Set only after all four import steps finish, so a second ImportSampleInfo call does
        /// nothing, while an exception midway leaves it false and a later call reads everything
        /// again.
        /// </summary>
        private bool _importDone;
        /// <summary>
        /// Stays null, like DataFile, when the constructor gets a null or empty path; the result
        /// getters below reach it through ?. for that case.
        /// </summary>
        private BatchInfo _resultFile;

        /// <summary>
        /// Folder and file names looked up inside a data folder; the import methods join
        /// FullDotDFileName, AcqDataFolder and an xml name, e.g.
        /// &lt;folder&gt;\AcqData\sequence.xml.
        /// </summary>
        public const string AcqDataFolder = "AcqData";
        public const string DevicesXml = "devices.xml";
        public const string SampleInfoXml = "sample_info.xml";
        public const string SequenceXml = "sequence.xml";
        public const string TempBase = "TEMPBASE";
        public const string DataMs = "data.ms";

        /// <summary>
        /// With a null or empty path the constructor returns early, leaving DataFile and
        /// _resultFile null, so MassHunterData and ImportSampleInfo cannot be used on such an
        /// instance.
        /// </summary>
        public DataFileInfo(string file)
        {
            _fileName = file;
            if (string.IsNullOrEmpty(_fileName)) return;

            DataFile = new DataFile(_fileName);
            // Only creates the result reader; nothing is read from disk until ImportSampleInfo
            // calls ReadFromFile.
            _resultFile = new BatchInfo(DataFile.FullDotDFileName, BatchInfo.SampleBatchName);
        }

        public DataFile DataFile { get; set; }
        public string FileName { get { return _fileName; } }
        [GridColumn("File")]
        [GridToolTip("Data file name")]
        [GridReadOnly]
        public string FileNameWithoutExtension { get { return Path.GetFileNameWithoutExtension(FileName); } }
        [GridColumn("Copy result")]
        [GridToolTip("Result of copy action")]
        [GridReadOnly]
        public string CopyResult { get; set; }
        /// <summary>
        /// True when the data folder has no AcqData subfolder; it is checked against the file
        /// system on every read.
        /// </summary>
        [GridColumn("T")]
        [GridToolTip("Translation will be attempted, missing MassHunter AcqData sub folder")]
        [GridReadOnly]
        public bool MassHunterData { get { return !Directory.Exists(Path.Combine(DataFile.FullDotDFileName, DataFileInfo.AcqDataFolder)); } }
        [GridColumn("B")]
        [GridToolTip("Is the sample already in the Batch")]
        [GridReadOnly]
        public bool InBatch { get; set; }
        /// <summary>
        /// Set first to the text of SampleTypeValue, then replaced by the raw sequence.xml value
        /// when that file is read, so it can differ from SampleTypeValue.
        /// </summary>
        public string SampleType { get; set; }
        [GridColumn("Type")]
        [GridToolTip("Sample type")]
        [GridReadOnly]
        public SampleTypes SampleTypeValue { get; set; }
        [GridColumn("Level")]
        [GridToolTip("Level name")]
        [GridReadOnly]
        public string LevelName { get; set; }
        [GridColumn("TIC")]
        [GridToolTip("Contains a TIC signal")]
        [GridReadOnly]
        public bool ContainsTic { get; set; }
        [GridColumn("TRI")]
        [GridToolTip("Valid TIC RI calibration")]
        [GridReadOnly]
        public bool TicRiCalValid { get; set; }
        [GridColumn("FID")]
        [GridToolTip("Contains an FID signal")]
        [GridReadOnly]
        public bool ContainsFid { get; set; }
        [GridColumn("FRI")]
        [GridToolTip("Valid FID RI calibration")]
        [GridReadOnly]
        public bool FidRiCalValid { get; set; }
        /// <summary>
        /// With this format 1.25 shows as 1.2500, while 0, the value kept when nothing was
        /// imported, shows blank.
        /// </summary>
        [GridColumn("Dil")]
        [GridToolTip("Dilution factor")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double Dilution { get; set; }
        [GridColumn("Amount")]
        [GridToolTip("Sample amount")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double Amount { get; set; }
        [GridColumn("Acquired")]
        [GridToolTip("Date time when data was acquired")]
        [GridFormat("yyyy-MM-dd HH:mm:ss")]
        [GridReadOnly]
        public DateTime AcqDateTime { get; set; }
        [GridColumn("Sample")]
        [GridToolTip("Sample name")]
        [GridReadOnly]
        public string SampleName { get; set; }
        [GridColumn("Operator")]
        [GridToolTip("Acquisition operator")]
        [GridReadOnly]
        public string OperatorName { get; set; }
        [GridColumn("Instrument")]
        [GridToolTip("Instrument name")]
        [GridReadOnly]
        public string Instrument { get; set; }
        [GridColumn("Info")]
        [GridToolTip("sample information")]
        [GridReadOnly]
        public string SampleInformation { get; set; }
        [GridColumn("Comment")]
        [GridToolTip("sample comment")]
        [GridReadOnly]
        public string Comment { get; set; }
        [GridColumn("AcqMethod")]
        [GridToolTip("AcqMethod")]
        [GridReadOnly]
        public string AcqMethod { get; set; }
        [GridColumn("AcqMethodPath")]
        [GridToolTip("AcqMethodPath")]
        [GridReadOnly]
        public string AcqMethodPath { get; set; }
        [GridColumn("UserDef")]
        [GridToolTip("User defined")]
        [GridReadOnly]
        public string UserDefined { get; set; }
        [GridColumn("UserDef1")]
        [GridToolTip("User defined 1")]
        [GridReadOnly]
        public string UserDefined1 { get; set; }
        [GridColumn("UserDef2")]
        [GridToolTip("User defined 2")]
        [GridReadOnly]
        public string UserDefined2 { get; set; }
        [GridColumn("UserDef3")]
        [GridToolTip("User defined 3")]
        [GridReadOnly]
        public string UserDefined3 { get; set; }
        [GridColumn("UserDef4")]
        [GridToolTip("User defined 4")]
        [GridReadOnly]
        public string UserDefined4 { get; set; }
        [GridColumn("UserDef5")]
        [GridToolTip("User defined 5")]
        [GridReadOnly]
        public string UserDefined5 { get; set; }
        [GridColumn("UserDef6")]
        [GridToolTip("User defined 6")]
        [GridReadOnly]
        public string UserDefined6 { get; set; }
        [GridColumn("UserDef7")]
        [GridToolTip("User defined 7")]
        [GridReadOnly]
        public string UserDefined7 { get; set; }
        [GridColumn("UserDef8")]
        [GridToolTip("User defined 8")]
        [GridReadOnly]
        public string UserDefined8 { get; set; }
        [GridColumn("UserDef9")]
        [GridToolTip("User defined 9")]
        [GridReadOnly]
        public string UserDefined9 { get; set; }
        [GridColumn("Barcode")]
        [GridToolTip("Barcode")]
        [GridReadOnly]
        public string Barcode { get; set; }
        [GridColumn("ExpectedBarcode")]
        [GridToolTip("Expected barcode")]
        [GridReadOnly]
        public string ExpectedBarcode { get; set; }
        [GridColumn("PlateCode")]
        [GridToolTip("Plate code")]
        [GridReadOnly]
        public string PlateCode { get; set; }
        [GridColumn("RackCode")]
        [GridToolTip("Rack code")]
        [GridReadOnly]
        public string RackCode { get; set; }
        [GridColumn("PlatePosition")]
        [GridToolTip("Plate position")]
        [GridReadOnly]
        public string PlatePosition { get; set; }
        [GridColumn("SamplePosition")]
        [GridToolTip("SamplePosition")]
        [GridReadOnly]
        public string SamplePosition { get; set; }
        [GridColumn("Vial")]
        [GridToolTip("Vial")]
        [GridReadOnly]
        public string Vial { get; set; }
        /// <summary>
        /// These columns are null until ImportSampleInfo has run ReadFromFile, and stay null when
        /// no BatchInfo was created.
        /// </summary>
        [GridColumn("Result User")]
        [GridToolTip("User that last saved the batch")]
        [GridReadOnly]
        public string LastUser { get { return _resultFile?.LastUser; } }
        [GridColumn("Result Comment")]
        [GridToolTip("Comment entered when the batch was saved")]
        [GridReadOnly]
        public string LastComment { get { return _resultFile?.LastComment; } }
        [GridColumn("Result Saved")]
        [GridToolTip("Last saved date and time")]
        [GridFormat("yyyy-MM-dd HH:mm:ss")]
        [GridReadOnly]
        public DateTime? LastSaved { get { return _resultFile?.LastSaved; } }
        [GridColumn("Result Batch")]
        [GridToolTip("Batch name")]
        [GridReadOnly]
        public string BatchName { get { return _resultFile?.Name; } }
        [GridColumn("Result Peaks")]
        [GridToolTip("Peak count")]
        [GridReadOnly]
        public int? PeakCount { get { return _resultFile?.PeakCount; } }

        public string DataPath { get { return Path.GetDirectoryName(FileName); } }

        /// <summary>
        /// Does nothing, not even set the RI calibration flags, when sample_info.xml is missing
        /// from the AcqData folder.
        /// </summary>
        private void ImportFromSampleInfoValues()
        {
            string sampleInfoFile = Path.Combine(DataFile.FullDotDFileName, DataFileInfo.AcqDataFolder, DataFileInfo.SampleInfoXml);
            if (!File.Exists(sampleInfoFile)) return;

            SampleInfoDataSet sampleInfoDataSet = new SampleInfoDataSet();
            sampleInfoDataSet.ReadXml(sampleInfoFile);
            SampleName = sampleInfoDataSet.SampleName;
            Comment = sampleInfoDataSet.Comment;
            OperatorName = sampleInfoDataSet.OperatorName;
            // Sample type and level come from DataFile, not from the sample info dataset.
            SampleTypeValue = DataFile.SampleType;
            LevelName = DataFile.LevelName;
            SampleType = $"{SampleTypeValue}";
            DateTime acqTime;
            // When no acquisition time can be parsed, the creation time of the data folder is used
            // instead.
            AcqDateTime = sampleInfoDataSet.TryGetAcqTime(out acqTime) ? acqTime : Directory.GetCreationTime(DataFile.FullDotDFileName);
            double amount;
            // Amount and Dilution keep their previous value, 0 by default, when the dataset value
            // cannot be parsed.
            if (sampleInfoDataSet.TryGetSampleAmount(out amount)) Amount = amount;
            double dilution;
            if (sampleInfoDataSet.TryGetDilution(out dilution)) Dilution = dilution;
            Instrument = sampleInfoDataSet.InstrumentName;
            Barcode = sampleInfoDataSet.Barcode;
            ExpectedBarcode = sampleInfoDataSet.ExpectedBarcode;
            SamplePosition = sampleInfoDataSet.SamplePosition;
            AcqMethod = sampleInfoDataSet.Method;
            RackPosition = sampleInfoDataSet.RackPosition;
            PlatePosition = sampleInfoDataSet.PlatePosition;
            RackCode = sampleInfoDataSet.RackCode;
            PlateCode = sampleInfoDataSet.PlateCode;

            // RI calibration is read from the data file itself; each flag reflects whether that
            // detector's calibration points are valid.
            var riCal = new RiCal();
            riCal.ReadFromDataFile(DataFile);
            var ticPoints = riCal.GetCalPoints(ChromatogramType.TotalIonCurrent);
            var fidPoints = riCal.GetCalPoints(ChromatogramType.FlameIonizationDetector);
            TicRiCalValid = ticPoints.IsValid;
            FidRiCalValid = fidPoints.IsValid;
        }
        /// <summary>
        /// Filled only from sample_info.xml and not shown as a grid column.
        /// </summary>
        public string RackPosition { get; set; }

        /// <summary>
        /// Any value read here overwrites the one from sample_info.xml, including Comment,
        /// AcqMethod, SamplePosition, PlatePosition, RackCode, PlateCode and ExpectedBarcode.
        /// </summary>
        private void ImportFromSequenceValues()
        {
            string sequenceFile = Path.Combine(DataFile.FullDotDFileName, DataFileInfo.AcqDataFolder, DataFileInfo.SequenceXml);
            if (!File.Exists(sequenceFile)) return;

            SequenceDataSet sequenceDataSet = new SequenceDataSet();
            string sequenceXml = File.ReadAllText(sequenceFile);
            // XML Schema booleans accept only lowercase true/false, so capitalised quoted values
            // are lowered first; the replace applies to every quoted "True" or "False" in the
            // text, not only boolean fields.
            sequenceXml = sequenceXml.Replace("\"False\"", "\"false\"").Replace("\"True\"", "\"true\"");
            using (var stream = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(sequenceXml)))
            {
                // A parse failure is logged at debug level with the file name and ends the method,
                // leaving the values from sample_info.xml in place.
                try
                {
                    sequenceDataSet.ReadXml(stream);
                }
                catch (Exception ex)
                {
                    Logging.Logging.Debug(ex.Message + " " + FileNameWithoutExtension, "ImportFromSequenceValues");
                    return;
                }
                stream.Close();
            }
            // Only the first Sequence row is used; an empty table leaves every field unchanged.
            var sequenceRow = sequenceDataSet.Sequence.FirstOrDefault();
            if (sequenceRow == null) return;

            SampleInformation = sequenceRow.SampleInformation;
            Comment = sequenceRow.Comment;
            AcqMethod = sequenceRow.AcqMethodFileName;
            AcqMethodPath = sequenceRow.AcqMethodPathName;
            SampleType = sequenceRow.SampleType;
            UserDefined = sequenceRow.UserDefined;
            UserDefined1 = sequenceRow.UserDefined1;
            UserDefined2 = sequenceRow.UserDefined2;
            UserDefined3 = sequenceRow.UserDefined3;
            UserDefined4 = sequenceRow.UserDefined4;
            UserDefined5 = sequenceRow.UserDefined5;
            UserDefined6 = sequenceRow.UserDefined6;
            UserDefined7 = sequenceRow.UserDefined7;
            UserDefined8 = sequenceRow.UserDefined8;
            UserDefined9 = sequenceRow.UserDefined9;
            SamplePosition = sequenceRow.SamplePosition;
            Vial = sequenceRow.Vial;
            PlatePosition = sequenceRow.PlatePosition;
            RackCode = sequenceRow.RackCode;
            PlateCode = sequenceRow.PlateCode;
            ExpectedBarcode = sequenceRow.ExpectedBarcode;
        }

        /// <summary>
        /// Opens FullDxFileName as a zip archive and reads its injection.acmd entry into an untyped
        /// DataSet; any failure, such as a missing column, a DBNull cast to string or an unparsable
        /// date, is written to the console, and fields assigned before it keep their new values.
        /// </summary>
        private void ImportFromInjectionAcmd()
        {
            try
            {
                var dataSet = new DataSet();
                var acmdFile = DataFile.FullDxFileName;

                if (!File.Exists(acmdFile)) return;

                using (var archive = ZipFile.OpenRead(acmdFile))
                {
                    var injection = archive.GetEntry("injection.acmd");
                    if (injection == null) return;

                    using (var stream = injection.Open())
                    {
                        dataSet.ReadXml(stream);
                        var injectionInfoTable = dataSet.Tables["InjectionInfo"];

                        // Returns without changes when the archive holds no InjectionInfo table or
                        // that table has no rows; only the first row is used.
                        if (injectionInfoTable == null || injectionInfoTable.Rows.Count < 1) return;

                        var injectionInfoRow = injectionInfoTable.Rows[0];
                        SampleName = (string)injectionInfoRow["SampleName"];
                        var acquisitionMethod = (string)injectionInfoRow["AcquisitionMethod"];
                        AcqMethod = Path.GetFileName(acquisitionMethod);
                        AcqMethodPath = Path.GetDirectoryName(acquisitionMethod);
                        OperatorName = (string)injectionInfoRow["RunOperator"];
                        var runDateTime = (string)injectionInfoRow["RunDateTime"];
                        // Convert.ToDateTime parses with the current culture, so the same text can
                        // give different dates on machines with different settings.
                        AcqDateTime = Convert.ToDateTime(runDateTime);
                        Vial = (string)injectionInfoRow["Location"];
                        // Vial is split at dashes: "P1-A1" gives SamplePosition "A1" and
                        // PlatePosition "P1"; without a dash PlatePosition keeps any earlier
                        // value.
                        SamplePosition = Vial?.Split('-').LastOrDefault();
                        if (Vial?.Contains("-") ?? false)
                        {
                            PlatePosition = Vial?.Split('-').FirstOrDefault();
                        }
                        // Two-character positions get a zero after the first character, so "A1"
                        // becomes "A01", while "A10" is left as is.
                        if (SamplePosition?.Length == 2)
                        {
                            SamplePosition = SamplePosition.Insert(1, "0");
                        }
                        // Vial is rebuilt from the normalised parts: "P1-A1" ends as "P1-A01", and
                        // "B3" with no earlier plate position ends as "-B03", since string.Join
                        // treats a null element as empty.
                        Vial = string.Join("-", new string[] { PlatePosition, SamplePosition } );
                    }
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("ERROR: Unable to read injection.acmd: " + ex.Message);
            }
        }

        /// <summary>
        /// Runs the four imports in order, each overwriting what the previous set, then fixes a
        /// placeholder position; a missing source file is skipped by its step.
        /// </summary>
        public void ImportSampleInfo()
        {
            if (_importDone) return;

            ImportFromSampleInfoValues();
            ImportFromSequenceValues();
            // Loads the batch result file that the Result columns and HasResult read.
            _resultFile.ReadFromFile();
            ImportFromInjectionAcmd();

            // A sample position of "dummy", in any case, is replaced by the Vial value left by the
            // earlier steps.
            if (string.Equals(SamplePosition, "dummy", StringComparison.OrdinalIgnoreCase))
            {
                SamplePosition = Vial;
            }

            _importDone = true;
        }

        /// <summary>
        /// True only when the result batch holds exactly one sample; false when no BatchInfo
        /// exists, since null never equals 1.
        /// </summary>
        public bool HasResult { get { return _resultFile?.SampleCount == 1; } }
    }
}
