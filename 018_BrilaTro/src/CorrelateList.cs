/*
 * Typed item list of Correlate entries; NewCorrelate builds each new Correlate by passing this
 * list to its constructor.
 */
using System.Security.Cryptography;
using BrilaTro.Ms;

namespace BrilaTro
{
    public class CorrelateList : ItemList<Correlate>
    {
        public CorrelateList()
        {
        }

        internal CorrelateList(Batch b) : base(b)
        {
        }

        #region Operators

        internal Correlate NewCorrelate()
        {
            return new Correlate(this);
        }
        #endregion Operators
    }
}
