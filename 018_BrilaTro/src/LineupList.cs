/*
 * Batch-owned list of Lineup items; NewLineup creates a lineup that registers itself in this list.
 */
using BrilaTro.Grid;
using BrilaTro.Logging;
using EvteRio.Windows.iGridLib;
using System.Dynamic;
using BrilaTro.TextFile;

namespace BrilaTro
{
    public class LineupList : ItemList<Lineup>
    {
        internal LineupList(Batch batch) : base(batch)
        {
        }

        internal Lineup NewLineup()
        {
            return new Lineup(this);
        }
    }
}
