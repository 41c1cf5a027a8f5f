using System.Collections.Generic;
using System.Linq;

namespace BrilaTro
{
    /// <summary>
    /// The batch's peaks. Peaks are made through NewPeak so each one is registered in this list;
    /// the selection is kept in Peak.Selected while the batch is written and read back.
    /// </summary>
    public class PeakList : ItemList<Peak>
    {
        public PeakList(Batch batch) : base(batch)
        {
        }

        internal Peak NewPeak()
        {
            return new Peak(this);
        }

        public void StoreSelection()
        {
            var selection = new HashSet<Peak>(Selection);
            ForEach(p => p.Selected = selection.Contains(p));
        }

        public void RestoreSelection()
        {
            SetSelection(this.Where(p => p.Selected).ToArray());
        }

        /// <summary>Deletes the peaks; each one unlinks itself and leaves this list.</summary>
        public void RemovePeaks(IEnumerable<Peak> peaks)
        {
            foreach (var peak in peaks.ToArray()) peak.Delete();
        }
    }
}
