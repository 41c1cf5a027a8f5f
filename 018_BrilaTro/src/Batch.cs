using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BrilaTro.Logging;
using static MoreLinq.Extensions.ForEachExtension;

namespace BrilaTro
{
    /// <summary>
    /// Holds one analysis batch: the master item lists, quantitation batches keyed by data path,
    /// plot state, and the dirty and selection flags that gate change notification.
    /// </summary>
    public class Batch
    {
        public BatchEventHandler OnUndoStackChanged { get; set; }

        private bool _modified;
        private bool _selectionChanged;

        public bool IsSavedToUndo { get; set; } = true;
        public bool IsSavedToFile { get; set; } = true;

        public BatchEventHandler OnChanged { get; set; }

        public BatchEventHandler OnSelectionChanged { get; set; }

        public SampleList SampleList { get; set; }
        public ChromatogramList ChromatogramList { get; set; }
        public PeakList PeakList { get; set; }
        public SpectrumList SpectrumList { get; set; }
        public HitList HitList { get; set; }
        public LibEntryList LibEntryList { get; set; }
        public CorrelateList CorrelateList { get; set; }
        public LineupList LineupList { get; set; }
        public LogList LogList { get; set; }
        

        public double RequireNeighborLineupRiDelta = 5;
        public double RequireNeighborLineupRtDelta = .1;

        public List<IItemList> MasterLists;

        private bool _useBatchMatchColor;

#if QUANT
        public Dictionary<string, QuantBatch> QuantBatches;
#endif

        public Batch()
        {
#if QUANT
            QuantBatches = new Dictionary<string, QuantBatch>();
#endif

            RawSpectrumList = new RawSpectrumList(this);

            MasterLists = new List<IItemList>
            {
                (SampleList = new SampleList(this)),
                (ChromatogramList = new ChromatogramList(this)),
                (PeakList = new PeakList(this)),
                (HitList = new HitList(this)),
                (LibEntryList = new LibEntryList(this)),
                (SpectrumList = new SpectrumList(this)),
                (CorrelateList = new CorrelateList(this)),
                (LineupList = new LineupList(this)),
                (LogList = new LogList(this))
            };
        }

        /// <summary>
        /// Latches the flag so OnChanged fires once per cycle; it stays set until
        /// ClearSelectionChanged runs.
        /// </summary>
        public void SetSelectionChanged()
        {
            if (_selectionChanged)
            {
                return;
            }

            _selectionChanged = true;
            
            OnChanged?.Invoke();


        }

        /// <summary>
        /// Fires OnChanged only on the first edit after ClearModified, and marks the batch unsaved
        /// to both file and undo.
        /// </summary>
        public void SetModified()
        {
            if (_modified)
            {
                return;
            }

            _modified = true;
            IsSavedToFile = false;
            IsSavedToUndo = false;
            OnChanged?.Invoke();

        }

        public bool IsModified => _modified;

        public bool IsSelectionChanged => _selectionChanged;


        public Log NewLog()
        {
            return LogList.NewLog();
        }

        /// <summary>
        /// Moves the peak into a fresh lineup of its own, deleting the old lineup if this leaves it
        /// empty.
        /// </summary>
        public Lineup NewLineup(Peak p)
        {
            // Removal comes before the emptiness check so that a lineup holding only this peak is
            // seen as empty and deleted.
            p.Lineup?.Peaks.Remove(p);

            if (p.Lineup?.Peaks.Any() == false)
            {
                p.Lineup.Delete();
            }

            p.Lineup = LineupList.NewLineup();
            p.Lineup.Peaks.Add(p);
            p.Lineup.CalculatePeakTotals();
            // The new lineup takes the peak's colour, so a peak split out keeps its colour on the
            // plot.
            p.Lineup.ColorIndex = p.ColorIndex;
            p.SetRequireLineup();
            return p.Lineup;
        }


        /// <summary>
        /// Gives the parent folder name joined with Name, e.g. BatchPath "D:\runs\jan" and Name
        /// "b1" give "jan\b1".
        /// </summary>
        public string FolderAndName => Path.Combine(Path.GetFileName(Path.GetDirectoryName(BatchPath)), Name);

        public string BatchPath { get; set; }
        public string Name { get; set; }

       
        public bool UseBatchMatchColor
        {
            get => _useBatchMatchColor;
            set
            {
                if (_useBatchMatchColor == value)
                {
                    return;
                }

                _useBatchMatchColor = value;
                PeakList.SetItemModified();
            }
        }

        private Sample _referenceSample;

