// Stands in for HourGlass of the BrilaTro.Utils helper assembly: the wait cursor for the length of a using block.
using System;
using System.Windows.Forms;

namespace BrilaTro.Utils
{
    public sealed class HourGlass : IDisposable
    {
        private readonly Cursor _previous;

        public HourGlass()
        {
            _previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = _previous ?? Cursors.Default;
        }
    }
}
