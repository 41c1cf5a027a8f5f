// Stands in for the data-system description of an acquisition that Contents.xml holds (shared BaseCommon assembly).
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    public class Contents
    {
        public Contents()
        {
            AcquiredTime = DateTime.Now;
            InstrumentName = string.Empty;
            AcqSoftwareVersion = string.Empty;
        }

        public DateTime AcquiredTime { get; set; }
        public string InstrumentName { get; set; }
        public string AcqSoftwareVersion { get; set; }
        public MeasurementType MeasurementType { get; set; }
        public SeparationTechnique SeparationTechnique { get; set; }

        public void Validate()
        {
            if (InstrumentName == null)
                throw new ArgumentNullException("InstrumentName");
        }
    }
}
