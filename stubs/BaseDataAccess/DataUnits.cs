// Stands in for the data-system data-access class DataUnits (BaseDataAccess): implements IDataUnits; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class DataUnits : IDataUnits, ICloneable
    {
        public DataUnit XUnit { get; set; }
        public DataUnit YUnit { get; set; }
        public DataValueType XValueType { get; set; }
        public DataValueType YValueType { get; set; }
        public IDataUnits Clone() { return (IDataUnits)MemberwiseClone(); }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
