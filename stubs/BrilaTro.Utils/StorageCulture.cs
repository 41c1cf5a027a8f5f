// Stands in for BrilaTro.StorageCulture of the BrilaTro.Utils helper assembly: a scope that runs its
// body under the invariant culture, so files are written and read in one fixed number/date format.
using System;
using System.Globalization;
using System.Threading;

namespace BrilaTro
{
    public sealed class StorageCulture : IDisposable
    {
        readonly CultureInfo _culture;
        readonly CultureInfo _uiCulture;

        public StorageCulture()
        {
            _culture = Thread.CurrentThread.CurrentCulture;
            _uiCulture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        }

        public void Dispose()
        {
            Thread.CurrentThread.CurrentCulture = _culture;
            Thread.CurrentThread.CurrentUICulture = _uiCulture;
        }
    }
}
