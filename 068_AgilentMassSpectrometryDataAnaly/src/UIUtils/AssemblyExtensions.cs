// SystemInfoItems reads assembly attributes in extension form; the helper that does it stands in Utilities.
using System;
using System.Reflection;

namespace Agilent.MassSpectrometry.DataAnalysis.Quantitative.UIUtils
{
    public static class AssemblyExtensions
    {
        public static T GetAssemblyAttribute<T>(this Assembly assembly) where T : Attribute
        {
            return Utilities.GetAssemblyAttribute<T>(assembly);
        }
    }
}
