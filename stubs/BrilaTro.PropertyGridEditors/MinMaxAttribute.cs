// Stands in for BrilaTro.PropertyGridEditors.MinMaxAttribute: marks the range and step a settings
// property may take in the property grid. The grid editors that read them are not here, so they are not kept.
using System;

namespace BrilaTro.PropertyGridEditors
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MinMaxAttribute : Attribute
    {
        public MinMaxAttribute(double min, double max, double step)
        {
        }
    }
}
