// Stands in for the data-system data-access class AcqDataSource (BaseDataAccess): implements IAcqDataSource; members the .d reader
// does not reach throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Xml;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    /// <summary>
    /// Holds the data-source fields as plain settable properties; WriteXml and MakeConsistent
    /// throw, and Clone makes a shallow member copy.
    /// </summary>
    [Serializable]
    public class AcqDataSource : IAcqDataSource, ICloneable
    {
        public string BatchDirName { get; set; }
        public string DataDirName { get; set; }
        public int AnalysisNumber { get; set; }
        public int DeviceId { get; set; }
        public DeviceType DeviceType { get; set; }
        public int DeviceNumber { get; set; }
        public string DeviceName { get; set; }
        public DataSourceType DataSourceType { get; set; }
        public string SourcePath { get; set; }
        public string SourceName { get; set; }
        public string SourceTitle { get; set; }
        public void WriteXml(XmlWriter writer) { throw new NotSupportedException(); }
        public bool CheckingSuspended { get; set; }
        public bool HasChanged { get; set; }
        public void MakeConsistent() { throw new NotSupportedException(); }
        object ICloneable.Clone() { return MemberwiseClone(); }
    }
}
