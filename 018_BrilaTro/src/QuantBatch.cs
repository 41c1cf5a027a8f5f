/*
 * Keeps each sample of a batch linked to the rows of the newest quantitation result file found in
 * the batch's QuantResults folder. ImportMostRecent does little work on repeated calls: it loads
 * only when a file newer than the last loaded one appears. It clears all sample links when no
 * usable file exists, and it stamps LastWriteTime only after a load succeeds. ForceReload resets
 * both timestamps so that the next ImportMostRecent call loads the newest file again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Agilent.MassSpectrometry.DataAnalysis.Quantitative;
using BrilaTro.Logging;

namespace BrilaTro {
    public class QuantBatch {
        public DateTime LastTried;
        public string FileName;
        public DateTime LastWriteTime;
        public BatchDataSet DataSet;
        public Batch _batch;

        public QuantBatch(Batch batch, string dataPath) {
            _batch = batch;
            DataPath = dataPath;
        }

        public string DataPath { get; set; }

        /// <summary>
        /// Returns the newest *.batch.bin directly under BatchPath\QuantResults by write time, or
        /// null when BatchPath is null or the folder is missing. Directory.Exists(null) returns
        /// false, so a null path needs no separate check.
        /// </summary>
        private FileInfo FindMostRecent() {
            string quantResultsPath = _batch.BatchPath == null
                                          ? null
                                          : Path.Combine(_batch.BatchPath, "QuantResults");
            return (Directory.Exists(quantResultsPath))
                       ? new DirectoryInfo(quantResultsPath)
                             .GetFiles("*.batch.bin", SearchOption.TopDirectoryOnly).OrderByDescending(f => f.LastWriteTime)
                             .FirstOrDefault()
                       : null;
        }

        /// <summary>
        /// A batch with no samples returns at once, so any existing links stay as they are.
        /// </summary>
        public void ImportMostRecent() {
            if (!_batch.SampleList.Any())
                return;
            if (DataSet == null)
                DataSet = new BatchDataSet(new AppCommandContext());
            LastTried = DateTime.Now;
            FileInfo mostRecent = FindMostRecent();
            // A missing file, or one written less than a second ago, counts as no result. If the
            // data set already holds no batch rows there is nothing to clear; otherwise every
            // sample's quant links are dropped and the data set is replaced by an empty one.
            if (mostRecent == null || (DateTime.Now - mostRecent.LastWriteTime).TotalMilliseconds < 1000) {
                if (DataSet != null && DataSet.Batch.Count <= 0)
                    return;
                _batch.SampleList.ForEach((Sample s) => {
                    s.QuantSample = null;
                    s.QuantCompounds.Clear();
                    s.QuantPeaks.Clear();
                });
                DataSet = new BatchDataSet(new AppCommandContext());
                return;
            }

            // Skips a file whose write time is less than a second after the last loaded one; e.g.
            // last loaded at 10:00:00.0 and found at 10:00:00.5 gives 500 ms, so there is no
            // reload. An older file gives a negative difference and is skipped too.
            if ((mostRecent.LastWriteTime - LastWriteTime).TotalMilliseconds < 1000)
                return;

            try {
                // The old tables are closed before the new file opens; OpenBatchTable gets the
                // batch folder (the parent of QuantResults) and the file name.
                DataSet.CloseAllTables();
                DataSet.OpenBatchTable(mostRecent.Directory.Parent.FullName, mostRecent.Name, true, "", "");
                // Links are cleared before matching, so a sample without a row in the new file
                // ends up with none.
                _batch.SampleList.ForEach((Sample s) => {
                    s.QuantSample = null;
                    s.QuantCompounds.Clear();
                    s.QuantPeaks.Clear();
                });
                foreach (Sample sample in _batch.SampleList) {
                    // Samples pair with batch rows by file name without extension, ignoring case;
                    // the first matching row wins.
                    sample.QuantSample = DataSet.Batch.FirstOrDefault(
                        (QuantitationDataSet.BatchRow s) => string.Equals(sample.FileNameWithoutExtension, Path.GetFileNameWithoutExtension(s.DataFileName), StringComparison.OrdinalIgnoreCase));
                    if (sample.QuantSample == null)
                        continue;
                    sample.QuantCompounds.AddRange(sample.QuantSample.GetCompoundRows().Cast<QuantitationDataSet.TargetCompoundRow>());
                    // Keeps only primary peaks with a positive target response and final
                    // concentration, and with no Q-value or below-detection-limit outlier flag
                    // set.
                    sample.QuantPeaks.AddRange(
                        sample.QuantCompounds
                            .Select(c => (QuantitationDataSet.PeakRow)c.GetPrimaryPeakRow())
                            .Where(p => p != null)
                            .Where(p => !p.IsTargetResponseNull())
                            .Where(p => p.TargetResponse > 0)
                            .Where(p => !p.IsFinalConcentrationNull())
                            .Where(p => p.FinalConcentration > 0)
                            .Where(p => p.IsOutlierQValueNull())
                            .Where(p => p.IsOutlierBelowLimitOfDetectionNull())
                            .ToList());
                }

                // Set only after a successful load, so a failing file is retried on each call
                // until it loads or a newer one appears.
                LastWriteTime = mostRecent.LastWriteTime;
                Logging.Logging.Debug("Quant Batch loaded: " + Path.GetFileNameWithoutExtension(mostRecent.Name),
                                  nameof(ImportMostRecent));
            } catch (KeyNotFoundException e) {
                Logging.Logging.Debug("Quant Batch error: " + Path.GetFileNameWithoutExtension(mostRecent.Name) + ", " +
                                  e.Message, nameof(ImportMostRecent));
            } catch (Exception e) {
                Logging.Logging.Error("Quant Batch error: " + Path.GetFileNameWithoutExtension(mostRecent.Name) +
                                      ", " + e.Message, nameof(ImportMostRecent));
            }
        }

        /// <summary>
        /// MinValue makes any existing file look newer than the last load, so the next
        /// ImportMostRecent call reloads it.
        /// </summary>
        public void ForceReload() {
            LastWriteTime = DateTime.MinValue;
            LastTried = DateTime.MinValue;
        }
    }
}
