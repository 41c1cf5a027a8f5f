/*
 * Writes an analysed sample's data as tab-separated text files into the folder named by the
 * sample's DataFile.FullDotDFileName. The static Export builds a helper that holds the sample and
 * an Analyzer for it, then runs six writers in a fixed order, each producing one file. Each writer
 * returns early if its file already exists, so a repeated export only creates the files that are
 * missing. Every writer except the raw-data one also does nothing when the sample has no Tic. Most
 * files use a two-row layout per item: a retention time followed by the X values, then the same
 * time followed by the Y values.
 */
using System.IO;
using System.Linq;
using BrilaTro.Base;
using BrilaTro.Data;

namespace BrilaTro
{
    public class ExportHelper
    {
        /// <summary>
        /// Built from the same sample in the constructor; only ExportDataTab uses it, to read every
        /// raw spectrum.
        /// </summary>
        private readonly Analyzer _analyzer;
        private readonly Sample _sample;

        /// <summary>
        /// Private, so the only way in is the static Export, which constructs a helper and runs it
        /// once.
        /// </summary>
        private ExportHelper(Sample sample)
        {
            _sample = sample;
            _analyzer = new Analyzer(_sample);
        }

        public static void Export(Sample sample)
        {
            var helper = new ExportHelper(sample);
            helper.Export();
        }

        /// <summary>
        /// The writers share no state beyond the sample, so each file is produced on its own; a
        /// writer that returns early does not stop the ones after it.
        /// </summary>
        private void Export()
        {
            ExportDataTab();
            ExportChromatogramTab();
            ExportPeakTab();
            ExportHitTab();
            ExportSpectraTab();
            ExportHitSpectraTab();
        }

        /// <summary>
        /// data.tab holds two lines per scan, with the time to four decimals and the values rounded
        /// to integers. Example: a scan at 1.23456 with points (50, 1200.4) and (51, 300.6) becomes
        /// "1.2346\t50\t51" followed by "1.2346\t1200\t301".
        /// </summary>
        private void ExportDataTab()
        {
            using (new StorageCulture())
            {
                var fileName = Path.Combine(_sample.DataFile.FullDotDFileName, "data.tab");
                // An existing file is never rewritten; deleting it is the only way to have it
                // generated again.
                if (File.Exists(fileName))
                    return;

                // Both arrays are indexed by scan position, and the loop is bounded by ms.Length,
                // so retentionTimes must be at least that long.
                _analyzer.GetDataAccess().GetAllSpectra(out var retentionTimes, out var ms);
                var streamWriter = File.CreateText(fileName);
                for (var index = 0; index < ms.Length; ++index)
                {
                    var retentionTime = retentionTimes[index];
                    var dataPoints = ms[index].DataPoints;
                    streamWriter.Write(string.Format("{0:0.0000}", retentionTime));
                    foreach (var dataPoint in dataPoints)
                        streamWriter.Write(string.Format("\t{0:0}", dataPoint.X));

                    streamWriter.WriteLine();
                    streamWriter.Write(string.Format("{0:0.0000}", retentionTime));
                    foreach (var dataPoint in dataPoints)
                        streamWriter.Write(string.Format("\t{0:0}", dataPoint.Y));

                    streamWriter.WriteLine();
                }

                streamWriter.Close();
            }
        }

