// Stands in for BrilaTro.Utils.Designing of the BrilaTro.Utils helper assembly: tells whether code runs
// inside a forms designer (the designer host process) rather than in the program.
using System.ComponentModel;
using System.Diagnostics;

namespace BrilaTro.Utils
{
    public static class Designing
    {
        public static bool IsInDesignMode =>
            LicenseManager.UsageMode == LicenseUsageMode.Designtime
            || Process.GetCurrentProcess().ProcessName.Equals("devenv", System.StringComparison.OrdinalIgnoreCase);
    }
}
