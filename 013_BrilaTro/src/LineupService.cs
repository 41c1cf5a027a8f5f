/*
 * Edits how the selected peaks are grouped into lineups in three ways: clearing manual lineups,
 * splitting selected peaks out of their lineups, and merging the selected lineups. Each operation
 * runs under an HourGlass and marks the affected peaks with SetRequireLineup before changing any
 * Lineup objects. Each then finishes by calling Liner.Execute followed by
 * batch.RecalculateLineupColor. The selection is cast to Peak[], so it must contain only Peak
 * instances.
 */
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BrilaTro.Utils;

namespace BrilaTro
{
    public class LineupService
    {
        public static void ResetManualLineup(Form form, Batch batch) {
        using (new HourGlass())
        {
            Peak[] selections = (Peak[])batch.PeakList.Selection.ToArray();
            // Peaks are flagged before their lineups change, so the later Liner.Execute call
            // processes them again.
            selections.ForEach(p => p.SetRequireLineup());
            selections.Select(p => p.Lineup).Distinct().ForEach(l => l.IsManual = false);
            // For each selected peak, the peaks that are both in its Correlate group and in its
            // current lineup each get passed to batch.NewLineup. ToArray fixes that set before the
            // first NewLineup call.
            selections.SelectMany(p => p.Correlate.Peaks.Intersect(p.Lineup.Peaks)).ToArray().ForEach(p => batch.NewLineup(p));
            Liner.Execute(form, batch);
            batch.RecalculateLineupColor();
        }
    }
        public static void BreakLineup(Form form, Batch batch)
        {
            using (new HourGlass())
            {
                Peak[] selections = (Peak[])batch.PeakList.Selection.ToArray();
                var selectedLineups = selections.Select(p => p.Lineup).Distinct().ToArray();
                selectedLineups.SelectMany(l => l.Peaks).ForEach(p => p.SetRequireLineup());

                foreach (var lineup in selectedLineups)
                {
                    var breakPeaks = lineup.Peaks.Intersect(selections).ToArray();
                    // A lineup is split only when at least one of its peaks is not selected. If
                    // every peak in it is selected, it is left untouched.
                    if (lineup.Peaks.Except(breakPeaks).ToArray().Any())
                    {
                        Lineup breakLineup = null;
                        breakPeaks.ForEach(p =>
                        {
                            // One new manual lineup is created per split lineup, seeded from the
                            // first selected peak, on the first pass of the loop.
                            if (breakLineup == null)
                            {
                                breakLineup = batch.NewLineup(breakPeaks.First());
                                breakLineup.IsManual = true;
                            }
                            // Each selected peak carries its correlated peaks from the old lineup
                            // along with it, and each moved peak's Lineup reference is updated.
                            var correlatedPeaks = p.Correlate.Peaks.Intersect(lineup.Peaks).ToArray();
                            breakLineup.Peaks.AddRange(correlatedPeaks);
                            lineup.Peaks.RemoveAll(lp => correlatedPeaks.Contains(lp));
                            correlatedPeaks.ForEach(cp => cp.Lineup = breakLineup);
                        });
                        lineup.CalculatePeakTotals();
                        breakLineup?.CalculatePeakTotals();
                    }
                }

                // Lineups left with no peaks after the split are dropped from the batch.
                batch.LineupList.RemoveAll(l => !l.Peaks.Any());
                Liner.Execute(form, batch);
                batch.RecalculateLineupColor();
            }
        }
        public static void ManualLineup(Form form, Batch batch)
        {
            using (new HourGlass())
            {
                Lineup[] selectedLineups = batch.PeakList.Selection.ToArray().Select(p => p.Lineup).Distinct().ToArray();

                // Every ordered pair of distinct selected lineups is tried. A merge happens only
                // when the two lineups share no sample, so one lineup never gets two peaks from
                // the same sample. For example, A (samples 1, 2) merges with B (sample 3) but not
                // with C (sample 2).
                foreach (Lineup e1 in selectedLineups)
                    foreach (Lineup e2 in selectedLineups)
                        if (e1 != e2 && !e1.Deleted && !e2.Deleted)
                            if (!e2.Peaks.Select(p => p.Chromatogram.Sample).ToArray().Intersect(e1.Peaks.Select(p => p.Chromatogram.Sample).ToArray()).Any())
                            {
                                e1.Peaks.ForEach(p => p.SetRequireLineup());
                                e2.Peaks.ForEach(p => p.SetRequireLineup());

                                e1.Merge(e2);

                                e1.IsManual = true;
                            }
                // Totals are recalculated only for lineups not flagged Deleted.
                selectedLineups.Where(l => !l.Deleted).ForEach(l => l.CalculatePeakTotals());
                Liner.Execute(form, batch);
                batch.RecalculateLineupColor();
            }
        }
    }
}
