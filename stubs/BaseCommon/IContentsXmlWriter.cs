// Stands in for the data-system writer of AcqData/Contents.xml (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public interface IContentsXmlWriter
    {
        DateTime AcqDateTime { get; set; }
        string AcqSoftwareVersion { get; set; }
        AcqStatus AcqStatus { get; set; }
        string InstrumentName { get; set; }
        bool LockedMode { get; set; }
        MeasurementType MeasurementType { get; set; }
        SeparationTechnique SeparationTechnique { get; set; }
        void WriteContentsXmlFile();
    }
}
