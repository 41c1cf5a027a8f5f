/*
 * Models one acquired sample in a batch. It holds the acquisition and user metadata, which
 * attributes expose to the grid, TSV persistence, export and reports. It also owns the sample's
 * TIC and FID chromatograms, the correlates that pair their peaks, its raw spectra and its
 * quantitation rows. Chromatograms, correlates and raw spectra are created through the batch-wide
 * lists and linked back to this sample, so the batch and the sample share ownership of them. Most
 * setters call OnModified only when the value really changes. FindReportCalculationPeaks must run
 * before the totals are summed, and CorrelatePeaks does nothing unless both chromatograms exist.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using MoreLinq.Extensions;
using BrilaTro.Extensions;
using BrilaTro.Grid;
using BrilaTro.Results;
using System.IO;
using static Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantitationDataSet;

namespace BrilaTro
{
    public class Sample : Item
    {
        private string _dataPath;
        private string _fileNameWithoutExtension;
        private string _sampleName;
        private string _operatorName;
        private string _instrument;
        private DateTime _acqDateTime;
        private string _acqMethod;
        private string _acqMethodPath;
        private string _comment;
        private string _sampleInformation;
        private string _userDefined;
        private string _userDefined1;
        private string _userDefined2;
        private string _userDefined3;
        private string _userDefined4;
        private string _userDefined5;
        private string _userDefined6;
        private string _userDefined7;
        private string _userDefined8;
        private string _userDefined9;
        private double _dilution;
        private string _samplePosition;
        /// <summary>
        /// New samples start with their chromatogram displayed until Display is set otherwise.
        /// </summary>
        private bool _display = true;
        private ColumnPhaseType _columnPhase = ColumnPhaseType.Unknown;
        /// <summary>
        /// Starts as Sample, so the lazy fill from the data file in SampleTypeValue only runs once
        /// the field has been set to the enum's zero member.
        /// </summary>
        private SampleTypes _sampleTypeValue = SampleTypes.Sample;
        private bool _instrumentSerialNumberLicensed;
        private string _instrumentSerialNumber;
        private int _displayOrder;
        private bool _displayFrozen;

        /// <summary>
        /// DataMatrix and DataMatrixMinMass are public fields that are neither set nor read
        /// anywhere in this class.
        /// </summary>
        public float[,] DataMatrix;
        public int DataMatrixMinMass;
        private string _levelName;
        private DateTime? _finishingDate;
        private bool _reject;
        private BatchRow _quantSample;
        private double? _amount;
        private double? _istdAmount;
        private double? _istdResponse;
        private string _fileNameExtension = ".d";
        public RiCal RiCal;
        private string _typeDetail;
        /// <summary>
        /// Holds the last value given to IsReferenceSample, including when that set changed nothing
        /// or had no batch to act on.
        /// </summary>
        public bool ReferenceSampleFromTsv;
        private Dictionary<ChromatogramType, Chromatogram> _chromatograms;
        private List<Correlate> _correlates;
        private string _relativePath;
        /// <summary>
        /// Peaks whose response and amount are summed into TotalResponse and SumAmount;
        /// FindReportCalculationPeaks refills it.
        /// </summary>
        public List<Peak> ReportSumPeaks = new List<Peak>();
        public List<Peak> OldPeaks = new List<Peak>();
        private DateTime _reportTime;
        private string _sampleGroup;
        private Peak _istdPeak;
        private List<TargetCompoundRow> _quantCompounds;
        private List<PeakRow> _quantPeaks;
        private string _istdKey;
        private double? _totalAreaFid;
        private double? _totalAreaTic;

        /// <summary>
        /// Replaced by SetDataFile whenever both the data path and the file name are known; it
        /// stays null until then.
        /// </summary>
        public DataFile DataFile;

        [TsvAttribute()]
        public string FileNameExtension { get; set; } = ".d";

        /// <summary>
        /// Both chromatogram slots are pre-seeded with null. A missing chromatogram is therefore a
        /// null value rather than a missing key, which is why code that walks Chromatograms.Values
        /// checks each value for null.
        /// </summary>
        public Sample()
        {
            QuantPeaks = new List<PeakRow>();
            QuantCompounds = new List<TargetCompoundRow>();
            Chromatograms = new Dictionary<ChromatogramType, Chromatogram>
            {
                {ChromatogramType.TotalIonCurrent, null},
                {ChromatogramType.FlameIonizationDetector, null}
            };
            Correlates = new List<Correlate>();
            RiCal = new RiCal();
        }

        public BatchRow QuantSample
        {
            // Returns null rather than a row that fails IsValid, so callers only need a null
            // check.
            get { return !_quantSample.IsValid() ? null : _quantSample; }
            set { _quantSample = value; }
        }

        public List<Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantitationDataSet.TargetCompoundRow> QuantCompounds
        {
            get { return _quantCompounds; }
            set { _quantCompounds = value; }
        }

        public List<Agilent.MassSpectrometry.DataAnalysis.Quantitative.QuantitationDataSet.PeakRow> QuantPeaks
        {
            get { return _quantPeaks; }
            set { _quantPeaks = value; }
        }

        public List<RawSpectrum> RawSpectra
        {
            get { return _rawSpectra; }
            set { _rawSpectra = value; }
        }

        private List<RawSpectrum> _rawSpectra = new List<RawSpectrum>();

        public IEnumerable<PeakRow> GetQuantNotFoundPeaks()
        {
            // Yields the quantitation peaks that no TIC peak refers to through QuantPeak. The
            // result is null rather than empty when there is no TIC chromatogram, and it is
            // evaluated lazily.
            return Tic != null ? QuantPeaks.Except(Tic.Peaks.Select(p => p.QuantPeak)) : null;
        }

        /// <summary>
        /// Chains to the parameterless constructor so the collections and RiCal exist before List
        /// is assigned.
        /// </summary>
        public Sample(SampleList list) : this()
        {
            List = list;
        }

        public Dictionary<ChromatogramType, Chromatogram> Chromatograms
        {
            get { return _chromatograms; }
            set { _chromatograms = value; }
        }

        public List<Correlate> Correlates
        {
            get { return _correlates; }
            set { _correlates = value; }
        }

        public Chromatogram NewChromatogram(ChromatogramType chromatogramType)
        {
            // The chromatogram is created in the batch list and then stored in this sample's slot
            // for its type. Any chromatogram already in that slot is overwritten here but not
            // deleted.
            var chr = Batch.ChromatogramList.NewChromatogram();
            chr.ChromatogramType = chromatogramType;
            chr.Sample = this;
            Chromatograms[chromatogramType] = chr;
            return chr;
        }

        protected override void OnDelete()
        {
            // Both loops walk a snapshot copy, so a Delete that removes the item from Correlates
            // or from the dictionary does not disturb the enumeration; null chromatogram slots are
            // skipped.
            Chromatograms.Values.ToList().ForEach(c => c?.Delete());
            Correlates.ToList().ForEach(c => c.Delete());
            Batch.SampleList.Remove(this);
        }

        public Correlate NewCorrelate(Peak p)
        {
            // A peak belongs to at most one correlate, so it is first detached from its current
            // one, and that correlate is deleted if this leaves it empty.
            if (p.Correlate != null)
            {
                p.Correlate.Peaks.Remove(p);
                if (p.Correlate.Peaks.Count == 0)
                {
                    p.Correlate.Delete();
                }
            }
            // The new correlate is registered with the batch, owned by this sample and holds only
            // this peak; CorrelatePeaks later merges these single-peak correlates.
            p.Correlate = Batch.CorrelateList.NewCorrelate();
            p.Correlate.Sample = this;
            Correlates.Add(p.Correlate);
            p.Correlate.Peaks.Add(p);
            return p.Correlate;
        }

        [GridColumn("Sample"), GridToolTip("Sample index"), GridReadOnly]
        public int SamplePrimaryIndex { get { return PrimaryIndex; } }

        [Report()]
        public string FullFileName => Path.Combine(DataPath, FileNameWithoutExtension) + FileNameExtension;

        [GridColumn("Folder"), GridToolTip("Data folder"), GridReadOnly, Export,Report]
        public string Folder => Path.GetFileName(DataPath);

        [GridColumn("DataPath"), GridToolTip("Data path"), GridReadOnly, Export]
        public string DataPath
        {
            get
            {
                // The stored path is rebuilt from RelativePath against the current batch folder on
                // every read. A batch folder that has moved therefore still resolves its data.
                // With no relative path, the batch folder itself is used.
                if (RelativePath != null )
                    _dataPath = Path.GetFullPath(Path.Combine(Batch.BatchPath, RelativePath.Replace('\\', Path.DirectorySeparatorChar)));
                else
                    _dataPath = Batch.BatchPath;

                // Recomputing RelativePath from the resolved full path keeps it normalised, for
                // example without any ".." segments that GetFullPath collapsed.
                RelativePath = PathExtensions.MakeRelativePath(Batch.BatchPath, _dataPath);

                return _dataPath;
            }
            set
            {
                _dataPath = value;
                // The trailing separator is trimmed so that the relative path stored in the TSV
                // has one form whether or not the caller ended the folder with a separator.
                RelativePath = PathExtensions.MakeRelativePath(Batch.BatchPath, _dataPath).TrimEnd('\\', Path.DirectorySeparatorChar);
                // Changing the folder reopens the data file, because FullFileName depends on both
                // the folder and the file name.
                SetDataFile();
            }
        }

        private void SetDataFile()
        {
            // Both parts of the path are required; until the second of DataPath and
            // FileNameWithoutExtension is set, DataFile keeps its previous value.
            if (string.IsNullOrWhiteSpace(_dataPath)) return;
            if (string.IsNullOrWhiteSpace(_fileNameWithoutExtension)) return;
            DataFile = new DataFile(FullFileName);
            // A level name already entered by the user or loaded from the TSV wins over the one
            // read from the data file.
            if (string.IsNullOrWhiteSpace(LevelName))
            {
                LevelName = DataFile?.LevelName;
            }
        }

        [GridColumn("RelativePath"), GridToolTip("Relative path"), GridReadOnly, Tsv, Export]
        public string RelativePath
        {
            get { return _relativePath; }
            set { _relativePath = value; }
        }

        [Report()]
        public string BatchName => Batch.Name;

        [GridColumn("File"), GridToolTip("File name"), GridReadOnly, Tsv, Export, Report]
        public string FileNameWithoutExtension
        {
            get { return _fileNameWithoutExtension; } 
            set
            {
                // An unchanged name neither reopens the data file nor marks the sample modified.
                if (string.Equals(_fileNameWithoutExtension, value)) return;
                _fileNameWithoutExtension = value;
                SetDataFile();
                OnModified();
            }
        }

        [Report()]
        public string AnalysisMethod  => AppSettingsCore.ProductNameService.ProductName;

        [Report()]
        public string AnalysisMethodName => Path.GetFileNameWithoutExtension(AnalysisMethod);

        [GridColumn("Sample"), GridToolTip("Sample name"), Tsv, Export, Report]
        public string SampleName
        {
            get { return _sampleName; }
            set
            {
                if (string.Equals(_sampleName, value)) return;
                _sampleName = value;
                OnModified();
            }
        }

        [GridColumn("Chrom noise TIC"), GridToolTip("Chromatogram noise ranges TIC"), Export, Report()]
        public string NoiseRangesTic => Tic?.ChromNoiseRangesDisplayString;

        [GridColumn("Chrom noise FID"), GridToolTip("Chromatogram noise ranges FID"), Export, Report()]
        public string NoiseRangesFid => Fid?.ChromNoiseRangesDisplayString;

        [GridColumn("Chrom noise TIC"), GridToolTip("Chromatogram noise TIC"), GridFormat("0;#;#"), Export, Report()]
        public double? NoiseTic => Tic?.ChromNoise;

        [GridColumn("Chrom noise FID"), GridToolTip("Chromatogram noise FID"), GridFormat("0;#;#"), Export, Report()]
        public double? NoiseFid => Fid?.ChromNoise;

        [GridColumn("Group"), GridToolTip("Sample group"), Tsv, Export, Report("SampleGroup")]
        public string SampleGroup
        {
            get { return _sampleGroup; }
            set
            {
                if (string.Equals(_sampleGroup, value)) return;
                _sampleGroup = value;
                OnModified();
            }
        }

        [GridColumn("Amount"), GridToolTip("Amount"), GridFormat("0.0000;#;#"), Tsv, Export, Report()]
        public double? Amount
        {
            get { return _amount; }
            set
            {
                if (Equals(value, _amount)) return;
                _amount = value;
                OnModified();
            }
        }

        [GridColumn("IS key"), GridToolTip("Find the ISTD in WellKnown compounds by the Key value"), GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleCenter), Tsv, Export(), Report()]
        public string IstdKey
        {
            get { return _istdKey; }
            set
            {
                // A new ISTD key discards the stored ISTD amount and response, so both getters
                // fall back to values from the new ISTD until they are set again.
                if (string.Equals(_istdKey, value)) return;
                _istdKey = value;
                _istdAmount = null;
                _istdResponse = null;
                OnModified();
            }
        }

        [GridColumn("IS Amount"), GridToolTip("ISTD Amount"), GridFormat("0.0000;#;#"), Tsv, Export, Report()]
        public double? IstdAmount
        {
            // A stored amount that is null, zero or negative defers to the ISTD compound's default
            // concentration. For example, 0 returns Istd.DefaultConcentration, while 2.5 returns
            // 2.5; with no Istd the fallback is null.
            get { return (_istdAmount == null || _istdAmount <= 0) ? Istd?.DefaultConcentration : _istdAmount; }
            set
            {
                if (Equals(value, _istdAmount)) return;
                _istdAmount = value;
                OnModified();
            }
        }

        public Peak IstdPeak
        {
            get { return _istdPeak; }
            set
            {
                if (_istdPeak == value) return;
                _istdPeak = value;
                OnModified();
            }
        }

        [GridColumn("IS Resp"), GridToolTip("ISTD Response"), GridFormat("0;#;#"), Tsv, Export, Report()]
        public double? IstdResponse
        {
            // As with IstdAmount, a missing or non-positive stored response falls back to the
            // response of IstdPeak, or null when there is no ISTD peak.
            get { return (_istdResponse == null || _istdResponse <= 0) ? IstdPeak?.Response : _istdResponse; }
            set
            {
                if (Equals(value, _istdResponse)) return;
                _istdResponse = value;
                OnModified();
            }
        }

        [GridColumn("Ref"), GridToolTip("Reference sample"), Tsv, Export, Report()]
        public bool IsReferenceSample
        {
            // Reference status lives on the batch, so at most one sample reports true at a time.
            get { return Batch.ReferenceSample == this; }
            set
            {
                // Recorded before the early return, so the requested value is kept even when the
                // batch is null or already agrees.
                ReferenceSampleFromTsv = value;
                if (value == (Batch?.ReferenceSample == this)) return;
                if (Batch != null)
                {
                    // Clearing the flag on this sample clears the batch's reference sample
                    // entirely rather than choosing another one.
                    Batch.ReferenceSample = value ? this : null;
                }
                OnModified();
            }
        }

        [GridColumn("Level"), GridToolTip("Level name"), Tsv, Export, Report()]
        public string LevelName
        {
            get { return _levelName; }
            set
            {
                if (string.Equals(_levelName, value)) return;
                _levelName = value;
                OnModified();
            }
        }

        [GridColumn("Operator"), GridToolTip("Acquisition operator"), GridReadOnly, Tsv, Export, Report()]
        public string OperatorName
        {
            get { return _operatorName; }
            set
            {
                if (string.Equals(_operatorName, value)) return;
                _operatorName = value;
                OnModified();
            }
        }

        [GridColumn("Inst"), GridToolTip("Instrument name"), GridReadOnly, Tsv, Export, Report()]
        public string Instrument
        {
            get { return _instrument; }
            set
            {
                if (string.Equals(_instrument, value)) return;
                _instrument = value;
                OnModified();
            }
        }

        [GridColumn("Acquired"), GridToolTip("Acquisition time"), GridFormat("yyyy-MM-dd HH:mm:ss"), GridReadOnly, Tsv, Export, Report()]
        public DateTime AcqDateTime
        {
            get { return _acqDateTime; }
            set
            {
                if (DateTime.Equals(_acqDateTime, value)) return;
                _acqDateTime = value;
                OnModified();
            }
        }

        [GridColumn("AcqMethod"), GridToolTip("Acquisition method"), GridReadOnly, Tsv, Export, Report("AcqMethod")]
        public string AcqMethod
        {
            get { return _acqMethod; }
            set
            {
                if (string.Equals(_acqMethod, value)) return;
                _acqMethod = value;
                OnModified();
            }
        }

        [GridColumn("AcqMethodPath"), GridToolTip("Acquisition method path"), GridReadOnly, Tsv, Export, Report("AcqMethodPath")]
        public string AcqMethodPath
        {
            get { return _acqMethodPath; }
            set
            {
                if (string.Equals(_acqMethodPath, value)) return;
                _acqMethodPath = value;
                OnModified();
            }
        }

        [GridColumn("Comment"), GridToolTip("User comment"), Tsv, Export, Report("SampleComment")]
        public string Comment
        {
            get { return _comment; }
            set
            {
                if (string.Equals(_comment, value)) return;
                _comment = value;
                OnModified();
            }
        }

        [Tsv, Export, Report("TypeDetail")]
        public string TypeDetail
        {
            get { return _typeDetail; }
            set
            {
                if (string.Equals(_typeDetail, value)) return;
                _typeDetail = value;
                OnModified();
            }
        }

        [Tsv, Export, Report("SampleType")]
        public string SampleType
        {
            // String form of SampleTypeValue used for TSV, export and reports.
            get { return SampleTypeValue.ToString(); }
            // Parsing ignores case. Text that matches no enum name falls back to Sample rather
            // than failing, and because Enum.TryParse also accepts numeric text, such text is
            // parsed as well.
            set { SampleTypes enumValue; SampleTypeValue = Enum.TryParse(value, true, out enumValue) ? enumValue : SampleTypes.Sample; }
        }

        [GridColumn("Type"), GridToolTip("Sample type")]
        public SampleTypes SampleTypeValue
        {
            get
            {
                // When the stored type is the enum's zero member, it is filled from the data file
                // once, or set to Unknown if there is no data file; the fill does not call
                // OnModified.
                if (_sampleTypeValue == 0)
                {
                    _sampleTypeValue = DataFile?.SampleType ?? SampleTypes.Unknown;
                }
                return _sampleTypeValue;
            }
            set
            {
                if (_sampleTypeValue == value) return;
                _sampleTypeValue = value;
                OnModified();
            }
        }

        [GridColumn("Info"), GridToolTip("Sample information"), Tsv, Export, Report()]
        public string SampleInformation
        {
            get { return _sampleInformation; }
            set
            {
                if (string.Equals(_sampleInformation, value)) return;
                _sampleInformation = value;
                OnModified();
            }
        }

        [GridColumn("ReportInfo"), GridToolTip("Report information"), Export, Report()]
        public string ReportInfo => _userDefined1;

        [GridColumn("Tube#"), GridToolTip("Tube number"), Export, Report()]
        public string TubeNumber => _userDefined2;

        [GridColumn("Method#"), GridToolTip("Method number"), Export, Report()]
        public string MethodNumber => _userDefined3;

        [GridColumn("FD"), GridToolTip("Finishing date (for prioritization)"), Export, Report(), GridFormat("yyyy-MM-dd")]
        public DateTime? FinishingDate => _finishingDate;

        [GridColumn("UserDef"), GridToolTip("User defined"), Tsv, Export, Report()]
        public string UserDefined
        {
            get { return _userDefined; }
            set
            {
                if (string.Equals(_userDefined, value)) return;
                _userDefined = value;
                OnModified();
            }
        }

        [GridColumn("UserDef1"), GridToolTip("User defined 1"), Tsv, Export, Report()]
        public string UserDefined1
        {
            get { return _userDefined1; }
            set
            {
                if (string.Equals(_userDefined1, value)) return;
                _userDefined1 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef2"), GridToolTip("User defined 2"), Tsv, Export, Report()]
        public string UserDefined2
        {
            get { return _userDefined2; }
            set
            {
                if (string.Equals(_userDefined2, value)) return;
                _userDefined2 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef3"), GridToolTip("User defined 3"), Tsv, Export, Report()]
        public string UserDefined3
        {
            get { return _userDefined3; }
            set
            {
                if (string.Equals(_userDefined3, value)) return;
                _userDefined3 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef4"), GridToolTip("User defined 4"), Tsv, Export, Report()]
        public string UserDefined4
        {
            get { return _userDefined4; }
            set
            {
                if (string.Equals(_userDefined4, value)) return;
                _userDefined4 = value;
                // The finishing date is reset first, so text that does not parse leaves it null
                // rather than keeping an older date.
                _finishingDate = null;
                DateTime dt;
                // Only an exact year-month-day pattern is accepted, with surrounding white space
                // allowed; the null provider means the current culture's formatting rules apply.
                if (DateTime.TryParseExact(value, "yyyy-MM-dd", null, DateTimeStyles.AllowWhiteSpaces, out dt))
                {
                    _finishingDate = dt;
                }
                OnModified();
            }
        }

        [GridColumn("UserDef5"), GridToolTip("User defined 5"), Tsv, Export, Report()]
        public string UserDefined5
        {
            get { return _userDefined5; }
            set
            {
                if (string.Equals(_userDefined5, value)) return;
                _userDefined5 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef6"), GridToolTip("User defined 6"), Tsv, Export, Report()]
        public string UserDefined6
        {
            get { return _userDefined6; }
            set
            {
                if (string.Equals(_userDefined6, value)) return;
                _userDefined6 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef7"), GridToolTip("User defined 7"), Tsv, Export, Report()]
        public string UserDefined7
        {
            get { return _userDefined7; }
            set
            {
                if (string.Equals(_userDefined7, value)) return;
                _userDefined7 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef8"), GridToolTip("User defined 8"), Tsv, Export, Report()]
        public string UserDefined8
        {
            get { return _userDefined8; }
            set
            {
                if (string.Equals(_userDefined8, value)) return;
                _userDefined8 = value;
                OnModified();
            }
        }

        [GridColumn("UserDef9"), GridToolTip("User defined 9"), Tsv, Export, Report()]
        public string UserDefined9
        {
            get { return _userDefined9; }
            set
            {
                if (string.Equals(_userDefined9, value)) return;
                _userDefined9 = value;
                OnModified();
            }
        }

        [GridColumn("D"), GridToolTip("Display chromatogram"), Tsv]
        public bool Display
        {
            get { return _display; }
            set
            {
                if (_display == value) return;
                _display = value;
                OnModified();
            }
        }

        [GridColumn("Dilution"), GridToolTip("Dilution"), GridFormat("0.0000;#;#"), Tsv, Export, Report()]
        public double Dilution
        {
            get { return _dilution; }
            set
            {
                // Changes smaller than 1e-8 are treated as equal, to absorb floating-point noise;
                // for example, setting 1.000000005 over 1.0 is ignored.
                if (Math.Abs(_dilution - value) < 0.00000001) return;
                _dilution = value;
                OnModified();
            }
        }

        [GridColumn("Reject"), GridToolTip("Reject"), Tsv]
        public bool Reject
        {
            get { return _reject; }
            set
            {
                if (_reject == value) return;
                _reject = value;
                OnModified();
            }
        }

        /// <summary>
        /// TryGetValue also yields null when the dictionary has been replaced through the
        /// Chromatograms setter by one without this key.
        /// </summary>
        public Chromatogram Fid => Chromatograms.TryGetValue(ChromatogramType.FlameIonizationDetector, out Chromatogram fid) ? fid : null;

        public Chromatogram Tic => Chromatograms.TryGetValue(ChromatogramType.TotalIonCurrent, out Chromatogram tic) ? tic : null;

        [GridColumn("FID"), GridToolTip("Fid peak count"), GridFormat("0;#;#"), GridReadOnly,Export, Report()]
        public int FidPeakCount => Fid?.Peaks.Count ?? 0;

        [GridColumn("TIC"), GridToolTip("TIC peak count"), GridFormat("0;#;#"), GridReadOnly, Export, Report()]
        public int TicPeakCount => Tic?.Peaks.Count ?? 0;

        [GridColumn("Response"), GridToolTip("Sum peak response"), GridFormat("0;#;#"), GridReadOnly, Export, Report()]
        public double TotalResponse { get; set; }

        [GridColumn("Sum Amount"), GridToolTip("Sum peak amount"), GridFormat("0.0;#;#"), GridReadOnly, Export, Report()]
        public double? SumAmount { get; set; }

        [GridColumn("Area FID"), GridToolTip("Total FID peak area"), GridFormat("0;#;#"), GridReadOnly, Export, Report()]
        public double? TotalAreaFid
        {
            get { return _totalAreaFid; }
            set { _totalAreaFid = value; }
        }

        [GridColumn("Area TIC"), GridToolTip("Total TIC peak area"), GridFormat("0;#;#"), GridReadOnly, Export, Report()]
        public double? TotalAreaTic
        {
            get { return _totalAreaTic; }
            set { _totalAreaTic = value; }
        }

        [GridColumn("RICal time"), GridToolTip("RI calibration acquired"), GridReadOnly, GridFormat("yyyy-MM-dd HH:mm")]
        public DateTime? RiCalAcquired => RiCal?.SourceAcqDateTime;

        [GridColumn("FRI"), GridToolTip("Valid FID RI calibration"), GridReadOnly, Export, Report()]
        public bool FidRiCalValid => Fid?.RiCalValid ?? false;

        [GridColumn("TRI"), GridToolTip("Valid TIC RI calibration"), GridReadOnly, Export, Report()]
        public bool TicRiCalValid => Tic?.RiCalValid ?? false;

        [GridColumn("FID Pts"), GridToolTip("Fid data points"), GridFormat("0;#;#"), GridReadOnly, Export, Report()]
        public int? FidDataPointCount => Fid?.HasData() ?? false ? Fid.ChromatogramPoints.DataPoints.Length : 0;

        [GridColumn("TIC Pts"), GridToolTip("TIC data points"), GridFormat("0;#;#"), GridReadOnly, Export, Report()]
        public int? TicDataPointCount => Tic?.HasData() ?? false ? Tic.ChromatogramPoints.DataPoints.Length : 0;

        [GridColumn("Phase"), GridToolTip("Column phase"), Tsv, Export, Report()]
        public ColumnPhaseType ColumnPhase
        {
            get { return _columnPhase; }
            set
            {
                if (_columnPhase == value) return;
                _columnPhase = value;
                OnModified();
            }
        }

        [GridColumn("Reported"), GridToolTip("Report creation time"), GridFormat("yyyy-MM-dd HH:mm:ss"), GridReadOnly, Report(), Tsv, Export()]
        public DateTime ReportTime
        {
            get { return _reportTime; }
            set { _reportTime = value; }
        }

        [GridColumn("Position"), GridToolTip("Sample position"), GridReadOnly, Report(), Tsv, Export()]
        public string SamplePosition
        {
            get { return _samplePosition; }
            set
            {
                if (string.Equals(_samplePosition, value)) return;
                _samplePosition = value;
                OnModified();
            }
        }

        [Tsv]
        public bool InstrumentSerialNumberLicensed
        {
            get { return _instrumentSerialNumberLicensed; }
            set
            {
                if (_instrumentSerialNumberLicensed == value) return;
                _instrumentSerialNumberLicensed = value;
                OnModified();
            }
        }

        [Tsv]
        public string InstrumentSerialNumber
        {
            get { return _instrumentSerialNumber; }
            set
            {
                if (string.Equals(_instrumentSerialNumber, value)) return;
                _instrumentSerialNumber = value;
                OnModified();
            }
        }

        /// <summary>
        /// ReReference and ReIndex are empty overrides, so calling them on a sample does nothing.
        /// </summary>
        public override void ReReference() { }

        public override void SetDependentsSaveFlag()
        {
            // Marks this sample and then passes the flag down to every correlate and to each
            // chromatogram that exists.
            SaveFlag = true;
            Correlates.ForEach(p => p.SetDependentsSaveFlag());
            Chromatograms.Values.ForEach(p => p?.SetDependentsSaveFlag());
        }

        public override void ReIndex() { }

        public int DisplayOrder
        {
            get { return _displayOrder; }
            set
            {
                if (_displayOrder == value) return;
                _displayOrder = value;
                OnModified();
            }
        }

        public bool DisplayFrozen
        {
            get { return _displayFrozen; }
            set
            {
                if (_displayFrozen == value) return;
                _displayFrozen = value;
                OnModified();
            }
        }
        public WellKnownCompound Istd { get; set; }

        /// <summary>
        /// Rebuilds the automatic pairing between FID and TIC peaks. Peaks held by manual
        /// correlates are left out and keep their pairing.
        /// </summary>
        public void CorrelatePeaks()
        {
            var fidpeaks = Fid?.Peaks.Where(p => !p.Correlate.IsManual).ToList();
            var ticpeaks = Tic?.Peaks.Where(p => !p.Correlate.IsManual).ToList();

            // Both chromatograms are required; if either is missing, the existing correlates stay
            // as they are.
            if (fidpeaks == null || ticpeaks == null) return;
            // Every automatic correlate is deleted and emptied before new single-peak correlates
            // are made for each gathered peak.
            Correlates.Where(c => !c.IsManual).ToList().ForEach(c =>
            {
                c.Delete();
                c.Peaks.Clear();
            });

            // Union removes duplicates, so a peak present in both lists gets only one correlate.
            fidpeaks.Union(ticpeaks).ForEach(p => NewCorrelate(p));

            // Retention-index matching is used only when both chromatograms have a valid RI
            // calibration; otherwise retention time and its own margin from the current method are
            // used.
            var usedirtimargin = Tic.RiCalValid && Fid.RiCalValid;
            foreach (var ticPeak in ticpeaks)
            {
                var possible = usedirtimargin
                    ? fidpeaks.Where(f => f.ContainsByRi(ticPeak, AppSettings.Instance.CurrentMethod.CorrelationParameters.RiMarginMsFidCorrelation))
                    : fidpeaks.Where(f => f.ContainsByRt(ticPeak, AppSettings.Instance.CurrentMethod.CorrelationParameters.RtMarginMsFidCorrelation));

                // The nearest candidate wins. For example, a TIC peak at RI 1500 with FID
                // candidates at 1498 and 1503 picks 1498, which is 2 away rather than 3.
                var bestfidpeak = usedirtimargin
                    ? possible.OrderBy(f => Math.Abs(f.Ri - ticPeak.Ri)).FirstOrDefault()
                    : possible.OrderBy(f => Math.Abs(f.Rt - ticPeak.Rt)).FirstOrDefault();

                if (bestfidpeak == null) continue;
                if (bestfidpeak.Correlate.IsManual || ticPeak.Correlate.IsManual) return;

                // The TIC peak's correlate is folded into the FID peak's correlate, then emptied
                // and deleted, and the TIC peak is pointed at the merged correlate.
                bestfidpeak.Correlate.Peaks.AddRange(ticPeak.Correlate.Peaks);
                ticPeak.Correlate.Peaks.Clear();
                ticPeak.Correlate.Delete();
                ticPeak.Correlate = bestfidpeak.Correlate;
            }
            Batch.PeakList.RemoveAll(p => p == null);
            // After the merging, every peak involved is flagged for lineup and each peak in each
            // existing chromatogram has its report calculation redone.
            ticpeaks.ForEach(t => t.SetRequireLineup());
            fidpeaks.ForEach(f => f.SetRequireLineup());

            foreach (var chromatogram in Chromatograms.Values)
            {
                if (chromatogram == null) continue;
                foreach (var peak in chromatogram.Peaks)
                {
                    peak.CalculateReportCalculation();
                }
            }

            // The whole batch is flagged for saving and reindexed, because correlates were created
            // and deleted in the batch lists.
            Batch.SetItemsSaveFlag(true);
            Batch.ReIndexPrimary();
        }

        public Chromatogram GetChromatogram(ChromatogramType chromatogramType)
        {
            // Returns null both for a type with no key and for a slot that holds null.
            return !Chromatograms.TryGetValue(chromatogramType, out Chromatogram chr) ? null : chr;
        }

        /// <summary>
        /// Sums ReportSumPeaks, so FindReportCalculationPeaks must run first. The area totals
        /// become null when their chromatogram is missing, and 0 when it has no peaks.
        /// </summary>
        public void CalculateTotalResponse()
        {
            TotalResponse = ReportSumPeaks.Sum(p => p.Response);
            TotalAreaTic = Tic?.Peaks.Sum(p => p.MultipliedArea);
            TotalAreaFid = Fid?.Peaks.Sum(p => p.MultipliedArea);
        }

        public void CalculateTotalAmount()
        {
            // Peaks whose Amount is null are skipped, so the sum is 0 rather than null when no
            // amounts are set.
            SumAmount = ReportSumPeaks.Sum(p => p.Amount);
        }

        public void FindReportCalculationPeaks()
        {
            // Only TIC peaks are summed into the report totals. Without a TIC chromatogram the
            // list stays empty, and both totals become 0.
            ReportSumPeaks.Clear();

            if (Tic != null)
            {
                ReportSumPeaks.AddRange(Tic.Peaks);
            }
        }

        public void ClearQuantitationResults()
        {
            // Only TIC peaks are cleared, matching the peaks used for the report sums.
            if (Tic == null) return;
            foreach (var peak in Tic.Peaks)
            {
                peak.Amount = null;
                peak.AmountPercent = null;
            }
        }

        public void CalculateRi()
        {
            // Only chromatograms that exist and hold data get an RI calibration applied.
            Chromatograms.Values.Where(c => c?.HasData() ?? false).ForEach(c => c.GetAndApplyRiCal());
        }

        public void ClearSampleQuantData()
        {
            // The lists are emptied rather than replaced, so other code holding a reference to
            // them sees the cleared contents.
            QuantPeaks?.Clear();
            QuantCompounds?.Clear();
        }

        public RawSpectrum NewRawSpectrum(int rawIndex, double rt, SpectrumPoints spectrumPoints)
        {
            // The spectrum is registered in the batch-wide list and also added to this sample's
            // RawSpectra, with a back-reference to this sample.
            var rawSpectrum = Batch.RawSpectrumList.NewRawSpectrum();
            rawSpectrum.Sample = this;
            rawSpectrum.RawIndex = rawIndex;
            rawSpectrum.Rt = rt;
            rawSpectrum.RawIndex = rawIndex;
            rawSpectrum.SpectrumPoints = spectrumPoints;
            RawSpectra.Add(rawSpectrum);
            return rawSpectrum;
        }

    }
}
