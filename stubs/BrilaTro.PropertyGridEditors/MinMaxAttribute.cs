// Stands in for BrilaTro.PropertyGridEditors.MinMaxAttribute: the range and step a settings
// property may take in the property grid.
using System;

namespace BrilaTro.PropertyGridEditors
{
    [AttributeUsage(AttributeTargets.Property)]
    public class MinMaxAttribute : Attribute
    {
        public MinMaxAttribute(double min, double max, double step)
        {
            Min = min;
            Max = max;
            Step = step;
        }

        public double Min { get; }
        public double Max { get; }
        public double Step { get; }
    }
}
