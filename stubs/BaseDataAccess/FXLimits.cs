// Stands in for the data-system data-access class FXLimits (BaseDataAccess): implements IFXLimits; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class FXLimits : IFXLimits, ICloneable
    {
        public double XAtMaxY { get; set; }
        public double MeasuredXMin { get; set; }
        public double MeasuredXMax { get; set; }
        public IFXLimits Clone() { return (IFXLimits)MemberwiseClone(); }
        public int Count { get; set; }
        public int Capacity { get; set; }
        public double XMin { get; set; }
        public double XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
        IXYLimits IXYLimits.Clone() { return Clone(); }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
