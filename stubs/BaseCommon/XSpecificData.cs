// Stands in for the BaseDataAccess raw-data reader's per-point extras of ICP data (shared BaseCommon assembly):
// accumulation time, detector mode, rejection flag and standard deviation of each X value, and the names of
// the nominal masses.
using System;
using System.Collections.Generic;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class XSpecificData
    {
        public float[] AccumulationTimeArrayInfo { get; set; }
        public IonDetectorMode[] DetectorModeArrayInfo { get; set; }
        public bool[] RejectionFlagArrayInfo { get; set; }
        public float[] StandardDeviationArray { get; set; }
        public Dictionary<double, string> NameArrayInfo { get; set; }
    }
}
