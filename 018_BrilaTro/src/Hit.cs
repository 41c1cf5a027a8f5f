/*
 * Links a peak to a library entry as one identification candidate, holding its match scores and
 * exposing library and peak values as read-only grid columns. Hits are created through HitList and
 * keep a reference count on their LibEntry: ReReference increments it when resolving saved
 * indices, and OnDelete decrements it and deletes the entry once it reaches zero. ReIndex writes
 * the peak and entry indices back for saving; ReReference turns them into references again and
 * adds the hit to its peak's Hits. Static helpers map RI deltas and match scores to colours.
 */
using System;
using System.Drawing;
using BrilaTro.Grid;
using BrilaTro.TextFile;

namespace BrilaTro
{
    public class HitList : ItemList<Hit>
    {
        public HitList(Batch batch) : base(batch)
        {
        }

        internal Hit NewHit()
        {
            return new Hit(this);
        }
    }

    public class Hit : Item
    {
        private int _match;
        private LibEntry _libEntry;
        private Peak _peak;
        private int _priority;
        private int _priSpecRiMatch;

        /// <summary>
        /// Chains to the parameterless constructor, casts the list to HitList, so any other type
        /// throws, and registers the hit in it.
        /// </summary>
        public Hit(IItemList list) : this()
        {
            List = (HitList) list;
            list.Add(this);
        }

        [TsvAttribute()]
        public int LibEntryIndex { get; set; } = -1;

        [TsvAttribute()]
        public int PeakIndex { get; set; } = -1;

        public Hit()
        {
        }

        public LibEntry NewLibEntry()
        {
            // Creates a new entry in the batch library list and attaches it; the reference count
            // is not changed here.
            var libEntry = Batch.LibEntryList.NewLibEntry();
            LibEntry = libEntry;
            return libEntry;
        }

        protected override void OnDelete()
        {
            if (LibEntry != null)
            {
                // This hit is being deleted, so decrease the reference count.
                // If appropriate, delete the library associated with this hit.
                LibEntry.RefCount--;
                if (LibEntry.RefCount == 0)
                {
                    LibEntry.Delete();
                }
            }

            if (Peak != null)
            {
                // Clears the peak's accepted hit only when it is this hit, so a different accepted
                // hit is left in place.
                if (Peak.AcceptedHit == this)
                {
                    Peak.AcceptedHit = null;
                }

                Peak.Hits.Remove(this);
            }

            Batch.HitList.Remove(this);
        }

        public LibEntry LibEntry
        {
            get => _libEntry;
            set
            {
                if (_libEntry == value)
                {
                    return;
                }

                _libEntry = value;
                OnModified();
            }
        }

        public Peak Peak
        {
            get => _peak;
            set
            {
                if (_peak == value)
                {
                    return;
                }

                _peak = value;
                OnModified();
            }
        }

        /// <summary>
        /// Library pass-through properties dereference LibEntry directly and throw without one,
        /// while the Peak-based ones fall back to 0.
        /// </summary>
        public string LibraryFileName => LibEntry.LibraryFileName;

