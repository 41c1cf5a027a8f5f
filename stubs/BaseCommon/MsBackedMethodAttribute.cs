// Stands in for the data-system base attribute that marks an interface method as backed by a parameter-set member.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MsBackedMethodAttribute : Attribute
    {
        public string MethodName { get; set; }

        public string ReturnType { get; set; }

        public bool UseMsBackingMethod { get; set; }

        public string Params { get; set; }
    }
}
