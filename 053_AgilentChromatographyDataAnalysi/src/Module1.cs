namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator
{
    /// <summary>
    /// Default limits of the integrator (the module constants of its common code): the detector range is the
    /// 32-bit range of the data, and the split-solvent, clamp and baseline-reset limits lie out of reach,
    /// so that they act only when set.
    /// </summary>
    internal class Module1
    {
        internal const double DefaultUpperRange = 2147483647.0;
        internal const double DefaultUpperLinearRange = 2147483647.0;
        internal const double DefaultLowerRange = -2147483648.0;
        internal const double DefaultLowerLinearRange = -2147483648.0;
        internal const double DefaultSplitSolventValue = 1e300;
        /// <summary>Baseline reset upper limit.</summary>
        internal const double gx = 1e300;
        /// <summary>Clamp value.</summary>
        internal const double gy = -1e300;
    }
}

namespace Agilent.Chromatography.DataAnalysis.TwelveToneIntegrator.Integration_Common
{
    internal class Module1 : TwelveToneIntegrator.Module1
    {
    }
}
