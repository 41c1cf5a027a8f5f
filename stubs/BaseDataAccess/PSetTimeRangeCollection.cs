// Stands in for the data-system data-access parameter set PSetTimeRangeCollection (BaseDataAccess): a collection
// of time ranges (minutes) and whether they are used.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetTimeRangeCollection : ParameterSet, IPSetRangeCollection
    {
        public bool UseRanges { get; set; } = true;
        public RangeCollection Ranges { get; set; } = new RangeCollection { DataUnit = DataUnit.Minutes };
        protected override IParameter MakeClone()
        {
            PSetTimeRangeCollection copy = (PSetTimeRangeCollection)MemberwiseClone();
            copy.Ranges = Ranges.Clone();
            return copy;
        }
        public new IPSetRangeCollection Clone() { return (IPSetRangeCollection)MakeClone(); }
        public bool Equals(IPSetRangeCollection other) { return other != null && other.UseRanges == UseRanges && other.Ranges.ValueString == Ranges.ValueString; }
    }
}
