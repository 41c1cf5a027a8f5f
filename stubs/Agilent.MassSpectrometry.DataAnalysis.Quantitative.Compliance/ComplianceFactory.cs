// Stands in for the quantitative compliance assembly's provider factory. Only the local provider (ComplianceLocal in
// the DataStorageLocal assembly, 066) is here; it is created by name, as that assembly references this one.
// The server providers (ECM, CyvaVik) are hosts that cannot be had: asking for them throws.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;

    public static class ComplianceFactory
    {
        public const string ComplianceName_Local = "Local";
        public const string ComplianceName_ECM = "ECM";
        public const string ComplianceName_CyvaVik = "CyvaVik";

        private const string LocalTypeName =
            "Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.ComplianceLocal, Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal";

        public static ICompliance CreateInstance()
        {
            return CreateInstance(ComplianceName_Local);
        }

        public static ICompliance CreateInstance(string name)
        {
            if (!string.IsNullOrEmpty(name) && name != ComplianceName_Local)
                throw new ComplianceException("Compliance provider '" + name + "' is not available.");
            return (ICompliance)Activator.CreateInstance(Type.GetType(LocalTypeName, true));
        }

        /// <summary>The name of the provider CreateInstance() creates.</summary>
        public static string GetActiveType()
        {
            return ComplianceName_Local;
        }
    }
}
