/*
 * Holds a batch's chromatograms as an item list and creates new chromatograms that take this list
 * as their owner.
 */
using System.Drawing.Design;

namespace BrilaTro
{
    public class ChromatogramList : ItemList<Chromatogram>
    {
        public ChromatogramList(Batch batch)
            : base(batch)
        {
        }

        internal Chromatogram NewChromatogram()
        {
            return new Chromatogram(this);
        }
    }


}