        [GridColumn("EntryID")]
        [GridToolTip("Index of item in DotL library")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int EntryID => LibEntry.EntryID;

        public double PeakReportIndex => Peak?.ReportIndex ?? 0;

        [GridColumn("RI")]
        [GridToolTip("Peak retention index")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double PeakRi => (Peak?.Ri ?? 0) > 0 ? Peak.Ri : 0;

        [GridColumn("RT")]
        [GridToolTip("Peak retention time")]
        [GridFormat("0.000;#;#")]
        [GridReadOnly]
        public double PeakRt => Peak?.Rt ?? 0;

        [GridColumn("Name")]
        [GridToolTip("Compound name of the library entry")]
        [GridReadOnly]
        public string Name => LibEntry.Name;

        [GridColumn("CAS")]
        [GridToolTip("CAS number")]
        [GridContentAlign(EvteRio.Windows.iGridLib.iGContentAlignment.MiddleRight)]
        public string Cas => LibEntry.Cas;

        [GridColumn("Match")]
        [GridToolTip("Spectrum match")]
        [GridReadOnly]
        [TsvAttribute()]
        public int Match
        {
            get => _match;
            set
            {
                if (_match == value)
                {
                    return;
                }

                _match = value;
                OnModified();
            }
        }

        [GridColumn("Priority")]
        [GridToolTip("Library Priority")]
        [GridReadOnly]
        [TsvAttribute()]
        public int Priority
        {
            get => _priority;
            set
            {
                if (_priority == value)
                {
                    return;
                }

                _priority = value;
                OnModified();
            }
        }

        [GridColumn("PrioMatch")]
        [GridToolTip("Spectrum match summed with priority value")]
        [GridReadOnly]
        public int PriorityAndMatch => _priority + _match;

        [GridColumn("PMRI")]
        [GridToolTip("Library priority + weighted spectrum match + weighted retention index match")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        [TsvAttribute()]
        public int PriSpecRiMatch
        {
            get => _priSpecRiMatch;
            set
            {
                if (_priSpecRiMatch == value)
                {
                    return;
                }

                _priSpecRiMatch = value;
                OnModified();
            }
        }

        [GridColumn("Company")]
        [GridToolTip("Company name of the library entry")]
        [GridReadOnly]
        public string Company => LibEntry.Company;

        [GridColumn("Info")]
        [GridToolTip("Information")]
        [GridReadOnly]
        public string Info => LibEntry.Info;

        [GridColumn("UserIndex")]
        [GridToolTip("User index")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double UserIndex => LibEntry.UserIndex;

        [GridColumn("Formula")]
        [GridToolTip("Chemical formula")]
        [GridReadOnly]
        public string Formula => LibEntry.Formula;

        [GridColumn("BP")]
        [GridToolTip("Boiling point")]
        [GridFormat("0.0;#;#")]
        [GridReadOnly]
        public double Bp => LibEntry.Bp;

        [GridColumn("MP")]
        [GridToolTip("Melting point")]
        [GridFormat("0.0;#;#")]
        [GridReadOnly]
        public double Mp => LibEntry.Mp;

        [GridColumn("L1")]
        [GridToolTip("Amount level 1")]
        [GridFormat("0")]
        [GridReadOnly]
        public double? AmountLevel1 => LibEntry.AmountLevel1;

        [GridColumn("L2")]
        [GridToolTip("Amount level 2")]
        [GridFormat("0")]
        [GridReadOnly]
        public double? AmountLevel2 => LibEntry.AmountLevel2;

        [GridColumn("MW")]
        [GridToolTip("Molecular weight")]
        [GridFormat("0.0000;#;#")]
        [GridReadOnly]
        public double Mw => LibEntry.Mw;

        [GridColumn("LRI")]
        [GridToolTip("The retention index that will be used")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public int LibRi => LibEntry.LibRi;

        [GridColumn("LRT")]
        [GridToolTip("Library retention time")]
        [GridFormat("0.000;#;#")]
        [GridReadOnly]
        public double LibRt => LibEntry.Rt;

        [GridColumn("DRI")]
        [GridToolTip("Delta retention index")]
        [GridFormat("0;#;0")]
        [GridReadOnly]
        public double RiDelta => LibRi < 1.1 || (Peak?.Ri ?? -1) < 1.1 ? double.NaN : LibRi - (Peak?.Ri ?? -1);

        [GridColumn("ARI")]
        [GridToolTip("Absolute delta retention index")]
        [GridFormat("0;#;0")]
        [GridReadOnly]
        public double RiDeltaAbs => Math.Abs(RiDelta);

        [GridColumn("MRI")]
        [GridToolTip("Match retention index")]
        [GridFormat("0;#;#")]
        [GridReadOnly]
        public double RiMatch => double.IsNaN(RiDelta) ? double.NaN : (int) ((10 - Math.Min(10, Math.Abs(RiDelta))) / 10 * 100 + 0.5);

        public SpectrumPoints SpectrumPoints => LibEntry.SpectrumPoints;

        [GridColumn("Library")]
        [GridToolTip("Library file name")]
        [GridReadOnly]
        public string LibraryWithoutExtension => LibEntry.LibraryWithoutExtension;

        /// <summary>
        /// Both bounds are checked; a PeakIndex of -1 fails here.
        /// </summary>
        public override bool IsValid()
        {
            return PeakIndex >= 0 && PeakIndex < Batch.PeakList.Count;
        }

        public override void ReReference()
        {
            // An out-of-range entry index leaves LibEntry unchanged and only logs; the peak is
            // still resolved below.
            if ((LibEntryIndex > -1) && (LibEntryIndex < Batch.LibEntryList.Count))
            {
                LibEntry = Batch.LibEntryList[LibEntryIndex];

                // This reference count implementation depends on some hits
                // being deleted (as on loading a corrupted batch, where the
                // peak was not properly referenced) so don't warn.
                LibEntry.RefCount++;
            }
            else
            {
                Logging.Logging.Error($"Hit index {PrimaryIndex} has LibEntryIndex=-1", nameof(ReReference));
                Logging.Logging.Error("Please send the batch to support and try to recap the steps that led to this.", nameof(ReReference));
            }

            // Indexes PeakList directly, so a PeakIndex that IsValid rejects throws here.
            Peak = Batch.PeakList[PeakIndex];

            // Adds the hit to its peak, matching the removal in OnDelete.
            Peak.Hits.Add(this);
        }

        public override void SetDependentsSaveFlag()
        {
            SaveFlag = true;
            // Flags the library entry as well, so it is saved together with the hit.
            LibEntry.SetDependentsSaveFlag();
        }

        public override void ReIndex()
        {
            PeakIndex = Peak.PrimaryIndex;
            // A hit without an entry is saved as -1, which ReReference then logs as an error.
            LibEntryIndex = LibEntry?.PrimaryIndex ?? -1;
        }

        public void ImportValues(LibEntryValues values)
        {
            // Entry-level values go to the LibEntry, which other hits may share through the
            // reference count; the three scores belong to this hit.
            LibEntry.ImportValues(values);
            Match = values.Match;
            Priority = values.Priority;
            PriSpecRiMatch = values.PriSpecRiMatch;
        }

        public static Color GetRiDeltaColor(int dri)
        {
            try
            {
                // Bands: below 4 is Lime, below 10 Yellow, else Red; e.g. -5 is Yellow.
                // Math.Abs(int.MinValue) throws OverflowException, which the catch turns into Red.
                var aDri = Math.Abs(dri);
                if (aDri < 4)
                {
                    return Color.Lime;
                }

                if (aDri < 10)
                {
                    return Color.Yellow;
                }

                return Color.Red;
            }
            catch
            {
                return Color.Red;
            }
        }

        public static Color GetMatchColor(int match)
        {
            // Strict thresholds: 81 and above is Lime, 61 to 80 Yellow, anything lower Red.
            if (match > 80)
            {
                return Color.Lime;
            }

            if (match > 60)
            {
                return Color.Yellow;
            }

            return Color.Red;
        }
    }
}
