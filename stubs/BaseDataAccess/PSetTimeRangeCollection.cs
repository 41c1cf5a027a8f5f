// Stands in for the data-system data-access parameter set PSetTimeRangeCollection (BaseDataAccess): a collection
// of time ranges (minutes) and whether they are used; the deconvolution (013, AMDIS stand-in) names its time
// segments in it as range parameters.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetTimeRangeCollection : ParameterSet, IPSetRangeCollection
    {
        public bool UseRanges { get; set; } = true;
        public RangeCollection Ranges { get; set; } = new RangeCollection { DataUnit = DataUnit.Minutes };
        public Dictionary<string, RangeParameter> Parameters { get; } = new Dictionary<string, RangeParameter>();
        public void AddParameter(string name, RangeParameter parameter) => Parameters[name] = parameter;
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