        /// <summary>
        /// One line per TIC point, with X to three decimals and Y rounded. Example: (2.5, 1234.6)
        /// gives "2.500\t1235".
        /// </summary>
        private void ExportChromatogramTab()
        {
            using (new StorageCulture())
            {
                var path = Path.Combine(_sample.DataFile.FullDotDFileName, "chromatogram.tab");
                if (File.Exists(path))
                    return;

                if (_sample.Tic == null)
                    return;

                var streamWriter = File.CreateText(path);
                foreach (var chromatogramPoint in _sample.Tic.ChromatogramPoints.DataPoints)
                    streamWriter.WriteLine(string.Format("{0:0.000}\t{1:0}", chromatogramPoint.X, chromatogramPoint.Y));
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Two rows per peak keyed by peak.Rt. Unlike the spectrum files, X keeps three decimals,
        /// matching the X format of chromatogram.tab.
        /// </summary>
        private void ExportPeakTab()
        {
            using (new StorageCulture())
            {
                if (_sample.Tic == null)
                    return;

                var path = Path.Combine(_sample.DataFile.FullDotDFileName, "peak.tab");
                if (File.Exists(path))
                    return;

                var streamWriter = File.CreateText(path);
                foreach (var peak in _sample.Tic.Peaks)
                {
                    var dataPoints = peak.ChromatogramPoints.DataPoints;
                    streamWriter.Write(string.Format("{0:0.000}", peak.Rt));
                    foreach (var dataPoint in dataPoints)
                        streamWriter.Write(string.Format("\t{0:0.000}", dataPoint.X));
                    streamWriter.WriteLine();
                    streamWriter.Write(string.Format("{0:0.000}", peak.Rt));
                    foreach (var dataPoint in dataPoints)
                        streamWriter.Write(string.Format("\t{0:0}", dataPoint.Y));
                    streamWriter.WriteLine();
                }

                streamWriter.Close();
            }
        }

        /// <summary>
        /// A header line, then one row per hit across all peaks in peak order. The peak columns
        /// come from hit.Peak rather than from the peak being iterated.
        /// </summary>
        private void ExportHitTab()
        {
            using (new StorageCulture())
            {
                if (_sample.Tic == null)
                    return;

                var path = Path.Combine(_sample.DataFile.FullDotDFileName, "hit.tab");
                if (File.Exists(path))
                    return;

                var streamWriter = File.CreateText(path);
                streamWriter.WriteLine("PeakReportIndex\tPeakRt\tPeakRi\tName\tCas\tMatch\tLibRi");
                // Peaks whose Hits is null are filtered out before flattening, so SelectMany never
                // meets a null collection.
                foreach (var hit in _sample.Tic.Peaks.Where(p => p.Hits != null).SelectMany(p => p.Hits))
                {
                    streamWriter.Write(string.Format("{0}", hit.Peak.ReportIndex));
                    streamWriter.Write(string.Format("\t{0:0.000}", hit.Peak.Rt));
                    streamWriter.Write(string.Format("\t{0:0}", hit.Peak.Ri));
                    // Name and Cas are written as-is, with no quoting or escaping.
                    streamWriter.Write("\t" + hit.Name);
                    streamWriter.Write("\t" + hit.Cas);
                    streamWriter.Write(string.Format("\t{0:0}", hit.Match));
                    streamWriter.Write(string.Format("\t{0:0}", hit.LibRi));
                    streamWriter.WriteLine();
                }

                streamWriter.Close();
            }
        }

        /// <summary>
        /// The same two-row layout as data.tab, but per peak from peak.Spectrum, with the time to
        /// three decimals and X and Y rounded to integers.
        /// </summary>
        private void ExportSpectraTab()
        {
            using (new StorageCulture())
            {
                if (_sample.Tic == null)
                    return;

                var path = Path.Combine(_sample.DataFile.FullDotDFileName, "spectra.tab");
                if (File.Exists(path))
                    return;

                var streamWriter = File.CreateText(path);
                foreach (var peak in _sample.Tic.Peaks)
                {
                    var dataPoints = peak.Spectrum.SpectrumPoints.DataPoints;
                    streamWriter.Write(string.Format("{0:0.000}", peak.Rt));
                    foreach (var dataPoint in dataPoints)
                        streamWriter.Write(string.Format("\t{0:0}", dataPoint.X));

                    streamWriter.WriteLine();
                    streamWriter.Write(string.Format("{0:0.000}", peak.Rt));
                    foreach (var dataPoint in dataPoints)
                        streamWriter.Write(string.Format("\t{0:0}", dataPoint.Y));

                    streamWriter.WriteLine();
                }

                streamWriter.Close();
            }
        }

        /// <summary>
        /// Every peak contributes at least two lines: two per hit with a non-empty spectrum, or two
        /// lines holding only the Rt when none qualify. Example: a peak with three hits, one of
        /// them empty, writes four lines; a peak with null Hits writes two.
        /// </summary>
        private void ExportHitSpectraTab()
        {
            using (new StorageCulture())
            {
                if (_sample.Tic == null)
                    return;

                var path = Path.Combine(_sample.DataFile.FullDotDFileName, "hitspectra.tab");
                if (File.Exists(path))
                    return;

                var streamWriter = File.CreateText(path);
                foreach (var peak in _sample.Tic.Peaks)
                {
                    var writtenHitCount = 0;
                    if (peak.Hits != null)
                    {
                        foreach (var hit in peak.Hits)
                        {
                            // Null-conditional access skips null hits, missing SpectrumPoints and
                            // null or empty point arrays alike.
                            if (hit?.SpectrumPoints?.DataPoints != null && hit.SpectrumPoints.DataPoints.Length != 0)
                            {
                                var dataPoints = hit.SpectrumPoints.DataPoints;
                                streamWriter.Write(string.Format("{0:0.000}", peak.Rt));
                                foreach (var dataPoint in dataPoints)
                                    streamWriter.Write(string.Format("\t{0:0}", dataPoint.X));
                                streamWriter.WriteLine();
                                streamWriter.Write(string.Format("{0:0.000}", peak.Rt));
                                foreach (var dataPoint in dataPoints)
                                    streamWriter.Write(string.Format("\t{0:0}", dataPoint.Y));
                                streamWriter.WriteLine();
                                ++writtenHitCount;
                            }
                        }
                    }

                    // The placeholder pair keeps the file's rows in step with the list of peaks.
                    if (writtenHitCount <= 0)
                    {
                        streamWriter.WriteLine(string.Format("{0:0.000}", peak.Rt));
                        streamWriter.WriteLine(string.Format("{0:0.000}", peak.Rt));
                    }
                }

                streamWriter.Close();
            }
        }
    }
}
