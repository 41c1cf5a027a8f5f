// Stands in for the quantitative compliance assembly's provider factory. Only the local provider (the DataStorageLocal
// assembly, 066) is here; it is created by name, as that assembly references this one: "Local" is its enforcing form
// (ComplianceLocalActive), no name or "None" the one without compliance (ComplianceLocal), which is also what runs when
// no provider is configured. The server providers (ECM, CyvaVik) are hosts that cannot be had: asking for them throws.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.Compliance
{
    using System;

    public static class ComplianceFactory
    {
        public const string ComplianceName_Local = "Local";
        public const string ComplianceName_ECM = "ECM";
        public const string ComplianceName_CyvaVik = "CyvaVik";

        private const string ComplianceName_None = "None";

        private const string LocalTypeName =
            "Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.ComplianceLocal, Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal";

        private const string LocalActiveTypeName =
            "Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal.ComplianceLocalActive, Agilent.MassSpectrometry.DataAnalysis.Quantitative.DataStorageLocal";

        public static ICompliance CreateInstance()
        {
            return CreateInstance(GetActiveType());
        }

        public static ICompliance CreateInstance(string name)
        {
            string typeName;
            if (string.IsNullOrEmpty(name) || name == ComplianceName_None)
                typeName = LocalTypeName;
            else if (name == ComplianceName_Local)
                typeName = LocalActiveTypeName;
            else
                throw new ComplianceException("Compliance provider '" + name + "' is not available.");
            return (ICompliance)Activator.CreateInstance(Type.GetType(typeName, true));
        }

        /// <summary>The name of the provider CreateInstance() creates: no provider is configured here.</summary>
        public static string GetActiveType()
        {
            return ComplianceName_None;
        }
    }
}
