// Stands in for the data-system base attribute that marks an interface property as backed by a parameter-set member.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MsBackedPropertyAttribute : Attribute
    {
        public string PropertyName { get; set; }

        public string PropertyType { get; set; }

        public bool UseMsBackingForGet { get; set; }
    }
}
