/*
 * Lines up compounds across samples by merging lineups, which are groups of peaks judged to be the
 * same compound, while a modal progress dialog runs. The static Execute and Reset entry points
 * build a Liner and run the merge on a worker task; the dialog returns only when that task
 * finishes and closes it. For each enabled parameter set, candidate lineups are split by peak
 * height and by nearness to the median width, and each subset is then split into retention
 * buckets. Bucket pairs are merged in parallel. Two lineups merge only if every enabled criterion
 * passes and their peaks still keep retention order against neighbouring peaks on each
 * chromatogram.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.Collections.Generic;
using Agilent.MassSpectrometry.DataAnalysis;
using BrilaTro.Logging;

namespace BrilaTro
{
    public class Liner
    {
        /// <summary>
        /// Working set of lineups flagged as needing lineup and not manual; set at the start of
        /// each run and read by the group passes.
        /// </summary>
        private List<Lineup> _lineups;
        private readonly Batch _batch;
        /// <summary>
        /// Serialises Merge and the retention order check, because that check moves peaks between
        /// lineups and reads the lineups of neighbouring peaks, which may belong to groups being
        /// processed on other threads.
        /// </summary>
        private readonly object _orderLock = new object();

        /// <summary>
        /// Does nothing when the batch has no lineups.
        /// </summary>
        public static void Execute(Form form, Batch batch)
        {
            var count = batch.LineupList.Count;
            if (count < 1) return;

            var liner = new Liner(batch);

            // The dialog starts at 1; the worker resets Maximum once it knows how many parameter
            // sets are enabled.
            var progress = new FormProgress { Maximum = count + 1, Value = 1, Description = string.Format("Lining up all {0} compounds", count) };

            batch.PeakList.ForEach(p => { p.ColorIndex = p.Lineup?.ColorIndex ?? 0; });

            // Because the method is async void, this returns at its first await. ShowDialog then
            // blocks until PerformLineupAsync closes the form, so RecalculateLineupColor runs only
            // after lining up is finished.
            liner.PerformLineupAsync(progress);
            progress.ShowDialog(form);
            batch.RecalculateLineupColor();
        }


        /// <summary>
        /// Runs the heavy work on the thread pool. The steps after the await continue on the
        /// captured context, which is the UI context when this is called from the UI thread.
        /// </summary>
        private async void PerformLineupAsync(FormProgress progress)
        {
            _batch.RemoveLineupsCorrelatedOnOtherSignal();

            _batch.LineupList.ForEach(l => l.CalculatePeakTotals());
            await Task.Run(() => Execute(progress));

            _batch.LineupList.ForEach(l => l.RequireLineup = false);
            progress.Close();
        }


        /// <summary>
        /// Discards every lineup, gives each peak a fresh lineup of its own flagged for lineup, and
        /// then runs a full Execute. Unlike Execute, the first step reads p.Lineup without a null
        /// check.
        /// </summary>
        public static void Reset(Form form, Batch batch)
        {
            batch.PeakList.ForEach(p => { p.ColorIndex = p.Lineup.ColorIndex; });
            batch.LineupList.Clear();
            batch.PeakList.ForEach(p => batch.NewLineup(p));
            batch.LineupList.ForEach(l => l.SetRequireLineup());

            Execute(form, batch);
            batch.LineupList.Current = null;
            batch.LineupList.SetSelection(null);
        }

        /// <summary>
        /// Progress budget: each enabled parameter set takes up to 3×3 group steps plus one
        /// full-set step, and there is one final step. The two extra units cover the starting value
        /// of 1 and that last step. For example, 2 parameter sets give 2*9 + 2 + 2 = 22.
        /// </summary>
        private void Execute(FormProgress progress)
        {
            var sw = Stopwatch.StartNew();
            int count = _batch.LineupList.Count;
            var lineupParameters = LineupParametersList.FromFile().Where(p => p.Enabled).ToList();

            if (progress != null)
                progress.Maximum =
                    lineupParameters.Count * 3 * 3 +
                    lineupParameters.Count + 2;

            _lineups = _batch.LineupList.Where(l => l.RequireLineup && !l.IsManual).ToList();

            // A lineup with at most one FID peak is marked IsFidWithMs when its first peak is FID
            // and that peak correlates to MS peaks.
            for (var i = _lineups.Count - 1; i >= 0; i--)
            {
                var lineup = _lineups[i];
                if (lineup.PeakFidCount <= 1 )
                {
                    var peak = lineup.Peaks.First();
                    lineup.IsFidWithMs = peak.ChromatogramType == ChromatogramType.Fid && peak.Correlate.MsPeaks.Any();
                }
            }
            _lineups = _batch.LineupList.Where(l => l.RequireLineup && !l.IsManual).ToList();
            // Retention indices count as usable only if every peak of every candidate lineup has
            // Ri above 1.1. Otherwise merging falls back to retention time.
            var validRi = _lineups.All(l => l.Peaks.All(p => p.Ri > 1.1));
            // Sorts by first peak height, cuts the list into thirds, and orders the thirds middle,
            // low, high, so mid-height lineups are merged first.
            var heightWidthGroup = CenterFirst(SplitList(_lineups.OrderBy(l => l.Peaks[0].Height).ToList(), 3).ToList()).ToList();
            heightWidthGroup.RemoveAll(g => g.Count < 1);

            var pwd = _lineups.OrderBy(l => l.Peaks[0].Width).ToList();
            // Takes the upper median of first peak widths; for 4 lineups, Skip(2) returns the
            // third width. When there are no lineups it is -1, and then no merging happens at all.
            double medianWidth = pwd.Skip(pwd.Count / 2).FirstOrDefault()?.Peaks[0].Width ?? -1;
            if (medianWidth > 0)
            {
                // Thirds by distance from the median width, ordered middle, nearest, farthest.
                // Each height third is then intersected with each width third, giving up to nine
                // restricted passes.
                var widthGroup = CenterFirst(SplitList(_lineups.OrderBy(l => Math.Abs(l.Peaks[0].Width - medianWidth)).ToList(), 3).ToList()).ToList();
                widthGroup.RemoveAll(g => g.Count < 1);

                foreach (var param in lineupParameters)
                {
                    foreach (var g1 in heightWidthGroup)
                    {
                        foreach (var g2 in widthGroup)
                        {
                            if (progress != null)
                                progress.Value++;

                            Execute(validRi, g1.Intersect(g2), param);
                        }
                    }

                    if (progress != null)
                        progress.Value++;

                    // After the restricted passes, one unrestricted pass over all candidates lets
                    // lineups from different subsets merge.
                    Execute(validRi, null, param);
                }
            }

            if (progress != null)
                progress.Value++;
            
            _lineups.ForEach(l => l.CalculatePeakTotals());
            _batch.SetItemsSaveFlag(true);
            _batch.ReIndexPrimary();

            Logging.Logging.Debug(string.Format("Lineup done from {0} to {1} in {2}ms", count, _batch.LineupList.Count(), sw.ElapsedMilliseconds), "Execute");
        }

        /// <summary>
        /// Splits the chosen lineups into retention buckets and merges within adjacent bucket pairs
        /// in two parallel rounds. A null heightWidthGroup means all candidates.
        /// </summary>
        private void Execute(bool validRi, IEnumerable<Lineup> heightWidthGroup, LineupParameters param)
        {
            var lineupsGroup = (heightWidthGroup != null ? _lineups.Intersect(heightWidthGroup) : _lineups).ToList();
            var phaseTypes = lineupsGroup.SelectMany(l => l.Peaks).Select(p => p.Chromatogram.Sample.ColumnPhase).Distinct().ToList();
            lineupsGroup.ForEach(l => l.CalculatePeakTotals());


            var renLineups = new List<List<Lineup>>(); 
            var ll = new List<Lineup>();

            // A new bucket starts when a value exceeds the current bucket's first value by more
            // than the range. With one column phase and RIs 1000, 1050, 1101, 1150 the buckets are
            // [1000, 1050] and [1101, 1150]. With several phases the range is so wide that usually
            // one bucket results.
            if (validRi && param.MinDeltaRetentionIndex > 0)
            {
                var ol = lineupsGroup.OrderBy(l => l.RetentionIndexDominantPhase()).ToList();
                var rangeRi = phaseTypes.Count < 2 ? 100 : 99999;
                var lastRiV = double.MinValue;

                foreach (var l in ol)
                {
                    var riV = l.RetentionIndexDominantPhase();
                    if ((riV - lastRiV) > rangeRi)
                    {
                        lastRiV = riV;
                        ll = new List<Lineup>();
                        renLineups.Add(ll);
                    }

                    ll.Add(l);
                }
            }
            else
            {
                // Same bucketing on dominant retention time, with a range of 1 for a single phase.
                var ol = lineupsGroup.OrderBy(l => l.RetentionTimeDominantPhaseChromatogramType).ToList();
                var rangeRt = phaseTypes.Count < 2 ? 1 : 99999;
                var lastRtMean = double.MinValue;

                foreach (var l in ol)
                {
                    var meanRt = l.RetentionTimeDominantPhaseChromatogramType;
                    if ((meanRt - lastRtMean) > rangeRt)
                    {
                        lastRtMean = meanRt;
                        ll = new List<Lineup>();
                        renLineups.Add(ll);
                    }

                    ll.Add(l);
                }
            }


            // First round pairs buckets (0,1), (2,3), and so on. The flush at i=0 adds an empty
            // first task, and an odd trailing bucket runs alone. With 5 buckets the tasks are [],
            // [b0 b1], [b2 b3] and [b4]. Tasks in one round share no lineups.
            var tasks = new List<Action>();

            ll = new List<Lineup>();
            for (int i = 0; i < renLineups.Count; i++)
            {
                if (i % 2 == 0)
                {
                    var g1 = ll.ToArray();
                    tasks.Add(() => { Execute(g1, validRi, param); });
                    ll = new List<Lineup>();
                }

                ll.AddRange(renLineups[i]);
            }

            var g2 = ll.ToArray();
            tasks.Add(() => { Execute(g2, validRi, param); });
            // Parallel.Invoke returns only after every task ends, so the shifted round below never
            // overlaps this one.
            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, tasks.ToArray());

            // Second round is shifted by one, pairing (1,2), (3,4), and so on, so neighbours split
            // by a first-round boundary can still merge. With 5 buckets the tasks are [], [b1 b2]
            // and [b3 b4].
            ll = new List<Lineup>();
            tasks = new List<Action>();
            for (int i = 1; i < renLineups.Count; i++)
            {
                if (i % 2 == 1)
                {
                    var g1 = ll.ToArray();
                    tasks.Add(() => { Execute(g1, validRi, param); });
                    ll = new List<Lineup>();
                }

                ll.AddRange(renLineups[i]);
            }

            var g3 = ll.ToArray();
            tasks.Add(() => { Execute(g3, validRi, param); });
            Parallel.Invoke(AppSettings.Instance.Common.ComputingSettings.ParallelOptions, tasks.ToArray());

            for (int i = _lineups.Count - 1; i > -1; i--)
            {
                if (_lineups[i] == null)
                    _lineups.RemoveAt(i);
            }


        }

        /// <summary>
        /// Compares every later lineup in the array with every earlier one. A lineup absorbed into
        /// an earlier one has its slot set to null, so it is skipped from then on; an earlier
        /// lineup can absorb several later ones.
        /// </summary>
        private void Execute(Lineup[] lineupsGroup, bool validRi, LineupParameters param)
        {
            for (var l1Count = 0; l1Count < lineupsGroup.Length; l1Count++)
            {
                var lineup1 = lineupsGroup[l1Count];
                if (lineup1 == null || lineup1.Deleted) continue;
                for (var l2Count = l1Count + 1; l2Count < lineupsGroup.Length; l2Count++)
                {
                    var lineup2 = lineupsGroup[l2Count];
                    if (lineup2 == null || lineup2.Deleted) continue;
                    // When this returns true, the order check has already moved lineup2's peaks
                    // into lineup1 and deleted lineup2. Merge and the recalculation then run under
                    // the same lock.
                    if (!Execute(lineup1, lineup2, validRi, param))
                        continue;
                    lock (_orderLock)
                    {
                        lineup1.Merge(lineup2);
                        lineup1.CalculatePeakTotals();
                    }
                    lineupsGroup[l2Count] = null;
                }
            }
        }

        /// <summary>
        /// Tests run cheapest first and stop at the first failure. A threshold of 0 or less turns
        /// that test off. The order check runs last because it tentatively merges the two lineups.
        /// </summary>
        private bool Execute(Lineup lineup1, Lineup lineup2, bool validRi, LineupParameters param)
        {
            // Two peaks from the same sample must never end up in one lineup.
            if (HasAnyPeakOnCommonSample(lineup1, lineup2)) return false;
            if (param.EqualColumnPhase  && !IsColumnPhaseMatch(lineup1, lineup2)) return false;
            if (param.Signal && !IsSignalEqual(lineup1, lineup2)) return false;

            if (param.MinDeltaRetentionIndex > 0 & validRi && !IsRiMatch(lineup1, lineup2, param.MinDeltaRetentionIndex)) return false;
            if (param.MinDeltaRetentionTime > 0 && !IsRtMatch(lineup1, lineup2, param.MinDeltaRetentionTime)) return false;
            if (param.MinSpectrumMatch > 0 && !IsSpectrumMatch(lineup1, lineup2, param.MinSpectrumMatch)) return false;
            if (param.MinMainHitMatch > 0 && !IsMainHitMatch(lineup1, lineup2, param.MinMainHitMatch)) return false;
            if (param.MinHitListMatch > 0 && !HasHitListAnyMatch(lineup1, lineup2, param.MinHitListMatch)) return false;
            lock (_orderLock)
            {
                if (!ArePeaksInRetentionOrder(param.MinDeltaRetentionIndex > 0 & validRi, lineup1, lineup2)) return false;
            }

            return true;
        }

        private bool IsSignalEqual(Lineup l1, Lineup l2)
        {
            // An empty lineup counts as all-FID, since All is true on no elements.
            var l1Fid = l1.Peaks.All(p => p.ChromatogramType == ChromatogramType.Fid);
            var l2Fid = l2.Peaks.All(p => p.ChromatogramType == ChromatogramType.Fid);
            return l1Fid == l2Fid;
        }

        private bool IsSpectrumMatch(Lineup l1, Lineup l2, int minMatch)
        {
            var p1WithSpectrum = l1.Peaks.Where(p => p != null && p.HasSpectrum).ToArray();
            Peak[] p2WithSpectrum = l2.Peaks.Where(p => p != null && p.HasSpectrum).ToArray();

            // If either side has no spectrum, spectra cannot decide, so the pair is not rejected
            // here.
            if (!p1WithSpectrum.Any() || !p2WithSpectrum.Any()) return true;

            return p1WithSpectrum.Any(p1 => p2WithSpectrum.Any(p2 => Spectrum.Match(p1.Spectrum, p2.Spectrum) >= minMatch));

        }

        private bool ArePeaksInRetentionOrder(bool validRi, Lineup l1, Lineup l2)
        {
            if (validRi)
                return ArePeaksInRetentionIndexOrder(l1, l2);

            return ArePeaksInRetentionTimeOrder(l1, l2);
            
        }

        /// <summary>
        /// Tentatively moves l2's peaks into l1, then checks every peak of the merged lineup
        /// against the lineups of its previous and next peaks on the same chromatogram. If the
        /// merged retention time falls before the previous lineup or after the next one, the move
        /// is undone and false is returned. On success l2 is deleted.
        /// </summary>
        private bool ArePeaksInRetentionTimeOrder(Lineup l1, Lineup l2)
        {
            var orgL2 = l2.Peaks.ToList();


            l1.Peaks.AddRange(l2.Peaks);
            l2.Peaks.ForEach(p => p.Lineup =l1);
            l1.CalculatePeakTotals();

            foreach (var chromatogramType in Chromatogram.ChromatogramTypes)
            {
                foreach (var phase in Chromatogram.ColumnPhases)
                {
                    foreach (var peak in l1.Peaks)
                    {
                                                
                        var info = l1.RetentionTime(phase, chromatogramType);
                        // NaN or near-zero means the merged lineup has no time for this phase and
                        // type, so there is nothing to check.
                        if (double.IsNaN(info) || info < 1E-9) continue;

                        var next = peak.NextOnChromatogram?.Lineup.RetentionTime(phase, chromatogramType) ?? double.MaxValue;
                        // A missing next peak, or one whose lineup has no time here, sets no upper
                        // limit.
                        if (next < 1E-9) next = double.MaxValue;

                        var prev = peak.PreviousOnChromatogram?.Lineup.RetentionTime(phase, chromatogramType) ?? double.MinValue;

                        // Rejects when order would cross. For example, a previous lineup at 5.0
                        // min with merged time 4.8 gives prev > info.
                        if (!(prev > info) && !(next < info)) continue;

                        // Undo: orgL2 holds l2's peak list before the move, so only those peaks
                        // leave l1. They are then pointed back to l2.
                        l1.Peaks.RemoveAll(p => orgL2.Contains(p));
                        l1.CalculatePeakTotals();
                        l2.Peaks.ForEach(p => p.Lineup = l2);
                        return false;
                    }
                }
            }
            l2.Delete();
            return true;
        }


        /// <summary>
        /// Same tentative merge and undo as the retention time check, using retention index per
        /// column phase only.
        /// </summary>
        private bool ArePeaksInRetentionIndexOrder(Lineup l1, Lineup l2)
        {
            var orgL2 = l2.Peaks.ToList();

            
            l1.Peaks.AddRange(l2.Peaks);
            l2.Peaks.ForEach(p => p.Lineup = l1);
            l1.CalculatePeakTotals();

            foreach (var phase in Chromatogram.ColumnPhases)
            {
                foreach (var peak in l1.Peaks)
                {
                    var info = l1.RetentionIndex(phase);
                    if (double.IsNaN(info) || info < 1E-9) continue;

                    var next = peak.NextOnChromatogram?.Lineup.RetentionIndex(phase) ?? double.MaxValue;
                    if (next < 1E-9) next = double.MaxValue; 

                    var prev = peak.PreviousOnChromatogram?.Lineup.RetentionIndex(phase) ?? double.MinValue;

                    if (!(prev > info) && !(next < info)) continue;

                    l1.Peaks.RemoveAll(p => orgL2.Contains(p));
                    l1.CalculatePeakTotals();
                    l2.Peaks.ForEach(p => p.Lineup = l2);
                    return false;
                }

            }

            l2.Delete();


            return true;
        }

        /// <summary>
        /// Matches if, on any column phase where both lineups have a positive RI, the indices
        /// differ by at most dRi.
        /// </summary>
        private bool IsRiMatch(Lineup l1, Lineup l2, double dRi)
        {
            return Chromatogram.ColumnPhases
                .Select(phase => new { ri1 = l1.RetentionIndex(phase), ri2 = l2.RetentionIndex(phase) })
                .Where(x => x.ri1 > 0 && x.ri2 > 0).Any(x => Math.Abs(x.ri1 - x.ri2) <= dRi);
        }

        private bool IsRtMatch(Lineup l1, Lineup l2, double dRt)
        {
            foreach (var chromatogramType in Chromatogram.ChromatogramTypes)
            {
                foreach (var phase in Chromatogram.ColumnPhases)
                {
                    var rt1 = l1.RetentionTime(phase, chromatogramType);
                    var rt2 = l2.RetentionTime(phase, chromatogramType);

                    // The negated comparison also skips NaN values.
                    if (!(rt1 > 0) || !(rt2 > 0)) continue;
                    if (Math.Abs(rt1 - rt2) <= dRt) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Matches if any library hit at or above minMatch on one side names the same compound, by
        /// CAS or name, as such a hit on the other side.
        /// </summary>
        private bool HasHitListAnyMatch(Lineup l1, Lineup l2, int minMatch)
        {
            var hits1 = l1.Peaks.SelectMany(p => p.Hits).Where(h => h.Match >= minMatch);
            var hits2 = l2.Peaks.SelectMany(p => p.Hits).Where(h => h.Match >= minMatch);

            return hits1.Any(h1 => hits2.Any(h2 => IsCasOrNameMatch(h1, h2)));

        }

        private Liner(Batch batch)
        {
            _batch = batch;
        }

        /// <summary>
        /// Like the hit list test, but compares each peak's own CAS and name among peaks whose
        /// Match reaches minMatch.
        /// </summary>
        private bool IsMainHitMatch(Lineup l1, Lineup l2, int minMatch)
        {
            var peaks1 = l1.Peaks.Where(p => p.Match >= minMatch);
            var peaks2 = l2.Peaks.Where(p => p.Match >= minMatch);

            return peaks1.Any(p1 => peaks2.Any(p2 => IsCasOrNameMatch(p1, p2)));
        }

        public static bool IsCasOrNameMatch(Hit h1, Hit h2)
        {
            return h1 != null && h2 != null && IsCasOrNameMatch(h1.Cas, h2.Cas, h1.Name, h2.Name);
        }
        public static bool IsCasOrNameMatch(Peak p1, Peak p2)
        {
            return p1 != null && p2 != null && IsCasOrNameMatch(p1.Cas, p2.Cas, p1.Name, p2.Name);
        }
        /// <summary>
        /// CAS numbers are compared after normalising and only when the first is longer than 5
        /// characters. Names must be non-blank and are compared ignoring case. Either match is
        /// enough.
        /// </summary>
        public static bool IsCasOrNameMatch(string cas1, string cas2, string name1, string name2)
        {
            cas1 = CasUtil.Normalize(cas1);
            cas2 = CasUtil.Normalize(cas2);
            return !string.IsNullOrWhiteSpace(cas1) && cas1.Length > 5 && string.Equals(cas1, cas2) || !string.IsNullOrWhiteSpace(name1) && string.Equals(name1, name2, StringComparison.OrdinalIgnoreCase);
        }

        private bool HasAnyPeakOnCommonSample(Lineup l1, Lineup l2)
        {
            var common = l1.Peaks.Select(p=>p.Chromatogram.Sample).Distinct().Intersect(l2.Peaks.Select(c => c.Chromatogram.Sample).Distinct());
            return common.Any();
        }

        /// <summary>
        /// Passes when the lineups share at least one column phase among their samples.
        /// </summary>
        private bool IsColumnPhaseMatch(Lineup l1, Lineup l2)
        {
            var common = l1.Peaks.Select(p=>p.Chromatogram.Sample.ColumnPhase).Distinct().Intersect(l2.Peaks.Select(c => c.Chromatogram.Sample.ColumnPhase).Distinct());
            return common.Any();
        }

        /// <summary>
        /// Yields items from the middle outward, alternating left and right. For [A, B, C] mid is
        /// 1, giving B, A, C; for [A, B, C, D] mid is 1, giving B, A, C, D.
        /// </summary>
        public static IEnumerable<T> CenterFirst<T>(List<T> items)
        {
            int mid = (items.Count - 1) / 2; // center index (odd -> true middle, even -> lower middle)

            for (int offset = 0; mid + offset < items.Count; offset++)
            {
                // left (if valid)
                if (mid - offset >= 0)
                    yield return items[mid - offset];

                // right (if valid, skip duplication of the middle)
                if (offset > 0 && mid + offset < items.Count)
                    yield return items[mid + offset];
            }
        }

        /// <summary>
        /// Cuts a list into at most splitCount consecutive chunks of ceil(n/splitCount) items. For
        /// 7 items and 3 chunks the size is 3, giving chunks of 3, 3 and 1. For 2 items it gives
        /// two chunks of 1, and an empty list gives none.
        /// </summary>
        public static IEnumerable<List<T>> SplitList<T>(List<T> items, int splitCount)
        {
            int size = (items.Count + splitCount - 1) / splitCount; // ceil division
            for (int i = 0; i < items.Count; i += size)
            {
                yield return items.GetRange(i, Math.Min(size, items.Count - i));
            }
        }
    }
}
