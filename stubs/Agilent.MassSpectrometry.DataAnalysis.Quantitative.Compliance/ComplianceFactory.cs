// Stands in for the quantitative compliance assembly's provider factory: the provider names and the creation of the
// active provider (the local one, 066's ComplianceLocal, loaded by name as the configured provider).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    public static class ComplianceFactory
    {
        public const string ComplianceName_Local = "Local";
        public const string ComplianceName_CyvaVik = "CyvaVik";
        public const string ComplianceName_ECM = "ECM";

        /// <summary>The configured provider name; only the local provider is here.</summary>
        public static string GetActiveType()
        {
            return ComplianceName_Local;
        }

        public static ICompliance CreateInstance()
        {
            const string name = "Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.ComplianceLocal";
            Type type = Type.GetType(name + ", Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal", false);
            foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = type ?? asm.GetType(name, false);
            }
            if (type == null)
            {
                throw new ComplianceException("Compliance provider '" + GetActiveType() + "' not found");
            }
            return (ICompliance)Activator.CreateInstance(type);
        }
    }
}