        public Sample ReferenceSample
        {
            get
            {
                // An invalid reference sample reads as null; a null one also reads as null because
                // the ?? yields false.
                if (!_referenceSample?.IsValid() ?? false)
                {
                    return null;
                }
                return _referenceSample;
            }
            set
            {
                if (_referenceSample == value)
                    return;
                _referenceSample = value;
                SampleList.SetListModified();
            }
        }

        public bool HasFid => ChromatogramList.Any(c => c.ChromatogramType == ChromatogramType.Fid);

        public string FileName => BatchInfo.GetFullBatchFileName(BatchPath, Name);

        public bool UpdatePlotPeaks { get; set; }

        /// <summary>
        /// With correlated lineups, colours run in order of position; otherwise each lineup avoids
        /// the colours of its five neighbours on each side.
        /// </summary>
        public void RecalculateLineupColor()
        {

            var lineups = LineupList.Where(l => l.Peaks.Any()).ToList();


            bool correlatedLineups = CorrelateList.Any(c => c.Peaks.Count > 1);

            // Peaks with Ri below 1.1 have no usable retention index, so their Rt is used for
            // sorting, which mixes both scales in one ordering.
            var lineupIndexes = lineups.Select(l => new { lineup = l, index = l.Peaks.Average(p => p.Ri < 1.1 ? p.Rt : p.Ri) }).OrderBy(l => l.index).ToArray();

            var availableColorIndexes = Enumerable.Range(0, 13).ToArray(); //0 → 12

            if (correlatedLineups)
            {
                //color lineups in series
                lineupIndexes.ForEach((l, i) => l.lineup.ColorIndex = i % availableColorIndexes.Length);
                return;
            }

          
            //Tries to color lineups away from neighbors
            foreach (var item in lineupIndexes)
            {
                // Brings stored indexes into 0..12 and pushes the lineup colour onto its peaks
                // before neighbours are compared.
                item.lineup.ColorIndex %= availableColorIndexes.Length; //restrict range
                item.lineup.Peaks.ForEach(p => p.ColorIndex = item.lineup.ColorIndex);
            }

            var lineupsBefore = new List<Lineup>();

            for (var index = 0; index < lineupIndexes.Length; index++)
            {
                var item = lineupIndexes[index];
                lineupsBefore.Clear();

                // Takes the five nearest lineups before this one; Reverse makes Take keep the
                // closest ones, not the earliest.
                lineupsBefore.AddRange(lineupIndexes.Take(index).Reverse().Take(5).Select(g => g.lineup));
                lineupsBefore.AddRange(lineupIndexes.Skip(index + 1).Take(5).Select(g => g.lineup));

                var takenIndexes = lineupsBefore.Select(g => g.ColorIndex).Distinct().ToArray();

                if (!takenIndexes.Contains(item.lineup.ColorIndex))
                {
                    //not taken, no problem
                    item.lineup.Peaks.ForEach(p => p.ColorIndex = item.lineup.ColorIndex);
                }
                else
                {
                    //taken, pick from remaining

                    var availableIndexes = availableColorIndexes.Except(takenIndexes).ToArray();
                    // The index mod count spreads picks across the free colours; if all 13 are
                    // taken by neighbours, it falls back to the full palette, so a neighbour's
                    // colour may repeat.
                    var colorIndex = availableIndexes.Any() ? availableIndexes[index % availableIndexes.Length] : availableColorIndexes[index % availableColorIndexes.Length];
                    item.lineup.ColorIndex = colorIndex;
                    item.lineup.Peaks.ForEach(p => p.ColorIndex = colorIndex);
                }
            }
        }

        public void Clear()
        {
            MasterLists.ForEach(l => l.Clear());
        }

        public void ReIndexPrimary()
        {
            MasterLists.ForEach(b => b.ReIndexPrimary());
        }

        /// <summary>
        /// A FID peak alone in its lineup moves into the lineup of its main correlated MS peak, and
        /// its old lineup is deleted once empty.
        /// </summary>
        public void RemoveLineupsCorrelatedOnOtherSignal()
        {
            PeakList.Where(p => p.Lineup.PeakFidCount == 1) // only single lineup rows
                .Where(p => p.ChromatogramType == ChromatogramType.Fid) // only fid channel 
                .Where(p => p.Correlate.MsPeaks.Any()).ToList().ForEach(p => //find last fid peak in a lineup with ms correlates
                {

                    // The peak is added to the target before p.Lineup is reassigned, because the
                    // old lineup is still reached through p.Lineup.
                    p.Correlate.MainMsPeak.Lineup.Peaks.Add(p);
                    p.Lineup.Peaks.Remove(p);
                    if (p.Lineup.Peaks.Count < 1)
                    {
                        p.Lineup.Delete();
                    }
                    p.Lineup = p.Correlate.MainMsPeak.Lineup;
                });
        }

