using System.Collections.Generic;
using System.Linq;
using BrilaTro;

namespace BrilaTro
{
    /// <summary>
    /// Represents a class that correlates samples in a batch.
    /// </summary>
    public class Correlate : Item
    {
        /// <summary>
        /// Index of the correlated sample in the batch sample list; it is what is saved, and
        /// ReReference turns it back into Sample. -1 means not yet indexed.
        /// </summary>
        [Tsv] public int SampleIndex { get; set; } = -1;
        private bool _isManual;

        /// <summary>
        /// Initializes a new instance of the <see cref="Correlate"/> class.
        /// </summary>
        public Correlate()
        {
            Peaks = new List<Peak>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Correlate"/> class with the specified item list.
        /// </summary>
        /// <param name="list">The item list.</param>
        public Correlate(IItemList list) : this()
        {
            // The cast throws if the list is not a CorrelateList, so this constructor only serves
            // correlate lists.
            List = (CorrelateList)list;
            List.Add(this);
        }

        /// <summary>
        /// Called when the item is deleted.
        /// </summary>
        protected override void OnDelete()
        {
            // Deletion unlinks both ways: the peaks are dropped, this correlate leaves the
            // sample's Correlates, and then the batch list.
            Peaks.Clear();
            Sample?.Correlates.Remove(this);
            Sample = null;
            Batch.CorrelateList.Remove(this);
        }

        /// <summary>
        /// Gets or sets the peaks of the sample.
        /// </summary>
        public List<Peak> Peaks { get; set; }

        /// <summary>
        /// Gets or sets the sample that is correlated.
        /// </summary>
        public Sample Sample { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the correlation is manual.
        /// </summary>
        [Tsv]
        public bool IsManual
        {
            get { return _isManual; }
            set
            {
                if (_isManual == value) return;
                _isManual = value;
                OnModified();
            }
        }

        /// <summary>
        /// Re-references the sample to its corresponding batch.
        /// </summary>
        public override void ReReference()
        {
            // Needs SampleIndex from a load and the batch sample list already filled; an index of
            // -1 or past the end throws.
            Sample = Batch.SampleList[SampleIndex];
            // Restores the back link, so each correlate must be re-referenced only once or it is
            // added to the sample twice.
            Sample.Correlates.Add(this);
        }

        /// <summary>
        /// Sets the save flag for dependent items.
        /// </summary>
        public override void SetDependentsSaveFlag()
        {
            SaveFlag = true;
        }

        /// <summary>
        /// Re-indexes the correlate.
        /// </summary>
        public override void ReIndex()
        {
            // The sample's PrimaryIndex is -1 when that sample is not saved, so the correlate then
            // saves a sample index that cannot be re-referenced.
            SampleIndex = Sample.PrimaryIndex;
        }

        /// <summary>
        /// Gets the FID peaks of the sample, ordered by the peak area descending.
        /// </summary>
        /// <returns>The FID peaks of the sample.</returns>
        public IEnumerable<Peak> FidPeaks => Peaks.OrderByDescending(p => p.MultipliedArea)
                                                  .Where(p => p.ChromatogramType == ChromatogramType.Fid);

        /// <summary>
        /// Gets the main FID peak of the sample.
        /// </summary>
        /// <returns>The main FID peak of the sample.</returns>
        public Peak MainFidPeak => FidPeaks.FirstOrDefault();

        /// <summary>
        /// Gets the MS peaks of the sample, ordered by the peak area descending.
        /// </summary>
        /// <returns>The MS peaks of the sample.</returns>
        public IEnumerable<Peak> MsPeaks => Peaks.OrderByDescending(p => p.MultipliedArea)
                                                 .Where(p => p.ChromatogramType == ChromatogramType.Ms);

        /// <summary>
        /// Gets the main MS peak of the sample.
        /// </summary>
        /// <returns>The main MS peak of the sample.</returns>
        public Peak MainMsPeak => MsPeaks.FirstOrDefault();

        /// <summary>
        /// Gets the average retention time of the peaks of the sample.
        /// </summary>
        /// <returns>The average retention time of the peaks of the sample.</returns>
        public double AvgRt
        {
            get
            {
                // An empty peak list gives 0 rather than the exception Average throws on an empty
                // sequence.
                return Peaks.Count == 0 ? 0 : Peaks.Average(p => p.Rt);
            }
        }
    }
}
