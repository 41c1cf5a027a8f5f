/*
 * Merges the selected peaks of each chromatogram into one new peak, then re-lines up the batch
 * around the new peaks. When any selected peak in a chromatogram is deconvoluted, the peaks are
 * zeroed out and combined with Peak.Merge. The merged curve gets zero end points, and a library
 * hit is found and accepted for it. Otherwise the chromatogram is manually integrated from the
 * earliest peak start to the latest peak end, and mass spec chromatograms also get spectra
 * extracted and a hit accepted. After each chromatogram is processed, neighbour references are
 * rebuilt and the sample's peaks are correlated again. The new peaks are then lined up, recoloured
 * and selected.
 */
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrilaTro.Utils;

namespace BrilaTro
{
    public class PeakMergeService
    {
        public static void MergeSelectedPeaks(Form currentForm, List<Peak> selectedPeaks)
        {
            using (new HourGlass()) {
                // Libraries are reloaded before any hit search runs in either path.
                SpectrumSearch.ReloadLibrariesIfNeeded();
                // Distinct makes each chromatogram be handled once; null chromatograms are skipped
                // below.
                Chromatogram[] selectedChromatograms = selectedPeaks.Select(p => p.Chromatogram).Distinct().ToArray();
                List<Peak> peaksToLineup = new List<Peak>();
                foreach (Chromatogram chromatogram in selectedChromatograms)
                {
                    if (chromatogram != null)
                    {
                        // Sorting by StartX makes the first element the peak with the earliest
                        // start.
                        Peak[] chromatogramPeaks =
                            selectedPeaks.
                                Where(p => p.Chromatogram == chromatogram)
                                .OrderBy(p => p.StartX).ToArray();

                        if (chromatogramPeaks.Any())
                        {
                            // A single deconvoluted peak sends the whole group for this
                            // chromatogram down the zero-and-merge path.
                            if (chromatogramPeaks.Any(p => p.Deconvoluted))
                            {
                                // Merge any deconvoluted peaks into TIC by replacing the underlying peak with a zeroed region
                                chromatogramPeaks.ToList().ForEach(p =>
                                {
                                    p.ChromatogramPoints.DropToZero(p.StartX, p.EndX, p.StartBl, p.EndBl);
                                    p.Deconvoluted = true;
                                });
                                // A null result from Peak.Merge adds nothing to peaksToLineup.
                                Peak newpeak = Peak.Merge(chromatogramPeaks);

                                if (newpeak != null)
                                {
                                    // Padding example: points from (5.0, 2.1) to (5.4, 1.3) gain
                                    // (5.0, 0) at the front and (5.4, 0) at the end, repeating the
                                    // end X values.
                                    var dataPoints = newpeak.ChromatogramPoints.DataPoints.ToList();

                                    // make sure the first and last points are both zero
                                    if (dataPoints.First().Y != 0)
                                        dataPoints.Insert(0, new DataPoint(dataPoints.First().X, 0));

                                    if (dataPoints.Last().Y != 0)
                                        dataPoints.Add(new DataPoint(dataPoints.Last().X, 0));

                                    // The padded list is written back to Xs and Ys so the new
                                    // peak's curve starts and ends at zero.
                                    newpeak.ChromatogramPoints.Xs = dataPoints.Select(p => p.X).ToArray();
                                    newpeak.ChromatogramPoints.Ys = dataPoints.Select(p => p.Y).ToArray();

                                    // Find a hit for the new peak and call accept (will run the hit's transitions and do quant if needed)
                                    Analyzer.FindHits(newpeak);
                                    newpeak.AcceptHit(newpeak.FindBestHit(), true);

                                    peaksToLineup.Add(newpeak);
                                }
                            }
                            else
                            {
                                Peak firstPeak = chromatogramPeaks.FirstOrDefault();
                                // The end peak is chosen by latest EndX, which can be a different
                                // peak from the one with the latest start. With peaks [1, 5] and
                                // [2, 3], both picks are [1, 5], so the chromatogram is skipped.
                                Peak lastPeak = chromatogramPeaks.OrderByDescending(p => p.EndX).FirstOrDefault();

                                // The continue also skips RereferencePreviousAndNext and
                                // CorrelatePeaks for this chromatogram.
                                if (firstPeak == lastPeak || firstPeak == null || lastPeak == null)
                                    continue;

                                // The integration spans from the first peak's start and baseline
                                // to the last peak's end and baseline.
                                Peak manualPeak = chromatogram.ManualIntegrate(firstPeak.StartX, firstPeak.StartBl, lastPeak.EndX, lastPeak.EndBl);
                                peaksToLineup.Add(manualPeak);

                                // If it's an mass spec, need to extract spectra for the manual peak and find the best hit
                                if (chromatogram.ChromatogramType == ChromatogramType.MassSpec)
                                {
                                    Analyzer analyzer = new Analyzer(chromatogram.Sample);
                                    analyzer.ExtractSpectraByMethod(manualPeak);
                                    Analyzer.FindHits(manualPeak);
                                    manualPeak.AcceptHit(manualPeak.FindBestHit(), true);
                                }
                            }
                            // This runs once per chromatogram on both paths, after its new peak
                            // has been added.
                            chromatogram.RereferencePreviousAndNext();
                            chromatogram.Sample.CorrelatePeaks();

                        }
                    }
                }

                // exit if we have not created any new peaks
                if (peaksToLineup.Count < 1)
                    return;

                // Only the batch of the first new peak gets the duplicate reduction, lineup run,
                // recolouring and selection.
                var batch = peaksToLineup.First().Batch;
                Analyzer.ReduceDuplicateLibEntries(batch);

                peaksToLineup.ForEach(p => p.SetRequireLineup());
                //Run Correlate, Lineup and UpdateChromatogram for current batch
                Liner.Execute(currentForm, batch);
                batch.RecalculateLineupColor();
                // The first new peak becomes current, and all new peaks become the selection.
                batch.PeakList.Current = peaksToLineup.First();
                batch.PeakList.SetSelection(peaksToLineup.ToArray());
            }
        }
    }
}
