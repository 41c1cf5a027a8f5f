// Stands in for the data-system data-access parameter set PSetTofCalibration (BaseDataAccess): a flight-time
// calibration of the reader (WtcCalibration) with the ion polarity it applies to.
using System;

namespace Agilent.MassSpectrometry.DataAnalysis
{
    [Serializable]
    public class PSetTofCalibration : IPSetTofCalibration
    {
        public PSetTofCalibration(WtcCalibration calibration)
        {
            InnerCalibration = calibration;
        }

        /// <summary>The reader's calibration.</summary>
        public WtcCalibration InnerCalibration { get; private set; }
        public IonPolarity IonPolarity { get; set; }
    }
}
