/*
 * Defines a batch's list of raw spectra and the raw spectrum item, which holds a retention time, a
 * position in the data file and its points. These are stored through the Tsv-tagged properties,
 * including SampleIndex and SpectrumBase64. After loading, IsValid checks the stored index,
 * ReReference resolves it to a Sample and registers the spectrum in that sample's RawSpectra, and
 * ReIndex writes the sample's current PrimaryIndex back.
 */
using System;
using EvteRio.Windows.iGridLib;
using BrilaTro.Grid;
using UnknowProcessor;

namespace BrilaTro {
    public class RawSpectrumList : ItemList<RawSpectrum> {
        public RawSpectrumList(Batch batch)
            : base(batch) {}

        /// <summary>
        /// The constructor used here adds the new spectrum to this list.
        /// </summary>
        internal RawSpectrum NewRawSpectrum() {
            return new RawSpectrum(this);
        }
    }

    public class RawSpectrum : Item {
        private double _rt;
        private int _rawIndex;

        /// <summary>
        /// Stays -1 until set, and IsValid rejects that value; ReReference indexes SampleList
        /// directly, so it needs an index that IsValid has accepted.
        /// </summary>
        [Tsv]
        public int SampleIndex { get; set; } = -1;

        public RawSpectrum() {}

        public RawSpectrum(IItemList list) : this() {
            List = (RawSpectrumList)list;
            list.Add(this);
        }

        protected override void OnDelete() {}

        public SpectrumPoints SpectrumPoints { get; set; }

        [GridColumn("RT"), GridToolTip("Retention time"), GridFormat("0.000;#;#"), GridReadOnly, Tsv, Export, ExportLineup, Report]
        public double Rt {
            get { return _rt; }
            set {
                // Values within 1e-9 of the current one count as equal, so float noise does not
                // raise OnModified.
                if (DoubleExtensions.Equals(_rt, value, 1e-09))
                    return;
                _rt = value;
                OnModified();
            }
        }


        [GridColumn("RawIndex"), GridToolTip("Index in data file"), GridReadOnly, Tsv, Export, ExportLineup, Report]
        public int RawIndex
        {
            get { return _rawIndex; }
            set
            {
                if (_rawIndex == value)
                    return;
                _rawIndex = value;
                OnModified();
            }
        }

        [Tsv]
        public string SpectrumBase64 { get => SpectrumPoints?.Base64; set
        {
            SpectrumPoints = SpectrumPoints.CreateSpectrumPoints(value);
        } }

        /// <summary>
        /// Both bounds are checked; a SampleIndex of -1 fails here.
        /// </summary>
        public override bool IsValid() {
            return SampleIndex >= 0 && SampleIndex < Batch.SampleList.Count;
        }
        
        public string SpectrumText => SpectrumPoints?.AsText() ;

        public bool HasData() {
            return SpectrumPoints?.HasData() ?? false;
        }

        public override void ReReference() {
            // Besides setting Sample, this also adds the spectrum to that sample's RawSpectra.
            Sample = Batch.SampleList[SampleIndex];
            Sample.RawSpectra.Add(this);
        }

        public override void SetDependentsSaveFlag() {
             SaveFlag = true;
        }

        public override void ReIndex() {
            // Needs Sample to be set; copies the sample's current position back into SampleIndex.
            SampleIndex = Sample.PrimaryIndex;
        }

        public Sample Sample { get; set; }
    }
}
