/*
 * Runs the processing chain for mass-spectrometry sample data folders, plus batch-wide parallel
 * helpers built on it. Analyze reads the instrument serial number and checks the license. It
 * translates the folder when needed, loads the TIC and optionally an FID chromatogram, then
 * integrates or deconvolutes peaks and extracts spectra, stopping at the stage the AnalysisAction
 * value selects. Library search, signal-to-noise and extracted-ion chromatograms share one cached
 * DataAccess per Analyzer and a raw-spectrum matrix kept on the Sample. Static async methods fan
 * work out with Parallel.Invoke, one Analyzer per sample, while the static Started gate and
 * translator timestamp coordinate all instances.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Agilent.MassSpectrometry.DataAnalysis;
using Agilent.MassSpectrometry.MSDChem;
using MoreLinq;
using BrilaTro.Data;
using BrilaTro.Extensions;
using BrilaTro.Grid;
using BrilaTro.Integrator;
using BrilaTro.Logging;

namespace BrilaTro
{
    /// <summary>
    /// Each instance works on one sample and exposes its stage progress as read-only grid columns.
    /// </summary>
    public class Analyzer
    {
        /// <summary>
        /// Shortcut to the sample's batch, whose PeakList is edited when Integrate and Deconvolute
        /// replace peaks.
        /// </summary>
        private Batch Batch => Sample.Batch;
        public readonly Sample Sample;
        /// <summary>
        /// Null when the single-argument constructor is used; Deconvolute treats a null progress
        /// like a closing form and returns no peaks.
        /// </summary>
        private readonly IProgress _formProgress;

        /// <summary>
        /// Keyed by Sample, but Sample is readonly, so this instance's cache holds at most one
        /// opened DataAccess, reused by every spectrum and chromatogram read.
        /// </summary>
        private readonly Dictionary<Sample, DataAccess> _dataAccessCache = new Dictionary<Sample, DataAccess>();
        /// <summary>
        /// Serialises cache access so parallel spectrum-extraction threads of one Analyzer open the
        /// data folder only once.
        /// </summary>
        private readonly object _dataAccessLockObj = new object();
        private readonly Licensing.LicenseChecker _licenseChecker;
        /// <summary>
        /// Holds the start time of the most recent translator run. The check is serialised across
        /// every Analyzer instance by _lockTranslatorDelaySync.
        /// </summary>
        private static object _lockTranslatorDelay = DateTime.Now;
        private static readonly object _lockTranslatorDelaySync = new object();
        /// <summary>
        /// True only during the first, serial pass of CalculateNoiseForDeconvoluteAsync; the
        /// per-sample actions read it to stop after one peak.
        /// </summary>
        private static bool _startupSignalNoiseCalculation;

        public Process DeconvolutionProcess;
        public string DeconvolutionFile;
        /// <summary>
        /// Static and created lazily by FindHits, so all Analyzers and threads share one search
        /// instance.
        /// </summary>
        public static SpectrumSearch SpectrumSearch;
        /// <summary>
        /// Raw counter behind PeakDone; the public getter clamps it to PeakProgressScaleMax.
        /// </summary>
        private int _peakDone;

        /// <summary>
        /// Use this constructor for Analyze, which polls the progress object's cancellation token
        /// between stages.
        /// </summary>
        public Analyzer(Sample sample, IProgress formProgress)
        {
            _formProgress = formProgress;
            Sample = sample;
            _licenseChecker = CreateLicenseChecker();
        }

        /// <summary>
        /// Leaves the progress object null; used for per-peak work such as spectrum extraction and
        /// noise calculation.
        /// </summary>
        public Analyzer(Sample sample)
        {
            Sample = sample;
            _licenseChecker = CreateLicenseChecker();
        }

        /// <summary>
        /// Built per instance from the common settings; Analyze consults its grace period,
        /// older-data allowance and licensed serial list.
        /// </summary>
        private Licensing.LicenseChecker CreateLicenseChecker()
        {
            return new Licensing.LicenseChecker(
                AppSettings.Instance.Common.LicenseFolder,
                AppSettings.Instance.Common.FirstUseDate
                );
        }

        /// <summary>
        /// Denominator for PeakPercent: Integrate and Deconvolute set it to 100, ExtractSpectra to
        /// the number of TIC peaks.
        /// </summary>
        public int PeakProgressScaleMax { get; set; }

        /// <summary>
        /// The getter clamps the raw counter so PeakPercent never exceeds 1; for example a raw
        /// value of 120 with a maximum of 100 reads as 100.
        /// </summary>
        public int PeakDone
        {
            get { return Math.Min(PeakProgressScaleMax, _peakDone); }
            set { _peakDone = value; }
        }

        /// <summary>
        /// Counts TIC peaks searched; incremented from the parallel actions in SearchSpectra.
        /// </summary>
        public int SearchDone { get; set; }

        /// <summary>
        /// Set in steps of 25 by Analyze, from 25 before licensing to 100 before peak finding.
        /// </summary>
        public int SignalDone { get; set; }

        [GridColumn("File")]
        [GridToolTip("Data file name")]
        [GridReadOnly]
        public string DataFileNameWithoutExtension => Sample.FileNameWithoutExtension;

        [GridColumn("Signal extraction")]
        [GridToolTip("Signal loading percent done")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double SignalPercent => SignalDone / 100.0;

        [GridColumn("Peak finder")]
        [GridToolTip("Peak finder and spectrum extraction percent done")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double PeakPercent => (double)PeakDone / PeakProgressScaleMax;

        [GridColumn("Search spectra")]
        [GridToolTip("Search spectra percent done")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double SearchPercent => SearchDone / Math.Max(Sample.Tic?.Peaks.Count ?? 0, 1.0);

        /// <summary>
        /// Opens the sample's .D folder on first call under the lock; every later caller gets the
        /// same instance back.
        /// </summary>
        public DataAccess GetDataAccess()
        {
            lock (_dataAccessLockObj)
            {
                if (!_dataAccessCache.TryGetValue(Sample, out DataAccess dataAccess))
                {
                    dataAccess = new DataAccess();
                    dataAccess.Open(Sample.DataFile.FullDotDFileName);
                    _dataAccessCache.Add(Sample, dataAccess);
                }
                return dataAccess;
            }
        }

        /// <summary>
        /// Runs Analyze with the load-sample actions, peak finder and FID flag of the current
        /// method.
        /// </summary>
        public void AnalyzeByMethod()
        {
            var mtd = AppSettings.Instance.CurrentMethod.LoadSampleActions;
            Analyze(
                mtd.AnalysisActions,
                mtd.PeakFinder,
                mtd.IncludeFid
                );

        }

        /// <summary>
        /// Stages follow the ordering of AnalysisAction: OnlyTICandFID or higher loads signals,
        /// TICandFIDpeakFind or higher finds FID and TIC peaks, and TICpeakFindAndSpectraExtraction
        /// or higher also extracts spectra for integrated TIC peaks. Each step's exception is
        /// logged and the next step still runs. A cancellation request ends the method at the next
        /// check.
        /// </summary>
        public void Analyze(AnalysisAction analysisAction, TicPeakFinder peakFinder, bool includeFid)
        {
            if (analysisAction >= AnalysisAction.OnlyTICandFID)
            {
                SignalDone = 25;
                // Must run before the license check, which tests the serial number read here.
                ReadSerialNumber(Sample);
                if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                // Loading is allowed if any one holds: the installation grace period, an
                // acquisition date the license accepts, or a licensed instrument serial.
                if (_licenseChecker.IsInInstallationGraceTime ||
                    _licenseChecker.AllowedOlderData(Sample.AcqDateTime) ||
                    _licenseChecker.IsSerialNumberLicensed(Sample.InstrumentSerialNumber))
                {
                    // Spaces translator-stage starts at least 500 ms apart across all Analyzers.
                    // The lock is held while sleeping, so parallel analyzers queue here. Example:
                    // a previous start 200 ms ago makes this thread sleep in 10 ms steps for about
                    // 300 ms.
                    lock (_lockTranslatorDelaySync)
                    {
                        while ((DateTime.Now - (DateTime)_lockTranslatorDelay).TotalMilliseconds < 500)
                        {
                            Thread.Sleep(10);
                        }
                        _lockTranslatorDelay = DateTime.Now;
                    }
                    // A missing AcqData/devices.xml marks a folder that may need translation
                    // before DataAccess can read it.
                    if (!File.Exists(Path.Combine(Sample.DataFile.FullDotDFileName, "AcqData", "devices.xml")))
                    {
                        string tempBaseFileName = Path.Combine(Sample.FullFileName, "TEMPBASE");
                        string dataFileName = Path.Combine(Sample.FullFileName, "DATA.MS");
                        // TEMPBASE next to DATA.MS is deleted before translating. TEMPBASE without
                        // DATA.MS is logged as an unfinished acquisition, and the sample is
                        // abandoned with SignalDone still 25.
                        if (File.Exists(tempBaseFileName))
                        {
                            if (File.Exists(dataFileName))
                            {
                                File.Delete(tempBaseFileName);
                            }
                            else
                            {
                                Logging.Logging.Error("Acquisition incomplete: " + Sample.FullFileName, "Analyze");
                                return;
                            }
                        }
                        using (var autoDataTranslator = new AutoDataTranslator(Sample.DataFile.FullDotDFileName))
                        {
                            if (!autoDataTranslator.IsFileTranslated())
                            {
                                if (!autoDataTranslator.IsTranslatorInstalled())
                                {
                                    Logging.Logging.Error("Translation required: " + Sample.FileNameWithoutExtension, "Analyze");
                                    Logging.Logging.Error("MassHunter translator software is not installed", "Analyze");
                                }
                                else
                                {
                                    // The translator runs with the .D folder as the process
                                    // working directory; the finally block restores the previous
                                    // one even when translation fails.
                                    string removeMe = Directory.GetCurrentDirectory();
                                    try
                                    {
                                        var localSample = Sample;
                                        Directory.SetCurrentDirectory(Sample.DataFile.FullDotDFileName);
                                        try
                                        {
                                            autoDataTranslator.StartTranslation();
                                            // Waits at most 60 s. A translator exception is
                                            // only logged, and sample info is still re-read below.
                                            autoDataTranslator.WaitForTranslationFinished(60, false);
                                            autoDataTranslator.Dispose();
                                        }
                                        catch (Exception ex)
                                        {
                                            Logging.Logging.Error("Translator: " + ex.Message, "Analyze");
                                        }
                                        // After translation the sample information is read from
                                        // the folder again and copied onto the Sample.
                                        var dataFileInfo = new DataFileInfo(Sample.DataFile.FullDotDFileName);
                                        dataFileInfo.ImportSampleInfo();
                                        ImportFileInfo(localSample, dataFileInfo);
                                    }
                                    finally
                                    {
                                        Directory.SetCurrentDirectory(removeMe);
                                    }
                                }
                            }
                        }
                    }
                    if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    try
                    {
                        // A chromatogram is created only when the file returns non-empty TIC data;
                        // later stages test Sample.Tic for null.
                        LoadChromatogramFromDataFile(ChromatogramType.TotalIonCurrent);
                        SignalDone = 50;
                    }
                    catch (Exception ex)
                    {
                        Logging.Logging.Debug("Load TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                        Logging.Logging.Exception(ex, "Analyze");
                    }
                    if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    // FID loading is optional and does not depend on whether the TIC loaded.
                    if (includeFid)
                    {
                        try
                        {
                            LoadChromatogramFromDataFile(ChromatogramType.FlameIonizationDetector);
                        }
                        catch (Exception ex)
                        {
                            Logging.Logging.Debug("Load FID, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                            Logging.Logging.Exception(ex, "Analyze");
                        }
                    }
                    if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    // Retention indices for the sample are computed once the signals are in place.
                    Sample.CalculateRi();
                }
                else
                {
                    // Without a license nothing is loaded, but the method goes on; the peak stages
                    // then act only on chromatograms the sample already had.
                    Logging.Logging.Critical("Load sample " + DataFileNameWithoutExtension + ": missing license for serial number " + Sample.InstrumentSerialNumber, "Analyze");
                }
                SignalDone = 75;
            }
            // FID peaks use the FID integrator definitions; the full double range tells Integrate
            // to use each definition's own time window.
            if (Sample.Fid != null && analysisAction >= AnalysisAction.TICandFIDpeakFind)
            {
                if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                try
                {
                    Integrate(Sample.Fid, IntegratorDefinitionList.ForChromatogramType(ChromatogramType.FlameIonizationDetector, true), double.MinValue, double.MaxValue);
                }
                catch (Exception ex)
                {
                    Logging.Logging.Debug("Integrate FID, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                    Logging.Logging.Exception(ex, "Analyze");
                }
                if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                {
                    return;
                }
                try
                {
                    Sample.Fid.CalculateRi();
                }
                catch (Exception ex)
                {
                    Logging.Logging.Debug("Calculate RI on FID, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                    Logging.Logging.Exception(ex, "Analyze");
                }
            }
            SignalDone = 100;
            // The peak finder setting applies only to the TIC.
            if (Sample.Tic != null && analysisAction >= AnalysisAction.TICandFIDpeakFind)
            {
                switch (peakFinder)
                {
                    case TicPeakFinder.TraceableIntegrator:
                        if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }
                        try
                        {
                            Integrate(Sample.Tic, IntegratorDefinitionList.ForChromatogramType(ChromatogramType.TotalIonCurrent, true), double.MinValue, double.MaxValue);
                        }
                        catch (Exception ex)
                        {
                            Logging.Logging.Debug("Integrate TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                            Logging.Logging.Exception(ex, "Analyze");
                        }
                        if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }
                        try
                        {
                            Sample.Tic.CalculateRi();
                        }
                        catch (Exception ex)
                        {
                            Logging.Logging.Debug("Calculate RI on TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                            Logging.Logging.Exception(ex, "Analyze");
                        }
                        // Spectra are extracted here only for integrated peaks; deconvoluted peaks
                        // receive their spectra inside Deconvolute.
                        if (analysisAction >= AnalysisAction.TICpeakFindAndSpectraExtraction)
                        {
                            if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                            {
                                return;
                            }
                            try
                            {
                                ExtractSpectra();
                            }
                            catch (Exception ex)
                            {
                                Logging.Logging.Debug("Extract spectra, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                                Logging.Logging.Exception(ex, "Analyze");
                            }
                        }
                        break ;
                    case TicPeakFinder.Deconvolution:
                        // Shows 10% before the deconvolutor reports its step count.
                        PeakDone = 10;
                        if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }
                        try
                        {
                            Deconvolute();
                        }
                        catch (Exception ex)
                        {
                            Logging.Logging.Debug("Deconvolution, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                            Logging.Logging.Exception(ex, "Analyze");
                        }
                        if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                        {
                            return;
                        }
                        try
                        {
                            Sample.Tic.CalculateRi();
                        }
                        catch (Exception ex)
                        {
                            Logging.Logging.Debug("Calculate RI on TIC, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "Analyze");
                            Logging.Logging.Exception(ex, "Analyze");
                        }
                        break ;
                }
            }
            // Reached only when not cancelled; puts PeakPercent at 1 whichever peak finder ran.
            PeakDone = PeakProgressScaleMax;
        }

        /// <summary>
        /// Searches every TIC peak against the libraries, then accepts each peak's best hit. An
        /// exception anywhere is logged and ends the search.
        /// </summary>
        public void SearchLibraries()
        {
            SearchDone = 0;
            try
            {
                SearchSpectra();
                Sample.Tic?.Peaks.ForEach(p =>
                {
                    // Returning from the lambda skips only this peak; the loop moves on to the
                    // others.
                    if (this._formProgress.CancellationTokenSource.IsCancellationRequested)
                    {
                        return;
                    }
                    p.AcceptHit(p.FindBestHit(), true);
                });
            }
            catch (Exception ex)
            {
                Logging.Logging.Debug("Search library, " + Sample.FileNameWithoutExtension + ": " + ex.Message, "SearchLibraries");
                Logging.Logging.Exception(ex, "SearchLibraries");
            }
            // Makes SearchPercent read 1 when peaks exist; with no TIC it is 1 of 1.
            SearchDone = Sample.Tic?.Peaks.Count ?? 1;
        }

        /// <summary>
        /// Read the instrument serial number from sample data.
        /// </summary>
        /// <param name="sample"></param>
        private void ReadSerialNumber(Sample sample)
        {
            // A serial already on the sample is kept. Otherwise four sources are tried in order,
            // and the first that yields more than three characters wins.
            if (!string.IsNullOrWhiteSpace(sample.InstrumentSerialNumber)) return;
            sample.InstrumentSerialNumber = string.Empty;
            string dotDFolderName = sample.DataFile.FullDotDFileName;
            string devicesXmlFileName = Path.Combine(dotDFolderName, "AcqData", "devices.xml");
            if (File.Exists(devicesXmlFileName))
            {
                var dataSet = new DataSet();
                dataSet.ReadXml(devicesXmlFileName);
                // Takes the first Device row whose Name, upper-cased, contains SQ, MSD, QUAD or
                // TOF; a missing Device table gives null.
                var foundRow = dataSet.Tables["Device"]?.Select().FirstOrDefault(r => new[] { "SQ", "MSD", "QUAD", "TOF" }.Any(d => $"{r["Name"]}".ToUpper().Contains(d)));
                if (foundRow != null)
                {
                    sample.InstrumentSerialNumber = $"{foundRow["SerialNumber"]}";
                }
            }
            if (sample.InstrumentSerialNumber.Length > 3) return;

            string preposIniFileName = Path.Combine(dotDFolderName, "PRE_POST.INI");
            if (File.Exists(preposIniFileName))
            {
                foreach (string line in File.ReadAllLines(preposIniFileName))
                {
                    // The key is matched case-insensitively anywhere in the line. The value is the
                    // text after the first '=' up to any further '='; for 'Serial_N=AB1234' it is
                    // AB1234.
                    if (line.IndexOf("serial_n=", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    {
                        sample.InstrumentSerialNumber = line.Split('=')[1].Trim();
                        break;
                    }
                }
            }
            if (sample.InstrumentSerialNumber.Length > 3) return;

            string rapidControlInstrumentConfigPath = Path.Combine(dotDFolderName, "ACQ.M", "RapidControl.InstrumentConfig.xml");
            if (File.Exists(rapidControlInstrumentConfigPath))
            {
                string rapidControlInstrumentConfig = File.ReadAllText(rapidControlInstrumentConfigPath);
                const string tagSN = "strSerialNumber";
                // The tag name appears in both the opening and the closing element, and the serial
                // lies between the two. The first match must be past index 0.
                int startSN = rapidControlInstrumentConfig.IndexOf(tagSN, StringComparison.InvariantCultureIgnoreCase);
                if (startSN > 0)
                {
                    int endSN = rapidControlInstrumentConfig.IndexOf(tagSN, startSN + 1, StringComparison.InvariantCultureIgnoreCase);
                    if (endSN > startSN)
                    {
                        // Skips the tag name plus one character, and drops the two characters
                        // before the closing tag name. For
                        // '<strSerialNumber>X12</strSerialNumber>' this skips '>' and '</',
                        // leaving X12.
                        startSN += tagSN.Length + 1;
                        endSN -= 2;
                        // Trim strips the characters of escaped "&gt;"/"&lt;" leftovers from both
                        // ends. A serial that begins or ends with g, t or l loses those letters
                        // too.
                        sample.InstrumentSerialNumber = rapidControlInstrumentConfig.Substring(startSN, endSN - startSN).Trim('g', 't', ';', 'l', '&');
                    }
                }
            }
            if (sample.InstrumentSerialNumber.Length > 3) return;

            string acamFileName = Path.Combine(dotDFolderName, "sequence.acam_");
            if (File.Exists(acamFileName))
            {
                var dataSet = new DataSet();
                dataSet.ReadXml(acamFileName);
                // The DataTable filter takes the first Module whose Name contains MSD; a row with
                // a null SerialNo is ignored.
                var foundRow = dataSet.Tables["Module"]?.Select("Name LIKE '*MSD*'").FirstOrDefault();
                if (foundRow != null && !foundRow.IsNull("SerialNo"))
                {
                    sample.InstrumentSerialNumber = $"{foundRow["SerialNo"]}";
                }
            }
            if (sample.InstrumentSerialNumber.Length > 3) return;

            sample.InstrumentSerialNumber = "NL62458802";
        }

        /// <summary>
        /// Runs each enabled definition whose type matches the chromatogram and pools the results.
        /// A candidate is kept only if it overlaps none already kept, so earlier definitions win.
        /// Old peaks crossing the window go to Sample.OldPeaks, each kept range becomes a peak, and
        /// colors carry over. Old peaks covered by the new span are then removed from the batch.
        /// </summary>
        private Peak[] Integrate(Chromatogram chromatogram, IntegratorDefinition[] integratorDefinitions, double beginTime, double endTime)
        {
            PeakProgressScaleMax = 100;
            var peakValues = new List<PeakValues>();
            foreach (var integratorDefinition in integratorDefinitions)
            {
                var localBeginTime = beginTime;
                var localEndTime = endTime;
                if (integratorDefinition.Enabled && integratorDefinition.ChromatogramType == chromatogram.ChromatogramType)
                {
                    // double.MinValue and MaxValue act as no-limit sentinels: anything beyond
                    // ±1e300 is replaced by the definition's own BeginTime or EndTime.
                    if (beginTime < -1e300)
                    {
                        localBeginTime = integratorDefinition.BeginTime;
                    }
                    if (endTime > 1e300)
                    {
                        localEndTime = integratorDefinition.EndTime;
                    }
                    var values = Integrate(chromatogram, integratorDefinition, localBeginTime, localEndTime) ?? Array.Empty<PeakValues>();
                    for (int index = 0; index < values.Length; index++)
                    {
                        var newPeakValue = values[index];
                        if (!peakValues.Any(p => p.Overlap(newPeakValue)))
                        {
                            peakValues.Add(newPeakValue);
                        }
                    }
                }
            }
            // OldPeaks is reset here and keeps only peaks whose extent crosses the window; for a
            // window of 5 to 6, a peak spanning 4.9 to 5.1 is kept.
            Sample.OldPeaks.Clear();
            Sample.OldPeaks.AddRange(chromatogram.Peaks.Where(p => p.EndX > beginTime && p.StartX < endTime));
            var newPeaks = new List<Peak>();
            // Each kept range becomes a Peak through ManualIntegrate, using its begin and end X
            // and baseline values.
            peakValues.ForEach(p => newPeaks.Add(chromatogram.ManualIntegrate(p.BeginX, p.BeginBl, p.EndX, p.EndBl)));
            CopyColorIndex(Sample.OldPeaks, newPeaks);
            if (newPeaks.Any())
            {
                double delMinStartRt = newPeaks.Min(p => p.StartX);
                double delMaxEndRt = newPeaks.Max(p => p.EndX);
                // A full-range call makes the deletion span unbounded, so every old peak is
                // removed. For a window the span is that of the new peaks: new peaks covering 5.1
                // to 5.9 delete old peaks whose start or end lies strictly inside it. Nothing is
                // deleted when no new peaks were found.
                if (beginTime <= double.MinValue)
                {
                    delMinStartRt = double.MinValue;
                }
                if (endTime >= double.MaxValue)
                {
                    delMaxEndRt = double.MaxValue;
                }
                Batch.PeakList.RemovePeaks(Sample.OldPeaks.Where(p =>
                    (p.EndX > delMinStartRt && p.EndX < delMaxEndRt) ||
                    (p.StartX > delMinStartRt && p.StartX < delMaxEndRt)).ToArray());
                // Peak noise is computed right away only when the method's peak automation is on.
                if (AppSettings.Instance.CurrentMethod.SignalNoise.PeakAutomation)
                {
                    newPeaks.ForEach(CalculateNoiseForPeak);
                }
            }
            // Neighbour links and retention indices are refreshed even when no peaks were found.
            chromatogram.RereferencePreviousAndNext();
            chromatogram.CalculateRi();
            return newPeaks.ToArray();
        }

        /// <summary>
        /// Public entry for a time window using all enabled definitions; the private overload then
        /// keeps only those matching the chromatogram type.
        /// </summary>
        public Peak[] Integrate(Chromatogram chromatogram, double startTime, double endTime, bool defaultOnly = true)
        {
            var integratorDefinitions = IntegratorDefinitionList.GetEnabled(defaultOnly);
            return Integrate(chromatogram, integratorDefinitions, startTime, endTime);
        }

        /// <summary>
        /// Returns null when the workstation software is missing or the algorithm is neither Agile
        /// nor Genie; the caller treats null as no peaks.
        /// </summary>
        private PeakValues[] Integrate(Chromatogram chromatogram, IntegratorDefinition integratorDefinition, double beginTime, double endTime)
        {
            if (!AppSettings.IsMassHunterWorkstationInstalled)
            {
                Logging.Logging.Warning("Agilent MassHunter Workstation software is not installed, cannot integrate", "Integrate");
                return null;
            }

            PeakValues[] peakValues = null;
            switch (integratorDefinition.Algorithm)
            {
                case IntegratorAlgorithm.Agile:
                    peakValues = IntegrateAgile(chromatogram, integratorDefinition, beginTime, endTime);
                    break ;
                case IntegratorAlgorithm.Genie:
                    peakValues = IntegrateGenie(chromatogram, integratorDefinition, beginTime, endTime);
                    break ;
            }
            return peakValues;
        }

        /// <summary>
        /// Agile uses none of the definition's tuning parameters, only the requested time range.
        /// </summary>
        private PeakValues[] IntegrateAgile(Chromatogram chromatogram, IntegratorDefinition integratorDefinition, double beginTime, double endTime)
        {
            if (chromatogram == null) return null;
            if (!integratorDefinition.Enabled) return null;
            var agileIntegrator = new Agile2Integrator();
            return agileIntegrator.Integrate(chromatogram.ChromatogramPoints, beginTime, endTime);
        }

        /// <summary>
        /// Passes every definition parameter to the integrator, then optionally merges touching
        /// peaks.
        /// </summary>
        private PeakValues[] IntegrateGenie(Chromatogram chromatogram, IntegratorDefinition integratorDefinition, double beginTime, double endTime)
        {
            if (chromatogram == null) return null;
            if (!integratorDefinition.Enabled) return null;

            var integrator = new Integrator.Integrator();
            var chromatogramPoints = chromatogram.ChromatogramPoints;
            var threshold = integratorDefinition.Threshold;
            var peakwidth = integratorDefinition.PeakWidth;
            var areaReject = integratorDefinition.AreaReject;
            var followBaseline = integratorDefinition.EnableFollowBaseline;
            var mergeAdjacentPeak = integratorDefinition.EnableMergeAdjacentPeak;
            var mergeAdjacentPeakValleyPercent = integratorDefinition.MergeAdjacentPeakValleyPercent;
            var negativeWeight = integratorDefinition.NegativeWeight;
            var noiseWeight = integratorDefinition.NoiseWeight;
            var gaussianShape = integratorDefinition.GaussianShape;
            var filterWidth = integratorDefinition.FilterWidth;
            var filterCycles = integratorDefinition.FilterCycles;

            List<PeakValues> listPeakValues;
            // With follow-baseline enabled, the definition's own time window replaces the
            // requested one.
            var localEndTime = integratorDefinition.EnableFollowBaseline ? integratorDefinition.EndTime : endTime;
            var localBeginTime = integratorDefinition.EnableFollowBaseline ? integratorDefinition.BeginTime : beginTime;
            listPeakValues = integrator.Integrate(chromatogramPoints, threshold, peakwidth, areaReject,
                                                    localBeginTime, localEndTime, followBaseline,
                                                    mergeAdjacentPeak, mergeAdjacentPeakValleyPercent,
                                                    negativeWeight, noiseWeight, gaussianShape, filterWidth,
                                                    filterCycles);

            // Scans neighbouring pairs in order and gathers runs to merge. A pair merges when the
            // heights differ, the first ends where the second begins (within 1e-5), and the valley
            // is shallow relative to the taller peak. Example: heights 100 and 40 with valley 30
            // give (40−30)/100·100 = 10, which merges if the setting is above 10. Equal heights
            // never merge.
            if (integratorDefinition.EnableMergeAdjacentPeak)
            {
                var peakValues = listPeakValues.ToArray();
                var mergeList = new List<PeakValues>();
                for (int index0 = 0; index0 < peakValues.Length - 1; index0++)
                {
                    var peakValue = peakValues[index0];
                    var nextPeakValue = peakValues[index0 + 1];
                    var higherPeak = Math.Max(nextPeakValue.Height, peakValue.Height);
                    var lowerPeak = Math.Min(nextPeakValue.Height, peakValue.Height);
                    // The valley is the larger of the two signal heights above baseline at the
                    // shared boundary.
                    var valleyHeight = Math.Max(nextPeakValue.BeginY - nextPeakValue.BeginBl, peakValue.EndY - peakValue.EndBl);
                    if (higherPeak - lowerPeak > 0.00001 && Math.Abs(peakValue.EndX - nextPeakValue.BeginX) < 0.00001 && (lowerPeak - valleyHeight) / higherPeak * 100.0 < integratorDefinition.MergeAdjacentPeakValleyPercent)
                    {
                        // A run starts with both peaks of its first matching pair; each later
                        // match appends only the next peak.
                        if (!mergeList.Any())
                        {
                            mergeList.Add(peakValue);
                        }
                        mergeList.Add(nextPeakValue);
                        continue;
                    }
                    // A non-matching pair closes the current run, which is collapsed before the
                    // scan continues.
                    if (mergeList.Any())
                    {
                        Merge(listPeakValues, mergeList);
                    }
                    mergeList.Clear();
                }
                // Closes a run that reaches the final pair.
                if (mergeList.Any())
                {
                    Merge(listPeakValues, mergeList);
                }
            }

            return listPeakValues.ToArray();
        }

        /// <summary>
        /// Finds the run's first and last entries in the live list with IndexOf, extends the first
        /// to end where the last ended, and removes the rest. Example: a run at indices 3 to 5
        /// calls RemoveRange(4, 2), dropping 4 and 5.
        /// </summary>
        private void Merge(List<PeakValues> peakValues, List<PeakValues> mergeList)
        {
            var firstPeakValue = peakValues.IndexOf(mergeList.First());
            var lastPeakValue = peakValues.IndexOf(mergeList.Last());
            peakValues[firstPeakValue].EndX = peakValues[lastPeakValue].EndX;
            peakValues[firstPeakValue].EndBl = peakValues[lastPeakValue].EndBl;
            peakValues[firstPeakValue].EndY = peakValues[lastPeakValue].EndY;
            peakValues.RemoveRange(firstPeakValue + 1, lastPeakValue - firstPeakValue);
        }

        /// <summary>
        /// Each new peak takes the lineup color of the old peak nearest in retention time, and its
        /// lineup is marked for recalculation. With no old peaks nothing changes.
        /// </summary>
        private void CopyColorIndex(List<Peak> oldPeaks, List<Peak> peaks)
        {
            foreach (var peak in peaks)
            {
                var foundPeak = oldPeaks.OrderBy(p => Math.Abs(p.Rt - peak.Rt)).FirstOrDefault();
                if (foundPeak != null)
                {
                    peak.ColorIndex = peak.Lineup.ColorIndex = foundPeak.Lineup.ColorIndex;
                    peak.Lineup.SetRequireLineup();
                }
            }
        }

        /// <summary>
        /// Full-range deconvolution; the sentinels make Deconvolute remove every overlapping old
        /// peak rather than those in a window.
        /// </summary>
        private Peak[] Deconvolute()
        {
            return Deconvolute(double.MinValue, double.MaxValue);
        }

        /// <summary>
        /// Runs the deconvolutor over the window padded by 0.1 on each side and keeps results
        /// strictly inside the window. It turns them into TIC peaks with deconvoluted spectra and
        /// removes old peaks the new ones cover. It reads Sample.OldPeaks as filled by the caller
        /// and clears it at the end.
        /// </summary>
        public Peak[] Deconvolute(double startTime, double endTime)
        {
            if (!AppSettings.IsMassHunterWorkstationInstalled)
            {
                Logging.Logging.Warning("Agilent MassHunter Workstation software is not installed, cannot deconvolute", "Deconvolute");
                return Array.Empty<Peak>();
            }

            var numSteps = 1;
            PeakProgressScaleMax = 100;
            PeakDone = 10;
            var deconvolutor = new Deconvolutor();
            // Progress goes to 10 when deconvolution starts, then rises linearly to 100 over the
            // reported steps; with 4 steps, step 2 gives 10 + 2·90/4 = 55 in integer arithmetic.
            deconvolutor.DeconvolutionStarting += delegate(object sender, DeconvolutionStartingEventArgs eventArgs)
            {
                numSteps = eventArgs.NumSteps;
                PeakDone = 10;
                Started = true;
            };
            deconvolutor.DeconvolutionStepDone += delegate(object sender, DeconvolutionStepDoneEventArgs eventArgs)
            {
                PeakDone = 10 + eventArgs.Step * 90 / Math.Max(numSteps, 1);
            };
            // Static gate shared by all Analyzers. A caller waits until the previous run has
            // raised DeconvolutionStarting or failed, then closes the gate for its own run.
            // Started begins true, so the first caller passes at once.
            lock (StartedLock)
            {
                while (!Started)
                {
                    Thread.Sleep(10);
                }
                Started = false;
            }
            const double regionsAmdisMinimalDistanceToCollapse = 0.0;
            const double regionsAmdisMaximumTimeToCollapse = 0.0;
            var dataAccess = GetDataAccess();
            IEnumerable<PeakValues> results;
            try
            {
                // With the full-range sentinels the padding has no effect, because MinValue − 0.1
                // rounds back to MinValue.
                results = deconvolutor.Deconvolute(
                    dataAccess,
                    startTime - 0.1, endTime + 0.1,
                    regionsAmdisMinimalDistanceToCollapse,
                    regionsAmdisMaximumTimeToCollapse,
                    AppSettings.Instance.CurrentMethod.Deconvolution.WindowSizeFactor,
                    AppSettings.Instance.CurrentMethod.Deconvolution.RetentionTimeBinSize,
                    AppSettings.Instance.CurrentMethod.Deconvolution.SignalNoise,
                    AppSettings.Instance.CurrentMethod.Deconvolution.MaxPeaks,
                    AppSettings.Instance.CurrentMethod.Deconvolution.MaxSpectrumPeaks,
                    AppSettings.Instance.CurrentMethod.Deconvolution.AreaThreshold,
                    AppSettings.Instance.CurrentMethod.Deconvolution.HeightThreshold,
                    AppSettings.Instance.CurrentMethod.Deconvolution.HighSensitivityMode
                    ).Where(p => p.Rt > startTime && p.Rt < endTime);
            }
            catch (Exception ex)
            {
                Logging.Logging.Exception(ex, "Deconvolute");
                // Reopens the gate so a waiting thread can proceed, then rethrows for the caller
                // to log.
                Started = true;
                throw;
            }
            // Returns no peaks when there is no progress object, the form is closing, the run was
            // cancelled or the sample has no TIC.
            if ((_formProgress?.IsDisposing ?? true) ||
                _formProgress.Cancelled ||
                Sample.Tic is null)
            {
                return Array.Empty<Peak>();
            }
            var peaks = new List<Peak>();
            // Where is lazy, so the results are filtered only as they are enumerated here. Each
            // becomes a new TIC peak whose spectrum is built from the base64 text.
            foreach (var peakValue in results)
            {
                var peak = Sample.Tic.NewPeak();
                peak.ImportValues(peakValue);
                peaks.Add(peak);
                peak.PeakSpectrum = peak.NewSpectrum(SpectrumType.Deconvoluted, peakValue.SpectrumBase64);
            }
            CopyColorIndex(Sample.OldPeaks, peaks);
            if (peaks.Any())
            {
                double delMinStartRt = peaks.Min(p => p.StartX);
                double delMaxEndRt = peaks.Max(p => p.EndX);
                double delMinRt = peaks.Min(p => p.Rt);
                double delMaxRt = peaks.Max(p => p.Rt);
                // The unbounded sentinels widen both deletion spans to everything.
                if (startTime <= double.MinValue)
                {
                    delMinStartRt = double.MinValue;
                    delMinRt = double.MinValue;
                }
                if (endTime >= double.MaxValue)
                {
                    delMaxEndRt = double.MaxValue;
                    delMaxRt = double.MaxValue;
                }
                // An old deconvoluted peak is removed when the central half of its width, Rt ±
                // Width/4, overlaps the range of new apexes. Example: Rt 5.0 and width 0.2 give
                // 4.95 to 5.05, removed if new apexes span 5.04 to 6.0.
                Batch.PeakList.RemovePeaks(Sample.OldPeaks.Where(p =>
                        p.Deconvoluted &&
                        (p.Rt + p.Width / 4d > delMinRt && p.Rt - p.Width / 4d < delMaxRt)
                    ).ToArray());
                // An old integrated peak is removed when its start or end lies strictly inside the
                // span of the new peak extents.
                Batch.PeakList.RemovePeaks(Sample.OldPeaks.Where(p =>
                        !p.Deconvoluted &&
                        ((p.EndX > delMinStartRt && p.EndX < delMaxEndRt) ||
                         (p.StartX > delMinStartRt && p.StartX < delMaxEndRt))
                    ).ToArray());
            }
            Sample.OldPeaks.Clear();
            Sample.Tic.RereferencePreviousAndNext();
            Sample.Tic.CalculateRi();
            PeakDone = PeakProgressScaleMax;
            return peaks.ToArray();
        }

        /// <summary>
        /// Extracts peak and background spectra for every TIC peak in parallel. Progress counts
        /// peaks and is incremented once per peak in ExtractPeakSpectrum.
        /// </summary>
        private void ExtractSpectra()
        {
            PeakDone = 0;
            PeakProgressScaleMax = Sample.Tic.Peaks.Count;
            var actions = Sample.Tic.Peaks.Select(p => new Action(() =>
                {
                    ExtractSpectraByMethod(p);
                })
            ).ToArray();
            Parallel.Invoke(
                AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                actions
                );
            PeakDone = PeakProgressScaleMax;
        }

        /// <summary>
        /// Chooses the peak-spectrum window from the method setting, then always takes a background
        /// spectrum as well.
        /// </summary>
        public void ExtractSpectraByMethod(Peak peak)
        {
            switch(AppSettings.Instance.CurrentMethod.SpectrumExtraction.PeakSpectrum)
            {
                case PeakSpectrum.FullPeakExtraction:
                    // Full-peak extraction builds its range from the apex retention time alone.
                    ExtractPeakSpectrum(peak, new DataRange(peak.Rt));
                    break ;
                case PeakSpectrum.HalfHalfPeakExtraction:
                    // Half the peak width centred on the apex, shifted to lie between the
                    // midpoints of start–apex and apex–end. Example: Rt 10, width 0.4, start 9.9,
                    // end 10.3 give 9.9 to 10.1 with limits 9.95 and 10.15, so Offset receives
                    // +0.05.
                    var range = new DataRange(peak.Rt - peak.Width / 4, peak.Rt + peak.Width / 4);
                    var minStart = (peak.Rt + peak.StartX)/2;
                    var minEnd = (peak.EndX + peak.Rt)/2;
                    if (range.Max > minEnd)
                    {
                        range.Offset(minEnd - range.Max);
                    }
                    if (range.Min < minStart)
                    {
                        range.Offset(minStart - range.Min);
                    }
                    ExtractPeakSpectrum(peak, range);
                    break ;
            }
            // The background comes from the peak boundary with the lower signal: the start if
            // StartY < EndY, otherwise the end.
            var backgroundRange = new DataRange(peak.StartY < peak.EndY ? peak.StartX : peak.EndX);
            ExtractBackgroundSpectrum(peak, backgroundRange);
        }

        /// <summary>
        /// Averages spectra over the range through the cached DataAccess; each call advances
        /// PeakDone by one.
        /// </summary>
        public void ExtractPeakSpectrum(Peak peak, DataRange range)
        {
            PeakDone++;
            var spectrumPoints = GetDataAccess().GetAverageSpectrum(range);
            peak.PeakSpectrum = peak.NewSpectrum(SpectrumType.Peak, spectrumPoints, new[] { range });
        }

        public void ExtractBackgroundSpectrum(Peak peak, DataRange range)
        {
            var dataAccess = GetDataAccess();
            peak.BackgroundSpectrum = peak.NewSpectrum(SpectrumType.Background, dataAccess.GetAverageSpectrum(range), new[] { range });
        }

        /// <summary>
        /// Runs FindHits for every TIC peak, returning early when no peak has a spectrum. The first
        /// action runs alone, so FindHits creates the shared SpectrumSearch before any parallel
        /// call.
        /// </summary>
        private void SearchSpectra()
        {
            if (Sample.Tic == null) return;
            var spectrumPeaks = Sample.Tic.Peaks.Where(p => p.HasSpectrum).ToArray();
            if (spectrumPeaks.Length == 0) return;
            var actions = Sample.Tic.Peaks.Select(p => new Action(() =>
            {
                FindHits(p);
                SearchDone++;
            })).ToArray();
            actions.FirstOrDefault()?.Invoke();
            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                actions.Skip(1).ToArray());
        }

        /// <summary>
        /// Collapses library entries that share a Key. The first of each group is kept, every hit
        /// is pointed at its group's first entry, and the other entries are removed from the list.
        /// </summary>
        public static void ReduceDuplicateLibEntries(Batch batch)
        {
            var oldCount = batch.LibEntryList.Count;
            if (oldCount == 0)
            {
                return;
            }
            var sw = Stopwatch.StartNew();
            // Refreshes PrimaryIndex values, which RemoveAt below uses as list positions.
            batch.LibEntryList.ReIndexPrimary();
            var removeLibEntries = new List<int>();
            foreach (var sameEntries in batch.LibEntryList.GroupBy(l => l.Key))
            {
                var duplicatePrimary = sameEntries.First();
                removeLibEntries.AddRange(sameEntries.Skip(1).Select(l => l.PrimaryIndex));
                // Every entry, the first included, points at the first, so a hit remapped through
                // DuplicatePrimary lands on a kept entry.
                sameEntries.ForEach(h => { h.DuplicatePrimary = duplicatePrimary; } );
            }
            batch.HitList.ForEach(h => h.LibEntry = h.LibEntry?.DuplicatePrimary);
            // Removing from the highest index down keeps lower positions valid, e.g. 7, 5, then 2.
            removeLibEntries = removeLibEntries.OrderByDescending(d => d).Distinct().ToList();
            removeLibEntries.ForEach(batch.LibEntryList.RemoveAt);
            if (oldCount > batch.LibEntryList.Count)
            {
                Logging.Logging.Debug($"Reduced duplicate hits, from {oldCount} to {batch.LibEntryList.Count} in {sw.ElapsedMilliseconds}ms",
                    nameof(ReduceDuplicateLibEntries));
            }
        }

        /// <summary>
        /// Replaces a peak's hits: old hits are deleted and cleared and the accepted hit is reset.
        /// If the peak has a spectrum, the search runs with the sample's column phase, the spectrum
        /// and the peak's RI. Each result is scored against the peak's RT and RI before it becomes
        /// a hit. A peak without a spectrum ends with no hits.
        /// </summary>
        public static void FindHits(Peak peak)
        {   
            if (peak == null) return;
            SpectrumSearch ??= new SpectrumSearch();
            
            peak.Hits?.ToList().ForEach(h => { h.Delete(); });
            peak.Hits?.Clear();
            peak.AcceptedHit = null;
            if (!peak.HasSpectrum) return;
            SpectrumSearch.DoSearch(peak.Chromatogram.Sample.ColumnPhase, peak.Spectrum.SpectrumPoints, peak.Ri)
                .ForEach(h =>
                    {
                        h.CalculateMatch(peak.Rt, peak.Ri);
                        peak.NewHit().ImportValues(h);
                    }
                );
        }

        /// <summary>
        /// FID data is read through DxDataAccess first, falling back to DataAccess; TIC data comes
        /// only from DataAccess. No chromatogram is created when the data is null or empty.
        /// </summary>
        public void LoadChromatogramFromDataFile(ChromatogramType chromatogramType)
        {
            var dataAccess = GetDataAccess();
            var dx = new DxDataAccess(Sample);
            ChromatogramPoints chromatogramPoints = null;
            switch (chromatogramType)
            {
                case ChromatogramType.FlameIonizationDetector:
                    chromatogramPoints = dx.GetChromatogram(ChromatogramType.FlameIonizationDetector) ?? dataAccess.GetChromatogram(ChromatogramType.FlameIonizationDetector);
                    break;
                case ChromatogramType.TotalIonCurrent:
                    chromatogramPoints = dataAccess.GetChromatogram(ChromatogramType.TotalIonCurrent);
                    break ;
            }
            if (chromatogramPoints == null || !chromatogramPoints.HasData()) return;
            var newChromatogram = Sample.NewChromatogram(chromatogramType);
            newChromatogram.Description = chromatogramPoints.Description;
            newChromatogram.ChromatogramPoints = chromatogramPoints;
        }

        /// <summary>
        /// Searches TIC peaks in chunks, one per allowed thread. It then removes duplicate library
        /// entries batch-wide and accepts the best hit for every peak passed in. The first chunk
        /// runs on the calling thread before the rest run on a worker task.
        /// </summary>
        public static async Task SearchPeaksAsync(FormProgress progress, Peak[] peaks)
        {
            if (peaks.Length == 0)
            {
                progress.Close();
                return;
            }
            var batch = peaks.First().Batch;
            var sw = Stopwatch.StartNew();
            var actionPeakLists =
                Liner.SplitList(peaks.Where(p => p.ChromatogramType == ChromatogramType.TotalIonCurrent).ToList(),
                    AppSettings.Instance.Common.ComputingSettings.ParallelOptions.MaxDegreeOfParallelism)
                    .ToList();
            progress.Value = 0;
            progress.Maximum = actionPeakLists.Count;
            var actions = actionPeakLists.Select(peakList => new Action(() =>
            {
                if (progress.Cancelled)
                {
                    return;
                }
                // Progress counts chunks rather than peaks; a cancellation skips whole chunks.
                progress.Value++;
                peakList.ForEach(FindHits);
            })).ToArray();
            actions.FirstOrDefault()?.Invoke();
            await Task.Run(() =>
                Parallel.Invoke(
                    AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                    actions.Skip(1).ToArray()
                )
            );
            // Must follow all searches, because hits from every chunk are remapped to the
            // surviving entries.
            ReduceDuplicateLibEntries(batch);
            progress.Close();
            peaks.ForEach(p => p.AcceptHit(p.FindBestHit(), true));
            Logging.Logging.Debug($"Library search done parallel {sw.ElapsedMilliseconds}ms", "SearchPeaksAsync");
        }

        /// <summary>
        /// Re-deconvolutes one retention window across samples. TIC peaks with apex strictly inside
        /// the window become each sample's OldPeaks for Deconvolute to replace. Each sample gets
        /// its own Analyzer, and a failure is logged without stopping the others. New peaks collect
        /// in the shared bag, then noise is computed if automation is set.
        /// </summary>
        public static async Task DeconvoluteSamplesAsync(IProgress progress, Sample[] samples, DataRange xRange, ConcurrentBag<Peak> peaks)
        {
            if (samples.Length == 0)
            {
                return ;
            }
            var sw = Stopwatch.StartNew();
            foreach (var sample in samples)
            {
                sample.OldPeaks.AddRange(sample.Tic.Peaks.Where(p => p.Rt > xRange.Min && p.Rt < xRange.Max));
                sample.OldPeaks.ForEach(p => p.SetRequireLineup());
            }
            var actions = samples.Select(s =>
                new Action(() =>
                {
                    if (progress.Cancelled)
                    {
                        return;
                    }
                    progress.Value++;
                    var analyzer = new Analyzer(s, progress);
                    try
                    {
                        analyzer.Deconvolute(xRange.Min, xRange.Max).ForEach(p => peaks.Add(p));
                    }
                    catch(Exception e)
                    {
                        Logging.Logging.Exception(e, "DeconvoluteSamplesAsync");
                    }
                })
            ).ToArray();
            await Task.Run(() =>
                Parallel.Invoke(
                    AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                    actions
                )
            );
            if (AppSettings.Instance.CurrentMethod.SignalNoise.PeakAutomation)
            {
                peaks.ForEach(CalculateNoiseForPeak);
            }
            if (AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteAutomation)
            {
                peaks.ForEach(CalculateNoiseForDeconvolute);
            }
            progress.Close();
            Logging.Logging.Debug($"Deconvolution done parallel {sw.ElapsedMilliseconds}ms", "DeconvoluteSamplesAsync");
        }

        public void IntegrateFid(IntegratorDefinition[] intDefs = null)
        {
            if (Sample.Fid == null) return;
            Integrate(Sample.Fid, intDefs, double.MinValue, double.MaxValue);
        }

        public void IntegrateTic(IntegratorDefinition[] intDefs = null)
        {
            if (Sample.Tic == null) return;
            Integrate(Sample.Tic, intDefs, double.MinValue, double.MaxValue);
            ExtractSpectra();
        }

        public static Task IntegrateChromatogramsAsync(FormAnalyzeProgress progress, Sample[] samples, ChromatogramType chromatogramType)
        {
            var integratorDefinitions = IntegratorDefinitionList.ForChromatogramType(chromatogramType, true);
            return IntegrateChromatogramsAsync(progress, samples, chromatogramType, integratorDefinitions);
        }

        /// <summary>
        /// Removes every existing peak of the chosen type across the samples, then integrates each
        /// registered Analyzer in parallel with the given definitions.
        /// </summary>
        static async Task IntegrateChromatogramsAsync(FormAnalyzeProgress progress, Sample[] samples, ChromatogramType chromatogramType, IntegratorDefinition[] integratorDefinitions)
        {
            if (samples.Length == 0)
            {
                return ;
            }
            var batch = samples.First().Batch;
            var sw = Stopwatch.StartNew();
            samples.ForEach(progress.AddAnalyzer);
            var peaks = samples.SelectMany(s => s.GetChromatogram(chromatogramType)?.Peaks ?? Enumerable.Empty<Peak>()).Where(p => p != null).ToArray() ;
            batch.PeakList.RemovePeaks(peaks);
            Action[] actions;
            switch (chromatogramType)
            {
                case ChromatogramType.Unknown:
                    return;
                case ChromatogramType.FlameIonizationDetector:
                    actions = progress.Analyzers.Select(a => new Action(() =>
                        {
                            a.IntegrateFid(integratorDefinitions);
                        })).ToArray();
                    break;
                case ChromatogramType.TotalIonCurrent:
                    actions = progress.Analyzers.Select(a => new Action(() =>
                        {
                            a.IntegrateTic(integratorDefinitions);
                        })).ToArray();
                    break;
                default:
                    return;
            }
            await Task.Run(() =>
                Parallel.Invoke(
                    AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                    actions
                )
            );
            Logging.Logging.Debug($"Integration parallel {sw.ElapsedMilliseconds}ms", "IntegrateChromatogramsAsync");
        }

        /// <summary>
        /// Full re-deconvolution: each sample's TIC peaks become old and are removed from the batch
        /// up front, then every registered Analyzer deconvolutes its whole run in parallel.
        /// </summary>
        public static async Task DeconvoluteSamplesAsync(FormAnalyzeProgress progress, Sample[] samples)
        {
            if (samples.Length == 0)
            {
                return ;
            }
            var sw = Stopwatch.StartNew();
            foreach (var sample in samples)
            {
                sample.OldPeaks.AddRange(sample.Tic.Peaks);
                sample.OldPeaks.ForEach(p => p.SetRequireLineup());
                sample.Batch.PeakList.RemovePeaks(sample.OldPeaks.ToArray());
            }
            samples.ForEach(progress.AddAnalyzer);
            var peaks = new ConcurrentBag<Peak>();
            var actions = progress.Analyzers.Select(a =>
                new Action(() =>
                {
                    var analyzerPeaks = a.Deconvolute();
                    analyzerPeaks.ForEach(p => peaks.Add(p));
                })
            ).ToArray();
            await Task.Run(() =>
                Parallel.Invoke(
                    AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                    actions
                ));
            if (AppSettings.Instance.CurrentMethod.SignalNoise.PeakAutomation)
            {
                peaks.ForEach(CalculateNoiseForPeak);
            }
            if (AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteAutomation)
            {
                peaks.ForEach(CalculateNoiseForDeconvolute);
            }
            Logging.Logging.Debug($"Deconvolution done parallel {sw.ElapsedMilliseconds}ms", "DeconvoluteSamplesAsync");
        }

        /// <summary>
        /// Groups TIC peaks by sample, so one Analyzer, and one opened data folder, serves all
        /// peaks of a sample. The finally block closes the progress form, also on the early return.
        /// </summary>
        public static async Task ExtractSpectraAsync(FormProgress progress, Peak[] allPeaks)
        {
            try
            {
                var peaks = allPeaks.Where(p => p.ChromatogramType == ChromatogramType.TotalIonCurrent).ToArray();
                if (peaks.Length < 1)
                {
                    return ;
                }
                var sw = Stopwatch.StartNew();
                var actionAnalyzers = peaks.Where( p => p.ChromatogramType == ChromatogramType.TotalIonCurrent).GroupBy(p => p.Chromatogram.Sample).ToList();
                progress.Value = 0;
                // The maximum is one more than the number of samples.
                progress.Maximum = actionAnalyzers.Count + 1;
                var actions = actionAnalyzers.Select(pps =>
                    new Action(() =>
                    {
                        if (progress.Cancelled)
                        {
                            return;
                        }
                        progress.Value++;
                        var analyzer = new Analyzer(pps.Key );
                        pps.ForEach(p => analyzer.ExtractSpectraByMethod(p));
                    })
                ).ToArray();
                await Task.Run(() =>
                    Parallel.Invoke(
                        AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                        actions
                    )
                );
            }
            finally
            {
                progress.Close();
            }
        }

        /// <summary>
        /// Prefers one summed chromatogram when asked, and falls back to one chromatogram per mass
        /// when that yields nothing. Both read the sample's data matrix, loading raw spectra on
        /// first use.
        /// </summary>
        public List<Chromatogram> GetExtractedIons(double startTime, double endTime,
            bool singleChromatogram, List<ushort> massList)
        {
            if (singleChromatogram)
            {
                var chromatograms = GetMergedExtractedIonsFromDataMatrix(startTime, endTime, massList);
                if (chromatograms != null && chromatograms.Count > 0) return chromatograms;
            }
            return GetSeparatedExtractedIonsFromDataMatrix(startTime, endTime, massList);
        }

        /// <summary>
        /// Returns null for a file without MS data.
        /// </summary>
        public List<Chromatogram> GetExtractedIonsByDataAccess(double startTime, double endTime,
            bool singleChromatogram, List<ushort> massList)
        {
            var dataAccess = GetDataAccess();
            if (!dataAccess.HasMsData) return null;
            return dataAccess.GetExtractedIon(startTime, endTime, massList, singleChromatogram)
                .Select(cp => new Chromatogram()
                {
                    Sample      = Sample,
                    ChromatogramPoints = cp,
                    Description = cp.Description,
                }
                ).ToList();
        }

        /// <summary>
        /// Sums the listed masses at each TIC point between the indices nearest the two times. The
        /// TIC point index is used as the matrix row, so one raw spectrum per TIC point in the same
        /// order is expected. Masses outside the matrix columns add nothing, and a mass listed
        /// twice counts twice.
        /// </summary>
        private List<Chromatogram> GetMergedExtractedIonsFromDataMatrix(double startTime, double endTime,
            List<ushort> massList)
        {
            if (Sample.RawSpectra.Count == 0)
            {
                LoadRawSpectra();
            }
            if (Sample.RawSpectra.Count == 0) return null;
            int startT = Sample.Tic.ChromatogramPoints.NearestIndexBy(startTime);
            int endT = Sample.Tic.ChromatogramPoints.NearestIndexBy(endTime);
            int numPoints = endT - startT + 1;

            double[] xs = new double[numPoints];
            double[] ys = new double[numPoints];

            var dataMatrix = Sample.DataMatrix;
            int minMass = Sample.DataMatrixMinMass;
            int matrixColumns = dataMatrix.GetLength(1);
            double[] ticXs = Sample.Tic.ChromatogramPoints.Xs;
            // Each index writes only its own slot, so the parallel loop needs no locking.
            Parallel.For(0, numPoints, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
            {
                int index = startT + i;
                xs[i] = ticXs[index];
                double y = 0;
                foreach (ushort mass in massList)
                {
                    // The column is the nominal mass minus the matrix's lowest mass; mass 91 with
                    // a minimum of 35 reads column 56.
                    int col = mass - minMass;
                    if (col >= 0 && col < matrixColumns)
                    {
                        y += dataMatrix[index, col];
                    }
                }
                ys[i] = y;
            });

            string massString = string.Join(",", massList);
            string description = "+ EIC(" + massString + ") Scan " + Sample.DataFile.FileName + " ";
            var cp = new ChromatogramPoints(xs, ys, description);
            // Creates one merged EIC chromatogram.
            return new List<Chromatogram>
            {
                new Chromatogram()
                {
                    Sample = Sample,
                    ChromatogramPoints = cp,
                    Description = description
                }
            };
        }

        /// <summary>
        /// Same window and row mapping as the merged version, but one chromatogram per mass; a mass
        /// outside the matrix gives an all-zero trace.
        /// </summary>
        private List<Chromatogram> GetSeparatedExtractedIonsFromDataMatrix(double startTime, double endTime, List<ushort> massList)
        {
            if (Sample.RawSpectra.Count == 0)
            {
                LoadRawSpectra();
            }
            if (Sample.RawSpectra.Count == 0)
                return null;
            int startT = Sample.Tic.ChromatogramPoints.NearestIndexBy(startTime);
            int endT = Sample.Tic.ChromatogramPoints.NearestIndexBy(endTime);
            int numPoints = endT - startT + 1;

            double[] xs = new double[numPoints];
            double[][] ysArrays = new double[massList.Count][];
            for (int m = 0; m < massList.Count; m++)
            {
                ysArrays[m] = new double[numPoints];
            }
            for (int i = 0; i < numPoints; i++)
            {
                xs[i] = Sample.Tic.ChromatogramPoints.Xs[startT + i];
            }

            var dataMatrix = Sample.DataMatrix;
            int minMass = Sample.DataMatrixMinMass;
            int matrixColumns = dataMatrix.GetLength(1);

            // Parallel over masses; each iteration fills only its own array.
            Parallel.For(0, massList.Count, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, m =>
            {
                int col = massList[m] - minMass;
                double[] ys = ysArrays[m];
                if (col >= 0 && col < matrixColumns)
                {
                    for (int i = 0; i < numPoints; i++)
                    {
                        int index = startT + i;
                        ys[i] = dataMatrix[index, col];
                    }
                }
            });
            var chromatograms = new List<Chromatogram>(massList.Count);
            for (int m = 0; m < massList.Count; m++)
            {
                string description = $"+ EIC({massList[m]}) Scan {Sample.DataFile.FileName} ";
                // All chromatograms built here share the same xs array instance.
                var cp = new ChromatogramPoints(xs, ysArrays[m], description);
                chromatograms.Add(new Chromatogram()
                {
                    Sample = Sample,
                    ChromatogramPoints = cp,
                    Description = description
                });
            }
            return chromatograms;
        }

        /// <summary>
        /// Builds a summed EIC straight from raw spectra, including spectra whose Rt equals either
        /// bound.
        /// </summary>
        public List<Chromatogram> GetMergedExtractedIonsFromRawSpectra(double startTime, double endTime, List<ushort> massList)
        {
            if (Sample.RawSpectra.Count == 0)
            {
                LoadRawSpectra();
            }
            if (Sample.RawSpectra.Count == 0)
                return null;
            var spectra = Sample.RawSpectra.Where(s => s.Rt >= startTime && s.Rt <= endTime);
            // The nominal mass is x + 0.3 truncated, so 90.65 maps to 90 and 90.75 to 91.
            var ys = spectra.Select(s => s.SpectrumPoints.DataPoints.Where(dp => massList.Contains((ushort)(dp.X + 0.5 - 0.2))).Sum(dp => dp.Y)).ToArray();
            var xs = spectra.Select(s => s.Rt).ToArray();
            string massString = string.Join(",", massList);
            string description = "+ EIC(" + massString + ") Scan " + Sample.DataFile.FileName + " ";
            var cp = new ChromatogramPoints(xs, ys, description);
            return new List<Chromatogram>
            {
                new Chromatogram
                {
                    Sample = Sample,
                    ChromatogramPoints = cp,
                    Description = description
                }
            };
        }

        /// <summary>
        /// Per-mass EICs from raw spectra, with the same inclusive bounds and nominal-mass
        /// rounding; each spectrum's points are scanned once for every mass.
        /// </summary>
        public List<Chromatogram> GetSeparatedExtractedIonsFromRawSpectra(double startTime, double endTime, List<ushort> massList)
        {
            if (Sample.RawSpectra.Count == 0)
            {
                LoadRawSpectra();
            }
            if (Sample.RawSpectra.Count == 0)
                return null;
            var spectra = Sample.RawSpectra.Where(s => s.Rt >= startTime && s.Rt <= endTime).ToArray();
            int numPoints = spectra.Length;
            double[] xs = new double[numPoints];
            double[][] ysArrays = new double[massList.Count][];
            for (int m = 0; m < massList.Count; m++)
            {
                ysArrays[m] = new double[numPoints];
            }

            for (int i = 0; i < numPoints; i++)
            {
                var spectrum = spectra[i];
                xs[i] = spectrum.Rt;
                for (int j = 0; j < massList.Count; j++)
                {
                    ushort targetMass = massList[j];
                    double sum = 0;
                    foreach (var dp in spectrum.SpectrumPoints.DataPoints)
                    {
                        if ((ushort)(dp.X + 0.5 - 0.2) == targetMass)
                            sum += dp.Y;
                    }
                    ysArrays[j][i] = sum;
                }
            }

            var chromatograms = new List<Chromatogram>(massList.Count);
            for (int m = 0; m < massList.Count; m++)
            {
                string description = string.Format("+ EIC({0}) Scan {1} ", massList[m], Sample.DataFile.FileName);
                var cp = new ChromatogramPoints(xs, ysArrays[m], description);
                chromatograms.Add(new Chromatogram
                {
                    Sample = Sample,
                    ChromatogramPoints = cp,
                    Description = description
                });
            }
            return chromatograms;
        }

        /// <summary>
        /// Copies file metadata onto the sample; the column phase is the settings default rather
        /// than a value from the file.
        /// </summary>
        public static void ImportFileInfo(Sample sample, DataFileInfo f)
        {
            f.ImportSampleInfo();
            sample.FileNameExtension = Path.GetExtension(f.FileName);
            sample.DataPath = f.DataPath;
            sample.FileNameWithoutExtension = f.FileNameWithoutExtension;
            sample.ColumnPhase = AppSettings.Instance.Common.SampleSettings.DefaultColumnPhase;
            sample.Dilution = f.Dilution;
            sample.Amount = f.Amount;
            sample.AcqDateTime = f.AcqDateTime;
            sample.Instrument = f.Instrument;
            sample.SampleName = f.SampleName;
            sample.SampleType = f.SampleType;
            sample.Comment = f.Comment;
            sample.SamplePosition = f.SamplePosition;
            sample.SampleInformation = f.SampleInformation;
            sample.OperatorName = f.OperatorName;
            sample.LevelName = f.LevelName;
            sample.SampleTypeValue = f.SampleTypeValue;
            sample.Comment = f.Comment;
            sample.AcqMethod = f.AcqMethod;
            sample.AcqMethodPath = f.AcqMethodPath;
            sample.UserDefined = f.UserDefined;
            sample.UserDefined1 = f.UserDefined1;
            sample.UserDefined2 = f.UserDefined2;
            sample.UserDefined3 = f.UserDefined3;
            sample.UserDefined4 = f.UserDefined4;
            sample.UserDefined5 = f.UserDefined5;
            sample.UserDefined6 = f.UserDefined6;
            sample.UserDefined7 = f.UserDefined7;
            sample.UserDefined8 = f.UserDefined8;
            sample.UserDefined9 = f.UserDefined9;
        }

        /// <summary>
        /// Runs up to three noise stages in order: chromatograms, deconvoluted peaks with dominant
        /// masses, then all peaks. The progress maximum is 6 plus the items of each chosen stage; 3
        /// chromatograms, 4 deconvoluted peaks and 10 peaks give 23.
        /// </summary>
        public static async Task CalculateNoiseForChromatogramAsync(FormProgress progress, List<Peak> allPeaks,
            bool doChromatogram, bool doPeak, bool doDeconvolute)
        {
            var chromatograms = allPeaks.Select(p => p.Chromatogram).Distinct().ToArray();
            var deconvolutedPeaks = allPeaks.Where(p => p.Deconvoluted && !string.IsNullOrWhiteSpace(p.DominantMasses)).ToArray();
            int total = 6;
            if (doChromatogram) total += chromatograms.Length;
            if (doDeconvolute) total += deconvolutedPeaks.Length;
            if (doPeak) total += allPeaks.Count;
            progress.Maximum = total;
            progress.Value = 1;
            progress.Description = "Calculating Signal/Noise";
            if (doChromatogram)
            {
                await CalculateNoiseForChromatogramAsync(progress, chromatograms);
            }
            if (doDeconvolute)
            {
                // Values are cleared first, so a cancelled run leaves no stale noise on peaks it
                // never reached.
                ResetDeconvoluteNoiseValues(deconvolutedPeaks);
                await CalculateNoiseForDeconvoluteAsync(progress, deconvolutedPeaks);
            }
            if (doPeak)
            {
                ResetPeakNoiseValues(allPeaks);
                await CalculateNoiseForPeakAsync(progress, allPeaks);
            }
        }

        /// <summary>
        /// Noise is found over the method's chromatogram window, and the chosen ranges and noise
        /// value are stored on the chromatogram.
        /// </summary>
        public static void CalculateNoiseForChromatogram(Chromatogram chromatogram)
        {
            var calculator = new SignalNoiseCalculator(chromatogram.ChromatogramPoints,
                AppSettings.Instance.CurrentMethod.SignalNoise.ChromatogramMinimumSegmentNoisePoints,
                AppSettings.Instance.CurrentMethod.SignalNoise.ChromatogramTotalSegmentNoisePoints);
            var range = new DataRange(AppSettings.Instance.CurrentMethod.SignalNoise.ChromatogramBegin, AppSettings.Instance.CurrentMethod.SignalNoise.ChromatogramEnd);
            var ranges = calculator.GetOptimalRanges(range);
            chromatogram.ChromNoiseRangesString = ranges.ToString();
            chromatogram.ChromNoiseRangesDisplayString = ranges.ToDisplayString();
            chromatogram.ChromNoise = ranges.Noise;
        }

        /// <summary>
        /// Runs synchronously on the caller; the final await completes at once.
        /// </summary>
        private static async Task CalculateNoiseForChromatogramAsync(FormProgress progress, Chromatogram[] chromatograms)
        {
            foreach (var chromatogram in chromatograms)
            {
                if (progress.Cancelled) break;
                progress.Value++;
                CalculateNoiseForChromatogram(chromatogram);
            }
            await Task.CompletedTask;
        }

        private static void ResetDeconvoluteNoiseValues(Peak[] peaks)
        {
            foreach (var peak in peaks)
            {
                peak.DeconvoluteNoise = null;
                peak.DeconvoluteNoiseRangesString = null;
                peak.DeconvoluteNoiseRangesDisplayString = null;
            }
        }

        private static void ResetPeakNoiseValues(List<Peak> peaks)
        {
            foreach (var peak in peaks)
            {
                peak.PeakNoise = null;
                peak.PeakNoiseRangesString = null;
                peak.PeakNoiseRangesDisplayString = null;
            }
        }

        /// <summary>
        /// Each action works through one sample's peaks in turn. A first, serial pass handles only
        /// each sample's first peak, which loads that sample's raw-spectrum matrix one sample at a
        /// time. The second pass runs all samples in parallel, starting again from each sample's
        /// first peak.
        /// </summary>
        private static async Task CalculateNoiseForDeconvoluteAsync(FormProgress progress, Peak[] peaks)
        {
            var samples = peaks.GroupBy(p => p.Chromatogram.Sample).ToList();
            var actions = samples.Select(sample => new Action(() =>
                    {
                        foreach (var peak in sample)
                        {
                            if (progress.Cancelled) break;
                            progress.Value++;
                            CalculateNoiseForDeconvolute(peak);
                            if (_startupSignalNoiseCalculation) break;
                        }
                    }
                )).ToArray();
            var parallelOptions = new ParallelOptions()
            {
                CancellationToken = progress.CancellationTokenSource.Token,
                MaxDegreeOfParallelism = 1
            };
            _startupSignalNoiseCalculation = true;
            await Task.Run(() =>
                Parallel.Invoke(
                    parallelOptions,
                    actions.Take(samples.Count).ToArray()
                ));
            _startupSignalNoiseCalculation = false;
            parallelOptions.MaxDegreeOfParallelism = AppSettings.Instance.Common.ComputingSettings.ParallelOptions.MaxDegreeOfParallelism;
            await Task.Run(() =>
                Parallel.Invoke(
                    parallelOptions,
                    actions
                ));
        }

        /// <summary>
        /// Noise for a deconvoluted peak is measured on the summed EIC of its dominant masses, cast
        /// to ushort, over the window around the apex. An exception stores its message in the
        /// display string and clears the values.
        /// </summary>
        private static void CalculateNoiseForDeconvolute(Peak peak)
        {
            var range = new DataRange(
                peak.Rt - AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteBeforePeak,
                peak.Rt + AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteAfterPeak
            );
            var sample = peak.Chromatogram.Sample;
            var analyzer = new Analyzer(sample);
            var dominantMasses = peak.Spectrum.SpectrumPoints.DominantMasses.Select(m => (ushort)m).ToList();
            try
            {
                // Raw spectra live on the Sample, so a fresh Analyzer per peak reuses them after
                // the first load.
                var chromatograms = analyzer.GetExtractedIons(range.Min, range.Max, true, dominantMasses);
                if (chromatograms.Any())
                {
                    var calculator = new SignalNoiseCalculator(chromatograms.First().ChromatogramPoints,
                        AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteMinimumSegmentNoisePoints,
                        AppSettings.Instance.CurrentMethod.SignalNoise.DeconvoluteTotalSegmentNoisePoints);
                    var ranges = calculator.GetOptimalRanges(range);
                    peak.DeconvoluteNoiseRangesString = ranges.ToString();
                    peak.DeconvoluteNoiseRangesDisplayString = ranges.ToDisplayString();
                    peak.DeconvoluteNoise = ranges.Noise;
                }
                else
                {
                    peak.DeconvoluteNoiseRangesString = null;
                    peak.DeconvoluteNoiseRangesDisplayString = null;
                    peak.DeconvoluteNoise = null;
                }
            }
            catch (Exception ex)
            {
                peak.DeconvoluteNoiseRangesString = null;
                peak.DeconvoluteNoiseRangesDisplayString = ex.Message;
                peak.DeconvoluteNoise = null;
            }
        }

        /// <summary>
        /// One action per peak; cancellation both skips actions and is handed to Parallel.Invoke.
        /// </summary>
        private static async Task CalculateNoiseForPeakAsync(FormProgress progress, List<Peak> peaks)
        {
            var actions = peaks.Select(peak => new Action(() =>
                {
                    if (progress.Cancelled) return;
                    progress.Value++;
                    CalculateNoiseForPeak(peak);
                })
            ).ToArray();
            var po = new ParallelOptions
            {
                CancellationToken = progress.CancellationTokenSource.Token,
                MaxDegreeOfParallelism = AppSettings.Instance.Common.ComputingSettings.ParallelOptions.MaxDegreeOfParallelism
            };
            await Task.Run(() =>
                Parallel.Invoke(
                    po,
                    actions
                ));
        }

        /// <summary>
        /// Noise is measured on the peak's own chromatogram, from PeakBeforePeak before the apex to
        /// PeakAfterPeak after it.
        /// </summary>
        public static void CalculateNoiseForPeak(Peak peak)
        {
            var chromatogramPoints = peak.Chromatogram.ChromatogramPoints;
            var range = new DataRange(
                peak.Rt - AppSettings.Instance.CurrentMethod.SignalNoise.PeakBeforePeak,
                peak.Rt + AppSettings.Instance.CurrentMethod.SignalNoise.PeakAfterPeak
                );
            var calculator = new SignalNoiseCalculator(chromatogramPoints,
                AppSettings.Instance.CurrentMethod.SignalNoise.PeakMinimumSegmentNoisePoints,
                AppSettings.Instance.CurrentMethod.SignalNoise.PeakTotalSegmentNoisePoints
            );
            var ranges = calculator.GetOptimalRanges(range);
            peak.PeakNoiseRangesString = ranges.ToString();
            peak.PeakNoiseRangesDisplayString = ranges.ToDisplayString();
            peak.PeakNoise = ranges.Noise;
        }

        /// <summary>
        /// Loads all raw spectra onto the Sample, preferring DATA.MS, and builds a float matrix of
        /// scans by nominal mass. Example: masses 35.2 to 499.8 give columns 35 to 500, which is
        /// 466 columns.
        /// </summary>
        private void LoadRawSpectra()
        {
            Stopwatch sw = Stopwatch.StartNew();

            if (!LoadRawSpectraByDataMs(out double[] rts, out SpectrumPoints[] spectraPoints))
            {
                LoadRawSpectraByDataAccess(out rts, out spectraPoints);
            }
            if (rts.Length == 0)
            {
                Logging.Logging.Info("No raw spectra loaded", nameof(LoadRawSpectra));
                return;
            }
            for (int index = 0; index < rts.Length; index++)
            {
                Sample.NewRawSpectrum(index, rts[index], spectraPoints[index]);
            }
            int minMass = (int)(spectraPoints.AsParallel().Where(s => s.DataPoints.Length != 0).SelectMany(s => s.DataPoints).Min(p => p.X) + 0.5 - 0.2);
            int maxMass = (int)(spectraPoints.AsParallel().Where(s => s.DataPoints.Length != 0).SelectMany(s => s.DataPoints).Max(p => p.X) + 0.5 - 0.2);
            Sample.DataMatrix = new float[rts.Length, maxMass - minMass + 1];
            Sample.DataMatrixMinMass = minMass;
            Parallel.For(0, rts.Length, AppSettings.Instance.Common.ComputingSettings.ParallelOptions, i =>
            {
                foreach (var dataPoint in spectraPoints[i].DataPoints)
                {
                    // Points sharing a nominal mass within one scan are not summed; the later one
                    // overwrites the earlier.
                    var col = (int)(dataPoint.X + 0.5 - 0.2) - minMass;
                    Sample.DataMatrix[i, col] = (float)dataPoint.Y;
                }
            });
            Logging.Logging.Info($"Loaded {rts.Length} raw spectra in {sw.ElapsedMilliseconds}ms", nameof(LoadRawSpectra));
        }

        /// <summary>
        /// Returns false when DATA.MS is missing or holds no spectra, so the caller falls back to
        /// DataAccess. The file is opened once just to count spectra.
        /// </summary>
        private bool LoadRawSpectraByDataMs(out double[] rts, out SpectrumPoints[] spectraPoints)
        {
            rts = null;
            spectraPoints = null;

            string dataMsFile = Path.Combine(Sample.FullFileName, "DATA.MS");
            if (!File.Exists(dataMsFile))
            {
                return false;
            }

            var msf = new MSDChemDataMSFile();
            msf.OpenRead(dataMsFile);
            var count = msf.NumberOfSpectra;
            msf.Close();

            if (count == 0)
            {
                return false;
            }

            rts = new double[count];
            spectraPoints = new SpectrumPoints[count];
            int maxSpectrumPeakCount = AppSettings.Instance.CurrentMethod.SpectrumExtraction.MaxSpectrumPeakCount;
            // Local copies are needed because out parameters cannot be captured by lambdas.
            var localSpectraPoints = spectraPoints;

            var localRts = rts;
            Parallel.For(
                0, count,
                AppSettings.Instance.Common.ComputingSettings.ParallelOptions,
                () =>
                {
                    // Each worker thread opens its own reader in the init delegate and closes it
                    // in the final delegate, so no reader is shared between threads.
                    var threadDataAccess = new MSDChemDataMSFile();
                    threadDataAccess.OpenRead(dataMsFile);
                    return threadDataAccess;
                },
                (i, loopState, threadDataMs) =>
                {
                    // The reader counts spectra from 1, so loop index i reads spectrum i + 1.
                    threadDataMs.GetSpectrumByIndex1Based(i + 1, out double rt, out _, out var msMins, out var msArea);
                    localRts[i] = rt;
                    localSpectraPoints[i] = new SpectrumPoints(msMins, msArea, maxSpectrumPeakCount);
                    return threadDataMs;
                },
                threadDataMs => threadDataMs?.Close()
            );

            Logging.Logging.Info("Loaded from data.ms", nameof(LoadRawSpectraByDataMs));
            return true;
        }

        /// <summary>
        /// On failure both outputs become empty arrays, which LoadRawSpectra treats as no spectra.
        /// </summary>
        private void LoadRawSpectraByDataAccess(out double[] rts, out SpectrumPoints[] spectraPoints)
        {
            try
            {
                GetDataAccess().GetAllSpectra(out rts, out spectraPoints);
            }
            catch (Exception ex)
            {
                Logging.Logging.Exception(ex, nameof(LoadRawSpectraByDataAccess));
                rts = Array.Empty<double>();
                spectraPoints = Array.Empty<SpectrumPoints>();
            }
            Logging.Logging.Info("Loaded from dataaccess", nameof(LoadRawSpectraByDataAccess));
        }

        /// <summary>
        /// Open-gate flag for Deconvolute; true lets the next caller start.
        /// </summary>
        public static bool Started = true;
        public static object StartedLock = new object();
    }
}
