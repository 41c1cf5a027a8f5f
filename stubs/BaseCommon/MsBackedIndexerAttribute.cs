// Stands in for the data-system base attribute that marks an interface indexer as backed by a parameter-set member.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public sealed class MsBackedIndexerAttribute : Attribute
    {
        public string PropertyType { get; set; }
    }
}