        public void InvokeChangeHandlers()
        {
            MasterLists.ForEach(l => l.InvokeChangeHandlers());
            ClearModified();
        }

        public void InvokeSelectionHandlers()
        {
            MasterLists.ForEach(l => l.InvokeSelectionHandlers());
            ClearSelectionChanged();
        }

        private void ClearSelectionChanged()
        {
            _selectionChanged = false;
            MasterLists.ForEach(l => l.ClearSelectionChanged());
            OnSelectionChanged?.Invoke();
        }

        public void ClearModified()
        {
            _modified = false;
            MasterLists.ForEach(l => l.ClearModified());
            OnChanged?.Invoke();
        }

        /// <summary>
        /// Existing quant batches are forced to reload; a path seen for the first time gets a new
        /// QuantBatch that imports its latest results.
        /// </summary>
        public void QuantBatchForceReload()
        {
#if QUANT
            foreach (var path in SampleList.Select(s => s.DataPath).Distinct())
            {
                if (QuantBatches.ContainsKey(path))
                {
                    QuantBatches[path].ForceReload();
                }
                else
                {
                    QuantBatches[path] = new QuantBatch(this, path);
                    QuantBatches[path].ImportMostRecent();
                }
            }
#endif
        }
        /// <summary>
        /// Drops quant batches whose data path no sample uses any longer, then refreshes the rest.
        /// </summary>
        public void QuantBatchImportMostRecent()
        {
#if QUANT
            foreach (var path in QuantBatches.Keys.Except(SampleList.Select(s => s.DataPath).Distinct()).ToArray())
            {
                QuantBatches.Remove(path);
            }

            QuantBatches.Values.ForEach(b => b.ImportMostRecent());
#endif
        }

        public void CalculateNameCount()
        {
            foreach (var lineup in LineupList)
            {
                // Counts distinct non-blank names within the lineup, with a case-sensitive
                // comparison.
                lineup.NameCount = lineup.Peaks.Where(p => !string.IsNullOrWhiteSpace(p.Name)).GroupBy(p => p.Name).Count();
            }
        }

        public void FindDuplicateLineups()
        {
            // Blank values never match, so lineups that lack a name or a CAS are not grouped as
            // duplicates.
            bool IsEqual(string t1, string t2)
            {

                if (string.IsNullOrWhiteSpace(t1))
                {
                    return false;
                }

                if (string.IsNullOrWhiteSpace(t2))
                {
                    return false;
                }

                return string.Equals(t1, t2, StringComparison.OrdinalIgnoreCase);
            }

            var findCount = 0;

            var samples = SampleList.Where(s => s.Display).OrderBy(s => s.DisplayOrder).ToList();
            // Only lineups with a peak in a displayed sample take part, ordered by primary index
            // so group numbers follow that order.
            var peaks = LineupList.Where(l => l.Peaks.Any(p => samples.Contains(p.Chromatogram.Sample))).OrderBy(l => l.LineupPrimaryIndex).ToArray();
            peaks.ForEach(p => p.FirstDuplicateNameOrCas = 0);

            for (var i = 0; i < peaks.Length; i++)
            {
                for (var j = i + 1; j < peaks.Length; j++)
                {
                    if (IsEqual(peaks[i].Name, peaks[j].Name) || IsEqual(peaks[i].Cas, peaks[j].Cas))
                    {
                        // The first lineup of a group gets the next number from 1 up; 0 means no
                        // duplicate. Later matches copy it, so e.g. lineups 2, 5 and 9 sharing a
                        // name all get 1.
                        if (peaks[i].FirstDuplicateNameOrCas == 0)
                        {
                            peaks[i].FirstDuplicateNameOrCas = ++findCount;
                        }

                        peaks[j].FirstDuplicateNameOrCas = peaks[i].FirstDuplicateNameOrCas;
                    }
                }
            }
        }

        public DataRange XRange { get; set; }
        public double CurrentRt { get; private set; }
        public RawSpectrumList RawSpectrumList
        {
            get => _rawSpectrumList;
            set => _rawSpectrumList = value;
        }

        private RawSpectrumList _rawSpectrumList;

        public void SetCurrentXRange(DataRange xRange)
        {
            XRange = xRange;
            CurrentXRangeChanged?.Invoke();
        }
        public BatchEventHandler CurrentXRangeChanged;
        public EventHandler CurrentRtChanged;
        public EventHandler ZoomRectChanged;
        public DataRect ZoomRect;

        public void SetZoomRect(DataRect zoomRect)
        {
            ZoomRect = zoomRect;
            ZoomRectChanged?.Invoke(null, EventArgs.Empty);
        }


