
/*
 * Picks the per-chromatogram settings out of a MethodSettings object. Each extension maps a
 * ChromatogramType to its FID or TIC member, so callers get integrator parameters or a peak filter
 * without writing their own switch.
 */
namespace BrilaTro
{
    public static class MethodSettingsExtensions
    {
        public static Data.IntegratorParameters GetIntegratorParameters(this Data.MethodSettings settings, ChromatogramType type)
        {
            switch (type)
            {
                case ChromatogramType.FidChromatogram: return settings.FidIntegratorParameters;
                case ChromatogramType.TicChromatogram: return settings.TicIntegratorParameters;
            }

            // Any other chromatogram type falls through to null, so callers must handle a missing
            // result.
            return null;
        }

        public static Data.PeakFilter GetPeakFilter(this Data.MethodSettings settings, ChromatogramType type)
        {
            switch (type)
            {
                case ChromatogramType.FidChromatogram: return settings.FidPeakFilter;
                case ChromatogramType.TicChromatogram: return settings.TicPeakFilter;
            }

            return null;
        }
    }
}
