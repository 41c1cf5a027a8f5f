// Stands in for BrilaTro.MassHunter.MassHunter of the BrilaTro.MassHunter helper assembly: the folder
// where the data system keeps its customer files (libraries, methods). A machine without the data
// system has no such folder, and callers then fall back to their own defaults.
using System.IO;

namespace BrilaTro.MassHunter
{
    public static class MassHunter
    {
        public static string CustomerHomeDirectoryName { get; } = Path.Combine(@"C:\", nameof(MassHunter));
    }
}