        /// <summary>
        /// Runs only when the batch is modified. The order matters: the internal standard is found
        /// before responses, totals before percents, and amounts before averages and sums.
        /// </summary>
        public void Calculate() //This is the where calculations are based off of found peaks
        {
            if (!IsModified)
            {
                return;
            }

            var stopwatch = Stopwatch.StartNew();
            SetItemsSaveFlag(true);

            ReIndexPrimary();

            // Samples from more than one column phase widen the neighbour tolerances (Ri 100, Rt
            // 1.0), since retention differs between phases.
            if (SampleList.GroupBy(s => s.ColumnPhase).Count() > 1)
            {
                RequireNeighborLineupRiDelta = 100;
                RequireNeighborLineupRtDelta = 1.0;
            }
            else
            {
                RequireNeighborLineupRiDelta = 10;
                RequireNeighborLineupRtDelta = .1;
            }

            FindIstd();


            CalculatePeakResponse();

            SampleList.ForEach(s => s.CalculateTotalResponse());
            CalculatePeakResponsePercent();

            SampleList.ForEach(s => s.ClearQuantitationResults());
            SampleList.ForEach(s => s.FindReportCalculationPeaks());
            PeakList.ForEach(p => p.Calculate());

            SampleList.ForEach(s => s.CalculateTotalAmount());

            // Averages are reset first because each lineup fills in only its own peaks; values
            // left over from the last run would otherwise remain.
            PeakList.ForEach(p => p.SampleGroupAverageAmount = null);
            PeakList.ForEach(p => p.SampleGroupAverageAmountRsdPercent = null);
            LineupList.ForEach(lineup => lineup.CalculateSampleGroupAverageAmount());


            PeakList.ForEach(p => p.ProposeGroup());

            PeakList.ForEach(p => p.SampleLineupAmountAverage = 0D);
            LineupList.ForEach(lineup => lineup.CalculateSampleLineupAmountAverage());

            PeakList.ForEach(p => p.SampleCompoundAmountSum = 0D);

            CalculateSampleCompoundAmountSum();


            Logging.Logging.Info($"{nameof(Batch)}.{nameof(Calculate)} {stopwatch.ElapsedMilliseconds}ms");

        }


        private void CalculateSampleCompoundAmountSum()
        {
            // Groups by sample name and lineup name, so separate lineups of one compound in one
            // sample add up their averages.
            foreach (var lineupsBySample in PeakList.GroupBy(p => (p.Chromatogram.Sample.SampleName, p.Lineup.Name)))
            {
                var lineups = lineupsBySample.GroupBy(p => p.Lineup).ToList();
                var sum = lineups.Sum(l => l.First().SampleLineupAmountAverage ?? 0D);

                // A zero sum leaves the peaks at the 0 set before this call.
                if (sum==0)
                {
                    continue;
                }

                foreach (var lineup in lineups)
                {
                    foreach (var peak in lineup)
                    {
                        peak.SampleCompoundAmountSum = sum;
                    }
                }
            }
        }

        void CalculatePeakResponsePercent()
        {
            foreach (var p in PeakList)
            {
                // TotalResponse must already be computed; a zero total gives Infinity or NaN here,
                // not an exception.
                p.ResponsePercent = p.Response / p.Chromatogram.Sample.TotalResponse * 100;
            }
        }

        void FindIstd()
        {
            foreach (var chromatogram in ChromatogramList.Where(c => c.ChromatogramType == ChromatogramType.Ist))
            {

                // With no IstdKey on the sample, the first enabled internal standard in the cache
                // is taken.
                chromatogram.Sample.Istd = WellKnownCompoundList.FromCache().FirstOrDefault(w => w.Enabled && w.IsIstd && (string.IsNullOrWhiteSpace(chromatogram.Sample.IstdKey) || string.Equals(w.IstdKey, chromatogram.Sample.IstdKey, StringComparison.OrdinalIgnoreCase)));
                // Takes the tallest peak whose CAS matches the chosen standard; with no standard,
                // Cas is compared with null.
                chromatogram.Sample.IstdPeak = chromatogram.Peaks.OrderByDescending(c => c.Height).FirstOrDefault(p => p.Cas == chromatogram.Sample.Istd?.Cas);
            }
        }

        void CalculatePeakResponse()
        {
            PeakList.ForEach(p => p.SetResponse());
        }

        public void SetItemsSaveFlag(bool value)
        {
            // Casts every item in all master lists to Item, so each list must hold only Item
            // instances.
            MasterLists.SelectMany(list => list.Cast<Item>()).ToList().ForEach(i => i.SaveFlag = value);
        }

        public void SetCurrentRt(object sender, double rt)
        {
            CurrentRt = rt;
            CurrentRtChanged?.Invoke(sender,EventArgs.Empty);
        }
    }




}
