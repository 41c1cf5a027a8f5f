// Stands in for the Quant patch-number attribute: an assembly attribute naming the installed patch, read from the
// running program (empty when it has none) and written into the batch's version strings.
namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative
{
    using System;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Assembly)]
    public sealed class PatchNumberAttribute : Attribute
    {
        public PatchNumberAttribute(string patchNumber)
        {
            PatchNumber = patchNumber;
        }

        public string PatchNumber { get; private set; }

        private static Assembly Program { get { return Assembly.GetEntryAssembly() ?? typeof(PatchNumberAttribute).Assembly; } }

        public static string GetPatchNumber()
        {
            var attr = (PatchNumberAttribute)Attribute.GetCustomAttribute(Program, typeof(PatchNumberAttribute));
            return attr == null ? string.Empty : attr.PatchNumber;
        }

        public static string GetFullVersionString()
        {
            return Program.GetName().Version.ToString() + GetPatchNumber();
        }
    }
}
