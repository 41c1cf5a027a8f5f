// Stands in for the Quant analysis engine's integrator defaults: the integrator a new method compound gets, from the
// method-setup settings (MethodSetupConfig) for GC and LC data.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;

    public static class Integrator
    {
        private static IntegratorType Parse(string name, IntegratorType fallback)
        {
            IntegratorType type;
            return Enum.TryParse(name, true, out type) ? type : fallback;
        }

        public static IntegratorType DefaultIntegratorType { get { return IntegratorType.Agile; } }

        public static IntegratorType DefaultIntegratorTypeForGC { get { return Parse(MethodSetupConfig.DefaultIntegratorForGC, DefaultIntegratorType); } }

        public static IntegratorType DefaultIntegratorTypeForLC { get { return Parse(MethodSetupConfig.DefaultIntegratorForLC, DefaultIntegratorType); } }
    }
}
