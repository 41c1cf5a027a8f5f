// Stands in for the BaseDataAccess raw-data reader's summary of the scan records behind a chromatogram or spectrum
// (shared BaseCommon assembly); members are those the callers use.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class MSOverallScanRecordInfo
    {
        public IonPolarity IonPolarity { get; set; }

        public int MethodNumber { get; set; }

        public MSOverallScanRecordInfo Clone()
        {
            return (MSOverallScanRecordInfo)MemberwiseClone();
        }
    }
}
